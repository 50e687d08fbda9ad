/*
 * Drives the game from text commands. Do splits a line into words and turns pointer commands into
 * Input state through Point. After each action it advances the engine a set number of frames, so
 * the game reacts before the next command is read. The pointer is kept between commands in world
 * units and converted to screen pixels only when it is handed to Input, so a move starts where the
 * last down or move left it. Look walks the live, active objects and prints a line for each one
 * that shows something.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's side of the host: one command a line, as the player would act (tap, down, move, up,
/// key, wait, look). Pointer positions are in world units.
/// </summary>
public static class Host
{
    /// <summary>
    /// Starts at (10, 10), the spot where SalonScene places the DrawingTool, so a move sent before
    /// any down starts from there.
    /// </summary>
    static Vector3 pointer = new Vector3(10, 10, 0);

    /// <summary>Carries out one command; look gives the screen as text, the others an empty string.</summary>
    public static string Do(string line)
    {
        // A null separator splits on any whitespace, and RemoveEmptyEntries drops the gaps, so "
        // tap   Play " gives ["tap", "Play"].
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        switch (words[0])
        {
            case "tap":
                // Only an active object named exactly words[1] that has a Button counts; if
                // several match, the first in Engine.Live order wins.
                GameObject target = Engine.Live().FirstOrDefault(g => g.name == words[1] && g.activeInHierarchy && g.GetComponent<Button>() != null);
                if (target == null) return "no active button " + words[1] + "\n";
                target.GetComponent<Button>().onClick.Invoke();
                Run(1);
                return "";
            case "down":
                pointer = new Vector3(Number(words[1]), Number(words[2]), 0);
                Point(true);
                return "";
            case "move":
                Vector3 from = pointer, to = new Vector3(Number(words[1]), Number(words[2]), 0);
                // Breaks the path into steps of at most 0.1 world units, one frame each: (0, 0) to
                // (1, 0.5) is about 1.118 units, so 12 steps; a zero-length move still takes 1
                // step.
                int steps = Math.Max(1, (int)Math.Ceiling((to - from).magnitude / 0.1f));
                for (int i = 1; i <= steps && !Engine.quit; i++)
                {
                    // At i == steps the fraction is exactly 1, so the pointer ends on the target.
                    pointer = from + (to - from) * ((float)i / steps);
                    Point(true);
                }
                return "";
            case "up":
                Point(false);
                return "";
            case "key":
                // The name must match a KeyCode member exactly, with the same case.
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                Run(1);
                return "";
            case "wait":
                // The argument is in seconds at 60 frames each, so "wait 0.5" runs 30 frames.
                Run((int)Math.Round(Number(words[1]) * 60));
                return "";
            case "look":
                return Look();
        }
        return "unknown command " + words[0] + "\n";
    }

    /// <summary>
    /// Invariant culture makes "1.5" parse with a dot whatever the machine's locale.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static void Point(bool held)
    {
        // Converts world units to pixels: with the scene's camera at (0, 0) and size 5 on a
        // 720-pixel height, world (1, 0) becomes screen (712, 360).
        Input.SetPointer(held, Camera.main.WorldToScreenPoint(pointer));
        Run(1);
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
    }

    static string Path(GameObject go)
    {
        // Joins names from the root down, giving paths such as "UI/MainMenu/Play".
        return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
    }

    /// <summary>The visible page, then each active object that shows something.</summary>
    public static string Look()
    {
        StringBuilder screen = new StringBuilder("page: " + UIController.instance.currentVisiblePage + "\n");
        foreach (GameObject go in Engine.Live().Where(g => g.activeInHierarchy))
        {
            StringBuilder shown = new StringBuilder();
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            if (sprite != null)
                shown.AppendFormat(" sprite {0} colour {1} {2}", sprite.sprite == null ? "none" : sprite.sprite.texture.name, sprite.color, sprite.enabled ? "shown" : "hidden");
            Image image = go.GetComponent<Image>();
            if (image != null) shown.Append(" image " + (image.sprite == null ? "none" : image.sprite.texture.name));
            Text text = go.GetComponent<Text>();
            if (text != null) shown.AppendFormat(" text \"{0}\" {1}", text.text, text.enabled ? "shown" : "hidden");
            Animator animator = go.GetComponent<Animator>();
            if (animator != null) shown.Append(" animator [" + string.Join(" ", animator.trueBools) + "]");
            Animation animation = go.GetComponent<Animation>();
            if (animation != null) shown.Append(" animation " + (animation.lastPlayed ?? "none"));
            foreach (AudioSource source in go.GetComponents<AudioSource>().Where(s => s.isPlaying)) shown.Append(" audio " + source.clip.name);
            // Objects that show nothing are left out of the screen text.
            if (shown.Length == 0) continue;
            Transform t = go.transform;
            screen.AppendFormat(CultureInfo.InvariantCulture, "{0} pos ({1:F2}, {2:F2}) angle {3:F1} scale ({4:F2}, {5:F2}){6}\n",
                Path(go), t.position.x, t.position.y, t.eulerAngles.z, t.localScale.x, t.localScale.y, shown);
        }
        return screen.ToString();
    }
}
