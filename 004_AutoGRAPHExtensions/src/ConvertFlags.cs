/*
 * Bit flags that can be combined with |, each a distinct power of two from 1 to 128; for example,
 * DriverToString | GuidArray gives 132.
 */
namespace AutoGRAPH.Extensions {
    using System;
    [Flags]
    public enum ConvertFlags : int {
        TimeSpanToString = 1,
        DateTimeToString = 2,
        DriverToString = 4,
        GeofenceToString = 8,
        DeviceToString = 16,
        ImplementToString = 32,
        ParamNameNewFormat = 64,
        GuidArray = 128,
    }
}
