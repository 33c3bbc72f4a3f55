// The console host's stand-in for the Unity scene and its prefabs (not the real scene): it builds in
// code the objects the scene would hold, with the inspector values set so that nothing overlaps on
// 1024x768, and blank placeholder textures. No game logic lives here.
using System.Linq;
using UnityEngine;

public static partial class GameScene
{
    /// <summary>Registers the main scene and the "Loading" level with the engine stand-in.</summary>
    public static void Register()
    {
        // Only the builder delegate is stored here, and BuildMain runs later, when the engine
        // builds the scene. Program.Main calls Register before Engine.LoadScene with this same
        // Globals.MAIN_MENU key, so it is the first scene the host loads.
        Engine.RegisterScene(Globals.MAIN_MENU, BuildMain);
        Engine.RegisterScene("Loading", () => new GameObject("Loading").AddComponent<Loading>());
    }

    // Helpers

    static Texture2D Tex(string name, int width, int height) => new Texture2D(width, height) { name = name };

    /// <summary>
    /// x and y are world coordinates with z fixed at 0, not screen pixels; callers that place
    /// things by pixel set transform.position again through At, as Button does.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>
    /// MakePrefab receives the bare object before the component exists, and T is then added to the
    /// object it returns. Callers fill in T's fields and return its gameObject as the finished
    /// prefab.
    /// </summary>
    static T Prefab<T>(string name) where T : MonoBehaviour, new() => Engine.MakePrefab(new GameObject(name)).AddComponent<T>();

    /// <summary>A sprite with its animations; x and y are screen pixels from the top left.</summary>
    static PackedSprite Sprite(string name, GameObject parent, float width, float height, params string[] animations)
    {
        // Obj is called without coordinates, so the sprite starts at the world origin under
        // parent. Callers that need a place set transform.position afterwards, as PopupPrefab does
        // with At.
        PackedSprite sprite = Obj(name, parent).AddComponent<PackedSprite>();
        sprite.width = width;
        sprite.height = height;
        // The array order is the index order PlayAnim(int) uses. BuccaneerGame plays animation p
        // on each copy of the Domino prefab and names the copy after it, and Backgrounds steps the
        // backdrop through its animations by index.
        sprite.animations = animations;
        return sprite;
    }

    /// <summary>A world position from a screen pixel with the origin at the top left.</summary>
    static Vector3 At(float x, float y) => new Vector3(x - Screen.width / 2f, Screen.height / 2f - y, 0f);

    static UIButton Button(string name, GameObject parent, string text, MonoBehaviour target, string method, float x, float y)
    {
        UIButton button = Obj(name, parent).AddComponent<UIButton>();
        // Turns the top-left pixel into a world position: on 1024x768, At(940, 740) gives (940 -
        // 512, 384 - 740) = (428, -356), near the bottom right corner.
        button.transform.position = At(x, y);
        button.Text = text;
        button.scriptWithMethodToInvoke = target;
        // The handler is named by a string on target, so the compiler does not check it; renaming
        // a method such as MenuUI.ButtonMenu leaves this string holding the old name.
        button.methodToInvoke = method;
        return button;
    }

    static GUISkin Skin(string name)
    {
        var skin = new GUISkin { name = name };
        // Makes three custom styles, indexes 0 to 2, each with its own named font.
        // BuccaneerGame.OnGUI reads customStyles[2].font from the skin Menus gives it, so a skin
        // with fewer styles would fail that index.
        skin.customStyles = Enumerable.Range(0, 3).Select(i => new GUIStyle { font = new Font { name = name + " font " + i } }).ToArray();
        skin.label.normal.textColor = Color.white;
        return skin;
    }

    /// <summary>
    /// Builds the 28 names of a double-six set as two digits, low number first. For a = 0, b runs 0
    /// to 6 (00 to 06); for a = 1, b runs 1 to 6 (11 to 16); and so on down to 66, for 7 + 6 + ...
    /// + 1 = 28 names. Index 7 is therefore 11, and BuccaneerGame depends on this order when it
    /// plays animation p on domino p.
    /// </summary>
    static string[] Dominoes() =>
        Enumerable.Range(0, 7).SelectMany(a => Enumerable.Range(a, 7 - a).Select(b => a.ToString() + b)).ToArray();

