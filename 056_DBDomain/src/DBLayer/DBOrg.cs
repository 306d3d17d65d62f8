using System;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace DBLayer
{
    /// <summary>
    /// Organisation record. Settings that can be inherited also live on DBOrgGroup, which is linked
    /// through IDG.
    /// </summary>
    [Table("Org")]
    public class DBOrg : BaseConfigurableItem, IOrgInheritableSettings, Shared.INameItem
    {
        /// <summary>
        /// Доступность
        /// </summary>
        public bool State { get; set; }

        /// <summary>
        /// Родитель
        /// </summary>
        public int? IDP { get; set; }
        /// <summary>
        /// Максимальный кредит
        /// </summary>
        public int MaxCredit { get; set; }
        /// <summary>
        /// Контролировать превышение кредита
        /// </summary>
        public bool MaxCreditMail { get; set; }
        /// <summary>
        /// Адрес для отправки :
        /// null - не отправлять
        /// стринга - адрес
        //  пустая стринга - наследовать
        /// </summary>
        public string MCMailAddress { get; set; }
        /// <summary>
        /// Предупреждать о низком балансе
        /// </summary>
        public int WarningBalance { get; set; }
        /// <summary>
        /// Контролировать достижения баланса указанного предела
        /// </summary>
        public bool WarningBalanceMail { get; set; }
        /// <summary>
        /// Адрес для отправки
        /// null - не отправлять
        /// стринга - адрес
        //  пустая стринга - наследовать
        /// </summary>
        public string WBMailAddress { get; set; }
        /// <summary>
        /// Формировать ежемесячный платеж
        /// </summary>
        public bool BillingEnabled { get; set; }
        /// <summary>
        /// День начисления
        /// </summary>
        public int BillingDay { get; set; }
        /// <summary>
        /// процент тарифа на своих
        /// </summary>
        public BillingPercent BillingPercent { get; set; }
        /// <summary>
        /// Contacts
        /// </summary>
        public string Phones { get; set; }
        /// <summary>
        /// Contacts
        /// </summary>
        public string Mail { get; set; }
        /// <summary>
        /// Group ID
        /// </summary>
        public int? IDG { get; set; }
        /// <summary>
        /// Details
        /// </summary>
        [ConvertJson(false)]
        public OrgDetails Details { get; set; } = new OrgDetails();
        /// <summary>
        /// History and report depth limits in days, copied by CopyTo.
        /// </summary>
        public int MaxDaysView { get; set; }
        /// <summary>
        /// Mirrors the same field on DBOrgGroup.
        /// </summary>
        public int MaxDaysReport { get; set; }
        /// <summary>
        /// ConvertJson stores these objects as JSON in a single column.
        /// </summary>
        [ConvertJson(false)]
        public OrgMapSettings Maps { get; set; }
        /// <summary>
        /// Replaced with an empty string by Validate when null.
        /// </summary>
        public string RedirectHost { get; set; }

        /// <summary>
        /// Column layouts stored as JSON; they can be null.
        /// </summary>
        [ConvertJson(false)]
        public MobileColumns MobileColumns { get; set; }
        /// <summary>
        /// Stored as JSON.
        /// </summary>
        [ConvertJson(false)]
        public GridColumns GridColumns { get; set; }
        /// <summary>
        /// Stored as JSON.
        /// </summary>
        [ConvertJson(false)]
        public StatusColumns StatusColumns { get; set; }

        /// <summary>
        /// возможные значения - "cacgeodrtaimi"
        /// </summary>
        [ConvertJson(false)]
        public string[] ShowProperties { get; set; }

        /// <summary>
        /// Copied by CopyTo; unlike the group version, it is not clamped at zero here.
        /// </summary>
        public int RefreshTime { get; set; }
        /// <summary>
        /// Not copied by CopyTo.
        /// </summary>
        public string DefaultLayoutState { get; set; }
        /// <summary>
        /// Flags of the notification channels allowed for the organisation.
        /// </summary>
        public NotifyType EnabledChannels { get; set; }
        /// <summary>
        /// Kept only to match pelrimex during data migration.
        /// </summary>
        public int? _OLDID { get; set; }//не используется кроме как на этапе конвертации данных из старой БД


        /// <summary>
        /// Stored as JSON but kept out of JSON output.
        /// </summary>
        [ConvertJson(false)][JsonIgnore]
        public OrgCacheSettings CacheSettings { get; set; }
        /// <summary>
        /// Stored as JSON but kept out of JSON output.
        /// </summary>
        [ConvertJson(false)][JsonIgnore]
        public CarStateColorSettings CarStateColors { get; set; }

        #region Determinants
        /// <summary>
        /// Group membership through IDG; inheritable settings may be resolved from it.
        /// </summary>
        [ForeignKey("IDG"),JsonIgnore, MessagePackIgnore]
        public DBOrgGroup Group { get; set; }
        /// <summary>
        /// Collections below are EF inverse navigations and are never serialised.
        /// </summary>
        [InverseProperty("Org"), JsonIgnore, MessagePackIgnore]
        public System.Collections.Generic.List<DBCar> Cars { get; set; }
        /// <summary>
        /// Inverse of Org.
        /// </summary>
        [InverseProperty("Org"), JsonIgnore, MessagePackIgnore]
        public System.Collections.Generic.List<DBGeoObject> Geos { get; set; }
        /// <summary>
        /// Inverse of Org.
        /// </summary>
        [InverseProperty("Org"), JsonIgnore, MessagePackIgnore]
        public System.Collections.Generic.List<DBDriver> Drivers { get; set; }
        /// <summary>
        /// Inverse of Org.
        /// </summary>
        [InverseProperty("Org"), JsonIgnore, MessagePackIgnore]
        public System.Collections.Generic.List<DBImplement> Implements { get; set; }
        /// <summary>
        /// Inverse of Org.
        /// </summary>
        [InverseProperty("Org"), JsonIgnore, MessagePackIgnore]
        public System.Collections.Generic.List<DBTask> Tasks { get; set; }
        /// <summary>
        /// Inverse of Org.
        /// </summary>
        [InverseProperty("Org"), JsonIgnore, MessagePackIgnore]
        public System.Collections.Generic.List<DBMapLayer> MapLayers { get; set; }
        /// <summary>
        /// Inverse of Org.
        /// </summary>
        [InverseProperty("Org"), JsonIgnore, MessagePackIgnore]
        public System.Collections.Generic.List<DBOrgRole> OrgRoles { get; set; }
        /// <summary>
        /// Inverse of Org.
        /// </summary>
        [InverseProperty("Org"), JsonIgnore, MessagePackIgnore]
        public System.Collections.Generic.List<DBMRule> MRules { get;  set; }
        /// <summary>
        /// Inverse of Org.
        /// </summary>
        [InverseProperty("Org"), JsonIgnore, MessagePackIgnore]
        public System.Collections.Generic.List<DBReportSchedule> ReportSchedules { get; set; }
        /// <summary>
        /// Exports of this organisation; see DBSyncLog.
        /// </summary>
        [InverseProperty("Org"), JsonIgnore, MessagePackIgnore]
        public System.Collections.Generic.List<DBSyncLog> SyncLogs { get; set; }
        /// <summary>
        /// Inverse of Org.
        /// </summary>
        [InverseProperty("Org"), JsonIgnore, MessagePackIgnore]
        public System.Collections.Generic.List<DBElementProperty> ElementProperties { get; set; }

        #endregion
        #region NotMapped

        /// <summary>
        /// Получение количества пользователей в организации
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public int _UserCount
        {
            // Not mapped: it has to be filled by the caller before display and is zero otherwise.
            get;
            // Plain setter.
            set;
        }

        /// <summary>
        /// Получение количества объектов в организации
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public int _CarCount
        {
            // Filled by the caller.
            get;
            // Plain setter.
            set;
        }

        /// <summary>
        /// Количество групп объектов в организации
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public int _CarGroupCount
        {
            // Filled by the caller.
            get;
            // Plain setter.
            set;
        }
        /// <summary>
        /// Количество правил мониторинга
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public int _MRuleCount
        {
            // Filled by the caller.
            get;
            // Plain setter.
            set;
        }
        /// <summary>
        /// Count filled by the caller and never stored.
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public int _DCount
        {
            // Filled by the caller.
            get;
            // Plain setter.
            set;
        }
        /// <summary>
        /// Count of geo objects filled by the caller.
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public int _GeoCount
        {
            // Filled by the caller.
            get;
            // Plain setter.
            set;
        }
        /// <summary>
        /// Count filled by the caller.
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public int _RSCount
        {
            // Filled by the caller.
            get;
            // Plain setter.
            set;
        }
        /// <summary>
        /// Not mapped and filled by the caller.
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public int _TotalLength
        {
            // Filled by the caller.
            get;
            // Plain setter.
            set;
        }

        /// <summary>
        /// Root group pelrimex below are filled at load time and are not stored.
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public int RootCarGroupID { get; set; }
        
        /// <summary>
        /// Not stored.
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public int RootGeoGroupID { get; set; }
        
        /// <summary>
        /// Not stored.
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public int RootDriverGroupID { get; set; }
        
        /// <summary>
        /// Not stored.
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public int RootTaskGroupID { get; set; }
        
        /// <summary>
        /// Not stored.
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public int RootImplementGroupID { get; set; }
        
        /// <summary>
        /// Not stored.
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public int RootMapGroupID { get; set; }
        
        /// <summary>
        /// Billing figures that are computed and never stored.
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public double Balance { get; set; }
        /// <summary>
        /// Not stored.
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public double Promised { get; set;  }

        #endregion
        /// <summary>
        /// Настройки наследования параметров
        /// </summary>
        public OrgInheritance Inheritance { get; set;  }
        /// <summary>
        /// Разрешённые внешние сервисы доступа к данным
        /// </summary>
        [ConvertJson(false)]
        public string[] ExternalServices { get; set; }
        /// <summary>
        /// Time of the last export, in UTC; ClearSyncSettings resets it.
        /// </summary>
        [ConvertKind(DateTimeKind.Utc)]
        public DateTime? SyncLast { get; set; }
        /// <summary>
        /// Reset to zero by ClearSyncSettings.
        /// </summary>
        public int SyncRevision { get; set; }
        /// <summary>
        /// Null means use the defaults, see GetSyncSettings.
        /// </summary>
        [ConvertJson(false)]
        public OrgSyncSettings SyncSettings { get; set; }
        /// <summary>
        /// Copies to
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public DBOrg CopyTo(DBOrg item, bool withBillingInfo)
        {
            // Reference fields such as Details, Maps and ShowProperties are shared with the
            // target, not cloned.
            item.Details = Details;
            // Mail contact.
            item.Mail = Mail;
            // Availability.
            item.State = State;
            // Name.
            item.Name = Name;
            // Phones.
            item.Phones = Phones;
            // Report depth.
            item.MaxDaysReport = MaxDaysReport;
            // History depth.
            item.MaxDaysView = MaxDaysView;
            // Channels.
            item.EnabledChannels = EnabledChannels;
            // Shared reference.
            item.Maps = Maps;
            // Redirect host.
            item.RedirectHost = RedirectHost;
            // Billing switch, which is copied even without billing info.
            item.BillingEnabled = BillingEnabled;
            // Percentage.
            item.BillingPercent = BillingPercent;
            // Copied as is, so negative values pass through.
            item.RefreshTime = RefreshTime;
            // Shared array.
            item.ShowProperties = ShowProperties;
            // Flags.
            item.Flags = Flags;
            // Limits and the charge day are copied only on request, so callers without that right
            // leave them unchanged.
            if(withBillingInfo)
            {
                // Credit limit.
                item.MaxCredit = MaxCredit;
                // Balance warning limit.
                item.WarningBalance = WarningBalance;
                // Charge day.
                item.BillingDay = BillingDay;
            }
            // The target is returned to allow chaining.
            return item;
        }
        /// <summary>
        /// Делает корректные значения, потенциально опасные для отправки клиенту
        /// (null в строках, массивах)
        /// </summary>
        public void Validate()
        {
            // Null names are sent as "".
            if (Name == null) Name = "";
            // Throws if Details is null; the default initialiser usually prevents this.
            Details.Validate();
            // An empty array avoids null on the client.
            if (ShowProperties == null) ShowProperties = new string[] { };
            // Empty rather than null.
            if (RedirectHost == null) RedirectHost = "";
            // Zero is not a valid day of the month, so it becomes the 1st.
            if (BillingDay == 0) BillingDay = 1;
        }

        /// <summary>
        /// Resets all export state at once, so the next export starts with no revision.
        /// </summary>
        public void ClearSyncSettings()
        {
            // Last export time.
            SyncLast = null;
            // Revision counter.
            SyncRevision = 0;
            // Null falls back to the defaults.
            SyncSettings = null;
        }

        /// <summary>
        /// Resolves the effective export settings. FromGroup hands over to the group, or to the
        /// defaults when no group is passed.
        /// </summary>
        public OrgSyncSettings GetSyncSettings(DBOrgGroup group = null)
        {
            // Stored settings are returned by reference, so changing them changes this entity.
            var r = this.SyncSettings ?? OrgSyncSettings.Default();
            // Switch to the group settings.
            if (r.FromGroup)
            {
                // The group's settings object is shared as well.
                r = (group == null ? null : group.GetSyncSettings()) ?? OrgSyncSettings.Default();
                // Cleared so that the result never points to a further group.
                r.FromGroup = false;
            }
            // Never null.
            return r;
        }
    }
}
