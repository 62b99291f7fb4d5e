/*
 * Pushes a 3D Rigidbody across the XZ plane from the joystick axes each physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class JoystickPlayerExample : MonoBehaviour
{
    public float speed;
    public VariableJoystick variableJoystick;
    public Rigidbody rb;

    public void FixedUpdate()
    {
        Vector3 direction = Vector3.forward * variableJoystick.Vertical + Vector3.right * variableJoystick.Horizontal;
        // VelocityChange ignores mass: with speed 10, vertical input 1 and a 0.02 step, each step
        // adds 0.2 to the velocity.
        rb.AddForce(direction * speed * Time.fixedDeltaTime, ForceMode.VelocityChange);
    }
}
