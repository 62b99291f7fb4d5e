using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets the engine and the scripts' static singletons between tests; Start then builds the
/// example's scenes and runs up to the Village's first frame.
/// </summary>
static class World
{
    public static void Reset()
    {
        Engine.Reset();
        foreach (FieldInfo field in typeof(GameManager).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
        {
            if (typeof(Object).IsAssignableFrom(field.FieldType)) field.SetValue(null, null);
        }
    }

    public static void Start()
    {
        Reset();
        Scenes.Start();
    }

    public static MyPlayerAction.PlayerAction1Actions Keys => GameManager.instanceGM.inputAction.PlayerAction1;

    public static Transform Player => playercontrol.playerInstance.transform;

    /// <summary>Puts the player there and runs a frame, so triggers enter and exit.</summary>
    public static void PlayerAt(float x, float y)
    {
        Player.position = new Vector3(x, y, 0);
        Engine.Step();
    }

    public static string Text(string path) => GameObject.Find(path).GetComponent<TextMeshProUGUI>().text;
}
