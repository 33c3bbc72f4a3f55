using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The stacking game: the 28 dominoes of a double-six set lie shuffled in a row, and the player
/// builds them into seven stacks. A stack is complete with a double at the bottom and three more
/// dominoes carrying its number; the game is won when all seven are complete.
/// </summary>
public class BuccaneerGame : MonoBehaviour {
	
	const Int32 eST_NEW = 1;
	const Int32 eST_PLAYING = 0;
	const Int32 eST_SHOW_MESSAGE_BOX = 3;
	const Int32 eST_FINISHED = 4;
	
	const Int32 cMAX_PIECES = 28;
	const Int32 cSTACKS = 7;
	const Int32 cHIGHSCORE_ROWS = 10;
	
	// Layout in pixels from the top left of a 1024x768 screen, centred across its width
	const Int32 cROW_LENGTH = 14;
	const Single cROW_TOP = 610f;
	const Single cROW_STEP_X = 70f;
	const Single cROW_STEP_Y = 50f;
	const Single cSTACK_Y = 330f;
	const Single cSTACK_STEP_X = 120f;
	
	public GameObject prefabDomino;
	public GameObject prefabStack;
	public GameObject prefabInGameMessageBox2Choices;
	public GameObject prefabFireworks;
	public Texture2D mMenusCommonBackgroundPaint;
	
	public Rect rectInGameMenu;
	public Rect rectButtonNew;
	public Rect rectButtonMenu;
	public Color textColorDefault;
	public Color textColorPicked;
	
	public GameObject prefab_basic_menu_ui;
	public GameObject prefab_basic_popup_ui;
	
	public Single mPlayerStartTime;
	public Single mMenuPopUpTime;
	public Single overlayTimer;
	
	/// <summary>The domino picked up and not yet put down, or null.</summary>
	public GameObject PendingMove;
	
	Int32[] mMessageBoxButtons = new Int32[2] { Menus.L_YES, Menus.L_NO };
	
	LocaleHandler mLocale;
	Menus menus;
	GameObject mFireworks;
	
	// Message Box
	GameObject mMessageBoxGO;
	MessageBox mMessageBox;
	Int32 mMessageBoxWhat;
	
	GameObject[] mDominoes;
	GameObject[] mRow;
	DominoStack[] mStacks;
	List<Move> mMoves = new List<Move>();
	
	// Where the pending domino came from: a row slot, or a stack when mPendingStack is set
	Int32 mPendingSlot = -1;
	DominoStack mPendingStack;
	Boolean mSnapBack;
	
	Int32 mGameState;
	Boolean mPlayerShowClock;
	Boolean mDidCleanupStart;
	
	GameObject mMenuPanel;
	GameObject mHelpPanel;
	MenuUI mMenuUI;
	HelpUI mHelps;
	
	class Move {
		public GameObject mDomino;
		public Int32 mFromSlot;
		public DominoStack mFromStack;
		public DominoStack mToStack;
	}
	
	// The stacks are made on Instantiate, so that their own Start (which clears the clamp flag)
	// has run before the first deal re-adds a saved game to them.
	void Awake() {
		mStacks = new DominoStack[cSTACKS];
		for (Int32 s = 0; s < cSTACKS; s++) {
			GameObject lStackGO = (GameObject)Instantiate(prefabStack);
			lStackGO.name = "Stack" + s;
			lStackGO.transform.position = ScreenToWorld(Screen.width / 2f + (s - cSTACKS / 2) * cSTACK_STEP_X, cSTACK_Y);
			mStacks[s] = lStackGO.GetComponent<DominoStack>();
			mStacks[s].Setup();
			mStacks[s].UpdateCounter();
		}
	}
	
	void Start () {
		rectInGameMenu = ScaleRect(rectInGameMenu);
		rectButtonNew = ScaleRect(rectButtonNew);
		rectButtonMenu = ScaleRect(rectButtonMenu);
		mPlayerShowClock = PlayerPrefs.GetInt(SolitaireGame.PLAYER_SHOW_CLOCK) == 1;
		mGameState = eST_NEW;
		
		// prefab_basic_menu_ui
		mMenuPanel = (GameObject)Instantiate(prefab_basic_menu_ui);
		mMenuPanel.transform.parent = UIPanelManager.instance.transform;
	    mMenuPanel.name = mMenuPanel.name.Replace("(Clone)", string.Empty);
		UIPanelManager.instance.AddChild(mMenuPanel);
		
		mMenuUI = mMenuPanel.transform.FindChild("Anchor_6_TL").gameObject.GetComponent<MenuUI>();
		mMenuUI.clockLabel.gameObject.active = mPlayerShowClock;
		
		// prefab_basic_popup_ui
		mHelpPanel = (GameObject)Instantiate(prefab_basic_popup_ui);
		mHelpPanel.transform.parent = UIPanelManager.instance.transform;
	    mHelpPanel.name = mHelpPanel.name.Replace("(Clone)", string.Empty);
		UIPanelManager.instance.AddChild(mHelpPanel);
		mHelps = mHelpPanel.transform.FindChild("Anchor_5_BC").gameObject.GetComponent<HelpUI>();
	}
	
