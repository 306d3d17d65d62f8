/*
 * Holds the field and property declarations for one part of a partial module control that derives
 * from GarraTix.UI.ModuleControl and edits device data handler option parameters. It declares
 * constant format strings, token strings and address templates, plus static arrays and name lists
 * that are shared by every instance. Two AddToTotal flag properties link their backing fields to
 * per-row grid data: reading one calls a compute method first, and writing one pushes the value's
 * bits back out to the rows. The remaining fields are DevExpress editors, grids, tree list,
 * layout, bar and tab controls, and a FastColoredTextBox-based expression editor with highlighting
 * styles and an autocomplete menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Loader;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using FastColoredTextBoxNS;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : GarraTix.UI.ModuleControl
    {
        /// <summary>
        /// Bracketed tokens such as this one are plain string constants. Their text, brackets
        /// included, is all this part defines, so a change to the text changes any string that is
        /// matched or built from it.
        /// </summary>
        private const string countToken = "[count]";

        private const string elapsedToken = "[elapse]";

        /// <summary>
        /// These are .NET custom DateTime patterns. "d" gives the day without a leading zero, "MM"
        /// and "yy" give two-digit month and year, and "HH" is the 24-hour clock. The long variant
        /// adds ":ss" for seconds.
        /// </summary>
        private const string shortDateTimeFormat = "d.MM.yy - HH:mm";

        private const string longDateTimeFormat = "d.MM.yy - HH:mm:ss";

        /// <summary>
        /// In this pattern "hh" is a 12-hour clock and "tt" appends the AM/PM designator of the
        /// formatting culture. The month comes first and has no leading zero.
        /// </summary>
        private const string usDateTimeFormat = "M/dd/yyyy hh:mm tt";

        /// <summary>
        /// This pattern puts the four-digit year first and separates date parts with slashes,
        /// unlike the day-first patterns above.
        /// </summary>
        private const string isoDateTimeFormat = "yyyy/MM/dd HH:mm";

        /// <summary>
        /// In the C# source, each doubled backslash becomes a single backslash in the string.
        /// TimeSpan custom formats need that backslash to escape a literal space or colon. The
        /// square brackets are kept as written in each duration pattern, and the split point inside
        /// them is the only difference between sibling constants.
        /// </summary>
        private const string durationDaysHoursMinutes = "[ddd\\ ]hh\\:mm";

        private const string durationDaysHoursMinutesShort = "[ddd\\ hh\\:]mm";

        private const string durationDaysHoursMinutesSeconds = "[ddd\\ ]hh\\:mm\\:ss";

        private const string durationDaysMinutesSeconds = "[ddd\\ hh\\:]mm\\:ss";

        private const string durationDaysSeconds = "[ddd\\ hh\\:mm\\:]ss";

        private const string durationHoursMinutes = "[hh]\\:mm";

        private const string durationMinutesOnly = "[hh\\:]mm";

        private const string durationHoursMinutesSeconds = "[hh]\\:mm\\:ss";

        private const string durationMinutesSeconds = "[hh\\:]mm\\:ss";

        private const string durationSecondsOnly = "[hh\\:mm\\:]ss";

        private const string sdToken = "[sd]";

        private const string tdToken = "[td]";

        private const string edToken = "[ed]";

        private const string cardToken = "[card]";

        private const string cardNoDotToken = "[card_no_dot]";

        private const string idToken = "[id]";

        private const string dtfToken = "[dtf]";

        private const string llfToken = "[llf]";

        private const string motionToken = "[motion]";

        private const string onOffToken = "[onoff]";

        private const string yesNoToken = "[yesno]";

        private const string wildcardToken = "[*]";

        private const string byte8Format = "b8";

        private const string bitListFormat = "[b:1 2 3 4 5 6 7 8 9]";

        /// <summary>
        /// These are standard .NET numeric format strings. "n1" gives one decimal with group
        /// separators, "d1" gives an integer with at least one digit, "f1" gives fixed-point with
        /// one decimal, "p" gives percent (the value times 100 with a percent sign), and "x1" gives
        /// hexadecimal with at least one digit.
        /// </summary>
        private const string number1Format = "n1";

        private const string integer1Format = "d1";

        private const string fixed1Format = "f1";

        private const string percentFormat = "p";

        private const string hex1Format = "x1";

        private const string utmToken = "[utm]";

        /// <summary>
        /// Three coordinate patterns share the "sd" prefix and have no lat or lon suffix in their
        /// text. They cover decimal degrees, degrees with decimal minutes, and degrees, minutes and
        /// decimal seconds.
        /// </summary>
        private const string latDecimalDegreesSd = "[sd.ddddddd°]";

        private const string latDegreesMinutesSd = "[sd° mm.mmmmm']";

        private const string latDegreesMinutesSecondsSd = "[sd° mm' ss.sss\"]";

        /// <summary>
        /// This group and the next one use the "ud" prefix and end their text with " lon" or "
        /// lat". Apart from that suffix, the two groups have the same three layouts.
        /// </summary>
        private const string lonDecimalDegrees = "[ud.ddddddd° lon]";

        private const string lonDegreesMinutes = "[ud° mm.mmmmm' lon]";

        private const string lonDegreesMinutesSeconds = "[ud° mm' ss.sss\" lon]";

        private const string latDecimalDegrees = "[ud.ddddddd° lat]";

        private const string latDegreesMinutes = "[ud° mm.mmmmm' lat]";

        private const string latDegreesMinutesSeconds = "[ud° mm' ss.sss\" lat]";

        /// <summary>
        /// The template joins {{Street}} and {{House}}. The ", " separator is emitted only when
        /// both are non-empty. As written, Street "Main" and House "5" give "Main, 5", while Street
        /// "Main" with an empty House gives "Main".
        /// </summary>
        private const string addressTemplate = "{{Street}}{%if ({{Street}} != \"\" and {{House}} != \"\")%}{{\", \"}}{%endif%}{{House}}";

        /// <summary>
        /// This extends the short address with the city in parentheses. The space before it is
        /// emitted only when Street or House is non-empty, so Street "Main", House "5" and City
        /// "Town" give "Main, 5 (Town)", and two empty parts give "(Town)".
        /// </summary>
        private const string fullAddressTemplate = "{{Street}}{%if ({{Street}} != \"\" and {{House}} != \"\")%}{{\", \"}}{%endif%}{{House}}{%if ({{Street}} != \"\" or {{House}} != \"\")%}{{\" \"}}{%endif%}({{City}})";

        /// <summary>
        /// This array is public, static and not readonly, so any code can replace it or change its
        /// elements, and all instances see the change.
        /// </summary>
        public static string[] formats;

        /// <summary>
        /// The readonly modifier only fixes which array FormatNames refers to. Its elements can
        /// still be written.
        /// </summary>
        private static readonly string[] FormatNames;

        private static char[] TrimChars;

        private const string paramExchangeItemsKey = "ParamExchangeItems";

        /// <summary>
        /// These internal fields have no initializer in this part, so they are null until other
        /// code assigns them. Members that dereference them depend on that assignment happening
        /// first.
        /// </summary>
        internal DeviceDataHandlerSynchronizer synchronizer;

        internal IZennoDor AppShell;
        /// <summary>
        /// AssemblyLoadContext is the .NET runtime type that groups assemblies loaded together.
        /// This part declares the reference but does not create one.
        /// </summary>
        internal AssemblyLoadContext AssemblyContext;
        internal Dictionary<string, string> ValueMap;

        private Guid OwnElementId;

        /// <summary>
        /// This is the backing store for PrimaryAddToTotal. Writing the field directly skips
        /// SyncTripFlags, so the grid rows keep their old Trip values.
        /// </summary>
        private AddToTotal primaryAddToTotal;

        /// <summary>
        /// Reads and writes through this property are not symmetric. The getter refreshes the field
        /// by calling ComputePrimaryAddToTotal before returning it, so a value set earlier can be
        /// replaced by whatever that call stores.
        /// </summary>
        private AddToTotal PrimaryAddToTotal
        {
            get
            {
                ComputePrimaryAddToTotal();
                return primaryAddToTotal;
            }
            set
            {
                // The field is stored before SyncTripFlags runs because that method reads
                // primaryAddToTotal, not the incoming value. Reversing these two lines would push
                // the previous flags to the rows.
                primaryAddToTotal = value;
                SyncTripFlags();
            }
        }

        /// <summary>
        /// Maps bit i of primaryAddToTotal onto row i of addGridControlArray. For example, the
        /// value 5 (binary 101) with three rows whose Trip is set gives true, false, true. An empty
        /// array changes nothing, and a null array throws on the Length access.
        /// </summary>
        private void SyncTripFlags()
        {
            PrmTotalAddInfo[] array = addGridControlArray;
            // The mask starts at the lowest bit and is tied to the row index, not to the count of
            // rows that were updated.
            int mask = 1;
            for (int index = 0; index < array.Length; index++)
            {
                PrmTotalAddInfo prmTotalAddInfo = array[index];
                // A row whose Trip is null keeps null and is never given a flag. Its bit position
                // is still used up, because the shift below runs for every row.
                if (prmTotalAddInfo.Trip.HasValue)
                {
                    prmTotalAddInfo.Trip = ((int)primaryAddToTotal & mask) != 0;
                }
                // The mask is an int, so after 31 shifts it equals int.MinValue, and one more
                // shift makes it zero. From the 33rd row onward, rows with a non-null Trip
                // therefore get false.
                mask <<= 1;
            }
        }

        /// <summary>
        /// Each element's position in this array is the bit number that SyncTripFlags uses for it.
        /// Reordering or inserting rows changes which flag bit each row reflects.
        /// </summary>
        [Translatable]
        public PrmTotalAddInfo[] addGridControlArray;

        private AddToTotal totalFlags;

        /// <summary>
        /// This follows the same pattern as PrimaryAddToTotal, but over totalFlags. The getter
        /// calls ComputeTotalFlags before returning, and the setter stores the value and then calls
        /// SyncTotalFlags.
        /// </summary>
        private AddToTotal SecondaryAddToTotal
        {
            get
            {
                ComputeTotalFlags();
                return totalFlags;
            }
            set
            {
                totalFlags = value;
                // The assignment comes first because SyncTotalFlags is called with no argument and
                // must read the new value from totalFlags.
                SyncTotalFlags();
            }
        }

        private string groupName;

        private string filterMode;

        private const int visibleRowLimit = 20;

        /// <summary>
        /// These are FastColoredTextBox Style objects. They are meant for coloring ranges of editor
        /// text, and a style is only drawn once it is applied to a range.
        /// </summary>
        private Style warningStyle;

        private Style errorStyle;

        private Style keywordStyle;

        private XtraTabPage currentTabPage;

        private int activeIndex;

        private string editedGroupName;

        /// <summary>
        /// This is the FastColoredTextBox autocomplete menu type. Its item list is filled
        /// separately from this declaration.
        /// </summary>
        private AutocompleteMenu autocompleteMenu;

        /// <summary>
        /// These static strings are shared by all instances of this control. A value assigned
        /// through one sheet is seen by every other sheet.
        /// </summary>
        private static string fieldNamesText;

        private static string propertyNamesText;

        private static string methodNamesText;

        /// <summary>
        /// This is the WinForms designer container that tracks non-visual components so that they
        /// can be disposed together with the control.
        /// </summary>
        private IContainer components;

        private CheckEdit enableCheck;

        private LabelControl enableCaption;

        private CheckEdit showCheck;

        private CheckEdit showHeaderCheck;

        private SpinEdit intervalSpin;

        private LabelControl intervalCaption;

        private CheckEdit autoRefreshCheck;

        private LabelControl autoRefreshCaption;

        private LabelControl thresholdCaption;

        private CheckEdit thresholdCheck;

        private SpinEdit thresholdSpin;

        private LabelControl thresholdUnitCaption;

        private SpinEdit limitSpin;

        private TextEdit prefixText;

        private TextEdit suffixText;

        private SpinEdit timeoutSpinEdit;

        private LabelControl timeoutLabel;

        private SpinEdit retryCountSpinEdit;

        private LabelControl retryCountLabel;

        private CheckEdit offsetCheck;

        private SpinEdit scaleSpin;

        private LabelControl scaleCaption;

        private LabelControl precisionCaption;

        private CheckEdit enableCheckEdit;

        /// <summary>
        /// Binding sources sit between the editors and their data objects. Each one must get a
        /// DataSource before its bound controls show or push values.
        /// </summary>
        private BindingSource paramsBindingSource;

        private BindingSource gridBindingSource2;

        private PanelControl topPanel;

        private PanelControl middlePanel;

        private PanelControl bottomPanel;

        private PanelControl leftPanel;

        private PanelControl rightPanel;

        private PanelControl headerPanel;

        private ButtonEdit pathButtonEdit;

        private ButtonEdit enableSourceButtonEdit;

        private TextEdit nameText;

        private LabelControl nameCaption;

        private BindingSource groupsBindingSource;

        private PanelControl itemPanel;

        private CheckEdit itemCheck;

        private BindingSource paramBindingSource;

        private LookUpEdit returnTypeEdit;

        private SpinEdit columnWidthEdit;

        private LabelControl lookupCaption;

        private LabelControl lookupUnitCaption;

        private PanelControl lookupPanel;

        private CheckEdit lookupCheck;

        private LabelControl lookupHintCaption;

        private LabelControl lookupLabelCaption;

        private SpinEdit secondSpin;

        private LabelControl secondCaption;

        private CheckEdit secondCheck;

        private SpinEdit thirdSpin;

        private LabelControl thirdCaption;

        private BindingSource gridBindingSource;

        private PanelControl EditorPanelTop;

        private SpinEdit groupSpin;

        private LabelControl groupCaption;

        private TextEdit unitTextEdit;

        private LabelControl groupTextCaption;

        private PanelControl EditorPanelBottom;

        private TextEdit ordinateTextEdit;

        private LabelControl textInputCaption;

        private ButtonEdit browseButtonEdit;

        private LabelControl browseCaption;

        private ButtonEdit primaryPathButtonEdit;

        private LabelControl exportCaption;

        private XtraTabControl mainTabControl;

        private XtraTabPage generalTabPage;

        private ButtonEdit primaryOptionButtonEdit;

        private LabelControl generalButtonCaption;

        private LabelControl primaryOptionLabel;

        private TextEdit primaryOptionTextEdit;

        private LabelControl primaryOptionTextLabel;

        private XtraTabPage primaryTab;

        private ButtonEdit secondaryOptionButtonEdit;

        private LabelControl secondaryOptionLabel;

        private TextEdit secondaryOptionTextEdit;

        private LabelControl secondaryOptionTextLabel;

        private LabelControl detailsTextCaption;

        private GridControl valuesGrid;

        private ButtonEdit valuesButtonEdit;

        private LabelControl valuesCaption;

        private BindingSource paramGridBindingSource;

        private LookUpEdit hAlignmentEdit;

        private ColorEdit graphColorEdit;

        private LookUpEdit rowEdit;

        private LookUpEdit totalValueTypeEdit;

        private CheckEdit boldCheck;

        private CheckEdit italicCheck;

        private CheckEdit underlineCheck;

        private CheckEdit strikeCheck;

        private LabelControl styleCaption;

        private ComboBoxEdit alignCombo;

        private ComboBoxEdit valignCombo;

        private ComboBoxEdit firstComboBox;

        private ComboBoxEdit secondComboBox;

        private ImageComboBoxEdit kindEdit;

        private GridControl rulesGrid;

        private GridView ItemsGridView;

        private GridColumn ruleNameColumn;

        private RepositoryItemImageComboBox ruleImageRepository;

        private GridColumn ruleTypeColumn;

        private RepositoryItemLookUpEdit ruleTypeRepository;

        private GridColumn ruleValueColumn;

        private RepositoryItemSpinEdit ruleValueRepository;

        private BindingSource ItemsBindingSource;

        private GridColumn ruleActionColumn;

        private RepositoryItemButtonEdit ruleActionRepository;

        private GridColumn ruleScopeColumn;

        private RepositoryItemLookUpEdit ruleScopeRepository;

        private GridColumn ruleStateColumn;

        private RepositoryItemImageComboBox ruleStateRepository;

        private GridControl mappingGrid;

        private GridView SecondaryGridView;

        private GridColumn mappingSourceColumn;

        private RepositoryItemButtonEdit mappingSourceRepository;

        private GridColumn mappingTargetColumn;

        private RepositoryItemImageComboBox mappingTargetRepository;

        private GridColumn mappingUnitColumn;

        private RepositoryItemLookUpEdit mappingUnitRepository;

        private GridColumn mappingFlagColumn;

        private RepositoryItemImageComboBox mappingFlagRepository;

        private BindingSource SecondaryBindingSource;

        private GridColumn mappingOrderColumn;

        private GridColumn mappingColorColumn;

        private RepositoryItemColorEdit mappingColorRepository;

        private GridColumn mappingWidthColumn;

        private RepositoryItemColorEdit mappingWidthRepository;

        private CheckEdit mappingEnableCheck;

        private XtraTabControl OptionsTabControl;

        private XtraTabPage ValueTabPage;

        private LookUpEdit ChangesTypeLookUp;

        private XtraTabPage targetTabPage;

        private LookUpEdit DetectionSourceLookUp;

        private ButtonEdit targetButtonEdit;

        private PanelControl targetPanel;

        private LookUpEdit targetFormatLookup;

        private LabelControl targetFormatCaption;

        private PanelControl sourcePanel;

        private LookUpEdit sourceFormatLookup;

        private LabelControl sourceFormatCaption;

        private LabelControl sourceCaption;

        private ImageComboBoxEdit sourceIconCombo;

        private LabelControl sourceIconCaption;

        private ComboBoxEdit sourceCombo;

        private PanelControl sourceOptionsPanel;

        private PanelControl sourceValuePanel;

        private CheckEdit sourceEnableCheck;

        private CheckEdit sourceVisibleCheck;

        private SpinEdit LimitSpinEdit;

        private CheckEdit sourceSkipCheck;

        private CheckEdit sourceRequiredCheck;

        private CheckEdit sourceStrictCheck;

        private CheckEdit EnableLimitCheck;

        private ButtonEdit sourcePathButtonEdit;

        private LabelControl sourcePathCaption;

        private ButtonEdit sourceFileButtonEdit;

        private LabelControl sourceFileCaption;

        private LookUpEdit sourceKindLookup;

        private LabelControl sourceKindCaption;

        private CheckEdit sourceLocalCheck;

        private CheckEdit sourceRemoteCheck;

        private BindingSource sourceBindingSource;

        private SpinEdit sourceSpinEdit;

        /// <summary>
        /// There are two separate popup containers of the same type, one held for values and one
        /// for registry entries. They are distinct fields and do not share state.
        /// </summary>
        private ValueOrReestrPopupContainer valuePopup;

        private ValueOrReestrPopupContainer reestrPopup;

        private GridControl exchangeGrid;

        private GridView ParametersGridView;

        private GridColumn exchangeNameColumn;

        private RepositoryItemSpinEdit exchangeSpinRepository;

        private GridColumn exchangeValueColumn;

        private GridColumn exchangeColorColumn;

        private RepositoryItemColorEdit exchangeColorRepository;

        private GridColumn exchangeIconColumn;

        private RepositoryItemImageComboBox exchangeIconRepository;

        private BindingSource exchangeBindingSource;

        private GridColumn exchangeEnableColumn;

        private RepositoryItemCheckEdit exchangeEnableRepository;

        private GridColumn exchangeOrderColumn;

        private RepositoryItemSpinEdit exchangeOrderRepository;

        private LabelControl exchangeCaption;

        private LabelControl exchangeHintCaption;

        private LayoutControl layoutControl;

        private LayoutControlGroup rootGroup;

        private LayoutControlItem itemGeneral;

        private LayoutControlItem itemDetails;

        private LayoutControlItem itemValues;

        private LayoutControlItem itemRules;

        private LayoutControlItem itemMapping;

        private LayoutControlItem itemSource;

        private LayoutControlItem itemTarget;

        private ComboBoxEdit formatEdit;

        private LayoutControlItem modeItem;

        /// <summary>
        /// The tree list columns declared after this field are the caption, name, expression, type
        /// and list columns of this tree. Their repository editors are declared further down.
        /// </summary>
        private TreeList parametersTree;

        private TreeListColumn captionColumn;

        private TreeListColumn nameColumn;

        private TreeListColumn expressionColumn;

        private TreeListColumn typeColumn;

        private TreeListColumn listColumn;

        private LayoutControl footerLayout;

        private LayoutControlGroup footerGroup;

        private SplitterItem footerSplitter;

        private PanelControl footerPanel;

        private SimpleButton addButton;

        private SimpleButton addGroupButton;

        private LayoutControlItem okItem;

        private LayoutControlItem cancelItem;

        private SimpleSeparator footerSeparator;

        private RepositoryItemButtonEdit popupButtonRepository;

        private RepositoryItemPopupContainerEdit popupContainerEdit;

        private PopupContainerControl popupContainer;

        /// <summary>
        /// This is the expression editor control, of the MineFastColoredTextBox type. The
        /// warningStyle, errorStyle and keywordStyle fields and autocompleteMenu are declared for
        /// use with a text box of this kind.
        /// </summary>
        private MineFastColoredTextBox ExpressionEditor;

        private ToolTip hintToolTip;

        private XtraTabControl tabControl;

        private XtraTabPage scriptTabPageOne;

        private XtraTabPage scriptTabPageTwo;

        private XtraTabPage scriptTabPageThree;

        private XtraTabPage scriptTabPageFour;

        private XtraTabPage scriptTabPageFive;

        private XtraTabPage scriptTabPageSix;

        private XtraTabPage scriptTabPageSeven;

        private XtraTabPage scriptTabPageEight;

        private XtraTabPage scriptTabPageNine;

        private XtraTabPage scriptTabPageTen;

        private XtraTabPage scriptTabPageEleven;

        private XtraTabPage scriptTabPageTwelve;

        private XtraTabPage scriptTabPageThirteen;

        private XtraTabPage scriptTabPageFourteen;

        private LayoutControlItem tabItem;

        private LabelControl tabCaption;

        private LayoutControlItem captionItem;

        private LayoutControlItem captionItemTwo;

        private RepositoryItemLookUpEdit typeEdit;

        private RepositoryItemLookUpEdit listLookUpEdit;

        private RepositoryItemTextEdit expressionTextEdit;

        private SimpleButton insertButton;

        private PopupMenu contextMenu;

        /// <summary>
        /// A DevExpress BarManager shows its bars and popup menus through the four BarDockControls
        /// that follow. contextMenu is a PopupMenu, which is the kind of menu a BarManager hosts.
        /// </summary>
        private BarManager barManager;

        private BarDockControl topDock;

        private BarDockControl bottomDock;

        private BarDockControl leftDock;

        private BarDockControl rightDock;

        private BarSubItem groupsMenu;

        private BarButtonItem saveMenuItem;

        private TextEdit nameEdit;

        private LayoutControlItem filterItem;

        private CheckEdit groupCheck;

        private CheckEdit listCheck;

        private CheckEdit expressionCheck;

        private LayoutControlItem filterCheckItem;

        private LayoutControlItem filterCaseItem;

        private LayoutControlItem filterWordItem;

        private PanelControl searchPanel;

        private SimpleButton searchButton;

        private LayoutControlItem searchItem;

        private PanelControl searchOptionsPanel;

        private RepositoryItemLookUpEdit searchLookupRepository;

        private PanelControl statusPanel;

        private PanelControl infoPanel;

        private PanelControl hintPanel;

        private PanelControl noticePanel;

        private PanelControl warningPanel;

        private PanelControl errorPanel;

        private PanelControl successPanel;

        private PanelControl progressPanel;

        private PanelControl summaryPanel;

        private PanelControl sidePanel;

        private PanelControl mainPanelTwo;

        private PanelControl rowPanel;

        private PanelControl columnPanel;

        private PanelControl bodyPanel;

        private PanelControl tailPanel;

        /// <summary>
        /// This is a DevExpress image collection. Image-based editors and bar items refer to its
        /// images by index, so reordering the images changes which icon each of them shows.
        /// </summary>
        private DevExpress.Utils.ImageCollection iconCollection;

        private BarButtonItem newItemButton;

        private BarButtonItem openItemButton;

        private BarButtonItem saveItemButton;

        private BarButtonItem copyItem;

        private BarButtonItem cutItem;

        private BarButtonItem pasteItem;

        private BarButtonItem pasteSpecialItem;

        private BarButtonItem deleteItem;

        private BarButtonItem deleteItemButton;

        private GridColumn keyColumn;

        private GridColumn labelColumn;

        private RepositoryItemLookUpEdit labelLookupRepository;

        private RepositoryItemSpinEdit labelSpinRepository;

        private ImageComboBoxEdit labelIconCombo;

        private LabelControl labelCaption;

        private PanelControl ValuePanel;

        private XtraTabControl previewTabControl;

        private XtraTabPage previewTabPage;

        private PanelControl previewPanel;

        private ButtonEdit previewButtonEdit;

        private LabelControl previewCaption;

        private TextEdit previewText;

        private LabelControl previewTextCaption;

        private ComboBoxEdit previewCombo;

        private LabelControl previewComboCaption;

        private XtraTabPage secondaryTab;

        private PanelControl advancedPanel;

        private ButtonEdit advancedButtonEdit;

        private LabelControl advancedButtonCaption;

        private TextEdit advancedText;

        private LabelControl advancedTextCaption;

        private ComboBoxEdit advancedCombo;

        private LabelControl advancedComboCaption;

        private ButtonEdit secondaryPathButtonEdit;

        private LabelControl advancedBrowseCaption;

        private PanelControl ExpressionPanel;

        private SpinEdit ThresholdSpinEdit;

        private CheckEdit EnableThresholdCheck;

        private CheckEdit advancedOptionCheck;

        private SpinEdit advancedSpinTwo;

        private LabelControl advancedSpinCaption;

        private ButtonEdit clipboardEdit;

        private LayoutControlItem advancedItem;

        private CheckEdit advancedFlagCheck;

        private SpinEdit advancedLimitSpin;

        private SpinEdit advancedDelaySpin;

        private LabelControl advancedDelayCaption;

        private ButtonEdit advancedPathEdit;

        private LabelControl advancedPathCaption;

        private ButtonEdit advancedUrlEdit;

        private LabelControl advancedUrlCaption;

        private GridColumn advancedColumn;

        private RepositoryItemLookUpEdit advancedLookupRepository;

        private ButtonEdit advancedSecretEdit;

        private LabelControl advancedSecretCaption;

        private ButtonEdit advancedTokenEdit;

        private LabelControl advancedTokenCaption;

        private LookUpEdit packageUpdateEdit;

        private LayoutControlItem advancedLookupItem;

        private LabelControl advancedLookupCaption;

        private LookUpEdit advancedLookupTwo;

        private LookUpEdit advancedLookupThree;

        private LabelControl advancedLookupThreeCaption;

        private LayoutControlGroup advancedGroup;

        private LayoutControlGroup advancedGroupTwo;

        private LayoutControlGroup advancedGroupThree;

        private LookUpEdit timeZoneLookup;

        private LookUpEdit localeLookup;

        private LabelControl timeZoneCaption;

        private LabelControl localeCaption;

        private CheckEdit dstCheck;

        private SpinEdit offsetHoursSpin;

        private LabelControl offsetHoursCaption;

        private LabelControl offsetMinutesCaption;

        private SpinEdit offsetMinutesSpin;

        private CheckEdit utcCheck;

        private PanelControl clockPanel;

        private SpinEdit clockHoursSpin;

        private LabelControl clockCaption;

        private SpinEdit clockMinutesSpin;

        private SimpleButton resetButton;

        private LayoutControlItem resetItem;

        private TreeListColumn aliasColumn;

        private RepositoryItemTextEdit aliasTextEdit;

        private ButtonEdit typeEdit2;

        private LabelControl typeLabel;

        private ButtonEdit listEdit;

        private LabelControl listLabel;

        private CheckEdit designerCheck;

        /// <summary>
        /// A banded grid view groups columns under bands. Each BandedGridColumn shows up under the
        /// band it is assigned to, so moving a column between bands changes the headers.
        /// </summary>
        private BandedGridView bandedView;

        private GridBand bandOne;

        private BandedGridColumn bandedColumnOne;

        private GridBand bandTwo;

        private GridBand bandThree;

        private BandedGridColumn bandedColumnTwo;

        private GridBand bandFour;

        private BandedGridColumn bandedColumnThree;

        private GridBand bandFive;

        private BandedGridColumn bandedColumnFour;

        private CheckEdit bandCheck;

        private PanelControl bandPanel;

        private TextEdit bandText;

        private LabelControl bandCaption;

        private BarButtonItem exportMenuItem;

        private BarButtonItem importMenuItem;

        private BarButtonItem printMenuItem;

        private LabelControl printCaption;

        private LabelControl printHintCaption;

        /// <summary>
        /// This is the last control field in this part. Like the other control fields, it has no
        /// initializer here and stays null until it is created and assigned elsewhere in the class.
        /// </summary>
        private SimpleButton applyButton;
    }
}
