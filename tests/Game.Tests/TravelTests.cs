/*
 * Tests travel between scenes through ScenceChangeManager: the transfer menu, city gate triggers,
 * timeline transfers, scene-edge triggers, an unmatched point name and the area name tip. Scene
 * reads the active scene's name. A transfer waits about thirty frames before loading, so
 * assertions at 29 and 31 frames fix when the switch happens.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TravelTests
{
    public TravelTests() => World.Start();

    static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void TransferButtonTakesThePlayerAndTeamToTheMatchingPoint()
    {
        // The team member should be carried along and placed at the pier point.
        GameObject mate = Scenes.Make("Mate", null, 5, 5, typeof(Animator), typeof(TeamMamber));
        mate.GetComponent<TeamMamber>().ani = mate.GetComponent<Animator>();
        bool started = false;
        ScenceChangeManager.instanceSence.SenceChangeStart += (sender, e) => started = true;
        // Pressing Talk while standing at (0, -3) opens the transfer plane with two entries, and
        // the second one is the pier.
        World.PlayerAt(0, -3);
        World.Keys.Talk.Press();
        Engine.Step();
        Transform plane = UIManage.instanceUI.transferPlane.transform;
        Assert.Equal(2, plane.childCount);
        Assert.Equal("Harbour Pier", plane.GetChild(1).GetComponentInChildren<TextMeshProUGUI>().text);

        // Choosing the entry raises SenceChangeStart and shows the black cover at once.
        plane.GetChild(1).SendMessage("Transfer");
        Assert.True(started);
        Assert.True(GameObject.Find("Canvas/Black").activeSelf);
        Engine.Step(29);
        Assert.Equal("Village", Scene);
        // After the load the player stands at the pier's (0, 1, 0), the mate is at the origin, and
        // only one GameManager survives the scene change.
        Engine.Step(2);
        Assert.Equal("Harbour", Scene);
        Assert.Equal(new Vector3(0, 1, 0), World.Player.position);
        Assert.Equal(Vector3.zero, mate.transform.position);
        Assert.Single(Object.FindObjectsOfType<GameManager>());
    }

    [Fact]
    public void CityGatesTimelinesAndSceneEdgesChangeTheScene()
    {
        CityTransfer gate = Scenes.Make("Gate", null, 8, 8, typeof(BoxCollider2D), typeof(CityTransfer)).GetComponent<CityTransfer>();
        gate.scenceName = "Harbour";
        gate.tpName = "Harbour Pier";
        World.PlayerAt(8, 8);
        // Walking into the gate starts the transfer, and the new scene has loaded by frame 31.
        Engine.Step(31);
        Assert.Equal("Harbour", Scene);
        Assert.Equal(new Vector3(0, 1, 0), World.Player.position);

        TimeLineTransfer timeline = Scenes.Make("Timeline", null, 0, 0, typeof(TimeLineTransfer)).GetComponent<TimeLineTransfer>();
        timeline.destinationScence = "Village";
        timeline.tpName = "Village Gate";
        // A timeline transfer calls Transfer directly, with no trigger involved.
        timeline.Transfer();
        Engine.Step(32);
        Assert.Equal(new Vector3(0, -5, 0), World.Player.position);

        // An edge trigger switches scenes within the single frame PlayerAt runs.
        Scenes.Make("Edge", null, 8, 8, typeof(BoxCollider2D), typeof(ScenceChange)).GetComponent<ScenceChange>().Destination = "Harbour";
        World.PlayerAt(8, 8);
        Assert.Equal("Harbour", Scene);
    }

    [Fact]
    public void TransferToAPointOfAnotherNameLeavesThePlayerWhereItWas()
    {
        World.PlayerAt(3, 3);
        // No transfer point is named Lighthouse, so the scene still loads but the player stays at
        // (3, 3).
        ScenceChangeManager.instanceSence.GetDestination("Harbour", "Lighthouse");
        Engine.Step(32);
        Assert.Equal("Harbour", Scene);
        Assert.Equal(new Vector3(3, 3, 0), World.Player.position);
    }

    [Fact]
    public void AreaTipShowsTheNameOnceAndIsGone()
    {
        GameObject tip = Scenes.Make("Tip", null, 8, 8, typeof(BoxCollider2D), typeof(AreaTip));
        // Entering the tip shows its name on Canvas/AreaName, and the tip then destroys itself.
        tip.GetComponent<AreaTip>().地名 = "Fishing Bay";
        World.PlayerAt(8, 8);
        Assert.True(GameObject.Find("Canvas/AreaName").activeSelf);
        Assert.Equal("Fishing Bay", World.Text("Canvas/AreaName/Text"));
        Assert.True(tip == null);
    }
}