	/// <summary>The rect is given in screen fractions with x and y as its centre.</summary>
	private Rect ScaleRect(Rect r) {
		var ww = (Int32)(r.width * Screen.width);
		var wh = (Int32)(r.height * Screen.height);
		return new Rect(r.x * Screen.width - ww / 2, r.y * Screen.height - wh / 2, ww, wh);
	}
	
	/// <summary>A world position from a screen pixel with the origin at the top left.</summary>
	Vector3 ScreenToWorld(Single x, Single y) {
		Vector3 lPos = Camera.main.ScreenToWorldPoint(new Vector3(x, Screen.height - y, 0f));
		lPos.z = 0f;
		return lPos;
	}
	
	Vector3 RowPosition(Int32 slot) {
		return ScreenToWorld(Screen.width / 2f + (slot % cROW_LENGTH - (cROW_LENGTH - 1) / 2f) * cROW_STEP_X, cROW_TOP + (slot / cROW_LENGTH) * cROW_STEP_Y);
	}
	
	public void Setup(Menus ms) {
		menus = ms;
		mLocale = ms.GetLocale();
	}
	
	/// <summary>Deals a new game, or rebuilds the saved one of this player.</summary>
	void Setup() {
		DestroyFireworks();
		DestroyDominoes();
		mMoves.Clear();
		PendingMove = null;
		mSnapBack = false;
		
		mDominoes = new GameObject[cMAX_PIECES];
		mRow = new GameObject[cMAX_PIECES];
		for (Int32 p = 0; p < cMAX_PIECES; p++) {
			GameObject lDomino = (GameObject)Instantiate(prefabDomino);
			PackedSprite lAnim = lDomino.GetComponent<PackedSprite>();
			lAnim.PlayAnim(p);
			lAnim.SetColor(textColorDefault);
			lDomino.name = lAnim.GetCurAnim().mName;
			mDominoes[p] = lDomino;
		}
		
		overlayTimer = 0f;
		mPlayerStartTime = Time.time;
		String lSaveState = PlayerPrefs.GetString(GetSaveKey());
		if (lSaveState.Length == 0 || !LoadState(lSaveState)) {
			// Shuffles the set into the row
			List<GameObject> lLeft = new List<GameObject>(mDominoes);
			for (Int32 i = 0; i < cMAX_PIECES; i++) {
				Int32 lPick = UnityEngine.Random.Range(0, lLeft.Count);
				PutInRow(lLeft[lPick], i);
				lLeft.RemoveAt(lPick);
			}
		}
		mGameState = eST_PLAYING;
		Menus.mGUIComplete = false;
	}
	
	void DestroyDominoes() {
		foreach (DominoStack lStack in mStacks) {
			while (lStack.GetNumDominoes() > 0) {
				lStack.Remove();
			}
		}
		if (mDominoes != null) {
			foreach (GameObject lDomino in mDominoes) {
				GameObject.Destroy(lDomino);
			}
		}
	}
	
	GameObject FindDomino(String name) {
		return Array.Find(mDominoes, d => d.name == name);
	}
	
	void PutInRow(GameObject domino, Int32 slot) {
		domino.transform.parent = null;
		domino.transform.position = RowPosition(slot);
		mRow[slot] = domino;
	}
	
	String GetSaveKey() {
		return PlayerPrefs.GetString(Globals.NICKNAME_1) + Values.StacksStateKeySuffix();
	}
	
	void DestroyCurrentState() {
		PlayerPrefs.DeleteKey(GetSaveKey());
	}
	
	void OnApplicationQuit() {
		SaveCurrentState();
	}
	
