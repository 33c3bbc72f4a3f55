/*
 * Routes the in-game menu bar's buttons to whichever game is running. Each handler first ignores
 * the press while any of the three static Menus flags it checks is set. It then uses
 * Menus.scorePanelToShow, the screen code that Menus.FadeHandler last switched to, to find the
 * BuccaneerGame or SolitaireGame object with FindObjectOfType and call the matching method on it.
 * Music muting skips the games and works directly on the main camera's AudioSource and the
 * MusicVolume preference.
 */
using UnityEngine;

public class MenuUI : MonoBehaviour
{
    public SpriteText MenuBtnText;
    public UIButton ResetButton;
    public UIButton MutedMenuButton;

    /// <summary>
    /// Start sets this source from SoundVolume, not MusicVolume, and uses 1.0 when that key is
    /// absent.
    /// </summary>
    public AudioSource audioMenuBegin;
    public SpriteText clockLabel;

    /// <summary>
    /// Holds the music level saved when muting so it can be restored on unmute. It lives only in
    /// this instance and is not stored in PlayerPrefs, so a new MenuUI starts with 0 here.
    /// </summary>
    private float volBeforeMute;
    /// <summary>
    /// Starts true whatever MusicVolume is stored, so the first music press always takes the mute
    /// branch, even when the stored volume is already 0.
    /// </summary>
    private bool MusicOn = true;

    /// <summary>
    /// Flipped by every accepted ButtonMenu press, and read there to choose between BringIn and
    /// Dismiss.
    /// </summary>
    public bool MenuUp = false;

    private void Start()
    {
        float otherVol = 1.0f;

        if (PlayerPrefs.HasKey("SoundVolume"))
        {
            otherVol = PlayerPrefs.GetFloat("SoundVolume");
        }

        // The source may be left unassigned in the inspector, and then no volume is applied.
        if (audioMenuBegin != null)
        {
            audioMenuBegin.volume = otherVol;
        }
    }
	
    public void ButtonMenu()
    {
        // While Menus is fading, scanning a message or exiting, presses are dropped, so no panel
        // toggles and no game is called mid-transition.
        if (Menus.fadeOut || Menus.messageScan || Menus.exitToBrilaTor)
        {
            return;
        }

        UIPanelManager ui = UIPanelManager.instance;
        // Opening the panel also forwards ButtonMenu to the running game. Closing it only
        // dismisses the panel, so the game gets no matching call when the menu goes away.
        if (!MenuUp)
        {
            ui.BringIn("UINewMenu", UIPanelManager.MENU_DIRECTION.Auto);
            MenuUp = true;

            // The game screen code in Menus.scorePanelToShow selects the Buccaneer or Solitaire game
            // object to forward to.
            if (Menus.scorePanelToShow == SceneLoader.STINGRAYS)
            {
                // FindObjectOfType returns the first active BuccaneerGame, and the call below
                // needs one to be in the scene.
                BuccaneerGame buccaneer = (BuccaneerGame)FindObjectOfType(typeof(BuccaneerGame));
                buccaneer.ButtonMenu();
            }
            if (Menus.scorePanelToShow == SceneLoader.GAME_SOLITAIRE)
            {
                SolitaireGame solitaire = (SolitaireGame)FindObjectOfType(typeof(SolitaireGame));
                solitaire.ButtonMenu();
            }

            ResetButton.Text = "MENU";
        }
        else
        {
            ui.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
            MenuUp = false;

            ResetButton.Text = "RETURN";
        }
    }

    /// <summary>
    /// On the Buccaneer screen the reset button performs an undo, and on the Solitaire screen it
    /// calls ButtonReset. If the screen code matches neither game, both checks fail and the press
    /// does nothing.
    /// </summary>
    void ButtonReset()
    {
        if (Menus.fadeOut || Menus.messageScan || Menus.exitToBrilaTor)
        {
            return;
        }

        if (Menus.scorePanelToShow == SceneLoader.STINGRAYS)
        {
            BuccaneerGame buccaneer = (BuccaneerGame)FindObjectOfType(typeof(BuccaneerGame));
            buccaneer.ButtonUndo();
        }
        if (Menus.scorePanelToShow == SceneLoader.GAME_SOLITAIRE)
        {
            SolitaireGame solitaire = (SolitaireGame)FindObjectOfType(typeof(SolitaireGame));
            solitaire.ButtonReset();
        }
    }

