/*
 * Answers access questions for the UI from the application's security settings and from installed
 * modules that implement IDeviceDataBase. GetRoles filters those modules and passes them to
 * GetServerSecurityInfo, which returns the minimum security info for a serial number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.UI.Classes;

namespace ZennoDor.UI;

public class Administration
{
	public bool IsFullAccess()
	{
		return IsFullAccess(AppBootstrap.Settings.getRoles());
	}

	/// <summary>
	/// With security enabled, an empty role set gives false, and one role with showSecurity false
	/// also gives false.
	/// </summary>
	public bool IsFullAccess(IDictionary<string, ServerSecurityInfo> roles)
	{
		if (!AppBootstrap.SecurityEnabled)
		{
			return true;
		}
		if (roles.Any())
		{
			return roles.All((KeyValuePair<string, ServerSecurityInfo> a) => a.Value.showSecurity);
		}
		return false;
	}

	public bool CanEditDevice(int serialNumber)
	{
		return true;
	}

	public SortedDictionary<string, ServerSecurityInfo> GetRoles(int serialNumber)
	{
		SortedDictionary<string, ServerSecurityInfo> sortedDictionary = new SortedDictionary<string, ServerSecurityInfo>();
		// Only modules that implement IDeviceDataBase are kept, and the cast in
		// GetServerSecurityInfo relies on this filter.
		Classes.InstalledModule[] dbModules = AppBootstrap.Settings.installedModules.Where((InstalledModule m) => m.Module is IDeviceDataBase).Cast<Classes.InstalledModule>().ToArray();
		ServerSecurityInfo serverSecurityInfo = GetServerSecurityInfo(serialNumber, dbModules);
		// If no module returns info, the dictionary stays empty, so it holds at most one entry.
		if (serverSecurityInfo != null)
		{
			sortedDictionary.Add(serverSecurityInfo.roleName, serverSecurityInfo);
		}
		return sortedDictionary;
	}

	public ServerSecurityInfo GetServerSecurityInfo(int? serialNo, IList<Classes.InstalledModule> dbModules)
	{
		if (!serialNo.HasValue)
		{
			return null;
		}
		ServerSecurityInfo serverSecurityInfo = null;
		foreach (ServerSecurityInfo item in dbModules.Select((Classes.InstalledModule m) => ((GarraTix.UI.IDeviceDataBase)m.Module).GetSecurityInfo(serialNo.Value)))
		{
			// Null results are skipped. An item replaces the current one only when
			// current.CompareTo(item) > 0, so the smallest item wins and on ties the earlier one
			// is kept. If every result is null, the method returns null.
			if (item != null && (serverSecurityInfo == null || serverSecurityInfo.CompareTo(item) > 0))
			{
				serverSecurityInfo = item;
			}
		}
		return serverSecurityInfo;
	}
}