	public void SaveCurrentState() {
		// A finished game keeps no saved entry, so the next visit deals a new game.
		if (mGameState == eST_FINISHED || Menus.mGUIComplete) {
			DestroyCurrentState();
			return;
		}
		if (mGameState == eST_NEW || mRow == null) {
			return;
		}
		// A held domino goes back first, so the saved state holds all 28.
		DoSnapBack();
		// Elapsed seconds are stored; LoadState turns them back into a start time.
		String lJsonState = "{\"tm\":" + GetGameTime().ToString(CultureInfo.InvariantCulture) + ",\"row\":[";
		for (Int32 i = 0; i < cMAX_PIECES; i++) {
			lJsonState += (i > 0 ? "," : "") + "\"" + (mRow[i] != null ? mRow[i].name : "") + "\"";
		}
		lJsonState += "],\"stacks\":[";
		for (Int32 s = 0; s < cSTACKS; s++) {
			lJsonState += (s > 0 ? "," : "") + mStacks[s].ToJson();
		}
		lJsonState += "]}";
		PlayerPrefs.SetString(GetSaveKey(), lJsonState);
	}
	
	/// <summary>
	/// Puts the dominoes back in their row slots and re-adds the stacks in order. False when the
	/// state cannot be read, and a new game is dealt instead.
	/// </summary>
	Boolean LoadState(String state) {
		Hashtable lHash = MiniJSON.JsonDecode(state) as Hashtable;
		if (lHash == null || !(lHash["row"] is ArrayList) || !(lHash["stacks"] is ArrayList)) {
			return false;
		}
		ArrayList lRow = (ArrayList)lHash["row"];
		for (Int32 i = 0; i < lRow.Count && i < cMAX_PIECES; i++) {
			GameObject lDomino = FindDomino((String)lRow[i]);
			if (lDomino != null) {
				PutInRow(lDomino, i);
			}
		}
		ArrayList lStacks = (ArrayList)lHash["stacks"];
		for (Int32 s = 0; s < lStacks.Count && s < cSTACKS; s++) {
			foreach (object lName in (ArrayList)lStacks[s]) {
				mStacks[s].Add(FindDomino((String)lName));
			}
		}
		mPlayerStartTime = Time.time - (Single)(double)lHash["tm"];
		return true;
	}
	
	Single GetGameTime() {
		return Time.time - mPlayerStartTime - overlayTimer;
	}
	
	void SaveHighscore() {
		// The default tables are written once, before the first row is added.
		Highscores.WriteDefaultTables(mLocale);
		Int32 lTime = (Int32)GetGameTime();
		for (Int32 i = 0; i < cHIGHSCORE_ROWS; i++) {
			if (lTime < PlayerPrefs.GetInt(StaticStrings.KEY_STINGRAYS_TIME + i)) {
				for (Int32 j = cHIGHSCORE_ROWS - 1; j > i; j--) {
					PlayerPrefs.SetString(StaticStrings.KEY_STINGRAYS_PLAYER + j, PlayerPrefs.GetString(StaticStrings.KEY_STINGRAYS_PLAYER + (j - 1)));
					PlayerPrefs.SetInt(StaticStrings.KEY_STINGRAYS_TIME + j, PlayerPrefs.GetInt(StaticStrings.KEY_STINGRAYS_TIME + (j - 1)));
				}
				PlayerPrefs.SetString(StaticStrings.KEY_STINGRAYS_PLAYER + i, PlayerPrefs.GetString(Globals.NICKNAME_1));
				PlayerPrefs.SetInt(StaticStrings.KEY_STINGRAYS_TIME + i, lTime);
				return;
			}
		}
	}
	
	void CheckGameComplete() {
		foreach (DominoStack lStack in mStacks) {
			if (!lStack.IsComplete()) {
				return;
			}
		}
		DoGameComplete();
	}
	
	void DoGameComplete() {
		if(this.mMenuUI.MenuUp){
			this.mMenuUI.ButtonMenu();
		}
		this.menus.PlayApplause();
		mFireworks = (GameObject)Instantiate(prefabFireworks);
		SaveHighscore();
		mGameState = eST_FINISHED;
		Menus.mGUIComplete = true;
		DestroyCurrentState();
	}
	
	Boolean Hit(GameObject go, Vector3 pos) {
		PackedSprite lSprite = go.GetComponent<PackedSprite>();
		return Mathf.Abs(pos.x - go.transform.position.x) < lSprite.width / 2f
			&& Mathf.Abs(pos.y - go.transform.position.y) < lSprite.height / 2f;
	}
	
