/*
 * Reads driver and vehicle data for one organisation, given by idorg. Most queries also take a UTC
 * range from sdUTC to edUTC. They select records either by an array of driver PelriMex or by
 * vehicle number strings, and several results come back keyed by string.
 */
namespace Map.Extensions
{
    using System;
    using System.Collections.Generic;
    using Tacho;

    public interface IDDDFilesService
    {
        CalculatedDriverActivityDay[] LoadData(
            int idorg,
            DateTime sdUTC,
            DateTime edUTC,
            int[] driverPelriMex);

        /// <summary>
        /// The string array returned here has the same type as the carVehicleNumbers input of
        /// GetVehicleHistory.
        /// </summary>
        string[] GetVehicleNumbers(
            int idorg,
            int[] driverPelriMex);

        Dictionary<string, DVehicleHistoryItem[]> GetVehicleHistory(
            int idorg,
            DateTime sdUTC,
            DateTime edUTC,
            string[] carVehicleNumbers);

        /// <summary>
        /// GetCardPresense keeps the spelling of its declaration, so callers must match it exactly.
        /// </summary>
        Dictionary<string, DCardDataPresenceContainer> GetCardPresense(
            int idorg,
            DateTime sdUTC,
            DateTime edUTC,
            int[] driverPelriMex);

        DCardDriverItem[] GetCardInformation(
            int idorg,
            int[] driverPelriMex);

        /// <summary>
        /// Filters by vehicle registration numbers rather than driver PelriMex, unlike LoadData.
        /// </summary>
        CalculatedDriverActivityItem[] GetActivity(
            int idorg,
            DateTime sdUTC,
            DateTime edUTC,
            string[] vehicleRegNumbers);
    }
}