    // The main scene

    static void BuildMain()
    {
        // One object carries Camera, an AudioSource, LocaleHandler, Core, Backgrounds and Menus
        // together, and the four named sound objects further down hang under it.
        GameObject cameraObject = Obj("Main Camera");
        cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<AudioSource>();
        LocaleHandler locale = cameraObject.AddComponent<LocaleHandler>();
        locale.A = (TextAsset)Resources.Load("locale/en");
        cameraObject.AddComponent<Core>();

        // Backgrounds.ChangeBackground advances with (current + 1) % 4, so the backdrop goes
        // through animations 0, 1, 2, 3 and then back to 0.
        PackedSprite backdrop = Sprite("Backdrop", null, 1024, 768, "background1", "background2", "background3", "background4");
        backdrop.transform.position = new Vector3(0f, 0f, 10f);
        // Backgrounds.Awake only registers the component with Menus and never reads backdrop, so
        // setting backdrop after AddComponent is in time; ChangeBackground needs it before its
        // first call.
        cameraObject.AddComponent<Backgrounds>().backdrop = backdrop;

        // BuccaneerGame.Start parents its menu bar and pop-up copies under
        // UIPanelManager.instance, so this object has to be in the scene before a game starts.
        Obj("UIPanelManager").AddComponent<UIPanelManager>();

        Menus menus = cameraObject.AddComponent<Menus>();
        menus.norvitiaIntroPrefab = Prefab<NorvitiaIntro>("NorvitiaIntro").gameObject;
        menus.norvitiaIntroPrefab.GetComponent<NorvitiaIntro>().A = Tex("NorvitiaLogo", 512, 256);
        menus.mrIntroPrefab = Prefab<mrIntro>("mrIntro").gameObject;
        menus.mrIntroPrefab.GetComponent<mrIntro>().logo = Tex("mrLogo", 400, 300);
        menus.mainMenuPrefab = MainMenuPrefab();
        menus.selectGamePrefab = SelectGamePrefab();
        menus.selectlevelPrefab = LevelSelectPrefab();
        menus.settingsPrefab = SettingsPrefab();
        menus.helpPrefab = HelpPrefab();
        menus.highscoresPrefab = HighscoresPrefab();
        menus.changePlayerPrefab = ChangePlayerPrefab();
        menus.creditsPrefab = CreditsPrefab();
        GameObject pause = Engine.MakePrefab(new GameObject("Pause"));
        pause.AddComponent<SpriteText>().Text = "PAUSED";

        // These four shared parts are built once, and the same objects go to both games. A change
        // to any of them shows in Solitaire and in the stacking game alike.
        GameObject menuBar = MenuBarPrefab();
        GameObject popup = PopupPrefab();
        GameObject messageBox = MessageBoxPrefab();
        GameObject fireworks = FireworksPrefab();
        menus.pausePrefab = pause;
        // The chained assignment gives the iPad and mobile fields the very same prefab object, as
        // the two lines below do for the stacking game and the skins.
        menus.iPadSolitairePrefab = menus.mobileSolitairePrefab = SolitairePrefab(menuBar, popup, messageBox, fireworks);
        menus.iPadBuccaneerPrefab = menus.mobileBuccaneerPrefab = StacksPrefab(menuBar, popup, messageBox, fireworks);

        menus.iPadGUI = menus.mobileGUI = Skin("GameSkin");
        menus.iPadSettingsGUI = menus.mobileSettingsGUI = Skin("MenuSkin");
        menus.audioBeep = Obj("Beep", cameraObject).AddComponent<AudioSource>();
        menus.audioClick = Obj("Click", cameraObject).AddComponent<AudioSource>();
        menus.audioBigClick = Obj("BigClick", cameraObject).AddComponent<AudioSource>();
        menus.audioApplause = Obj("Applause", cameraObject).AddComponent<AudioSource>();
        menus.fadeTexture = Tex("Fade", 4, 4);
        // The buy button has no parent and calls ButtonBuyNow on the LocaleHandler. At(940, 740)
        // puts it at world (428, -356) on 1024x768.
        menus.buyButton = Button("BuyButton", null, "BUY NOW", locale, "ButtonBuyNow", 940, 740).gameObject;
    }

