/*
 * Reads .ddd files for an organisation and turns them into driver activity days, activity items,
 * card data, vehicle numbers, vehicle history and card data presence. Each public method first
 * checks the first configured DDD directory and returns an empty result if it is unset or missing.
 * It then calls loadInfo, which queries the read-only database for the organisation's card values
 * and AUTO car device serials, and loadFiles, which reads the .ddd files in per-serial folders.
 * Parsed files are shared between calls through the cache store for two minutes. GetActivity and
 * GetVehicleHistory choose the organisation's AMDT drivers themselves instead of taking a driver
 * list.
 */
using GarraTix.Logger;
using DBLayer;
using DeviceCommands;
using DryIoc;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using ServiceShared;
using Shared;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tacho;
using Tachograph;

namespace Map.Extensions.Services
{
    /// <summary>
    /// Files cache
    /// </summary>
    public class DDDFilesService : IDDDFilesService
    {
        readonly ILogger logger;

        readonly ICacheStore cache;

        readonly IResolverContext resolver;

        readonly DBLayer.ISystemParams systemParams;

        public DDDFilesService(IResolverContext resolver
            , DBLayer.ISystemParams systemParams
            , ICacheStore cache
            , ILogger logger)
        {
            // Every message from this service carries the class name as a prefix.
            this.logger = new ConstPrefixLogger(logger, nameof(DDDFilesService));
            this.cache = cache;
            this.resolver = resolver;
            this.systemParams = systemParams;
        }

        /// <summary>
        /// Opens its own read-only database scope and disposes it before returning, so callers may
        /// already have closed theirs.
        /// </summary>
        private DDDFileInfo loadInfo(int idorg, int[] driverPelriMex)
        {
            //****************************************
            //*** Load driver & vehicles info ********
            //****************************************
            using (var db = resolver.GetService<DBStorageReadonly>())
            {
                // A driver counts only if its ID is in the list and it belongs to idorg, so IDs
                // from other organisations are ignored.
                var driverUIDs = db.Drivers.Where(p => driverPelriMex.Contains(p.ID) && p.IDC == idorg).ToUIDs();

                // Card PelriMex are read as property values of the organisation's drivers; empty values
                // and repeats are dropped, and the first ToArray moves the null check out of the
                // database query.
                string[] UIDsCards = db.Properties.Where(p => driverUIDs.Contains(p.UID) && p.IDC == idorg && p.Name == "CardID").Select(p => p.ValueString).ToArray().Where(p => !string.IsNullOrEmpty(p)).Distinct().ToArray();
                // Only AUTO cars of the organisation give device serials, whatever driver PelriMex were
                // passed.
                int[] UIDsCars = db.Cars.Where(p => p.IDC == idorg && p.Type == CarType.AUTO).Select(p => p.IDDEV).Distinct().ToArray();

                return new DDDFileInfo(UIDsCards, UIDsCars);
            }
        }

        /// <summary>
        /// Folders that do not exist are skipped, so an unknown serial adds nothing instead of
        /// failing.
        /// </summary>
        private DDDFile[] loadFiles(string dir, int[] serials)
        {
            //****************************************
            //*** Find related DDD files *************
            //****************************************
            List<DDDFile> files = new List<DDDFile>();
            foreach (int serial in serials)
            {
                // The folder name is the serial padded to at least seven digits: 42 gives
                // "0000042", and 12345678 stays "12345678".
                string path = Path.Combine(dir, serial.ToString("D7"));
                if (Directory.Exists(path))
                    files.AddRange(Directory.EnumerateFiles(path, "*.ddd", SearchOption.AllDirectories)
                        .Select(fileName => cache.Get(fileName.ToLower(), () => fileName.Exec(s => { return new DDDFile(File.ReadAllBytes(s), s); }, e => logger.Warn("Can't load file {0}: {1}", fileName, e.Message)), TimeSpan.FromMinutes(2)))
                        .Where(fileContent => fileContent != null));
            }
            // If several serials are given, their files are added in serial order.
            return files.ToArray();
        }

        public CalculatedDriverActivityDay[] LoadData(int idorg, DateTime sdUTC, DateTime edUTC, int[] driverPelriMex)
        {
            // Only the first configured directory is used, and a missing entry becomes an empty
            // string.
            string dir = systemParams.Directories.DDDFiles.FirstOrDefault() ?? "";
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                return new CalculatedDriverActivityDay[0];

            DDDFileInfo fileInfo = loadInfo(idorg, driverPelriMex);

            // Each file's days are deduplicated first. Then, for days from several files with the
            // same DT, only the first one in file order is kept. The date range is applied last
            // and is half-open, so a day at exactly edUTC is left out.
            return loadFiles(dir, fileInfo.Serials).SelectMany(p => p.CalculateActivities().Deduplicate()).GroupBy(p => p.DT).Select(p => p.First()).OrderBy(p => p.DT).ToArray()
                    .Where(p => sdUTC <= p.DT && p.DT < edUTC).ToArray();
        }

