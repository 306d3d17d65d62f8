/*
 * Role entry for a lookup list whose caption gets a trailing asterisk while IsModified is set, and
 * which orders by role name so it can be sorted directly or through the IComparer form.
 */
using System;
using System.Collections.Generic;

internal sealed class LookUpItem : IComparer<LookUpItem>, IComparable<LookUpItem>
{
	public string RoleName;

	public bool IsModified;

	public string Caption
	{
		get
		{
			if (!IsModified)
			{
				return RoleName;
			}
			return RoleName + "*";
		}
	}

	public LookUpItem(string roleName)
	{
		RoleName = roleName;
	}

	public int Compare(LookUpItem x, LookUpItem y)
	{
		return x.CompareTo(y);
	}

	public int CompareTo(LookUpItem other)
	{
		// Ordinal rules don't apply here: string.CompareTo is culture-sensitive, and a null
		// RoleName on this instance throws.
		return RoleName.CompareTo(other.RoleName);
	}
}
