using UnityEngine.InputSystem;

/// <summary>
/// The game's input actions, as Unity generates them from the actions asset, kept plain: the
/// bindings are the device's part.
/// </summary>
public class MyPlayerAction
{
    public PlayerAction1Actions PlayerAction1 { get; } = new PlayerAction1Actions();

    public void Enable()
    {
        PlayerAction1.Enable();
    }

    public class PlayerAction1Actions
    {
        public InputAction Move { get; } = new InputAction("Move");
        public InputAction Bag { get; } = new InputAction("Bag");
        public InputAction Charater { get; } = new InputAction("Charater");
        public InputAction Talk { get; } = new InputAction("Talk");
        public InputAction Fire1 { get; } = new InputAction("Fire1");
        public InputAction Fire2 { get; } = new InputAction("Fire2");

        public void Enable()
        {
            Move.Enable();
            Bag.Enable();
            Charater.Enable();
            Talk.Enable();
            Fire1.Enable();
            Fire2.Enable();
        }
    }
}
