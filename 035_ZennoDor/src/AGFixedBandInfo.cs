/*
 * Builds and holds a tree of column bands for a table view, where each band has a multi-language
 * description, child bands and columns. createFixedColumns walks the parameter groups in order and
 * passes each parameter to addPrmToGroup. addPrmToGroup keeps three pieces of state by ref: the
 * add-value kind reached so far, the previous parameter's name and the band last created. From
 * these it decides whether the parameter's column joins that band as a lower row or opens a new
 * band. The caption properties read and write the description in the locale resolved from the DI
 * container on each access.
 */
using GarraTix;
using DryIoc;
using MsgPack.Serialization;
using Polenter.Serialization;
using System;
using System.Collections.Generic;

using ZennoDor.Classes;

#pragma warning disable CS1591    // Missing XML comment for publicly visible type or member

namespace ZennoDor
{
    /// <summary>
    /// Структура описательной таблицы для построения диалога усложненного просмотра данных
    /// </summary>
    public sealed class AGFixedBandInfo
    {
        /// <summary>
        /// The only stored text of the band; caption is a locale view over it, and the field may be
        /// null, for example after caption is set to a text that leaves it empty.
        /// </summary>
        private StoreMultiCaption description_;
        private List<AGFixedBandInfo> children_;
        private List<AGFixedColumnInfo> columns_;

        /// <summary>
        /// Resolved from the container in its current scope on every read, so each caption get or
        /// set uses the locale active at that moment; both serializers skip it.
        /// </summary>
        [MessagePackIgnore, ExcludeFromSerialization]
        private string locale => GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale;

        /// <summary>
        /// Текст описания группы
        /// </summary>
        [MessagePackIgnore, ExcludeFromSerialization]
        public string caption
        {
            // Returns the entry for the empty key in the current locale, which requires
            // description to be non-null.
            get { return description.get(string.Empty, locale); }
            set
            {
                if (description == null)
                    description = new StoreMultiCaption();

                description.set(string.Empty, value, locale);

                // When the set leaves nothing stored, description is reset to null so a band
                // without text carries no caption object.
                description = description.IsEmpty() ? null : description;
            }
        }

        /// <summary>
        /// Многоязычный текст описания группы
        /// </summary>
        public StoreMultiCaption description
        {
            get { return description_; }
            set { description_ = value; }
        }

        /// <summary>
        /// Подгруппы
        /// </summary>
        public List<AGFixedBandInfo> children
        {
            get { return children_; }
            set { children_ = value; }
        }

        /// <summary>
        /// Параметры
        /// </summary>
        public List<AGFixedColumnInfo> columns
        {
            get { return columns_; }
            set { columns_ = value; }
        }

        /// <summary>
        /// Both lists start empty, so the other constructors and addPrmToGroup can append to them
        /// directly.
        /// </summary>
        public AGFixedBandInfo()
        {
            children = new List<AGFixedBandInfo>();
            columns = new List<AGFixedColumnInfo>();
        }

        /// <summary>
        /// Конструктор с инициализацией описания 
        /// </summary>
        /// <param name="groupInfo">Иформация с описанием группы измерений</param>
        /// <param name="add">Многоязычное описание дополнительного поля</param>
        /// <param name="addValueType">Тип дополнительного значения</param>
        public AGFixedBandInfo(DevPrmsGroupInfo groupInfo, MultiCaption add = null, AddValueType addValueType = AddValueType.None) : this()
        {
            // Without an add-value caption, or with AddValueType.None, the band gets an empty
            // caption that uses the default sub-caption only when the source is a single parameter
            // rather than a group; otherwise the add caption is combined with groupInfo by
            // CombinePostfix.
            if (add == null || addValueType == AddValueType.None)
                description = new StoreMultiCaption() { UseDefaultSubCaption = groupInfo is DevPrmInfo };
            else
                description = new StoreMultiCaption(add.CombinePostfix(groupInfo));
        }

