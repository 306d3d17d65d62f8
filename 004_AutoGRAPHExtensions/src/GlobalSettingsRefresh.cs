/*
 * After a settings refresh, finds the first ModComSettings among the current data handler's device
 * data filter settings and sets its createAreaPolygons flag. A null data handler, shell provider
 * or settings list skips the change, and the result is always true.
 */
using ZennoDor;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer.Extenders;
using System.Linq;

namespace AutoGRAPH.Extensions
{
	public class GlobalSettingsRefresh : IGlobalSettingsRefresh
	{
		public bool OnAfterRefresh(GlobalSettingsService settings, ElementTypes elementTypes = ElementTypes.All)
		{
			var devhSettings = settings.CurrentDataHandler?.ShellProvider?.GetMySettings(GarraTix.SettingsType.DeviceDataFilter, GarraTix.ElementType.Device
					, settings.CurrentDataHandler.GUID, GarraTix.InheritType.Normal)?.OfType<ModComSettings>().FirstOrDefault();
			if (devhSettings != null)
				devhSettings.createAreaPolygons = true;
			return true;
		}
	}
}
