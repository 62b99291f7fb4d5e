using UnityEngine;

public class WeaponFlash : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    public void EndAttack()
    {
        gameObject.SetActive(false);
    }
}
