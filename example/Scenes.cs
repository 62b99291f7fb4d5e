/*
 * Builds every scene in code. Start creates the shared assets: four inventories, two items, a
 * character with lines, two transfer points and a lamp material. It then registers a builder for
 * each scene name with SceneManager, loads Boot and steps three frames. Boot makes the camera, an
 * inactive holder for templates, the player, the Canvas with its UI wiring, and the dialogue,
 * game, time and scene-change managers, then loads Village. Village places an NPC, an apple, a
 * slime in an enemy zone and a transfer point; Harbour places only a transfer point. Private
 * serialized fields are set by name through Engine.SetField, so renaming them in the scripts
 * breaks this setup.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code where Unity would load the scene files: "Boot" holds what lives on
/// and loads "Village"; "Harbour" is the second level. Missing art is a blank Sprite.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These are the same Inventory objects that UIManage shows and that every ItemOnWorld fills,
    /// so a pickup lands in the bag that Print lists.
    /// </summary>
    public static Inventory bag, cookBag, weaponBag, importantBag;
    /// <summary>
    /// The apple is an edible plain item. The jelly is a non-edible cook item and is also what the
    /// slime drops.
    /// </summary>
    public static Item apple, jelly;
    /// <summary>
    /// Mei's firstLines holds two lines, and only the second offers options.
    /// </summary>
    public static Character mei;
    /// <summary>
    /// transP[0] is the Village Gate and transP[1] is the Harbour Pier; the Village and Harbour
    /// builders read them by these indexes.
    /// </summary>
    public static TransferPointInv transfers;
    public static Material lampMaterial;
    /// <summary>
    /// prefabs is made inactive so the templates under it stay inactive. dropPrefab is kept here
    /// for the slime's goods.
    /// </summary>
    public static GameObject prefabs, dropPrefab;

    /// <summary>Registers the scenes and runs the first frames, up to the Village's Start.</summary>
    public static void Start()
    {
        // The assets are created before any scene is loaded because the Boot and Village builders
        // read them.
        bag = ScriptableObject.CreateInstance<Inventory>();
        cookBag = ScriptableObject.CreateInstance<Inventory>();
        weaponBag = ScriptableObject.CreateInstance<Inventory>();
        importantBag = ScriptableObject.CreateInstance<Inventory>();
        apple = NewItem("Apple", "A red apple.", ItemType.item, true);
        jelly = NewItem("Slime Jelly", "Wobbly. Good in soup.", ItemType.cookitem, false);
        mei = ScriptableObject.CreateInstance<Character>();
        mei.characterName = "Mei";
        mei.normalImage = new Sprite { name = "mei" };
        mei.dialogueLv0 = "Nice weather today.";
        // An empty options list is given rather than null, because ShowLine reads diaOptions.Count
        // on every line.
        mei.firstLines.Add(new SampleDialogueContent { character = mei, contentText = "Hello, traveller!", diaOptions = new System.Collections.Generic.List<DiaOptions>() });
        mei.firstLines.Add(new SampleDialogueContent
        {
            character = mei,
            contentText = "Will you help with the harvest?",
            diaOptions = new System.Collections.Generic.List<DiaOptions>
            {
                new DiaOptions { optionText = "Of course!", reply = "Thank you!", friendshipChange = FriendshipChange.Up },
                new DiaOptions { optionText = "Not now.", reply = "Oh... maybe later.", friendshipChange = FriendshipChange.Down },
            },
        });
        transfers = ScriptableObject.CreateInstance<TransferPointInv>();
        transfers.transP.Add(NewPoint("Village Gate", "Village"));
        transfers.transP.Add(NewPoint("Harbour Pier", "Harbour"));
        lampMaterial = new Material { name = "Lamp" };
        // Each name is paired with the method that builds that scene when it is loaded.
        SceneManager.AddScene("Boot", Boot);
        SceneManager.AddScene("Village", Village);
        SceneManager.AddScene("Harbour", Harbour);
        SceneManager.LoadScene("Boot");
        Engine.Step(3);
    }

    static Item NewItem(string name, string info, ItemType type, bool edible)
    {
        Item item = ScriptableObject.CreateInstance<Item>();
        // The asset name and the shown itemName are the same string.
        item.name = item.itemName = name;
        item.itemInfo = info;
        item.Objtype = type;
        item.canBeEat = edible;
        item.itemImage = new Sprite { name = name };
        return item;
    }

    static TransferPoint NewPoint(string name, string scene)
    {
        TransferPoint point = ScriptableObject.CreateInstance<TransferPoint>();
        point.tpName = name;
        point.scenceName = scene;
        // Both points start Available.
        point.status = TPStatus.Available;
        return point;
    }

    /// <summary>An object at a local position under parent (null: a root).</summary>
    public static GameObject Make(string name, Transform parent, float x, float y, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject UI(string name, Transform parent, float x = 0, float y = 0, params Type[] components)
    {
        // RectTransform is appended to whatever components are asked for, so every UI object gets
        // one.
        var list = new System.Collections.Generic.List<Type>(components) { typeof(RectTransform) };
        return Make(name, parent, x, y, list.ToArray());
    }

    /// <summary>
    /// The text object sits at its parent's origin, and its component is returned rather than the
    /// object.
    /// </summary>
    static TextMeshProUGUI Text(string name, Transform parent) => UI(name, parent, 0, 0, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();

    /// <summary>
    /// Keep returns the object it is given, so it can wrap a creation call inline.
    /// </summary>
    static T Keep<T>(T obj) where T : UnityEngine.Object
    {
        UnityEngine.Object.DontDestroyOnLoad(obj);
        return obj;
    }

    static void Boot()
    {
        // The camera survives scene loads and carries the MainCamera tag.
        Keep(Make("Main Camera", null, 0, 0, typeof(Camera))).tag = "MainCamera";
        prefabs = Keep(Make("Prefabs", null, 0, 0));
        // Templates under this holder are cloned by the scripts at run time and do not act
        // themselves.
        prefabs.SetActive(false);

        GameObject player = Make("Player", null, 0, 0, typeof(Rigidbody2D), typeof(Animator), typeof(BoxCollider2D), typeof(playercontrol));
        player.tag = "Player";
        playercontrol control = player.GetComponent<playercontrol>();
        control.moveSpeed = 5;
        // aniPlayer is private, so it is set by field name to the player's own Animator.
        Engine.SetField(control, "aniPlayer", player.GetComponent<Animator>());
        // A 2 by 2 box under the player carries PlayerTrigger.
        Make("PlayerCollider", player.transform, 0, 0, typeof(BoxCollider2D), typeof(PlayerTrigger)).GetComponent<BoxCollider2D>().size = new Vector2(2, 2);
        GameObject weapon = Make("Weapon", player.transform, 0, 0, typeof(weaponControl), typeof(GongJian));
        weapon.tag = "Weapon";
        control.weapon = weapon.GetComponent<weaponControl>();
        control.weapon.weaponDamage = 10;
        // The weapon's hit box sits 0.8 below the weapon, tagged Weapon, and starts inactive.
        GameObject hit = Make("Hit", weapon.transform, 0, -0.8f, typeof(BoxCollider2D), typeof(WeaponFlash));
        hit.tag = "Weapon";
        hit.SetActive(false);
        // The arrow template lives under Prefabs and becomes GongJian's jianPrefab.
        GameObject jian = Make("Jian", prefabs.transform, 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SpriteRenderer), typeof(Jian));
        jian.GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
        weapon.GetComponent<GongJian>().jianPrefab = jian;
        GameObject magic = Make("Magic", player.transform, 0, 0, typeof(weaponControl));
        control.magic = magic.GetComponent<weaponControl>();
        // isMagic is set by name on the second weaponControl only.
        Engine.SetField(control.magic, "isMagic", true);
        Make("MagicFlash", magic.transform, 0, 0, typeof(WeaponFlash)).SetActive(false);
        GameObject ripple = Make("Ripple", player.transform, 0, -0.3f, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Swimming));
        ripple.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        // Swimming is handed the player's control directly.
        ripple.GetComponent<Swimming>().play = control;

        GameObject canvas = UI("Canvas", null, 960, 540, typeof(UICanvas), typeof(UIManage));
        UIManage ui = canvas.GetComponent<UIManage>();
        ui.Bag = bag;
        ui.cookBag = cookBag;
        // The field names WeapomBag and ImportantBag are used as UIManage spells them.
        ui.WeapomBag = weaponBag;
        ui.ImportantBag = importantBag;
        GameObject bagPanel = UI("Bag", canvas.transform);
        ui.slotGrid = UI("Grid", bagPanel.transform);
        Engine.SetField(ui, "itemN", Text("ItemName", bagPanel.transform));
        Engine.SetField(ui, "itemInfo", Text("ItemInfo", bagPanel.transform));
        ui.useButton = UI("UseButton", bagPanel.transform, 0, 0, typeof(Button)).GetComponent<Button>();
        GameObject slot = UI("Slot", prefabs.transform, 0, 0, typeof(Slot));
        // One Slot template serves as both the plain and the cook slot prefab.
        ui.slotPrefab = ui.cookSlotPrefab = slot.GetComponent<Slot>();
        GameObject icon = UI("Icon", slot.transform, 0, 0, typeof(Image), typeof(CanvasGroup), typeof(ItemOnDrag));
        ui.slotPrefab.slotImage = icon.GetComponent<Image>();
        ui.slotPrefab.slotNumber = Text("Number", slot.transform);
        // The drag icon is told its slot and the slot's transform as its starting parent.
        icon.GetComponent<ItemOnDrag>().parent1 = ui.slotPrefab;
        icon.GetComponent<ItemOnDrag>().originalParent = slot.transform;
        ui.获取物品UI底板 = UI("GetItemPanel", canvas.transform);
        GameObject got = UI("GotItem", prefabs.transform, 0, 0, typeof(ShowGetUI));
        got.GetComponent<ShowGetUI>().showGetText = Text("Text", got.transform);
        got.GetComponent<ShowGetUI>().showGetSelf = got;
        // Self points back at the ShowGetUI on the same object.
        got.GetComponent<ShowGetUI>().Self = got.GetComponent<ShowGetUI>();
        Engine.SetField(ui, "getItemUiPrefab", got.GetComponent<ShowGetUI>());
        ui.小对话框UI底板 = UI("LittleTextPanel", canvas.transform);
        GameObject littleText = UI("LittleText", prefabs.transform, 0, 0, typeof(LittleText));
        // The LittleText template gets a Text child, which LittleText finds with
        // GetComponentInChildren when enabled.
        Text("Text", littleText.transform);
        Engine.SetField(ui, "littleTextPrefab", littleText.GetComponent<LittleText>());
        GameObject area = UI("AreaName", canvas.transform);
        Engine.SetField(ui, "地名提示", area);
        Engine.SetField(ui, "地名提示文字", Text("Text", area.transform));
        ui.transferPlane = UI("TransferPlane", canvas.transform);
        GameObject transferButton = UI("TransferButton", prefabs.transform, 0, 0, typeof(Button), typeof(TransferButton));
        Text("Text", transferButton.transform);
        ui.tranButtonPrefab = transferButton.GetComponent<TransferButton>();
        ui.transferInv = transfers;
        UI("Black", canvas.transform, 0, 0, typeof(Animator));
        GameObject characterMenu = UI("CharacterMenu", canvas.transform);
        GameObject buttonF = UI("ButtonF", canvas.transform, 0, 0, typeof(FollowPlayer));
        // Print reports ButtonF's activeSelf as "F shown" or "F hidden".
        buttonF.GetComponent<FollowPlayer>().offset = new Vector2(0, 80);
        UI("Button", buttonF.transform, 0, 0, typeof(Button));
        GameObject cookMenu = UI("CookMenu", canvas.transform);
        // The cook menu starts inactive, so Print lists it only once something activates it.
        cookMenu.SetActive(false);
        GameObject joystick = UI("Joystick", canvas.transform, -760, -340, typeof(VariableJoystick));
        GameObject stick = UI("Background", joystick.transform, 0, 0, typeof(Image));
        ((RectTransform)stick.transform).sizeDelta = new Vector2(200, 200);
        // background and handle are serialized fields of Joystick, so they are set by name.
        Engine.SetField(joystick.GetComponent<VariableJoystick>(), "background", stick.transform);
        Engine.SetField(joystick.GetComponent<VariableJoystick>(), "handle", UI("Handle", stick.transform, 0, 0, typeof(Image)).transform);
        GameObject attack = UI("AttackButton", canvas.transform, 760, -340, typeof(AttackButton));
        attack.GetComponent<AttackButton>().background = UI("Background", attack.transform, 0, 0, typeof(Image));
        ((RectTransform)attack.GetComponent<AttackButton>().background.transform).sizeDelta = new Vector2(300, 300);
        attack.GetComponent<AttackButton>().handle = UI("Handle", attack.transform, 0, 0, typeof(Image));
        UI("Quit", canvas.transform, 0, 0, typeof(Button), typeof(Quit));

        // Print reads Canvas/DialogueBox/Name, Text and SelectBox, so these object names must stay
        // as they are.
        GameObject box = UI("DialogueBox", canvas.transform, 0, -380);
        // The dialogue manager is a root object outside the canvas. Its own Awake marks it to
        // survive scene loads.
        DialogueManager dialogue = Make("DialogueManager", null, 0, 0, typeof(DialogueManager)).GetComponent<DialogueManager>();
        dialogue.dialogueBox = box;
        Engine.SetField(dialogue, "nameText", Text("Name", box.transform));
        Engine.SetField(dialogue, "contentText", Text("Text", box.transform));
        Engine.SetField(dialogue, "characterImage", UI("Image", box.transform, 0, 0, typeof(Image)).GetComponent<Image>());
        Engine.SetField(dialogue, "selectBox", UI("SelectBox", box.transform, 0, 0, typeof(SelectBox)).GetComponent<SelectBox>());
        // The option template's optionText must be set, because ShowLine writes each choice into
        // it.
        GameObject option = UI("Option", prefabs.transform, 0, 0, typeof(Button), typeof(SelectOption));
        option.GetComponent<SelectOption>().optionText = Text("Text", option.transform);
        Engine.SetField(dialogue, "selectOptionPrefab", option.GetComponent<SelectOption>());
        // The emoji object sits under the canvas with an Animator, which ShowLine triggers by the
        // emoji's enum name.
        Engine.SetField(dialogue, "emojy", UI("Emojy", canvas.transform, 0, 0, typeof(Animator), typeof(LittleEmojyMove)).GetComponent<LittleEmojyMove>());

        GameManager manager = Make("GameManager", null, 0, 0, typeof(GameManager)).GetComponent<GameManager>();
        manager.isComputer = true;
        manager.bag = bagPanel;
        manager.charaterMenu = characterMenu;
        manager.buttonF = buttonF;
        manager.cookMenu = cookMenu;
        manager.variableJoystick = joystick.GetComponent<VariableJoystick>();

        TimeManager time = Make("TimeManager", null, 0, 0, typeof(Light2D), typeof(Volume), typeof(TimeManager)).GetComponent<TimeManager>();
        time.GetComponent<Volume>().profile = ScriptableObject.CreateInstance<VolumeProfile>();
        // The volume gets a fresh profile holding one Bloom component.
        time.GetComponent<Volume>().profile.components.Add(ScriptableObject.CreateInstance<Bloom>());
        time.lightMaterials = new[] { lampMaterial };
        time.daySet = new Vector2(1f, 0.5f);
        time.nightSet = new Vector2(0.5f, 2f);
        time.moringEveningSet = new Vector2(0.8f, 1.2f);
        time.moringEveningColor = new Color(1f, 0.6f, 0.4f, 1f);
        Make("ScenceChangeManager", null, 0, 0, typeof(ScenceChangeManager));

        // The drop template is named "Slime Jelly" and lives under Prefabs.
        dropPrefab = Make("Slime Jelly", prefabs.transform, 0, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Animator), typeof(ItemOnWorld));
        ItemOnWorldOf(dropPrefab, jelly);
        // Village is loaded from inside Boot's builder, once all the kept objects exist.
        SceneManager.LoadScene("Village");
    }

    /// <summary>
    /// The tag is set to Item, and the private inventory fields point at the shared bags by name.
    /// </summary>
    static void ItemOnWorldOf(GameObject go, Item item)
    {
        go.tag = "Item";
        ItemOnWorld onWorld = go.GetComponent<ItemOnWorld>();
        onWorld.thisItem = item;
        Engine.SetField(onWorld, "playerInventory", bag);
        Engine.SetField(onWorld, "playerCookInventory", cookBag);
        Engine.SetField(onWorld, "playerWeaponInventory", weaponBag);
    }

    static void TransferPointAt(TransferPoint point, float x, float y)
    {
        // A root object named after the point is tagged TransferPoint and carries the point asset.
        GameObject go = Make(point.tpName, null, x, y, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(TransferPointOnMap));
        go.tag = "TransferPoint";
        go.GetComponent<TransferPointOnMap>().transferPoint = point;
    }

    static void Village()
    {
        // The villager is tagged "npc" and speaks as Mei.
        GameObject villager = Make("Villager", null, 0, 3, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(NormalNpc));
        villager.tag = "npc";
        villager.GetComponent<NormalNpc>().character = mei;
        ItemOnWorldOf(Make("Apple", null, 3, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Animator), typeof(ItemOnWorld)), apple);
        // A 6 by 6 zone at (-7, 0) holds the slime as its child.
        GameObject zone = Make("EnemyZone", null, -7, 0, typeof(BoxCollider2D), typeof(EnemyControl));
        zone.GetComponent<BoxCollider2D>().size = new Vector2(6, 6);
        GameObject slime = Make("Slime", zone.transform, 0, 0, typeof(BoxCollider2D), typeof(Enemy));
        Make("Face", slime.transform, 0, 0, typeof(SpriteRenderer));
        slime.tag = "Enemy";
        Enemy enemy = slime.GetComponent<Enemy>();
        // The slime's goods are the single jelly drop template.
        enemy.goods = new[] { dropPrefab };
        // These private Enemy fields are set by name. Print shows the slime's hp.
        Engine.SetField(enemy, "enemyName", "Slime");
        Engine.SetField(enemy, "moveSpeed", 1f);
        Engine.SetField(enemy, "maxHP", 20f);
        // The Village Gate point is placed at (0, -4).
        TransferPointAt(transfers.transP[0], 0, -4);
    }

    static void Harbour()
    {
        // Harbour holds only the pier point, transP[1], at (0, 2).
        TransferPointAt(transfers.transP[1], 0, 2);
    }
}
