using System;
using System.Collections.Generic;
using GarraTix;

namespace AutoGRAPHVehicleCard.UI
{
	/// <summary>
	/// The vehicle card's module class (the code holds the card sheet and its settings, not the class the program finds
	/// them through, which sets the sheet's internal modes): an element's common settings get the card sheet in its
	/// compact, editable form, bound to that element's registry properties; the viewer gets it read-only, and a change of
	/// the sources binds it to the device or group the viewer shows.
	/// </summary>
	[ModuleInfo("Vehicle card", "Basic", "The vehicle's card: its registry properties (OBD, licence, production)", "VehicleCard", false)]
	public class VehicleCardModule : GarraTix.Modules.SimpleModule, GarraTix.UI.IViewer
	{
		private VehicleCardElmDevComOptCertSheet viewerSheet;

		public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags,
			object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
		{
			// the elements form asks a device's own page as Common (FileSettingsElementOptions) and makes its settings as ElmCom
			if ((type == SettingsType.ElmCom || type == SettingsType.Common) && element == ElementType.Device)
				return new ModuleControl[] { new VehicleCardElmDevComOptCertSheet { IsCompact = true } };
			if (type == SettingsType.Viewer)
			{
				// the host gives the panel its settings (GetSettings), which makes its fields' properties (read from the
				// viewer's device by BindShell)
				viewerSheet = new VehicleCardElmDevComOptCertSheet { IsViewOnly = true };
				return new ModuleControl[] { viewerSheet };
			}
			return null;
		}

		IAutoGRAPHSettings[] GarraTix.IAutoGRAPHModule.GetSettingsObject(GarraTix.IZennoDor shellProvider, SettingsType type, ElementType element)
		{
			// The card sheet keeps the field that was focused when it was left.
			// the options tree lists a device's own settings by the descriptions it gets for Common (CommonOptionSettings)
			return (type == SettingsType.ElmCom || type == SettingsType.Common) && element == ElementType.Device ? new IAutoGRAPHSettings[] { new ElmDevComSettings() } : null;
		}

		void GarraTix.IViewer.InvalidSources(GarraTix.IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
		{
			VehicleCardElmDevComOptCertSheet sheet = viewerSheet;
			if (sheet == null || sheet.IsDisposed)
				return;
			if (sheet.InvokeRequired)
				sheet.BeginInvoke(new Action(() => sheet.BindShell(shellProvider)));
			else
				sheet.BindShell(shellProvider);
		}

		void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor shellProvider, int fileID, DateTime udt, PositionType type, bool playerSync, bool canPassUpdates,
			ReportTimeSpanAndType skipTSandType)
		{
		}

		void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor shellProvider, int fileID, DateTime udt, PositionType type, bool playerSync, bool canPassUpdates,
			ReportTimeSpanAndType skipTSandType)
		{
		}

		Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider) => viewerSheet?.selectedGroupId ?? Guid.Empty;

		Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellProvider) => Guid.Empty;

		void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
		{
		}








	}
}
