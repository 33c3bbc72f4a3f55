using System;
using System.Collections;
 
 	/// <summary>
	/// A comparator that can be passed to Sort
	/// </summary>
public class CompareString : IComparer
{
	/// <summary>
	/// The multiplier is static, so the most recently built comparer sets the sort order for every
	/// instance.
	/// </summary>
	public CompareString(bool Descending)
	{
						
		if (Descending)
			m_Multiplier = -1;
		else
			m_Multiplier = 1;
	}
	
	static int m_Multiplier = 1;
	
 	/// <summary>
	/// Compare two strings, reversed when descending
	/// </summary>
    public int Compare(Object x, Object y)
    {
		int value = 0;
		// Both arguments must be strings or the cast throws.
		value = ((string)x).CompareTo((string)y);
		
		return value * m_Multiplier;
    }
}