    // Screens

    static GameObject MainMenuPrefab()
    {
        MainMenu m = Prefab<MainMenu>("MainMenu");
        // The first five rects share x 0.5 and size 0.3 by 0.07 and step by 0.1 in y, from 0.35 to
        // 0.75. The last two sit apart from that column.
        m.A = new Rect(0.5f, 0.35f, 0.3f, 0.07f);
        m.a = new Rect(0.5f, 0.45f, 0.3f, 0.07f);
        m.B = new Rect(0.5f, 0.55f, 0.3f, 0.07f);
        m.b = new Rect(0.5f, 0.65f, 0.3f, 0.07f);
        m.C = new Rect(0.5f, 0.75f, 0.3f, 0.07f);
        m.c = new Rect(0.85f, 0.9f, 0.2f, 0.06f);
        m.D = new Rect(0.02f, 0.02f, 0.5f, 0.05f);
        return m.gameObject;
    }

    static GameObject SelectGamePrefab()
    {
        SelectGame s = Prefab<SelectGame>("SelectGame");
        s.titleRect = new Rect(0.3f, 0.15f, 0.4f, 0.08f);
        s.solitaireButton = new Rect(0.35f, 0.35f, 0.3f, 0.08f);
        s.stacksButton = new Rect(0.35f, 0.48f, 0.3f, 0.08f);
        s.backButton = new Rect(0.4f, 0.8f, 0.2f, 0.07f);
        return s.gameObject;
    }

    static GameObject LevelSelectPrefab()
    {
        LevelSelect l = Prefab<LevelSelect>("LevelSelect");
        // Makes one texture per level, named Level1 up to LevelN for N = SolitaireGame.MAX_LEVELS,
        // so the array length follows that constant.
        l.iy = Enumerable.Range(1, SolitaireGame.MAX_LEVELS).Select(i => Tex("Level" + i, 160, 120)).ToArray();
        l.a = new[] { Tex("ArrowLeft", 64, 64), Tex("ArrowLeftHover", 64, 64) };
        l.B = new[] { Tex("ArrowRight", 64, 64), Tex("ArrowRightHover", 64, 64) };
        l.iz = Tex("LevelSelectBackground", 900, 700);
        l.ja = Tex("ThumbFrame", 200, 160);
        l.jb = Tex("ThumbFrameSelected", 200, 160);
        l.b = Tex("CompletedMark", 32, 32);
        l.jc = new Rect(0.5f, 0.5f, 0f, 0f);
        l.jf = new Rect(0.08f, 0.55f, 0f, 0f);
        l.C = new Rect(0.92f, 0.55f, 0f, 0f);
        l.c = new Rect(0.5f, 0.42f, 0.2f, 0.22f);
        l.D = new Rect(0.02f, 0.03f, 0f, 0f);
        l.d = new Rect(0.02f, 0.02f, 0.04f, 0.05f);
        l.jd = new Rect(0.4f, 0.9f, 0.15f, 0.07f);
        l.je = new Rect(0.6f, 0.9f, 0.15f, 0.07f);
        return l.gameObject;
    }

    static GameObject SettingsPrefab()
    {
        Settings s = Prefab<Settings>("Settings");
        s.titleRect = new Rect(0.3f, 0.1f, 0.4f, 0.08f);
        s.musicLabel = new Rect(0.2f, 0.25f, 0.25f, 0.06f);
        s.musicSlider = new Rect(0.5f, 0.26f, 0.3f, 0.04f);
        s.soundLabel = new Rect(0.2f, 0.35f, 0.25f, 0.06f);
        s.soundSlider = new Rect(0.5f, 0.36f, 0.3f, 0.04f);
        s.fullScreenToggle = new Rect(0.35f, 0.47f, 0.3f, 0.06f);
        s.clockToggle = new Rect(0.35f, 0.56f, 0.3f, 0.06f);
        s.creditsButton = new Rect(0.4f, 0.68f, 0.2f, 0.07f);
        s.backButton = new Rect(0.4f, 0.8f, 0.2f, 0.07f);
        return s.gameObject;
    }

