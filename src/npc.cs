/*
 * A one-shot dialogue NPC. When GameManager's Talk event names this object and no dialogue box is
 * open, it either starts dialogue directly or first activates animBeforeTalk, plays its
 * PlayableDirector and blocks player control. In that case the dialogue follows when the timeline
 * stops or when TalkAfterAni is called. When DialogueManager reports the end of this NPC's
 * dialogue, the object is destroyed if isDestroy is set. Outline highlighting follows the player
 * collider's enter and exit events.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

[SelectionBase]
public class npc : MonoBehaviour
{
    private bool isEntered;
    [Tooltip("对话结束后是否销毁npc对象")]
    public bool isDestroy = true;
    private GameObject self;

    [Header("播放TimeLine或者显示物体")]
    [Tooltip("对话开始前播放Timeline或者显示物体")]
    public GameObject animBeforeTalk;
    public bool 开局自启动 = true;
    private bool isOn;
    public List<DialogueContent> lines = new List<DialogueContent>();

    [Tooltip("对话结束后播放Timeline或者显示物体")]
    private PlayableDirector timeLineBeforeTalk;


    private Renderer ren;
    private void Start()
    {
        self = gameObject;
        // With 开局自启动 off, the object is deactivated, but Start still runs to the end, so the event
        // subscriptions below are still made.
        if (!开局自启动)
        {
            self.SetActive(false);
        }
        ren = GetComponentInChildren<Renderer>();
        ren.material.SetFloat("_isSelected", 0);
        PlayerTrigger.InstancePlayerTrigger.PlayerEnterTrigger += OutLineOn;
        PlayerTrigger.InstancePlayerTrigger.PlayerExitTrigger += OutLineOff;
        GameManager.instanceGM.Talk += Talk;
        DialogueManager.instance.DialogueEnd += TalkEnd;
        if (animBeforeTalk != null)
        {

            PlayableDirector director = animBeforeTalk.GetComponent<PlayableDirector>();
            // Only a PlayableDirector on animBeforeTalk gets the stopped hook; without one,
            // dialogue in this class starts through TalkAfterAni.
            if (director != null)
            {
                timeLineBeforeTalk = director;
                timeLineBeforeTalk.stopped += OnBeforeTalkStopped;
            }
        }
    }
    private void OnBeforeTalkStopped(PlayableDirector obj)
    {
        // Runs whenever the director stops and shows the lines regardless of isOn.
        DialogueManager.instance.ShowDialogue(lines, gameObject, DialogueType.NormalDia);
    }

    private void TalkEnd(System.Object sender, System.EventArgs e)
    {

        // DialogueEnd is raised for every speaker, so the args object is compared with this NPC
        // first.
        if ((e as GameObjectEventArgs).Obj == gameObject && isDestroy)
        {
            Destroy(gameObject);
        }
    }

    private void Update()
    {
        
    }

    private void TalkStart()
    {
        DialogueManager.instance.ShowDialogue(lines, gameObject, DialogueType.NormalDia);
        GameManager.instanceGM.ShowButtonFOff();
        // Player control is switched off for the duration of the dialogue.
        GameManager.instanceGM.canControl = false;
    }

    private void TalkStartWithButton()
    {
        if (isEntered && !DialogueManager.instance.dialogueBox.activeInHierarchy)
        {
            if (animBeforeTalk != null)
            {
                animBeforeTalk.SetActive(true);
                if (timeLineBeforeTalk != null)
                {
                    // 开始播放对话前的时间轴动画
                    timeLineBeforeTalk.Play();
                }
                isOn = true;
                GameManager.instanceGM.canControl = false;
            }
            else
            {
                TalkStart();
            }
        }
    }

    public void Talk(System.Object sender, System.EventArgs e)
    {
        if ((e as GameObjectEventArgs).Obj == gameObject && !DialogueManager.instance.dialogueBox.activeInHierarchy)
        {
            if (animBeforeTalk != null)
            {
                animBeforeTalk.SetActive(true);
                if (timeLineBeforeTalk != null)
                {
                    // 开始播放对话前的时间轴动画
                    timeLineBeforeTalk.Play();
                }
                // isOn marks the pre-talk animation as running, so TalkAfterAni acts only once per
                // talk.
                isOn = true;
                GameManager.instanceGM.canControl = false;
            }
            else
            {
                TalkStart();
            }
        }
    }

    public void TalkAfterAni()
    {
        if (isOn)
        {
            isOn = false;
            animBeforeTalk.SetActive(false);
            TalkStart();
        }
    }

    public void OutLineOn(System.Object sender, System.EventArgs e)
    {
        if ((e as GameObjectEventArgs).Obj == gameObject)
        {
            ren.material.SetFloat("_isSelected", 1);
        }
    }

    public void OutLineOff(System.Object sender, System.EventArgs e)
    {
        if ((e as GameObjectEventArgs).Obj == gameObject)
        {
            ren.material.SetFloat("_isSelected", 0);
        }
    }

    public void DestorySelf()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Each handler is removed so that events raised after destruction no longer reach this object;
    /// the stopped hook is removed only if it was added.
    /// </summary>
    private void OnDestroy()
    {
        PlayerTrigger.InstancePlayerTrigger.PlayerEnterTrigger -= OutLineOn;
        PlayerTrigger.InstancePlayerTrigger.PlayerExitTrigger -= OutLineOff;
        GameManager.instanceGM.Talk -= Talk;
        DialogueManager.instance.DialogueEnd -= TalkEnd;
        if (timeLineBeforeTalk != null)
        {
            timeLineBeforeTalk.stopped -= OnBeforeTalkStopped;
        }
    }


}
