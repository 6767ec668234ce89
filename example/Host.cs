// The host's part of Unity: it boots the first scene, runs frames, and feeds clicks and pointer
// moves, as the player and the EventSystem would. Program.cs reads its commands from stdin.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// pointer remembers the last position set by Down or Move, because Up takes no coordinates and
/// releases at that spot.
/// </summary>
public static class Host
{
    static Vector2 pointer;

    /// <summary>
    /// The data folder is set before any scene loads, and scenes are registered before LoadScene
    /// needs them. The closing Frame lets the loading scene run one frame before the first command
    /// is read.
    /// </summary>
    public static void Boot(string dataFolder)
    {
        Engine.Reset();
        Application.persistentDataPath = dataFolder;
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene("loading");
        Engine.Frame();
    }

    public static void Wait(float seconds)
    {
        // This rounds to whole frames. For example, with a deltaTime of 0.02, "wait 1.5" runs 75
        // frames. A wait shorter than half a frame runs none.
        int frames = (int)Math.Round(seconds / Time.deltaTime);
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    /// <summary>The object at a path from a root, active or not; null when there is none. Creates nothing.</summary>
    public static GameObject Get(string path)
    {
        var parts = path.Split('/');
        // An active root wins over an inactive one with the same name. Among equals, the last in
        // Engine.roots wins.
        var root = Engine.roots.LastOrDefault(r => r.name == parts[0] && r.activeInHierarchy) ?? Engine.roots.LastOrDefault(r => r.name == parts[0]);
        Transform t = root?.transform;
        // Each later segment takes the last child with that name. A missing segment leaves t null,
        // which ends the loop and gives null.
        for (int i = 1; i < parts.Length && t != null; i++) t = t.children.LastOrDefault(c => c.name == parts[i]);
        return t?.gameObject;
    }

    /// <summary>
    /// This gives null both when nothing is at the path and when the object has no component of
    /// type T.
    /// </summary>
    public static T Find<T>(string path) where T : Component => Get(path)?.components.OfType<T>().FirstOrDefault();

    /// <summary>Clicks the Button at path, or turns on the Toggle there, as the EventSystem would.</summary>
    public static bool Click(string path)
    {
        var go = Get(path);
        var toggle = go?.components.OfType<Toggle>().FirstOrDefault();
        // A Toggle is tried before a Button. It is only ever turned on, and Covered is not checked
        // for it.
        if (toggle != null && go.activeInHierarchy) { toggle.isOn = true; Engine.Frame(); return true; }
        var button = go?.components.OfType<Button>().FirstOrDefault();
        // A click that fails still runs one frame, so every click command advances time by exactly
        // one frame.
        if (button == null || !button.enabled || !go.activeInHierarchy || Covered(go.transform)) { Engine.Frame(); return false; }
        button.onClick.Invoke();
        Engine.Frame();
        return true;
    }

    /// <summary>An active Button among the descendants (a lock drawn over a colour) catches the tap.</summary>
    static bool Covered(Transform t) => t.children.Any(c => c.gameObject.activeInHierarchy && (c.gameObject.components.OfType<Button>().Any() || Covered(c)));

    public static bool SetToggle(string path, bool on)
    {
        var toggle = Find<Toggle>(path);
        if (toggle == null) return false;
        toggle.isOn = on;
        Engine.Frame();
        return true;
    }

    public static void Down(float x, float y) { pointer = new Vector2(x, y); Input.SetPointer(x, y, true); Engine.Frame(); }
    public static void Move(float x, float y) { pointer = new Vector2(x, y); Input.SetPointer(x, y, true); Engine.Frame(); }
    public static void Up() { Input.SetPointer(pointer.x, pointer.y, false); Engine.Frame(); }

    public static void Drag(float x1, float y1, float x2, float y2, int frames)
    {
        Down(x1, y1);
        // The pointer moves in equal steps and lands on the end point. For example, "drag 0 0 100
        // 0 4" moves to x = 25, 50, 75 and 100. With zero frames there is only Down and Up at the
        // start point.
        for (int i = 1; i <= frames; i++) Move(x1 + (x2 - x1) * i / frames, y1 + (y2 - y1) * i / frames);
        Up();
    }

    public static string Show(string path)
    {
        var go = Get(path);
        if (go == null) return path + ": missing";
        // The cast throws when the object has a plain Transform, so Show works only on UI objects.
        var rt = (RectTransform)go.transform;
        string line = $"{path}: active={go.activeSelf} inHierarchy={go.activeInHierarchy} pos={rt.anchoredPosition3D}";
        foreach (var c in go.components)
        {
            if (c is Text text) line += $" text=\"{text.text}\" font={text.font?.name}";
            if (c is Image image) line += $" sprite={image.sprite?.name} color={image.color} fill={image.fillAmount}";
            if (c is Toggle toggle) line += $" isOn={toggle.isOn}";
            // Only disabled Behaviours are listed, named by their type.
            if (c is Behaviour b && !b.enabled) line += $" {c.GetType().Name}.enabled=False";
        }
        return line;
    }

    public static bool Png(string path, string file)
    {
        var texture = Find<Image>(path)?.sprite?.texture;
        if (texture == null) return false;
        File.WriteAllBytes(file, texture.EncodeToPNG());
        return true;
    }

    /// <summary>Runs one command line of the README and returns what it did.</summary>
    public static string Run(string line)
    {
        // Runs of spaces count as one separator. A blank line gives an empty string, which Program
        // does not print.
        var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return string.Empty;
        // Numbers are parsed with the invariant culture, so "0.5" reads the same under every
        // system locale.
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w[0])
        {
            case "wait": Wait(F(1)); return $"waited {w[1]} s; scene {Engine.ActiveScene}";
            case "click": return Click(w[1]) ? "clicked " + w[1] : "nothing to click at " + w[1];
            // Any word other than "on" turns the toggle off.
            case "toggle": return SetToggle(w[1], w[2] == "on") ? $"toggled {w[1]} {w[2]}" : "no toggle at " + w[1];
            case "down": Down(F(1), F(2)); return $"down at {w[1]} {w[2]}";
            case "move": Move(F(1), F(2)); return $"moved to {w[1]} {w[2]}";
            case "up": Up(); return "up";
            case "drag": Drag(F(1), F(2), F(3), F(4), int.Parse(w[5])); return $"dragged {w[1]} {w[2]} to {w[3]} {w[4]}";
            case "show": return Show(w[1]);
            case "png": return Png(w[1], w[2]) ? "wrote " + w[2] : "no image texture at " + w[1];
            // Any word other than "ready" marks the rewarded video as not ready.
            case "video": AdAdapter.getInstance().SetRewardAdReady(w[1] == "ready"); return "rewarded video " + w[1];
            default: return "unknown command: " + w[0];
        }
    }
}
