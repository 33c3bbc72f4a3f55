/*
 * Shows a debug overlay, toggled by holding left Ctrl and left Shift and pressing F1, with a
 * frame-rate reading and, when a game exists, its elapsed value.
 */
using UnityEngine;

public class Core : MonoBehaviour
{
    public bool m_bShowDebug;
    public int m_iFps;
    public float m_fTimeLastFpsUpdate;

	void Awake ()
	{
	}
	
	void Start ()
	{
	}
	
	void Update ()
	{
        LogicFps();
        LogicDebug();
	}
	
	void OnGUI()
	{
        if (m_bShowDebug)
        {
            GUI.skin.label.normal.textColor = Color.white;
            Globals.DrawTextWithShadow(new Rect(0, 0, 30, 20), m_iFps.ToString());
            
            if (Menus.m_Game != null)
                Globals.DrawTextWithShadow(new Rect(0, 50, 30, 20), Menus.m_Game.elapsed.ToString());
        }
	}

    //Fps counter
    void LogicFps()
    {
        // The reading updates at most every half second and only while shown, from the last
        // frame's delta: 0.016 s gives (int)62.5 = 62.
        if (m_bShowDebug && (Time.time > (m_fTimeLastFpsUpdate + 0.5f)))
        {
            m_iFps = (int)(1.0f / Time.deltaTime);
            m_fTimeLastFpsUpdate = Time.time;
        }
    }

    void LogicDebug()
    {
        // Look for CTRL + SHIFT + F1
        if (Input.GetKey(KeyCode.LeftControl)
            && Input.GetKey(KeyCode.LeftShift)
            && Input.GetKeyDown(KeyCode.F1))
        {
            if (m_bShowDebug)
            {
                m_bShowDebug = false;
            }
            else
            {
                m_bShowDebug = true;
            }
        }
    }
}
