using UnityEngine;
using System.Runtime.InteropServices;

public class Config
{
	public const int WIDESCREEN_IPAD = 10;
	public enum TILE_SET { ABYSS, EXTINCTION, GRIM, NINETIES };
	public static TILE_SET m_TileSet = TILE_SET.ABYSS;
	public static bool m_bStuckCorrection = false;
	
	//UNIX FOLDER BITS
	#if UNITY_IPHONE
	[DllImport ("__Internal")]
	#else
	[DllImport ("Fullaccess")]
	#endif		
	private static extern string GetSharedUserDataFolder();

	//UNIX FOLDER BITS
	#if UNITY_IPHONE
	[DllImport ("__Internal")]
	#else
	[DllImport ("Fullaccess")]
	#endif		
	private static extern string GetApplicationSupportFolder();
	
	//UNIX FOLDER BITS
	#if UNITY_IPHONE
	[DllImport ("__Internal")]
	#else
	[DllImport ("Fullaccess")]
	#endif		
	private static extern string GetLogsFolder();
	
	//UNIX ROOTER
	#if UNITY_IPHONE
	[DllImport ("__Internal")]
	#else
	[DllImport ("Fullaccess")]
	#endif
	private static extern bool GiveDirectoryFullAccessOSX(string folder);
	
	//Windows ROOTER
	#if UNITY_IPHONE
	[DllImport ("__Internal")]
	#else
	[DllImport ("fullaccess")]
	#endif
	private static extern bool GiveDirectoryFullAccess(string folder);

	public static bool m_bFullscreen = true;

	// Registration: the key entered (none unless something sets it), the install page shown on the
	// first demo exit, and the A build's wait before the "Loading" level comes back
	public static string keyValue = string.Empty;
	public static bool launchInstallURL = true;
	public static bool fadeToNextLevelDone = false;
	public static float loadingTimerWait = 300.0f;
	public static string m_sLastPlayed = string.Empty;
	public static float m_fPhaseLastCompleted = 60.0f * 60.0f;

	/// <summary>
	/// Loads new preferences
	/// </summary>
	public static void Load()
	{
		LoadData();
	}
	
	/// <summary>
	/// Loads Data
	/// </summary>
	public static void LoadData()
	{
		string text = string.Empty;
		if (PlayerPrefs.HasKey(Values.ConfigKey()))
		{
			text = PlayerPrefs.GetString(Values.ConfigKey());
			using (System.IO.StringReader sr = new System.IO.StringReader(text))
			{
				LoadDataFunction(sr);
			}
		}
	}
	
	public static void LoadDataFunction(System.IO.StringReader sr)
	{
		
		if (sr == null)
			return;
        	
		try
		{
			m_bFullscreen = bool.Parse(sr.ReadLine());
			m_sLastPlayed = sr.ReadLine();
			m_bStuckCorrection = bool.Parse(sr.ReadLine());
			m_fPhaseLastCompleted = float.Parse(sr.ReadLine());
			m_TileSet = (TILE_SET) int.Parse(sr.ReadLine());
		}
		catch (System.Exception e)
		{
			//If there's an error, then an old config is used, probably, then set to defaults
			Globals.WriteLogForce(Values.ConfigErrorMessage() + e.ToString());
		}
	}
	
	/// <summary>
	/// Save preferences
	/// </summary>
	public static void Save()
	{
		var sb = new System.Text.StringBuilder();
		
		using (System.IO.StringWriter sw = new System.IO.StringWriter(sb))
		{ 
			SaveDataFunction(sw); 
		} 
		PlayerPrefs.SetString(Values.ConfigKey(), sb.ToString());
	}
	
	public static void SaveDataFunction(System.IO.StringWriter sw)
	{
		if (sw == null)
			return;
			
		if (Menus.m_Game != null)
			m_fPhaseLastCompleted = Menus.m_Game.GetCurrentPhaseLength() - Menus.m_Game.elapsed;
		
		sw.WriteLine(m_bFullscreen.ToString());
		sw.WriteLine(m_sLastPlayed);
		sw.WriteLine(m_bStuckCorrection.ToString());
		sw.WriteLine(m_fPhaseLastCompleted.ToString());
		sw.WriteLine(((int)m_TileSet).ToString());
	}
	
	//UNIX FOLDERS---------------------------------------------------
	/// <summary>
	/// Get config folder
	/// </summary>
	public static string GetConfigFolder()
	{
		return GetRootFolder() + Values.ConfigFolderName();
	}
	
	/// <summary>
	/// Get root folder
	/// </summary>
	public static string GetRootFolder()
	{
		if ((Application.platform == RuntimePlatform.OSXPlayer) || (Application.platform == RuntimePlatform.OSXEditor))
		{
			if (Globals.CurrentBuild == Globals.GAME_BUILD_TYPE.Christmas)
				return GetApplicationSupportFolder();
			else
				return GetSharedUserDataFolder();
		}
		else if ((Application.platform == RuntimePlatform.WindowsPlayer)
				|| (Application.platform == RuntimePlatform.WindowsEditor))
		{
			return System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Create config folder - assumign the only problem is the folder doesn't exist
	/// </summary>
	public static void CreateFolder()
	{
		//Get folder to create
		string ConfigFolder = GetConfigFolder();
			
		//If nt exists, create it
		if (!System.IO.Directory.Exists(ConfigFolder))
			System.IO.Directory.CreateDirectory(ConfigFolder);
		
		//Now use the access tool in some fashion - eventually, recursively give access one folder up
		//until we've reached the shared game data folder, so it can be accessed from other games
		string ConfigPath = GetRootFolder();
        for (string LoopPath = ConfigFolder; ConfigPath != LoopPath; LoopPath = LoopPath.Remove(LoopPath.Length-1))
        {
			SetAccessRights(LoopPath);

            if (LoopPath.EndsWith(Values.PathSeparator()) || LoopPath.EndsWith(Values.AltPathSeparator()))
            {
				LoopPath = LoopPath.Substring(0, LoopPath.Length - 1);
            }
            for (; !LoopPath.EndsWith(Values.PathSeparator()) && !LoopPath.EndsWith(Values.AltPathSeparator()); LoopPath = LoopPath.Remove(LoopPath.Length-1));
        }
	}
	
	/// <summary>
	/// Add read and write access
	/// </summary>
	public static void SetFileAccess(string file)
	{
		if ((Application.platform == RuntimePlatform.OSXPlayer) || (Application.platform == RuntimePlatform.OSXEditor))
		{
			GiveDirectoryFullAccessOSX(file);
		}
	}
	
	/// <summary>
	/// Add read and write access
	/// </summary>
	public static void SetAccessRights(string folder)
	{
		if ((Application.platform == RuntimePlatform.OSXPlayer) || (Application.platform == RuntimePlatform.OSXEditor))
		{
			GiveDirectoryFullAccessOSX(folder);
		}
		
		if ((Application.platform == RuntimePlatform.WindowsPlayer)
				|| (Application.platform == RuntimePlatform.WindowsEditor))
		{
			//Windows local application data
			GiveDirectoryFullAccess(folder);
		}
	}
}