        /// <summary>
        /// The drivers come from the organisation's AMDT drivers, not from the caller.
        /// </summary>
        public CalculatedDriverActivityItem[] GetActivity(int idorg, DateTime sdUTC, DateTime edUTC, string[] vehicleRegNumbers)
        {
            string dir = systemParams.Directories.DDDFiles.FirstOrDefault() ?? "";
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                return new CalculatedDriverActivityItem[0];

            int[] driverPelriMex;

            using (var db = resolver.GetService<DBStorageReadonly>())
            {
                driverPelriMex = db.Drivers.Where(p => p.IDC == idorg && p.Type == DriverType.AMDT).ToPelriMex();
            }

            var fileInfo = loadInfo(idorg, driverPelriMex);
            //****************************************
            //*** Load activity **********************
            //****************************************
            return loadFiles(dir, fileInfo.Serials).Where(p => p != null).SelectMany(p => p.CalculateActivities()).Deduplicate().SelectMany(p => p.Items)
               .Where(p => p.Vehicle != null && vehicleRegNumbers.Contains(p.Vehicle.Vehicle.Number) && sdUTC <= p.DT && p.DT < edUTC).ToArray();
        }

        public DCardDriverItem[] GetCardInformation(int idorg, int[] driverPelriMex)
        {
            // With no ?? fallback, dir can be null, which string.IsNullOrEmpty also treats as
            // unset.
            string dir = systemParams.Directories.DDDFiles.FirstOrDefault();
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                return new DCardDriverItem[0];

            DDDFileInfo fileInfo = loadInfo(idorg, driverPelriMex);
            //****************************************
            //*** Load activity **********************
            //****************************************
            return loadFiles(dir, fileInfo.Serials).GetCardInformation();
        }

        public string[] GetVehicleNumbers(int idorg, int[] driverPelriMex)
        {
            string dir = systemParams.Directories.DDDFiles.FirstOrDefault();
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                return new string[0];

            DDDFileInfo fileInfo = loadInfo(idorg, driverPelriMex);
            //****************************************
            //*** Load activity **********************
            //****************************************
            return loadFiles(dir, fileInfo.Serials).Where(p => p != null).SelectMany(p => p.CalculateActivities().Deduplicate()).SelectMany(p => p.Items)
                .Where(p => p.Vehicle != null).Select(p => p.Vehicle.Vehicle.Number).Where(p => p != null).Distinct().OrderBy(p => p).ToArray();
        }

        public Dictionary<string, DVehicleHistoryItem[]> GetVehicleHistory(int idorg, DateTime sdUTC, DateTime edUTC, string[] carVehicleNumbers)
        {
            string dir = systemParams.Directories.DDDFiles.FirstOrDefault();
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                return new Dictionary<string, DVehicleHistoryItem[]>();

            int[] driverPelriMex;

            using (var db = resolver.GetService<DBStorageReadonly>())
            {
                driverPelriMex = db.Drivers.Where(p => p.IDC == idorg && p.Type == DriverType.AMDT).ToPelriMex();
            }

            DDDFileInfo fileInfo = loadInfo(idorg, driverPelriMex);

            // A null carVehicleNumbers is passed on as an empty array.
            return loadFiles(dir, fileInfo.Serials).Where(p => p != null).GetVehicleHistory(sdUTC, edUTC, carVehicleNumbers ?? new string[0]);
        }

        public Dictionary<string, DCardDataPresenceContainer> GetCardPresense(int idorg, DateTime sdUTC, DateTime edUTC, int[] driverPelriMex)
        {
            string dir = systemParams.Directories.DDDFiles.FirstOrDefault();
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                return new Dictionary<string, DCardDataPresenceContainer>();

            DDDFileInfo fileInfo = loadInfo(idorg, driverPelriMex);

            // Coverage is checked only for the card PelriMex of the requested drivers, then grouped per
            // key.
            return loadFiles(dir, fileInfo.Serials).GetDataPresence(sdUTC, edUTC, fileInfo.DriverCardPelriMex).GroupDataPresence();
        }
    }
}
