#define TRACE

using GarraTix;
using BINParser;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ReportItem = ZennoDor.ReportInfo.LoadResult;
using ReportItemRequest = ZennoDor.ReportInfo.RouteReportData;

namespace ZennoDor /* =============================== namespace ZennoDor ================================ */
{
    /// <summary>
    /// Carries all of the information required to load data from the hardware and to produce a finished report
    /// </summary>
    public partial class ReportInfo
    {
        #region Internal methods
        /// <summary>Loads the device data required by the report items and attaches it to their database requests</summary>
        /// <param name="aGS">Interface to the AutoGRAPH system this process is running on</param>
        /// <param name="shell">Interface to the AutoGRAPH system the task was started on</param>
        /// <param name="resourceModule">The installed module for the device-specific DLL, carrying the instance of that DLL</param>
        /// <param name="items">Report documents to be produced</param>
        /// <param name="reportProgress">The progress reporting object</param>
        /// <param name="progress">Extra progress report features to include</param>
        private static ReportItem[] HaveData(IZennoDor aGS, IZennoDor shell, InstalledModule resourceModule, ReportItemRequest[] items, ReportProgress reportProgress, ReportProgressInfo progress)
        {
            int i, j = 0;

            ReportItem[] itemsExEx = items.Select(xx => new ReportItem(xx)).ToArray();

            Dictionary<ReadRecordRequest, List<DeviceRecord>> deviceData = null;

            try
            {
                deviceData = (resourceModule.Module as IDeviceDataBase).LoadDeviceData(shell,
                    itemsExEx.SelectMany(ri => ri.Items.Keys).Where(dr => dr != null).ToArray());
            }
            catch (Exception e)
            {
                aGS.Logger.LogWarn("Error reading database request", e.Message);
            }

            int count = itemsExEx.Length;
            if (deviceData == null)
                return itemsExEx;

            for (i = 0; i < itemsExEx.Length; i++)
            {
                ReportItem reportExInfo = itemsExEx[i];
                reportExInfo.Valid = true;

                // Add the data from the auxillary database
                foreach (var item in reportExInfo.Items.Where(iii => iii.Value != null))
                {
                    // Get the data
                    if (!deviceData.TryGetValue(item.Key, out List<DeviceRecord> drl))
                    {
                        reportExInfo.Valid = false;
                        break;
                    }
                    if ((drl?.Count ?? 0) == item.Key.entriesToRead)
                        item.Value.items = drl;
                    else
                    {
                        Trace.WriteLine("Legal database read requirements not met");
                        reportExInfo.Valid = false;
                        break;
                    }
                }
                j++;
                if (reportExInfo.Valid)
                    reportProgress?.Invoke(j * 100 / count, new ReportProgressInfo(progress));
                else
                {
                    reportExInfo.Status = 0;

                    // Remove the loaded data
                    foreach (KeyValuePair<ReadRecordRequest, LoaderInfo> rr in reportExInfo.Items)
                        rr.Value.items = null;
                }
            }
            return itemsExEx;
        }

        /// <summary>Determine whether the specified database host is the same as this one</summary>
        /// <param name="serverRemote">The end-point object of the remote process using the database</param>
        /// <param name="serverId">The identify of the remote process trying to connect to the database</param>
        /// <returns>False, if the database is on a remote host</returns>
        private static bool IsHost(IZennoDor serverRemote, Guid serverId) => false;
        #endregion
    }
}
