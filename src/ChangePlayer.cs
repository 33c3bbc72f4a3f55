/*
 * Runs the player-profile screen: a scrolling list of player names read from PlayerPrefs, plus
 * four option buttons that open dialogs to add, delete or rename a player, or confirm the choice.
 * Setup must run before the first OnGUI, since OnGUI uses the menus reference and locale it
 * stores. OnGUI is a state machine on m_State. VIEW lets a row and an option be picked, while NEW,
 * SELECT and RENAME each draw a dialog that returns to VIEW. Adds, deletes and renames change only
 * the in-memory list until the fourth option writes the list and current player back and shows the
 * main menu. Saved progress keys are moved or deleted at once.
 */
using UnityEngine;

public class ChangePlayer : MonoBehaviour
{
	//Properties
    //Files
    public Texture2D mBG;
    public Texture2D mBGFrame;
    public Texture2D mBGFrame2;
    public Texture2D mListHover;
    public Texture2D mOption;
    public Texture2D mOptionHover;
    //Colors
    public Color mColourOption;
    public Color mColourOptionHover;
    public Color mColourText;
    public Color mColourHoverText;
    //Rects
    public Rect mRectBG;
    public Rect mRectBGFrame;
    public Rect mRectBGFrame2;
    public Rect mRectBGTitle;
    public Rect mRectBGText;
    public Rect mRectTextArea;
    public Rect mRectNoButton;
    public Rect mRectOKButton;
    public Rect mRectCancelButton;
    public Rect mRectOptionFrame;
    public Rect mRectOption;
    public float mBorderX;

    private Menus m_Manager;
    private LocaleHandler m_LocaleText;
    /// <summary>
    /// Scroll position of the player list, kept across frames so the list does not jump back to the
    /// top.
    /// </summary>
    private Vector2 v_ScrollPos = Vector2.zero;
    /// <summary>
    /// Player names in list order; an index into this list is what m_Selected refers to.
    /// </summary>
    private System.Collections.ArrayList m_Players = new System.Collections.ArrayList();
    private string m_CurrentPlayer;
    /// <summary>
    /// Holds one of VIEW, SELECT, NEW or RENAME; it starts at VIEW (0) unless Start finds no
    /// current player.
    /// </summary>
    private int m_State;
    /// <summary>
    /// Stays false until the fade handler reports done; every row and button check needs it, so
    /// clicks made during a fade are ignored.
    /// </summary>
    private bool m_Ready;
    /// <summary>
    /// Pixel rects of the four option buttons, built in Start.
    /// </summary>
    private Rect[] m_OptionRects = new Rect[4];
    /// <summary>
    /// Contents of the name field, shared by the new-player and rename dialogs.
    /// </summary>
    private string textbox_text = string.Empty;
    private const int DEFAULT_SELECTION = -1;
    /// <summary>
    /// Index of the highlighted list row, or -1 when no row is selected.
    /// </summary>
    private int m_Selected = DEFAULT_SELECTION;
    /// <summary>
    /// Index of the option button last pressed, kept so it draws pressed; each dialog resets it to
    /// -1.
    /// </summary>
    private int m_LastSelection = DEFAULT_SELECTION;
    
    /// <summary>
    /// SELECT opens the delete dialog.
    /// </summary>
    private const int VIEW = 0, SELECT = 1, NEW = 2, RENAME = 3;
            
