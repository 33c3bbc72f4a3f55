/*
 * Shows the high-score screen with IMGUI. Setup writes default tables on first run, then loads ten
 * names and times per game from PlayerPrefs and formats the times as minutes and seconds. It
 * assigns menus last, so OnGUI draws nothing until loading is done. Despite their names,
 * solitaireScore holds the column of ranks and names and stingraysScore holds the column of times.
 * OnGUI rebuilds both columns every frame from the stingrays arrays.
 */
using UnityEngine;

public class Highscores : MonoBehaviour
{
    public Texture screenTexture;
    public Texture backgroundTexture;
    public Rect texturePos;
    public Rect backgroundTexturePos;
    public Rect label1;
    public Rect labelBack1;
    public Rect backPos;
    public Rect label2;
    public Rect backPos2;

    private LocaleHandler locale;
    Menus menus;
    string solitaireScore;
    string stingraysScore;
    bool fadeDone = false;

    string[] solitairePlayerNames = new string[10];
    string[] solitaireTimes = new string[10];
    string[] stingraysPlayerNames = new string[10];
    string[] stingraysTimes = new string[10];

    // Use this for initialization
    void Start()
    {
        int w = (int)(backgroundTexturePos.width * Screen.width);
        int h = (int)(backgroundTexturePos.height * Screen.height);
        backgroundTexturePos = new Rect(backgroundTexturePos.x * Screen.width - w / 2, backgroundTexturePos.y * Screen.height - h / 2, w, h);

        w = Screen.height * screenTexture.width / 768;
        h = Screen.height * screenTexture.height / 768;
        // The image scales with the screen height against 768, and its y is measured up from the
        // bottom of the screen.
        texturePos = new Rect(texturePos.x * Screen.width - w / 2, Screen.height - texturePos.y * Screen.height - h / 2, w, h);

        label1 = new Rect(label1.x * Screen.width, label1.y * Screen.height, label1.width * Screen.width, label1.height * Screen.height);
        label2 = new Rect(label2.x * Screen.width, label2.y * Screen.height, label2.width * Screen.width, label2.height * Screen.height);
        backPos = new Rect((backPos.x - backPos.width / 2f) * Screen.width, (backPos.y - backPos.height / 2f) * Screen.height, backPos.width * Screen.width, backPos.height * Screen.height);
        labelBack1 = new Rect((labelBack1.x - labelBack1.width / 2f) * Screen.width, (labelBack1.y - labelBack1.height / 2f) * Screen.height, labelBack1.width * Screen.width, labelBack1.height * Screen.height);
        backPos2 = new Rect((backPos2.x - backPos2.width / 2f) * Screen.width, (backPos2.y - backPos2.height / 2f) * Screen.height, backPos2.width * Screen.width, backPos2.height * Screen.height);
    }

    void OnGUI()
    {
        // Unity's object test is false until Setup assigns menus.
        if (menus)
        {
            GUI.DrawTexture(backgroundTexturePos, backgroundTexture);
            GUI.DrawTexture(texturePos, screenTexture);
            GUI.skin = menus.GetGUISkin();
            TextAnchor oldAlign = GUI.skin.label.alignment;
            GUI.skin.label.alignment = TextAnchor.MiddleCenter;
            // The title is placed 125 reference pixels below the image's top edge, scaled by
            // AddToRect.
            Globals.DrawTextWithShadow(Globals.AddToRect(texturePos, 0.0F, 125.0F), locale.getString(61));
            GUI.skin.label.alignment = oldAlign;

            Color c = GUI.skin.label.normal.textColor;
            GUI.skin.label.normal.textColor = Color.black;
            GUI.skin.label.alignment = TextAnchor.MiddleLeft;
            // Both shadow copies are drawn before the real text; names are aligned left and times
            // right.
            GUI.Label(Globals.AddToRect(label1, 1.0F, 1.0F), solitaireScore);
            GUI.skin.label.alignment = TextAnchor.MiddleRight;
            GUI.Label(Globals.AddToRect(label2, 1.0F, 1.0F), stingraysScore);
            GUI.skin.label.normal.textColor = c;
            GUI.skin.label.alignment = TextAnchor.MiddleLeft;
            GUI.Label(label1, solitaireScore);
            GUI.skin.label.alignment = TextAnchor.MiddleRight;
            GUI.Label(label2, stingraysScore);

            // This replaces the columns built in Setup from the solitaire arrays, so the stingrays
            // rows are the ones drawn.
            ShowBuccaneerScores();

            GUI.skin.button.font = GUI.skin.customStyles[1].font;
            if (GUI.Button(backPos2, locale.getString(6)) && fadeDone == true)
            {
                menus.PlayClick();
                menus.ShowMainMenu();
                fadeDone = false;
            }

            if (fadeDone == false)
            {
                fadeDone = menus.FadeHandler();
            }
        }
    }

