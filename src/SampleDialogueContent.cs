/*
 * One dialogue line: speaker, text, answer options and a sprite.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SampleDialogueContent
{
    public Character character;
    [TextArea(1, 3)]
    public string contentText;
    public List<DiaOptions> diaOptions;
    public Sprite test;
}