	/// <summary>
	/// Setup
	/// </summary>
	void Start()
	{
		//Read Current Player
		m_CurrentPlayer = PlayerPrefs.GetString(Values.CurrentPlayerKey());
		// With no stored current player the screen opens on the new-player dialog instead of the
		// list.
		if (m_CurrentPlayer == string.Empty)
		{
			m_State = NEW;
		}
		
		//Set up rects
		mRectBG = new Rect((mRectBG.x - (mRectBG.width / 2)) * Screen.width,
			(mRectBG.y - (mRectBG.height / 2)) * Screen.height,
			mRectBG.width * Screen.width,
			mRectBG.height * Screen.height);
		
		// Each rect goes from centre fractions to pixels: x 0.5 and width 0.8 on a 1000-pixel-wide
		// screen give x (0.5 - 0.4) * 1000 = 100 and width 800.
		mRectBGFrame = new Rect((mRectBGFrame.x  - (mRectBGFrame.width / 2)) * Screen.width,
			(mRectBGFrame.y - (mRectBGFrame.height / 2)) * Screen.height,
			mRectBGFrame.width * Screen.width,
			mRectBGFrame.height * Screen.height);	
		
		mRectBGTitle = new Rect((mRectBGTitle.x - (mRectBGTitle.width / 2)) * Screen.width,
		                        (mRectBGTitle.y - (mRectBGTitle.height / 2)) * Screen.height,
		                        mRectBGTitle.width * Screen.width,
		                        mRectBGTitle.height * Screen.height);
		
		mRectBGFrame2 = new Rect((mRectBGFrame2.x  - (mRectBGFrame2.width / 2)) * Screen.width,
			(mRectBGFrame2.y - (mRectBGFrame2.height / 2)) * Screen.height,
			mRectBGFrame2.width * Screen.width,
			mRectBGFrame2.height * Screen.height);	
		
		mRectBGText = new Rect((mRectBGText.x - (mRectBGText.width / 2)) * Screen.width,
			(mRectBGText.y - (mRectBGText.height / 2)) * Screen.height,
			mRectBGText.width * Screen.width,
			mRectBGText.height * Screen.height);		
		
		mRectTextArea = new Rect((mRectTextArea.x - (mRectTextArea.width / 2)) * Screen.width,
			(mRectTextArea.y - (mRectTextArea.height / 2)) * Screen.height,
			mRectTextArea.width * Screen.width,
			mRectTextArea.height * Screen.height);	
		
		mRectNoButton = new Rect((mRectNoButton.x - (mRectNoButton.width / 2)) * Screen.width,
			(mRectNoButton.y - (mRectNoButton.height / 2)) * Screen.height,
			mRectNoButton.width * Screen.width,
			mRectNoButton.height * Screen.height);
		
		mRectOKButton = new Rect((mRectOKButton.x - (mRectOKButton.width / 2)) * Screen.width,
			(mRectOKButton.y - (mRectOKButton.height / 2)) * Screen.height,
			mRectOKButton.width * Screen.width,
			mRectOKButton.height * Screen.height);
		
		mRectCancelButton = new Rect((mRectCancelButton.x - (mRectCancelButton.width / 2)) * Screen.width,
			(mRectCancelButton.y - (mRectCancelButton.height / 2)) * Screen.height,
			mRectCancelButton.width * Screen.width,
			mRectCancelButton.height * Screen.height);
		
		// Only the size of the option frame is converted; its height is the height of one list row
		// and its width the row width.
		mRectOptionFrame = new Rect(0,
     		0,
			mRectOptionFrame.width * Screen.width,
			mRectOptionFrame.height * Screen.height);
		
		mRectOption = new Rect((mRectOption.x - (mRectOption.width / 2)) * Screen.width,
			(mRectOption.y - (mRectOption.height / 2)) * Screen.height,
			mRectOption.width * Screen.width,
			mRectOption.height * Screen.height);
		
		// Lays the four option buttons in a row, starts spaced by twice (width + x), the converted
		// x acting as a gap; Screen.width / 2 is integer division. On a 1024-wide screen with
		// width 100 and x 20 the step is 240, PointX is 512 - 480 = 32 and the buttons start at
		// 32, 272, 512 and 752.
		float PointX = (Screen.width / 2) - ((mRectOption.width + mRectOption.x) * 4);
		for (int i = 0; i < 4; i++)
		{
			m_OptionRects[i] = mRectOption;
			m_OptionRects[i].x = PointX + (i * 2 * (mRectOption.width + mRectOption.x));
		}
	}
	
	/// <summary>
	/// Pass a reference to the menus
	/// </summary>
	public void Setup(Menus ms)
	{	
		//Store local reference
		m_Manager = ms;
		m_LocaleText = ms.GetLocale();
        //Read Players available
        string str;
        // Names are stored under PlayerListKey followed by 0, 1, 2 and so on. Reading stops at the
        // first empty string, which PlayerPrefs.GetString also returns for a missing key, so the
        // list ends at the empty entry written after the last name.
        do
        {
			str = PlayerPrefs.GetString(Values.PlayerListKey() + m_Players.Count);
			if (str != string.Empty)
				m_Players.Add(str);
		} while (str != string.Empty);
		
		//Find which player was last selected, and select it in the menu
        int counter = 0;
		// Marks the row whose name equals the stored current player; with no match m_Selected
		// stays -1.
		string selected = PlayerPrefs.GetString(Values.CurrentPlayerKey());
		foreach(string player in m_Players)
		{
			if (selected == player)
				m_Selected = counter;
			counter++;
		}
	}
	
