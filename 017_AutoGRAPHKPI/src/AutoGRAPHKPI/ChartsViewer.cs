/*
 * Connects the KPI chart panel to the host through the module and viewer interfaces. The host asks
 * GetModuleControls for controls and gets a MainPanel that already holds the shell. Later, async
 * change notifications and source changes ask the shell for its panels and rebind each MainPanel
 * to the shell. Settings are created only at module level, and validation, import, log and
 * position callbacks do nothing. Both current-selection queries return Guid.Empty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Microsoft.Win32;

namespace AutoGRAPHKPI
{
	[ModuleInfo("KPI charts", "Basic", "Displays KPI charts", true)]
	public class ChartsViewer : GarraTix.UI.IViewer
	{
		public ChartsViewer()
		{
		}

		void IAutoGRAPHModule.Initialize(IZennoDor shell)
		{
		}

		/// <summary>
		/// Maps each of three selector interfaces to a layout class name, with an empty first item
		/// in the tuple. Any other type gets null.
		/// </summary>
		Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
		{
			if (type == typeof(IDeviceSelector))
				return new Tuple<string, string>(string.Empty, "AutoGRAPHKPI.ChartsViewer_SelectorLayout");            
			if (type == typeof(ITripsSelector))
				return new Tuple<string, string>(string.Empty, "AutoGRAPHKPI.ChartsViewer_SelectorLayout2");
			if (type == typeof(IViewersPlayer))
				return new Tuple<string, string>(string.Empty, "AutoGRAPHKPI.ChartsViewer_SelectorLayout3");
			return null;
		}

		/// <summary>
		/// Module settings are a single new ViewSettings whose ActiveParams map starts empty.
		/// Element settings and any other settings type get null.
		/// </summary>
		IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shell, SettingsType settingsType, ElementType elementType)
		{
			if (settingsType == SettingsType.Module)
				return new[] {new ViewSettings {ActiveParams = new Dictionary<Guid, Dictionary<string, string[]>>()}};
			if (settingsType == SettingsType.Element)
				return null;
			return null;
		}

		SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shell, object settings, List<string> errors, Guid id)
		{
			// Returns false along with the settings object it was given, whatever the input, and
			// never adds to errors.
			return new SettingsValidateResult(false, settings);
		}

		void IAutoGRAPHModule.Close(IZennoDor shell)
		{
		}

		IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shell, Guid id)
		{
			return null;
		}

		ModuleControl[] GarraTix.UI.IAutoGRAPHModule.GetModuleControls(GarraTix.UI.IZennoDor shell, SettingsType settingsType, ElementType elementType, ModuleControlsFlags flags, object firstArg, object secondArg, object thirdArg, object fourthArg)
		{
			// Only the host's panel request (AGDocument) gets a panel, and it is built already holding the shell.
			// Any other settings type gets null.
			switch (settingsType)
			{
				case SettingsType.AGDocument:
					return new ModuleControl[] {new MainPanel {Shell = shell}};                                                                                                                             
				case SettingsType.Element:
					return null;
			}
			return null;
		}

		void IAutoGRAPHModule.FireChanges(IZennoDor shell, SettingsType settingsType, ElementType elementType, PrevSettingsDelegates previous, Guid id)
		{
			// HasFlag makes this a bit test, so a settings type that combines Async with other
			// flags also causes a rebind. Changes without the Async bit are ignored.
			if (settingsType.HasFlag(SettingsType.Async))
			{
				var panels = shell.GetMyPanels();
				// When the shell reports no panels (null), there is nothing to rebind.
				if (panels == null) return;
				foreach (var panel in panels.OfType<MainPanel>()) panel.BindShell(shell);
			}
		}

		void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shell, ServerLog log, HostSetting host, Guid id)
		{
		}

		void IAutoGRAPHModule.ImportSettings(ElementType elementType, string fileName, Dictionary<string, string> values, object source, object context, ref object firstResult, ref object secondResult, ref object thirdResult, ref object fourthResult, int version)
		{ }

		void IAutoGRAPHModule.ImportSettings(ElementType elementType, string fileName, Dictionary<string, Dictionary<string, ElementImportData>> values, object source, object context, ref object firstResult, ref object secondResult, ref object thirdResult, ref object fourthResult, int version)
		{ }

		void IViewer.InvalidSources(IZennoDor shell, SourceChangeType changeType, Guid sourceId)
		{
			var panels = shell.GetMyPanels();
			if (panels == null) return;
			foreach (var panel in panels.OfType<MainPanel>())
			{
				// The trace line is written once per MainPanel and before the switch, so it also
				// appears for change types that cause no rebind.
				Trace.WriteLine($"_____{changeType}", "X");
				// Added, removed and forced-reload changes all rebind the panel the same way. Any
				// other change type leaves the panel as it is.
				switch (changeType)
				{
					case SourceChangeType.SourceSettingAdded:
						panel.BindShell(shell);
						break;
					case SourceChangeType.ForceReloadData:
						panel.BindShell(shell);
						break;
					case SourceChangeType.SourceSettingRemoved:
						panel.BindShell(shell);
						break;
				}
			}
		}

		void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor shell, int entry, DateTime time, PositionType positionType, bool firstFlag, bool secondFlag, ReportTimeSpanAndType span)
		{ }

		void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor shell, int entry, DateTime time, PositionType positionType, bool firstFlag, bool secondFlag, ReportTimeSpanAndType span)
		{ }

		/// <summary>
		/// Returns Guid.Empty whether or not the shell has panels.
		/// </summary>
		Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shell)
		{
			var panels = shell.GetMyPanels();
			if (panels == null) return Guid.Empty;
			var panel = panels.OfType<MainPanel>().FirstOrDefault();
			return Guid.Empty;
		}

		Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shell)
		{
			return Guid.Empty;
		}
	}
}