    /// <summary>
    /// Forwards to the running game's ButtonNew. The two checks are separate ifs, so any other
    /// screen code is ignored.
    /// </summary>
    private void ButtonNew()
    {
        if (Menus.fadeOut || Menus.messageScan || Menus.exitToBrilaTor)
        {
            return;
        }

        if (Menus.scorePanelToShow == SceneLoader.STINGRAYS)
        {
            BuccaneerGame buccaneer = (BuccaneerGame)FindObjectOfType(typeof(BuccaneerGame));
            buccaneer.ButtonNew();
        }
        if (Menus.scorePanelToShow == SceneLoader.GAME_SOLITAIRE)
        {
            SolitaireGame solitaire = (SolitaireGame)FindObjectOfType(typeof(SolitaireGame));
            solitaire.ButtonNew();
        }
    }

    /// <summary>
    /// Toggles music between 0 and the last unmuted level, writing the result to the MusicVolume
    /// preference and to the main camera's AudioSource. Example: with 0.8 stored, a press saves 0.8
    /// and writes 0, and the next press writes 0.8 back.
    /// </summary>
    private void ButtonMusic()
    {
        if (Menus.fadeOut || Menus.messageScan || Menus.exitToBrilaTor)
        {
            return;
        }

        float newVol = 0f;
        
        if (MusicOn)
        {
            MusicOn = false;
            // PlayerPrefs.GetFloat returns 0 when MusicVolume is missing, and the unmute branch
            // then turns that 0 into 0.5.
            volBeforeMute = PlayerPrefs.GetFloat("MusicVolume");
            newVol = 0f;
            
            PlayerPrefs.SetFloat("MusicVolume", newVol);
        }
        else
        {
            MusicOn = true;
            // A saved level of 0, from music that was already silent when muted, would leave
            // unmute inaudible. It falls back to 0.5, the same default Menus.Awake stores on a
            // first run.
            if (volBeforeMute == 0f)
            {
                volBeforeMute = 0.5f;
            }
            newVol = volBeforeMute;
            
            PlayerPrefs.SetFloat("MusicVolume", newVol);
        }

        // The main camera must carry an AudioSource. It is the source Menus.Start fills from
        // MusicVolume, so the change is heard at once.
        Camera.main.GetComponent<AudioSource>().volume = newVol;
    }

    /// <summary>
    /// Forwards to the running game's ButtonTileset. It acts the same way as ButtonNew when the
    /// screen code matches no game.
    /// </summary>
    private void ButtonTileset()
    {
        if (Menus.fadeOut || Menus.messageScan || Menus.exitToBrilaTor)
        {
            return;
        }

        if (Menus.scorePanelToShow == SceneLoader.STINGRAYS)
        {
            BuccaneerGame buccaneer = (BuccaneerGame)FindObjectOfType(typeof(BuccaneerGame));
            buccaneer.ButtonTileset();
        }
        if (Menus.scorePanelToShow == SceneLoader.GAME_SOLITAIRE)
        {
            SolitaireGame solitaire = (SolitaireGame)FindObjectOfType(typeof(SolitaireGame));
            solitaire.ButtonTileset();
        }
    }

    /// <summary>
    /// Forwards to the running game's ButtonExit. It leaves the Menus screen state alone.
    /// </summary>
    private void ButtonExit()
    {
        if (Menus.fadeOut || Menus.messageScan || Menus.exitToBrilaTor)
        {
            return;
        }

        if (Menus.scorePanelToShow == SceneLoader.STINGRAYS)
        {
            BuccaneerGame buccaneer = (BuccaneerGame)FindObjectOfType(typeof(BuccaneerGame));
            buccaneer.ButtonExit();
        }
        if (Menus.scorePanelToShow == SceneLoader.GAME_SOLITAIRE)
        {
            SolitaireGame solitaire = (SolitaireGame)FindObjectOfType(typeof(SolitaireGame));
            solitaire.ButtonExit();
        }
    }
}
