/*
 * Talk activates the assigned cooking UI object and then calls ShowButtonFOff on the GameManager
 * singleton.
 */
using UnityEngine;
using TMPro;
public class PotControl : MonoBehaviour
{
    bool isEntered = false;

    [SerializeField]
    GameObject cookUI;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
    public void Talk()
    {
        cookUI.SetActive(true);
        GameManager.instanceGM.ShowButtonFOff();
    }
}
