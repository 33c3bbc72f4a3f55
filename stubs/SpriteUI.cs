// Small working replacements for the UI and sprite plug-in classes the scripts use (not the
// plug-in itself): panels, buttons, sprite texts, packed sprites and the animator, called members
// only. Sprites are not drawn; the host lists what they show.
using System.Linq;
using UnityEngine;

/// <summary>Brings in one child panel at a time and dismisses it again.</summary>
public class UIPanelManager : MonoBehaviour
{
    public enum MENU_DIRECTION { Auto, Forwards, Backwards }

    public static UIPanelManager instance;
    private System.Collections.Generic.List<GameObject> children = new System.Collections.Generic.List<GameObject>();
    private GameObject current;

    private void Awake()
    {
        instance = this;
    }

    public void AddChild(GameObject child) => children.Add(child);

    public void RemoveChild(GameObject child) => children.Remove(child);

    /// <summary>Shows the panel of that name among the children (and their children), hiding the one shown before.</summary>
    public void BringIn(string panelName, MENU_DIRECTION direction)
    {
        GameObject panel = children.Where(c => c).Select(c => Search(c.transform, panelName)).FirstOrDefault(p => p != null);
        if (panel == null) { Debug.Log("UIPanelManager: no panel named " + panelName); return; }
        if (current && current != panel) current.SetActiveRecursively(false);
        panel.SetActiveRecursively(true);
        current = panel;
    }

    public void Dismiss(MENU_DIRECTION direction)
    {
        if (current) current.SetActiveRecursively(false);
        current = null;
    }

    private static GameObject Search(Transform t, string name)
    {
        if (t.name == name) return t.gameObject;
        foreach (Transform child in t)
        {
            GameObject found = Search(child, name);
            if (found != null) return found;
        }
        return null;
    }
}

/// <summary>A button that, when clicked, calls the method it names on its target script.</summary>
public class UIButton : MonoBehaviour
{
    public string text = string.Empty;
    public MonoBehaviour scriptWithMethodToInvoke;
    public string methodToInvoke;

    public string Text { get => text; set => text = value; }

    public void Click()
    {
        if (scriptWithMethodToInvoke) Engine.Call(scriptWithMethodToInvoke, methodToInvoke);
    }
}

public class SpriteText : MonoBehaviour
{
    public string text = string.Empty;

    public string Text { get => text; set => text = value; }
}

/// <summary>The animation a packed sprite plays.</summary>
public class SpriteAnimation
{
    public string mName;
}

/// <summary>A sprite with a list of named animations, a size, a colour and a hidden flag.</summary>
public class PackedSprite : MonoBehaviour
{
    public string[] animations = new string[0];
    public float width, height;
    public Color color = Color.white;
    public bool hidden;
    private int current;

    public void PlayAnim(int index) => current = index;

    public void PlayAnim(string name)
    {
        int index = System.Array.IndexOf(animations, name);
        if (index < 0) Debug.Log("PackedSprite " + this.name + ": no animation " + name);
        else current = index;
    }

    public SpriteAnimation GetCurAnim() => new SpriteAnimation { mName = animations[current] };

    public void SetColor(Color c) => color = c;

    public void Hide(bool hide) => hidden = hide;
}

/// <summary>Runs the plug-in's timed animations; none run here, so ending them all has nothing to stop.</summary>
public class EZAnimator
{
    public static readonly EZAnimator instance = new EZAnimator();

    public void EndAll() { }
}

/// <summary>The sprite description Globals' hit tests take.</summary>
public class Sprite
{
    public Vector2 SpritePosition;
    public float SizeAdj_Width, SizeAdj_Height;
}
