/*
 * Gives report extension functions the current global settings, delegates for properties,
 * settings, serial number and device time zone, and the checked cars' ids.
 */
using System;
using ZennoDor.Classes;

namespace ZennoDor.FastReportsExtFunctions
{
    public interface IFastReportsContainer
    {
        GlobalSettings GetCurrentSettings();

        GetPropsDelegate GetProps();

        GetPropsTableDelegate GetPropsTable();

        GetMySettingsDelegate GetMySettings();

        GetSerialNumber GetSerialNo();

        GetTimeZoneDeviceDelegate GetTimeZoneDevice();

        Guid[] GetCheckedCars();
    }
}
