/*
 * Keeps a stack of domino objects parented to this object, lays each new one out with a fixed
 * step, and drives two sprites: a counter showing how many are stacked and a score showing the
 * first domino's number. Domino names are read as two characters, one per half. The stack is
 * complete when it holds four dominoes, the first is a double and each other has that number on a
 * half. Setup must run first, since UpdateCounter only logs and returns while either sprite is
 * missing.
 */
using UnityEngine;
using System.Collections;

public class DominoStack : MonoBehaviour
{
	public Vector3 m_StackSpacing;
	
	private ArrayList m_DominoesInStack = new ArrayList();
	private Vector3 m_StackCenter = new Vector3(-5.0f, 0.0f, -1.0f);
	private PackedSprite m_Counter;
	private PackedSprite m_Score;
	private bool m_IsClamp;
	
	public GameObject m_AbyssDominoSet;
	public GameObject m_ExtinctionDominoSet;
	public GameObject m_GrimDominoSet;
	public GameObject m_NinetiesDominoSet;
	
	
	void Start()
	{
		m_IsClamp = false;
	}
	
	public string ToJson()
	{
		// Builds a list of quoted domino names in stack order, with the separator placed before
		// every name but the first.
		string json = Values.JsonOpen();
		bool First = true;
		for(int i = 0; i < m_DominoesInStack.Count; i++)
		{
			GameObject current = (GameObject)m_DominoesInStack[i];
			if (!First)
			{
				json += Values.JsonSeparator();
				First = false;
			}
			
			json += Values.JsonQuote() + current.name + Values.JsonQuote();
			First = false;
		}
		json += Values.JsonClose();
		return json;
	}
	
	public void Setup()
	{
		m_Counter = transform.FindChild(Values.CounterName()).GetComponent<PackedSprite>();
		
		// The score sprite comes from the domino set of the tile set chosen in Config.
		switch (Config.m_TileSet)
		{
			case Config.TILE_SET.ABYSS:
				m_Score = m_AbyssDominoSet.GetComponent<PackedSprite>();
			break;
			
			case Config.TILE_SET.EXTINCTION:
				m_Score = m_ExtinctionDominoSet.GetComponent<PackedSprite>();
			break;
			
			case Config.TILE_SET.GRIM:
				m_Score = m_GrimDominoSet.GetComponent<PackedSprite>();
			break;
			
			case Config.TILE_SET.NINETIES:
				m_Score = m_NinetiesDominoSet.GetComponent<PackedSprite>();
			break;
		}
	}
	
	public void Add(GameObject domino)
	{
		if (m_StackCenter == Vector3.zero)
			m_StackCenter = domino.transform.position;
		
		// Each domino is offset from the stack centre by its index times the spacing, with x and z
		// decreasing and y increasing: with spacing (0.1, 0.2, 0.1) the third domino, index 2,
		// sits 0.2 lower in x, 0.4 higher in y and 0.2 lower in z.
		Vector3 pos = transform.position + m_StackCenter;
		pos.x -= m_DominoesInStack.Count * m_StackSpacing.x;
		pos.y += m_DominoesInStack.Count * m_StackSpacing.y;
		pos.z -= m_DominoesInStack.Count * m_StackSpacing.z;
		
		domino.transform.position = pos;
		domino.transform.parent = transform;
		
		Globals.CutFloatDecimals(domino, 0.5f);
		
		m_DominoesInStack.Add(domino);
		UpdateCounter();
	}
	
	public void Remove()
	{
		int top = m_DominoesInStack.Count - 1;
		if (top < 0)
			return;
		
		// Only the list entry is dropped; the GameObject is not moved, reparented or destroyed
		// here.
		m_DominoesInStack.RemoveAt(top);
		UpdateCounter();
	}
	
	public GameObject GetTop()
	{
		int top = m_DominoesInStack.Count - 1;
		if (top < 0)
			return null;
		else
			return (GameObject)m_DominoesInStack[top];
	}
	
	public int GetNumDominoes()
	{
		return m_DominoesInStack.Count;
	}
	
	public bool IsComplete()
	{
		return m_IsClamp;
	}
	
	public void UpdateCounter()
	{	
		if (!m_Counter)
		{
			Globals.WriteLog(Values.MissingCounterMessage());
			return;
		}
		
		if (!m_Score)
		{
			Globals.WriteLog(Values.MissingScoreMessage());
			return;
		}
		
		m_Counter.PlayAnim(m_DominoesInStack.Count.ToString());
		m_IsClamp = false;
		
		// Example: a first 33 then 13, 35 and 63 all hold a 3, so the counter plays the clamp
		// animation and IsComplete turns true; a first domino that is not a double shows no score.
		if ((m_DominoesInStack.Count > 0)
			&& (((GameObject)m_DominoesInStack[0]).name.Substring(0, 1) == ((GameObject)m_DominoesInStack[0]).name.Substring(1, 1)))
		{
			string first = ((GameObject)m_DominoesInStack[0]).name.Substring(0, 1);
			m_Score.PlayAnim(first);
			
			if (m_DominoesInStack.Count == 4)
			{	
				bool contain = true;
				for (int i = 1; i < 4; i++)
				{
					if (first != ((GameObject)m_DominoesInStack[i]).name.Substring(0, 1)
						&& first != ((GameObject)m_DominoesInStack[i]).name.Substring(1, 1))
					{
						contain = false;
						break;
					}
				}
				
				if (contain)
				{
					m_Counter.PlayAnim(Values.ClampAnimation());
					m_IsClamp = true;
				}
			}
		}
		else
		{
			m_Score.PlayAnim(Values.NoScoreAnimation());
		}
	}
	
	void Update()
	{
	}
}
