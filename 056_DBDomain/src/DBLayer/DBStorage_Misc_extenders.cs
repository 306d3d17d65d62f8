/*
 * Extension methods on DBStorage that read tracking records (device commands and notes), compare
 * the applied schema version with the newest migration in the domain assembly, and gather each
 * kind of element's latest update time for an organisation. Each method runs its own query on the
 * context's sets, and none needs another to be called first.
 */
using System;
using DBDomain;
using System.Collections.Generic;
using GarraTix;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using System.Reflection;
using FluentMigrator.Runner;
using FluentMigrator;

namespace DBLayer
{
    public static class DBStorage_Misc_Extenders
    {
        #region Выборка элементов трекинга
        /// <summary>
        /// A negative idc skips the organisation filter. The range includes SDUTC and excludes
        /// EDUTC. With onlyUnprocessed, only commands without a Response are returned, and each
        /// command comes with its Car loaded.
        /// </summary>
        public static DBDeviceCommand[] GetDeviceCommands(this DBStorage db, int idc, DateTime SDUTC, DateTime EDUTC, bool onlyUnprocessed = true) =>
            db.DeviceCommands.Where(p => (idc < 0 || p.Car.IDC == idc) && (SDUTC <= p.DT && p.DT < EDUTC) && (!onlyUnprocessed || onlyUnprocessed && !p.Response.HasValue)).Include(p => p.Car).ToArray(); 

        public static DBNote[] GetNotes(this DBStorage db, int idc, DateTime SDUTC, DateTime EDUTC, params int[] idcars) 
        {
            // An unset start or end date, or no car ids, gives an empty array without touching the
            // database.
            if (SDUTC == DateTime.MinValue || EDUTC == DateTime.MinValue || !idcars.Any())
                return new DBNote[0];
            // Car name and UID are selected in the query, then copied onto each note in memory
            // after the first ToArray.
            return db.Notes.Where(p => idcars.Contains(p.IDCAR) && p.Car.IDC == idc && SDUTC <= p.SD && p.SD < EDUTC)
                    .Select(p => new { item = p, carUID = p.Car.UID, carName = p.Car.Name }).ToArray().Select(p => { p.item.CarName = p.carName; p.item.CarUID= p.carUID; return p.item; }).ToArray();
        }
        #endregion

        #region version
        public static DBVersionResult GetVersions(this DBStorage db)
        {
            // Highest applied migration version, or 0 when nothing is recorded.
            var v = db.VersionInfos.OrderByDescending(p => p.Version).FirstOrDefault()?.Version ?? 0;
            // Scans the public types of the assembly holding the migrations for MigrationAttribute
            // and keeps the largest version; RequiredVersion stays null if none is found.
            var last = typeof(DBDomain.Migrate.Create_20150618_0000).Assembly.GetExportedTypes().Select(p => p.GetCustomAttribute<MigrationAttribute>()).Where(p => p != null).OrderByDescending(p => p.Version).FirstOrDefault();
            return new DBVersionResult() { CurrentVersion = v.ToString(), RequiredVersion = last?.Version.ToString() };
        }
        #endregion

        #region Вовзат описания последних обновлений
        /// <summary>
        /// Returns null when no organisation has this id.
        /// </summary>
        public static Dictionary<ElementType, DateTime> GetUpdateTimes(this DBStorage db, int idc) =>
            db.Orgs.Where(p => p.ID == idc)
            .Select(p => new { org = p._Updated, cars = p.Cars.Max(o => o._Updated), geos = p.Geos.Max(o => o._Updated), drivers = p.Drivers.Max(o => o._Updated), implements = p.Implements.Max(o => o._Updated), tasks = p.Tasks.Max(o => o._Updated) })
            .FirstOrDefault()?
            .Pipe(p => new Dictionary<ElementType, DateTime>() { [ElementType.Organisation] = p.org, [ElementType.Car] = p.cars, [ElementType.Geofence] = p.geos, [ElementType.Driver] = p.drivers, [ElementType.Implement] = p.implements, [ElementType.Task] = p.tasks });
        #endregion
    }

    #region DBResults
    public class DBVersionResult
    {
        public string CurrentVersion { get; set; }
        public string RequiredVersion { get; set; }
    }
    #endregion
}
