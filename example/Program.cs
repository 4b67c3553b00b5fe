// The host's part of the game, no more: it makes the first scene's object, the boxer when the fight
// scene loads, and drives frames, keys and clicks from commands read on standard input. There is no
// renderer: `print DIALOG` writes what the screen would show of a dialog.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host keeps one static boxer reference and routes every stdin command through Run, where a
/// failing command prints an error and the loop moves on.
/// </summary>
static class Program
{
    /// <summary>
    /// Set only while scene 1 is loaded; after Destroy it tests false in Unity's object check,
    /// which is what the `key` command relies on before reading commands.
    /// </summary>
    static GameObject _boxer;

    static void Main()
    {
        // Subscribing before anything else runs means every scene load during later frames is
        // reported and gets the boxer step.
        SceneManager.sceneLoaded += OnSceneLoaded;
        new GameObject("MainMenuStartIn").AddComponent<MainMenuStartIn>();
        Host.Frame(0);
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            // At most three words, so the last keeps any inner spaces: "click MainMenuDialog
            // Panel/Btn X" gives "Panel/Btn X" as the path.
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # are skipped without being echoed.
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                // Reading Instance through reflection wraps a getter's exception in
                // TargetInvocationException, so the inner message is the useful one.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
        if (Application.quitRequested) Console.WriteLine("(the game quit)");
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "tick":
                // Seconds become 0.1-second frames, parsed with "." as the decimal point;
                // Math.Round rounds halves to even, so "tick 0.25" gives 2.5 and then 2 frames,
                // and "tick 1.26" gives 13.
                int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 10);
                for (int i = 0; i < frames && !Application.quitRequested; i++) Host.Frame(0.1f);
                break;
            case "click":
                // The path is relative to the dialog's panel, as print shows it; a path that finds
                // no node throws and is reported as an error.
                Button button = Dialog(words[1]).PanelTran.Find(words[2]).GetComponent<Button>();
                Console.WriteLine(Host.Click(button) ? "clicked" : "not clickable");
                break;
            case "key":
                // The word must be a KeyCode member name such as "Space"; anything else makes
                // Enum.Parse throw.
                Host.Press(Enum.Parse<KeyCode>(words[1]));
                if (_boxer)
                {
                    // What the fight would read of the boxer's commands.
                    var commonds = _boxer.GetComponent<InputCommond>().Commonds;
                    Console.WriteLine("boxer commands: " + string.Join(" ", commonds));
                    // Clearing makes each `key` line show only the commands queued since the
                    // previous one.
                    commonds.Clear();
                }
                break;
            case "show":
                Dialog(words[1]).Show();
                break;
            case "print":
                Print(Dialog(words[1]).PanelTran, "");
                break;
            default:
                Console.WriteLine("commands: tick SECONDS | click DIALOG PATH | key KEYCODE | show DIALOG | print DIALOG");
                break;
        }
    }

    static BaseDialog Dialog(string name)
    {
        // The dialog class is found by its plain name in the assembly holding BaseDialog; an
        // unknown name gives a null type and the next line throws.
        Type type = typeof(BaseDialog).Assembly.GetType(name);
        // FlattenHierarchy finds the static Instance declared on BaseDialog<T>; reading it builds
        // the dialog's view on first use.
        PropertyInfo instance = type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
        return (BaseDialog)instance.GetValue(null);
    }

    /// <summary>Each active text, and each image's sprite and fill, skipping inactive nodes and clear groups.</summary>
    static void Print(Transform node, string path)
    {
        CanvasGroup group = node.GetComponent<CanvasGroup>();
        // Returning here also skips all children, so a hidden dialog, whose group alpha is 0,
        // prints nothing.
        if (!node.gameObject.activeSelf || (group != null && group.alpha == 0)) return;
        Text text = node.GetComponent<Text>();
        if (text != null) Console.WriteLine(path + ": \"" + text.text + "\"");
        Image image = node.GetComponent<Image>();
        if (image != null)
            Console.WriteLine(path + ": [" + (image.sprite ? image.sprite.name : "no sprite") + "] fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
        for (int i = 0; i < node.childCount; i++)
        {
            Transform child = node.GetChild(i);
            // Paths leave out the panel's own name, giving exactly the form `click` passes to
            // Find.
            Print(child, path.Length == 0 ? child.gameObject.name : path + "/" + child.gameObject.name);
        }
    }

    static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        Console.WriteLine("(scene " + scene.buildIndex + " loaded)");
        // Build index 1 gets a fresh boxer on each load; loading any other scene destroys one left
        // over.
        if (scene.buildIndex == 1)
        {
            _boxer = new GameObject("Boxer");
            _boxer.AddComponent<InputCommond>();
            _boxer.AddComponent<PlayerControl>();
        }
        else if (_boxer)
        {
            UnityEngine.Object.Destroy(_boxer);
        }
    }
}
