using Newtonsoft.Json;
using Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DBLayer;
using DBLayer.Extenders;
using EntityFramework.Extensions;
using MsgPack.Serialization;


namespace DBLayer
{
    /// <summary>
    /// Контейнер с данными сессии пользователя.
    /// Хранится полностью в памяти, в том числе и на клиенте в виде локальной переменной.
    /// </summary>
    public class TokenContainer
    {
        /// <summary>
        /// Идентификатор организации пользователя, с которым был считан токен
        /// </summary>
        public int IDORG { get; set; }
        /// <summary>
        /// Логин пользователя (дублирование, но может пригодиться)
        /// </summary>
        public string Login { get; set; }
        /// <summary>
        /// Хэш пароля пользователя (дублирование, но может пригодиться)
        /// </summary>
        public byte[] PassHash { get; set; }
        /// <summary>
        /// Переключатели всех выбранных в дереве элементов.
        /// </summary>
        public Dictionary<int, bool> Elements { get; set; }
        /// <summary>
        /// Переключатели выбранных фильтров в филтрах задач.
        /// </summary>
        public Dictionary<int, bool> GFFilters { get; set; }
        /// <summary>
        /// Переключатели выбранных параметров для показа в блоке задач.
        /// </summary>
        public Dictionary<int, bool> GFShows { get; set; }
        /// <summary>
        /// Первая группа отобранных параметров выбирается из таблиц Car и ext. Можно вывести просто их названия или значки
        /// </summary>
        public bool GFShowLabels { get; set; }
        /// <summary>
        /// Первая группа отобранных параметров выбирается из таблиц Car и ext. Можно вывести просто их названия или значки
        /// </summary>
        public bool GFShowIcons { get; set; }
        [JsonProperty("ViewFromDate")]
        public DateTime? ViewFrom { get; set; }
        [JsonProperty("ViewToDate")]
        public DateTime? ViewTo { get; set; }

        public TokenTrackType TrackType { get; set; }
        public string[] Statuses { get; set; }
        /// <summary>
        /// Empty or null strings clear the bound and leave the view open on that side. For example,
        /// "10:00" with an offset of +03:00 is stored as 07:00.
        /// </summary>
        public TokenContainer UpdateViewRange(string sd, string ed, TimeSpan UTCOffset)
        {
            // Subtracting the client's offset turns the parsed local time into UTC.
            ViewFrom = string.IsNullOrEmpty(sd) ? null : Parsers.parseDT(sd).Subtract(UTCOffset);
            ViewTo = string.IsNullOrEmpty(ed) ? null : Parsers.parseDT(ed).Subtract(UTCOffset);
            return this;
        }
    }

    [Table("Token")]
    public class DBToken : BaseUIDEntity
    {
        /// <summary>
        /// Unlike the other times on this entity, DT has no UTC conversion attribute.
        /// </summary>
        public DateTime DT { get; set; }
        public int IDUSER { get; set; }
        /// <summary>
        /// The whole container is stored as a single JSON value without a wrapper, so renaming its
        /// properties changes the stored format.
        /// </summary>
        [EntityFramework.Extensions.ConvertJson(withWrapper: false)]
        public TokenContainer Value { get; set; }
        [EntityFramework.Extensions.ConvertKind(DateTimeKind.Utc)]
        public DateTime? ValidFrom { get; set; }
        [EntityFramework.Extensions.ConvertKind(DateTimeKind.Utc)]
        public DateTime? ValidTo { get; set; }
        [EntityFramework.Extensions.ConvertKind(DateTimeKind.Utc)]
        public DateTime? LastUsed { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        [MessagePackIgnore]
        [ForeignKey("IDUSER")]
        public DBUser User { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        [MessagePackIgnore]
        [NotMapped]
        public bool IsValid
        {
            // A null bound counts as open. ValidFrom is inclusive and ValidTo is exclusive, so a
            // token is already invalid at exactly ValidTo.
            get
            {
                DateTime now = DateTime.UtcNow;
                return (ValidFrom == null || ValidFrom.Value <= now) && (ValidTo == null || ValidTo.Value > now);
            }

        }
        /// <summary>
        /// This sets the validity window, not the view range, using the same rules for empty
        /// strings and offsets as TokenContainer.UpdateViewRange.
        /// </summary>
        public DBToken UpdateViewRange(string sd, string ed, TimeSpan UTCOffset)
        {
            ValidFrom = string.IsNullOrEmpty(sd) ? null : Parsers.parseDT(sd).Subtract(UTCOffset);
            ValidTo = string.IsNullOrEmpty(ed) ? null : Parsers.parseDT(ed).Subtract(UTCOffset);
            return this;
        }

    }

    public class TokenContainerElement
    {
        public int ID { get; set; }
        public bool WithInners { get; set; }
        /// <summary>
        /// Equality and hashing use only ID, so two elements that differ only in WithInners count
        /// as the same in sets and dictionaries.
        /// </summary>
        public override bool Equals(object obj)
        {
            TokenContainerElement other = obj as TokenContainerElement;
            return other != null && other.ID == ID;
        }
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }

    /// <summary>
    /// Expands the selected tree elements into flat sets of PelriMex and UIDs. Plain items are kept as
    /// they are, and groups contribute their member items.
    /// </summary>
    public class TokenElementPelriMex<T> : RestrictionObjects where T : BaseOrganizationItem
    {
        public TokenElementPelriMex(DBStorage db, Dictionary<int,bool> tokenElements)
        {
            // With no selection the sets are cleared rather than left holding earlier values.
            if (!tokenElements.Any())
            {
                Clear();
                return;
            }
            var set = db.Set<T>();
            var tokenElementPelriMex = tokenElements.Keys.ToArray();
            (T[] groups, T[] tmp) = set.Where(p => tokenElementPelriMex.Contains(p.ID)).ToArray().SplitByType();
            // A group flagged true takes in its whole subtree of type-0 descendants, while a group
            // flagged false counts only itself. Groups that are no longer in the table are
            // skipped.
            int[] allGroupPelriMex=groups.Any() ? groups.SelectMany(p => tokenElements[p.ID] ? set.HierarchyKeys(p.ID, c => c.Type == 0) : new int[] { p.ID }).ToArray() : new int[0];
            List<int> pelrimex = new List<int>();
            List<Guid> uids = new List<Guid>();
            pelrimex.AddRange(tmp.ToPelriMex());
            uids.AddRange(tmp.ToUIDs());
            if (allGroupPelriMex.Any())
            {
                // Only direct members of the collected groups are added; the groups themselves are
                // not added to the result.
                var tmp1 = set.Where(p => p.IDG != null && allGroupPelriMex.Contains(p.IDG.Value)).ToArray();
                pelrimex.AddRange(tmp1.ToPelriMex());
                uids.AddRange(tmp1.ToUIDs());
            }
            // Distinct is required because ToDictionary throws on duplicate keys, and an item can
            // be both selected directly and reached through a group.
            PelriMex.Merge(pelrimex.Distinct().ToDictionary(p => p, p => true), MergeMode.Replace);
            UIDs.Merge(uids.Distinct().ToDictionary(p => p, p => true), MergeMode.Replace);
        }
    }
}
