/*
 * Maps each settings type to the converter that handles it. Both GrpComSettings types are written
 * in full because two modules declare that name, and each gets its own converter.
 * GrpElmComSettings and GrpElmComSettingsEx map to separate instances of
 * MainImageSelector_GrpElmCom.
 */
using System;
using System.Collections.Generic;
using AutoGRAPH.Extensions;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.MainImageSelector;
using ZennoDor.Modules.ProcessedAreaCalculation;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.Modules.SerialNumberSelector;
using ZennoDor.Modules.TripsSelector;

namespace Map.Extensions.Settings.Converters
{
	public static class SettingsConverters
	{
		static readonly Dictionary<Type, ISettingConverter> settingConverters = new Dictionary<Type, ISettingConverter>
		{
			{ typeof(CalcPrmsSettings), new DeviceDataHandler_CalcPrms() },
			{ typeof(CorrByPrmsSettings), new DeviceDataHandler_CorrByPrms() },
			{ typeof(RoutesSettings), new DeviceDataHandler_RoutesSettings() },
			{ typeof(TrackColoringSettings), new DeviceDataHandler_TrackColoring() },
			{ typeof(GFSpeedCtrlSettings), new DeviceDataHandler_GFSpeedCtrl() },
			{ typeof(GFFixingSettings), new DeviceDataHandler_GFFixing() },
			{ typeof(GFPropsSettings), new DeviceDataHandler_GFProps() },
			{ typeof(ZennoDor.Modules.PropertiesRegistry.GrpComSettings), new PropertyRegistry_GrpCom() },
			{ typeof(DevComSettings), new SerialNumberSelector_DevCom() },
			{ typeof(ZennoDor.Modules.ProcessedAreaCalculation.GrpComSettings), new ProcessedAreaCalculation_GrpCom() },
			{ typeof(ZennoDor.Modules.TripsSelector.GrpDevIndSettings), new TripSelector_GrpInd() },
			{ typeof(GrpElmComSettings), new MainImageSelector_GrpElmCom() },
			{ typeof(AutoGRAPH.Extensions.MainImageSelector.GrpElmComSettingsEx), new MainImageSelector_GrpElmCom() }
		};

		/// <summary>
		/// The lookup matches the exact runtime type, so a subclass of a registered settings type
		/// is not found.
		/// </summary>
		public static bool TryGetValue(Type forSettingType, out ISettingConverter sc)
		{
			return settingConverters.TryGetValue(forSettingType, out sc);
		}
	}
}
