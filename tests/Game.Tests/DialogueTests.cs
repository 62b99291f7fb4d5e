/*
 * Covers NPC dialogue: the outline on a selected NPC, first lines followed by an idle line, an NPC
 * whose Timeline plays before it talks, options that change feeling, and the end event. The tests
 * share the Scenes.mei character asset, so the Theory resets its feeling before each case.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using Xunit;

public class DialogueTests
{
    public DialogueTests() => World.Start();

    [Fact]
    public void VillagerTalksItsFirstLinesThenItsIdleLine()
    {
        // The Villager's material shader flag _isSelected is 1 while the player stands in range at
        // (0, 2), and 0 after the player moves away.
        Material outline = GameObject.Find("Villager").GetComponent<Renderer>().material;
        World.PlayerAt(0, 2);
        Assert.Equal(1, outline.GetFloat("_isSelected"));
        World.Keys.Talk.Press();
        Assert.Equal("Mei", World.Text("Canvas/DialogueBox/Name"));
        Assert.Equal("Hello, traveller!", World.Text("Canvas/DialogueBox/Text"));

        // Two advances use up Mei's first lines and set her status to Idle. After that, talking
        // gives the idle line.
        GameManager.instanceGM.DialogueNext();
        GameManager.instanceGM.DialogueNext();
        Assert.Equal(CharacterStatus.Idle, Scenes.mei.characterStatus);
        World.Keys.Talk.Press();
        Assert.Equal("Nice weather today.", World.Text("Canvas/DialogueBox/Text"));

        World.PlayerAt(0, 0);
        Assert.Equal(0, outline.GetFloat("_isSelected"));
    }

    [Fact]
    public void StoryNpcTalksWhenItsTimelineStopsAndIsGoneAfter()
    {
        GameObject hidden = Scenes.Make("Ghost", null, 20, 20, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(npc));
        // With its auto-start flag off, this NPC stays inactive until the test switches it on.
        hidden.GetComponent<npc>().开局自启动 = false;
        hidden.tag = "npc";
        GameObject elder = Scenes.Make("Elder", null, 6, 6, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(npc));
        elder.tag = "npc";
        GameObject timeline = Scenes.Make("Timeline", elder.transform, 0, 0, typeof(PlayableDirector));
        timeline.GetComponent<PlayableDirector>().duration = 0.5;
        timeline.SetActive(false);
        npc story = elder.GetComponent<npc>();
        story.animBeforeTalk = timeline;
        story.lines.Add(new DialogueContent { character = Scenes.mei, ContentText = "Long ago...", diaOptions = new List<DiaOptions>() });
        World.PlayerAt(6, 5);
        Assert.False(hidden.activeSelf);

        // Talking first switches on the inactive Timeline, and no dialogue box opens yet.
        World.Keys.Talk.Press();
        Assert.True(timeline.activeSelf);
        Assert.False(DialogueManager.instance.dialogueBox.activeSelf);
        // Twenty-five frames reach the 0.5 s duration, and the stub director stops itself. The
        // dialogue then opens with the line.
        Engine.Step(25);
        Assert.Equal("Long ago...", World.Text("Canvas/DialogueBox/Text"));
        GameManager.instanceGM.DialogueNext();
        // After the last line and one more frame, the story NPC is destroyed.
        Engine.Step();
        Assert.True(elder == null);

        hidden.SetActive(true);
        hidden.GetComponent<npc>().lines.Add(new DialogueContent { character = Scenes.mei, ContentText = "Boo.", diaOptions = new List<DiaOptions>() });
        World.PlayerAt(20, 19);
        World.Keys.Talk.Press();
        Assert.Equal("Boo.", World.Text("Canvas/DialogueBox/Text"));
    }

    [Fact]
    public void OptionsChangeFeelingAndTheEndNamesTheSpeaker()
    {
        GameObject speaker = null;
        // The end event's arguments are cast to GameObjectEventArgs to record which object spoke.
        DialogueManager.instance.DialogueEnd += (sender, e) => speaker = ((GameObjectEventArgs)e).Obj;
        GameObject villager = GameObject.Find("Villager");
        GameObject extra = Scenes.Make("Lantern", null, 9, 9);
        extra.SetActive(false);
        // Mei gets a happy sprite so that the Happy expression has an image to show.
        Scenes.mei.happyImage = new Sprite();
        var lines = new List<DialogueContent>
        {
            new DialogueContent { character = Scenes.mei, expression = Expression.Happy, emojy = LittleEmojy.Shy, aniAndOther = extra,
                ContentText = "Help me?", diaOptions = Scenes.mei.firstLines[1].diaOptions },
        };
        DialogueManager.instance.ShowDialogue(lines, villager, DialogueType.NormalDia);
        // A frame runs before the option entries are counted under SelectBox.
        Engine.Step();
        Transform options = GameObject.Find("Canvas/DialogueBox/SelectBox").transform;
        Assert.Equal(2, options.childCount);
        Assert.Equal("Not now.", options.GetChild(1).GetComponent<SelectOption>().optionText.text);
        Assert.Same(Scenes.mei.happyImage, GameObject.Find("Canvas/DialogueBox/Image").GetComponent<Image>().sprite);
        // The line's aniAndOther object is switched on, and the emoji is set to Shy and follows
        // the Villager.
        Assert.True(extra.activeSelf);
        GameObject emojy = GameObject.Find("Canvas/Emojy");
        Assert.True(emojy.GetComponent<Animator>().GetBool("Shy"));
        Assert.Same(villager.transform, emojy.GetComponent<LittleEmojyMove>().npcTrans);
        Assert.False(GameManager.instanceGM.canControl);

        // Picking the first option brings Mei's feeling to 10 and shows its reply. The option
        // entries are then removed.
        options.GetChild(0).SendMessage("OptionSelected");
        Engine.Step();
        Assert.Equal(10, Scenes.mei.feeling);
        Assert.Equal("Thank you!", World.Text("Canvas/DialogueBox/Text"));
        Assert.Equal(0, options.childCount);

        // Ending the dialogue hides the box and the emoji, gives back control, and raises the end
        // event with the Villager.
        GameManager.instanceGM.DialogueNext();
        Assert.False(DialogueManager.instance.dialogueBox.activeSelf);
        Assert.False(emojy.activeSelf);
        Assert.True(GameManager.instanceGM.canControl);
        Assert.Same(villager, speaker);
    }

    [Theory]
    [InlineData(FriendshipChange.GreatUp, 70)]
    [InlineData(FriendshipChange.Down, 45)]
    [InlineData(FriendshipChange.GreatDown, 40)]
    [InlineData(FriendshipChange.NoChange, 50)]
    public void EachOptionKindChangesFeelingByItsAmount(FriendshipChange change, int feeling)
    {
        // Starting from 50: GreatUp adds 20 (70), Down takes 5 (45), GreatDown takes 10 (40), and
        // NoChange leaves 50.
        Scenes.mei.feeling = 50;
        SelectOption option = Scenes.Make("Option", null, 0, 0, typeof(SelectOption)).GetComponent<SelectOption>();
        option.character = Scenes.mei;
        option.friendshipChange = change;
        option.OptionSelected();
        Assert.Equal(feeling, Scenes.mei.feeling);
    }
}
