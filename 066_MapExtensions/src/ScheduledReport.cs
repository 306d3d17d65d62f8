/*
 * Wraps one report schedule row and carries it from setup to delivery. The constructor resolves
 * the schedule's comma-separated report list through the report factory and fixes the time zone
 * from the schedule or its group. Callers get a period from GetPeriod and pass it to Run, which
 * clamps it to the organization's day limit, builds each report over the car list and geofences,
 * and logs the results. Callers then hand those results to PostProcess, which can zip them, write
 * them to folders and email them. Item, OrgProps and TimeZone are shared by every step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using static AutoGRAPH.Extensions.Localizer;
using ZennoDor.Classes;
using DBLayer;
using DBLayer.Extenders;
using DBLayer.Interfaces;
using DryIoc;
using Map.Extensions;
using Microsoft.EntityFrameworkCore;
using NLog;
using Shared;
using BrariNo;
using static DBLayer.DBStorage_Properties_Extenders;
using static DBLayer.DBStorage_User_Extenders;
using DBReportLog = DBLayer.DBReportLog;

#pragma warning disable 1591

// {0} - report name
// {1} - error description

namespace Map.Extensions {

    public class ScheduledReport {
        private const string LOG_REPORT_ITEM = "{0}";
        private const string LOG_REPORT_ERR  = "{0}: {1}";

        /// <summary>
        /// Mail headers that carry the organization name and the car list name with each sent
        /// report.
        /// </summary>
        private const string HDR_ORG_SOURCE = "X-OrganizationSource";
        private const string HDR_CAR_LIST   = "X-CarList";

        public readonly DBReportSchedule Item;
        /// <summary>
        /// Organization properties supplied by the loader. They are used only to build
        /// ReportNameFormatter instances for mail subjects and folder paths.
        /// </summary>
        private readonly Dictionary<string, string> OrgProps;
        /// <summary>
        /// Reports that passed the constructor's filter. Run fetches each one again by ID in the
        /// run locale instead of using these objects directly.
        /// </summary>
        public readonly ReportFileItem[] ReportList;
        /// <summary>
        /// Names of the kept reports joined with ", ", so reports A and B give "A, B". Used as the
        /// mail subject when the schedule has none.
        /// </summary>
        public readonly string ReportNames;

        /// <summary>
        /// Fixed at construction. Run uses it for the report time range, and saveToFolder uses its
        /// base offset for path templates.
        /// </summary>
        public readonly TimeZoneInfo TimeZone;

        private readonly ILogger logger;
        private readonly IReportFactory reportFactory;

        /// <summary>
        /// May be null. GetPeriod and the time zone choice check it before use.
        /// </summary>
        private DBReportScheduleGroup Group => Item.Group;

        public DBOrg Org => Item.Org;
        public DBCarList CarList => Item.CarList;

        internal ScheduledReport(DBReportSchedule item, Dictionary<string, string> orgProps, ILogger logger, IReportFactory reportFactory) {
            this.logger = logger;
            this.reportFactory = reportFactory;
            Item = item;
            OrgProps = orgProps;
            // Empty or missing RList gives no reports; unknown PelriMex and reports with forms are
            // dropped with a warning, so ReportList may be shorter than the list.
            ReportList = (item.RList?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries) ?? new string[0])
                         .Select(p => new { reportId = p, reportContent = reportFactory.GetReport(p, item.Lang) })
                         .Where(p => {
                             if (p.reportContent == null) {
                                 logger.Warn(LOG_REPORT_ERR, p.reportId, "Not found");
                                 return false;
                             }

                             if (p.reportContent.HasForm) {
                                 logger.Warn(LOG_REPORT_ERR, p.reportId, "Report contain form, skipped");
                                 return false;
                             }

                             return true;
                         }).Select(p => p.reportContent).ToArray();

            // An empty list only produces a warning, and Run then returns no results.
            if (ReportList.Length == 0) logger.Warn(LOG_REPORT_ITEM, "No reports to execute");

            ReportNames = string.Join(", ", ReportList.Select(p => p.Name).ToArray()) ?? "";

            // The group offset is used only when the schedule inherits its period and the group
            // exists with its period enabled; otherwise the schedule's own offset is used. The
            // offset is multiplied by 60 (3 becomes 180) before TimeZoneProvider builds the zone.
            TimeZone = new TimeZoneProvider((item.Inheritance.HasFlag(RScheduleInheritance.Period) && Group != null && Group.PeriodEnabled ? Group.UTCOffset : item.UTCOffset) * 60).GetTimeZone();
        }

        /// <summary>
        /// Returns null when the settings take geofences from the report settings or list no
        /// PelriMex. Otherwise it converts the list to geo-object UIDs within this organization.
        /// </summary>
        public Guid[] GetGeofences(DBStorage db) {
            var settings = Item.ReportSettings ?? new JReportScheduleSettings();
            if (settings.GeofenceFromSettings || !(settings.GeofencePelriMex?.Any() ?? false)) return null;
            return settings.GeofencePelriMex.PelriMexToUIDs<DBGeoObject>(Org.ID, db);
        }

        /// <summary>
        /// Uses the schedule's own period unless it inherits one. When inheriting, a missing group
        /// or a disabled group period fails with a message naming the organization; there is no
        /// fallback to the schedule's period.
        /// </summary>
        public Maybe<GetPeriodResult> GetPeriod() {
            if (!Item.Inheritance.HasFlag(RScheduleInheritance.Period)) return Maybe<GetPeriodResult>.Success(Item.GetPeriod());
            if (Group == null) return Maybe<GetPeriodResult>.Failed($"[{Org.ID}/{Org.Name}]: schedule take period from group, but group not set");
            if (!Group.PeriodEnabled) return Maybe<GetPeriodResult>.Failed($"[{Org.ID}/{Org.Name}]: schedule take period from group, but group period disabled");
            logger.Info("[{0}/{1}]: schedule is taken from the group [{2}] {3}", Org.ID, Org.Name, Group.ID, Group.Name);
            return Maybe<GetPeriodResult>.Success(Group.GetPeriod());
        }

        /// <summary>
        /// The ED of the given period may be shortened before use. A single failing report ends the
        /// whole run early.
        /// </summary>
        public GetReportResult[] Run(GetPeriodResult period, bool withLog, string defaultLocale) {
            // Per-organization settings, looked up by the organization UID. They provide the
            // GetReport call used for every report.
            var globalSettings = GlobalSettings.Container.Resolve<IGlobalSettingsContainer>().Get(Org.UID);

            var res = new List<GetReportResult>();

            Guid[] trackers;
            Guid[] geofences;
            // The read-only context serves only the lookups below and is disposed before any
            // report runs. For that reason trackers and geofences are taken out as arrays here.
            using (var db = GlobalSettings.Container.Resolve<DBStorageReadonly>()) {
                // A missing organization throws with the AccessDenied message. The group is
                // included so that GetInherited can read MaxDaysReport under the RestrictView
                // flag.
                var orgMaxDaysReport = db.Orgs.Where(p => p.ID == Org.ID)
                                         .Include(p => p.Group)
                                         .FirstOrDefault()
                                         .ThrowIfNull(Common.AccessDenied)
                                         .GetInherited(
                                             OrgInheritance.RestrictView, 
                                             o => o.MaxDaysReport);


                var reportPeriod = new ViewPeriod(period.SD, period.ED);
                // When RestrictWithDays changes the view, only the end date is copied back, so the
                // start date stays as the caller gave it.
                if (reportPeriod.RestrictWithDays(orgMaxDaysReport)) {
                    period.ED = reportPeriod.EndDate;
                }

                trackers = CarList.GetCars(db).UIDs;
                geofences = GetGeofences(db);
            }

            // Any exception stops the loop. A failed log row is saved and the results built so far
            // are returned without the success rows that withLog would add.
            foreach (var item in ReportList) {
                try {
                    logger.Info(LOG_REPORT_ITEM, "Report '" + item.Name + "' start");

                    // Fetched again with Item.Lang or, when that is null, defaultLocale, whereas
                    // the constructor used Item.Lang alone. A null result skips the report without
                    // logging.
                    var report = reportFactory.GetReport(item.ID, Item.Lang ?? defaultLocale);
                    if (report == null) continue;

                    // An invalid period makes Validate throw with the InvalidPeriod message, which
                    // lands in the catch below. tripSplitterIndex is 0 when SplitToTrips is set
                    // and -1 otherwise.
                    var reportResult = globalSettings.GetReport(
                        reportItem: report,
                        cars: trackers,
                        geofences: geofences,
                        mobileCheckpoints: null,
                        time: new TimeParm(period.SD, period.ED, TimeZone).Validate(Common.InvalidPeriod),
                        tripSplitterIndex: Item.SplitToTrips ? 0 : -1,
                        format: Item.OutFormat
                    );

                    res.Add(reportResult);

                    logger.Info(LOG_REPORT_ITEM, "Report '" + item.Name + "' finish");
                }
                catch (Exception exp) {
                    // The message is logged at Warn and the stack trace only at Debug.
                    exp = exp.Flatten();
                    logger.Warn(LOG_REPORT_ERR, item.Name, exp.Message);
                    logger.Debug(LOG_REPORT_ERR, item.Name, exp.StackTrace);
                    using (var db = GlobalSettings.Container.Resolve<DBStorage>()) {
                        db.Save(new DBReportLog {
                            DT = DateTime.UtcNow,
                            IDRS = Item.ID,
                            Info = string.Format(LOG_REPORT_ERR, item.Name, exp.Message),
                            Result = false
                        });

                        return res.ToArray();
                    }
                }
            }

            if (!res.Any()) logger.Warn("Run: return empty set");

            // Writes one success row per result. Elapsed time is shown in seconds to one decimal
            // in invariant culture, so 12.345 s gives "12.3" followed by the localized seconds
            // word. The file content is stored only when StoreInDB is set.
            if (withLog) {
                logger.Info(LOG_REPORT_ITEM, "Add to ReportLog (" + res.Count + ") report results");

                using (var db = GlobalSettings.Container.Resolve<DBStorage>()) {
                    db.Save(res.Select(reportResult => new DBReportLog {
                        DT = DateTime.UtcNow,
                        IDRS = Item.ID,
                        Info = $"{reportResult.Elapsed.TotalSeconds.ToString("F1", System.Globalization.CultureInfo.InvariantCulture)} {Common.Seconds}",
                        Result = true,
                        FileName = reportResult.FormattedFileName,
                        Content = Item.StoreInDB ? reportResult.Data : null,
                        OutFormat = Item.OutFormat
                    }));
                }
            }

            return res.ToArray();
        }


        /// <summary>
        /// The order matters: zipping replaces the list with one archive, so both the folders and
        /// the mail receive the zip. Returns the comma-joined recipients, or null.
        /// </summary>
        public string PostProcess(GetReportResult[] items, GetPeriodResult period) {
            if (Item.ZipPack) items = saveToZIP(Item, items, period);
            if (Item.SaveToDir.Any()) saveToFolder(items, Item.SaveToDir, period);
            return sendToMail(items, ReportNames, period);
        }

        #region Handlers

        /// <summary>
        /// Packs every result into one archive, with a password only when ZipPassEnabled is set,
        /// and passes period.Value to PackToZIP. The archive is logged as its own success row,
        /// separate from the per-report rows written by Run.
        /// </summary>
        private GetReportResult[] saveToZIP(DBReportSchedule item, GetReportResult[] reportResults, GetPeriodResult period) {
            logger.Info("Packing to zip");
            var reportResult = GetReportResult.PackToZIP(reportResults, period.Value, item.ZipPassEnabled ? item.ZipPass : "");
            logger.Info("Packing to zip: {0} bytes", reportResult.Data.Length);
            using (var db = GlobalSettings.Container.Resolve<DBStorage>()) {
                db.Save(new DBReportLog {
                    DT = DateTime.UtcNow,
                    IDRS = item.ID,
                    Info = $"{reportResult.Elapsed.TotalSeconds.ToString("F1", System.Globalization.CultureInfo.InvariantCulture)} {Common.Seconds}",
                    Result = true,
                    FileName = reportResult.FormattedFileName,
                    Content = item.StoreInDB ? reportResult.Data : null,
                    OutFormat = item.OutFormat
                });
            }

            return new[] { reportResult };
        }

        /// <summary>
        /// Returns null when there are no recipients or when sending fails; a failure is logged,
        /// not thrown. On success it returns the addresses joined with commas.
        /// </summary>
        private string sendToMail(GetReportResult[] reportResults, string reportNames, GetPeriodResult period) {
            logger.Debug("Sending to mails");

            string[] sendTo;
            using (var db = GlobalSettings.Container.Resolve<DBStorageReadonly>()) {
                sendTo = db.GetUserMails(Item, logger);
            }

            if (!sendTo.Any()) return null;

            // This formatter uses a zero offset, while saveToFolder uses the schedule time zone's
            // base offset, so the same template can give different dates in the subject and in the
            // path.
            var formatter = new ReportNameFormatter(Org, OrgProps, Group, TimeSpan.Zero);

            try {
                var mailSender = GlobalSettings.Container.Resolve<IMailSender>();
                var externalUrl = GlobalSettings.Container.Resolve<IApplicationHostSettings>().ApplicationUrl;
                var mailSubject = formatter.Format(Item.Subject ?? reportNames, Item.Name, CarList.Name, period);
                // The unsubscribe link, built from the application URL and the schedule UID, is
                // sent only when the system flag is set; otherwise an empty string is passed.
                var unsubscribe = GlobalSettings.Container.Resolve<ISystemParams>().Flags.HasFlag(SystemParamFlags.UnsubscribeReports)
                    ? $"<a href='{externalUrl}Reports/Unsubscribe/{Item.UID}'>{Localizer.Reports.Unsubscribe}</a>"
                    : "";
                // Wait blocks until the send finishes. A failure arrives wrapped in an
                // AggregateException, which is why the catch looks at InnerException.
                mailSender.Send(sendTo, mailSubject, unsubscribe, reportResults.Select(p => new MailSenderAttach(p.FileName, p.Data, p.MimeType)).ToArray(), new Dictionary<string, string> {
                    ["X-Schema-Org-ID"] = Org.ID.ToString(),
                    ["X-Schema-Org-Name"] = Org.Name,
                    ["X-Schema-ID"] = Org.UID.ToString(),
                    [HDR_ORG_SOURCE] = Org.Name,
                    [HDR_CAR_LIST] = CarList.Name
                }).Wait();

                var sentTo = string.Join(",", sendTo) ?? "";

                logger.Info("Sent to: {0}", sentTo);

                return sentTo;
            }
            catch (Exception exp) {
                // Only one level of wrapping is removed.
                exp = exp.InnerException ?? exp;
                logger.Error("Sending to mail failed: {0}", exp.Message);
                logger.Debug("Sending to mail failed: {0}", exp.StackTrace);
            }

            return null;
        }

        /// <summary>
        /// Each result is written once per directory setting. The counter i numbers the settings in
        /// log lines and restarts for every result.
        /// </summary>
        private void saveToFolder(GetReportResult[] items, ReportScheduleSaveDirSettings[] saveDirSettings, GetPeriodResult period) {
            var formatter = new ReportNameFormatter(Org, OrgProps, Group, TimeZone.BaseUtcOffset);

            foreach (var item in items) {
                var i = 0;
                foreach (var setting in saveDirSettings) {
                    // Each part passes through the formatter, and the extension is taken from
                    // item.Extension, not from the file name. With Dir D:\out, prefix x_, file
                    // name rep.pdf and suffix _y, and formatting that leaves them unchanged, the
                    // path is D:\out\x_rep_y plus the extension.
                    var path = Path.Combine(formatter.Format(setting.Dir, Item.Name, CarList.Name, period),
                        (!string.IsNullOrEmpty(setting.FilePrefix) ? formatter.Format(setting.FilePrefix, Item.Name, CarList.Name, period) : "") +
                        formatter.Format(Path.GetFileNameWithoutExtension(item.FileName), Item.Name, CarList.Name, period) +
                        (!string.IsNullOrEmpty(setting.FileSuffix) ? formatter.Format(setting.FileSuffix, Item.Name, CarList.Name, period) : "") +
                        item.Extension);

                    // Environment variables are expanded after template formatting, so they may
                    // appear in any of the parts.
                    path = Environment.ExpandEnvironmentVariables(path);

                    logger.Info("SaveToFolder[{0}/{1}] {2} to {3}", Item.ID, i, item.FileName, path);

                    var dir = Path.GetDirectoryName(path);
                    // A failure is logged for that target only, and the loop goes on to the next
                    // setting and result.
                    try {
                        if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                        File.WriteAllBytes(path, item.Data);
                    }
                    catch (Exception exp) {
                        logger.Error("SaveToFolder[{0}/{1}] {2} to {3}: {4}", Item.ID, i, item.FileName, path, exp.Message);
                    }

                    i++;
                }
            }
        }

        #endregion
    }
}
