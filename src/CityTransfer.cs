using UnityEngine;

public class CityTransfer : MonoBehaviour
{
    public string scenceName;
    public string tpName;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Player"))
        {
            UIManage.instanceUI.ReFlashTransferPlane();
            ScenceChangeManager.instanceSence.GetDestination(scenceName, tpName);
        }
    }
}
