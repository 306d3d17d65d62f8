namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// The names under which an expression reads the device's own data: geofences (GF), discrete and pulse inputs
    /// (DI, PI), CAN tanks and the engine's readings (TI_DHT). A numbered name is the id followed by the number,
    /// e.g. InGF2 or InGF(2).
    /// </summary>
    internal static class PIDDevice
    {
        internal static class GF
        {
            internal static class In { internal const string id = "InGF"; }
            internal static class Out { internal const string id = "OutGF"; }
            internal static class Zone { internal const string id = "ZoneGF"; }
        }

        internal static class DI
        {
            internal static class Inline1 { internal const string id = "DI_Inline1"; }
            internal static class Inline1Raw { internal const string id = "DI_Inline1Raw"; }
            internal static class Outline1 { internal const string id = "DI_Outline1"; }
            internal static class Outline2 { internal const string id = "DI_Outline2"; }
            internal static class Outline2Raw { internal const string id = "DI_Outline2Raw"; }
            internal static class Outline3 { internal const string id = "DI_Outline3"; }
            internal static class Outline4 { internal const string id = "DI_Outline4"; }
        }

        internal static class PI
        {
            internal static class Inline1 { internal const string id = "PI_Inline1"; }
            internal static class Inline1Raw { internal const string id = "PI_Inline1Raw"; }
        }

        internal static class CAN2
        {
            internal static class Tank { internal const string id = "CAN2_Tank"; }
        }

        internal static class TI_DHT
        {
            internal const string Fuel = "TI_DHT_Fuel";
            internal const string Rpm1 = "TI_DHT_Rpm1";
            internal const string Rpm2 = "TI_DHT_Rpm2";
            internal const string Rpm3 = "TI_DHT_Rpm3";
            internal const string Rpm3Raw = "TI_DHT_Rpm3Raw";
            internal const string Rpm3Value = "TI_DHT_Rpm3Value";
            internal const string Rt1 = "TI_DHT_Rt1";
            internal const string Rt1Raw = "TI_DHT_Rt1Raw";
            internal const string Rt2 = "TI_DHT_Rt2";
            internal const string OverallOperationTime = "TI_DHT_OverallOperationTime";
            internal const string RunningTimeFromStart = "TI_DHT_RunningTimeFromStart";
            internal const string MotorHoursWorking = "TI_DHT_MotorHoursWorking";
            internal const string Add = "TI_DHT_Add";
            internal const string Add2 = "TI_DHT_Add2";
        }
    }
}
