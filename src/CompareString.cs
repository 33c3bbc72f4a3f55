using System;
using System.Collections;
 
 	/// <summary>
	/// A comparator that can be passed to Sort
	/// </summary>
public class CompareString : IComparer
{
	/// <summary>
	/// Each comparer keeps its own sort order.
	/// </summary>
	public CompareString(bool Descending)
	{
						
		if (Descending)
			m_Multiplier = -1;
		else
			m_Multiplier = 1;
	}
	
	int m_Multiplier = 1;
	
 	/// <summary>
	/// Compare two strings, reversed when descending
	/// </summary>
    public int Compare(Object x, Object y)
    {
		// Both arguments must be strings or the cast throws.
		int value = ((string)x).CompareTo((string)y);
		
		return value * m_Multiplier;
    }
}