	/// <summary>
	/// Moves a player's saved games and level results, the keys a delete removes, to a new name.
	/// </summary>
	private void MoveProgress(string from, string to)
	{
		// Copying and then deleting under the same name would remove the data, so equal names
		// return at once.
		if (from == to)
			return;
		// Game state keys hold strings and per-level keys hold ints; each key is copied only if it
		// exists, then deleted under the old name.
		foreach (string suffix in new string[] { Values.SolitaireStateKeySuffix(), Values.StacksStateKeySuffix() })
		{
			if (PlayerPrefs.HasKey(from + suffix))
			{
				PlayerPrefs.SetString(to + suffix, PlayerPrefs.GetString(from + suffix));
				PlayerPrefs.DeleteKey(from + suffix);
			}
		}
		// Levels 1 to 99 are covered, the same range the delete dialog clears.
		for (int i = 1; i < 100; i++)
		{
			foreach (string suffix in new string[] { Values.BestTimeKeySuffix(), Values.CompletedKeySuffix() })
			{
				string key = Values.LevelKeyInfix() + i.ToString() + suffix;
				if (PlayerPrefs.HasKey(from + key))
				{
					PlayerPrefs.SetInt(to + key, PlayerPrefs.GetInt(from + key));
					PlayerPrefs.DeleteKey(from + key);
				}
			}
		}
	}
	
	/// <summary>
	/// Restore the GUI context's colours to normal, mainly for buttons
	/// </summary>
	private void NormalGUIColours()
	{
		// These set the shared skin's toggle styles used by the option buttons, with the hover
		// texture and colour giving feedback on hover and press.
		GUI.skin.toggle.normal.background = mOption;
		GUI.skin.toggle.hover.background = mOptionHover;
		GUI.skin.toggle.active.background = mOptionHover;
		GUI.skin.toggle.normal.textColor = mColourOption;
		GUI.skin.toggle.hover.textColor = mColourOptionHover;
		GUI.skin.toggle.onHover.textColor = mColourOptionHover;
		GUI.skin.toggle.onNormal.background = mOptionHover;
		GUI.skin.toggle.onHover.background = mOptionHover;
		GUI.skin.toggle.onActive.background = mOptionHover;
	}
	
	/// <summary>
	/// Set the GUI context's colours to disabled, mainly for buttons
	/// </summary>
	private void DisabledGUIColours()
	{
		// Hover and active reuse the plain texture and colour, so option buttons give no hover
		// feedback while a dialog is open; the on states keep the hover texture so the pressed
		// option still shows.
		GUI.skin.toggle.normal.background = mOption;
		GUI.skin.toggle.hover.background = mOption;
		GUI.skin.toggle.active.background = mOption;
		GUI.skin.toggle.normal.textColor = mColourOption;
		GUI.skin.toggle.hover.textColor = mColourOption;
		GUI.skin.toggle.onHover.textColor = mColourOption;
		GUI.skin.toggle.onActive.textColor = mColourOption;
		GUI.skin.toggle.onNormal.background = mOptionHover;
		GUI.skin.toggle.onHover.background = mOptionHover;
		GUI.skin.toggle.onActive.background = mOptionHover;
	}
	
