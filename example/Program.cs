/*
 * Runs the game from text commands. Scenes.Start builds the scenes first. Each non-blank line of
 * standard input then becomes a key press, a release, a UI message or a wait through Run. Run
 * returns a frame count that Engine.Step plays. After that, Print writes the visible state: the
 * clock, the player, dialogue, bag, menus, popups, enemies and transfer buttons. The loop stops at
 * end of input or once Application.quitting has fired.
 */
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the Unity player's part on the stand-in engine: builds the scenes, turns each line of
/// standard input into what a key, a touch or a clip would do, runs the frames and prints what a
/// player would see.
/// </summary>
public static class Program
{
    public static void Main()
    {
        bool quit = false;
        // The flag is checked only before the next line is read, so a quit during a command's
        // frames still lets that command's state be printed.
        Application.quitting += () => quit = true;
        Scenes.Start();
        Print();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // A blank line gets no echo, runs no frame and prints nothing.
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line);
            try
            {
                // Words that are missing (an IndexOutOfRangeException) or a number that fails to
                // parse (a FormatException) land in the catch. The error message is printed and
                // the loop goes on.
                Engine.Step(Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            Print();
        }
    }

    /// <summary>Does one command; returns how many frames it lets pass.</summary>
    static int Run(string[] words)
    {
        // The actions come from the GameManager singleton, so the Boot scene must already have
        // created GameManager, which Scenes.Start does.
        MyPlayerAction.PlayerAction1Actions keys = GameManager.instanceGM.inputAction.PlayerAction1;
        switch (words[0])
        {
            case "move":
                // For example, "move 1 0" presses Move with the vector (1, 0), and it stays
                // pressed until "stop".
                keys.Move.Press(new Vector2(Number(words[1]), Number(words[2])));
                break;
            case "stop":
                keys.Move.Release();
                break;
            case "bag":
                keys.Bag.Press();
                break;
            case "menu":
                keys.Charater.Press();
                break;
            case "talk":
                keys.Talk.Press();
                break;
            case "fire1":
                keys.Fire1.Press();
                break;
            case "fire2":
                keys.Fire2.Press();
                break;
            case "click":
                // "click PATH METHOD" finds the object with Resolve and calls the named method on
                // its components by name.
                Resolve(words[1]).SendMessage(words[2]);
                break;
            case "wait":
                // The seconds are turned into frames at the current deltaTime and rounded. If
                // deltaTime is 0.02, "wait 1.5" gives 75 frames, and "wait 0" gives none.
                return (int)Math.Round(Number(words[1]) / Time.deltaTime);
            default:
                throw new ArgumentException("commands: move X Y, stop, bag, menu, talk, fire1, fire2, click PATH METHOD, wait S");
        }
        // Every command other than wait lets exactly one frame pass, so the press is seen by the
        // scripts.
        return 1;
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same on every machine.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>"A/B/2": the object B under A, then its third child.</summary>
    static GameObject Resolve(string path)
    {
        // Only the first part is searched with GameObject.Find. Each later part looks only at the
        // direct children of the object found so far.
        string[] parts = path.Split('/');
        Transform found = GameObject.Find(parts[0])?.transform;
        for (int i = 1; i < parts.Length && found != null; i++)
        {
            Transform parent = found;
            // A number picks the child at that index, and an index past the end gives null. Any
            // other word picks the first child with exactly that name. For example,
            // "Canvas/DialogueBox/SelectBox/1" is the second option button.
            found = int.TryParse(parts[i], out int n) ? (n < parent.childCount ? parent.GetChild(n) : null)
                : Enumerable.Range(0, parent.childCount).Select(parent.GetChild).FirstOrDefault(c => c.name == parts[i]);
        }
        // A step that finds nothing stops the loop, and the whole path is then reported as not
        // found.
        return found?.gameObject ?? throw new ArgumentException("nothing at " + path);
    }

    /// <summary>
    /// The path goes to GameObject.Find whole, and the text of its TextMeshProUGUI is returned.
    /// </summary>
    static string TextAt(string path) => GameObject.Find(path).GetComponent<TextMeshProUGUI>().text;

    static void Print()
    {
        GameManager manager = GameManager.instanceGM;
        TimeManager time = TimeManager.instanceTM;
        // The clock prints the whole part of time.time, then the fraction times 60, each floored
        // to two digits. So 7.25 prints as 07:15.
        Console.WriteLine($"[{SceneManager.GetActiveScene().name}] {Mathf.Floor(time.time):00}:{Mathf.Floor(time.time % 1 * 60):00} {time.dayTime}"
            + $" | player {playercontrol.playerInstance.transform.position} | F {(manager.buttonF.activeSelf ? "shown" : "hidden")}"
            + (manager.canControl ? "" : " | no control"));
        // Options are read from the children of SelectBox, which ShowLine rebuilds for each line.
        // A line with no options prints no "options:" part.
        if (DialogueManager.instance.dialogueBox.activeSelf)
        {
            Transform options = GameObject.Find("Canvas/DialogueBox/SelectBox").transform;
            string choices = string.Join(" | ", Enumerable.Range(0, options.childCount).Select(i => $"{i}) {options.GetChild(i).GetComponent<SelectOption>().optionText.text}"));
            Console.WriteLine($"  dialogue: {TextAt("Canvas/DialogueBox/Name")}: \"{TextAt("Canvas/DialogueBox/Text")}\"" + (choices.Length > 0 ? " options: " + choices : ""));
        }
        if (manager.bagIsOpened)
        {
            Transform grid = UIManage.instanceUI.slotGrid.transform;
            // Each slot prints its item's name and the text of its count label.
            string slots = string.Join(", ", Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).GetComponent<Slot>())
                .Select(s => $"{s.slotItem.itemName} x{s.slotNumber.text}"));
            Console.WriteLine($"  bag ({UIManage.instanceUI.ActiveBag}): {(slots.Length > 0 ? slots : "empty")} | {TextAt("Canvas/Bag/ItemName")} {TextAt("Canvas/Bag/ItemInfo")}");
        }
        if (manager.charaterMenuisOpen) Console.WriteLine("  character menu open");
        if (manager.cookMenu.activeSelf) Console.WriteLine("  cook menu open");
        // Item pickups and NPC speech bubbles are listed together. A bubble with no npc prints an
        // empty name.
        string popups = string.Join(", ", UnityEngine.Object.FindObjectsOfType<ShowGetUI>().Select(p => "got " + p.showGetText.text)
            .Concat(UnityEngine.Object.FindObjectsOfType<LittleText>().Select(t => $"{t.npc?.name} says \"{t.ltString}\"")));
        GameObject area = GameObject.Find("Canvas/AreaName");
        // The area name is added only when GameObject.Find returns Canvas/AreaName.
        if (area != null) popups += (popups.Length > 0 ? ", " : "") + "area " + TextAt("Canvas/AreaName/Text");
        if (popups.Length > 0) Console.WriteLine("  popups: " + popups);
        Enemy[] enemies = UnityEngine.Object.FindObjectsOfType<Enemy>();
        if (enemies.Length > 0) Console.WriteLine("  enemies: " + string.Join(", ", enemies.Select(e => $"{e.name} {e.hp}hp at {e.transform.position}")));
        Transform plane = UIManage.instanceUI.transferPlane.transform;
        // The transfer list appears only while the plane has buttons under it, numbered by child
        // index.
        if (plane.childCount > 0)
        {
            Console.WriteLine("  transfer: " + string.Join(" | ", Enumerable.Range(0, plane.childCount).Select(i => $"{i}) {plane.GetChild(i).GetComponent<TransferButton>().tpName}")));
        }
    }
}
