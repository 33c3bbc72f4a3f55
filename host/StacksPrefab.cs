using System.Linq;
using UnityEngine;

public static partial class GameScene
{
    // The stacking game

    static GameObject StacksPrefab(GameObject menuBar, GameObject popup, GameObject messageBox, GameObject fireworks)
    {
        BuccaneerGame g = Prefab<BuccaneerGame>("BuccaneerGame");
        g.prefabDomino = SpritePrefab("Domino", 60, 30, Dominoes());
        g.prefabStack = StackPrefab();
        g.prefabInGameMessageBox2Choices = messageBox;
        g.prefabFireworks = fireworks;
        g.prefab_basic_menu_ui = menuBar;
        g.prefab_basic_popup_ui = popup;
        g.mMenusCommonBackgroundPaint = Tex("FinishedBackground", 400, 300);
        g.rectInGameMenu = new Rect(0.5f, 0.5f, 0.4f, 0.35f);
        g.rectButtonNew = new Rect(0.5f, 0.45f, 0.2f, 0.07f);
        g.rectButtonMenu = new Rect(0.5f, 0.55f, 0.2f, 0.07f);
        g.textColorDefault = Color.white;
        g.textColorPicked = new Color(1f, 0.85f, 0.4f);
        return g.gameObject;
    }

    /// <summary>
    /// A stack: its root sprite is the 80x400 click area, the first domino lands at its centre and
    /// each next one 20 pixels lower. The counter (counts 0 to 28 and the clamp) and the four
    /// score sprites (pip values) sit above.
    /// </summary>
    static GameObject StackPrefab()
    {
        GameObject root = Engine.MakePrefab(new GameObject("Stack"));
        PackedSprite area = root.AddComponent<PackedSprite>();
        area.width = 80;
        area.height = 400;
        area.animations = new[] { "stack" };
        DominoStack stack = root.AddComponent<DominoStack>();
        stack.m_StackSpacing = new Vector3(0f, -20f, 0.1f);

        string[] counts = Enumerable.Range(0, 29).Select(n => n.ToString()).Append(Values.ClampAnimation()).ToArray();
        Sprite(Values.CounterName(), root, 40, 20, counts).transform.position = new Vector3(0f, 130f, 0f);
        // The no-score animation comes first, so a set's sprite shows it until the stack plays one.
        string[] scores = new[] { Values.NoScoreAnimation() }.Concat(Enumerable.Range(0, 7).Select(n => n.ToString())).ToArray();
        GameObject[] sets = new[] { "Abyss", "Extinction", "Grim", "Nineties" }.Select(s =>
        {
            PackedSprite score = Sprite("Score" + s, root, 40, 20, scores);
            score.transform.position = new Vector3(0f, 155f, 0f);
            return score.gameObject;
        }).ToArray();
        stack.m_AbyssDominoSet = sets[0];
        stack.m_ExtinctionDominoSet = sets[1];
        stack.m_GrimDominoSet = sets[2];
        stack.m_NinetiesDominoSet = sets[3];
        return Engine.MakePrefab(root);
    }
}
