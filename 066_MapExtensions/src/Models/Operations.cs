/*
 * Builds view models for the user import and user activity pages, plus a time-axis chart of
 * per-user activity. UserImportModel reads non-global roles and the external user groups that
 * match the configured billing type, and UserImportViewItem copies a billing object's identity
 * fields. JUserActivityChart.Build loads one org's request logs in a UTC window and groups them by
 * user, then by each requested activity category into time slices. Slices of one minute or more
 * become discrete chart bars, captioned with the user's login.
 */
namespace Map.Extensions.Models
{
    using GarraTix;
    using GarraTix.Classes;

    using AutoGRAPH.Extensions;
    using static AutoGRAPH.Extensions.Localizer;

    using Billing;

    using DBLayer;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Flattened view of one billing directory entry, which may be a user or a group.
    /// </summary>
    public class UserImportViewItem
    {
        public string UID { get; }
        public string Login { get; }
        public string FullName { get; }
        public string Mail { get; }
        public string[] Groups { get; }
        public bool IsGroup { get; }

        public UserImportViewItem(BillingNativeObject from)
        {
            this.Mail = from.Mail;
            this.FullName = from.FullName;
            this.Login = from.Name;
            this.UID = from.UID;
            this.IsGroup = from.IsGroup;
            // Groups is not copied from the source object, so callers always get an empty array
            // here rather than null.
            this.Groups = new string[0];
        }

        /// <summary>
        /// Because the error flag is set, any call to this constructor in code fails to compile, so
        /// it remains only for reflection-based deserializers.
        /// </summary>
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public UserImportViewItem()
        {
        }
    }

    public class UserImportModel
    {
        public int ID { get; }
        public string DomainName { get; }

        /// <summary>
        /// Only non-global roles are offered, ordered by ID so the list has a stable order.
        /// </summary>
        public NameItem[] _Roles { get; }

        public UserImportLinked[] Linked { get; }

        public UserImportModel(DBStorage stg, int id, ISystemParams systemParams, TimeSpan UTCOffset)
        {
            this.ID = id;
            // Falls back to an empty string so the view never receives a null domain.
            this.DomainName = systemParams.Billing.Domain ?? "";
            this._Roles = stg.Roles.Where(p => p.IsGlobal == false)
                                   .OrderBy(p => p.ID)
                                   .ToArray()
                                   .ToNameItems();

            // The ToArray call materializes the filtered rows, so the timestamp formatting runs in
            // memory. Info is the last sync time moved from UTC by UTCOffset, or "-" if the group
            // has never synced.
            this.Linked = stg.ExternalUserGroups.Where(p => p.BillingType == systemParams.Billing.Type).ToArray()
                                                .Select(p => new UserImportLinked
                                                {
                                                    ID = p.ID, 
                                                    UID = p.SID, 
                                                    Info = p.LastSync.HasValue ? p.LastSync.Value.Add(UTCOffset).ToString(Common.FMT_DateTime) : "-"
                                                })
                                                .ToArray();
        }

    }

    public class UserImportItem
    {
        public string UID { get; set; }
        public string Name { get; set; }
    }

    public class UserImportLinked
    {
        public int ID { get; set; }
        public string UID { get; set; }
        public string Info { get; set; }
    }

    public class UsersActivityModel
    {
        public NameItem Org { get; }

        public UsersActivityModel(AllowedOrgItem org)
        {
            this.Org = new NameItem(org.ID, org.Name);
        }

    }