        /// <summary>
        /// Конструктор с данными мультиязычного описания
        /// </summary>
        /// <param name="langDesc">Ключ текста перевода</param>
        /// <param name="individualDesc">Индивидуальное описание</param>
        /// <param name="translatedDesc">Текст перевода</param>
        /// <param name="zhDesc">Описание "Zhost_Description"</param>
        /// <param name="csDesc">Описание "CSHost_Description"</param>
        /// <param name="azDesc">Описание "AzHost_Description"</param>
        private AGFixedBandInfo(string langDesc, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc) : this()
        {
            SortedDictionary<string, string> translateTable = null;
            // A table is built only when at least one translated text is non-empty, and each
            // non-empty text goes under its key: translatedDesc under langDesc, the other three
            // under fixed keys. SortedDictionary.Add throws on a repeated or null key, so when
            // translatedDesc is given, langDesc must be non-null and differ from the three fixed
            // keys.
            if (!string.IsNullOrEmpty(translatedDesc) || !string.IsNullOrEmpty(zhDesc) || !string.IsNullOrEmpty(csDesc) || !string.IsNullOrEmpty(azDesc))
            {
                translateTable = new SortedDictionary<string, string>();
                if (!string.IsNullOrEmpty(translatedDesc))
                    translateTable.Add(langDesc, translatedDesc);
                if (!string.IsNullOrEmpty(zhDesc))
                    translateTable.Add("Zhost_Description", zhDesc);
                if (!string.IsNullOrEmpty(csDesc))
                    translateTable.Add("CSHost_Description", csDesc);
                if (!string.IsNullOrEmpty(azDesc))
                    translateTable.Add("AzHost_Description", azDesc);
            }

            // With neither an individual text nor any translation the description stays null;
            // otherwise the individual caption is switched on and the table, possibly null, is
            // attached.
            if (!string.IsNullOrEmpty(individualDesc) || translateTable != null)
                description = new StoreMultiCaption { UseIndividualCaption = true, IndividualCaption = individualDesc, TranslateTable = translateTable };

            if (children != null)
                children.AddRange(children);
            if (columns != null)
                columns.AddRange(columns);
        }

        /// <summary>
        /// The array is appended after the chained constructor has set the description; a null
        /// array is ignored.
        /// </summary>
        public AGFixedBandInfo(string langDesc, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc, params AGFixedBandInfo[] children) : this(langDesc, individualDesc, translatedDesc, zhDesc, csDesc, azDesc)
        {
            if (children != null)
                this.children.AddRange(children);
        }
        /// <summary>
        /// Same order as the overload above, but appends columns instead of child bands.
        /// </summary>
        public AGFixedBandInfo(string langDesc, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc, params AGFixedColumnInfo[] columns) : this(langDesc, individualDesc, translatedDesc, zhDesc, csDesc, azDesc)
        {
            if (columns != null)
                this.columns.AddRange(columns);
        }