	/// <summary>
	/// Draw gui elements
	/// </summary>
	void OnGUI()
	{
        //Do this when switching scenes, to make GUI work as desired
        GUI.skin = m_Manager.GetGUISkin();
		
		// Toggle styles are changed on the shared skin, so each state sets what it needs; RENAME
		// has no case here and keeps the styles already on the skin.
		switch (m_State)
		{
			// In the list view, rows show the list hover texture on hover, on press and when
			// selected, all with the plain text colour.
			case VIEW:
				GUI.skin.toggle.normal.background = null;
				GUI.skin.toggle.hover.background = mListHover;
				GUI.skin.toggle.active.background = mListHover;
				GUI.skin.toggle.active.textColor = mColourText;
				GUI.skin.toggle.focused.textColor = mColourText;
				GUI.skin.toggle.onActive.textColor = mColourText;
				GUI.skin.toggle.onFocused.textColor = mColourText;
				GUI.skin.toggle.onNormal.textColor = mColourText;					
				GUI.skin.toggle.normal.textColor = mColourText;
				GUI.skin.toggle.hover.textColor = mColourText;
				GUI.skin.toggle.onHover.textColor = mColourText;
				GUI.skin.toggle.onNormal.background = mListHover;
				GUI.skin.toggle.onHover.background = mListHover;
				GUI.skin.toggle.onActive.background = mListHover;
				break;
			// SELECT and NEW clear the hover and press textures and keep the highlight only for
			// the on states.
			case SELECT:
			case NEW:
				GUI.skin.toggle.normal.background = null;
				GUI.skin.toggle.hover.background = null;
				GUI.skin.toggle.active.background = null;
				GUI.skin.toggle.active.textColor = mColourText;
				GUI.skin.toggle.normal.textColor = mColourText;
				GUI.skin.toggle.hover.textColor = mColourText;
				GUI.skin.toggle.onHover.textColor = mColourText;
				GUI.skin.toggle.onNormal.background = mListHover;
				GUI.skin.toggle.onHover.background = mListHover;
				GUI.skin.toggle.onActive.background = mListHover;
				break;
		}

		//Draw BG
		GUI.DrawTexture(mRectBG, mBG);

		//Draw list
		Rect ScrollView = mRectBGFrame;
		// The frame texture is drawn 1% of screen height taller than the list area, half above and
		// half below: on a 768-high screen y moves up 3.84 and height grows 7.68.
		float fOffset = 0.01f * Screen.height;
		ScrollView.y -= fOffset / 2.0f;
		ScrollView.height += fOffset;
		GUI.DrawTexture(ScrollView, mBGFrame);

		//Frame Title
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		Globals.DrawTextWithShadow(mRectBGTitle, m_LocaleText.getString(26));
	
		//Create scrollview
		Rect tScrollView = mRectBGFrame;
		// Content height is one row per player, so the view only scrolls once the rows outgrow the
		// frame.
		tScrollView.height = (m_Players.Count) * mRectOptionFrame.height;
		v_ScrollPos = GUI.BeginScrollView(mRectBGFrame, v_ScrollPos, tScrollView);
        
        //Place toggles inside
		tScrollView.height = mRectOptionFrame.height;
		tScrollView.width = mRectOptionFrame.width;
		
        // Rows are drawn only in the list view; while a dialog is open the list area stays empty.
        if (m_State == VIEW)
        {
            for (int i = 0; i < m_Players.Count; i++)
            {
                // Rows start at the frame's y because the content rect was built from the frame
                // rect.
                tScrollView.y = mRectBGFrame.y + (i * mRectOptionFrame.height);
                bool bIsSelected = GUI.Toggle(Globals.AddToRect(tScrollView, 25, 0), i == m_Selected, (string)m_Players[i]);
                // The selected row's toggle returns true every frame, so the beep plays only when
                // the picked index differs from m_Selected.
                if (bIsSelected && m_Ready && m_State == VIEW)
                {
                    //If new selection chosen, play a beep
                    if (i != m_Selected)
                        m_Manager.PlayBeep();
                    m_Selected = i;
                }
            }
        }
		GUI.EndScrollView();
		//End scroll view
		
		switch (m_State)
		{
			// Option buttons get normal hover feedback only in the list view.
			case VIEW:
				NormalGUIColours();
				break;
			case RENAME:
				DisabledGUIColours();
			
				// Clearing m_LastSelection in every dialog leaves only the open dialog's button
				// drawn pressed, through the state checks in the option loop below.
				m_LastSelection = DEFAULT_SELECTION;
				GUI.DrawTexture(mRectBGFrame2, mBGFrame2);
				Globals.DrawTextWithShadow(mRectBGText, m_LocaleText.getString(59));

				GUI.SetNextControlName(Values.NameFieldName());
				// The name field takes at most 14 characters and is focused every frame so typing
				// always goes to it.
				textbox_text = GUI.TextArea(mRectTextArea, textbox_text, 14);
				GUI.FocusControl(Values.NameFieldName());
				
				// A return typed into the text area confirms the dialog; it is taken out of the
				// name below.
				bool bispecialreturndown = textbox_text.Contains(Values.ReturnChar());
				if (GUI.Button(mRectOKButton, m_LocaleText.getString(6)) || bispecialreturndown)
				{
					if (m_Ready)
					{
						if (bispecialreturndown)
						{
							textbox_text = textbox_text.Replace(Values.ReturnChar(), string.Empty);
						}
						
						m_Manager.PlayBeep();
						// As for a new player, an empty name or one that another player has keeps
						// the dialog open.
						bool bNameTaken = textbox_text == string.Empty;
						// The loop skips the row being renamed, so keeping the name or changing
						// only its case passes, while a case-insensitive match with another player
						// blocks it: renaming Bob to bob passes, but Bob to ANN fails when Ann
						// exists.
						for (int i = 0; i < m_Players.Count; i++)
						{
							if (i != m_Selected && ((string)m_Players[i]).ToLower() == textbox_text.ToLower())
								bNameTaken = true;
						}
						// MoveProgress reads the old name from the list, so it runs before that
						// entry is overwritten; the renamed player also becomes the current one.
						if (!bNameTaken)
						{
							// Only the in-memory list changes here; the rename is written to
							// PlayerPrefs when a player is picked. The saved progress moves to the
							// new name at once, as a delete removes it at once.
							MoveProgress((string)m_Players[m_Selected], textbox_text);
							m_Players[m_Selected] = textbox_text;
							m_CurrentPlayer = textbox_text;
							m_State = VIEW;
						}
					}
				}			
				// Cancel leaves the list unchanged and returns to the list view.
				if (GUI.Button(mRectCancelButton, m_LocaleText.getString(58)) && m_Ready)
				{
					m_Manager.PlayBeep();
					m_State = VIEW;
				}
				break;
			case NEW:
				DisabledGUIColours();
			
				m_LastSelection = DEFAULT_SELECTION;
                // The list holds at most six players: at six or more the dialog shows only a
                // message and an OK button back to the list.
                if (m_Players.Count >= 6)
                {
					GUI.DrawTexture(mRectBGFrame2, mBGFrame2);
					Globals.DrawTextWithShadow(mRectBGText, m_LocaleText.getString(70));				
		            if (GUI.Button(mRectNoButton, m_LocaleText.getString(6)) && m_Ready)
		            {
		                m_Manager.PlayBeep();
		                m_State = VIEW;
		            }
                }
                else
                {				
					GUI.DrawTexture(mRectBGFrame2, mBGFrame2);
					Globals.DrawTextWithShadow(mRectBGText, m_LocaleText.getString(34));
				
					GUI.SetNextControlName(Values.NameFieldName());
					// Same 14-character limit and focus handling as the rename dialog.
					textbox_text = GUI.TextArea(mRectTextArea, textbox_text, 14);
					GUI.FocusControl(Values.NameFieldName());
					
					bool bispecialreturnnew = textbox_text.Contains(Values.ReturnChar());
					if (GUI.Button(mRectOKButton, m_LocaleText.getString(6)) || bispecialreturnnew)
					{
						if (m_Ready)
						{
							if (bispecialreturnnew)
							{
								textbox_text = textbox_text.Replace(Values.ReturnChar(), string.Empty);
							}
							
							m_Manager.PlayBeep();
							bool bNameExists = false;
							foreach(string playerName in m_Players)
							{
								// Names must be unique without regard to case; a clash, or an empty
								// name, keeps the dialog open.
								if (playerName.ToLower() == textbox_text.ToLower())
								{
									bNameExists = true;
									m_Manager.PlayBeep();
									break;
								}
							}
							
							// An accepted name is appended, made current and selected so the list
							// highlights it; it reaches PlayerPrefs only when the choice is
							// confirmed.
							if (!bNameExists && textbox_text != string.Empty)
							{
								m_Players.Add(textbox_text);
								m_CurrentPlayer = textbox_text;
                                m_Selected = m_Players.Count - 1;
								m_State = VIEW;
							}
						}
					}			
					if (GUI.Button(mRectCancelButton, m_LocaleText.getString(58)) && m_Ready)
					{
						m_Manager.PlayBeep();
						m_State = VIEW;
					}
                }
				break;	
			case SELECT:
				DisabledGUIColours();
			
				m_LastSelection = DEFAULT_SELECTION;
				// With no row selected the delete dialog closes at once and returns to the list.
				if (m_Selected != DEFAULT_SELECTION)
				{
                    // The only remaining player cannot be deleted: a message is shown and OK
                    // returns to the list with row 0 selected.
                    if (m_Players.Count == 1)
                    {
                        GUI.DrawTexture(mRectBGFrame2, mBGFrame2);
		                Globals.DrawTextWithShadow(mRectBGText, m_LocaleText.getString(48));
		                if (GUI.Button(mRectNoButton, m_LocaleText.getString(6)) && m_Ready)
		                {
		                    m_Manager.PlayBeep();
		                    m_Selected = 0;
		                    m_State = VIEW;
		                }
                    }
                    else
                    {

						GUI.DrawTexture(mRectBGFrame2, mBGFrame2);
						Globals.DrawTextWithShadow(mRectBGText, m_LocaleText.getString(31));
		                    
		                if (GUI.Button(mRectOKButton, m_LocaleText.getString(6)) && m_Ready)
		                {
		                    string player = (string)m_Players[m_Selected];
                            
		                    // Deletes the same per-player keys MoveProgress moves: both game
		                    // states, plus best time and completed for levels 1 to 99.
		                    PlayerPrefs.DeleteKey(player + Values.SolitaireStateKeySuffix());
		                    PlayerPrefs.DeleteKey(player + Values.StacksStateKeySuffix());
		                    for (int i = 1; i < 100; i++)
		                    {
		                        PlayerPrefs.DeleteKey(player + Values.LevelKeyInfix() + i.ToString() + Values.BestTimeKeySuffix());
		                        PlayerPrefs.DeleteKey(player + Values.LevelKeyInfix() + i.ToString() + Values.CompletedKeySuffix());
		                    }
                            
		                    m_Manager.PlayBeep();
		                    // After removal the first row becomes selected; the shortened list is
		                    // written only when the choice is confirmed.
		                    m_Players.RemoveAt(m_Selected);
		                    m_Selected = 0;
		                    m_State = VIEW;
		                }
		                if (GUI.Button(mRectCancelButton, m_LocaleText.getString(58)) && m_Ready)
		                {
		                    m_Manager.PlayBeep();
		                    m_State = VIEW;
		                }
                    }
				}
				else
				{
					m_State = VIEW;
				}
				
				break;
		}
		
        // Draws the four option buttons labelled by locale strings 27 to 30. A button shows
        // pressed when it was last pressed or its dialog is open (0 new, 1 delete, 2 rename).
        // Presses act only in the list view once ready.
        for (int i = 0; i < 4; i++)
        {
			if (GUI.Toggle(m_OptionRects[i], ((i == m_LastSelection)
									|| ((i == 0) && (m_State == NEW))
									|| ((i == 1) && (m_State == SELECT))
									|| ((i == 2) && (m_State == RENAME))), m_LocaleText.getString(27 + i)) && m_Ready && m_State == VIEW)
            {
                m_LastSelection = i;
                m_Manager.PlayClick();
                switch (i)
                {
                    case 0:
					    // The new-player dialog starts with an empty field, the rename dialog with
					    // the selected name.
					    textbox_text = string.Empty;
					    m_State = NEW;
                        break;
                    case 1:
                        m_State = SELECT;
                        break;
                    case 2:
                        if (m_Selected != DEFAULT_SELECTION)
                        {
							textbox_text = (string)m_Players[m_Selected];
							m_State = RENAME;
                        }
                        else
                        {
                            // Nothing to rename: the button is let go, or it would stay pressed
                            // and open the dialog on the next row picked.
                            m_LastSelection = DEFAULT_SELECTION;
                        }
                        break;
                    // Confirms the choice: the selected row becomes the current player, falling
                    // back to locale string 35 when there is neither a selection nor a stored
                    // name.
                    case 3:
                        if (m_Selected != DEFAULT_SELECTION)
                        {
                            m_CurrentPlayer = (string)m_Players[m_Selected];
                        }
                        if (m_CurrentPlayer == string.Empty)
                        {
                            m_CurrentPlayer = m_LocaleText.getString(35);
                        }
                        PlayerPrefs.SetString(Values.CurrentPlayerKey(), m_CurrentPlayer);
                        //store Players list
                        int j = 0;
                        // Writes names under PlayerListKey + 0 to n - 1 and an empty entry at n,
                        // the end marker Setup reads up to: with three players keys 0, 1 and 2
                        // hold names and key 3 is empty. Setup never reads past that marker.
                        for (; j < m_Players.Count; j++)
                            PlayerPrefs.SetString(Values.PlayerListKey() + j, (string)m_Players[j]);
						PlayerPrefs.SetString(Values.PlayerListKey() + j, string.Empty);
                        
                        // The skin's toggle styles are restored before leaving, and m_Ready is
                        // cleared so no further press is taken while the menus switch.
                        NormalGUIColours();
                        m_Manager.ShowMainMenu();
                        m_Ready = false;
                        break;
                }
            }
        }
        
		// The fade handler is polled once per OnGUI call until it returns true, and its result
		// becomes m_Ready.
		if (!m_Ready)
			m_Ready = m_Manager.FadeHandler();
	}
	
	/// <summary>
	/// Called every frame to do calculations specific to this object
	/// </summary>
	void Update()
	{
	}
}
