/*
 * Sets up the module constructor form: it defines the localizable interface texts, the form's
 * state and controls, the constructor's setup and a fixed table of module entries. When not in
 * design mode, the constructor takes the settings objects from AppBootstrap. It then collapses the
 * third row of the layout table while keeping its original height, and registers with the links
 * grid one lookup editor for each distinct property type in InstalledModule.PropertiesList.
 * BuildModuleEntries fills entriesByKey with fixed keys mapped to ModuleEntry objects that carry a
 * running order number and a group id and name. It may run only once per form, because
 * Dictionary.Add throws on a key that is already present.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.UI.Classes;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using NLog;

namespace ZennoDor.UI
{
    public partial class ConstructorForm : XtraForm
    {
        private const int ModuleRowIndex = 2;
        private const int GroupRowIndex = 1;
        private const int MaxItemCount = 40;

        #region Переводы

        /// <summary>
        /// Each field in this region is a public string or string array with a Russian default
        /// value and carries the Translatable attribute.
        /// </summary>
        [Translatable]
        public string str_BuiltInModules = "Встроенные модули";

        [Translatable]
        public string str_BasicGroupName = "Основной модуль";

        [Translatable]
        public string str_AdditionalGroupName = "Дополнительные модули";

        [Translatable]
        public string str_IntegrationGroupName = "Модули интеграции";

        [Translatable]
        public string str_ExternalGroupName = "Сторонние модули";

        /// <summary>
        /// The four column headers mean, in order, name, module type, category and version.
        /// </summary>
        [Translatable]
        public string[] arr_AvModulesHeaders =
                        new string[] { "Наименование", "Тип модуля", "Категория", "Версия" };

        [Translatable]
        public string str_Properties = "Свойства";

        [Translatable]
        public string str_Options = "Опции";

        [Translatable]
        public string str_RemoveModulesQuestion = "Снять выбранный модуль?";

        [Translatable]
        public string str_InvalidModuleNameError = "Модуль с таким именем имеет недопустимые символы";

        [Translatable]
        public string str_SameModuleNameError = "Имя модуля не уникально";

        /// <summary>
        /// Built once when the field is initialized: the interpolated parts contain only
        /// Environment.NewLine, so the text has a blank line after the first sentence and single
        /// line breaks before and after the damaged-package explanation.
        /// </summary>
        [Translatable]
        public string str_CantHelpInformation =
            $"Невозможно открыть документ." +
            $"{Environment.NewLine}{Environment.NewLine}" +
            $"Ошибка:" +
            $"{Environment.NewLine}" +
            $"Пакет документации поврежден или отсутствует. " +
            $"{Environment.NewLine}" +
            $"После переустановки программы вы будете иметь доступ к полной документации";

        [Translatable]
        public string str_none = "Нет";

        #endregion

        /// <summary>
        /// Starts as a fresh instance so it is never null, even in design mode; outside design mode
        /// the constructor replaces it with AppBootstrap.ConstructorOptions, and only this class
        /// can assign it.
        /// </summary>
        public ConstructorSettings ConstructorSettings { get; private set; } = new ConstructorSettings();

        /// <summary>
        /// Keyed by the Property type of each PropertyLinkInfo. The capacity equals the length of
        /// PropertiesList, which is an upper bound because duplicate types are skipped.
        /// </summary>
        private Dictionary<Type, RepositoryItemLookUpEdit> lookUpEditsByType =
            new Dictionary<Type, RepositoryItemLookUpEdit>(InstalledModule.PropertiesList.Length);

        /// <summary> Список соединений модулей </summary>
        private List<ModuleLink> moduleLinks = new List<ModuleLink>();

        private List<ModulePanelProps> modulePanelProps = new List<ModulePanelProps>();

        /// <summary>
        /// Filled by BuildModuleEntries; each key maps to the entry's global order, group id and
        /// group name.
        /// </summary>
        private Dictionary<string, ModuleEntry> entriesByKey = new Dictionary<string, ModuleEntry>();

        private readonly GlobalSettings globalSettings;
        private readonly GlobalSettingsConstructor settingsBuilder;
        /// <summary> Текущий выбранный модуль </summary>
        private Classes.InstalledModule selectedModule;

        /// <summary> Изначальные размеры области панелей модулей </summary>
        private RowStyle layoutRowStyle;
        /// <summary>
        /// Height of layout row 2 as the designer set it, saved before the constructor sets that
        /// row to zero so the row can later be given back its size.
        /// </summary>
        private float layoutRowHeight;
        private Bitmap[] linkedByIconsPrimary;
        private Bitmap[] linkedByIconsSecondary;
        private Bitmap[] groupIconsLarge;
        private Bitmap[] groupIconsSmall;
        private Bitmap[] linkIconsLarge;
        private Bitmap[] linkIconsSmall;
        private Bitmap[] linkToSecondaryIcons;
        private Bitmap[] linkToStateIcons;

        private bool buttonWasEnabled;
        private bool isDirty;
        private bool isInitializing;

        private Color highlightColor;
        private bool isBusy;

        private readonly DevExpress.XtraEditors.Repository.RepositoryItem defaultRepositoryItem =
            new DevExpress.XtraEditors.Repository.RepositoryItem();

        private IContainer components;
        private TableLayoutPanel layoutPanel;
        private LabelControl titleLabel;
        private GroupControl basicGroup;
        private GroupControl additionalGroup;
        private GroupControl integrationGroup;
        private LabelControl nameLabel;
        private ButtonEdit captionEdit;
        private LabelControl pathLabel;
        private LabelControl versionLabel;
        private LabelControl interfacesLabel;
        private LabelControl descriptionLabel;
        private MemoEdit descriptionMemo;
        private TextEdit nameEdit;
        private TextEdit assemblyLocationEdit;
        private TextEdit interfacesEdit;
        private GroupControl externalGroup;
        private XtraTabControl propertiesTabs;
        private XtraTabPage propertiesTab;
        private XtraTabPage optionsTab;
        private SimpleButton actionButton;
        private LookUpEdit moduleLookUp;
        private TreeList classTree;
        private TreeListColumn nameColumn;
        private ImageCollection imageList;
        private GridControl installedModulesGrid;
        private GridView modulesGridView;
        private GridColumn linkNameColumn;
        private GridColumn linkTypeColumn;
        private GridColumn linkPathColumn;
        private GridColumn linkActionColumn;
        private GridColumn linkOrderColumn;
        private RepositoryItemButtonEdit linkBrowseEdit;
        private RepositoryItemButtonEdit buttonEditor;
        private PopupMenu contextMenu;
        private BarManager barManager;
        private BarDockControl topDock;
        private BarDockControl bottomDock;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private BarButtonItem addModuleItem;
        private GridControl modulePanelPropsGrid;
        private GridView modulesGridView2;
        private GridColumn panelNameColumn;
        private GridColumn panelTypeColumn;
        private RepositoryItemButtonEdit panelBrowseEdit;
        private GridControl moduleLinksGrid;
        private GridView propertiesView;
        private GridColumn propertyNameColumn;
        private GridColumn linkColumn;
        private GridColumn linkedByColumn;
        private GridColumn linkToColumn;
        private RepositoryItemCheckEdit propertyCheckEdit;
        private CheckEdit forceUpdateCheck;
        private TreeListColumn nameColumn2;
        private GridColumn treeOrderColumn;
        private GridColumn treeTypeColumn;

        /// <summary>
        /// Конструктор формы
        /// </summary>
        public ConstructorForm()
        {
            // Must run first, because the steps below read layoutPanel and moduleLinksGrid, which
            // it creates.
            InitializeComponent();

            // In design mode, setup stops here, so the readonly settings fields stay unassigned,
            // ConstructorSettings keeps its default instance and no lookup editors are registered.
            if (DesignMode)
                return;

            globalSettings = AppBootstrap.AppSettings;
            settingsBuilder = AppBootstrap.GlobalSettingsConstructor;
            ConstructorSettings = AppBootstrap.ConstructorOptions;
            // The same RowStyle object is kept, so later changes to its Height act directly on the
            // panel's row 2.
            layoutRowStyle = layoutPanel.RowStyles[2];
            layoutRowHeight = layoutRowStyle.Height;
            // Setting the height to zero hides the row at startup while layoutRowHeight keeps the
            // size it needs for display.
            layoutRowStyle.Height = 0f;
            //В этот массив добавляем элементы редактора свойств модуля
            PropertyLinkInfo[] PropertiesList = InstalledModule.PropertiesList;

            for (int i = 0; i < PropertiesList.Length; i++)
            {
                // An editor is built for every entry, including those whose type is already
                // present. Only the first editor for each Property type is stored, so a later
                // duplicate's settings are never used.
                RepositoryItemLookUpEdit repListEdit = CreatePropertyLookUpEdit(PropertiesList[i]);

                //Нам не нужно создавать несколько одинаковых элементов
                if (lookUpEditsByType.ContainsKey(PropertiesList[i].Property))
                    continue;

                // Add is safe here because the ContainsKey check above rules out a second insert
                // of the same type.
                lookUpEditsByType.Add(PropertiesList[i].Property, repListEdit);
            }

            // Registers the unique editors with the links grid so its columns can use them; a type
            // repeated in PropertiesList contributes only one editor.
            moduleLinksGrid.RepositoryItems.AddRange(lookUpEditsByType.Values.ToArray());
        }

        private void BuildModuleEntries()
        {
            // order is shared by all groups and never reset, so entries are numbered consecutively
            // across the whole table, starting at 1.
            int order = 1;
            // Pre-incremented before each group, so the groups receive ids 1, 2 and 3.
            int groupID = 0;
            string groupName = null;

            groupID++;
            groupName = str_BasicGroupName;
            // order++ passes the current value and then increments it. The first entry therefore
            // gets order 1, and the fourteenth basic entry gets order 14.
            entriesByKey.Add("b_ba_1001_20120108", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("b_bf_2002_080507_001", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("b_bd_2001_20160627_001", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("b_mt_2001_20160611_001", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_pr_1001_20120208", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_pr_1003_20140301", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_vt_1101_20140301", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_dl_2001_20131201", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_af_2001_20131201", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_bk_2001_20150201", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_pt_2001_20130704", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_vu_2101_20180601", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_ta_2002_20140101", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_ta_2003_20140101", new ModuleEntry(order++, groupID, groupName));

            groupID++;
            groupName = str_AdditionalGroupName;
            // Continues the shared count: the nine additional-module entries receive orders 15 to
            // 23 with groupID 2.
            entriesByKey.Add("e_ov_2001_20150101", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_gn_2001_20150101", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_pn_2001_20150101", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_tr_2002_20150101", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_bt_2101_20150201", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_ch_2101_20150101", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_ds_2101_20150101", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_ek_2101_20150101", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("e_rv_2101_20150201", new ModuleEntry(order++, groupID, groupName));

            // Integration modules //
            groupID++;
            groupName = str_IntegrationGroupName;
            // The six integration entries receive orders 24 to 29 with groupID 3, which leaves
            // order at 30 after the last Add.
            entriesByKey.Add("b_di_3101_20150601", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("b_mu_4001_20190501", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("m_td_4001_20210601", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("m_td_4002_20210601", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("o_cs_4001_20200101", new ModuleEntry(order++, groupID, groupName));
            entriesByKey.Add("o_dl_4001_20190601", new ModuleEntry(order++, groupID, groupName));
        }
    }
}
