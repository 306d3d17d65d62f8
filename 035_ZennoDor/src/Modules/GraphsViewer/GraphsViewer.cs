/*
 * Plugs a graphs viewer into the module host through IViewer and IAutoGRAPHModule, where most
 * members are empty or return null. Both change paths, FireChanges and IViewer.InvalidSources,
 * lead to the virtual refresh. refresh does nothing here, so drawing happens only in an override.
 * RecommendedClassName tells the host which companion modules the viewer depends on.
 */
using System;
using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.Modules.GraphsViewer
{
	[ModuleInfo("Graphs viewer", "", "Graphs displaying for the selected trip", "GraphsViewer", true)]
	public	class GraphsViewer :IViewer
	{
		void IAutoGRAPHModule.Initialize(IZennoDor shellProvider)
		{
		}

		/// <summary>
		/// For each of the four dependency interfaces it returns an empty class name paired with a
		/// message that the matching selector or player must be installed for graphs to work; any
		/// other type yields null.
		/// </summary>
		Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type interfaceType)
		{
			if (interfaceType == typeof(IDeviceSelector))
				return new Tuple<string, string>(string.Empty, "Для работы отображения графиков должен быть установлен необходимый выделитель устройств");

			if (interfaceType == typeof(IGeoFenceSelector))
				return new Tuple<string, string>(string.Empty, "Для работы отображения графиков должен быть установлен необходимый выделитель геозон");

			if (interfaceType == typeof(ITripsSelector))
				return new Tuple<string, string>(string.Empty, "Для работы отображения графиков должен быть установлен необходимый выделитель поездок");

			if (interfaceType == typeof(IViewersPlayer))
				return new Tuple<string, string>(string.Empty, "Для работы отображения графиков должен быть установлен необходимый видеоплеер");

			return null;
		}

		IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType type, ElementType element)
		{
			return null;
		}

		SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settings, List<string> parentStack, Guid senderGuid)
		{
			// Reports the settings as not valid (false) and passes the given settings object back.
			return new SettingsValidateResult(false, settings);
		}

		void IAutoGRAPHModule.FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
			// A redraw is triggered when the combined types include either of these two flags; a
			// change that touches only other settings is ignored.
			if (types.HasFlag(SettingsType.ElementsTripsSettings) || types.HasFlag(SettingsType.ElementsDevicesAgrigatedSettings))
				refresh(shellProvider);
		}

		void IAutoGRAPHModule.ImportSettings(ElementType element, string elementName, Dictionary<string, string> Map_E_A, object settings, object otherSettings, ref object device, ref object trip, ref object unit,
			ref object unitGroup, int radiusM_Z_Trip)
		{
		}

		void IAutoGRAPHModule.ImportSettings(ElementType element, string elementName, Dictionary<string, Dictionary<string, ElementImportData>> mapEA, object settings, object otherSettings, ref object device,
			ref object trip, ref object unit, ref object unitGroup, int radiusMzTrip)
		{
		}


		void IAutoGRAPHModule.Close(IZennoDor settings)
		{
		}

		IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor settings, Guid senderGuid)
		{
			return null;
		}

		/// <summary>
		/// Empty and virtual, so neither change path draws anything until a subclass overrides it.
		/// </summary>
		public virtual void refresh(IZennoDor shellProvider)
		{
		}

		/// <summary>
		/// The sources shown changed: the graphs are drawn again.
		/// </summary>
		void IViewer.InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
		{
			refresh(shellProvider);
		}
	}
}
