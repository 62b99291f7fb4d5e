/*
 * Runs scenery and UI scripts inside the started game world: timeline cues, a following companion,
 * bridge layering, water, lanterns, quitting and small UI helpers. The constructor calls
 * World.Start, so each test begins with fresh singletons at the Village's first frame. Each test
 * builds objects at world positions with Make, wires their public fields by hand, then runs frames
 * with Engine.Step so Start methods and triggers get to act. World.PlayerAt moves the player and
 * runs one frame, which is what makes trigger enter and exit fire.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests
{
    public SceneryTests() => World.Start();

    static GameObject Make(string name, float x, float y, params Type[] components) => Scenes.Make(name, null, x, y, components);

    [Fact]
    public void TimelineCueShowsTheImportantTipAndHidesAgain()
    {
        ImportantTip tip = Make("ImportantTip", 0, 0, typeof(Animator), typeof(ImportantTip)).GetComponent<ImportantTip>();
        tip.tmp = Scenes.Make("Text", tip.transform, 0, 0, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        tip.ima = Scenes.Make("Image", tip.transform, 0, 0, typeof(Image)).GetComponent<Image>();
        // The cue finds the tip itself; the test links them only by leaving both in the scene.
        TimeLineImportantTip cue = Make("Cue", 0, 0, typeof(TimeLineImportantTip)).GetComponent<TimeLineImportantTip>();
        cue.str = "The harbour is open!";
        cue.spr = new Sprite();
        // On its first frame the cue deactivates itself, as the next assertion checks.
        Engine.Step();
        Assert.False(cue.gameObject.activeSelf);
        // Activating the cue again copies its text and sprite into the tip, sets the Animator's
        // Play flag and hides the cue once more.
        cue.gameObject.SetActive(true);
        Assert.Equal("The harbour is open!", tip.tmp.text);
        Assert.Same(cue.spr, tip.ima.sprite);
        Assert.True(tip.GetComponent<Animator>().GetBool("Play"));
        Assert.False(cue.gameObject.activeSelf);
    }

    [Fact]
    public void CompanionWalksToThePlayerAndHides()
    {
        // The companion starts at (4, -2) with isFollowing on, so it walks toward the player from
        // there.
        GameObject mate = Make("Mate", 4, -2, typeof(Animator), typeof(BoxCollider2D), typeof(TeamMamber));
        Animator animator = mate.GetComponent<Animator>();
        mate.GetComponent<TeamMamber>().ani = animator;
        mate.GetComponent<TeamMamber>().isFollowing = true;
        Engine.Step(3);
        Assert.True(animator.GetBool("isMoving"));
        // deltaX is negative because the companion is heading left toward the player.
        Assert.True(animator.GetFloat("deltaX") < 0);
        // After forty more frames it should have stopped within 1.5 of the origin, and it must
        // stay put with isMoving off for the next five frames.
        Engine.Step(40);
        Vector3 stopped = mate.transform.position;
        Assert.True(stopped.magnitude < 1.5f);
        Engine.Step(5);
        Assert.Equal(stopped, mate.transform.position);
        Assert.False(animator.GetBool("isMoving"));
        // HideHutao deactivates the companion directly.
        GameManager.instanceGM.HideHutao();
        Assert.False(mate.activeSelf);
    }

    [Fact]
    public void BridgeSwitchesWithThePlayerAndFadesTheSpriteInFront()
    {
        // The bridge is at (10, 10), with the on-bridge and under-bridge colliders above and below
        // it and a fading sprite in front. The Up trigger is at x 7 and the Down trigger at x 13.
        Bridge bridge = Make("Bridge", 10, 10, typeof(SpriteRenderer), typeof(Bridge)).GetComponent<Bridge>();
        bridge.onBridgeColl = Scenes.Make("OnColl", bridge.transform, 0, 5);
        bridge.underBridgeColl = Scenes.Make("UnderColl", bridge.transform, 0, -5);
        bridge.spriteRen = bridge.GetComponent<SpriteRenderer>();
        GameObject front = Scenes.Make("Front", bridge.transform, 0, 0, typeof(BoxCollider2D), typeof(SpriteRenderer), typeof(AlphaChange));
        bridge.alpcoll = front.GetComponent<BoxCollider2D>();
        Scenes.Make("Up", bridge.transform, -3, 0, typeof(BoxCollider2D), typeof(OnBridgeTrigger));
        Scenes.Make("Down", bridge.transform, 3, 0, typeof(BoxCollider2D), typeof(UnderBridgeTrigger));
        // After the first frame the bridge sorts behind (−1) and the fade collider is off.
        Engine.Step();
        Assert.Equal(-1, bridge.spriteRen.sortingOrder);
        Assert.False(bridge.alpcoll.enabled);

        // Entering the Down trigger at (13, 10) turns the on-bridge collider off, turns the
        // under-bridge collider on and moves the bridge sprite to sortingOrder 1.
        World.PlayerAt(13, 10);
        Engine.Step();
        Assert.False(bridge.onBridgeColl.activeSelf);
        Assert.True(bridge.underBridgeColl.activeSelf);
        Assert.Equal(1, bridge.spriteRen.sortingOrder);
        // Standing on the Front collider fades its sprite to half alpha, and leaving it restores
        // full alpha.
        World.PlayerAt(10, 10);
        Assert.Equal(0.5f, front.GetComponent<SpriteRenderer>().color.a);
        World.PlayerAt(7, 10);
        Assert.Equal(1f, front.GetComponent<SpriteRenderer>().color.a);
        // The Up trigger at (7, 10) switches back, but only after one more frame, so that frame
        // runs before the check.
        Engine.Step();
        Assert.True(bridge.onBridgeColl.activeSelf);
        Assert.False(bridge.alpcoll.enabled);
    }

    [Fact]
    public void WaterShowsTheRippleAndHalvesTheSpeed()
    {
        // Only the Water tag marks the pond; it needs no script of its own.
        Make("Pond", 10, -10, typeof(BoxCollider2D)).tag = "Water";
        // The ripple is the player's fourth child sprite.
        SpriteRenderer ripple = World.Player.GetChild(3).GetComponent<SpriteRenderer>();
        Assert.Equal(0, ripple.color.a);
        // In water the ripple shows and moveSpeedNow is halved from 5 to 2.5, and stepping out
        // undoes both.
        World.PlayerAt(10, -10);
        Assert.True(ripple.color.a > 0);
        Assert.Equal(2.5f, playercontrol.playerInstance.moveSpeedNow);
        World.PlayerAt(0, 0);
        Assert.Equal(0, ripple.color.a);
        Assert.Equal(5f, playercontrol.playerInstance.moveSpeedNow);
    }

    [Fact]
    public void LanternsAreScatteredInTheAreaAndLitOneByOne()
    {
        GameObject lantern = Make("Lantern", 0, 0);
        // The lantern is an inactive template, so the clones start unlit.
        lantern.SetActive(false);
        GameObject area = Make("Festival", 20, 20, typeof(BoxCollider2D), typeof(HaiDengJieXiaoDeng));
        // A 4 by 2 box centred at (20, 20) spans x 18 to 22 and y 19 to 21, which are the ranges
        // every clone must fall in.
        area.GetComponent<BoxCollider2D>().size = new Vector2(4, 2);
        area.GetComponent<HaiDengJieXiaoDeng>().xiaoDeng = lantern;
        area.GetComponent<HaiDengJieXiaoDeng>().dengCount = 5;
        Engine.Step();
        Transform[] lanterns = Enumerable.Range(0, area.transform.childCount).Select(area.transform.GetChild).ToArray();
        Assert.Equal(5, lanterns.Length);
        Assert.All(lanterns, l => Assert.InRange(l.position.x, 18f, 22f));
        Assert.All(lanterns, l => Assert.InRange(l.position.y, 19f, 21f));
        // None is lit after three more frames, one after six, and all five within thirty-six, so
        // the lanterns light one at a time.
        Engine.Step(3);
        Assert.Equal(0, lanterns.Count(l => l.gameObject.activeSelf));
        Engine.Step(3);
        Assert.Equal(1, lanterns.Count(l => l.gameObject.activeSelf));
        Engine.Step(30);
        Assert.Equal(5, lanterns.Count(l => l.gameObject.activeSelf));
    }

    [Fact]
    public void QuitButtonQuitsTheGame()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        // The handler is removed before the assertion so it does not run again in later tests.
        Application.quitting += onQuit;
        GameObject.Find("Canvas/Quit").SendMessage("QuitGame");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void UiHelpersFollowClearHideAndClean()
    {
        GameManager.instanceGM.ShowButtonF();
        LittleEmojyMove emojy = Make("Emojy", 0, 0, typeof(RectTransform), typeof(LittleEmojyMove)).GetComponent<LittleEmojyMove>();
        // The emoji is tied to the Villager's transform and is expected at the screen point of (0,
        // 4.2, 0).
        emojy.GetTrans(GameObject.Find("Villager").transform);
        GameObject shadow = Make("Shadow", 0, 0, typeof(SpriteRenderer), typeof(HideSprite));
        GameObject popup = Make("Popup", 0, 0, typeof(HideSelf), typeof(DestroySelf));
        SelectBox box = Make("Box", 0, 0, typeof(SelectBox)).GetComponent<SelectBox>();
        Scenes.Make("A", box.transform, 0, 0);
        Scenes.Make("B", box.transform, 0, 0);
        // The extra UICanvas removes itself because the scene already has one, so exactly one is
        // left.
        GameObject secondCanvas = Make("Canvas", 0, 0, typeof(UICanvas));
        Engine.Step(2);
        // Button F is placed 80 pixels above the player's screen point.
        Assert.Equal((Vector2)Camera.main.WorldToScreenPoint(World.Player.position) + new Vector2(0, 80), (Vector2)GameManager.instanceGM.buttonF.transform.position);
        Assert.Equal(Camera.main.WorldToScreenPoint(new Vector3(0, 4.2f, 0)), emojy.transform.position);
        // HideSprite sets the shadow's alpha to 0.
        Assert.Equal(0, shadow.GetComponent<SpriteRenderer>().color.a);
        Assert.True(secondCanvas == null);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<UICanvas>());

        popup.GetComponent<HideSelf>().HideS();
        Assert.False(popup.activeSelf);
        // Unity destroys objects at the end of the frame, so a frame runs before popup compares
        // equal to null.
        popup.GetComponent<DestroySelf>().GameObjectDestroy();
        box.DestroyAllChildren();
        Engine.Step();
        Assert.True(popup == null);
        Assert.Equal(0, box.transform.childCount);
    }
}
