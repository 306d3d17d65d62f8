/*
 * Declares shared protected state for the data base module: an array of device access entries, two
 * sorted lookups of server security info (one keyed by role name, one by serial number) and four
 * lock objects.
 */
using System.Collections.Generic;
using GarraTix;
using BINParser;

namespace ZennoDor.Modules.DeviceDataBase
{
    public partial class DeviceDataBase
    {
        #region Protected members
        /// <summary>
        /// Starts as an empty array rather than null, so it can be enumerated before anything is
        /// assigned.
        /// </summary>
        protected IDeviceAccessInfo[] _deviceAccessValidator = new IDeviceAccessInfo[0];
        protected SortedDictionary<string, ServerSecurityInfo> _securityInfoByRoleName =
            new SortedDictionary<string, ServerSecurityInfo>();
        protected SortedDictionary<int, ServerSecurityInfo> _securityInfoBySn =
            new SortedDictionary<int, ServerSecurityInfo>();

        /// <summary>
        /// The lock objects are readonly, so none of them can be swapped for another object while
        /// it is being locked.
        /// </summary>
        protected readonly object _deviceAccessValidatorLocker = new object(); 
        protected readonly object _securityInfoByRoleNameLocker = new object();
        protected readonly object _securityInfoBySnLocker = new object();
        protected readonly object _snSetLocker = new object();
        #endregion Protected members
    }
}
