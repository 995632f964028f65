// Unity's part at run time: loads the menu scene, runs the frames (1/30 s each, no real waiting), turns
// the README's commands into mouse events and keys, and prints the screen, a line a visible control.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Bitverse.Unity.Gui;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Session
{
    /// <summary>
    /// Also collects SceneLoaded's lines; Run empties it per screen, so scene lines show with the
    /// command that loaded the scene.
    /// </summary>
    static readonly StringBuilder _out = new StringBuilder();

    // Loads the menu scene and returns the first screen.
    public static string Start()
    {
        // Removing first keeps a single subscription when Start runs again, as each test does.
        SceneManager.sceneLoaded -= SceneLoaded;
        SceneManager.sceneLoaded += SceneLoaded;
        SceneManager.LoadScene("menu", LoadSceneMode.Single);
        return Run("show");
    }

    // The match scenes are engine scenes that are not in this code: after "game" the menu scene loads
    // again, as the end of a match does.
    static void SceneLoaded(string name, LoadSceneMode mode)
    {
        _out.AppendLine("scene: " + name);
        if (name == "menu")
        {
            MenuScene.Build();
        }
        else if (name == "game")
        {
            _out.AppendLine("(the match is not in this code: back to the menu)");
            SceneManager.LoadScene("menu", LoadSceneMode.Single);
        }
    }

    // Runs one command, then 4 s of game time, and returns what it printed and the screen.
    public static string Run(string command)
    {
        // Empty entries are dropped, so extra spaces do not matter; an empty command throws at
        // words[0].
        string[] words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A one-word command gives count 0 and an empty rest.
        string rest = string.Join(" ", words, 1, words.Length - 1);
        float seconds = 4f;
        switch (words[0])
        {
            case "click":
                Press(rest, c => c.RaiseMouseClick(new MouseEventArgs()));
                break;
            case "down":
                Press(rest, c => c.RaiseMouseDown(new MouseEventArgs()));
                break;
            case "up":
                Press(rest, c => c.RaiseMouseUp(new MouseEventArgs()));
                break;
            case "move":
                Move(new Vector2(Number(words[1]), Number(words[2])));
                break;
            case "key":
                // Case is ignored: "key a" works.
                Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                break;
            case "wait":
                seconds += Number(words[1]);
                break;
            case "show":
                break;
            default:
                _out.AppendLine("unknown command: " + command);
                break;
        }
        // At 1/30 s a frame, 4 s is 120 frames; rounding keeps float error from losing one.
        for (int frame = (int)Math.Round(seconds / Time.deltaTime); frame > 0; frame--)
        {
            MonoBehaviour.RunFrame();
        }
        foreach (BitControl c in MenuScene.stage.Controls)
        {
            Print(c, 0);
        }
        string screen = _out.ToString();
        _out.Clear();
        return screen;
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    // "X [N]": the N-th visible, enabled control whose name or text is X; a control that does not listen
    // passes the event to its nearest ancestor that does.
    static void Press(string target, Func<BitControl, bool> raise)
    {
        List<BitControl> found = Matches(target);
        int n = 1;
        int space = target.LastIndexOf(' ');
        // The whole target is tried as a name first, so a text like "4 - 3 - 3" is not read as
        // index 3; a failed TryParse sets n to 0, which reports the target.
        if (found.Count == 0 && space > 0 && int.TryParse(target.Substring(space + 1), out n))
        {
            found = Matches(target.Substring(0, space));
        }
        if (n < 1 || n > found.Count)
        {
            _out.AppendLine("no control: " + target);
            return;
        }
        // Walks up while raise finds no listener; if none listens, the event is dropped.
        for (BitControl c = found[n - 1]; c != null && !raise(c); c = c.Parent)
        {
        }
    }

    static List<BitControl> Matches(string x)
    {
        List<BitControl> found = new List<BitControl>();
        foreach (BitControl c in Shown(MenuScene.stage, true))
        {
            if (string.Equals(c.Name, x, StringComparison.OrdinalIgnoreCase) || string.Equals(c.Text, x, StringComparison.OrdinalIgnoreCase))
            {
                found.Add(c);
            }
        }
        return found;
    }

    // The visible controls in tree order (and enabled, when asked).
    static List<BitControl> Shown(BitControl root, bool enabledOnly)
    {
        List<BitControl> list = new List<BitControl>();
        foreach (BitControl c in root.Controls)
        {
            // A hidden control hides its subtree, and so does a disabled one when enabledOnly is
            // set.
            if (c.Visible && (c.Enabled || !enabledOnly))
            {
                list.Add(c);
                list.AddRange(Shown(c, enabledOnly));
            }
        }
        return list;
    }

    static void Move(Vector2 point)
    {
        foreach (BitControl c in Shown(MenuScene.stage, false))
        {
            Rect r = c.AbsolutePosition;
            // Half-open: a control at x 0, 100 wide, is hovered at 99, not at 100.
            c.IsControlHover = point.x >= r.xMin && point.x < r.xMax && point.y >= r.yMin && point.y < r.yMax;
            c.RaiseMouseMove(point);
        }
    }

    static void Print(BitControl c, int depth)
    {
        if (!c.Visible) return;
        StringBuilder line = new StringBuilder(new string(' ', depth * 2)).Append(c.Name);
        if (!string.IsNullOrEmpty(c.Text)) line.Append(" \"").Append(c.Text).Append('"');
        if (c.Image != null) line.Append(" [").Append(c.Image.name).Append(']');
        Rect r = c.AbsolutePosition;
        line.Append(" @").Append(Math.Round(r.xMin)).Append(',').Append(Math.Round(r.yMin));
        Color color = c.Color;
        if (color.r < 1 || color.g < 1 || color.b < 1)
        {
            line.AppendFormat(" rgb({0},{1},{2})", Math.Round(color.r * 255), Math.Round(color.g * 255), Math.Round(color.b * 255));
        }
        // Invariant culture keeps the dot: alpha 0.3 prints "opacity 0.3".
        if (color.a < 1) line.AppendFormat(CultureInfo.InvariantCulture, " opacity {0:0.##}", color.a);
        if (!c.Enabled) line.Append(" disabled");
        ModelPlayer model;
        if (MenuScene.models.TryGetValue(c, out model))
        {
            foreach (Renderer part in model.GetComponentsInChildren<Renderer>())
            {
                Material uniform = Array.Find(part.materials, m => m.name == "uniform");
                if (uniform != null && uniform.mainTexture != null) line.Append(" wears [").Append(uniform.mainTexture.name).Append(']');
            }
        }
        _out.AppendLine(line.ToString());
        foreach (BitControl child in c.Controls)
        {
            Print(child, depth + 1);
        }
    }
}
