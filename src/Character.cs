/*
 * Asset holding one character's name, expression sprites, dialogue text per affection level,
 * favourite gift items, replies to gifts and team invitations, an affection value, a status and
 * four lists of dialogue lines for raising affection.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName ="New Character",menuName ="Inventory/NewCharacter")]
public class Character : ScriptableObject
{
    /// <summary>
    /// 角色基本信息
    /// </summary>
    [Header("基础角色信息")]
    public string characterName;
    
    public Sprite normalImage; 
    public Sprite happyImage;
    public Sprite shyImage;
    public Sprite angryImage;
    public Sprite specialImage;
    public Sprite special2Image;
    public Sprite special3Image;

    [Header("0好感对话")]
    [TextArea]
    public string dialogueLv0;//日常对话
    /// <summary>
    /// 角色对话相关
    /// </summary>
    [Header("好感度对话")]
    [TextArea]
    public string dialogueLv1;
    [TextArea]
    public string dialogueLv2;
    [TextArea]
    public string dialogueLv3;

    /// <summary>
    /// 角色的好感度
    /// </summary>
    [Header("喜爱的礼物")]
    public Item[] favourite;
    [Space]

    [Header("收到礼物回话")]
    public string normalPresent;
    public string favourPresent;
    [Space]

    [Header("邀请入队回话")]
    public string teamDia;
    public GameObject characterPrefer;
    /// <summary>
    /// Range only limits the inspector slider to 0..100; values assigned from code are not clamped
    /// by it.
    /// </summary>
    [Header("好感度")]
    [Range(0,100)]
    public int feeling;

    /// <summary>
    /// Newly created assets start at FirstDia.
    /// </summary>
    public CharacterStatus characterStatus=CharacterStatus.FirstDia;
    
    /// <summary>
    /// One list per affection step; each entry carries its own speaker, text and options.
    /// </summary>
    [Header("好感提升对话")]
    public List<SampleDialogueContent> firstLines = new List<SampleDialogueContent>();
    public List<SampleDialogueContent> secondLines = new List<SampleDialogueContent>();
    public List<SampleDialogueContent> thirdLines = new List<SampleDialogueContent>();
    public List<SampleDialogueContent> fourthLines = new List<SampleDialogueContent>();
    
}