        /// <summary>
        /// Добавить свойство в группу в зависимости от границ группы и типа параметра
        /// </summary>
        /// <param name="prmInfo">Добавляемый параметр</param>
        /// <param name="subGroupsList">Список формируемых групп</param>
        /// <param name="vt">Тип дополнительного значения предыдущего параметра</param>
        /// <param name="groupName">Наименование группы предыдущего параметра</param>
        /// <param name="current">Текущая группа</param>
        /// <param name="h">Массив описаний дополнительных данных параметра</param>
        private static void addPrmToGroup(
            DevPrmInfo prmInfo,
            List<AGFixedBandInfo> subGroupsList,
            ref AddValueType vt,
            ref string groupName,
            ref AGFixedBandInfo current,
            MultiCaption[] h)
        {
            // Parameters with no row are not laid out and leave vt, groupName and current
            // unchanged.
            if (prmInfo.row == ValueRow.None)
                return;

            AGFixedColumnInfo fpi = new AGFixedColumnInfo(prmInfo);

            // r is the row kind used by the layout switch below. It is Single unless this is a PV
            // parameter with a new name, and for Third or plain parameters the next switch sets it
            // to the parameter's own row.
            ValueRow r = ValueRow.Single;
            if (prmInfo.row == ValueRow.PV && groupName != prmInfo.name)
                r = prmInfo.row;

            // vt advances along First, Second, Third only for consecutive parameters with the same
            // name, and any break in that order or in the name resets it to None. Example:
            // parameters named T with First, Second and Third give vt First, Second, Third; a
            // Second after a First named U gives None.
            switch (prmInfo.addValueType)
            {
                case AddValueType.First:
                    vt = prmInfo.addValueType;
                    break;
                case AddValueType.Second:
                    vt = (vt == AddValueType.First && groupName == prmInfo.name) ? prmInfo.addValueType : AddValueType.None;
                    break;
                case AddValueType.Third:
                    vt = (vt == AddValueType.Second && groupName == prmInfo.name) ? prmInfo.addValueType : AddValueType.None;
                    r = prmInfo.row;
                    break;
                default:
                    vt = AddValueType.None;
                    r = prmInfo.row;
                    break;
            }

            bool flagingUseSameContainer = false;
            // A Second column becomes row 1 of the band opened by its First, replacing that band's
            // description with a default sub-caption, or with null when the parameter has no
            // description. A Third column spans two rows but still goes through the row switch and
            // normally opens its own band.
            switch (vt)
            {
                case AddValueType.Second:
                    current.description = prmInfo.description == null ? null : new StoreMultiCaption() { UseDefaultSubCaption = true };
                    fpi.rowIndex = 1;
                    flagingUseSameContainer = true;
                    break;
                case AddValueType.Third:
                    fpi.rowCount = 2;
                    break;
            }

            if (!flagingUseSameContainer)
            {
                // BPC columns span two rows. A PV column is stacked as row 1 under the last column
                // of current when that column is single-row at row 0, and the band's description
                // becomes both parameters' add-value captions combined. Because the stacked column
                // gets rowIndex 1, the next PV parameter fails the check and opens a new band, so
                // PV parameters pair up two per band.
                switch (r)
                {
                    case ValueRow.BPC:
                        fpi.rowCount = 2;
                        break;
                    case ValueRow.PV:
                        if (current != null)
                        {
                            // current is set only at the new-band step below, and a column is
                            // added to it in the same call, so its column list is non-empty here.
                            AGFixedColumnInfo colpr = current.columns[current.columns.Count - 1];
                            if (colpr.rowIndex == 0 && colpr.rowCount == 1)
                            {
                                DevPrmInfo prmInfoStackUpperRow = colpr.prmInfo;
                                // Объединить описания параметра первой строки и добавляемого параметра
                                current.description = new StoreMultiCaption(h[(int)prmInfoStackUpperRow.addValueType].CombinePostfix(prmInfoStackUpperRow), h[(int)prmInfo.addValueType].CombinePostfix(prmInfo));
                                fpi.rowIndex = 1;
                                flagingUseSameContainer = true;
                            }
                        }
                        break;
                }
            }

            // A new band is captioned from h at the parameter's add-value index, so h needs an
            // entry for every index used; h at None is read for plain parameters but ignored by
            // the constructor. Assigning through the ref makes this band the caller's current one,
            // which later parameters may join.
            if (!flagingUseSameContainer)
                subGroupsList.Add(current = new AGFixedBandInfo(prmInfo, h[(int)prmInfo.addValueType], prmInfo.addValueType));
            // Updated for every laid-out parameter, whether it joined or opened a band, so the
            // next call compares with this name.
            groupName = prmInfo.name;

            // current is now either the joined band or the one just created.
            current.columns.Add(fpi);
        }

        /// <summary>
        /// The bands of all the parameters (the "all parameters" preset of the trips selector and the stages viewer): a
        /// parameter at the top level gets its band, a group a band whose sub-bands are its parameters' (addPrmToGroup: the
        /// added values of a parameter share the band of its first one); h holds the captions of the added values.
        /// </summary>
        public static List<AGFixedBandInfo> createFixedColumns(DevPrmsGroupInfo[] groups, MultiCaption[] h)
        {
            var result = new List<AGFixedBandInfo>();
            if (groups == null)
                return result;
            // This state is shared by all top-level parameters for the whole loop and is not reset
            // at group entries, so a top-level parameter after a group can still join the band
            // opened before that group.
            AddValueType vt = AddValueType.None;
            string groupName = null;
            AGFixedBandInfo current = null;
            foreach (DevPrmsGroupInfo group in groups)
            {
                if (group is DevPrmInfo prmInfo)
                    addPrmToGroup(prmInfo, result, ref vt, ref groupName, ref current, h);
                else if (group.devPrmInfoArray != null)
                {
                    // A group gets its own band, and its parameters are laid out into that band's
                    // children with fresh state, so no add-value sequence carries into a group or
                    // from one group to the next; groups with a null parameter array are skipped.
                    var band = new AGFixedBandInfo(group);
                    result.Add(band);
                    AddValueType childVt = AddValueType.None;
                    string childName = null;
                    AGFixedBandInfo childCurrent = null;
                    foreach (DevPrmInfo child in group.devPrmInfoArray)
                        addPrmToGroup(child, band.children, ref childVt, ref childName, ref childCurrent, h);
                }
            }
            return result;
        }
    }
}
