/*
 * Lists small emoji kinds a character can show, with None as the zero default.
 */
using UnityEngine;
using TMPro;
using Cinemachine;

public enum LittleEmojy
{
    None, Happy, Shy, Kawaii, Angry, Surprise
}
