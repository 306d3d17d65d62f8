/*
 * Declares the state of a DevExpress-based WinForms module control, derived from ModuleControl and
 * implementing IWebLookups, as a partial class. It holds three kinds of fields. The first are
 * public text and lookup-item arrays tagged with the project's [Translatable] attribute. The
 * second are private constant display-format strings, kept with a dictionary from return types to
 * format arrays. The third are the private editor, grid, tree, tab, layout and bar-manager
 * controls. Several fields keep the focused item, last tab, last expression and last search
 * between events, and three of these are static, so every instance of the control in the process
 * shares them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using FastColoredTextBoxNS;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
    {
        #region Переменные формы

        #region Трансляция

        /// <summary>
        /// Each public string here starts as null until something assigns it, so any code that
        /// formats or shows one must allow for that. Being public instance fields rather than
        /// private ones, each control instance carries its own text, which code outside the class
        /// can read and replace.
        /// </summary>
        [Translatable]
        public string str_InvalidGroupNameError;
        [Translatable]
        public string str_SameGroupNameError;
        [Translatable]
        public string str_RenameParameterInfo;
        [Translatable]
        public string str_CantPaste;
        [Translatable]
        public string str_bit;
        [Translatable]
        public string StrGroupEditingToolTip;

        /// <summary>
        /// These arrays follow the same pattern as the strings above: public, per instance and null
        /// rather than empty until assigned. Because an array reference also exposes its elements
        /// for writing, they can be swapped whole or changed item by item.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] typeLookUpEditItems;
        [Translatable]
        public LookUpEditItem[] listLookUpEditItems;
        [Translatable]
        public LookUpEditItem[] rowLookUpEditItems;
        [Translatable]
        public LookUpEditItem[] totalLookUpEditItems;
        [Translatable]
        public LookUpEditItem[] updateLookUpEditItems;
        [Translatable]
        public LookUpEditItem[] alignmentLookUpEditItems;

        [Translatable]
        public string str_InvalidValue;

        [Translatable]
        public LookUpEditItem[] kindLookUpEditItems;
        [Translatable]
        public LookUpEditItem[] proportionLookUpEditItems;
        [Translatable]
        public LookUpEditItem[] statusDefinedLookUpEditItems;

        [Translatable]
        public string str_ChangeTypeQuestion;

        [Translatable]
        public string[] arr_ParametersHeaders;

        [Translatable]
        public PrmTotalAddInfo[] addGridControlArray;

        [Translatable]
        public LookUpEditItem[] stickingAfterSwitchSignLookUpEditItems;
        [Translatable]
        public LookUpEditItem[] detectionTypeLookUpEditItems;
        [Translatable]
        public LookUpEditItem[] tolerantBackChangeSignForRaisingLookUpEditItems;
        [Translatable]
        public LookUpEditItem[] tolerantBackChangeSignForLoweringLookUpEditItems;
        [Translatable]
        public LookUpEditItem[] imagePositionLookUpEditItems;
        [Translatable]
        public LookUpEditItem[] imageAlignmentLookUpEditItems;


        /// <summary>
        /// Unlike every neighbouring field in this region, this array carries no [Translatable]
        /// attribute; otherwise it is declared the same way, public and null until assigned.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems;

        [Translatable]
        public ConditionItem[] conditionItems;

        #endregion

        #region Форматы
        // Для отображения  
        private const string DISPLAY_COUNT = "[count]";
        /// <summary>
        /// All DISPLAY_ values are private const strings. The compiler copies each literal into
        /// every place it is used, so a changed value takes effect only after a rebuild, and only
        /// this class can name them.
        /// </summary>
        private const string DISPLAY_PERIOD = "[elapse]";
        /// <summary>
        /// A .NET custom DateTime pattern. Here d is the day without a leading zero, MM the
        /// two-digit month, yy the two-digit year and HH the 24-hour hour, so an evening time of
        /// 9:05 renders as 21:05. The dots, spaces and hyphen are copied literally, while each
        /// colon becomes the formatting culture's time separator.
        /// </summary>
        private const string DISPLAY_DMMMMyyhmm = "d.MM.yy - HH:mm";
        /// <summary>
        /// Same layout with seconds added through ss, again joined by the culture's time separator.
        /// </summary>
        private const string DISPLAY_DMMMMyyhmmss = "d.MM.yy - HH:mm:ss";
        /// <summary>
        /// A 12-hour variant. Here hh is the hour 01 to 12 with a leading zero and tt is the
        /// culture's AM/PM designator. Each slash is replaced by the culture's date separator, so
        /// the output shows slashes only where that separator is one.
        /// </summary>
        private const string DISPLAY_MdyyyyhmmttEnUs = "M/dd/yyyy hh:mm tt";
        /// <summary>
        /// Year-first order with a four-digit year and a 24-hour clock; its slashes are also
        /// culture date separators rather than fixed characters.
        /// </summary>
        private const string DISPLAY_yyyyMMddhmm = "yyyy/MM/dd HH:mm";
        /// <summary>
        /// The colon and the space inside the brackets each carry a backslash, the escape TimeSpan
        /// custom formats require for literal characters. The doubled backslash in a regular C#
        /// literal stores a single one, so the stored text is [ddd\ ]hh\:mm.
        /// </summary>
        private const string DISPLAY_DHmm = "[ddd\\ ]hh\\:mm";
        private const string DISPLAY_DHmmss = "[ddd\\ ]hh\\:mm\\:ss";
        /// <summary>
        /// Same escaping as the day-based forms above, without the day group and with the hours
        /// inside the brackets.
        /// </summary>
        private const string DISPLAY_Hmm = "[hh]\\:mm";
        private const string DISPLAY_Hmmss = "[hh]\\:mm\\:ss";
        private const string DISPLAY_sd = "[sd]";
        private const string DISPLAY_td = "[td]";
        private const string DISPLAY_ed = "[ed]";
        private const string DISPLAY_card = "[card]";
        private const string DISPLAY_motion = "[motion]";
        private const string DISPLAY_id = "[id]";
        private const string DISPLAY_onoff = "[onoff]";
        private const string DISPLAY_yesno = "[yesno]";
        private const string DISPLAY_ANY = "[*]";
        private const string DISPLAY_BIT = "[b:1 2 3 4 5 6 7 8 9]";
        /// <summary>
        /// Standard .NET numeric format N with one decimal place, group separators and the
        /// culture's decimal mark. For example, 1234.56 rounds to 1,234.6 under an English culture.
        /// The specifier letter is case-insensitive.
        /// </summary>
        private const string DISPLAY_NUMERIC = "n1";
        private const string DISPLAY_UTM = "[utm]";
        /// <summary>
        /// Three precisions for one coordinate follow. The first is decimal degrees with seven
        /// fractional digits, the second is degrees with minutes to five fractional digits, and the
        /// third is degrees, minutes and seconds with seconds to three fractional digits. The
        /// degree, minute and second marks are literal characters.
        /// </summary>
        private const string DISPLAY_ddd = "[sd.ddddddd°]";
        private const string DISPLAY_mmm = "[sd° mm.mmmmm']";
        private const string DISPLAY_mmmm = "[sd° mm' ss.sss\"]";
        /// <summary>
        /// The lon and lat sets repeat those three precisions with ud in place of sd and a trailing
        /// lon or lat word. The escaped quote in each seconds form stores one double-quote
        /// character.
        /// </summary>
        private const string DISPLAY_ddd_lon = "[ud.ddddddd° lon]";
        private const string DISPLAY_mmm_lon = "[ud° mm.mmmmm' lon]";
        private const string DISPLAY_mmmm_lon = "[ud° mm' ss.sss\" lon]";
        private const string DISPLAY_ddd_lat = "[ud.ddddddd° lat]";
        private const string DISPLAY_mmm_lat = "[ud° mm.mmmmm' lat]";
        private const string DISPLAY_mmmm_lat = "[ud° mm' ss.sss\" lat]";

        // Maps the allowed display formats to the parameter return types.  
        private readonly Dictionary<ReturnType, string[]> DisplayFormatTable;
        #endregion Форматы

        /// <summary>
        /// Internal rather than private, so other types in the same assembly can read or replace
        /// it; it is null until assigned.
        /// </summary>
        internal DeviceDataHandlerSynchronizer GrpComOptionsSynchronizer;

        /// <summary>
        /// Typed by the IZennoDor interface, so any implementation can be supplied here; like the
        /// synchronizer above it is internal and null until set.
        /// </summary>
        internal IZennoDor shell;
 
        /// <summary>
        /// A string-keyed Dictionary built without a comparer uses ordinal, case-sensitive
        /// matching, so keys that differ only by case are separate entries. A null key throws
        /// ArgumentNullException. Add with an existing key throws ArgumentException, while the
        /// indexer overwrites the old value.
        /// </summary>
        internal Dictionary<string, string> DicByID;
 
        /// <summary>
        /// Guid is a value type, so this field can never be null and always holds some identifier
        /// value.
        /// </summary>
        private Guid FocusedDataKeyValue;
        // текущий опциональный параметр управления группы
        private AddToTotal FocusedPrmTotalAddInfo;
        /// <summary>
        /// The @ prefix changes nothing here because the text has no backslashes or quotes. Being
        /// const, the key text is the same for every instance and is inlined wherever used.
        /// </summary>
        private const string ParamExchangeItemsKeyId = @"ParamExchangeItems";
        /// <summary>
        /// запись в поле "Переупорядочивание Итога"
        /// </summary>
        private AddToTotal GrGropUpItemsKeyValue;
        /// <summary>
        /// Рекорд из грида со списком опциональных групп
        /// </summary>
        private string optionalGroupRecord;
        // Параметры, размещаемые в схеме отображения суточных значений
        private string InitialImagesForDaySchemeParams;

        /// <summary>
        /// Readonly fixes only the references. These collections can still be filled or cleared
        /// later, but each field can be assigned only in its declaration or in a constructor of
        /// this class.
        /// </summary>
        private readonly ImageCollection paramTypeImages;
        private readonly ImageCollection paramStateImages;
        private readonly ImageCollection displayImages;
        /// <summary>
        /// A compile-time constant shared by every instance; like the other consts, its value is
        /// copied into each use, so changing it needs a rebuild.
        /// </summary>
        private const int DefaultItemSize = 20;
        /// <summary>
        /// FastColoredTextBox Style objects are applied to ranges of text, so holding them as
        /// fields lets the same instances be reused. The full namespace pins the type name
        /// regardless of other imported namespaces.
        /// </summary>
        private FastColoredTextBoxNS.Style parameterStyle;
        private FastColoredTextBoxNS.Style functionStyle;
        private FastColoredTextBoxNS.Style errorStyle;
        /// <summary>
        /// These three keep the previously selected tab page, an index and an expression text
        /// between events of one instance. The page starts as null, the index as 0 and the text as
        /// null until first set.
        /// </summary>
        private XtraTabPage lastSelectedTabPage;
        private int lastSelectedIndex;
        private string lastExpressionText;
        /// <summary>
        /// AutocompleteMenu comes from the FastColoredTextBoxNS library imported above, the same
        /// one that supplies the text styles.
        /// </summary>
        private AutocompleteMenu autocompleteMenu;
        /// <summary>
        /// Static, so the last search text, column name and group name are shared by every instance
        /// of this control in the process and outlive any single instance. They are plain static
        /// fields with no locking declared around them.
        /// </summary>
        private static string lastSearchText;
        private static string lastColumnName;
        private static string lastGroupName;
        /// <summary>
        /// RepositoryItem is the DevExpress in-place editor type used by grid and tree cells. One
        /// repository item can serve many cells, and readonly keeps this reference fixed after
        /// construction.
        /// </summary>
        private readonly RepositoryItem emptyRepositoryItem;
        #endregion Переменные формы

        #region Элементы управления

        /// <summary>
        /// IContainer is the WinForms holder for non-visual components such as binding sources,
        /// image collections and bar managers; it is null until assigned.
        /// </summary>
        private IContainer components;
        private CheckEdit checkEdit1;
        private LabelControl labelControl1;
        private CheckEdit checkEdit2;
        private CheckEdit checkEdit3;
        /// <summary>
        /// SpinEdit holds a numeric value changed by typing or by up and down buttons. Its limits
        /// come from Properties.MinValue and MaxValue, and when both are zero no range is applied.
        /// </summary>
        private SpinEdit spinEdit1;
        private LabelControl labelControl2;
        private CheckEdit checkEdit4;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private CheckEdit checkEdit5;
        private SpinEdit spinEdit2;
        private LabelControl labelControl5;
        private SpinEdit spinEdit3;
        private TextEdit textEdit1;
        private TextEdit textEdit2;
        private SpinEdit spinEdit4;
        private LabelControl labelControl6;
        private SpinEdit spinEdit5;
        private LabelControl labelControl7;
        private CheckEdit checkEdit6;
        private SpinEdit spinEdit6;
        private LabelControl labelControl8;
        private LabelControl labelControl9;
        private CheckEdit checkEdit7;
        /// <summary>
        /// A BindingSource sits between bound controls and a data source, tracking the current item
        /// and passing list changes on; ten of them are declared in these fields.
        /// </summary>
        private BindingSource bindingSource1;
        private BindingSource bindingSource2;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private PanelControl panelControl3;
        private PanelControl panelControl4;
        private PanelControl panelControl5;
        private PanelControl panelControl6;
        /// <summary>
        /// ButtonEdit is a text editor with embedded buttons, each click raising the editor's
        /// ButtonClick event.
        /// </summary>
        private ButtonEdit buttonEdit1;
        private ButtonEdit buttonEdit2;
        private TextEdit textEdit3;
        private LabelControl labelControl10;
        private BindingSource bindingSource3;
        private PanelControl panelControl7;
        private CheckEdit checkEdit8;
        private BindingSource bindingSource4;
        /// <summary>
        /// LookUpEdit shows the DisplayMember text of the chosen row while its EditValue holds that
        /// row's ValueMember, so the value and the visible text can differ.
        /// </summary>
        private LookUpEdit lookUpEdit1;
        private SpinEdit spinEdit7;
        private LabelControl labelControl11;
        private LabelControl labelControl12;
        private PanelControl panelControl8;
        private CheckEdit checkEdit9;
        private LabelControl labelControl13;
        private LabelControl labelControl14;
        private SpinEdit spinEdit8;
        private LabelControl labelControl15;
        private CheckEdit checkEdit10;
        private SpinEdit spinEdit9;
        private LabelControl labelControl16;
        private BindingSource bindingSource5;
        private PanelControl panelControl9;
        private SpinEdit spinEdit10;
        private LabelControl labelControl17;
        private TextEdit textEdit4;
        private LabelControl labelControl18;
        private PanelControl panelControl10;
        private TextEdit textEdit5;
        private LabelControl labelControl19;
        private ButtonEdit buttonEdit3;
        private LabelControl labelControl20;
        private ButtonEdit buttonEdit4;
        private LabelControl labelControl21;
        /// <summary>
        /// XtraTabControl shows one XtraTabPage at a time; four tab controls and twenty pages are
        /// declared in these fields.
        /// </summary>
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private ButtonEdit buttonEdit5;
        private LabelControl labelControl22;
        private LabelControl labelControl23;
        private TextEdit textEdit6;
        private LabelControl labelControl24;
        private XtraTabPage xtraTabPage2;
        private ButtonEdit buttonEdit6;
        private LabelControl labelControl25;
        private TextEdit textEdit7;
        private LabelControl labelControl26;
        private LabelControl labelControl27;
        /// <summary>
        /// A DevExpress GridControl displays its data through a view such as GridView, whose
        /// GridColumn objects each show one field; four grid controls and four grid views are
        /// declared here.
        /// </summary>
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private ButtonEdit buttonEdit7;
        private LabelControl labelControl28;
        private BindingSource bindingSource6;
        private LookUpEdit lookUpEdit2;
        /// <summary>
        /// ColorEdit edits a Color value through a drop-down palette.
        /// </summary>
        private ColorEdit colorEdit1;
        private LookUpEdit lookUpEdit3;
        private LookUpEdit lookUpEdit4;
        private CheckEdit checkEdit11;
        private CheckEdit checkEdit12;
        private CheckEdit checkEdit13;
        private CheckEdit checkEdit14;
        private LabelControl labelControl29;
        /// <summary>
        /// ComboBoxEdit edits a text value picked from a drop-down list, so unlike LookUpEdit its
        /// value is the displayed text itself.
        /// </summary>
        private ComboBoxEdit comboBoxEdit1;
        private ComboBoxEdit comboBoxEdit2;
        private ComboBoxEdit comboBoxEdit3;
        private ComboBoxEdit comboBoxEdit4;
        private ImageComboBoxEdit imageComboBoxEdit1;
        private GridControl gridControl2;
        private GridView gridView2;
        private GridColumn gridColumn4;
        /// <summary>
        /// Repository items are editors assigned to grid or tree columns. An image combo box item
        /// shows an image and a description for each stored value.
        /// </summary>
        private RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private GridColumn gridColumn5;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private GridColumn gridColumn6;
        private RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private BindingSource bindingSource7;
        private GridColumn gridColumn7;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private GridColumn gridColumn8;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private GridColumn gridColumn9;
        private RepositoryItemImageComboBox repositoryItemImageComboBox2;
        private GridControl gridControl3;
        private GridView gridView3;
        private GridColumn gridColumn10;
        private RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private GridColumn gridColumn11;
        private RepositoryItemImageComboBox repositoryItemImageComboBox3;
        private GridColumn gridColumn12;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit3;
        private GridColumn gridColumn13;
        private RepositoryItemImageComboBox repositoryItemImageComboBox4;
        private BindingSource bindingSource8;
        private GridColumn gridColumn14;
        private GridColumn gridColumn15;
        private RepositoryItemColorEdit repositoryItemColorEdit1;
        private GridColumn gridColumn16;
        private RepositoryItemColorEdit repositoryItemColorEdit2;
        private CheckEdit checkEdit15;
        private XtraTabControl xtraTabControl2;
        private XtraTabPage xtraTabPage3;
        private LookUpEdit lookUpEdit5;
        private XtraTabPage xtraTabPage4;
        private LookUpEdit lookUpEdit6;
        private ButtonEdit buttonEdit8;
        private PanelControl panelControl11;
        private LookUpEdit lookUpEdit7;
        private LabelControl labelControl30;
        private PanelControl panelControl12;
        private LookUpEdit lookUpEdit8;
        private LabelControl labelControl31;
        private LabelControl labelControl32;
        private ImageComboBoxEdit imageComboBoxEdit2;
        private LabelControl labelControl33;
        private ComboBoxEdit comboBoxEdit5;
        private PanelControl panelControl13;
        private PanelControl panelControl14;
        private TextEdit textEdit8;
        private CheckEdit checkEdit16;
        private CheckEdit checkEdit17;
        private SpinEdit spinEdit11;
        private CheckEdit checkEdit18;
        private CheckEdit checkEdit19;
        private CheckEdit checkEdit20;
        private CheckEdit checkEdit21;
        private ButtonEdit buttonEdit9;
        private LabelControl labelControl34;
        private ButtonEdit buttonEdit10;
        private LabelControl labelControl35;
        private LookUpEdit lookUpEdit9;
        private LabelControl labelControl36;
        private CheckEdit checkEdit22;
        private CheckEdit checkEdit23;
        private BindingSource bindingSource9;
        private SpinEdit spinEdit12;
        private ValueOrReestrPopupContainer valueOrReestrPopupContainer1;
        private ValueOrReestrPopupContainer valueOrReestrPopupContainer2;
        private GridControl gridControl4;
        private GridView gridView4;
        private GridColumn gridColumn17;
        private RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private GridColumn gridColumn18;
        private GridColumn gridColumn19;
        private RepositoryItemColorEdit repositoryItemColorEdit3;
        private GridColumn gridColumn20;
        private RepositoryItemImageComboBox repositoryItemImageComboBox5;
        private BindingSource bindingSource10;
        private GridColumn gridColumn21;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private GridColumn gridColumn22;
        private RepositoryItemSpinEdit repositoryItemSpinEdit3;
        private LabelControl labelControl37;
        private LabelControl labelControl38;
        /// <summary>
        /// LayoutControl arranges hosted controls through LayoutControlItem entries placed in
        /// LayoutControlGroup containers, with a root group as the layout's top-level item.
        /// </summary>
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem6;
        private LayoutControlItem layoutControlItem7;
        private ComboBoxEdit comboBoxEdit6;
        private LayoutControlItem layoutControlItem8;
        /// <summary>
        /// TreeList is the hierarchical counterpart of a grid, showing nodes as rows through its
        /// own TreeListColumn objects.
        /// </summary>
        private TreeList treeList1;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private LayoutControl layoutControl2;
        private LayoutControlGroup layoutControlGroup2;
        /// <summary>
        /// SplitterItem lets the user drag at run time to resize the neighbouring layout items.
        /// </summary>
        private SplitterItem splitterItem1;
        private PanelControl panelControl15;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private LayoutControlItem layoutControlItem9;
        private LayoutControlItem layoutControlItem10;
        private SimpleSeparator simpleSeparator1;
        private RepositoryItemButtonEdit repositoryItemButtonEdit3;
        /// <summary>
        /// A PopupContainerEdit editor uses a PopupContainerControl, assigned through its
        /// PopupControl property, as its drop-down, so any controls placed in that container appear
        /// in the popup.
        /// </summary>
        private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private PopupContainerControl popupContainerControl1;
        private MineFastColoredTextBox mineFastColoredTextBox1;
        /// <summary>
        /// The full namespace makes this the standard WinForms ToolTip regardless of other imported
        /// types.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        private XtraTabControl xtraTabControl3;
        private XtraTabPage xtraTabPage5;
        private XtraTabPage xtraTabPage6;
        private XtraTabPage xtraTabPage7;
        private XtraTabPage xtraTabPage8;
        private XtraTabPage xtraTabPage9;
        private XtraTabPage xtraTabPage10;
        private XtraTabPage xtraTabPage11;
        private XtraTabPage xtraTabPage12;
        private XtraTabPage xtraTabPage13;
        private XtraTabPage xtraTabPage14;
        private XtraTabPage xtraTabPage15;
        private XtraTabPage xtraTabPage16;
        private XtraTabPage xtraTabPage17;
        private XtraTabPage xtraTabPage18;
        private LayoutControlItem layoutControlItem11;
        private LabelControl labelControl39;
        private LayoutControlItem layoutControlItem12;
        private LayoutControlItem layoutControlItem13;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit4;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit5;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private SimpleButton simpleButton3;
        /// <summary>
        /// A DevExpress PopupMenu can show its item links only through a BarManager set in its
        /// Manager property.
        /// </summary>
        private PopupMenu popupMenu1;
        /// <summary>
        /// BarManager places its bars through dock controls on the top, bottom, left and right
        /// edges, which are the four BarDockControl fields declared next.
        /// </summary>
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        /// <summary>
        /// BarSubItem opens a nested list of item links, and each BarButtonItem is a command that
        /// raises ItemClick when chosen.
        /// </summary>
        private BarSubItem barSubItem1;
        private BarButtonItem barButtonItem1;
        private TextEdit textEdit9;
        private LayoutControlItem layoutControlItem14;
        private CheckEdit checkEdit24;
        private CheckEdit checkEdit25;
        private CheckEdit checkEdit26;
        private LayoutControlItem layoutControlItem15;
        private LayoutControlItem layoutControlItem16;
        private LayoutControlItem layoutControlItem17;
        private PanelControl panelControl16;
        private SimpleButton simpleButton4;
        private LayoutControlItem layoutControlItem18;
        private PanelControl panelControl17;
        private GridColumn gridColumn23;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit6;
        private PanelControl panelControl18;
        private PanelControl panelControl19;
        private PanelControl panelControl20;
        private PanelControl panelControl21;
        private PanelControl panelControl22;
        private PanelControl panelControl23;
        private PanelControl panelControl24;
        private PanelControl panelControl25;
        private PanelControl panelControl26;
        private PanelControl panelControl27;
        private PanelControl panelControl28;
        private PanelControl panelControl29;
        private PanelControl panelControl30;
        private PanelControl panelControl31;
        private PanelControl panelControl32;
        private TextEdit textEdit10;
        private LayoutControlItem layoutControlItem19;
        /// <summary>
        /// ImageCollection stores images reached by index, so inserting or removing one shifts the
        /// index of every later image.
        /// </summary>
        private ImageCollection imageCollection1;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem5;
        private BarButtonItem barButtonItem6;
        private BarButtonItem barButtonItem7;
        private BarButtonItem barButtonItem8;
        private BarButtonItem barButtonItem9;
        private BarButtonItem barButtonItem10;
        private GridColumn gridColumn24;
        private GridColumn gridColumn25;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit7;
        private RepositoryItemSpinEdit repositoryItemSpinEdit4;
        private ImageComboBoxEdit imageComboBoxEdit3;
        private LabelControl labelControl40;
        private PanelControl panelControl33;
        private XtraTabControl xtraTabControl4;
        private XtraTabPage xtraTabPage19;
        private PanelControl panelControl34;
        private ButtonEdit buttonEdit11;
        private LabelControl labelControl41;
        private TextEdit textEdit11;
        private LabelControl labelControl42;
        private ComboBoxEdit comboBoxEdit7;
        private LabelControl labelControl43;
        private XtraTabPage xtraTabPage20;
        private PanelControl panelControl35;
        private ButtonEdit buttonEdit12;
        private LabelControl labelControl44;
        private TextEdit textEdit12;
        private LabelControl labelControl45;
        private ComboBoxEdit comboBoxEdit8;
        private LabelControl labelControl46;
        private ButtonEdit buttonEdit13;
        private LabelControl labelControl47;
        private PanelControl panelControl36;
        private SpinEdit spinEdit13;
        private CheckEdit checkEdit27;
        private CheckEdit checkEdit28;
        private SpinEdit spinEdit14;
        private LabelControl labelControl48;
        private ButtonEdit buttonEdit14;
        private LayoutControlItem layoutControlItem20;
        private CheckEdit checkEdit29;
        private SpinEdit spinEdit15;
        private SpinEdit spinEdit16;
        private LabelControl labelControl49;
        private ButtonEdit buttonEdit15;
        private LabelControl labelControl50;
        private ButtonEdit buttonEdit16;
        private LabelControl labelControl51;
        private GridColumn gridColumn26;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit8;
        private ButtonEdit buttonEdit17;
        private LabelControl labelControl52;
        private ButtonEdit buttonEdit18;
        private LabelControl labelControl53;
        private LookUpEdit lookUpEdit10;
        private LayoutControlItem layoutControlItem21;
        private LabelControl labelControl54;
        private LookUpEdit lookUpEdit11;
        private LookUpEdit lookUpEdit12;
        private LabelControl labelControl55;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlGroup layoutControlGroup4;
        private LayoutControlGroup layoutControlGroup5;
        private LookUpEdit lookUpEdit13;
        private LookUpEdit lookUpEdit14;
        private LabelControl labelControl56;
        private LabelControl labelControl57;
        /// <summary>
        /// Like every control field in this region, this one is private and null until assigned.
        /// </summary>
        private CheckEdit checkEdit30;

        #endregion Элементы управления
    }
}