    public class JUserActivityChart
    {
        /// <summary>
        /// Covers logs with sdUTC &lt;= DT &lt; edUTC for org id, and builds one slice list per
        /// category flag set in activityItemTypes.
        /// </summary>
        public static JChart Build(DBStorageReadonly stg, int id, DateTime sdUTC, DateTime edUTC, UserActivityItemType activityItemTypes, TimeSpan UTCOffset)
        {
            // Only logs that have both a user and a duration are kept. They are projected to a
            // short row and materialized, so the grouping below runs in memory.
            var users = stg.RequestLogs.Where(p => p.IDORG == id && p.IDUSER != null && p.Duration != null && sdUTC <= p.DT && p.DT < edUTC)
                                       .Select(p => new DBRequestLogShort
                                       {
                                           DT = p.DT,
                                           Area = p.Area,
                                           Controller = p.Controller,
                                           IDUSER = p.IDUSER
                                       }).ToArray()
                                       .GroupBy(p => p.IDUSER.Value)
                                       .ToDictionary(p => p.Key, p =>
                                       {
                                           // Each user's requests are sorted by time before they
                                           // are split into slices.
                                           var items = p.OrderBy(c => c.DT).ToArray();

                                           var _m = new Dictionary<UserActivityItemType, RequestLogSlice[]>();
                                           
                                           // Normal traffic has no Area and a controller not
                                           // starting with Api or Service, and is sliced with a
                                           // one-minute span.
                                           if (activityItemTypes.HasFlag(UserActivityItemType.Normal))
                                               _m.Add(UserActivityItemType.Normal, items.GroupByTime(
                                                                                                     f => f.Area == null && !f.Controller.StartsWith("Api") && !f.Controller.StartsWith("Service"),
                                                                                                     TimeSpan.FromMinutes(1)));

                                           // Requests whose Area is Settings are sliced with a
                                           // two-minute span.
                                           if (activityItemTypes.HasFlag(UserActivityItemType.Settings))
                                               _m.Add(UserActivityItemType.Settings, items.GroupByTime(
                                                                                                       f => f.Area == "Settings",
                                                                                                       TimeSpan.FromMinutes(2)));

                                           // Mobile (Api controllers) and Service controllers
                                           // share a five-minute span, and both require a null
                                           // Area.
                                           if (activityItemTypes.HasFlag(UserActivityItemType.Mobile))
                                               _m.Add(UserActivityItemType.Mobile, items.GroupByTime(
                                                                                                     f => f.Area == null && f.Controller.StartsWith("Api"),
                                                                                                     TimeSpan.FromMinutes(5)));

                                           if (activityItemTypes.HasFlag(UserActivityItemType.Service))
                                               _m.Add(UserActivityItemType.Service, items.GroupByTime(
                                                                                                      f => f.Area == null && f.Controller.StartsWith("Service"),
                                                                                                      TimeSpan.FromMinutes(5)));
                                           return _m;
                                       });



            // Logins for all active users are fetched in one query.
            var userPelriMex = users.Keys.ToArray();

            var dbUsers = stg.Users.Where(p => userPelriMex.Contains(p.ID)).Select(p =>
                                                                              new
                                                                              {
                                                                                  p.ID,
                                                                                  p.Login
                                                                              }).ToArray().ToDictionary(p => p.ID, p => p.Login);

            // The X axis counts seconds from sdUTC, so a one-day window gives AxisXMax = 86400.
            return new JChart
            {
                AxisXFrom = sdUTC, 
                AxisXMin = 0, 
                AxisXMax = (int) edUTC.Subtract(sdUTC).TotalSeconds, 
                Type = AbscissType.Time, 
                Discrete = users.Select(item =>
                                        {
                                            // A user id that has no matching user row is captioned
                                            // "?".
                                            var c = dbUsers.TryGetValue(item.Key, out var _c) ? _c : "?";
                                            // Slices shorter than one minute are dropped. A slice
                                            // starting 10 minutes after sdUTC and lasting 3
                                            // minutes becomes From = 600 with length 180.
                                            var _items = item.Value.SelectMany(p => p.Value.Where(m => m.Duration.TotalMinutes >= 1)
                                                                                       .Select(m =>
                                                                                               {
                                                                                                   // The category's numeric value and its name are
                                                                                                   // passed as two string arguments, along with the
                                                                                                   // fixed values 200 and "".
                                                                                                   return new JChartDiscreteItem((int)m.Start.Subtract(sdUTC).TotalSeconds, (int)m.Duration.TotalSeconds, ((int)p.Key).ToString(), p.Key.ToString(), 200, "", m.Requests);
                                                                                               })).OrderBy(p => p.From).ToArray();


                                            // The series id is built from the user id, and the
                                            // caption is the login. Users left with no bars are
                                            // removed, and the rest are sorted by caption.
                                            return new JChartDiscrete($"user_{item.Key}", c, _items);
                                        }).Where(p => p.Items.Any()).OrderBy(p => p.Caption).ToArray()
            };
        }
    }
}
