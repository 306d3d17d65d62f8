/*
 * Works out access rights from per-role security info. IsFullAccess grants full access when
 * security is off, or when at least one role exists and every role has showSecurity set. GetRoles
 * picks the installed modules that are device databases and passes them to GetServerSecurityInfo,
 * which asks each for one serial number's security info and returns one entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;

namespace ZennoDor.UI
{


	public class Administration
	{
		public bool IsFullAccess()
		{
			return this.IsFullAccess(AppBootstrap.AppSettings.getRoles());
		}

		public bool IsFullAccess(IDictionary<string, ServerSecurityInfo> roles)
		{
			// While security is on, an empty role set gives false, because All on its own would
			// return true for no roles.
			return !AppBootstrap.UseSecurity || (roles.Any<KeyValuePair<string, ServerSecurityInfo>>() && roles.All(delegate (KeyValuePair<string, ServerSecurityInfo> d)
			{
				return d.Value.showSecurity;
			}));
		}

		public bool CanEditDevice(int serialNumber)
		{
			return true;
		}

		public SortedDictionary<string, ServerSecurityInfo> GetRoles(int serialNumber)
		{
			SortedDictionary<string, ServerSecurityInfo> sortedDictionary = new SortedDictionary<string, ServerSecurityInfo>();
			UI.Classes.InstalledModule[] dbModules = AppBootstrap.AppSettings.installedModules
				.Where(m => m.Module is GarraTix.IDeviceDataBase)
				.Cast<UI.Classes.InstalledModule>()
				.ToArray();
			ServerSecurityInfo serverSecurityInfo = this.GetServerSecurityInfo(serialNumber, dbModules);
			// When no module returns info, the dictionary comes back empty.
			if (serverSecurityInfo != null)
			{
				sortedDictionary.Add(serverSecurityInfo.roleName, serverSecurityInfo);
			}
			return sortedDictionary;
		}

		public ServerSecurityInfo GetServerSecurityInfo(int? serialNo, IList<UI.Classes.InstalledModule> dbModules)
		{
			if (serialNo == null)
			{
				return null;
			}
			ServerSecurityInfo serverSecurityInfo = null;
			foreach (UI.Classes.InstalledModule installedModule in dbModules)
			{
				ServerSecurityInfo securityInfo = ((GarraTix.UI.IDeviceDataBase)installedModule.Module).GetSecurityInfo(serialNo.Value);
				// The first non-null result is taken. After that, a result replaces it only when
				// the held one compares greater, so the lowest by CompareTo wins.
				if (serverSecurityInfo == null)
				{
					serverSecurityInfo = securityInfo;
				}
				else if (securityInfo != null && serverSecurityInfo.CompareTo(securityInfo) > 0)
				{
					serverSecurityInfo = securityInfo;
				}
			}
			return serverSecurityInfo;
		}
	}
}