    static GameObject HelpPrefab()
    {
        Help h = Prefab<Help>("Help");
        h.screenTexture = Tex("HelpFrame", 800, 600);
        h.backgroundTexture = Tex("HelpBackground", 1024, 768);
        h.backTexture = Tex("HelpTextBack", 700, 400);
        h.texturePos = new Rect(0.5f, 0.5f, 0f, 0f);
        h.backgroundTexturePos = new Rect(0.5f, 0.5f, 1f, 1f);
        h.label = new Rect(0.15f, 0.15f, 0.7f, 0.6f);
        h.labelBack = new Rect(0.13f, 0.13f, 0.74f, 0.64f);
        h.backPos = new Rect(0.5f, 0.88f, 0.2f, 0.07f);
        return h.gameObject;
    }

    static GameObject HighscoresPrefab()
    {
        Highscores h = Prefab<Highscores>("Highscores");
        h.screenTexture = Tex("ScoresTitle", 600, 150);
        h.backgroundTexture = Tex("ScoresBackground", 1024, 768);
        h.texturePos = new Rect(0.5f, 0.93f, 0f, 0f);
        h.backgroundTexturePos = new Rect(0.5f, 0.5f, 1f, 1f);
        h.label1 = new Rect(0.2f, 0.25f, 0.35f, 0.55f);
        h.label2 = new Rect(0.55f, 0.25f, 0.25f, 0.55f);
        h.labelBack1 = new Rect(0.5f, 0.5f, 0.65f, 0.6f);
        h.backPos = new Rect(0.5f, 0.88f, 0.2f, 0.07f);
        h.backPos2 = new Rect(0.5f, 0.88f, 0.2f, 0.07f);
        return h.gameObject;
    }

    static GameObject ChangePlayerPrefab()
    {
        ChangePlayer c = Prefab<ChangePlayer>("ChangePlayer");
        c.mBG = Tex("PlayersBackground", 1024, 768);
        c.mBGFrame = Tex("PlayersFrame", 512, 350);
        c.mBGFrame2 = Tex("DialogFrame", 512, 270);
        c.mListHover = Tex("ListHover", 460, 46);
        c.mOption = Tex("Option", 100, 50);
        c.mOptionHover = Tex("OptionHover", 100, 50);
        // These chained assignments give the option and text colours the same white, and both
        // hover colours the same colour (1, 0.9, 0.4).
        c.mColourOption = c.mColourText = Color.white;
        c.mColourOptionHover = c.mColourHoverText = new Color(1f, 0.9f, 0.4f);
        c.mRectBG = new Rect(0.5f, 0.5f, 1f, 1f);
        c.mRectBGTitle = new Rect(0.5f, 0.14f, 0.5f, 0.06f);
        c.mRectBGFrame = new Rect(0.5f, 0.45f, 0.5f, 0.45f);
        c.mRectOptionFrame = new Rect(0f, 0f, 0.45f, 0.06f);
        c.mRectBGFrame2 = new Rect(0.5f, 0.5f, 0.5f, 0.35f);
        c.mRectBGText = new Rect(0.5f, 0.4f, 0.45f, 0.06f);
        c.mRectTextArea = new Rect(0.5f, 0.5f, 0.4f, 0.06f);
        c.mRectOKButton = new Rect(0.4f, 0.6f, 0.12f, 0.06f);
        c.mRectCancelButton = new Rect(0.6f, 0.6f, 0.12f, 0.06f);
        c.mRectNoButton = new Rect(0.5f, 0.6f, 0.12f, 0.06f);
        c.mRectOption = new Rect(0.06f, 0.85f, 0.1f, 0.07f);
        return c.gameObject;
    }

