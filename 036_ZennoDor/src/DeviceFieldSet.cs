/// <summary>
/// Holds seventeen internal string fields, DeviceText01 through DeviceText17, with no methods or
/// initializers, so each field stays null until other code assigns it.
/// </summary>
internal sealed class DeviceFieldSet
{
    internal string DeviceText01;
    internal string DeviceText02;
    internal string DeviceText03;
    internal string DeviceText04;
    internal string DeviceText05;
    internal string DeviceText06;
    internal string DeviceText07;
    internal string DeviceText08;
    internal string DeviceText09;
    internal string DeviceText10;
    internal string DeviceText11;
    internal string DeviceText12;
    internal string DeviceText13;
    internal string DeviceText14;
    internal string DeviceText15;
    internal string DeviceText16;
    internal string DeviceText17;
}
