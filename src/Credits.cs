/*
 * Shows the credits screen: a background zoom image, a logo, framed credit text and a back button
 * that plays a click and returns to the options menu. Start converts inspector rects to pixels,
 * Setup stores the menus and locale, and OnGUI draws only once Setup has set the menus reference.
 */
using UnityEngine;

public class Credits : MonoBehaviour
{
	//Properties
	public Texture mChristmasLogo;
	public Texture mBGZoom;
    public Texture mBGFrame2;
  	public Texture mBGAdvanced;
	public Rect mRectLogo;
	public Rect mRectZoom;
	public Rect mRectCredits;
	public Rect mRectCurrentTeam;
	public Rect mRectFormerTeam;
	public Rect mRectCreditsText;
    public Rect mRectBGFrame;
  	public Rect mRectAdvanced;
	public Rect mRectOKButton;
	
	//Local reference to locale
	private LocaleHandler m_LocaleText;
	
	//Local reference to the menus
	private Menus m_Manager;
	
	private bool m_Ready;
	
	void Start()
	{
		//Do this here because Screen.height and Screen.width may not be constant till then
		int width = (int)(mRectZoom.width * Screen.width);	
		int height = (int)(mRectZoom.height * Screen.height);
		mRectZoom = new Rect(mRectZoom.x * Screen.width - (width / 2), mRectZoom.y * Screen.height- (height / 2), width, height);
		
		// The logo keeps its pixel proportions scaled to screen height against 768: a
		// 256-pixel-wide texture on a 1536-high screen is drawn 512 wide. Its y fraction is
		// measured up from the bottom edge.
		width = (Screen.height * mChristmasLogo.width) / 768;
		height = (Screen.height * mChristmasLogo.height) / 768;
		mRectLogo = new Rect(mRectLogo.x * Screen.width - (width / 2), 
		                     Screen.height - (mRectLogo.y * Screen.height) - (height / 2), 
		                     width, 
		                     height);
		                     
		mRectCredits = Globals.ScaleRect(mRectCredits);
		mRectCurrentTeam = Globals.ScaleRect(mRectCurrentTeam);
		mRectFormerTeam = Globals.ScaleRect(mRectFormerTeam);
		mRectCreditsText = Globals.ScaleRect(mRectCreditsText);
		mRectBGFrame = Globals.ScaleRect(mRectBGFrame);
		mRectAdvanced = Globals.ScaleRect(mRectAdvanced);
		mRectOKButton = new Rect((mRectOKButton.x - (mRectOKButton.width / 2)) * Screen.width,
			(mRectOKButton.y - (mRectOKButton.height / 2)) * Screen.height,
			mRectOKButton.width * Screen.width,
			mRectOKButton.height * Screen.height);
	}
	
   	/// <summary>
	/// Draw gui elements
	/// </summary>
	void OnGUI()
	{
		if (m_Manager)
		{
			GUI.skin = m_Manager.GetGUISkin();
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			
			//Draw zoom
			GUI.DrawTexture(mRectZoom, mBGZoom);
			
			//Draw logo
			GUI.DrawTexture(mRectLogo, mChristmasLogo);
			
			//Draw frames
			GUI.DrawTexture(mRectBGFrame, mBGFrame2);
			GUI.DrawTexture(mRectAdvanced, mBGAdvanced);
						
			// Each label is drawn first in black, offset by AddToRect(1, 1), then in the skin
			// colour on top, giving a drop shadow; the label colour is saved and restored around
			// the black pass.
			Color temp = GUI.skin.label.normal.textColor;
			GUI.skin.label.normal.textColor = Color.black;
			GUI.Label(Globals.AddToRect(mRectCreditsText, 1, 1), Values.CreditsText());
			GUI.Label(Globals.AddToRect(mRectCredits, 1, 1), Values.CreditsPrefix() + m_LocaleText.getString(12));
			GUI.Label(Globals.AddToRect(mRectCurrentTeam, 1, 1), m_LocaleText.getString(51));
			GUI.Label(Globals.AddToRect(mRectFormerTeam, 1, 1), m_LocaleText.getString(52));
			GUI.skin.label.normal.textColor = temp;

			GUI.Label(mRectCreditsText, Values.CreditsText());
			GUI.Label(mRectCredits, Values.CreditsPrefix() + m_LocaleText.getString(12));
			GUI.Label(mRectCurrentTeam, m_LocaleText.getString(51));
			GUI.Label(mRectFormerTeam, m_LocaleText.getString(52));
						
			//Draw Back button
			GUI.skin.button.font = GUI.skin.customStyles[1].font;
			// A press counts only once the fade reports ready, and clearing m_Ready afterwards
			// blocks repeat presses during the switch.
			if (GUI.Button(mRectOKButton, m_LocaleText.getString(6)) && m_Ready)
			{
				m_Manager.PlayClick();
				m_Manager.ShowOptions();
				m_Ready = false;
			}
		}
		
		// The fade handler is polled every OnGUI call until it returns true.
		if (!m_Ready)
			m_Ready = m_Manager.FadeHandler();
	}
	
	/// <summary>
	/// Setup
	/// </summary>
	public void Setup(Menus ms)
	{	
		//Store local reference
		m_Manager = ms;
		m_LocaleText = ms.GetLocale();
	}
	
	/// <summary>
	/// Called every frame to do calculations specific to this object
	/// </summary>
	void Update()
	{
	}
}
