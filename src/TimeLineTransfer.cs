/*
 * Sends a fixed destination scene and teleport point name to the scene change manager when
 * Transfer is called.
 */
using UnityEngine;

public class TimeLineTransfer : MonoBehaviour
{
    public string destinationScence;
    public string tpName;
    void Start()
    {
        
    }
    public void Transfer()
    {
        ScenceChangeManager.instanceSence.GetDestination(destinationScence, tpName);
    }
}
