/*
 * Marks a teleport point in a scene. On Start it moves the player and every team member next to it
 * if the scene change manager's pending point name matches its own. It then subscribes to player
 * trigger and talk events. Those events carry a game object, so each point reacts only to events
 * about itself: entering or leaving toggles a shader highlight, and talking opens the teleport
 * panel. Start needs the scene change manager, player trigger, player and game manager singletons.
 */
using System;
using UnityEngine;

public class TransferPointOnMap : MonoBehaviour
{
    [Header("传送点")]
    public TransferPoint transferPoint;   //设置传送点与场景

    private Renderer ren;


    TeamMamber[] teamMembers;
    private void Awake()
    {
    }
    void Start()
    {
        // Collected before Playertran so the party can be placed; members kept alive across loads
        // are found as well.
        teamMembers = FindObjectsOfType<TeamMamber>();
        Playertran();
        ren = GetComponentInChildren<Renderer>();

        PlayerTrigger.InstancePlayerTrigger.PlayerEnterTrigger += PlayerEntered; //设置触发走进与离开传送点
        PlayerTrigger.InstancePlayerTrigger.PlayerExitTrigger += PlayerExited;

        GameManager.instanceGM.Talk += Talk;       //通过触发找待地点type并激活按钮
    }
    private void Playertran()
    {
        if(ScenceChangeManager.instanceSence.tpName == transferPoint.tpName)  //比较名字，如果等于则将人物传送至该地点
        {
            // The player lands one unit below the point.
            playercontrol.playerInstance.transform.position = gameObject.transform.position - new Vector3(0, 1, 0);
            for (int i = 0; i < teamMembers.Length; i++)
            {
                // Members line up two units below the point, shifted left by their index. Member 0
                // goes to (0, -2) and member 1 to (-1, -2) relative to the point.
                teamMembers[i].transform.position = gameObject.transform.position - new Vector3(i, 2, 0);
            }
        }
    }
    private void Talk(object sender, EventArgs e)
    {
        // Expects the talk event to carry GameObjectEventArgs naming the object talked to.
        if((e as GameObjectEventArgs).Obj == gameObject)   //找待地点type并激活按钮
        {
            print("get");
            UIManage.instanceUI.ShowTransferPlane();
        }
    }
    private void PlayerEntered(object sender, EventArgs e)
    {
        if ((e as GameObjectEventArgs).Obj == gameObject)
        {
            // Accessing material gives this renderer its own material instance, so only this point
            // lights up; 1 means selected, 0 means not.
            ren.material.SetFloat("_isSelected", 1f);
        }
    }
    private void PlayerExited(object sender, EventArgs e)
    {
        if ((e as GameObjectEventArgs).Obj == gameObject)
        {
            ren.material.SetFloat("_isSelected", 0f);
        }
    }
    private void OnDestroy()
    {
        // Unsubscribes so the event sources stop calling into a destroyed point.
        PlayerTrigger.InstancePlayerTrigger.PlayerEnterTrigger -= PlayerEntered;
        PlayerTrigger.InstancePlayerTrigger.PlayerExitTrigger -= PlayerExited;

        GameManager.instanceGM.Talk -= Talk;
    }

}
