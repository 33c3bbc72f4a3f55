/*
 * Runs one domino-solitaire board: a level text file marks which cells of a 12 by 9 grid are
 * playable, a seeded shuffle of the 28 dominoes is laid over those cells, and the player joins
 * adjacent cells with hinges until every domino is placed. Update drives a small state machine. In
 * eST_NEW it calls Setup, which builds the side index of dominoes, loads the level, retries
 * ConstructPuzzle with fresh seeds until it fits, then creates board tiles and borders. In
 * eST_PLAYING it handles dragging hinges, typed codes and the clock, while OnGUI draws the
 * finished screen, the in-game menu and yes/no boxes and acts on their results. Progress goes into
 * PlayerPrefs as a small JSON string holding elapsed time, level, seed and hinges, so a reload
 * rebuilds the same layout from the seed before the hinges are put back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class SolitaireGame : MonoBehaviour {
	
	#region Fields
	/// <summary>
	/// Side indices used as the loop variable i in ConstructBorders; index i also selects
	/// mBorderCheckX/Y, gameObjectBorder and the corner prefabs.
	/// </summary>
	const Byte cST_RIGHT = 0;
	const Byte cST_LEFT = 1;
	const Byte cST_TOP = 2;
	const Byte cST_BOTTOM = 3;
	
	
	/// <summary>
	/// Cell codes in mMap: cT_SOLID is outside the board and cT_EMPTY is playable but not yet given
	/// a dot value. After ConstructPuzzle, playable cells hold a dot value from 0 to 6 instead.
	/// </summary>
	const Byte cT_SOLID	= 8;
	const Byte cT_EMPTY	= 7;
	
	/// <summary>
	/// Hinge orientation codes passed to Hinge.SetHingeType.
	/// </summary>
	const Int32 eST_NULL = 3;
	const Int32 eST_HINGE_V = 1;
	const Int32 eST_HINGE_H = 2;
	
	/// <summary>
	/// Game states held in mGameState; Update and OnGUI both switch on them.
	/// </summary>
	const Int32 eST_NEW = 1;
	const Int32 eST_PLAYING = 0;
	const Int32 eST_INGAME_MENU = 2;
	const Int32 eST_SHOW_MESSAGE_BOX = 3;
	const Int32 eST_FINISHED = 4;
	
	/// <summary>
	/// Levels are counted from zero, so moving past level 49 wraps back to 0 in OnGUI.
	/// </summary>
	public const Int32 MAX_LEVELS = 50;
	
	#region Public Defined in Editor
	public AudioSource mSrcPickup, mSrcDrop, mSrcSlide, mSrcOk;
	
	// Hinge Borders
	public GameObject[] gameObjectBorder;
	public GameObject[] gameObjectBorderOuterCorner;
	
	// Border
	public GameObject[] gameObjectBorderInnerCorner;
	
	/// <summary>
	/// One prefab per tile set; Setup, ConstructTiles and ButtonTileset all key off
	/// Config.m_TileSet in the same four-way order.
	/// </summary>
	public GameObject prefabTile, prefabTileClassic, prefabTileClassic2, prefabTileClassic3;
	public GameObject prefabBoardTile, prefabBoardTileClassic, prefabBoardTileClassic2, prefabBoardTileClassic3;
	public GameObject prefabHinge;
	public GameObject prefabInGameMenu;
	public GameObject prefabInGameMessageBox2Choices;
	public GameObject prefabFireworks;
	
	// Background
	public GameObject gameBackgroundTexture;
	
	public Texture2D mMenusCommonBackground;
	public Texture2D mMenusCommonBackgroundPaint;
	public Texture2D mInGameMenuBackground;
	public Texture2D mMessageBoxBackgroundTop;
	public Texture2D mMessageBoxBackgroundBottom;
	
	/// <summary>
	/// Set in the editor as screen fractions, with x and y as the centre; Start turns most of them
	/// into pixel rects through ScaleRect.
	/// </summary>
	public Rect rectBackground;
	public Rect rectInGameMenu;
	public Rect rectMessageBox;
	public Rect rectMessageBoxTitle;
	public Rect rectButtonNext;
	public Rect rectButtonRestart;
	public Rect rectButtonMenu;
	public Rect rectDoubleSix;
	public Rect rectIndexList;
	public Rect rectTip;
	
	// Text
	public Color textColorDefault;
	public Color textColorDominoDone;
	
	public float defaultYAdjustment;
	#endregion
	
	#region Public Defined By Themes
	public GameObject prefab_basic_menu_ui;
	public GameObject prefab_basic_popup_ui;
	#endregion
	
	#region Public Defined by code
	public Int32 launchedFrom = -1; // Tile Manager -> Launch Game, NOT reset, or resume
	
	public Single globalTileScale = 1.0f;
	
	public Single mPlayerStartTime;
	public Single mMenuPopUpTime;
	#endregion
	
	#region Private Defined in Editor
	/// <summary>
	/// Neighbour offsets per side index: 0 is (0,-1), 1 is (+1,0), 2 is (0,+1), 3 is (-1,0).
	/// </summary>
	SByte[] mBorderCheckX = new SByte[4] { 0, 1, 0, -1 };
	SByte[] mBorderCheckY = new SByte[4] { -1, 0, 1, 0 };
	
	/// <summary>
	/// Column offsets into the row above a cell, read from position lIdxX + n in ConstructBorders.
	/// </summary>
	SByte[] mBorderTilesCheckX = new SByte[4] { -1, 1, 1, -1 };
	/// <summary>
	/// How many entries of mBorderTilesCheckX each side uses (2, 1, 0, 1), so side 0 reads entries
	/// 0 and 1, side 1 reads entry 2, side 2 none and side 3 entry 3.
	/// </summary>
	SByte[] mBorderTilesCheck = new SByte[4] { 2, 1, 0, 1 };
	
	Int32[] mInGameMenuButtons = new Int32[4] { Menus.L_RESUME, Menus.L_GAME_NEW, Menus.L_GAME_RESTART, Menus.L_GAME_EXIT};
	
	Int32[] mMessageBoxButtons = new Int32[2] { Menus.L_YES, Menus.L_NO };
	
	/// <summary>
	/// Child names searched for under the tile above. Instantiate adds "(Clone)" to copies, so
	/// these match border pieces created earlier in the same pass.
	/// </summary>
	String[] nBorderComponentName = new String[4] {
		"Right(Clone)",
		"Left(Clone)",
		"Bottom(Clone)",
		"Bottom(Clone)"
	};
	#endregion
	
	#region Private Defined in Code
	LocaleHandler mLocale;
	Menus menus;
	
	/// <summary>
	/// The 28 side-index domino objects in creation order p. Their names are two digits, smaller
	/// value first, and are matched against hinge dot pairs.
	/// </summary>
	ArrayList mInversedIndexList;
	/// <summary>
	/// A shuffled permutation of 0..27 indexing mInversedIndexList, which fixes the order dominoes
	/// are dealt onto the board.
	/// </summary>
	ArrayList mIndexList = new ArrayList();
	/// <summary>
	/// Placed hinges. A cell belongs to at most one of them, and no two share a dot pair.
	/// </summary>
	ArrayList mHinges;
	
	/// <summary>
	/// The hinge being dragged while the mouse button is held, or null; its To is (-1,-1) until a
	/// neighbouring cell is reached.
	/// </summary>
	GameObject mHingeSelect;
	Hinge mHingeSelectJS;
	
	GameObject mFireworks;
	GameObject mInGameMenuGO;
	InGameMenu mInGameMenu;
	
	// Message Box
	GameObject mMessageBoxGO;
	MessageBox mMessageBox;
	/// <summary>
	/// Which action the open yes/no box confirms, read when the player answers L_YES.
	/// </summary>
	Int32 mMessageBoxWhat;
	
	/// <summary>
	/// For each board cell, the side-index domino object dealt there; both cells of a domino point
	/// at the same object.
	/// </summary>
	GameObject[,] mTileList = new GameObject[SLOTS_X, SLOTS_Y];
	/// <summary>
	/// Board tile objects, null for solid cells. ValidMap relies on this null to reject clicks.
	/// </summary>
	GameObject[,] mTiles = new GameObject[SLOTS_X, SLOTS_Y];
	/// <summary>
	/// Cell codes or dot values, indexed [x, y].
	/// </summary>
	Byte[,] mMap = new Byte[SLOTS_X, SLOTS_Y];
	
	/// <summary>
	/// Its xMin and yMin are the world position of cell (0,0); cells step to lower x and lower y as
	/// their indices grow.
	/// </summary>
	Rect mGamePlayArea;
	/// <summary>
	/// Half the size of a side-index tile, used as the hit box when a release lands on the side
	/// index.
	/// </summary>
	Single mIndexOffsetX;
	Single mIndexOffsetY;
	/// <summary>
	/// Width and height of one board cell in world units, after globalTileScale.
	/// </summary>
	Single mPosOffsetX;
	Single mPosOffsetY;
	
	Int32 mGameState;
	/// <summary>
	/// Zero-based level index, also stored in the save state and PlayerPrefs.
	/// </summary>
	Int32 mPlayerLevel = 3;
	Boolean mPlayerShowClock;
	Boolean mDidCleanupStart;
	Boolean mReverseSort;
	
	/// <summary>
	/// Every board layout decision comes from this generator, so mRandSeed alone is enough to
	/// rebuild a layout.
	/// </summary>
	System.Random mRand;
	Int32 mRandSeed;
	
	GameObject mMenuPanel;
	GameObject mHelpPanel;
	MenuUI mMenuUI;
	HelpUI mHelps;
	
	/// <summary>
	/// True while Setup builds the board, so a nested call returns at once and OnGUI holds off the
	/// fade.
	/// </summary>
	Boolean mSetupTile;
	#endregion
		
	#region CONSTANTS
	// Layout
	const Int32 SLOTS_X = 12;
	/// <summary>
	/// With SLOTS_X this gives 108 cells; a level needs exactly 56 playable ones for 28 two-cell
	/// dominoes.
	/// </summary>
	const Int32 SLOTS_Y = 9;
	// Tiles
	const Int32 cACTUAL_MAX_PIECES = 28;
	const Single cFINAL_BLOCK_Z_OFFSET = 3.25f;
	#endregion
	#endregion
	
	// Start is called just before the first frame
	void Start () {
		// When launched for a given level, the continue button is hidden and the level comes from
		// launchedFrom. In that case the rects are not rescaled and the clock preference is not
		// read.
		if (launchedFrom != -1) {
			GameObject.Find("BtnContinue").active = false;
			mPlayerLevel = launchedFrom;
		} else {
			// Rects are rescaled only on this path, so a second scale would compound them.
			rectBackground = ScaleRect(rectBackground);
			
			rectInGameMenu = ScaleRect(rectInGameMenu);
			rectDoubleSix = ScaleRect(rectDoubleSix);
			
			rectMessageBox = ScaleRect(rectMessageBox);
			rectMessageBoxTitle = ScaleRect(rectMessageBoxTitle);
			rectButtonNext = ScaleRect(rectButtonNext);
			rectButtonRestart = ScaleRect(rectButtonRestart);
			rectButtonMenu = ScaleRect(rectButtonMenu);
			rectTip = ScaleRect(rectTip);
			
			mPlayerLevel = PlayerPrefs.GetInt(PREF_PLAYER_CURRENT_LEVEL);
			mPlayerShowClock = PlayerPrefs.GetInt(PLAYER_SHOW_CLOCK) == 1;
		}
		// Update sees eST_NEW on the next frame and calls Setup to build the board.
		mGameState = eST_NEW;
		
		// prefab_basic_menu_ui
		mMenuPanel = (GameObject)Instantiate(prefab_basic_menu_ui);
		mMenuPanel.transform.parent = UIPanelManager.instance.transform;
	    // Keeps the panel name free of the clone suffix that Instantiate adds.
	    mMenuPanel.name = mMenuPanel.name.Replace("(Clone)", string.Empty);
		UIPanelManager.instance.AddChild(mMenuPanel);
		
		// MenuUI and HelpUI live under fixed anchor children of the panels; UpdateNormal and
		// DoGameComplete use them later.
		mMenuUI = mMenuPanel.transform.FindChild("Anchor_6_TL").gameObject.GetComponent<MenuUI>();
		mMenuUI.clockLabel.gameObject.active = mPlayerShowClock;
		
		// prefab_basic_popup_ui
		mHelpPanel = (GameObject)Instantiate(prefab_basic_popup_ui);
		mHelpPanel.transform.parent = UIPanelManager.instance.transform;
	    mHelpPanel.name = mHelpPanel.name.Replace("(Clone)", string.Empty);
		UIPanelManager.instance.AddChild(mHelpPanel);
		mHelps = mHelpPanel.transform.FindChild("Anchor_5_BC").gameObject.GetComponent<HelpUI>();
	}
	
	/// <summary>
	/// Treats r.x and r.y as the centre and r.width and r.height as fractions of the screen. For
	/// example, (0.5, 0.5, 0.2, 0.1) on 1000x800 gives ww 200 and wh 80, so the result is (400,
	/// 360, 200, 80).
	/// </summary>
	private Rect ScaleRect(Rect r) {
		var ww = (Int32)(r.width * Screen.width);
		var wh = (Int32)(r.height * Screen.height);
		return new Rect(r.x * Screen.width - ww / 2, r.y * Screen.height - wh / 2, ww, wh);
	}
	
	#region Public Methods
	/// <summary>
	/// Must run before OnGUI, which reads menus and mLocale on every pass.
	/// </summary>
	public void Setup(Menus ms) {
		menus = ms;
		mLocale = ms.GetLocale();
	}
	
	/// <summary>
	/// Rebuilds the whole game: it resets old objects, creates the side index, loads the level and
	/// deals dominoes until a layout fits. It then makes tiles and borders and finally puts saved
	/// hinges back.
	/// </summary>
	void Setup() {
		// A nested call, such as from SwitchTileSet during a build, returns here.
		if (mSetupTile) {
			return;
		}
		String lSaveState = GetSaveState();
		// PlayerPrefs returns an empty string for a missing key, so no save state means a fresh
		// random seed.
		if (lSaveState.Length > 0) {
			// Restoring the saved seed before building the board makes ConstructIndexList and
			// ConstructPuzzle draw the same random numbers. They therefore rebuild the same
			// layout, and the saved hinges then fit onto it.
			LoadRandSeedFromSaveState(lSaveState);
		} else {
			mRandSeed = UnityEngine.Random.Range(0, Int32.MaxValue);
			mRand = new System.Random(mRandSeed);
		}
		
		mSetupTile = true;
		
		// Fireworks and the background decor are recreated on each setup so a new level starts
		// without them.
		DestroyFireworks();
		if (Menus.mDecor != null) {
			GameObject.Destroy(Menus.mDecor);
			Menus.mDecor = null;
		}
		Menus.mDecor = (GameObject)Instantiate(gameBackgroundTexture);
		
		// Dump the existing game
		if (mInversedIndexList != null) {
			// On the first call mInversedIndexList is null and this teardown is skipped.
			foreach (GameObject lGameObject in mInversedIndexList) {
				GameObject.Destroy(lGameObject);
			}
			IEnumerator lTiles = mTiles.GetEnumerator();
			while (lTiles.MoveNext()) {
				GameObject lGameObject = (GameObject)lTiles.Current;
				GameObject.Destroy(lGameObject);
			}
			
			foreach (GameObject lGameObject in mHinges) {
				GameObject.Destroy(lGameObject);
			}
			
			// Make sure we are empty
			mTileList 	= new GameObject[SLOTS_X, SLOTS_Y];
			// The arrays are replaced so no stale references or dot values from the previous board
			// remain.
			mTiles 		= new GameObject[SLOTS_X, SLOTS_Y];
			mMap 		= new Byte[SLOTS_X, SLOTS_Y];
		}
		mInversedIndexList = new ArrayList();
		mHinges = new ArrayList();

		
		// Builds the 28 side-index tiles in two blocks of 14, each block laid out as 7 rows of 2.
		for (Int32 p = 0; p < cACTUAL_MAX_PIECES; p ++) {
			GameObject lTilePrefab = prefabTile;
			switch (Config.m_TileSet) {
				case (Config.TILE_SET.ABYSS) : lTilePrefab = prefabTile;break;
				case (Config.TILE_SET.EXTINCTION) : lTilePrefab = prefabTileClassic;break;
				case (Config.TILE_SET.GRIM) : lTilePrefab = prefabTileClassic2;break;
				case (Config.TILE_SET.NINETIES) : lTilePrefab = prefabTileClassic3;break;
			}
			GameObject tile = (GameObject)Instantiate(lTilePrefab);
			// Even p is shifted left by one column width, so p and p+1 share a row.
			Single lStartX = (p & 0x01) != 0x01 ? (rectIndexList.width * 512.0f) : 0.0f;
			
			// Row from top 3 down to -3. For p = 5 this is 3 - 5/2 = 1; for p = 20 it is 3 -
			// (20-14)/2 = 0.
			Int32 lFloor = 3 - ((p <= 13) ? p : (p - 14)) / 2;
			Vector3 pos = tile.transform.position;
			pos.x = p >= 14 ? ((1 - rectIndexList.x) * 512) - lStartX : (-1 + rectIndexList.x + rectIndexList.width) * 512 - lStartX;
			pos.y = lFloor * rectIndexList.height * 384;
			tile.transform.position = pos;
			Globals.CutFloatDecimalsX(tile, 0.5f);
			PackedSprite anim = tile.GetComponent<PackedSprite>();
			anim.PlayAnim(p);
		    // The tile takes its animation name, which later code splits into two dot digits.
		    tile.name = anim.GetCurAnim().mName;
			mInversedIndexList.Add(tile);
		
			// When launched for a specific level, the side index is hidden but still built,
			// because ConstructPuzzle deals from it.
			if (launchedFrom != -1) {
				tile.active = false;
			}
		}
		
		GameObject lFirstTile = (GameObject)mInversedIndexList[0];
		PackedSprite lAnimFirstTile = lFirstTile.GetComponent<PackedSprite>();
		
		// The first tile stands in for all 28 when sizing the hit box.
		mIndexOffsetX = lAnimFirstTile.width * lFirstTile.transform.localScale.x / 2.0f;
		mIndexOffsetY = lAnimFirstTile.height * lFirstTile.transform.localScale.y / 2.0f;
		// A level without 56 playable cells leaves an empty board in the playing state.
		if (!LoadLevel(mPlayerLevel)) {
			mPlayerStartTime = Time.time;
			mGameState = eST_PLAYING;
			mSetupTile = false;
			return;
		}
		
		Boolean lConstructedPuzzle = false;
		int lRunCount = 0;
		// A failed deal draws a new seed, turns every dealt cell back into cT_EMPTY and tries
		// again; solid cells keep their code.
		while (!lConstructedPuzzle) {
			ConstructIndexList();
			lConstructedPuzzle = ConstructPuzzle();
			if (!lConstructedPuzzle) {
				mRandSeed = UnityEngine.Random.Range(0, Int32.MaxValue);
				mRand = new System.Random(mRandSeed);
				for (int y = 0; y < SLOTS_Y; y++) {
					for (int x = 0; x < SLOTS_X; x++) {
						if (mMap[x, y] != cT_SOLID) {
							mMap[x, y] = cT_EMPTY;
						}
					} 
				}
			}
			lRunCount += 1;
		} 
		
		// Attempts counts every deal, including the one that fits.
		Debug.Log("Level " + (mPlayerLevel + 1).ToString() + " Attempts: " + lRunCount);
		
		// Tiles must exist before borders and before LoadState, which both index mTiles.
		ConstructTiles();
		ConstructBorders();
		
		mPlayerStartTime = Time.time;
		mGameState = eST_PLAYING;
		
		// Saved hinges are laid on the rebuilt board; this only lines up if the same seed dealt
		// the same layout.
		if (lSaveState.Length > 0) {
			LoadState(lSaveState);
		}
		mSetupTile = false;
		Menus.mGUIComplete = false;
	}
	
	/// <summary>
	/// Fills mIndexList with a random permutation of 0..27 drawn from mRand.
	/// </summary>
	void ConstructIndexList() {
		mIndexList.Clear();
		mReverseSort = false;
		// Because all 28 must be selected, if we generate the same list in easter and reverse order easter
		// we will get a complete puzzle
		if (mIndexList.Count == 0) {
			// IF we are a mReversedSort = true, we want to count from 0 -> 28
			// If we are a reversedSort = false, then we want to count from 27-> 0
			ArrayList lTmpList = new ArrayList();
			if (mReverseSort) {
				for (int n = 0; n < cACTUAL_MAX_PIECES; n++) {
					lTmpList.Add(n);
				}
			} else {
				for (int n = cACTUAL_MAX_PIECES; n > 0; n--) {
					lTmpList.Add(n-1);
				}
			}
			mReverseSort = !mReverseSort;
			// Each pass takes a random remaining entry and removes it, so every index appears
			// exactly once.
			for (int n =0; n < cACTUAL_MAX_PIECES; n++) {
				// We now have a valid 28 piece array list.  
				// Mix it up randomly
				int lIdxSlot = mRand.Next(0, lTmpList.Count);
				
				this.mIndexList.Add(lTmpList[lIdxSlot]);
				lTmpList.RemoveAt(lIdxSlot);
			}
		}
	}
	
	/// <summary>
	/// Reads the level file byte by byte. 'X' marks a playable cell, '.' a solid one, and other
	/// bytes such as line breaks are skipped. It returns whether exactly 56 cells are playable.
	/// </summary>
	Boolean LoadLevel(Int32 level) {
		Int32 lIdxChar = 0;
		Int32 lCellCount = 0;
		// Level index 4 loads "levels/lvl005".
		TextAsset txtAsset = (TextAsset)Resources.Load("levels/lvl" + (level + 1).ToString().PadLeft(3, '0'));
		for (int j = 0; j < txtAsset.bytes.Length; j++) {
			if (txtAsset.bytes[j] == 88 || 
				txtAsset.bytes[j] == 46) { // '.'
				// Columns are mirrored, so the first character of a row lands in column 11,
				// matching ConstructTiles, which places higher x further left.
				mMap[SLOTS_X - 1 - (lIdxChar % SLOTS_X), lIdxChar / SLOTS_X] = (txtAsset.bytes[j] == 88) ? cT_EMPTY : cT_SOLID; // 'X'
				lIdxChar ++;
				if (txtAsset.bytes[j] == 88) { // This is to ensure we have 56 filled blocks
					lCellCount += 1;
				}
			}
		}
		// 56 cells are needed so the 28 dominoes cover the board exactly.
		if (lCellCount != 56) {
			Debug.LogError("Level: " + (level + 1) + " does not have 56 blocks, has " + lCellCount);
			return false;
		}
		return true;
	}
	
	void DebugMap() {
		for (int y = 0; y < SLOTS_Y; y++) {
			string lOut = string.Empty;
			for (int x = 0; x < SLOTS_X; x++) {
				lOut = lOut + mMap[x, y] + ",";
			} 
			Globals.WriteLog(lOut);
		} 
	}
	
	/// <summary>
	/// Treats any cell off the grid as solid, so neighbour checks at the edges need no bounds tests
	/// of their own.
	/// </summary>
	Byte GetMapCell(Int32 x, Int32 y) {
		if (x < 0 || x > (SLOTS_X - 1)) {
			return cT_SOLID;
		} else if (y < 0 || y > (SLOTS_Y - 1)) {
			return cT_SOLID;
		}
		return mMap[x, y];
	}
	
	/// <summary>
	/// The save key is prefixed with the per-player GUID string kept in PlayerPrefs.
	/// </summary>
	String GetSaveState() {
		String lGuid = PlayerPrefs.GetString(GUID);
		return PlayerPrefs.GetString(lGuid + PREF_PLAYER_RESTART);
	}
	
	void DestroyCurrentState() {
		String lGuid = PlayerPrefs.GetString(GUID);
		PlayerPrefs.DeleteKey(lGuid + PREF_PLAYER_RESTART);
	}
	
	void OnApplicationQuit() {
		SaveCurrentState();
	}
	
	/// <summary>
	/// A finished game deletes its save instead of writing one, so the next launch starts a fresh
	/// board.
	/// </summary>
	public void SaveCurrentState() {
		if (mGameState == eST_FINISHED) {
			DestroyCurrentState();
			return;
		}
		Globals.WriteLog("Saving");
		PlayerPrefs.SetInt(PREF_PLAYER_CURRENT_LEVEL, mPlayerLevel);
		// The invariant culture keeps the decimal point as '.', which the JSON decoder needs.
		String lJsonState = "{" 
			+ "\"tm\":" + (Time.time - mPlayerStartTime).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," 
			+ "\"lvl\":" + mPlayerLevel + "," 
			+ "\"seed\":" + mRandSeed + ",";
		
		lJsonState = lJsonState + "\"hinges\": [";
		Boolean lIsFirst = true;
		foreach (GameObject lHinge in mHinges) {
			if (!lIsFirst) {
				lJsonState += ",";
			}
			lJsonState += lHinge.GetComponent<Hinge>().ToJson();
			lIsFirst = false;
		}
		
		lJsonState += "]}";
		
		String lGuid = PlayerPrefs.GetString(GUID);
		PlayerPrefs.SetString(lGuid + PREF_PLAYER_RESTART, lJsonState);
	}
	
	/// <summary>
	/// Only the seed and level are read here, before the board exists; LoadState reads the rest
	/// afterwards.
	/// </summary>
	void LoadRandSeedFromSaveState(String state) {
		Hashtable lHash = ((Hashtable)MiniJSON.JsonDecode(state));
		// The JSON decoder gives numbers as boxed doubles, so they are unboxed as double before
		// the cast to Int32.
		mRandSeed = (Int32)(double)lHash["seed"];
		mRand = new System.Random(mRandSeed);
		mPlayerLevel = (Int32)(double)lHash["lvl"];
	}
	
	/// <summary>
	/// Restores the elapsed time and every saved hinge onto the already-built board, colouring both
	/// cells and the matching side-index tile.
	/// </summary>
	void LoadState(String state) {
		Hashtable lHash = ((Hashtable)MiniJSON.JsonDecode(state));
		Single lTime = (Single)(double)lHash["tm"];
		// Moves the start time back so the clock continues from the saved value.
		mPlayerStartTime = Time.time - lTime;
		
		ArrayList lArray = (ArrayList)lHash["hinges"];
		
		foreach (object lArrayObject in lArray) {
			GameObject lHinge = (GameObject)Instantiate(prefabHinge);
			Hinge lHingeHinge = lHinge.GetComponent<Hinge>();
			Hashtable lItem = (Hashtable)lArrayObject;
			foreach (System.Collections.DictionaryEntry de in lItem) 
			{
				Globals.WriteLog(de.Key.ToString());
				Globals.WriteLog(de.Value.ToString());
			}
			Int32 lFromX = (Int32)(double)lItem["fromX"];
			Int32 lFromY = (Int32)(double)lItem["fromY"];
			Int32 lToX = (Int32)(double)lItem["toX"];
			Int32 lToY = (Int32)(double)lItem["toY"];
			Int32 lHingeType = (Int32)(double)lItem["hType"];
			Int32 lDot1 = (Int32)(double)lItem["dot1"];
			Int32 lDot2 = (Int32)(double)lItem["dot2"];
			lHingeHinge.SetFrom(lFromX, lFromY);
			lHingeHinge.SetTo(lToX, lToY);
			lHingeHinge.SetHingeType(lHingeType);
			lHingeHinge.SetDots(lDot1, lDot2);
			
			Vector3 lHingePos = lHinge.transform.position;
			// The hinge sits midway between its two board tiles.
			lHingePos.x = (mTiles[lFromX, lFromY].transform.position.x + mTiles[lToX, lToY].transform.position.x) / 2.0f;
			lHingePos.y = (mTiles[lFromX, lFromY].transform.position.y + mTiles[lToX, lToY].transform.position.y) / 2.0f;
			lHinge.transform.position = lHingePos;
			// The orientation is taken again from the cells, overriding the saved hType: equal x
			// gives eST_HINGE_H, otherwise eST_HINGE_V.
			if (lFromX == lToX) {
				lHingeHinge.SetHingeType(eST_HINGE_H);
			} else {
				lHingeHinge.SetHingeType(eST_HINGE_V);
			}
			lHingeHinge.SetVisible(true);
			lHingeHinge.SetDominoes(mTileList[lFromX, lFromY], mTileList[lToX, lToY]);
			mTiles[lFromX, lFromY].GetComponent<PackedSprite>().SetColor(textColorDominoDone);
			mTiles[lToX, lToY].GetComponent<PackedSprite>().SetColor(textColorDominoDone);
			

			// Dots are saved smallest first by UpdateNormal, so this string matches a side-index
			// tile name.
			String lName = lDot1.ToString() + lDot2.ToString();
			for (Int32 i = 0; i < cACTUAL_MAX_PIECES; i++) {
				GameObject lIndexGameObject = (GameObject)mInversedIndexList[i];
				if (lIndexGameObject.name == lName) {
					lIndexGameObject.GetComponent<PackedSprite>().SetColor(textColorDominoDone);
					break;
				}
			}
			mHinges.Add(lHinge);
		}
	}
	
	/// <summary>
	/// Scans cells row by row and, at each still-empty cell, pairs it with its right or lower
	/// neighbour, writing the next domino's two dot values into mMap. It returns false as soon as a
	/// cell has no usable partner.
	/// </summary>
	Boolean ConstructPuzzle() {
		Int32 lPieceCount = 0;
		for (Int32 y = 0; y < SLOTS_Y; y++) {
			for (Int32 x = 0; x < SLOTS_X; x++) {
				// Reset
				Int32 lPattern = 0;
				// Cells already dealt hold dot values, so the second cell of each domino is
				// skipped when the scan reaches it.
				if (mMap[x, y] == cT_EMPTY) {
					// Pattern 1 (horizontal) is allowed unless x+2 is empty yet has no free right
					// or lower neighbour. Cells above and to the left are already dealt, so x+2
					// would be stranded.
					if (GetMapCell(x + 1, y) == cT_EMPTY) {
						if (GetMapCell(x + 2, y) == cT_EMPTY) {
							if (GetMapCell(x + 3, y) == cT_EMPTY || GetMapCell(x + 2, y + 1) == cT_EMPTY) {
								lPattern = 1;
							}
							// If x + 2 && x + 3 == cT_EMPTY then is mMap[x + 2, y + 1] == cT_EMPTY
						} else {
							lPattern = 1;
						}
					}
					
					// Pattern 2 (vertical) is added to the flag, making 3 if both fit.
					if (GetMapCell(x, y + 1) == cT_EMPTY) {
						if (lPattern != 1 || GetMapCell(x + 2, y) == cT_EMPTY) {
							
							Boolean lOk = false;
							// lOk marks that a cell beside (x, y+1) is empty but blocked on its
							// outer side and below; taking (x, y+1) would strand it, so vertical
							// is refused.
							if (GetMapCell(x + 1, y + 1) == cT_EMPTY && 
								GetMapCell(x + 2, y + 1) != cT_EMPTY && 
								GetMapCell(x + 1, y + 2) != cT_EMPTY) {
								lOk = true;
							}
					       	if (GetMapCell(x - 1, y + 1) == cT_EMPTY && 
								GetMapCell(x - 2, y + 1) != cT_EMPTY && 
								GetMapCell(x - 1, y + 2) != cT_EMPTY) {
								lOk = true;
							}
							if (!lOk) {
								lPattern += 2;
							}
						}
					}				
					
					// When both directions fit, a coin flip from mRand chooses one.
					if (lPattern == 3) {
						lPattern = (mRand.Next(0, 100) >= 50) ? 2 : 1;
					}
					
					// A stranded cell fails the whole deal; Setup reseeds and retries.
					if (lPattern == 0) {
						Globals.WriteLog("Pattern Not Found " + x + ", " + y);
						return false;
					}
					
					// The next shuffled domino goes on this pair, and its name digits give the two
					// dot values.
					GameObject lNumberedGameObject1 = (GameObject)mInversedIndexList[(Int32)mIndexList[lPieceCount]];
					// Pattern 1 pairs with (x+1, y) and pattern 2 with (x, y+1).
					Int32 lXAdjust = (lPattern != 1) ? x : x + 1;
					Int32 lYAdjust = (lPattern != 2) ? y : y + 1;
					int lTileOne = Int32.Parse(lNumberedGameObject1.name.Substring(0, 1));
					int lTileTwo = Int32.Parse(lNumberedGameObject1.name.Substring(1, 1));
					mTileList[x, y] = lNumberedGameObject1;
					mTileList[lXAdjust, lYAdjust] = lNumberedGameObject1;
					lPieceCount = lPieceCount + 1;
					
					// Half the time the domino is turned round, so the smaller value is not always
					// at the top or left.
					if (mRand.Next(0, 100) < 50) {
						Int32 lTemp = lTileOne;
						lTileOne = lTileTwo;
						lTileTwo = lTemp;
					}
					
					// Writing the values takes both cells out of cT_EMPTY for the rest of the
					// scan.
					mMap[x, y] = (Byte)lTileOne;
					mMap[lXAdjust, lYAdjust] = (Byte)lTileTwo;
				}
			}
		}
		if (Globals.DEBUG_LOGS) {
			DebugMap();
		}
		return true;
	}
	
	/// <summary>
	/// Creates a tile for every non-solid cell, showing its dot value as the animation index, and
	/// sizes the grid from the first tile made.
	/// </summary>
	void ConstructTiles() {
		Boolean lDidSetup = false;
		GameObject lBoardTilePrefab;
		switch (Config.m_TileSet) {
			case (Config.TILE_SET.ABYSS) : lBoardTilePrefab = prefabBoardTile;break;
			case (Config.TILE_SET.EXTINCTION) : lBoardTilePrefab = prefabBoardTileClassic;break;
			case (Config.TILE_SET.GRIM) : lBoardTilePrefab = prefabBoardTileClassic2;break;
			case (Config.TILE_SET.NINETIES) : lBoardTilePrefab = prefabBoardTileClassic3;break;
			default: lBoardTilePrefab = prefabBoardTile;break;
		}
		for (Int32 y = 0; y < SLOTS_Y; y++) {
			for (Int32 x = 0; x < SLOTS_X; x++) {
				if (mMap[x, y] != cT_SOLID) {
				    mTiles[x, y] = (GameObject)Instantiate(lBoardTilePrefab);
					mTiles[x, y].transform.localScale = new Vector3(globalTileScale, globalTileScale, 0);
				
					mTiles[x, y].GetComponent<PackedSprite>().PlayAnim(mMap[x, y]);
					
					// The first tile fixes cell size and the play area; all tiles share one prefab
					// and scale.
					if (!lDidSetup) {
						lDidSetup = true;
						
						PackedSprite lAnim = mTiles[x, y].GetComponent<PackedSprite>();
						Single lColWidth = lAnim.width * SLOTS_X * globalTileScale;
						Single lRowHeight = lAnim.height * SLOTS_Y * globalTileScale;
						
						mPosOffsetX = lAnim.width * globalTileScale;
						mPosOffsetY = lAnim.height * globalTileScale;
						
						Globals.WriteLog("POS Offset X = " + mPosOffsetX + " POSOffset Y = " + mPosOffsetY);
						
						// The play area's origin, xMin and yMin, is the world position of cell
						// (0,0), offset by half the grid, half a cell and defaultYAdjustment
						// scaled to a 768-unit height.
						mGamePlayArea = new Rect(lColWidth / 2.0f - mPosOffsetX / 2.0f, (defaultYAdjustment * globalTileScale * 768) - mPosOffsetY / 2.0f + lRowHeight / 2.0f, lColWidth, lRowHeight);
						Globals.WriteLog("Game Play Area: " + mGamePlayArea.ToString());
					}
					Vector3 pos = mTiles[x, y].transform.position;
					// x grows to the left and y downward on screen, which UpdateNormal reverses
					// when mapping the mouse.
					pos.x = mGamePlayArea.xMin - (x * mPosOffsetX);
					pos.y = mGamePlayArea.yMin - (y * mPosOffsetY);
					mTiles[x, y].transform.position = pos;
				}
			} 
		} 
	}
	
	/// <summary>
	/// For each board cell, adds a border piece on every side whose neighbour is off the board.
	/// Where the tile above already carries a matching border, it swaps that piece for an inner
	/// corner, and it adds outer corners between two exposed sides.
	/// </summary>
	void ConstructBorders() {
		SByte lXAdjust;
		SByte lYAdjust;
		for (Int32 y = 0; y < SLOTS_Y; y++) {
			for (Int32 x = 0; x < SLOTS_X; x++) {
				Byte lE = GetMapCell(x, y);
				// After ConstructPuzzle every playable cell holds a dot value, so this visits all
				// board cells.
				if ((lE != cT_SOLID) && (lE != cT_EMPTY)) {
					Int32 lIdxX = 0;
					Boolean lShowTileIndentBottom = false;
					Boolean lShowTileIndentRight = false;
					Boolean lShowTileIndentLeft = false;
					// lIdxX tracks where this side's entries start in mBorderTilesCheckX and
					// nBorderComponentName.
					for (Int32 i = 0; i < 4; i++) {
						lXAdjust = mBorderCheckX[i];
						lYAdjust = mBorderCheckY[i];
						Byte lE2 = GetMapCell(x + lXAdjust, y + lYAdjust);
						// A neighbour that is off the board gets a border on this side.
						if ((lE2 == cT_SOLID) || (lE2 == cT_EMPTY)) {
							Boolean lDrewCorner = false;
							
							// Row y-1 was done earlier in the scan, so any border it got already
							// exists as a child of its tile.
							for (Int32 n = 0; n < mBorderTilesCheck[i]; n++) {
								// if the border tile above this one has been drawn
								if (GetMapCell(x + mBorderTilesCheckX[lIdxX + n], y - 1) == cT_SOLID) {
									continue;
								}
								// If the tile above has that border piece, it is replaced by an
								// inner corner parented to this tile.
								Transform lBorderTile = mTiles[x + mBorderTilesCheckX[lIdxX + n], y - 1].transform.Find( nBorderComponentName[lIdxX + n] );
								if (lBorderTile) {
									UnityEngine.Object.DestroyObject(lBorderTile.gameObject);
									GameObject lGameObject = (GameObject)Instantiate(gameObjectBorderInnerCorner[lIdxX + n]);
									PackedSprite lAnim = lGameObject.GetComponent<PackedSprite>();
									lGameObject.transform.parent = mTiles[x, y].transform;
									lGameObject.transform.localScale = Vector3.one;
									Vector3 lModPos = mTiles[x, y].transform.position;
									// Inner corners are shifted three half cells sideways rather
									// than one.
									lModPos.x = lModPos.x - lXAdjust * (mPosOffsetX / 2.0f) * 3.0f;
									lModPos.y = lModPos.y - lYAdjust * (mPosOffsetY / 2.0f);
									lModPos.z = 0.02f;
									switch (i) {
									case (cST_RIGHT) :
										lShowTileIndentBottom = true;
										lModPos.y = lModPos.y + lAnim.height / 2;
										break;
									case (cST_LEFT) : 
										lModPos.x = lModPos.x + lAnim.width / 2;
										break;
									case (cST_TOP) :
										lModPos.y = lModPos.y - lAnim.height / 2;
										break;
									case (cST_BOTTOM) :
										lShowTileIndentRight = true;
										lModPos.x = lModPos.x - lAnim.width / 2;
										break;
									
									}
									lGameObject.transform.position += lModPos;

									lDrewCorner = true;
								}
							}
							// A plain border is drawn only when no inner corner replaced it for
							// this side.
							if (!lDrewCorner) {
								GameObject lGameObject = (GameObject)Instantiate(gameObjectBorder[i]);
								PackedSprite lAnim = lGameObject.GetComponent<PackedSprite>();
								lGameObject.transform.parent = mTiles[x, y].transform;
								lGameObject.transform.localScale = Vector3.one;
								Vector3 lModPos = mTiles[x, y].transform.position;
								lModPos.x = lModPos.x - lXAdjust * (mPosOffsetX / 2.0f);
								lModPos.y = lModPos.y - lYAdjust * (mPosOffsetY / 2.0f);
								lModPos.z = 0.02f;
								switch (i) {
								case (cST_RIGHT) :
									lShowTileIndentBottom = true;
									lModPos.y = lModPos.y + lAnim.height / 2;
									break;
								case (cST_LEFT) : 
									lModPos.x = lModPos.x - lAnim.width / 2;
									break;
								case (cST_TOP) :
									lModPos.y = lModPos.y - lAnim.height / 2;
									break;
								case (cST_BOTTOM) :
									lShowTileIndentRight = true;
									lModPos.x = lModPos.x + lAnim.width / 2;
									break;
								}
								lGameObject.transform.position += lModPos;
							}
							
							// An outer corner joining sides 3 and 0 needs both flags, checked once
							// side 3 is reached.
							if (lShowTileIndentBottom) {
								if (lShowTileIndentRight && i == cST_BOTTOM) {
									// Outer Corner Bottom Right
									MakeOuterCorner(4, x, y, i);
								}
							}
							// An exposed side that follows another exposed side gets an outer
							// corner between them. For example, sides 0 and 1 both exposed give
							// MakeOuterCorner(1, ...) and prefab 0.
							if (lShowTileIndentLeft) {
								// Outer Corner Top Left
								MakeOuterCorner(i, x, y, i);
							}
							// The flag records that this side was exposed, for the check on the
							// next side.
							lShowTileIndentLeft = true;
						} else {
							lShowTileIndentLeft = false;
						} 
						
						// Advances the offset even for unexposed sides so each side always reads
						// its own entries.
						lIdxX += mBorderTilesCheck[i];
					} 
				}
			} 
		}
	}
	
	/// <summary>
	/// Places outer-corner prefab iOuter-1 at one corner of the tile. Each case moves it by the
	/// cell size less the corner size plus one, towards a different diagonal.
	/// </summary>
	void MakeOuterCorner(Int32 iOuter, Int32 x, Int32 y, Int32 i) {
		GameObject lGameObject = (GameObject)Instantiate(gameObjectBorderOuterCorner[iOuter - 1]);
		PackedSprite lAnim = lGameObject.GetComponent<PackedSprite>();
		lGameObject.transform.parent = mTiles[x, y].transform;
		lGameObject.transform.localScale = Vector3.one;
		Vector3 lModPos = mTiles[x, y].transform.position;

		// In Unity 3, the images get all mixed up when they are clipped
		// They add a line of pixels on each edge
		switch (iOuter - 1) {
		// Cases 0 to 3 go to four different diagonals, chosen by the signs on x and y.
		case 0 :
			lModPos.x = lModPos.x - (mPosOffsetX - lAnim.width + 1);
			lModPos.y = lModPos.y + (mPosOffsetY - lAnim.height + 1);
			break;
		case 1 :
			lModPos.x = lModPos.x - (mPosOffsetX - lAnim.width + 1);
			lModPos.y = lModPos.y - (mPosOffsetY - lAnim.height + 1);
			break;
		case 2 :
			lModPos.x = lModPos.x + (mPosOffsetX - lAnim.width + 1);
			lModPos.y = lModPos.y - (mPosOffsetY - lAnim.height + 1);
			break;
		case 3 :
			lModPos.x = lModPos.x + (mPosOffsetX - lAnim.width + 1);
			lModPos.y = lModPos.y + (mPosOffsetY - lAnim.height + 1);
			break;
		}		
		lGameObject.transform.position += lModPos;
		
		// The offset is meant to drop nice shadows on the tiles
		lGameObject.transform.position = new Vector3(lGameObject.transform.position.x, lGameObject.transform.position.y, cFINAL_BLOCK_Z_OFFSET);
	}
	
	/// <summary>
	/// Clears all hinges and colours and restarts the clock on the same board; the deal and tiles
	/// stay.
	/// </summary>
	void Restart() {
		DestroyFireworks();
		foreach (GameObject lHinge in mHinges) {
			GameObject.Destroy(lHinge);
		}
		mHinges = new ArrayList();
		for (Int32 y = 0; y < SLOTS_Y; y++) {
			for (Int32 x = 0; x < SLOTS_X; x++) {
				if (mTiles[x, y] != null) {
					mTiles[x, y].GetComponent<PackedSprite>().SetColor(textColorDefault);
				}
			} 
		} 
		for (int i = 0; i < cACTUAL_MAX_PIECES; i++) {
			GameObject lIndexedObject = (GameObject)mInversedIndexList[i];
			lIndexedObject.GetComponent<PackedSprite>().SetColor(textColorDefault);
		}
	    mPlayerStartTime = Time.time;
		mGameState = eST_PLAYING;
	}
	
	/// <summary>
	/// Leaves eST_PLAYING, so Update stops input and the clock while OnGUI drives the menu.
	/// </summary>
	public void ShowInGameMenu() {
		menus.PlayClick();
		mGameState = eST_INGAME_MENU;
		mInGameMenuGO = (GameObject)Instantiate(prefabInGameMenu);
		mInGameMenu = mInGameMenuGO.GetComponent<InGameMenu>();
		
		mInGameMenu.Setup(menus, mInGameMenuButtons);
	}
	
	void CleanupInGameMenu() {
		if (mInGameMenuGO != null) {
			GameObject.Destroy(mInGameMenuGO);
		}
		mInGameMenuGO = null;
		menus.PlayClick();
	}
	
	void CleanupMessageBox() {
		if (mMessageBoxGO != null) {
			GameObject.Destroy(mMessageBoxGO);
		}
		mMessageBoxGO = null;
		menus.PlayBeep();
	}
	
	/// <summary>
	/// Pushes the start time forward by the time spent in a menu. Started at 10, menu at 50,
	/// resumed at 80 gives a start of 40, so elapsed time stays 40.
	/// </summary>
	void AdjustGameTime() {
		mPlayerStartTime = mPlayerStartTime + (Time.time - mMenuPopUpTime);
	}
	
	/// <summary>
	/// Saves and marks when the menu opened, so AdjustGameTime can take the pause out later.
	/// </summary>
	public void ButtonMenu() {
		SaveCurrentState();
		mMenuPopUpTime = Time.time;
	}
	
	/// <summary>
	/// Opens the yes/no box for a restart; OnGUI performs it on L_YES.
	/// </summary>
	public void ButtonReset() {
		mMenuPopUpTime = Time.time;

		mGameState = eST_SHOW_MESSAGE_BOX;
		CleanupInGameMenu();
		mMessageBoxGO = (GameObject)Instantiate(prefabInGameMessageBox2Choices);
		mMessageBox = mMessageBoxGO.GetComponent<MessageBox>();
		mMessageBox.Setup(menus, Menus.IM_RETURN_TO_GAME, mMessageBoxButtons);
		
		mMessageBoxWhat = Menus.L_GAME_RESTART;
		
	}
	
	/// <summary>
	/// Draws and acts on the overlay for the current state; only this method changes state out of
	/// eST_INGAME_MENU and eST_SHOW_MESSAGE_BOX.
	/// </summary>
	void OnGUI() {
		GUI.skin = this.menus.GetGUISkin();

		GUI.skin.label.alignment = TextAnchor.MiddleCenter;

		GUI.skin.button.font = GUI.skin.customStyles[2].font;
		Color lCache;
		switch (mGameState) {
			// Finished screen: each button acts only after the fade reported done in
			// mDidCleanupStart.
			case (eST_FINISHED) :
				GUI.DrawTexture(rectInGameMenu, mMenusCommonBackgroundPaint);
				GUI.skin.button.font = GUI.skin.customStyles[2].font;
				// Next level: eST_NEW makes Update call Setup, which deals a new board.
				if (GUI.Button(rectButtonNext, mLocale.getString(46)) && mDidCleanupStart) {
					menus.PlayClick();
					mPlayerLevel++;
					// Level 49 wraps back to level 0.
					if (mPlayerLevel == MAX_LEVELS) {
						mPlayerLevel = 0;
					}
					mIndexList.Clear();
					mGameState = eST_NEW;
					Menus.mGUIComplete = false;
					Menus.pBackground.ChangeBackground();
				}
				if (GUI.Button(rectButtonRestart, mLocale.getString(43)) && mDidCleanupStart) {
					menus.PlayClick();
					Restart();
					Menus.mGUIComplete = false;
				}
				if (GUI.Button(rectButtonMenu, mLocale.getString(44)) && mDidCleanupStart) {
					ButtonExit();
				}
				break;
			case (eST_INGAME_MENU) :
				// MenuGui returns the chosen item or some other value while nothing is chosen;
				// unmatched values leave the state alone.
				Int32 lMenuResult = mInGameMenu.MenuGui();
				switch (lMenuResult) {
					case (Menus.L_GAME_RESTART) :
					case (Menus.L_GAME_NEW) :
					case (Menus.L_GAME_EXIT) :
						// Restart, new game and exit each ask for confirmation first, remembering
						// the choice in mMessageBoxWhat.
						mGameState = eST_SHOW_MESSAGE_BOX;
						CleanupInGameMenu();
						mMessageBoxGO = (GameObject)Instantiate(prefabInGameMessageBox2Choices);
						mMessageBox = mMessageBoxGO.GetComponent<MessageBox>();
						mMessageBox.Setup(menus, Menus.IM_RETURN_TO_GAME, mMessageBoxButtons);
						mMessageBoxWhat = lMenuResult;
						break;
					// Resume takes the paused time out of the clock.
					case (Menus.L_RESUME) :
						mGameState = eST_PLAYING;
						CleanupInGameMenu();
						AdjustGameTime();
						break;
				}
				break;
			case (eST_SHOW_MESSAGE_BOX) :
				// Only L_YES and L_NO change anything; other results keep the box open.
				Int32 lMessageBoxResult = mMessageBox.MessageBoxGui();
				switch (lMessageBoxResult) {
					case (Menus.L_YES) :
						// The state is set to playing first; the new-game branch then overrides it
						// with eST_NEW.
						mGameState = eST_PLAYING;
						menus.PlayBeep();
						Menus.mGUIMessageBoxActive = false;
						switch (mMessageBoxWhat) {
							case (Menus.L_GAME_RESTART_LEVEL) :
								Restart();
								break;
							case (Menus.L_GAME_NEW) :
								// A new game deletes the save first so Setup does not restore the
								// old seed and hinges.
								DestroyCurrentState();
								CleanupMessageBox();
								mIndexList.Clear();
								mGameState = eST_NEW;
								break;
							case (Menus.L_GAME_RESTART) :
								CleanupMessageBox();
								Restart();
								break;
							case (Menus.L_GAME_EXIT) :
								CleanupMessageBox();
								menus.ShowMainMenu();
								mDidCleanupStart = false;
								break;
							case (Menus.L_RESUME) :
								CleanupMessageBox();
								AdjustGameTime();
								break;
						}
						break;
					// No closes both overlays and resumes the clock. If the box was raised from
					// the finished screen, mGUIComplete sends the game back there.
					case (Menus.L_NO) :
						CleanupMessageBox();
						CleanupInGameMenu();
						AdjustGameTime();
						mGameState = eST_PLAYING;
						Menus.mGUIMessageBoxActive = false;
						// mGUIComplete stays set from DoGameComplete until a new deal or restart
						// clears it.
						if (Menus.mGUIComplete) {
							mGameState = eST_FINISHED;
						}
						break;
				}
				break;
			default :
				// The tip is drawn twice, first in black through AddToRect and then in the skin
				// colour, with the colour put back in between.
				if (Menus.mGUIShowRestartBanner) {
					GUI.DrawTexture(Globals.AddToRect(rectTip, 0.0f, 5.0f), mMenusCommonBackground);
					lCache = GUI.skin.label.normal.textColor;
					GUI.skin.label.normal.textColor = Color.black;
					GUI.Label(Globals.AddToRect(rectTip, 1.0f, 1.0f), mLocale.getString(47));
					GUI.skin.label.normal.textColor = lCache;
			        GUI.Label(rectTip, mLocale.getString(47));
				}
				
				// FadeHandler is called each GUI pass until it returns true, but not while a board
				// is being built.
				if (!mSetupTile && !mDidCleanupStart) {
					mDidCleanupStart = this.menus.FadeHandler();
				}
				break;
		}
	}
	
	/// <summary>
	/// Stores the best whole-second time per level (levels counted from 1 in the key) and marks the
	/// level complete. Elapsed 93.8 is stored as 93 if the stored value is 0 or above 93.
	/// </summary>
	void SaveHighscore() {
		Int32 lTime = (Int32)(Time.time - mPlayerStartTime);
		
		
		// Save Time
		String lGuid = PlayerPrefs.GetString(GUID);
		String lBase = lGuid + PREF_PLAYER_COMPLETE_TIME_BASE + (mPlayerLevel + 1).ToString() + PREF_PLAYER_COMPLETE_TIME_SUFFIX;
		String lBaseComplete = lGuid + PREF_PLAYER_COMPLETE_TIME_BASE + (mPlayerLevel + 1).ToString() + PREF_PLAYER_COMPLETE_INDICATOR;
	
		Int32 lCurrentTime = PlayerPrefs.GetInt(lBase);
		// A stored 0 is read as no time yet.
		if (lCurrentTime == 0 || lTime < lCurrentTime) {
			PlayerPrefs.SetInt(lBase, lTime);
		}
		
		// Cleanup
		PlayerPrefs.SetInt(lBaseComplete, 1);
	}
	
	void CheckGameComplete() {
		// Placing a hinge removes any other with the same dot pair, and 0..6 has 28 pairs with low
		// ≤ high, so 28 hinges means every domino is on the board once.
		if (mHinges.Count == cACTUAL_MAX_PIECES) {
			DoGameComplete();
		}
	}
	
	/// <summary>
	/// Closes the menu panel if open, records the score before the state changes, and deletes the
	/// save so a finished level is not resumed.
	/// </summary>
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
	
	/// <summary>
	/// True only for cells inside the grid that have a board tile.
	/// </summary>
	Boolean ValidMap(Int32 x, Int32 y) {
		if (x < 0 || x > (SLOTS_X - 1)) {
			return false;
		} else if (y < 0 || y > (SLOTS_Y - 1)) {
			return false;
		} else {
			return mTiles[x, y] != null;
		}
	}
	
	/// <summary>
	/// Removes the first hinge touching the cell, resetting both its cells and its side-index tile
	/// to the default colour; a cell is in at most one hinge, so one removal is enough.
	/// </summary>
	void ClearExistingHingeAtMap(Int32 mapX, Int32 mapY) {
		for (int i = 0; i < mHinges.Count; i++) {
			Hinge lHinge = ((GameObject)mHinges[i]).GetComponent<Hinge>();
			if ((lHinge.GetFromX() == mapX && lHinge.GetFromY() == mapY) || (lHinge.GetToX() == mapX && lHinge.GetToY() == mapY)) {
				mTiles[lHinge.GetFromX(), lHinge.GetFromY()].GetComponent<PackedSprite>().SetColor(textColorDefault);
				mTiles[lHinge.GetToX(), lHinge.GetToY()].GetComponent<PackedSprite>().SetColor(textColorDefault);
				
				Int32 lTile1 = lHinge.GetDot1();
				Int32 lTile2 = lHinge.GetDot2();
				// Sorting puts the smaller digit first to match the side-index tile names.
				if (lTile1 > lTile2) {
					Int32 temp = lTile1;
					lTile1 = lTile2;
					lTile2 = temp;
				}
				String lName = lTile1.ToString() + lTile2.ToString();
				for (Int32 i2 = 0; i2 < cACTUAL_MAX_PIECES; i2++) {
					GameObject lIndexGameObject = (GameObject)mInversedIndexList[i2];
					if (lIndexGameObject.name == lName) {
						lIndexGameObject.GetComponent<PackedSprite>().SetColor(textColorDefault);
						break;
					}
				}
				// The loop returns right after RemoveAt, so the shifted list is not iterated
				// further.
				GameObject.Destroy((GameObject)mHinges[i]);
				mHinges.RemoveAt(i);
				return;
			}
		} 
	}
	
	/// <summary>
	/// Removes the hinge with exactly this dot pair in this order; callers pass the smaller value
	/// first. The side-index colour is left to the caller.
	/// </summary>
	void ClearExistingHingeWithDots(Int32 dot1, Int32 dot2) {
		for (int i = 0; i < mHinges.Count; i++) {
			Hinge lHinge = ((GameObject)mHinges[i]).GetComponent<Hinge>();
			
			if ((lHinge.GetDot1() == dot1 && lHinge.GetDot2() == dot2)) {
				mTiles[lHinge.GetFromX(), lHinge.GetFromY()].GetComponent<PackedSprite>().SetColor(textColorDefault);
				mTiles[lHinge.GetToX(), lHinge.GetToY()].GetComponent<PackedSprite>().SetColor(textColorDefault);
				
				GameObject.Destroy((GameObject)mHinges[i]);
				mHinges.RemoveAt(i);
				return;
			}
		} 
	}
	
	/// <summary>
	/// Handles a hinge drag: pressing on a cell starts a hinge there, moving onto an edge neighbour
	/// sets its other end, and release either places it or throws it away. A release with no drag
	/// over the side index removes the hinge for that domino.
	/// </summary>
	void UpdateNormal() {
		// Input is ignored while the help popup is shown.
		if (mHelps.showing) {
			return;
		}
		
		if (Input.GetMouseButton(0)) {
			Vector3 lMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Reverses the tile layout. With xMin 200 and cell width 40, cell 3 spans world x 60
			// to 100; mouse x 80 gives -floor(-100/40) = 3, and x 100 gives -floor(-80/40) = 2.
			Int32 lMapX		= -Mathf.FloorToInt((lMousePos.x - mGamePlayArea.xMin + mPosOffsetX / 2f) / mPosOffsetX);
			Int32 lMapY		= -Mathf.FloorToInt((lMousePos.y - mGamePlayArea.yMin + mPosOffsetY / 2f) / mPosOffsetY);
			
			if (ValidMap(lMapX, lMapY)) {
				// First frame on a valid cell: the hinge starts here, and any hinge already using
				// this cell is removed.
				if (mHingeSelect == null) {
					mHingeSelect 	= (GameObject)Instantiate(prefabHinge);
					mHingeSelectJS 	= mHingeSelect.GetComponent<Hinge>();
					mHingeSelectJS.SetVisible(false);
					mHingeSelectJS.SetFrom(lMapX, lMapY);
					
					ClearExistingHingeAtMap(lMapX, lMapY);
					
					mTiles[lMapX, lMapY].GetComponent<PackedSprite>().SetColor(textColorDominoDone);
				} else { // HingeSelect is not null
					Int32 lCacheFromX	= mHingeSelectJS.GetFromX();
					Int32 lCacheFromY	= mHingeSelectJS.GetFromY();
					// Moving onto a different cell first undoes the previous To, then tries the
					// new one.
					if (lMapX != lCacheFromX || lMapY != lCacheFromY) {
						Int32 lCacheToX	= mHingeSelectJS.GetToX();
						Int32 lCacheToY	= mHingeSelectJS.GetToY();
						// The old To cell goes back to the placed colour if another hinge uses it,
						// or to default otherwise.
						if (lCacheToX != -1) {
							// A cell of a domino already on the board keeps its colour.
							Boolean lPlaced = false;
							foreach (GameObject lHinge in mHinges) {
								Hinge lPlacedHinge = lHinge.GetComponent<Hinge>();
								lPlaced |= (lPlacedHinge.GetFromX() == lCacheToX && lPlacedHinge.GetFromY() == lCacheToY) || (lPlacedHinge.GetToX() == lCacheToX && lPlacedHinge.GetToY() == lCacheToY);
							}
							mTiles[lCacheToX, lCacheToY].GetComponent<PackedSprite>().SetColor(lPlaced ? textColorDominoDone : textColorDefault);
							mHingeSelectJS.SetTo(-1, -1);
							mHingeSelectJS.SetVisible(false);
						}
						if (lMapX != -1) {
							// Check X or Y against cache
							if (lMapX == lCacheFromX || lMapY == lCacheFromY) {
								// Check Distance
								if (Mathf.Abs(lMapX - lCacheFromX) <= 1 && Mathf.Abs(lMapY - lCacheFromY) <= 1) {
									// Okay set
									mHingeSelectJS.SetTo(lMapX, lMapY);
									Vector3 lNewHingePos = mHingeSelect.transform.position;
									lNewHingePos.x = (mTiles[lMapX, lMapY].transform.position.x + mTiles[lCacheFromX, lCacheFromY].transform.position.x) / 2f;
									lNewHingePos.y = (mTiles[lMapX, lMapY].transform.position.y + mTiles[lCacheFromX, lCacheFromY].transform.position.y) / 2f;
									mHingeSelect.transform.position = lNewHingePos;
	
									// A change in x gives eST_HINGE_V and a change in y gives
									// eST_HINGE_H, the same mapping LoadState uses.
									if (lCacheFromX != lMapX) {
										mHingeSelectJS.SetHingeType(eST_HINGE_V);
									} else {
										mHingeSelectJS.SetHingeType(eST_HINGE_H);
									}
									mHingeSelectJS.SetVisible(true);
									
									mTiles[lMapX, lMapY].GetComponent<PackedSprite>().SetColor(textColorDominoDone);
								}
							}
						}
					}
				}
			}
		} else if (mHingeSelect != null) {
			
			// Button released while dragging: a hinge with a To is placed, and one without is
			// destroyed.
			Int32 lHingeSelectJSFromX = mHingeSelectJS.GetFromX();
			Int32 lHingeSelectJSFromY = mHingeSelectJS.GetFromY();
			
			Int32 lHingeSelectJSToX = mHingeSelectJS.GetToX();
			Int32 lHingeSelectJSToY = mHingeSelectJS.GetToY();
			
			// Any placement hides the restart tip.
			if (lHingeSelectJSToX != -1) {
				Menus.mGUIShowRestartBanner = false;
			
				PackedSprite lAnimFrom	= mTiles[lHingeSelectJSFromX, lHingeSelectJSFromY].GetComponent<PackedSprite>();
				PackedSprite lAnimTo	= mTiles[lHingeSelectJSToX, lHingeSelectJSToY].GetComponent<PackedSprite>();
				
				// Board tile animation names carry the dot value at character 6; the pair is then
				// sorted smallest first.
				Int32 lTile1 = Int32.Parse(lAnimFrom.GetCurAnim().mName.Substring(6, 1));
				Int32 lTile2 = Int32.Parse(lAnimTo.GetCurAnim().mName.Substring(6, 1));
				
				
				if (lTile1 > lTile2) {
					Int32 temp = lTile1;
					lTile1 = lTile2;
					lTile2 = temp;
				}
				// From
				ClearExistingHingeAtMap(lHingeSelectJSToX, lHingeSelectJSToY);
				mTiles[lHingeSelectJSToX, lHingeSelectJSToY].GetComponent<PackedSprite>().SetColor(textColorDominoDone);
				mHingeSelectJS.SetDots(lTile1, lTile2);
				mHingeSelectJS.SetDominoes(mTileList[lHingeSelectJSFromX, lHingeSelectJSFromY], mTileList[lHingeSelectJSToX, lHingeSelectJSToY]);
				
				String lName = lTile1.ToString() + lTile2.ToString();
				for (Int32 i = 0; i < cACTUAL_MAX_PIECES; i++) {
					GameObject lIndexGameObject = (GameObject)mInversedIndexList[i];
					if (lIndexGameObject.name == lName) {
						lIndexGameObject.GetComponent<PackedSprite>().SetColor(textColorDominoDone);
						break;
					}
				}
				
				// Runs before this hinge is added, so it can only remove an older hinge holding
				// the same domino elsewhere.
				ClearExistingHingeWithDots(lTile1, lTile2);
				
				// The drag ends; completion is checked against the new count.
				mHinges.Add(mHingeSelect);
				mHingeSelect = null;
				CheckGameComplete();
			} else {
				// A press with no second cell leaves no hinge and resets the first cell's colour.
				mTiles[lHingeSelectJSFromX, lHingeSelectJSFromY].GetComponent<PackedSprite>().SetColor(textColorDefault);
				GameObject.Destroy(mHingeSelect);
				mHingeSelect = null;
			}
		} else if (Input.GetMouseButtonUp(0)) {
			// Clear out the palette
			Vector3 lMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// A release over a side-index tile removes the placed hinge for that domino and resets
			// the tile's colour.
			foreach(GameObject lNumberedGameObject in mInversedIndexList) {
				if (Mathf.Abs(lMousePos.x - lNumberedGameObject.transform.position.x) < mIndexOffsetX) {
					if (Mathf.Abs(lMousePos.y - lNumberedGameObject.transform.position.y) < mIndexOffsetY) {
						PackedSprite lAnimFromInvIdx = lNumberedGameObject.GetComponent<PackedSprite>();
						Int32 lTile1 = Int32.Parse(lAnimFromInvIdx.GetCurAnim().mName.Substring(0, 1));
						Int32 lTile2 = Int32.Parse(lAnimFromInvIdx.GetCurAnim().mName.Substring(1, 1));
						ClearExistingHingeWithDots(lTile1, lTile2);
						lAnimFromInvIdx.SetColor(textColorDefault);
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// eST_NEW calls Setup each frame until Setup moves the state on. In the menu and message-box
	/// states, input and the clock stop, while OnGUI handles those states.
	/// </summary>
	void Update() { 
		switch (mGameState) {
			case (eST_NEW) :
				Setup();
				break;
			case (eST_PLAYING) :
				UpdateNormal();
				LogicCheats();
				LogicTime();
				break;
			case (eST_FINISHED) :
				break;
		}
	}
	
	/// <summary>
	/// Shows elapsed time as minutes:seconds after a localized prefix. Elapsed 125.7 gives 2
	/// minutes and 5 seconds, "02:05".
	/// </summary>
	void LogicTime() {
		if (mPlayerShowClock) {			
			float lElapsedTime =  Time.time - mPlayerStartTime;
			string lTimeStr = mLocale.getString(41) + String.Format("{0:00}", (int) (lElapsedTime / 60)) + ":" + String.Format("{0:00}", (int) (lElapsedTime % 60));
			// The label is written only when the text changes, so it updates about once a second.
			if(mMenuUI.clockLabel.Text != lTimeStr) {
				mMenuUI.clockLabel.Text = lTimeStr;
			}
		}
	}
	
	/// <summary>
	/// Safe to call repeatedly; the reference is cleared after the destroy.
	/// </summary>
	void DestroyFireworks() {
		if (mFireworks != null) {
			GameObject.Destroy(mFireworks);
			mFireworks = null;
		}
	}
	
	/// <summary>
	/// Tears down the UI panels and every object Setup created, unregistering the panels first.
	/// </summary>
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
		Destroy(Menus.mDecor);
		Menus.mDecor = null;
		foreach (GameObject lGameObject in mInversedIndexList) {
			GameObject.Destroy(lGameObject);
		}
		IEnumerator lTiles = mTiles.GetEnumerator();
		while (lTiles.MoveNext()) {
			GameObject lGameObject = (GameObject)lTiles.Current;
			GameObject.Destroy(lGameObject);
		}
		
		foreach (GameObject lGameObject in mHinges) {
			GameObject.Destroy(lGameObject);
		}
	}
	
	
	/// <summary>
	/// Buffer of typed characters checked each playing frame against the code strings.
	/// </summary>
	String mCheckCode = string.Empty;
	
	/// <summary>
	/// Appends this frame's typed characters and tests the buffer. One code or ten touches
	/// completes the level, and another cycles the tile set. A matched code empties the buffer.
	/// </summary>
	public void LogicCheats() {
		
		String lInputString = Input.inputString;
		for (int i = 0; i < lInputString.Length; i++) {
			mCheckCode += lInputString[i];
		}
		
		if (
			mCheckCode.ToLower().Contains(WIN_LEVEL) || 
			Input.touchCount == 10
		) {
			mCheckCode = string.Empty;
			DoGameComplete();
		}
        
		if (
			mCheckCode.ToLower().Contains(NEXT_TILE_SET)
		) {
			mCheckCode = string.Empty;
			ButtonTileset();
		}
		// At 20 or more characters the oldest 10 are dropped; 25 characters leave the last 15.
		if (mCheckCode.Length >= 20) {
			mCheckCode = mCheckCode.Substring(10);
		}
	}
	
	/// <summary>
	/// Saving first means Setup reloads the same seed and hinges, so only the tile graphics change.
	/// </summary>
	void SwitchTileSet() {
		SaveCurrentState();
		Setup();
	}
	
	/// <summary>
	/// Asks to confirm a new game; on L_YES the save is deleted and a fresh board is dealt.
	/// </summary>
	public void ButtonNew() {
		mMenuPopUpTime = Time.time;

		mGameState = eST_SHOW_MESSAGE_BOX;
		CleanupInGameMenu();
		mMessageBoxGO = (GameObject)Instantiate(prefabInGameMessageBox2Choices);
		mMessageBox = mMessageBoxGO.GetComponent<MessageBox>();
		mMessageBox.Setup(menus, Menus.IM_RETURN_TO_GAME, mMessageBoxButtons);
		
		mMessageBoxWhat = Menus.L_GAME_NEW;
		
		Menus.mGUIMessageBoxActive = true;
	}

	/// <summary>
	/// Cycles ABYSS, EXTINCTION, GRIM, NINETIES and back to ABYSS, then rebuilds with the new
	/// prefabs.
	/// </summary>
	public void ButtonTileset() {
		switch (Config.m_TileSet) {
			case (Config.TILE_SET.ABYSS) : 
				Config.m_TileSet = Config.TILE_SET.EXTINCTION;
				break;
			case (Config.TILE_SET.EXTINCTION) : 
				Config.m_TileSet = Config.TILE_SET.GRIM;
				break;
			case (Config.TILE_SET.GRIM) :
				Config.m_TileSet = Config.TILE_SET.NINETIES;
				break;
			case (Config.TILE_SET.NINETIES) :
				Config.m_TileSet = Config.TILE_SET.ABYSS;
				break;
		}
		SwitchTileSet();
	}
	
	/// <summary>
	/// Saves before asking, so the game can resume later if the player confirms and leaves; on
	/// L_YES OnGUI opens the main menu.
	/// </summary>
	public void ButtonExit() {
		SaveCurrentState();
		mMenuPopUpTime = Time.time;
		mGameState = eST_SHOW_MESSAGE_BOX;
		CleanupInGameMenu();
		mMessageBoxGO = (GameObject)Instantiate(prefabInGameMessageBox2Choices);
		mMessageBox = mMessageBoxGO.GetComponent<MessageBox>();
		mMessageBox.Setup(menus, Menus.IM_RETURN_TO_GAME, mMessageBoxButtons);
		
		mMessageBoxWhat = Menus.L_GAME_EXIT;
		
		Menus.mGUIMessageBoxActive = true;
	}
	#endregion
}