    void ShowSolitaireScores()
    {
        solitaireScore = locale.getString(54) + StaticStrings.ScoresHeaderEnd;
        stingraysScore = locale.getString(55) + StaticStrings.ScoresHeaderEnd;

        for (int x = 0; x < 10; x++)
        {
            // Each row reads as its 1-based rank, DotAndSpace and the name, ending with a newline,
            // so the two columns line up row by row.
            solitaireScore = solitaireScore + string.Empty + (x + 1) + StaticStrings.DotAndSpace + solitairePlayerNames[x] + StaticStrings.NewLine;
            stingraysScore = stingraysScore + solitaireTimes[x] + StaticStrings.NewLine;
        }
    }

    void ShowBuccaneerScores()
    {
        solitaireScore = locale.getString(54) + StaticStrings.ScoresHeaderEnd;
        stingraysScore = locale.getString(55) + StaticStrings.ScoresHeaderEnd;

        for (int x = 0; x < 10; x++)
        {
            solitaireScore = solitaireScore + string.Empty + (x + 1) + StaticStrings.DotAndSpace + stingraysPlayerNames[x] + StaticStrings.NewLine;
            stingraysScore = stingraysScore + stingraysTimes[x] + StaticStrings.NewLine;
        }
    }

    private string TimeToString(int t)
    {
        // Minutes are t / 60 and seconds t % 60, each formatted with NumberFormat2 and joined by
        // Colon; 725 gives 12 and 5.
        return string.Format(StaticStrings.NumberFormat2, t / 60) + StaticStrings.Colon + string.Format(StaticStrings.NumberFormat2, t % 60);
    }

    /// <summary>
    /// Default tables are written only when no language has been saved yet, and the language is
    /// saved with them. This overwrites both games' entries, so a game adding a row calls it first.
    /// </summary>
    public static void WriteDefaultTables(LocaleHandler locale)
    {
        if (!PlayerPrefs.HasKey(StaticStrings.KEY_WHICH_LANG))
        {
            // Both games get the same defaults: names from locale strings 13 to 22 and times of
            // 600 + 120 * x seconds, from 600 for row 0 to 1680 for row 9.
            for (int x = 0; x < 10; x++)
            {
                string n = locale.getString(13 + x);
                int t = 600 + x * 120;
                PlayerPrefs.SetString(StaticStrings.KEY_SOLITAIRE_PLAYER + x, n);
                PlayerPrefs.SetInt(StaticStrings.KEY_SOLITAIRE_TIME + x, t);
                PlayerPrefs.SetString(StaticStrings.KEY_STINGRAYS_PLAYER + x, n);
                PlayerPrefs.SetInt(StaticStrings.KEY_STINGRAYS_TIME + x, t);
            }
            // Saving the language marks the defaults as written, so later calls leave existing
            // tables alone.
            PlayerPrefs.SetString(StaticStrings.KEY_WHICH_LANG, Globals.GameLanguage.ToString());
        }
    }

    public void Setup(Menus ms)
    {
        locale = ms.GetLocale();
        WriteDefaultTables(locale);
        for (int x = 0; x < 10; x++)
        {
            solitairePlayerNames[x] = PlayerPrefs.GetString(StaticStrings.KEY_SOLITAIRE_PLAYER + x);
            solitaireTimes[x] = TimeToString(PlayerPrefs.GetInt(StaticStrings.KEY_SOLITAIRE_TIME + x));
            stingraysPlayerNames[x] = PlayerPrefs.GetString(StaticStrings.KEY_STINGRAYS_PLAYER + x);
            stingraysTimes[x] = TimeToString(PlayerPrefs.GetInt(StaticStrings.KEY_STINGRAYS_TIME + x));
        }

        // menus is assigned after the columns are built, which keeps OnGUI's guard false until
        // then.
        this.ShowSolitaireScores();
        menus = ms;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
