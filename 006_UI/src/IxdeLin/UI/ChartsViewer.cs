using DevExpress.XtraCharts;
using System;
using System.Linq;
using GarraTix;
using GarraTix.UI;

namespace IxdeLin.UI
{
	public class ChartsViewer : IxdeLin.ChartsViewer, GarraTix.UI.IViewer, GarraTix.UI.IAutoGRAPHModule
	{
		#region private fields


		private ChartsViewerPanel viewerPanel;

		private bool autoFilterUncheckedRef;

		#endregion

		#region public methods

		void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog messageType, GarraTix.HostSetting hostSetting, Guid senderGuid)
		{
		}

		/// <summary>
		/// Returns the module's <see cref="IxdeLin.UI.ChartsViewer"/> associated controls based on the selected element and given options categories.
		/// </summary>
		/// <param name="baseShellProvider">The AutoGRAPH instance's shell.</param>
		/// <param name="type">The <see cref="SettingsType"/> category.</param>
		/// <param name="element">The selected <see cref="ElementType"/>.</param>
		/// <param name="flags">The <see cref="ModuleControlsFlags"/>.</param>
		/// <param name="modComSettingsObject">The module common settings.</param>
		/// <param name="modIndSettingsObject">The module individual settings.</param>
		/// <param name="grpComSettingsObject">The group common settings.</param>
		/// <param name="devComSettingsObject">The device common settings.</param>
		/// <returns>A <see cref="ModuleControl"/> array containing the <see cref="ChartsViewerPanel"/> if the given <paramref name="type"/> is <see cref="SettingsType.Viewer"/>, the panel being refreshed with the first given module individual settings;<para/>
		/// The <see cref="ChartsAppearanceModIndOptSheet"/> and <see cref="ChartsTechModIndOptSheet"/> if the given <paramref name="type"/> is <see cref="SettingsType.ModuleIndividual"/> and the given <paramref name="element"/> is <see cref="ElementType.Device"/>;<para/>
		/// Or <see langword="null"/> in other cases.</returns>
		public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object devComSettingsObject)
		{
			if (type == SettingsType.IndividualSettings && element == ElementType.Module) // the options window asks the module's own pages so
				(type, element) = (SettingsType.ModuleIndividual, ElementType.Device);
			switch (type)
			{
				case SettingsType.Viewer:
					// Each call for the viewer creates a new panel and replaces the stored one, so
					// later notifications go only to the newest panel.
					viewerPanel = new ChartsViewerPanel(baseShellProvider);

					var controls = new ModuleControl[] { viewerPanel };

					// With no settings, or an empty array, the panel is returned without being
					// refreshed.
					if (modIndSettingsObject == null)
						return controls;

					var modIndSettings = (GarraTix.IAutoGRAPHSettings[])modIndSettingsObject;

					if (!modIndSettings.Any())
						return controls;

					// Only the first entry is used; if it is not a ModIndSettings, no refresh is
					// done.
					var rootSettings = modIndSettings[0] as IxdeLin.ModIndSettings;

					if (rootSettings != null)
						viewerPanel.RefreshView(rootSettings, baseShellProvider);

					return controls;

				case SettingsType.ModuleIndividual:
					switch (element)
					{
						case ElementType.Device:
							return new ModuleControl[] { new ChartsAppearanceModIndOptSheet(), new ChartsTechModIndOptSheet() };
					}
					// Other elements for module individual settings fall through to return null.
					break;
			}

			return null;
		}


		#endregion


		public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
			// The base class handles the change first; the panel is touched only if a viewer panel
			// has already been created.
			base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);

			if (viewerPanel == null)
				return;

			// A devices tree change always reattaches and redraws; connection or data elaboration
			// changes do so only when they concern a source.
			if (types.HasFlag(SettingsType.DevicesTree) ||

				((types.HasFlag(SettingsType.ConnectionFSI) ||

				types.HasFlag(SettingsType.DataElaboration)) &&

				element == ElementType.Source))
			{
				viewerPanel.AttachTreeShell(shellProvider, true);
				viewerPanel.RefreshChart(shellProvider);
			}
			else if (types.HasFlag(SettingsType.ModuleIndividual) && (element == ElementType.Device))
			{
				// Previous settings may be null or empty, in which case the tree is not reattached
				// here; only a changed colors autocorrection value triggers it.
				var prevModIndSettings = previousSettings.getMyPrevSettings(SettingsType.ModuleIndividual, ElementType.Device, Guid.Empty, InheritType.Inherited);
				var prevSettings = prevModIndSettings != null && prevModIndSettings.Length >= 1 ? prevModIndSettings[0] as IxdeLin.ModIndSettings : null;
				// Like the previous settings, the current settings may be null, empty or not a
				// ModIndSettings, in which case the tree is not reattached here.
				var currentModIndSettings = shellProvider.GetMySettings(SettingsType.ModuleIndividual, ElementType.Device, Guid.Empty, InheritType.Inherited);
				var currentSettings = currentModIndSettings != null && currentModIndSettings.Length >= 1 ? currentModIndSettings[0] as IxdeLin.ModIndSettings : null;

				if (prevSettings != null && currentSettings != null && prevSettings.ColorsAutocorrection != currentSettings.ColorsAutocorrection)
					viewerPanel.AttachTreeShell(shellProvider, true);
			}

			// Runs after the reattach branch above, so a module individual change on a device
			// refreshes the view even when colors autocorrection is unchanged.
			if (types.HasFlag(SettingsType.ModuleIndividual) && (element == ElementType.Device))
			{
				var modIndSettings = shellProvider.GetMySettings(SettingsType.ModuleIndividual, ElementType.Device, Guid.Empty, InheritType.Inherited);

				if (modIndSettings == null || !modIndSettings.Any())
					return;

				var rootSettings = modIndSettings[0] as IxdeLin.ModIndSettings;

				if (rootSettings == null)
					return;

				viewerPanel.RefreshView(rootSettings, shellProvider);
			}
		}
		public override void InvalidSources(GarraTix.IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
		{
			base.InvalidSources(shellProvider, changeType, senderGuid);

			if (viewerPanel == null)
				return;

			switch (changeType)
			{
				case SourceChangeType.Connecting:

					viewerPanel.AttachTreeShell(shellProvider, true);
					// Remembered until uploading the cache finishes, so the attach done then
					// repeats this flag; it is cleared only after that attach.
					autoFilterUncheckedRef = true;
					break;

				case SourceChangeType.DevicesFound:

					// Found devices only clear the chart data; the tree is not reattached.
					viewerPanel.ResetChartData();

					break;
				case SourceChangeType.SourceSolved:
				case SourceChangeType.SourceRequestUploadingCache:
					viewerPanel.AttachTreeShell(shellProvider, true);
					break;

				case SourceChangeType.SourceRequestUploadingCacheFinished:
					// Passes true only when a connection started since the last finished upload;
					// otherwise the tree is reattached with false.
					viewerPanel.AttachTreeShell(shellProvider, autoFilterUncheckedRef);
					viewerPanel.RefreshChart(shellProvider);
					autoFilterUncheckedRef = false;
					break;

				case SourceChangeType.SourceSelecting:
				case SourceChangeType.SourceRequestEntries:
				case SourceChangeType.SourceRequestEntriesFinished:
				case SourceChangeType.SourceRequestDevices:
				// These changes, and any others not listed, leave the panel as it is.
				default:
					break;
			}
		}

		#region IData

		void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor shellProvider, int logIndex, DateTime logTime, PositionType positionerType, bool lookingForData, bool lookingForAccurateTime, ReportTimeSpanAndType reportTimeSpanAndType)
		{
			// Copies the field to a local, so the null check and the call see the same panel even
			// if the field is replaced in between.
			ChartsViewerPanel viewerPanel = this.viewerPanel;
			if (viewerPanel == null)
				return;

			// Only the log time is used; the index, positioner type and search flags are ignored.
			viewerPanel.ApplyStartTime(logTime);
		}

		Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider)
		{
			if (viewerPanel != null)
				return viewerPanel.ParamsTreeGuid;
			else
				return Guid.Empty;
		}

		void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor shellProvider, int logIndex, DateTime logTime, PositionType positionerType, bool lookingForData, bool lookingForAccurateTime, ReportTimeSpanAndType reportTimeSpanAndType)
		{
			ChartsViewerPanel viewerPanel = this.viewerPanel;
			if (viewerPanel == null)
				return;

			// The zero entry sets the time offset, while the current entry sets the start time.
			viewerPanel.ApplyTimeOffset(logTime);
		}

		Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellProvider)
		{
			return Guid.Empty;
		}
		#endregion
	}

}
