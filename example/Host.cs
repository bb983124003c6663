// The example: it does the host's part that the engine would do for the scripts in src/. It builds
// the four scenes by name, takes typed commands as input, runs the frames and prints what the
// screen shows. Art is blank placeholders.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Turns typed lines into engine input: Open registers the four scene builders and loads the menu,
/// and each Command feeds one input, runs frames until the game is idle, then prints what changed
/// on screen.
/// </summary>
public static class Host
{
    /// <summary>
    /// Name of the scene last announced with a header, so Show prints "== name ==" only when the
    /// active scene changes; Open clears it so a restarted program announces its first scene again.
    /// </summary>
    static string shownScene;

    public static void Main()
    {
        Open();
        string line;
        // Application.isPlaying is tested before reading, so after a Quit no further line is read;
        // a null from ReadLine (end of input) also ends the loop.
        while (Application.isPlaying && (line = System.Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Open()
    {
        // Build looks builders up by the exact names the scripts pass to LoadScene; assigning by
        // indexer lets Open run more than once without a duplicate-key error.
        Engine.Scenes["startMenuScene"] = StartMenuScene;
        Engine.Scenes["settingsScene"] = SettingsScene;
        Engine.Scenes["statsScene"] = StatsScene;
        Engine.Scenes["gameScene"] = GameScene;
        System.Console.WriteLine("commands: tap X Y, escape, click NAME, type TEXT, choose N");
        shownScene = null;
        // Engine.Start puts timeScale back to 1 and isPlaying to true, so a second Open after a
        // pause or a quit starts a normal game.
        Engine.Start("startMenuScene");
        // An empty snapshot means every clone the menu's first frames make counts as new.
        Settle(new HashSet<GameObject>());
    }

    public static void Command(string line)
    {
        // A copy of the live object list taken before any frame runs, so Show can tell which
        // clones this command made.
        HashSet<GameObject> before = new HashSet<GameObject>(Engine.Objects);
        // The limit of 2 keeps the rest of the line whole: "type Ann Lee" gives the argument "Ann
        // Lee", and "tap -1.0 2.7" gives "-1.0 2.7".
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "tap":
                // Extra spaces are dropped, and the invariant culture makes "1.4" parse as 1.4
                // whatever the machine's locale.
                string[] xy = argument.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
                if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                    && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
                {
                    // The touch lives for the next frame only, because Frame clears the input at
                    // its end.
                    Input.AddTouch(new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) });
                    Engine.Frame();
                    // The computer's whole turn, bounded.
                    for (int frame = 0; frame < 10000 && DrawDots_1P.player == "blue" && !UIManagerGameScene.gameOver; frame++)
                    {
                        // Each frame lets the computer's Update act. The 10000 cap returns control
                        // to the prompt even if the turn never comes back to red.
                        Engine.Frame();
                    }
                }
                else
                {
                    System.Console.WriteLine("usage: tap X Y");
                }
                break;
            case "escape":
                // GetKeyDown reports Escape only during the single frame that follows.
                Input.PressKey(KeyCode.Escape);
                Engine.Frame();
                break;
            case "click":
                // A name that matches no shown button does nothing, so hidden end-of-game or pause
                // buttons cannot be clicked. The handler runs at once, and a scene it loads is
                // built at the end of Settle's first frame.
                Find<Button>(argument)?.onClick();
                break;
            case "type":
                // The first shown input field is used. The text is set before onEndEdit so that
                // both the widget and the handler see the new name.
                InputField field = Find<InputField>(null);
                if (field != null)
                {
                    field.text = argument;
                    field.onEndEdit(argument);
                }
                break;
            case "choose":
                Dropdown dropdown = Find<Dropdown>(null);
                // An index outside the options is ignored: with three options, "choose 3" changes
                // nothing.
                if (dropdown != null && int.TryParse(argument, out int entry) && entry >= 0 && entry < dropdown.options.Count)
                {
                    dropdown.value = entry;
                    dropdown.onValueChanged(entry);
                }
                break;
            default:
                System.Console.WriteLine("unknown command: " + words[0]);
                break;
        }
        Settle(before);
    }

    // Two frames after the input: a scene that was loaded starts, and so does what its Start made
    // (the board's gaps), so that the next tap finds them; then the screen is shown.
    static void Settle(HashSet<GameObject> before)
    {
        // Stops early once something has quit, so no frames run after Exit.
        for (int frame = 0; frame < 2 && Application.isPlaying; frame++)
        {
            Engine.Frame();
        }
        if (Application.isPlaying)
        {
            Show(before);
        }
    }

    // A shown widget of the current scene, by name where one is given.
    static T Find<T>(string name) where T : Component
    {
        // FindObjectsOfType returns only components of active objects in the current scene. A null
        // name matches the first one found.
        return Object.FindObjectsOfType<T>().FirstOrDefault(c => name == null || c.gameObject.name == name);
    }

