/*
 * Passes DevComSettings through unchanged when loading. Before an update it copies the serial
 * number into a car's IDDEV, using 0 when it is null, and returns true. Other settings or non-car
 * items return false and change nothing.
 */
using System;
using AutoGRAPH.Extensions;
using ZennoDor;
using ZennoDor.Modules.SerialNumberSelector;
using DBLayer;
using Map.Extensions.Extenders;
using Map.Extensions.Models;

namespace Map.Extensions.Settings.Converters
{
	class SerialNumberSelector_DevCom: ISettingConverter
	{
		public object Convert(InstalledModule module, PreloadObjectResult r, TimeSpan UTCOffset, object settingsObject)
		{
			return settingsObject;
		}

		public bool BeforeUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, DBStorage stg, object settingsObject)
		{
			if (!(settingsObject is DevComSettings s) || !(item is DBCar c))
				return false;

			c.IDDEV = s.serialNumber??0;
			return true;
		}

		public bool AfterUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, object settingsObject, object originalSettingsObject)
		{
			return false;
		}
	}
}
