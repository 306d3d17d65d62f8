/*
 * Exposes tech-control queries by passing each call on to the host owner's module, seen as
 * ITechControl. Four lookups call the module directly, while the parameter-value and
 * parameter-list requests run inside Host.Invoke, with null as its second argument.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using GarraTix.ModuleProviders;

namespace ZennoDor
{
    public class TechControlProvider : ModuleProvider, ITechControlProvider
    {
        #region General
        internal TechControlProvider(ModuleHost host, InstalledModule module) : base(host, module) { }
        /// <summary>
        /// Re-reads the owner's module on every access instead of keeping it; the hard cast throws
        /// InvalidCastException if that module does not implement ITechControl.
        /// </summary>
        private ITechControl TechControlModule
        {
            get
            {
                return (ITechControl) Host.Owner.ModuleInfo.Module;
            }
        }
        public DateTime GetNextInspDateTime(Guid guid)
        {
            return TechControlModule.GetNextInspDateTime(guid);
        }
        public InspectionCalcStatus GetCalcStatus(Guid guid)
        {
            return TechControlModule.GetCalcStatus(guid);
        }
        public InspectionNotification GetNotification(Guid guid)
        {
            return TechControlModule.GetNotification(guid);
        }
        public SortedDictionary<string, double> GetValues(Guid guid)
        {
            return TechControlModule.GetValues(guid);
        }
        public TechControlPrmsInfo GetParameterValues(Guid guid, SourceInfo prevSourceInfo,
                SourceInfo currSourceInfo, SourceInfo nextSourceInfo,
                DateTime? startDateTime, DateTime? endDateTime,
                CancellationPending cancellationPending, ReportProgress reportProgress)
        {
            // All arguments, including the cancellation and progress callbacks, are passed on
            // unchanged inside the Host.Invoke delegate.
            return Host.Invoke(delegate
            {
                return TechControlModule.GetParameterValues(guid, prevSourceInfo,
                    currSourceInfo, nextSourceInfo, startDateTime, endDateTime,
                    cancellationPending, reportProgress);
            }, null);
        }
        public DevPrmInfo[] GetParameters(Guid guid)
        {
            return Host.Invoke(delegate
            {
                var deviceDataHandler = Host.Owner.ModuleInfo.Module as IDeviceDataHandler;
                // Unlike TechControlModule, this uses a soft cast, so a module without
                // IDeviceDataHandler yields an empty array instead of an exception.
                if (deviceDataHandler == null) return new DevPrmInfo[0];
                // The item's device type is looked up first, so parameters are listed by device
                // type rather than by the guid itself.
                return deviceDataHandler.GetParameters(
                    deviceDataHandler.GetDevItemInfo(guid).deviceType);
            }, null);
        }
        #endregion
    }
}