    static GameObject CreditsPrefab()
    {
        Credits c = Prefab<Credits>("Credits");
        c.mChristmasLogo = Tex("CreditsLogo", 300, 150);
        c.mBGZoom = Tex("CreditsBackground", 1024, 768);
        c.mBGFrame2 = Tex("CreditsFrame", 600, 400);
        c.mBGAdvanced = Tex("CreditsPanel", 500, 100);
        c.mRectZoom = new Rect(0.5f, 0.5f, 1f, 1f);
        c.mRectLogo = new Rect(0.5f, 0.85f, 0f, 0f);
        c.mRectBGFrame = new Rect(0.2f, 0.3f, 0.6f, 0.45f);
        c.mRectCreditsText = new Rect(0.25f, 0.32f, 0.5f, 0.1f);
        c.mRectCredits = new Rect(0.25f, 0.44f, 0.5f, 0.06f);
        c.mRectCurrentTeam = new Rect(0.25f, 0.52f, 0.5f, 0.06f);
        c.mRectFormerTeam = new Rect(0.25f, 0.6f, 0.5f, 0.06f);
        c.mRectAdvanced = new Rect(0.25f, 0.68f, 0.5f, 0.05f);
        c.mRectOKButton = new Rect(0.5f, 0.85f, 0.2f, 0.07f);
        return c.gameObject;
    }

    // The in-game parts both games share

    /// <summary>The menu bar: a MENU button that brings in the "UINewMenu" panel of game buttons, and the clock.</summary>
    static GameObject MenuBarPrefab()
    {
        GameObject root = Engine.MakePrefab(new GameObject("MenuBar"));
        // BuccaneerGame.Start finds MenuUI through the child name Anchor_6_TL, so this name has to
        // stay as it is.
        GameObject anchor = Obj("Anchor_6_TL", root);
        MenuUI ui = anchor.AddComponent<MenuUI>();
        ui.audioMenuBegin = anchor.AddComponent<AudioSource>();
        // The field named ResetButton holds the MENU button, which calls MenuUI.ButtonMenu. At(60,
        // 20) places it at world (-452, 364) on 1024x768.
        ui.ResetButton = Button("BtnMenu", anchor, "MENU", ui, "ButtonMenu", 60, 20);
        // The SpriteText shares the button's object, so Program.Show lists it only as a uibutton
        // line and not as a separate text line.
        ui.MenuBtnText = ui.ResetButton.gameObject.AddComponent<SpriteText>();
        ui.clockLabel = Obj("Clock", anchor).AddComponent<SpriteText>();
        // At(512, 20) is world (0, 364), the top centre. BuccaneerGame.Start switches the clock on
        // or off from the player's clock setting, and LogicTime writes the time into it.
        ui.clockLabel.transform.position = At(512, 20);
        GameObject panel = Obj("UINewMenu", anchor);
        // names and methods are parallel arrays: button i shows names[i] and calls methods[i], so
        // both must keep the same length and order.
        string[] names = { "RESET", "NEW", "MUSIC", "TILESET", "EXIT" };
        string[] methods = { "ButtonReset", "ButtonNew", "ButtonMusic", "ButtonTileset", "ButtonExit" };
        for (int i = 0; i < names.Length; i++)
            Button("Btn" + names[i], panel, names[i], ui, methods[i], 60, 60 + 36 * i);
        // This lookup depends on the name BtnMUSIC built in the loop above, so it has to come
        // after the loop and match its naming.
        ui.MutedMenuButton = panel.transform.Find("BtnMUSIC").GetComponent<UIButton>();
        panel.SetActiveRecursively(false);
        return Engine.MakePrefab(root);
    }

