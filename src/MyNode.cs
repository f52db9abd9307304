using System;

/// <summary>
/// A team id and a number (wins, or a random draw). A struct, so callers fill array elements in
/// place. Sorting puts the largest num first.
/// </summary>
public struct MyNode : IComparable
{
	public int id;
	public int num;

	public int CompareTo(object obj)
	{
		return ((MyNode)obj).num.CompareTo(num);
	}
}
