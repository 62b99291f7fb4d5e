/*
 * Covers the NPC chatter bubble and the warning icon a den shows when an enemy enters it. These
 * tests build their own world, so neither uses a constructor.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class ChatterTests
{
    [Fact]
    public void NpcChatterShowsOverItThenGoesBackToThePool()
    {
        World.Start();
        // The NPC needs a collider for the player to come into its range.
        GameObject npc = Scenes.Make("Fisher", null, 5, -5, typeof(BoxCollider2D), typeof(LittleTextNpc));
        npc.GetComponent<LittleTextNpc>().npcText = "Fine day!";
        World.PlayerAt(5, -5);
        Engine.Step();
        LittleText bubble = Object.FindObjectOfType<LittleText>();
        Assert.Same(npc, bubble.npc);
        Assert.Equal("Fine day!", bubble.GetComponentInChildren<TextMeshProUGUI>().text);
        // The bubble is placed at the screen point 1.2 units above the NPC: -5 + 1.2 = -3.8.
        Assert.Equal(Camera.main.WorldToScreenPoint(new Vector3(5, -3.8f, 0)), bubble.transform.position);

        Engine.Step(150);
        Assert.Null(Object.FindObjectOfType<LittleText>());
        // Leaving and coming back shows the same text again.
        World.PlayerAt(0, 0);
        World.PlayerAt(5, -5);
        Assert.Equal("Fine day!", Object.FindObjectOfType<LittleText>().ltString);
    }

    [Fact]
    public void InventShowsWhenAnEnemyComesIn()
    {
        World.Reset();
        // Only the den has a Rigidbody2D, and stub physics needs one on at least one side to
        // register a contact. The Invent icon is a child of the den.
        GameObject den = Scenes.Make("Den", null, 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D));
        GameObject invent = Scenes.Make("Invent", den.transform, 0, 0, typeof(Invent));
        den.AddComponent<EnermyIntoInvent>();
        GameObject wolf = Scenes.Make("Wolf", null, 5, 5, typeof(BoxCollider2D));
        wolf.tag = "Enemy";
        // At (5, 5), the wolf's 1×1 box spans 4.5 to 5.5, so it misses the den's box, which spans
        // -0.5 to 0.5. Moving the wolf to (0, 0) makes the boxes overlap.
        Engine.Step();
        Assert.False(invent.activeSelf);
        wolf.transform.position = Vector3.zero;
        Engine.Step();
        Assert.True(invent.activeSelf);
    }
}