	/// <summary>
	/// A click picks up a row domino or a stack's top, puts a held domino on the stack clicked,
	/// and sends it back when it lands anywhere else.
	/// </summary>
	void UpdateNormal() {
		if (mHelps.showing || !Input.GetMouseButtonUp(0)) {
			return;
		}
		Vector3 lMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		DominoStack lStack = null;
		foreach (DominoStack lEach in mStacks) {
			if (Hit(lEach.gameObject, lMousePos)) {
				lStack = lEach;
				break;
			}
		}
		
		if (PendingMove != null) {
			if (lStack == null || lStack == mPendingStack) {
				SnapBack();
				return;
			}
			mMoves.Add(new Move { mDomino = PendingMove, mFromSlot = mPendingSlot, mFromStack = mPendingStack, mToStack = lStack });
			PendingMove.GetComponent<PackedSprite>().SetColor(textColorDefault);
			lStack.Add(PendingMove);
			PendingMove = null;
			menus.PlayClick();
			CheckGameComplete();
		} else if (lStack != null) {
			if (lStack.GetTop() != null) {
				PickUp(lStack.GetTop(), -1, lStack);
				lStack.Remove();
			}
		} else {
			for (Int32 i = 0; i < cMAX_PIECES; i++) {
				if (mRow[i] != null && Hit(mRow[i], lMousePos)) {
					PickUp(mRow[i], i, null);
					mRow[i] = null;
					break;
				}
			}
		}
	}
	
	void PickUp(GameObject domino, Int32 slot, DominoStack stack) {
		PendingMove = domino;
		mPendingSlot = slot;
		mPendingStack = stack;
		domino.GetComponent<PackedSprite>().SetColor(textColorPicked);
		menus.PlayClick();
	}
	
	/// <summary>Sends the held domino back; Update finishes it with DoSnapBack.</summary>
	public void SnapBack() {
		if (PendingMove != null) {
			mSnapBack = true;
			menus.PlayBeep();
		}
	}
	
	/// <summary>Puts the held domino back where it was picked up, at once.</summary>
	public void DoSnapBack() {
		mSnapBack = false;
		if (PendingMove == null) {
			return;
		}
		PendingMove.GetComponent<PackedSprite>().SetColor(textColorDefault);
		if (mPendingStack != null) {
			mPendingStack.Add(PendingMove);
		} else {
			PutInRow(PendingMove, mPendingSlot);
		}
		PendingMove = null;
		mPendingStack = null;
		mPendingSlot = -1;
	}
	
	void Update() { 
		switch (mGameState) {
			case (eST_NEW) :
				Setup();
				break;
			case (eST_PLAYING) :
				if (mSnapBack) {
					DoSnapBack();
				}
				UpdateNormal();
				LogicTime();
				break;
		}
	}
	
	void LogicTime() {
		if (mPlayerShowClock) {			
			float lElapsedTime = GetGameTime();
			string lTimeStr = mLocale.getString(41) + String.Format("{0:00}", (int) (lElapsedTime / 60)) + ":" + String.Format("{0:00}", (int) (lElapsedTime % 60));
			if(mMenuUI.clockLabel.Text != lTimeStr) {
				mMenuUI.clockLabel.Text = lTimeStr;
			}
		}
	}
	
	void DestroyFireworks() {
		if (mFireworks != null) {
			GameObject.Destroy(mFireworks);
			mFireworks = null;
		}
	}
	
	void OnDisable() {
		if (mMenuPanel != null) {
			UIPanelManager.instance.RemoveChild(mMenuPanel);
		}
		mMenuUI = null;
		GameObject.Destroy(mMenuPanel);
		mMenuPanel = null;
		// help ui
		if (mHelpPanel != null) {
			UIPanelManager.instance.RemoveChild(mHelpPanel);
		}
		mHelps = null;
		GameObject.Destroy(mHelpPanel);
		mHelpPanel = null;
		DestroyFireworks();
		DestroyDominoes();
		foreach (DominoStack lStack in mStacks) {
			GameObject.Destroy(lStack.gameObject);
		}
	}
	
	void CleanupMessageBox() {
		if (mMessageBoxGO != null) {
			GameObject.Destroy(mMessageBoxGO);
		}
		mMessageBoxGO = null;
		menus.PlayBeep();
	}
	
