// The console host: it plays the Unity player's part (not the real player). It loads the scene
// built in GameScene, runs the frames, reads one input command a line from standard input and
// prints what the screen shows. The game's own Debug.Log lines go to standard error.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        // DOMINO_PREFS picks the prefs file. Only an unset variable falls back to playerprefs.json
        // in the current directory, so a set but empty value is used as it is.
        PlayerPrefs.FilePath = Environment.GetEnvironmentVariable("DOMINO_PREFS") ?? Path.Combine(Environment.CurrentDirectory, "playerprefs.json");
        GameScene.Register();
        Engine.LoadScene(Globals.MAIN_MENU);
        // One frame runs before the banner, so show and click, which read GUI.LastFrame, already
        // have a drawn frame to read.
        Run(1);
        Console.WriteLine("Started. Commands: wait S, frames N, click TEXT, tap X Y, drag X1 Y1 X2 Y2, type TEXT, key [ctrl] [shift] NAME, pause on|off, quit, show");
        string line;
        // HasQuit is tested before each read, so a command that ends the game stops the loop
        // without waiting for more input; end of input ends it too.
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            // Unknown commands and numbers that fail to parse raise FormatException; they are
            // echoed back after a question mark, and the loop goes on.
            try { Console.WriteLine(Execute(line)); }
            catch (FormatException) { Console.WriteLine("? " + line); }
        }
        if (Engine.HasQuit) Console.WriteLine("The game has quit.");
        return 0;
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames && !Engine.HasQuit; i++) Engine.Frame();
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>Carries out one command and says what it did.</summary>
    public static string Execute(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // rest is everything after the command word, trimmed, with inner spaces kept: for click
        // NEW GAME it is NEW GAME, which click and type need whole.
        string rest = line.Substring(w[0].Length).Trim();
        switch (w[0])
        {
            // Seconds become whole frames rounded up, so any positive wait runs at least one frame
            // and wait 0 runs none.
            case "wait": Run((int)Math.Ceiling(F(w[1]) / Engine.FrameTime)); return "waited " + w[1] + " s";
            case "frames": Run(int.Parse(w[1])); return "ran " + w[1] + " frames";
            case "click": return Click(rest);
            case "tap": Tap(F(w[1]), F(w[2])); return "tapped " + w[1] + " " + w[2];
            case "drag": Drag(F(w[1]), F(w[2]), F(w[3]), F(w[4])); return "dragged";
            case "type":
                Input.Type(rest.Replace("\\n", "\n").Replace("\\b", "\b"));
                Run(1);
                return "typed";
            case "key":
                // ctrl and shift mean the left keys, and any other word is parsed as a KeyCode
                // ignoring case. All keys go in one call before a single frame.
                Input.PressKeys(w.Skip(1).Select(k => k == "ctrl" ? KeyCode.LeftControl : k == "shift" ? KeyCode.LeftShift : Enum.Parse<KeyCode>(k, true)).ToArray());
                Run(1);
                return "pressed " + rest;
            case "pause": Engine.Pause(w[1] == "on"); Run(1); return "paused " + w[1];
            case "quit": Engine.Quit(); return Engine.HasQuit ? "quit" : "the quit was cancelled";
            case "show": return Show();
            default: throw new FormatException();
        }
    }

    static void Tap(float x, float y)
    {
        Input.SetMouse(x, y, true);
        Run(1);
        Input.SetMouse(x, y, false);
        Run(2);
    }

    static void Drag(float x1, float y1, float x2, float y2)
    {
        // Five steps, i = 0 to 4, move the held mouse a quarter of the way each frame. For drag 0
        // 0 100 40 they are (0,0), (25,10), (50,20), (75,30) and (100,40); then the release comes
        // at the end, for six frames in all.
        for (int i = 0; i <= 4; i++)
        {
            Input.SetMouse(x1 + (x2 - x1) * i / 4f, y1 + (y2 - y1) * i / 4f, true);
            Run(1);
        }
        Input.SetMouse(x2, y2, false);
        Run(1);
    }

    /// <summary>Clicks the GUI control drawn last frame with that text, or else the UI button showing it.</summary>
    static string Click(string text)
    {
        var controls = GUI.LastFrame.Where(r => r.Kind == "button" || r.Kind == "toggle").ToList();
        // Exact-text matches come first and case-insensitive ones after, so an exact match wins.
        // The exact ones appear again in the second list, but only hit[0] is used.
        var hit = controls.Where(r => r.Text == text).Concat(controls.Where(r => string.Equals(r.Text, text, StringComparison.OrdinalIgnoreCase))).ToList();
        if (hit.Count > 0)
        {
            Rect r = hit[0].Rect;
            Tap(r.x + r.width / 2f, r.y + r.height / 2f);
            return "clicked " + hit[0].Kind + " \"" + hit[0].Text + "\"";
        }
        UIButton button = Engine.Find<UIButton>().FirstOrDefault(b => string.Equals(b.Text, text, StringComparison.OrdinalIgnoreCase));
        if (button == null) return "no button \"" + text + "\" on the screen";
        button.Click();
        Run(1);
        return "clicked UI button \"" + button.name + "\"";
    }

    static string Pixel(Vector3 world)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(world);
        // The y is flipped so the printed pixel has its origin at the top left, like tap and drag:
        // on a 768-high screen, a point at y 700 prints as 68.
        return "(" + Math.Round(p.x) + "," + Math.Round(Screen.height - p.y) + ")";
    }

    static string R(Rect r) => "(" + Math.Round(r.x) + "," + Math.Round(r.y) + " " + Math.Round(r.width) + "x" + Math.Round(r.height) + ")";

    /// <summary>The GUI drawn last frame, then the visible sprites, sprite texts and UI buttons.</summary>
    public static string Show()
    {
        var lines = GUI.LastFrame.Select(r => r.Kind + " \"" + r.Text + "\" " + R(r.Rect) + (r.Kind == "toggle" || r.Kind == "textarea" ? (r.On ? " on" : " off") : "")).ToList();
        lines.AddRange(Engine.Find<PackedSprite>().Where(s => !s.hidden && s.GetComponent<UIButton>() == null)
            .Select(s => "sprite " + s.name + " \"" + s.GetCurAnim().mName + "\" at " + Pixel(s.transform.position) + (s.color.Equals(Color.white) ? "" : " " + s.color)));
        lines.AddRange(Engine.Find<SpriteText>().Where(t => t.GetComponent<UIButton>() == null).Select(t => "text " + t.name + " \"" + t.Text + "\" at " + Pixel(t.transform.position)));
        lines.AddRange(Engine.Find<UIButton>().Select(b => "uibutton \"" + b.Text + "\" at " + Pixel(b.transform.position)));
        return "screen at frame " + Engine.FrameCount + ":\n" + string.Join("\n", lines);
    }
}
