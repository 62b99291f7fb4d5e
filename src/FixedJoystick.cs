/*
 * Uses the Joystick base behaviour unchanged and adds nothing of its own.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FixedJoystick : Joystick
{

}
