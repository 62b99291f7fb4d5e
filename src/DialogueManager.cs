using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 对话管理：显示对话框，逐句显示名字、内容、立绘、表情和选项，结束时通知说话的对象
/// </summary>
public class DialogueManager : MonoBehaviour
{
    public static DialogueManager instance;

    public GameObject dialogueBox;
    [SerializeField]
    private TextMeshProUGUI nameText;
    [SerializeField]
    private TextMeshProUGUI contentText;
    [SerializeField]
    private Image characterImage;
    [SerializeField]
    private SelectBox selectBox;
    [SerializeField]
    private SelectOption selectOptionPrefab;
    [SerializeField]
    private LittleEmojyMove emojy;

    /// <summary>
    /// Raised after the last line, with the speaker as Obj.
    /// </summary>
    public event System.EventHandler DialogueEnd;

    private List<DialogueContent> lines = new List<DialogueContent>();
    private GameObject speaker;
    private int index;
    /// <summary>
    /// A single args object is reused by every end event, and its Obj is overwritten each time.
    /// </summary>
    private GameObjectEventArgs _e = new GameObjectEventArgs();

    private void Awake()
    {
        // The first instance becomes the singleton; a later one destroys its own object.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        // The box and emoji stay hidden until ShowDialogue opens the box.
        dialogueBox.SetActive(false);
        emojy.gameObject.SetActive(false);
    }

    public void ShowDialogue(List<DialogueContent> _lines, GameObject _speaker, DialogueType type)
    {
        lines = _lines;
        speaker = _speaker;
        // An empty list fails at once here, because ShowLine indexes lines[0].
        index = 0;
        GameManager.instanceGM.canControl = false;
        dialogueBox.SetActive(true);
        ShowLine();
    }

    void ShowLine()
    {
        DialogueContent line = lines[index];
        nameText.text = line.character.characterName;
        contentText.text = line.ContentText;
        characterImage.sprite = ExpressionImage(line.character, line.expression);
        if (line.aniAndOther != null)
        {
            line.aniAndOther.SetActive(true);
        }
        emojy.gameObject.SetActive(line.emojy != LittleEmojy.None);
        // The emoji is placed over the speaker, and its Animator trigger is the enum value's name.
        if (line.emojy != LittleEmojy.None)
        {
            emojy.GetTrans(speaker.transform);
            emojy.GetComponent<Animator>().SetTrigger(line.emojy.ToString());
        }
        // The old buttons are removed first, so a line with no options shows none.
        selectBox.DestroyAllChildren();
        for (int i = 0; i < line.diaOptions.Count; i++)
        {
            SelectOption option = Instantiate(selectOptionPrefab, selectBox.transform.position, Quaternion.identity, selectBox.transform);
            option.optionText.text = line.diaOptions[i].optionText;
            option.character = line.character;
            option.reply = line.diaOptions[i].reply;
            option.chaImage = line.diaOptions[i].chaImage;
            option.friendshipChange = line.diaOptions[i].friendshipChange;
        }
    }

    /// <summary>
    /// Any expression not listed, Normal included, falls back to the normal image.
    /// </summary>
    Sprite ExpressionImage(Character character, Expression expression)
    {
        switch (expression)
        {
            case Expression.Happy:
                return character.happyImage;
            case Expression.Shy:
                return character.shyImage;
            case Expression.Angry:
                return character.angryImage;
            case Expression.Special:
                return character.specialImage;
            case Expression.Special_Second:
                return character.special2Image;
            case Expression.Special_Third:
                return character.special3Image;
            default:
                return character.normalImage;
        }
    }

    /// <summary>
    /// 对话框按钮：下一句，最后一句之后关闭对话框并交还控制
    /// </summary>
    public void DialogueNext()
    {
        // With two lines, ShowDialogue shows index 0, the first call shows index 1, and the second
        // call reaches index 2, which equals Count, so the dialogue closes.
        index++;
        if (index < lines.Count)
        {
            ShowLine();
            return;
        }
        dialogueBox.SetActive(false);
        emojy.gameObject.SetActive(false);
        GameManager.instanceGM.canControl = true;
        _e.Obj = speaker;
        // The sender is the manager's own object, and the speaker travels in e.Obj.
        DialogueEnd?.Invoke(gameObject, _e);
    }

    /// <summary>
    /// 选中选项后显示回复，下一句照常继续
    /// </summary>
    public void OptionReply(string reply, Sprite chaImage, FriendshipChange friendshipChange)
    {
        // The index is left unchanged, so the next DialogueNext goes on from the line the reply
        // answered.
        selectBox.DestroyAllChildren();
        contentText.text = reply;
        characterImage.sprite = chaImage;
    }
}
