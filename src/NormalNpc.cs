/*
 * A repeatable dialogue NPC that builds its lines from its Character's status: the first-talk
 * lines while the status is FirstDia, then a single dialogueLv0 line once it is Idle. It
 * highlights itself through the "_isSelected" material property as the player's collider enters or
 * leaves it. Dialogue starts when GameManager's Talk event names this object and no dialogue box
 * is showing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

public class NormalNpc : MonoBehaviour
{
    private bool isEntered;
    public Character character;
    public List<DialogueContent> lines = new List<DialogueContent>();
    private DialogueContent dial;
    private Renderer ren;

    private void Start()
    {
        ren = GetComponentInChildren<Renderer>();
        // StartCoroutine runs DiaLine up to its yield at once, so lines is filled before Start
        // continues.
        StartCoroutine(DiaLine());
        ren.material.SetFloat("_isSelected", 0);
        PlayerTrigger.InstancePlayerTrigger.PlayerEnterTrigger += OutLineOn;
        PlayerTrigger.InstancePlayerTrigger.PlayerExitTrigger += OutLineOff;
        GameManager.instanceGM.Talk += Talk;
    }

    private void TalkStart()
    {
        // Lines are rebuilt before they are shown; because DiaLine assigns a new list each time,
        // later rebuilds do not change the list already handed to DialogueManager.
        StartCoroutine(DiaLine());
        DialogueManager.instance.ShowDialogue(lines, gameObject, DialogueType.NormalDia);
        GameManager.instanceGM.ShowButtonFOff();
        // Setting Idle after the first talk makes every later talk use dialogueLv0.
        character.characterStatus = CharacterStatus.Idle;
    }

    public void Talk(System.Object sender, System.EventArgs e)
    {
        if ((e as GameObjectEventArgs).Obj == gameObject && !DialogueManager.instance.dialogueBox.activeInHierarchy)
        {
            TalkStart();
        }
    }

    public void TalkAfterAni()
    {
    }

    public IEnumerator DiaLine()
    {
        // Any other status leaves lines as they were last built.
        if (character.characterStatus == CharacterStatus.FirstDia)
        {
            lines = new List<DialogueContent>();
            for (int i = 0; i < character.firstLines.Count; i++)
            {
                dial = new DialogueContent();
                dial.character = character.firstLines[i].character;
                // Expression and animation are reset for each line, while speaker, text and
                // options are copied from firstLines.
                dial.expression = Expression.Common;
                dial.aniAndOther = null;
                dial.ContentText = character.firstLines[i].contentText;
                dial.diaOptions = character.firstLines[i].diaOptions;
                lines.Add(dial);
            }
        }
        if (character.characterStatus == CharacterStatus.Idle)
        {
            lines = new List<DialogueContent>();
            dial = new DialogueContent();
            dial.character = character;
            dial.expression = Expression.Common;
            dial.aniAndOther = null;
            dial.ContentText = character.dialogueLv0;
            dial.diaOptions = new List<DiaOptions>();
            lines.Add(dial);
        }
        yield return null;
    }

    public void OutLineOn(System.Object sender, System.EventArgs e)
    {
        if ((e as GameObjectEventArgs).Obj == gameObject)
        {
            ren.material.SetFloat("_isSelected", 1 );
        }
    }

    public void OutLineOff(System.Object sender, System.EventArgs e)
    {
        if ((e as GameObjectEventArgs).Obj == gameObject)
        {
            ren.material.SetFloat("_isSelected", 0);
        }
    }

    /// <summary>
    /// Unsubscribing matters because GameManager persists across scenes through DontDestroyOnLoad
    /// and would otherwise still invoke Talk on this destroyed object.
    /// </summary>
    private void OnDestroy()
    {
        PlayerTrigger.InstancePlayerTrigger.PlayerEnterTrigger -= OutLineOn;
        PlayerTrigger.InstancePlayerTrigger.PlayerExitTrigger -= OutLineOff;
        GameManager.instanceGM.Talk -= Talk;
    }
}