    /// <summary>The pop-up: the HELP button, the help panel it brings in, each game's help objects and the backdrop behind them.</summary>
    static GameObject PopupPrefab()
    {
        GameObject root = Engine.MakePrefab(new GameObject("PopupUI"));
        // BuccaneerGame.Start finds HelpUI through this child name, Anchor_5_BC.
        GameObject anchor = Obj("Anchor_5_BC", root);
        HelpUI help = anchor.AddComponent<HelpUI>();
        help.quietSound = anchor.AddComponent<AudioSource>();
        // At(512, 748) is world (0, -364), centred near the bottom edge.
        help.helpButton = Button("BtnHelp", anchor, StaticStrings.HelpText, help, "ButtonHelp", 512, 748);
        help.loadedMenus = Obj("LoadedMenus", root);
        GameObject panel = Obj("UIHelpPanel", anchor);
        // At(512, 384) is world (0, 0), the screen centre on 1024x768; both help texts below use
        // the same place.
        Sprite("HelpPanelFrame", panel, 700, 400, "helpframe").transform.position = At(512, 384);
        panel.SetActiveRecursively(false);
        help.solitaireObjects = Obj("SolitaireHelp", anchor);
        help.solitaireObjects.AddComponent<SpriteText>().Text = "Drag between two neighbouring cells to place a domino; click a domino in the side lists to take it off.";
        help.solitaireObjects.transform.position = At(512, 384);
        // The field named stingraysObjects holds the stacking game's help, the StacksHelp object.
        help.stingraysObjects = Obj("StacksHelp", anchor);
        help.stingraysObjects.AddComponent<SpriteText>().Text = "Click a domino, then a stack: build each stack on a double with three dominoes carrying its number.";
        help.stingraysObjects.transform.position = At(512, 384);
        // The full-screen black sprite hangs under the root rather than the anchor, takes its name
        // from the StaticStrings.BlackBehindFadeSwitch constant and starts hidden.
        PackedSprite black = Sprite(StaticStrings.BlackBehindFadeSwitch, root, 1024, 768, "black");
        black.Hide(true);
        return Engine.MakePrefab(root);
    }

    static GameObject MessageBoxPrefab()
    {
        // BuccaneerGame instantiates this object for its new-game and exit questions and calls
        // MessageBox.Setup on it with YES and NO as the two buttons.
        MessageBox box = Prefab<MessageBox>("MessageBox2Choices");
        box.boxBackground = Tex("MessageBoxBackground", 512, 230);
        box.backgroundBox = new Rect(0.5f, 0.5f, 0.5f, 0.3f);
        box.boxText = new Rect(0.5f, 0.44f, 0.45f, 0.1f);
        box.buttonBase = new Rect(0.05f, 0.57f, 0.15f, 0.07f);
        return box.gameObject;
    }

    static GameObject FireworksPrefab()
    {
        Fireworks f = Prefab<Fireworks>("Fireworks");
        f.m_FireworkObject = Engine.MakePrefab(Sprite("Firework", null, 64, 64, "burst").gameObject);
        f.m_fRandomRange = 300f;
        f.m_fMinFireworkTime = 0.3f;
        f.m_fMaxFireworkTime = 0.8f;
        return f.gameObject;
    }

    // The solitaire game

