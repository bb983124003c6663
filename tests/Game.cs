using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep the game's state in static fields.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example host on a settings file of the test's own, and places lines as a move would.
public abstract class Game
{
    protected readonly StringWriter errors = new StringWriter();

    protected Game()
    {
        Console.SetError(errors);
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
    }

    protected static void Open(string savedJson = null)
    {
        if (savedJson != null)
        {
            File.WriteAllText(PlayerPrefs.FilePath, savedJson);
        }
        Host.Open();
    }

    // What is in the settings file, for a new start of the program to read.
    protected static string Saved(string key)
    {
        using JsonDocument saved = JsonDocument.Parse(File.ReadAllText(PlayerPrefs.FilePath));
        return saved.RootElement.TryGetProperty(key, out JsonElement value) ? value.ToString() : null;
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Command(command);
        }
    }

    protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    protected static string Text(string name) =>
        UnityEngine.Object.FindObjectsOfType<Text>().Single(t => t.gameObject.name == name).text;

    protected static string[] Buttons =>
        UnityEngine.Object.FindObjectsOfType<Button>().Select(b => b.gameObject.name).ToArray();

    protected static List<GameObject> Named(string name) => Engine.Objects.Where(o => o.name == name).ToList();

    protected static bool LineAt(float x, float y) =>
        Named("blackLine(Clone)").Any(o => o.transform.position == new Vector3(x, y, 0f));

    protected static bool BoxAt(string box, float x, float y) =>
        Named(box).Any(o => o.transform.position == new Vector3(x, y, 0f));

    // Draws a black line over the gap at (x, y) and takes the gap off its list, as a move does.
    protected static void Draw(float x, float y)
    {
        GameObject gap = DrawDots_1P.horizQuadsList.Concat(DrawDots_1P.vertQuadsList)
            .Single(g => g.transform.position == new Vector3(x, y, 0f));
        UnityEngine.Object.Instantiate(gap.GetComponent<TouchControls_1P>().blackLine, gap.transform.position, gap.transform.rotation);
        UnityEngine.Object.Destroy(gap);
        DrawDots_1P.horizQuadsList.Remove(gap);
        DrawDots_1P.vertQuadsList.Remove(gap);
    }

    protected static void Tap(float x, float y)
    {
        Input.AddTouch(new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) });
        Engine.Frame();
    }

    // Every line but the verticals at x = -1.0 and x = 1.4 (each closes two boxes) and the top of
    // the box at (0.8, 2.7), which closes nothing while that box lacks its right side too.
    protected static void DrawAllButTheLastThirteen()
    {
        foreach (GameObject gap in DrawDots_1P.horizQuadsList.Concat(DrawDots_1P.vertQuadsList).ToList())
        {
            Vector3 p = gap.transform.position;
            bool leftOut = gap.transform.rotation.eulerAngles.z != 0 && (Math.Abs(p.x + 1.0f) < 0.01f || Math.Abs(p.x - 1.4f) < 0.01f)
                           || p == new Vector3(0.8f, 3.3f, 0f);
            if (!leftOut)
            {
                Draw(p.x, p.y);
            }
        }
    }

    protected static readonly string[] LeftVerticals =
        Enumerable.Range(0, 6).Select(r => FormattableString.Invariant($"tap -1.0 {2.7 - 1.2 * r:0.0}")).ToArray();
    protected static readonly string[] RightVerticals =
        Enumerable.Range(0, 6).Select(r => FormattableString.Invariant($"tap 1.4 {2.7 - 1.2 * r:0.0}")).ToArray();
}
