/*
 * Checks the melee swing and its aim, magic, the on-screen attack button, the bow's arrow, enemies
 * chasing and returning home, and hit damage, knockback, flash and drops. Face sets the player's
 * last facing by holding a move key for two frames and then releasing it. Hit is the melee hit
 * object under the player's weapon pivot, child 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class CombatTests
{
    public CombatTests() => World.Start();

    static GameObject Hit => World.Player.GetChild(1).GetChild(0).gameObject;

    static void Face(float x, float y)
    {
        World.Keys.Move.Press(new Vector2(x, y));
        Engine.Step(2);
        World.Keys.Move.Release();
        Engine.Step();
    }

    [Fact]
    public void FireKeysSwingTheWeaponToTheLastFacingAndCastMagic()
    {
        Face(1, 0);
        World.Keys.Fire1.Press();
        Assert.True(Hit.activeSelf);
        // Facing right turns the weapon pivot to 90°. The button drag later aims it at 270°.
        Assert.Equal(90f, World.Player.GetChild(1).rotation.eulerAngles.z, 2);
        // EndAttack is sent by hand, the way an animation event would call it, and it hides the
        // hit object again.
        Hit.SendMessage("EndAttack");
        Assert.False(Hit.activeSelf);
        World.Keys.Fire2.Press();
        Assert.True(World.Player.GetChild(2).GetChild(0).gameObject.activeSelf);

        // The hit object is reset so that only the button's swing can switch it back on.
        Hit.SetActive(false);
        AttackButton button = AttackButton.instanceAttackButton;
        button.OnPointerDown(new PointerEventData());
        button.OnDrag(new PointerEventData { position = new Vector2(1420, 200) });
        Engine.Step(30);
        Assert.True(Hit.activeSelf);
        Assert.Equal(270f, World.Player.GetChild(1).rotation.eulerAngles.z, 2);
    }

    [Fact]
    public void BowShootsAnArrowThatFliesUntilAnEnemyOrItsLifeEnds()
    {
        Face(-1, 0);
        // Shot is sent by hand, as the bow animation's event would send it.
        World.Player.GetChild(1).SendMessage("Shot");
        Jian arrow = Object.FindObjectOfType<Jian>();
        Engine.Step(5);
        // In five frames the arrow travels 1 unit left of the player, and it is turned to 270° for
        // the left facing.
        Assert.Equal(World.Player.position.x - 1f, arrow.transform.position.x, 3);
        Assert.Equal(270f, arrow.transform.rotation.eulerAngles.z, 2);
        // The arrow flying left is gone within 35 frames, well short of the 76 frames the arrow
        // flying right lasts.
        Engine.Step(30);
        Assert.True(arrow == null);

        Face(1, 0);
        World.Player.GetChild(1).SendMessage("Shot");
        arrow = Object.FindObjectOfType<Jian>();
        // The arrow flying right still exists after 75 frames and is gone one frame later, so its
        // life ends exactly then.
        Engine.Step(75);
        Assert.True(arrow != null);
        Engine.Step();
        Assert.True(arrow == null);
    }

    [Fact]
    public void EnemiesChaseFreezeAndGoHome()
    {
        Transform slime = GameObject.Find("EnemyZone/Slime").transform;
        World.PlayerAt(-3.6f, 0);
        // With the player at -3.6, the slime moves from its home at -7 to -6.8 in ten frames,
        // which is 0.02 per frame. While canControl is false, it does not move.
        Engine.Step(10);
        Assert.Equal(-6.8f, slime.position.x, 3);
        GameManager.instanceGM.canControl = false;
        Engine.Step(10);
        Assert.Equal(-6.8f, slime.position.x, 3);
        GameManager.instanceGM.canControl = true;
        World.PlayerAt(0, 0);
        Engine.Step(20);
        // Twenty frames after the player leaves, the slime is back at -7.
        Assert.Equal(-7f, slime.position.x, 3);
    }

    /// <summary>Stands the player to the right of the target and swings at it.</summary>
    static void Strike(Transform target)
    {
        Hit.SetActive(false);
        // A 1.3-unit gap to the target's right, with the player facing left from the earlier
        // Face(-1, 0), puts the swing on the target.
        World.PlayerAt(target.position.x + 1.3f, target.position.y);
        World.Keys.Fire1.Press();
        Engine.Step();
    }

    [Fact]
    public void HitsHurtKnockBackAndFlashUntilTheEnemyDropsItsGoods()
    {
        Enemy slime = Object.FindObjectOfType<Enemy>();
        Material flash = slime.GetComponentInChildren<Renderer>().material;
        Face(-1, 0);
        float x = slime.transform.position.x;
        Strike(slime.transform);
        Assert.Equal(10, slime.hp);
        // In the strike's frame, the slime steps 0.02 toward the player, and the knockback then
        // moves it 0.5 away: x + 0.02 - 0.5.
        Assert.Equal(x + 0.02f - 0.5f, slime.transform.position.x, 3);
        Assert.Equal(1, flash.GetFloat("_FlashAmount"));

        // A second strike while the slime is still flashing takes no hp.
        Strike(slime.transform);
        Assert.Equal(10, slime.hp);

        // Twelve frames bring the flash amount back to 0, so the third strike lands and kills the
        // slime, leaving its drop.
        Engine.Step(12);
        Assert.Equal(0, flash.GetFloat("_FlashAmount"));
        Strike(slime.transform);
        Assert.True(slime == null);
        Assert.NotNull(GameObject.Find("Slime Jelly(Clone)"));
    }

    [Fact]
    public void GuGuDiesToOneHitAndDropsItsGoods()
    {
        GameObject gugu = Scenes.Make("GuGu", null, 0, -1, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(GuGu));
        gugu.GetComponent<GuGu>().goods = Scenes.dropPrefab;
        // A frame runs before the attack, so the GuGu's scripts have woken.
        Engine.Step();
        Face(0, -1);
        World.Keys.Fire1.Press();
        Engine.Step();
        Assert.True(gugu == null);
        // The drop appears at the GuGu's own position, (0, -1).
        Assert.Equal(new Vector3(0, -1, 0), GameObject.Find("Slime Jelly(Clone)").transform.position);
    }
}
