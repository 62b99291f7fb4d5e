/*
 * Drives the bag, character menu, pick-ups, chest, F prompt and cooking pot through a small game
 * world. Each test presses keys through World.Keys, advances frames with Engine.Step, and then
 * reads the game's singletons, the Canvas texts and the shared item assets in Scenes. Grid is the
 * slot grid of the UI manager, and its children are the slots of whichever bag tab is open.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class BagTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every Fact starts from a world just built by
    /// World.Start.
    /// </summary>
    public BagTests() => World.Start();

    /// <summary>
    /// The grid is looked up on each read, so it always follows the UI manager that the latest
    /// World.Start created.
    /// </summary>
    static Transform Grid => UIManage.instanceUI.slotGrid.transform;

    [Fact]
    public void BagKeyListsTheOpenTabAndShowsTheClickedItem()
    {
        // The item is placed in the list, with a held count of 2, before the bag opens. The slot
        // then shows that count as the text "2".
        Scenes.bag.itemList.Add(Scenes.apple);
        Scenes.apple.itemHeld = 2;
        World.Keys.Bag.Press();
        Engine.Step();
        Assert.True(GameManager.instanceGM.bag.activeSelf);
        Assert.False(GameManager.instanceGM.canControl);
        Slot slot = Grid.GetChild(0).GetComponent<Slot>();
        Assert.Equal(1, Grid.childCount);
        Assert.Same(Scenes.apple.itemImage, slot.slotImage.sprite);
        Assert.Equal("2", slot.slotNumber.text);

        // Clicking a slot fills the name and info texts. It enables the use button only for a
        // usable item: it stays off for the jelly in the next test.
        slot.ItemOnClicked();
        Assert.Equal("Apple", World.Text("Canvas/Bag/ItemName"));
        Assert.Equal("A red apple.", World.Text("Canvas/Bag/ItemInfo"));
        Assert.True(UIManage.instanceUI.useButton.enabled);

        ItemOnDrag icon = slot.GetComponentInChildren<ItemOnDrag>();
        // While the icon is dragged, it moves up to the grid's level and follows the pointer. When
        // the drag ends over no other slot, it goes back under its own slot at that slot's
        // position.
        icon.OnBeginDrag(new PointerEventData { position = new Vector2(100, 100) });
        icon.OnDrag(new PointerEventData { position = new Vector2(300, 400) });
        Assert.Equal(new Vector2(300, 400), (Vector2)icon.transform.position);
        Assert.Same(Grid, icon.transform.parent);
        icon.OnEndDrag(new PointerEventData { position = new Vector2(300, 400) });
        Assert.Same(slot.transform, icon.transform.parent);
        Assert.Equal(slot.transform.position, icon.transform.position);

        // A second press closes the bag and gives control back, with no frame needed in between.
        World.Keys.Bag.Press();
        Assert.False(GameManager.instanceGM.bag.activeSelf);
        Assert.True(GameManager.instanceGM.canControl);
    }

    [Fact]
    public void TabsListOnlyTheirOwnItemsAndOnlyEdibleOnesCanBeUsed()
    {
        Scenes.bag.itemList.Add(Scenes.apple);
        Scenes.cookBag.itemList.Add(Scenes.jelly);
        World.Keys.Bag.Press();
        // The tab is switched after the bag opens, and a frame is stepped after each switch before
        // the grid is counted. The weapon tab is empty because no weapon was added.
        UIManage.instanceUI.BagTurntoCookBag();
        Engine.Step();
        Assert.Equal(1, Grid.childCount);
        Grid.GetChild(0).GetComponent<Slot>().ItemOnClicked();
        Assert.Equal("Slime Jelly", World.Text("Canvas/Bag/ItemName"));
        Assert.False(UIManage.instanceUI.useButton.enabled);
        UIManage.instanceUI.BagTurntoWeaponBag();
        Engine.Step();
        Assert.Equal(0, Grid.childCount);
        UIManage.instanceUI.BagTurntoItemBag();
        Engine.Step();
        Assert.Same(Scenes.apple, Grid.GetChild(0).GetComponent<Slot>().slotItem);
    }

    [Fact]
    public void CharacterKeyTogglesTheMenuAndControl()
    {
        // The key's name is kept as the game spells it.
        World.Keys.Charater.Press();
        Assert.True(GameManager.instanceGM.charaterMenu.activeSelf);
        Assert.False(GameManager.instanceGM.canControl);
        World.Keys.Charater.Press();
        Assert.False(GameManager.instanceGM.charaterMenu.activeSelf);
        Assert.True(GameManager.instanceGM.canControl);
    }

    [Fact]
    public void PickingUpAddsTheItemShowsItAndRevealsTheStory()
    {
        GameObject apple = GameObject.Find("Apple");
        // An inactive object is set as the pick-up's story object. Picking up the item should
        // switch it on.
        GameObject story = Scenes.Make("Story", null, 30, 30);
        story.SetActive(false);
        apple.GetComponent<ItemOnWorld>().触发剧情 = story;
        // At (2.5, 0) the Apple pick-up is in range, so the F prompt shows.
        World.PlayerAt(2.5f, 0);
        Assert.True(GameManager.instanceGM.buttonF.activeSelf);
        World.Keys.Talk.Press();
        Engine.Step(2);
        Assert.Equal(1, Scenes.apple.itemHeld);
        Assert.Contains(Scenes.apple, Scenes.bag.itemList);
        Assert.Same(Scenes.apple, Grid.GetChild(0).GetComponent<Slot>().slotItem);
        ShowGetUI popup = Object.FindObjectOfType<ShowGetUI>();
        Assert.Equal("Apple", popup.showGetText.text);
        // Unity's overloaded == reports a destroyed object as null; Assert.Null would not see
        // this.
        Assert.True(apple == null);
        Assert.True(story.activeSelf);
        Assert.False(GameManager.instanceGM.buttonF.activeSelf);
        // Going back to the pool only deactivates the popup, so it can be reused.
        popup.BackToPool();
        Assert.False(popup.gameObject.activeSelf);
    }

    [Fact]
    public void ChestOpensAndItsClipAddsTheItem()
    {
        // The chest is a copy of the Apple pick-up, flagged as a chest and placed half a unit
        // below the player.
        GameObject chest = Object.Instantiate(GameObject.Find("Apple"), new Vector3(0, -2, 0), Quaternion.identity);
        chest.GetComponent<ItemOnWorld>().是宝箱 = true;
        World.PlayerAt(0, -1.5f);
        World.Keys.Talk.Press();
        // Opening only sets the animator flag. The bag stays empty until the clip's event sends
        // AddNewItem, which the test sends by hand.
        Assert.True(chest.GetComponent<Animator>().GetBool("open"));
        Assert.Empty(Scenes.bag.itemList);
        chest.SendMessage("AddNewItem");
        Assert.Contains(Scenes.apple, Scenes.bag.itemList);
    }

    [Fact]
    public void SecondPickUpOfTheSameItemCountsItUp()
    {
        // A second Apple is placed near the first, so both are in range of one Talk press. The
        // count reaching 2 with a single list entry and one slot shows that duplicates stack.
        Object.Instantiate(GameObject.Find("Apple"), new Vector3(3, 0.5f, 0), Quaternion.identity);
        World.PlayerAt(2.5f, 0);
        World.Keys.Talk.Press();
        World.Keys.Bag.Press();
        Engine.Step();
        Assert.Single(Scenes.bag.itemList);
        Assert.Equal(2, Scenes.apple.itemHeld);
        Assert.Equal(1, Grid.childCount);
    }

    [Fact]
    public void FPromptHidesOnlyWhenNoItemAndNoTalkTargetIsInRange()
    {
        // (-1.4, 2) is near a talk target, (2.5, 0) is near the Apple, and (0, 0) is near neither.
        World.PlayerAt(-1.4f, 2);
        Engine.Step();
        Assert.True(GameManager.instanceGM.buttonF.activeSelf);
        World.PlayerAt(2.5f, 0);
        Engine.Step();
        Assert.True(GameManager.instanceGM.buttonF.activeSelf);
        World.PlayerAt(0, 0);
        Engine.Step();
        Assert.False(GameManager.instanceGM.buttonF.activeSelf);
    }

    [Fact]
    public void PotOpensTheCookMenuAndHidesF()
    {
        // The pot is made far from the player, and its private cookUI field is set by reflection.
        // F is shown by hand first, so the test can check that Talk hides it.
        PotControl pot = Scenes.Make("Pot", null, 8, 8, typeof(PotControl)).GetComponent<PotControl>();
        Engine.SetField(pot, "cookUI", GameManager.instanceGM.cookMenu);
        GameManager.instanceGM.ShowButtonF();
        pot.Talk();
        Assert.True(GameManager.instanceGM.cookMenu.activeSelf);
        Assert.False(GameManager.instanceGM.buttonF.activeSelf);
    }
}
