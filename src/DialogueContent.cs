/*
 * Holds one serializable dialogue entry: speaker data, attached object, text and reply options.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DialogueContent
{

   public Character character;
   public Expression expression;
   public LittleEmojy emojy;
   public GameObject aniAndOther;
   /// <summary>
   /// Unity's Inspector shows this field as a text box between one and three lines tall.
   /// </summary>
   [TextArea(1, 3)]
   public string ContentText;
   public List<DiaOptions> diaOptions;

}
