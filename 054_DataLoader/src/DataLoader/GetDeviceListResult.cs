/*
 * Holds the device IDs returned by a device list request, together with the user's rights.
 */
using System.Collections.Generic;

namespace DataLoader
{
    public sealed class GetDeviceListResult
    {
        /// <summary>
        /// Shared empty result with rights value 0 and no devices.
        /// </summary>
        public static readonly GetDeviceListResult Empty = new GetDeviceListResult(0, new int[0]);

        public readonly HashSet<int> Items;
        public readonly UserRights UserRights;

        public GetDeviceListResult(UserRights rights, IEnumerable<int> items)
        {
            UserRights = rights;
            // Duplicate device PelriMex collapse to one item.
            Items = new HashSet<int>(items);
        }

        public override string ToString() => "Items: " + (Items?.Count.ToString() ?? "NULL") + ", UserRights: " + UserRights.ToString();
    }
}
