/*
 * Toggles the in-game help panel through UIPanelManager. ButtonHelp brings the panel in or
 * dismisses it, and shows the help objects for the current game as given by
 * Menus.scorePanelToShow. Further toggles are blocked until FinishedAnimating runs after a delay.
 * While the panel is showing, Update adds frame time to the active game's overlayTimer. Awake
 * publishes loadedMenus to Menus, and Start applies the saved SFX volume and hides both sets of
 * help objects.
 */
using UnityEngine;

public class HelpUI : MonoBehaviour
{
	public GameObject loadedMenus;
	
	public GameObject solitaireObjects;
	public GameObject stingraysObjects;
	
	public UIButton helpButton;
	public AudioSource quietSound;
	
	public bool showing = false;
	public bool isAnimating = false;
	
	private SolitaireGame sgame;
	private BuccaneerGame bgame;

    private void Awake()
    {
        // Awake runs before any Start in the scene, so other scripts can read Menus.LoadedMenus
        // during their Start.
        Menus.LoadedMenus = loadedMenus;
    }

    // Use this for initialization
    void Start()
    {
		float volume = 1.0f;
		if (PlayerPrefs.HasKey(StaticStrings.KEY_SFX_VOLUME)) {
			volume = PlayerPrefs.GetFloat(StaticStrings.KEY_SFX_VOLUME);
		}
		
		if (quietSound != null) {
			quietSound.volume = volume;
		}
		
        HideHelpMessages();
    }

    void ButtonHelp()
    {
		// The button does nothing while the menus disable buttons or after the level has ended.
		if (Menus.buttonDisabled == true || Menus.endLevel == true)
		{
			return;
		}
		UIPanelManager pManager = UIPanelManager.instance;
        if (showing == false && isAnimating == false)
        {
            pManager.BringIn(StaticStrings.HelpPanel, UIPanelManager.MENU_DIRECTION.Forwards);
            showing = true;
            Menus.overlayActive = true;

            // The game object is found and cached here so Update can add to its overlay timer; a
            // scene matching neither constant caches nothing and leaves both help sets as they
            // are.
            if (Menus.scorePanelToShow == SceneLoader.STINGRAYS)
			{
				Menus.isGSPlaying = false;
                bgame = (BuccaneerGame)FindObjectOfType(typeof(BuccaneerGame));
                solitaireObjects.SetActiveRecursively(false);
                stingraysObjects.SetActiveRecursively(true);
			}
			if (Menus.scorePanelToShow == SceneLoader.GAME_SOLITAIRE)
			{
				Menus.isHTPlaying = false;
                sgame = (SolitaireGame)FindObjectOfType(typeof(SolitaireGame));
                solitaireObjects.SetActiveRecursively(true);
                stingraysObjects.SetActiveRecursively(false);			
			}

            helpButton.Text = StaticStrings.BackText;
            isAnimating = true;
            // Invoke finds the method by the name in the string, so it must name a method on this
            // component; the delay keeps input locked while the panel slides in.
            Invoke(StaticStrings.FinishedAnimatingMethod, 1.5f);
            Globals.StartBlackBehindFade(StaticStrings.BlackBehindFadeSwitch, true, true, -5.75f, 0.0f, 0.5f, 0, 1.5f, 0.0f);
        }
        else if (isAnimating == false)
        {
            pManager.Dismiss(UIPanelManager.MENU_DIRECTION.Backwards);
            showing = false;
            Menus.overlayActive = false;
            helpButton.Text = StaticStrings.HelpText;
            isAnimating = true;
            Invoke(StaticStrings.FinishedAnimatingMethod, 1.0f);
            // The help objects are hidden only after the 1-second dismiss, so they stay visible
            // while the panel leaves.
            Invoke(StaticStrings.HideHelpMessagesMethod, 1.0f);
            Globals.StartBlackBehindFade(StaticStrings.BlackBehindFadeSwitch, false, true, -5.75f, 0.0f, 0.5f, 0, 1.5f, 0.0f);
        }

    }

    // Update is called once per frame
    void Update()
    {
        // showing turns false as soon as dismissal starts, so overlay time stops counting at that
        // point.
        if (showing == true)
        {
            if (Menus.scorePanelToShow == SceneLoader.STINGRAYS)
            {
                if (bgame != null)
                {
                    bgame.overlayTimer += Time.deltaTime;
                }
            }
            if (Menus.scorePanelToShow == SceneLoader.GAME_SOLITAIRE)
            {
                if (sgame != null)
                {
                    sgame.overlayTimer += Time.deltaTime;
                }
            }
        }
    }

    void HideHelpMessages()
    {
        solitaireObjects.SetActiveRecursively(false);
        stingraysObjects.SetActiveRecursively(false);
    }

	void FinishedAnimating()
	{
		isAnimating = false; 
	}
}
