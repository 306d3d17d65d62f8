/*
 * Extension helpers that collect a module's controls of a given type and that name and find a
 * schema's offline store files. A store file name joins the schema GUID, host, port and login with
 * underscores, and the lookup matches files by that GUID prefix.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Classes;
using ZennoDor.Modules;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.Modules.Protocol;
using ZennoDor.Modules.Schemes;
using ZennoDor.UI.Classes;
using GarraTix;
using GarraTix.UI;
using DevExpress.Skins;
using BrariNo.Extenders;
using DevExpress.XtraBars.Docking;
using GarraTix.Extenders;

namespace ZennoDor.UI.Extenders
{
	public static partial class OtherExtenders
	{
		/// <summary>
		/// Returns the containers of a specific type for current element.
		/// </summary>
		/// <returns>The containers by type.</returns>
		public static Control[] getModuleContainers<T>(this InstalledModule iModule)
			where T : Control
		{
			// Each non-null module control is passed to installModulContainers with the one shared
			// list and mask 1. An empty result gives null rather than an empty array.
			ModuleControl[] mControls = iModule.GetModuleControls();
			if (mControls == null) return null;
			List<T> list = new List<T>();
			int mask = 1;
			// search for all containers 
			foreach (var mc in mControls.Where(x => (x != null)))
			{
				if (installModulContainers<T>(mc, list, mask)) list.ToArray();
			}
			return list.Count > 0 ? list.ToArray() : null;
		}
		public static string getOfflineStoreFileName(this HostEndPoint server, string dataFolder, Guid schemaGUID, string userLogin)
		{
			// '/' and GlobalSettings.DSC become '-' in the host and the login. Host "a/b" with
			// port 80 gives {guid}_a-b_80_{login}{extension}.
			var host = server.hostName.Replace('/', '-').Replace(GlobalSettings.DSC, '-');
			var user = userLogin.Replace('/', '-').Replace(GlobalSettings.DSC, '-');
			return Path.Combine(dataFolder, $"{schemaGUID.ToString()}_{host}_{server.port.ToString()}_{user}{GlobalSettings.OFFLINE_STORE_FILENAME_EXTENSION}");
		}
		public static string[] getOfflineStoreFileNames(this Guid schemaGUID, string dataFolder)
		{
			// Only the top folder is searched, and the returned full paths are lowercased, so
			// anything compared against them must be lowercased too.
			return Directory.EnumerateFiles(dataFolder, $"{schemaGUID.ToString()}_*.{GlobalSettings.OFFLINE_STORE_FILENAME_EXTENSION}", SearchOption.TopDirectoryOnly).Select(x => x.ToLower()).ToArray();
		}
	}
}