    static void Show(HashSet<GameObject> before)
    {
        string scene = SceneManager.GetActiveScene().name;
        if (scene != shownScene)
        {
            System.Console.WriteLine("== " + scene + " ==");
            shownScene = scene;
        }
        foreach (GameObject made in Engine.Objects)
        {
            // Dots and gaps are left out because a fresh board makes 35 dots and 58 gaps. Only
            // lines, boxes and images made by this command are printed.
            if (!before.Contains(made) && made.name.EndsWith("(Clone)") && made.name != "dot(Clone)" && made.name != "invisibleQuads(Clone)")
            {
                // "0.0#" prints one or two decimals: 1.4 gives "1.4", -1 gives "-1.0", 0.833 gives
                // "0.83".
                System.Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "+ {0} at {1:0.0#}, {2:0.0#}",
                    made.name, made.transform.position.x, made.transform.position.y));
            }
        }
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            // Multi-line texts are flattened, so "You\n0" prints as "You 0" and "CTD \n0" as "CTD
            // 0".
            System.Console.WriteLine(text.gameObject.name + ": " + string.Join(" ", text.text.Split('\n').Select(part => part.Trim())));
        }
        foreach (InputField field in Object.FindObjectsOfType<InputField>())
        {
            System.Console.WriteLine(field.gameObject.name + ": " + field.text);
        }
        foreach (Dropdown dropdown in Object.FindObjectsOfType<Dropdown>())
        {
            System.Console.WriteLine(dropdown.gameObject.name + ": " + dropdown.options[dropdown.value]);
        }
        System.Console.WriteLine("buttons: " + string.Join(", ", Object.FindObjectsOfType<Button>().Select(b => b.gameObject.name)));
    }

    /// <summary>
    /// The button names are what "click NAME" matches; each handler is bound to this scene's
    /// UIManagerStartMenu.
    /// </summary>
    static void StartMenuScene()
    {
        UIManagerStartMenu menu = new GameObject("UIManager").AddComponent<UIManagerStartMenu>();
        MakeButton("Play", menu.Play);
        MakeButton("Settings", menu.Settings);
        MakeButton("Stats", menu.Stats);
        MakeButton("Exit", menu.Exit);
    }

    static void SettingsScene()
    {
        UIManagerSettingsScene settings = new GameObject("UIManager").AddComponent<UIManagerSettingsScene>();
        settings.playerNameIF = new GameObject("name").AddComponent<InputField>();
        // Wiring the script's handlers into the widgets is what lets "type" and "choose" reach it.
        settings.playerNameIF.onEndEdit = settings.playerNameChange;
        settings.diffDropdown = new GameObject("difficulty").AddComponent<Dropdown>();
        settings.diffDropdown.options = new List<string> { "Easy", "Normal", "Hard" };
        settings.diffDropdown.onValueChanged = settings.difficultyDropdownChange;
        MakeButton("Back", settings.backButton);
    }

    static void StatsScene()
    {
        UIManagerStatsScene stats = new GameObject("UIManager").AddComponent<UIManagerStatsScene>();
        stats.currentStreak = new GameObject("currentStreak").AddComponent<Text>();
        stats.longestStreak = new GameObject("longestStreak").AddComponent<Text>();
        MakeButton("Back", stats.backButton);
    }

    /// <summary>
    /// The camera sits at z -10. The stub's rays run along +z from the screen point, so "tap X Y"
    /// hits the gap collider lying at world point (X, Y).
    /// </summary>
    static void GameScene()
    {
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0f, 0f, -10f);
        // Prefabs (inScene false) are never updated or hit by rays. Only their clones are; the
        // touch controls and both computer scripts share these same prefabs.
        GameObject blackLine = Gap("blackLine"), blueBox = new GameObject("blueBox", false);

        // The gap prefab carries the collider and TouchControls_1P. Instantiate copies the
        // components with their fields, so every gap clone keeps these prefab references.
        GameObject gap = Gap("invisibleQuads");
        TouchControls_1P touch = gap.AddComponent<TouchControls_1P>();
        touch.blackLine = blackLine;
        touch.redBox = new GameObject("redBox", false);
        touch.blueBox = blueBox;

        DrawDots_1P board = new GameObject("Board").AddComponent<DrawDots_1P>();
        board.dot = new GameObject("dot", false);
        board.invisibleQuads = gap;

        GameObject computer = new GameObject("Computer");
        // Both computer scripts are added with the same prefabs; the host does not choose between
        // them.
        DrawRandomLine normal = computer.AddComponent<DrawRandomLine>();
        normal.blackLine = blackLine;
        normal.blueBox = blueBox;
        DrawRandomLine_Easy easy = computer.AddComponent<DrawRandomLine_Easy>();
        easy.blackLine = blackLine;
        easy.blueBox = blueBox;

        UIManagerGameScene ui = new GameObject("UIManager").AddComponent<UIManagerGameScene>();
        // Pause and end buttons start hidden, so they are neither listed nor clickable until the
        // script shows them.
        ui.resumeButton = MakeButton("Resume", ui.Resume, false);
        ui.replayButton = MakeButton("Replay", ui.Replay, false);
        ui.buttonsArray = new[] { MakeButton("Menu", ui.Menu, false), MakeButton("Exit", ui.Exit, false) };
        ui.youWinImage = new GameObject("youWinImage", false);
        ui.youLoseImage = new GameObject("youLoseImage", false);
        ui.matchDrawImage = new GameObject("matchDrawImage", false);
        ui.redNameScore = new GameObject("redNameScore").AddComponent<Text>();
        ui.blueNameScore = new GameObject("blueNameScore").AddComponent<Text>();
    }

    // The box over the gap between two dots (1.2 apart), short of the dots so that a tap on a dot
    // hits none.
    static GameObject Gap(string name)
    {
        GameObject gap = new GameObject(name, false);
        // The gap's centre is 0.6 from each dot and the box reaches 0.5 along its length, which
        // leaves 0.1 before each dot. Rotated clones serve as vertical gaps, since the collider
        // turns the ray back by the z angle.
        gap.AddComponent<BoxCollider>().size = new Vector3(1f, 0.4f, 0.2f);
        return gap;
    }

    static Button MakeButton(string name, System.Action onClick, bool shown = true)
    {
        Button button = new GameObject(name).AddComponent<Button>();
        button.onClick = onClick;
        // Hiding the object also stops Frame from starting or updating the button.
        button.gameObject.SetActive(shown);
        return button;
    }
}
