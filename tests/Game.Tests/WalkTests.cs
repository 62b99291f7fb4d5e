/*
 * Holding the move key to the right walks the player at velocity (5, 0) and drives the Animator's
 * deltaX and isMoving. Setting GameManager.canControl to false freezes the position and clears
 * isMoving.
 */
using UnityEngine;
using Xunit;

public class WalkTests
{
    public WalkTests() => World.Start();

    [Fact]
    public void MoveKeyWalksThePlayerUntilControlIsOff()
    {
        World.Keys.Move.Press(new Vector2(1, 0));
        Engine.Step(11);
        Assert.Equal(new Vector2(5, 0), World.Player.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(1f, World.Player.position.x, 3);
        Assert.Equal(1f, World.Player.GetComponent<Animator>().GetFloat("deltaX"));
        Assert.True(World.Player.GetComponent<Animator>().GetBool("isMoving"));

        // With control off, the key is still held but the player no longer moves.
        GameManager.instanceGM.canControl = false;
        Engine.Step(5);
        Assert.Equal(1f, World.Player.position.x, 3);
        Assert.False(World.Player.GetComponent<Animator>().GetBool("isMoving"));
    }
}
