/*
 * Shot spawns jianPrefab here, turned about z by atan2(last_faceH, -last_faceV) from the parent
 * weaponControl: facing down (0, -1) gives 0 degrees, facing right (1, 0) gives 90.
 */
using UnityEngine;

public class GongJian : MonoBehaviour
{
    public GameObject jianPrefab;
    public weaponControl weaponCon;
    // Start is called before the first frame update
    void Start()
    {
        weaponCon = GetComponentInParent<weaponControl>();
    }
    public void Shot()
    {
        float z = Mathf.Atan2(weaponCon.last_faceH, -weaponCon.last_faceV) * Mathf.Rad2Deg;
        Instantiate(jianPrefab, gameObject.transform.position, Quaternion.Euler(0,0,z));
    }
}
