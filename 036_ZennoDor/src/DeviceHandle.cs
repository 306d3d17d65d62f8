/// <summary>
/// The handle of a device the program is connected to, as ConnectionInfo keeps it (it is in no file; ConnectionInfo
/// only holds it and prints it, so it holds nothing more).
/// </summary>
internal sealed class DeviceHandle
{
}
