using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Shared;

namespace DBLayer
{
    /// <summary>
    /// Группа организаций
    /// </summary>
    [Table("OrgGroup")]
    public class DBOrgGroup : BaseUIDEntity, INameItem, IOrgInheritableSettings
    {
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Идентификатор родительской группы
        /// </summary>
        public int? IDG { get; set; }
        /// <summary>
        /// максимальная глубина просмотра истории
        /// </summary>
        public int MaxDaysView { get; set; }
        /// <summary>
        /// максимальная глубина просмотра отчетов
        /// </summary>
        public int MaxDaysReport { get; set; }
        /// <summary>
        /// Географические настройки
        /// </summary>
        [ConvertJson(false)]
        public OrgMapSettings Maps { get; set; }

        /// <summary>
        /// хост, на который должен быть совершен редирект
        /// </summary>
        public string RedirectHost { get; set; }
        /// <summary>
        /// каналы доставки уведомлений
        /// </summary>
        public NotifyType EnabledChannels { get; set; }
        /// <summary>
        /// Stored as JSON and kept out of JSON output.
        /// </summary>
        [ConvertJson(false)][JsonIgnore]
        public OrgCacheSettings CacheSettings { get; set; }
        /// <summary>
        /// Stored as JSON.
        /// </summary>
        [ConvertJson(false)]
        [JsonIgnore]
        public CarStateColorSettings CarStateColors { get; set; }
        /// <summary>
        /// Дополнительные параметры
        /// </summary>
        public BCFlags Flags { get; set; }
        /// <summary>
        /// Время обновления страницы в минутах
        /// </summary>
        public int RefreshTime { get; set; }
        /// <summary>
        /// Параметры выгрузки
        /// </summary>
        [ConvertJson(false)]
        public OrgSyncSettings SyncSettings { get; set; }

        #region Determinants
        /// <summary>
        /// Organisations in this group.
        /// </summary>
        [InverseProperty("Group"), JsonIgnore, MessagePackIgnore]
        public System.Collections.Generic.List<DBOrg> Orgs { get; set; }
        /// <summary>
        /// Parent link by IDG, which makes a tree of groups.
        /// </summary>
        [ForeignKey("IDG"), JsonIgnore, MessagePackIgnore]
        public DBOrgGroup Parent { get; set; }
        /// <summary>
        /// Roles granted on the group.
        /// </summary>
        [InverseProperty("Group"), JsonIgnore, MessagePackIgnore]
        public System.Collections.Generic.List<DBOrgGroupRole> Roles { get; set; }
        /// <summary>
        /// Child groups.
        /// </summary>
        [InverseProperty("Parent"), JsonIgnore, MessagePackIgnore]
        public System.Collections.Generic.List<DBOrgGroup> Childs { get; set; }
        #endregion

        /// <summary>
        /// Copies to
        /// </summary>
        /// <param name="to"></param>
        /// <returns></returns>
        public DBOrgGroup CopyTo(DBOrgGroup to)
        {
            // Copies the editable fields only; SyncSettings, CacheSettings, IDG and Parent are
            // kept on the target.
            to.Name = Name;
            // Report depth.
            to.MaxDaysReport = MaxDaysReport;
            // History depth.
            to.MaxDaysView = MaxDaysView;
            // Shared reference.
            to.Maps = Maps;
            // Channels.
            to.EnabledChannels = EnabledChannels;
            // Negative refresh times become zero, for example -5 gives 0.
            to.RefreshTime = System.Math.Max(RefreshTime, 0);
            // Flags.
            to.Flags = Flags;
            // Redirect host.
            to.RedirectHost = RedirectHost;
            // Shared reference.
            to.CarStateColors = CarStateColors;
            // The target is returned.
            return to;
        }

        /// <summary>
        /// A group never defers further up, so FromGroup is always false in the result.
        /// </summary>
        public OrgSyncSettings GetSyncSettings()
        {
            // The stored object is returned and changed in place.
            var r = SyncSettings ?? OrgSyncSettings.Default();
            // This also writes false back into the stored SyncSettings.
            r.FromGroup = false;
            // Never null.
            return r;
        }
    }
}
