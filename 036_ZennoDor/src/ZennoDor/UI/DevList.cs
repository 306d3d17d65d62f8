/*
 * Flattens every device's number collection into one array without duplicates, e.g. {a:[1,2],
 * b:[2,3]} gives 1, 2, 3.
 */
using System.Linq;

namespace ZennoDor.UI
{
    public static class DevList
    {
        public static int[] createDevList(GarraTix.IDeviceAccessInfo devAccessInfo)
        {
            var devices = devAccessInfo.GetDeviceList();

            return devices.SelectMany(d => d.Value).Distinct().ToArray();
        }
    }
}
