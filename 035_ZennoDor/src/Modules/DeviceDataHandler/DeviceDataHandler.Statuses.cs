using System;
using System.Collections.Generic;
using System.Linq;
using DryIoc;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler
    {
        /// <summary>
        /// The statuses of an integer parameter whose values are type ids (route, trip or implement
        /// types): one status per value met, in order, named and pictured as its type (the
        /// formatted value where no type has the id); skipped values (the off status) get none.
        /// indexes maps a value to its status number (from 1). Null when no status is made.
        /// </summary>
        internal static DevSwitchPrmStatusInfo[] SwitchPrmIntTypes(int[] values, ref Dictionary<int, int> indexes,
            string format, Func<int, bool> skip, GFTypeDescription[] types)
        {
            return createTypeStatuses(values, ref indexes, format, skip, types, value => value);
        }

        /// <summary>SwitchPrmIntTypes for a long integer parameter.</summary>
        internal static DevSwitchPrmStatusInfo[] SwitchPrmLongTypes(long[] values, ref Dictionary<long, int> indexes,
            string format, Func<long, bool> skip, GFTypeDescription[] types)
        {
            return createTypeStatuses(values, ref indexes, format, skip, types, value => value);
        }

        /// <summary>
        /// The statuses of a location parameter: one status per address met (keyed in indexes by
        /// the address id, numbered from 1), named by the address as the shell gives it, or by
        /// offCaption for a location without an address; skipped values (the off status) get none.
        /// Null when no status is made.
        /// </summary>
        internal static DevSwitchPrmStatusInfo[] SwitchPrmLocation(Location[] values, ref Dictionary<int, int> indexes,
            string format, Func<Location, bool> skip, string imageName, DataArrays data, string offCaption)
        {
            var statuses = new List<DevSwitchPrmStatusInfo>();
            var colors = ColorProps.lightColorArray;
            var info = data.computeInfo;
            using (var context = info?.createAddressContext?.Invoke())
            {
                foreach (var value in values)
                {
                    if (skip(value) || indexes.ContainsKey(value.addr.addrID))
                        continue;
                    var description = !value.HasAddress ? offCaption : info?.getAddress?.Invoke(value.addr, context);
                    var color = colors[statuses.Count % colors.Length].ToArgb();
                    statuses.Add(CreateDevSwitchPrmStatusInfoFunc.Invoke(description, color, StatusesDefinedType.Switch, 0, 0, imageName, 0));
                    indexes.Add(value.addr.addrID, statuses.Count);
                }
            }
            return statuses.Count == 0 ? null : statuses.ToArray();
        }

        private static DevSwitchPrmStatusInfo[] createTypeStatuses<T>(T[] values, ref Dictionary<T, int> indexes,
            string format, Func<T, bool> skip, GFTypeDescription[] types, Func<T, long> typeId)
        {
            var statuses = new List<DevSwitchPrmStatusInfo>();
            var colors = ColorProps.lightColorArray;
            var formatters = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IDataViewerFormatters>();
            foreach (var value in values)
            {
                if (skip(value) || indexes.ContainsKey(value))
                    continue;
                var type = types?.FirstOrDefault(t => t.id == typeId(value));
                var description = type != null ? type.caption : formatters.ToCustomString(value, format);
                var color = colors[statuses.Count % colors.Length].ToArgb();
                statuses.Add(CreateDevSwitchPrmStatusInfoFunc.Invoke(description, color, StatusesDefinedType.Switch, 0, 0, type?.image, 0));
                indexes.Add(value, statuses.Count);
            }
            return statuses.Count == 0 ? null : statuses.ToArray();
        }
    }
}