	void ShowMessageBox(Int32 what) {
		mMenuPopUpTime = Time.time;
		mGameState = eST_SHOW_MESSAGE_BOX;
		if (mMessageBoxGO != null) {
			GameObject.Destroy(mMessageBoxGO);
		}
		menus.PlayClick();
		mMessageBoxGO = (GameObject)Instantiate(prefabInGameMessageBox2Choices);
		mMessageBox = mMessageBoxGO.GetComponent<MessageBox>();
		mMessageBox.Setup(menus, Menus.IM_RETURN_TO_GAME, mMessageBoxButtons);
		mMessageBoxWhat = what;
		Menus.mGUIMessageBoxActive = true;
	}
	
	void AdjustGameTime() {
		// Time spent in the message box is not counted.
		mPlayerStartTime = mPlayerStartTime + (Time.time - mMenuPopUpTime);
	}
	
	public void ButtonMenu() {
		SaveCurrentState();
		mMenuPopUpTime = Time.time;
	}
	
	/// <summary>Takes back the last move: its domino leaves the stack for where it came from.</summary>
	public void ButtonUndo() {
		if (mGameState != eST_PLAYING) {
			return;
		}
		DoSnapBack();
		if (mMoves.Count == 0) {
			return;
		}
		Move lMove = mMoves[mMoves.Count - 1];
		mMoves.RemoveAt(mMoves.Count - 1);
		lMove.mToStack.Remove();
		if (lMove.mFromStack != null) {
			lMove.mFromStack.Add(lMove.mDomino);
		} else {
			PutInRow(lMove.mDomino, lMove.mFromSlot);
		}
		menus.PlayClick();
	}
	
	void OnGUI() {
		GUI.skin = this.menus.GetGUISkin();
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.button.font = GUI.skin.customStyles[2].font;
		switch (mGameState) {
			case (eST_FINISHED) :
				GUI.DrawTexture(rectInGameMenu, mMenusCommonBackgroundPaint);
				// The buttons are ignored until the fade started by FadeHandler has reported done.
				if (GUI.Button(rectButtonNew, mLocale.getString(Menus.L_GAME_NEW)) && mDidCleanupStart) {
					menus.PlayClick();
					mGameState = eST_NEW;
					Menus.mGUIComplete = false;
				}
				if (GUI.Button(rectButtonMenu, mLocale.getString(44)) && mDidCleanupStart) {
					ButtonExit();
				}
				break;
			case (eST_SHOW_MESSAGE_BOX) :
				Int32 lMessageBoxResult = mMessageBox.MessageBoxGui();
				switch (lMessageBoxResult) {
					case (Menus.L_YES) :
						mGameState = eST_PLAYING;
						menus.PlayBeep();
						Menus.mGUIMessageBoxActive = false;
						switch (mMessageBoxWhat) {
							case (Menus.L_GAME_NEW) :
								// The saved game is deleted so that Setup deals a new one.
								DestroyCurrentState();
								CleanupMessageBox();
								mGameState = eST_NEW;
								break;
							case (Menus.L_GAME_EXIT) :
								CleanupMessageBox();
								menus.ShowMainMenu();
								mDidCleanupStart = false;
								break;
						}
						break;
					case (Menus.L_NO) :
						CleanupMessageBox();
						AdjustGameTime();
						mGameState = eST_PLAYING;
						Menus.mGUIMessageBoxActive = false;
						// Declining over a finished game goes back to the finished screen.
						if (Menus.mGUIComplete) {
							mGameState = eST_FINISHED;
						}
						break;
				}
				break;
			default :
				if (!mDidCleanupStart) {
					mDidCleanupStart = this.menus.FadeHandler();
				}
				break;
		}
	}
	
	public void ButtonNew() {
		ShowMessageBox(Menus.L_GAME_NEW);
	}

	/// <summary>Moves on to the next tile set; each stack picks its score sprite again.</summary>
	public void ButtonTileset() {
		Config.m_TileSet = (Config.TILE_SET)(((Int32)Config.m_TileSet + 1) % 4);
		foreach (DominoStack lStack in mStacks) {
			// The other sets' sprites are left showing no score.
			foreach (GameObject lSet in new GameObject[] { lStack.m_AbyssDominoSet, lStack.m_ExtinctionDominoSet, lStack.m_GrimDominoSet, lStack.m_NinetiesDominoSet }) {
				lSet.GetComponent<PackedSprite>().PlayAnim(Values.NoScoreAnimation());
			}
			lStack.Setup();
			lStack.UpdateCounter();
		}
	}
	
	public void ButtonExit() {
		SaveCurrentState();
		ShowMessageBox(Menus.L_GAME_EXIT);
	}
}