    static GameObject SolitairePrefab(GameObject menuBar, GameObject popup, GameObject messageBox, GameObject fireworks)
    {
        SolitaireGame g = Prefab<SolitaireGame>("SolitaireGame");
        GameObject go = g.gameObject;
        g.mSrcPickup = go.AddComponent<AudioSource>();
        g.mSrcDrop = go.AddComponent<AudioSource>();
        g.mSrcSlide = go.AddComponent<AudioSource>();
        g.mSrcOk = go.AddComponent<AudioSource>();

        // The side order Right, Left, Top, Bottom is the index order of all three arrays, so index
        // i in each array is the same side.
        string[] sides = { "Right", "Left", "Top", "Bottom" };
        g.gameObjectBorder = sides.Select(s => SpritePrefab(s, 50, 6, "border")).ToArray();
        g.gameObjectBorderOuterCorner = sides.Select(s => SpritePrefab("OuterCorner" + s, 6, 6, "corner")).ToArray();
        g.gameObjectBorderInnerCorner = sides.Select(s => SpritePrefab("InnerCorner" + s, 6, 6, "corner")).ToArray();

        string[] dominoes = Dominoes();
        string[] pips = Enumerable.Range(0, 7).Select(p => "number" + p).ToArray();
        // These are the same four set names, in the same order, as the score sprites StackPrefab
        // builds for each stack.
        string[] sets = { "Abyss", "Extinction", "Grim", "Nineties" };
        GameObject[] index = sets.Select(s => SpritePrefab("Index" + s, 40, 20, dominoes)).ToArray();
        GameObject[] board = sets.Select(s => SpritePrefab("Tile" + s, 50, 50, pips)).ToArray();
        // Index 0, the Abyss set, goes to the unsuffixed field, and Extinction, Grim and Nineties
        // go to the Classic, Classic2 and Classic3 fields. The next line follows the same order.
        g.prefabTile = index[0]; g.prefabTileClassic = index[1]; g.prefabTileClassic2 = index[2]; g.prefabTileClassic3 = index[3];
        g.prefabBoardTile = board[0]; g.prefabBoardTileClassic = board[1]; g.prefabBoardTileClassic2 = board[2]; g.prefabBoardTileClassic3 = board[3];

        GameObject hinge = SpritePrefab("Hinge", 12, 12, "hinge");
        hinge.AddComponent<Hinge>();
        g.prefabHinge = hinge;
        InGameMenu menu = Prefab<InGameMenu>("InGameMenu");
        menu.A = new Rect(0.02f, 0f, 0.25f, 0.07f);
        g.prefabInGameMenu = menu.gameObject;
        g.prefabInGameMessageBox2Choices = messageBox;
        g.prefabFireworks = fireworks;
        // This field gets a sprite prefab object with the table animation, not a Texture2D.
        g.gameBackgroundTexture = SpritePrefab("GameBackground", 1024, 768, "table");

        g.mMenusCommonBackground = Tex("TipBackground", 800, 40);
        g.mMenusCommonBackgroundPaint = Tex("FinishedBackground", 400, 300);
        g.mInGameMenuBackground = Tex("InGameMenuBackground", 300, 300);
        g.mMessageBoxBackgroundTop = Tex("MessageBoxTop", 512, 40);
        g.mMessageBoxBackgroundBottom = Tex("MessageBoxBottom", 512, 40);
        g.rectBackground = new Rect(0.5f, 0.5f, 1f, 1f);
        g.rectInGameMenu = new Rect(0.5f, 0.5f, 0.4f, 0.42f);
        g.rectMessageBox = new Rect(0.5f, 0.5f, 0.5f, 0.3f);
        g.rectMessageBoxTitle = new Rect(0.5f, 0.42f, 0.45f, 0.08f);
        g.rectButtonNext = new Rect(0.5f, 0.4f, 0.2f, 0.07f);
        g.rectButtonRestart = new Rect(0.5f, 0.5f, 0.2f, 0.07f);
        g.rectButtonMenu = new Rect(0.5f, 0.6f, 0.2f, 0.07f);
        g.rectDoubleSix = new Rect(0.5f, 0.5f, 0.1f, 0.1f);
        g.rectIndexList = new Rect(0.05f, 0f, 0.1f, 0.25f);
        g.rectTip = new Rect(0.5f, 0.93f, 0.8f, 0.05f);
        g.textColorDefault = Color.white;
        g.textColorDominoDone = new Color(0.55f, 0.9f, 0.55f);
        g.defaultYAdjustment = 0f;
        g.prefab_basic_menu_ui = menuBar;
        g.prefab_basic_popup_ui = popup;
        return go;
    }

    /// <summary>
    /// Makes a parentless sprite at the world origin and passes it to MakePrefab; callers get back
    /// the prefab GameObject rather than the PackedSprite.
    /// </summary>
    static GameObject SpritePrefab(string name, float width, float height, params string[] animations) =>
        Engine.MakePrefab(Sprite(name, null, width, height, animations).gameObject);
}
