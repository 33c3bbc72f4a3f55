/*
 * Holds the game's shared constants and static helpers: save and load through Config and
 * PlayerPrefs, the language folder prefix, conversions between screen, world and texture
 * coordinates scaled against a 640-pixel reference height, sprite hit rectangles and pixel tests,
 * mirroring when the main camera is upside down, logging, and IMGUI text helpers. The static
 * fields CurrentBuild, GameLanguage and DEBUG_LOGS are read by many of these methods, so changing
 * them changes behaviour everywhere. On quit, OnApplicationQuitCheck runs CutBufferLimited, which
 * checks Config.keyValue through CutVerticalPlane. In the DEMO build a failed check cancels the
 * quit and loads the nag scene. Otherwise ExitGame may open a link for the build type and then
 * quits.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class Globals {
    #region Constants
    public const string Game_Title = "Domino Solitaire";
    public const string Game_Company = "Norvitia Games";
    public const string Game_Name = "Norvitia";
    public const string GameRelease = "1.0";
    public const string GamePlatform = "a";
    public const string GameRevision = "56";
    public const string Game_Demo_Url = "http://www.norvitia.example/redirect.php?f=PL-DS0GW&t=HP-DS";
    public const string Game_BuyNow_Url = "http://www.norvitia.example/redirect.php?f=PL-DS0GB&t=HP-DS";
    public const string Game_Install_Url = "http://www.norvitia.example/getstarted.php?id=DS";
    public const string Game_AppStore_Url = "com.norvitia.mac.dominosolitaire";
    public const string NewLine = "\r\n";
    public const string FolderMenus = "Menus";
    public const string FolderScreenNag = "ScreenNag";

    public const float UiDepthRoot = 1.5f;

    // PlayerPrefs keys and scene names
    public const string NICKNAME_1 = "CurrentPlayer";
    /// <summary>
    /// The number 0 is appended to the string returned by Values.PlayerListKey, giving the key of
    /// the first player-list entry.
    /// </summary>
    public static readonly string CURRENT_USER = Values.PlayerListKey() + 0;
    public const string LEVEL = "CurrentLevel";
    public const string MAIN_MENU = "MainMenu";

    /// <summary>
    /// Both factors compare the real screen height with 640: at a height of 768, SCALE_DOWN is 1.2
    /// and SCALE_UP is about 0.833.
    /// </summary>
    public static float SCALE_DOWN { get { return (Screen.height / 640.0F); } }
    public static float SCALE_UP { get { return (640.0F / Screen.height); } }

    public const float ZOOM_SIZE = 1.0F;
    public const float FADE_DELAY = 0.5F;
    public const float FADE_OUT_DELAY = 0.5F;
    public const float ZOOM_SIZE_MAX = 1.0F;

    public const float SCREEN_MAX_X = 960.0F;
    public const float SCREEN_X = 640.0F;
    public const float SCREEN_Y = 480.0F;
    public const float SCREEN_MIN_X = 320.0F;

    public const float SCREEN2_MAX_X = 800;
    public const float SCREEN2_X = 450;

    public const float SCREEN3_X = 660;

    public const float SCREEN4_X = 600;

    public const string DataFolder = @"Data/";
    public const string DataFileFolder = @"Data/dialogs/";
    public const string LocaleDataFolder = @"Data/text/";
    public const string DataGraphicsFolder = @"Data/graphics/";

    public const string ScenesFolder = "scenes/";
    public const string LevelsFolder = "levels/";
    public const string SoundFolder = "/Sound/SFX/";

    public const string SceneIntroStory = "scenes/story";

    public const float TitleLingerTime = 2.75F;
    public const float FadeInTime = 3F;

    public const int DecorColumns = 5;
    public const float FallTime = 60.0F;
    public const float FallTimeAdder = 6.0F;

    public const float TimerXaxisFix = 0.5F;
    public const float TimerYaxisFix = 0.5F;

    public const int GridMinX = 3;
    public const int GridMaxX = 10;

    public const float GridMinYandMaxX = 10.0F;
    public const float GridMaxY = 9.0F;

    public const float LevelSpeed1 = 8.0F;
    public const float LevelSpeed2 = 5.0F;
    public const float LevelSpeed3 = 4.5F;
    public const float LevelSpeed4 = 4.0F;
    public const float LevelSpeed5 = 3.0F;
    public const float LevelSpeed6 = 2.85F;
    public const float LevelSpeed7 = 2.75F;
    public const float LevelSpeed8 = 2.65F;
    public const float LevelSpeed9 = 2.25F;
    public const float LevelSpeed10 = 2.0F;

    public const int LayerDefault = 0;
    public const int LayerGame = 8;
    public const int LayerGui = 9;
    public const int LayerOverlay = 10;

    public enum GAME_BUILD_TYPE
    {
        DEMO,
        BUY_NOW,
        TRIAL,
        C3_DEMO,
        C3_BUY_NOW,
        C3_TRIAL,
        A,
        B,
        Christmas
    }
    /// <summary>
    /// Gates only WriteLog; WriteLogForce always writes.
    /// </summary>
    public static bool DEBUG_LOGS = (false);
    public static Globals.GAME_BUILD_TYPE CurrentBuild = GAME_BUILD_TYPE.BUY_NOW;

    public enum GAME_LANGUAGE_TYPE
    {
        English,
        Full,
        Brazilian,//pt_BR
        Arabic,
        Cantonese,
        Italian
    }

    public static Globals.GAME_LANGUAGE_TYPE GameLanguage;
    #endregion

    public static void Save(bool isAutosave)
    {
        WriteLog("Saving.");
        Config.Save();
        // Stores the current full-screen state as 1 or 0 next to the Config data.
        PlayerPrefs.SetInt(StaticStrings.SETTINGS_FULL_SCREEN, Screen.fullScreen ? 1 : 0);
    }
    public static void Load()
    {
        WriteLog("Loading.");
        Config.Load();
    }

    /// <summary>
    /// Get the full language folder.
    /// </summary>
    /// <returns>The full language folder.</returns>
    public static string GetLanguageFolder()
    {
        // English and any value missing from the switch both give the default folder; the returned
        // string ends with Underscore, so callers append a suffix directly.
        var src = StaticStrings.Data_Languages;
        switch (Globals.GameLanguage)
        {
            case GAME_LANGUAGE_TYPE.English:
                src = StaticStrings.Data_Languages;
                break;
            case GAME_LANGUAGE_TYPE.Full:
                src = StaticStrings.Data_Languages_full;
                break;
            case GAME_LANGUAGE_TYPE.Brazilian:
                src = StaticStrings.Data_Languages_pt_BR;
                break;
            case GAME_LANGUAGE_TYPE.Arabic:
                src = StaticStrings.Data_Languages_ar;
                break;
            case GAME_LANGUAGE_TYPE.Cantonese:
                src = StaticStrings.Data_Languages_zh_HK;
                break;
            case GAME_LANGUAGE_TYPE.Italian:
                src = StaticStrings.Data_Languages_it;
                break;
            default:
                src = StaticStrings.Data_Languages;
                break;
        }
        return (src + StaticStrings.Underscore);
    }

    public static bool CheckPositionTexturePixel(Rect checkPosition, Sprite sprite, Rect rect, Texture2D texture)
    {
        // Maps the screen-space check rect into the sprite's pixels: the offset from rect's origin
        // is scaled by SCALE_UP and added to the sprite's position in the texture, and Y is
        // flipped against the texture height; e.g. with SCALE_UP 0.5, checkPosition.x 101 and
        // rect.x 60 give an offset of (100 - 60) * 0.5 = 20.
        Vector3 adjusted = new Vector3(
              sprite.SpritePosition.x + ((checkPosition.x - 1) - rect.x) * SCALE_UP,
              texture.height - sprite.SpritePosition.y - (rect.y - checkPosition.y + 1) * SCALE_UP);
        Rect realPosition = new Rect(adjusted.x, adjusted.y, checkPosition.width, checkPosition.height);

        // Width and height are clipped at the texture's right and top edges so GetPixels stays
        // within bounds.
        if (realPosition.width + realPosition.x >= texture.width)
        {
            realPosition.width = texture.width - realPosition.x;
        }
        if (realPosition.height + realPosition.y >= texture.height)
        {
            realPosition.height = texture.height - realPosition.y;
        }

        // Nothing is read when the clipped area is empty or starts at a negative coordinate; that
        // counts as a miss.
        if (realPosition.width > 0 && realPosition.height > 0 && realPosition.x >= 0 && realPosition.y >= 0)
        {
            try
            {
                Color[] pixels = texture.GetPixels((int)realPosition.x, (int)realPosition.y, (int)realPosition.width, (int)realPosition.height);

                if (pixels != null)
                {
                    for (int i = 0; i <= pixels.GetUpperBound(0); i++)
                    {
                        // A hit is any pixel with alpha of at least 0.1, so nearly transparent
                        // edges do not count.
                        if (pixels[i].a >= 0.1f)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from reading pixels is always logged and the result falls through
                // to false.
                WriteLogForce("CheckPositionTexturePixel: SPIN: RT: " + e.ToString());
            }
        }

        return false;
    }

    public static Rect GetSpriteRectZoomCamera(Sprite sprite, Vector3 currentPosition, int addSize)
    {
        Rect theRect = new Rect(currentPosition.x, currentPosition.y - sprite.SizeAdj_Height, sprite.SizeAdj_Width, sprite.SizeAdj_Height);
        // Centres the rect on the position and pads it by addSize on each side; e.g. position
        // (100,200), size 40x20, addSize 2 gives (100,180,40,20) and then (78,188,44,24).
        theRect = new Rect(theRect.xMin - theRect.width / 2 - addSize, theRect.yMin + theRect.height / 2 - addSize, theRect.width + addSize * 2, theRect.height + addSize * 2);
        return theRect;
    }

    public static Rect GetSpriteRect(Sprite sprite, Vector3 currentPosition, int addSize)
    {
        Rect theRect;
        // Same shape as GetSpriteRectZoomCamera, but the position is first projected through the
        // main camera to screen pixels and the sprite size is scaled by SCALE_DOWN.
        theRect = new Rect(Camera.main.WorldToScreenPoint (currentPosition).x, Camera.main.WorldToScreenPoint (currentPosition).y - sprite.SizeAdj_Height * SCALE_DOWN, sprite.SizeAdj_Width * SCALE_DOWN, sprite.SizeAdj_Height * SCALE_DOWN);
        theRect = new Rect(theRect.xMin - theRect.width / 2 - addSize, theRect.yMin + theRect.height / 2 - addSize, theRect.width + addSize * 2, theRect.height + addSize * 2);
        return theRect;
    }

    public static Vector3 GetScreenToWorldPoint(float x, float y, float z, float offsetX, float offsetY, bool fixScale)
    {
        // With fixScale the input is taken as 640-height reference coordinates and scaled to real
        // pixels before conversion.
        float fixStretchedScreen = fixScale ? Globals.SCALE_DOWN : 1;
        Vector3 theValue = Camera.main.ScreenToWorldPoint(new Vector3(x * fixStretchedScreen, y * fixStretchedScreen));
        // The two-argument Vector3 passed to the camera has z 0; the requested z replaces the
        // result's z after the offsets are added.
        theValue = new Vector3(theValue.x + offsetX, theValue.y + offsetY, z);
        return theValue;
    }

    public static Rect IntersectRects (Rect r1, Rect r2)
    {
        float x = Mathf.Max(r1.xMin, r2.xMin);
        float y = Mathf.Max(r1.yMin, r2.yMin);
        // w and h first hold the right and top edges and become sizes on return; rects that do not
        // overlap give a zero or negative width or height, which is returned as is.
        float w = Mathf.Min(r1.xMax, r2.xMax);
        float h = Mathf.Min(r1.yMax, r2.yMax);
        return new Rect(x, y, w-x, h-y);
    }

    //This is so we do not need to have multiple layer masks enabled on the cameras and programs.
    public static void SetGameObjectAndChildrenLayer(Transform rootObject, int theValue)
    {
        // The root is set before its children, depth first, through every level of the hierarchy.
        rootObject.gameObject.layer = theValue;
        if (rootObject.childCount != 0)
        {
            foreach (Transform childTransform in rootObject)
            {
                SetGameObjectAndChildrenLayer(childTransform, theValue);
            }
        }
    }

    public static AudioClip LoadSound(string theFile)
    {
        WWW sfxFile = new WWW(theFile);
        // The clip is read from the request straight away, without waiting for the request to
        // finish.
        return sfxFile.audioClip;
    }

    public static void WriteLog(string text)
    {
        if (Globals.DEBUG_LOGS)
        {
            // Each line is prefixed with Time.time, formatted by TimerNumberToString, and a
            // separator.
            Debug.Log(Time.time.ToString(StaticStrings.TimerNumberToString) + StaticStrings.DoubleDotAndSpace + text);
        }
    }

    public static void WriteLogForce(string text)
    {
        Debug.Log(Time.time.ToString(StaticStrings.TimerNumberToString) + StaticStrings.DoubleDotAndSpace + text);
    }

    public static void CutFloatDecimals(GameObject theObject, float addExtra)
    {
        // The int cast truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2; addExtra is
        // then added to both X and Y, e.g. x 3.8 with addExtra 0.5 ends at 3.5.
        theObject.transform.position = new Vector3((int)theObject.transform.position.x, (int)theObject.transform.position.y, theObject.transform.position.z);
        theObject.transform.position = new Vector3(theObject.transform.position.x + addExtra, theObject.transform.position.y + addExtra, theObject.transform.position.z);
    }

    public static void CutFloatDecimalsX(GameObject theObject, float addExtra)
    {
        // Both axes are truncated, but addExtra is added to X only.
        theObject.transform.position = new Vector3((int)theObject.transform.position.x, (int)theObject.transform.position.y, theObject.transform.position.z);
        theObject.transform.position = new Vector3(theObject.transform.position.x + addExtra, theObject.transform.position.y, theObject.transform.position.z);
    }

    public static void CutFloatDecimalsY(GameObject theObject, float addExtra)
    {
        // Both axes are truncated, but addExtra is added to Y only.
        theObject.transform.position = new Vector3((int)theObject.transform.position.x, (int)theObject.transform.position.y, theObject.transform.position.z);
        theObject.transform.position = new Vector3(theObject.transform.position.x, theObject.transform.position.y + addExtra, theObject.transform.position.z);
    }

    public static bool CutBufferLimited()
    {
        return (CutVerticalPlane(Config.keyValue));
    }

    public static bool CutVerticalPlane(string regkey)
    {
        string[] blacklist = new []
        {
            "XXXX-XXXX-XXXX-XXXX"
        };
        string a = string.Empty;
        string buffer = string.Empty;
        // The key is upper-cased, stripped of dashes and trimmed, so only its 16 characters count.
        string regkeyupdated = regkey.ToUpper().Replace(StaticStrings.DashSymbol, string.Empty).Trim();
        string mID = string.Empty;

        int val0 = 1;
        int valA = 0;
        int valB = 0;
        int valC = 0;

        CRC32 crc32 = new CRC32();

        foreach (string theEntry in blacklist)
        {
            if (regkeyupdated == theEntry)
            {
                return (false);
            }
        }

        a += StaticStrings.Cut_VP_A0;
        a += StaticStrings.A;

        if (regkeyupdated.Length != 16)
        {
            return (false);
        }

        // Dashes go back in from the highest index down, so earlier insert positions are not
        // shifted; the result has 19 characters in four groups of four.
        regkeyupdated = regkeyupdated.Insert(12, StaticStrings.DashSymbol);
        regkeyupdated = regkeyupdated.Insert(8, StaticStrings.DashSymbol);
        regkeyupdated = regkeyupdated.Insert(4, StaticStrings.DashSymbol);
        a += StaticStrings.Cut_VP_B3;

        if (regkeyupdated.StartsWith(a) == false)
        {
            return (false);
        }

        // The third and fourth characters must be digits; int.Parse throws on anything else, and
        // nothing here catches it.
        valB = int.Parse(regkeyupdated[2].ToString());
        valC = int.Parse(regkeyupdated[3].ToString());

        buffer = string.Empty;
        buffer += regkeyupdated[12];
        buffer += regkeyupdated[13];
        // The last two characters of the third group, read as a number, are divided by the sum of
        // the two digits using integer division; e.g. 24 with digits 3 and 5 gives 3, while 05
        // gives 0 and fails the val0 test. A digit sum of zero throws DivideByZeroException.
        valA = int.Parse(buffer);
        valA = valA / (valB + valC);

        buffer = string.Empty;
        buffer += regkeyupdated[17];
        buffer += regkeyupdated[18];

        // The checksum covers the first 17 characters, and the key's last two characters must
        // equal the first two characters of its string form.
        mID = regkeyupdated.Substring(0, 17);
        mID = crc32.GetCrc32(mID).ToString().Substring(0, 2);

        if (buffer == mID)
        {
            if (valA >= val0)
            {
                return true;
            }
            else
            {
                return (false);
            }
        }
        else
        {
            return (false);
        }
    }

    public static void OnApplicationQuitCheck()
    {
        switch (CurrentBuild)
        {
            // Only the DEMO build checks the key on quit; a failed check cancels the quit and
            // opens the nag scene, which returns to the menu scene.
            case GAME_BUILD_TYPE.DEMO:
            {
                if (!Globals.CutBufferLimited())
                {
                    Application.CancelQuit();
                    ScreenNag.LoadedFrom = StaticStrings.GameSceneMenu;
                    Application.LoadLevel(StaticStrings.NAGSCREEN_LEVEL);
                }
                else
                {
                    Globals.ExitGame();
                }
                break;
            }
            default:
            {
                Globals.ExitGame();
                break;
            }
        }
    }

    public static void ExitGame()
    {
        switch (CurrentBuild)
        {
            case GAME_BUILD_TYPE.DEMO:
            {
                // The flag is cleared and saved before the link opens, so the install page opens
                // at most once per saved state; runInBackground keeps the player running while
                // another window has focus.
                if (Config.launchInstallURL == true)
                {
                    Config.launchInstallURL = false;
                    Globals.Save(false);
                    Application.runInBackground = true;
                    Globals.OpenInstallURL();
                }
                break;
            }
            case GAME_BUILD_TYPE.C3_TRIAL:
                {
                    Application.runInBackground = true;
                    Globals.OpenURL(Application.dataPath + StaticStrings.Cut_EG_A1);
                    break;
                }
        }
        // The restart marker is always deleted before quitting, whatever the build.
        PlayerPrefs.DeleteKey(StaticStrings.KEY_WAS_RESTARTED);
        Application.Quit();
    }

    public static void BuyNow()
    {
        // The game leaves full screen before the purchase link opens, and then exits through
        // ExitGame.
        if (Screen.fullScreen)
        {
            Screen.fullScreen = false;
        }
        Globals.OpenURL(StaticStrings.Cut_BN_A1);
        Globals.ExitGame();
    }

    public static void OpenInstallURL()
    {
        Globals.OpenURL(StaticStrings.Cut_OIURL_A1);
    }

    public static void OpenURL(string url)
    {
        try
        {
            // Process.Start hands the string to the system's default handler; any failure is
            // swallowed, so the game carries on with no message.
            System.Diagnostics.Process.Start(url);
        }
        catch (Exception)
        {
        }
    }

    public static void UnloadUnusedAssets()
    {
        WriteLog(StaticStrings.UnloadUnusedAssetsMessage);
        Resources.UnloadUnusedAssets();
    }
    
    /// <summary>
    /// Shows the named backdrop object behind a panel on the way in and hides it on the way out. The
    /// sprite plug-in moves it at once, so the timing values only say when the panel itself moves.
    /// </summary>
    public static void StartBlackBehindFade(string objectName, bool fadeIn, bool immediate, float z, float fromAlpha, float toAlpha, int layer, float duration, float delay)
    {
        GameObject backdrop = GameObject.Find(objectName);
        // A missing backdrop is ignored without a log entry.
        if (backdrop == null)
        {
            return;
        }
        backdrop.transform.position = new Vector3(backdrop.transform.position.x, backdrop.transform.position.y, z);
        backdrop.GetComponent<PackedSprite>().Hide(!fadeIn);
    }

    public static void SetUiManagerToTouchpad()
    {
    }

    //The objects on the rotated screen need the position of a new
    //orientation. This transforms the X to that orientation.
    public static float GetOrientationX(float old)
    {
        bool rotX180 = (Globals.IsRotated());
        float final;
        if (rotX180 != true)
        {
            final = old;
        }
        else
        {
            // Mirrors across the 960-wide reference width; 100 becomes 860.
            final = SCREEN_MAX_X - old;
        }
        return final;
    }

    //The objects on the rotated screen need the position of a new
    //orientation. This transforms the Y to that orientation.
    public static float GetOrientationY(float old)
    {
        bool rotY180 = (Globals.IsRotated());
        float final;
        if (rotY180 != true)
        {
            final = old;
        }
        else
        {
            // Mirrors across the 640 reference height; 100 becomes 540.
            final = 640.0f - old;
        }
        return final;
    }

    public static Vector3 GetOrientationVector3(Vector3 old)
    {
        bool rotV180 = (Globals.IsRotated());
        Vector3 final = new Vector3(old.x, old.y, old.z);
        return final;
    }
    
    //The objects on the rotated screen need the position of a new
    //orientation. This transforms the relative object in Rect to that orientation.
    public static Rect GetOrientationRect(Rect old)
    {
        bool rotRect180 = (Globals.IsRotated());
        Rect final = new Rect(old.xMin, old.yMin, old.width, old.height);
        if (rotRect180 != true)
        {
            ;
        }
        else
        {
            // Mirrors across the real screen size, keeping the size; (10,20,100,50) on a 1024x768
            // screen becomes (914,698,100,50).
            final = new Rect(Screen.width - old.xMin - old.width, Screen.height - old.yMin - old.height, old.width, old.height);
        }
        return final;
    }

    //Determines whether the main camera is turned upside down (true) or not (false)
    public static bool IsRotated()
    {
        // A quaternion z of exactly 1 is a 180-degree turn about Z; any other angle, even one
        // close to it, counts as not rotated.
        if (Camera.main.transform.rotation.z == 1f)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    //Retrieves a new rectangle based off the screen size.
    public static Rect ScaleRect(Rect oldRect)
    {
        // The input's fields are fractions of the screen; (0.5,0.25,0.1,0.1) on a 1024x768 screen
        // becomes (512,192,102.4,76.8).
        return new Rect(oldRect.x * Screen.width, oldRect.y * Screen.height, oldRect.width * Screen.width, oldRect.height * Screen.height);
    }

    public static Rect AddToRect(Rect oldRect, float xAdd, float yAdd)
    {
        // Offsets are given for a 768-pixel-high screen; at a height of 1536 an offset of 1 moves
        // 2 pixels, and the size stays the same.
        float factor = Screen.height / 768F;
        return new Rect(oldRect.x + xAdd*factor, oldRect.y + yAdd*factor, oldRect.width, oldRect.height);
    }

    public static void CutFrequence()
    {
        // A false result from the native receipt check quits the application.
        if (!norvitiaValidateReceipt(Application.dataPath + StaticStrings.AssetsDatReceiptPath, StaticStrings.BundleVersion, StaticStrings.BundleIdentifier))
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Bound at run time to the native library ValidateReceipt; if the library or the entry point
    /// is missing, the first call throws.
    /// </summary>
    [DllImport("ValidateReceipt")]
    static extern bool norvitiaValidateReceipt(string s, string bundleVersion, string bundleIdentifier);

    public static string GetStringNearThatContains(string[] lines, string checkString, int nearId)
    {
        int index = 0;

        if (lines == null)
        {
            return(string.Empty);
        }

        foreach (string theLine in lines)
        {
            if (theLine.Contains(checkString))
            {
                // Returns the trimmed line nearId places after the first line that matches, and
                // nearId may be negative; e.g. lines "name:" and " Bob " with nearId 1 give "Bob".
                // An index outside the array throws.
                return (lines[index + nearId].Trim());
            }
            else
            {
                index++;
            }
        }

        return (string.Empty);
    }

    /// <summary>
    /// Draws the text with shadow.
    /// </summary>
    /// <param name="pos">Position.</param>
    /// <param name="theText">The text.</param>
    public static void DrawTextWithShadow(Rect pos, string theText)
    {
        Color tempColor = GUI.skin.label.normal.textColor;
		// The black copy is drawn one scaled pixel down and right, first, so it sits behind; the
		// colour is restored before the real text is drawn.
		GUI.skin.label.normal.textColor = Color.black;
		GUI.Label(Globals.AddToRect(pos, 1.0F, 1.0F), theText);
        GUI.skin.label.normal.textColor = tempColor;
        GUI.Label(pos, theText);
    }

    /// <summary>
    /// Sets the GameObject text.
    /// </summary>
    /// <param name="text">Text.</param>
    /// <param name="goParent">Go parent.</param>
    /// <param name="goChild">Go child.</param>
    /// <param name="theType">The type.</param>
    public static void SetGameObjectText(string text, string goParent, string goChild, string theType)
    {
        GameObject theGo = null;
        if (goParent != string.Empty)
        {
            // GameObject.Find returns null when no parent has that name, and the .transform access
            // then throws; a missing child throws the same way.
            theGo = GameObject.Find(goParent).transform.FindChild(goChild).gameObject;
        }
        else
        {//Warning: This is really slow, use TK2D_Label or TK2D_Button if possible.
            theGo = GameObject.Find(goChild);
        }
        if (theGo != null) {
			// theType is lower-cased, so callers may pass any casing; a type matching neither case
			// leaves the text unchanged.
			switch (theType.ToLower())
			{
				case StaticStrings.SpriteTextType:
				{
					SpriteText tempChild = (SpriteText)theGo.GetComponent(StaticStrings.SpriteTextComponent);
					tempChild.Text = text;
					break;
				}
				case StaticStrings.UIButtonType:
				{
					UIButton tempChild = (UIButton)theGo.GetComponent(StaticStrings.UIButtonComponent);
					tempChild.Text = text;
					break;
				}
			}
        }
    }
}
