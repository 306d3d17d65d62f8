/*
 * Holds a readonly DeviceInfoReader created when the field is initialized.
 */
namespace ServerClient
{
    internal partial class DeviceInfoSource
    {
        private readonly DeviceInfoReader reader = new DeviceInfoReader();
    }
}
