/*
 * Holds a set of sync file items together with the user rights that go with them, through plain
 * get and set accessors.
 */
using System.Collections.Generic;
using ZennoDor.UI.Classes;
using DataLoader;

internal sealed class SyncContext
{
	private IEnumerable<SyncFileItem> syncFiles;

	private UserRights rights;

	public IEnumerable<SyncFileItem> SyncFiles
	{
		get
		{
			return syncFiles;
		}
		set
		{
			syncFiles = value;
		}
	}

	public UserRights Rights
	{
		get
		{
			return rights;
		}
		set
		{
			rights = value;
		}
	}
}
