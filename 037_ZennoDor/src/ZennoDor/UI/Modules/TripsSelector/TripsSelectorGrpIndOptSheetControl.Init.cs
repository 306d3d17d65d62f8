/*
 * Holds the setup half of the trips-selector sheet control: localized lookup lists for the type,
 * join point, operator and geofence-condition columns, two confirmation texts, the constructors
 * and the Load handler. On load, outside the designer, the control translates its UI and maps each
 * sharer type to the grid that edits it. It then builds device parameter lists, gives the registry
 * grid a splitter-only value repository, binds the lookup editors and picks the first
 * settings-scheme node. Last, it binds the splitter list and sets up copy-paste. RegisterGrids
 * uses Dictionary.Add, so it may run only once per instance.
 */
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Classes.Extenders;
using ZennoDor.Classes.Mathes;
using ZennoDor.Modules.TripsSelector;
using ZennoDor.Tools;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Controls;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.Events;
using DevExpress.XtraGrid.Views.WinExplorer;
using NLog;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorGrpIndOptSheetControl : UserControl
    {
        /// <summary>
        /// Several sharer types share one grid, so this map is many-to-one; RegisterGrids fills it
        /// during load.
        /// </summary>
        private readonly Dictionary<TripSharerType, GridControl> gridsBySharerType
            = new Dictionary<TripSharerType, GridControl>();

        private readonly List<TripSharerType> sharerTypes = new List<TripSharerType>();

        /// <summary>
        /// Each item pairs an enum value with a localized caption; it has the same twelve sharer
        /// types, in the same order, as RegisterGrids maps to grids.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] repositoryTypeGridColumnItems = new[]
        {
            new LookUpEditItem(TripSharerType.Accelerometer, AUGR_Localizer.GetString("EditorHelper", "Acceleration")),
            new LookUpEditItem(TripSharerType.Alarm, AUGR_Localizer.GetString("EditorHelper", "Alarm")),
            new LookUpEditItem(TripSharerType.FuelUsedGauge, AUGR_Localizer.GetString("EditorHelper", "FuelUsedGauge")),
            new LookUpEditItem(TripSharerType.HarshEvents, AUGR_Localizer.GetString("EditorHelper", "HarshEvents")),
            new LookUpEditItem(TripSharerType.Idle, AUGR_Localizer.GetString("EditorHelper", "Idle")),
            new LookUpEditItem(TripSharerType.Input, AUGR_Localizer.GetString("EditorHelper", "Input")),
            new LookUpEditItem(TripSharerType.InternalSensor, AUGR_Localizer.GetString("EditorHelper", "PELRIMEX")),
            new LookUpEditItem(TripSharerType.iMEI, AUGR_Localizer.GetString("EditorHelper", "iMEI")),
            new LookUpEditItem(TripSharerType.Speeding, AUGR_Localizer.GetString("EditorHelper", "Speeding")),
            new LookUpEditItem(TripSharerType.RFID, AUGR_Localizer.GetString("EditorHelper", "RFID")),
            new LookUpEditItem(TripSharerType.Scenario, AUGR_Localizer.GetString("EditorHelper", "Scenario")),
            new LookUpEditItem(TripSharerType.Tachograph, AUGR_Localizer.GetString("EditorHelper", "Tachograph")),
        };

        /// <summary>
        /// Chooses whether a splitter attaches to trip starts or trip stops.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] repositoryJoinToGridColumnItems = new[]
        {
            new LookUpEditItem(TripJoinTo.Starts, AUGR_Localizer.GetString("EditorHelper", "Start")),
            new LookUpEditItem(TripJoinTo.Stops, AUGR_Localizer.GetString("EditorHelper", "Stop")),
        };

        /// <summary>
        /// Comparison operators, each paired with its caption from the Operators section.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems = new[]
        {
            new LookUpEditItem(Operator.OperatorEquals, AUGR_Localizer.GetString("Operators", "Equals")),
            new LookUpEditItem(Operator.OperatorNotEquals, AUGR_Localizer.GetString("Operators", "NotEquals")),
            new LookUpEditItem(Operator.OperatorGreaterThen, AUGR_Localizer.GetString("Operators", "GreaterThen")),
            new LookUpEditItem(Operator.OperatorLessThen, AUGR_Localizer.GetString("Operators", "LessThen")),
            new LookUpEditItem(Operator.OperatorGreaterOrEqualThen, AUGR_Localizer.GetString("Operators", "GreaterOrEqualThen")),
            new LookUpEditItem(Operator.OperatorLessOrEqualThen, AUGR_Localizer.GetString("Operators", "LessOrEqualThen"))
        };

        /// <summary>
        /// The Always value is shown under the NoLimit caption, so the caption key differs from the
        /// enum name.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] repositoryGFCondGridColumnItems = new[]
        {
            new LookUpEditItem(GFShareCondition.No, AUGR_Localizer.GetString("EditorHelper", "No")),
            new LookUpEditItem(GFShareCondition.Always, AUGR_Localizer.GetString("EditorHelper", "NoLimit")),
            new LookUpEditItem(GFShareCondition.SplObject, AUGR_Localizer.GetString("EditorHelper", "SplittersObject")),
            new LookUpEditItem(GFShareCondition.ParkingObject, AUGR_Localizer.GetString("EditorHelper", "ParkingObject")),
            new LookUpEditItem(GFShareCondition.FromBaseField, AUGR_Localizer.GetString("EditorHelper", "FromBaseField"))
        };



        /// <summary>
        /// The two localized sentences are joined with Environment.NewLine, so the question shows
        /// on two lines.
        /// </summary>
        [Translatable] public string str_ChangeTypeQuestion = AUGR_Localizer.GetString("General", "ReplaceSelectedTripSplitterTypes") + Environment.NewLine + AUGR_Localizer.GetString("General", "WarningAllPropertiesOfTheSelectedBeDeleted");
        [Translatable] public string str_SetDefaultSettingsQuestion = AUGR_Localizer.GetString("General", "SetDefaultSettings");


        /// <summary>
        /// Этот constructor данного класса вызывается в designer'е и не должен вызываться
        /// в коде программы. Для этого он объявлен устаревшим с параметром true, что приводит
        /// к появлению ошибки при компиляции,если будет использован. Вызов выполнен не будет!!
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public TripsSelectorGrpIndOptSheetControl()
        {
            // Only this is done here, so Shell, deviceGuid and splitters stay unset when the
            // designer builds the control.
            InitializeComponent();
        }


        public TripsSelectorGrpIndOptSheetControl(IZennoDor shell,
                                                  Guid deviceGuid,
                                                  TripSplitters splitters)
        {
            // Builds the designer controls first; the fields set after it are read only later, in
            // HandleLoad.
            InitializeComponent();

            // Инициализация необходимых переменных
            this.deviceGuid = deviceGuid;
            Shell = shell;
            this.splitters = splitters;
        }


        private void HandleLoad(object sender, EventArgs e)
        {
            // The designer constructor never sets Shell, so the Shell calls below must be skipped
            // at design time.
            if (DesignMode)
                return;

            TranslateExtendersUi.TranslateForm(this);

            RegisterGrids();

            BuildDeviceParameterLists();


            // Limits the registry grid's repository to PropType.Splitters values; the next line's
            // cast works because that repository was assigned just here.
            registryGrid.ExternalRepository = new RegistryValuePersistentRepository(Shell, registryGrid.LookAndFeel, new[] { PropType.Splitters }, true, null, false, false, true);
            editColumn.ColumnEdit = ((RegistryValuePersistentRepository)registryGrid.ExternalRepository).GetRepositoryItem(PropType.Splitters, null);


            BindLookUpEditors();


            // The first returned node is taken as the current scheme; an empty result would throw
            // when indexed.
            var nodes = Shell.GetElementNodes(ElementType.SetSettingsScheme, Guid.Empty, true);
            currentNodeId = nodes[0].GUID;

            // With null splitters the binding source keeps no data and the grids stay empty.
            if (splitters != null)
                splitterBindingSource.DataSource = splitters.Splitters;


            // Copy-paste is limited to the fields listed in GlobalSettings.CommonFields.
            SetupCopyPaste(GlobalSettings.CommonFields);
        }


        /// <summary>
        /// Input, InternalSensor, iMEI, Scenario and Tachograph all use sharedGrid, and Speeding
        /// uses registryGrid, which gets its repository later in HandleLoad; a repeated call throws
        /// on duplicate keys.
        /// </summary>
        private void RegisterGrids()
        {
            gridsBySharerType.Add(TripSharerType.Accelerometer, sharerGridType8);
            gridsBySharerType.Add(TripSharerType.Alarm, sharerGridType7);
            gridsBySharerType.Add(TripSharerType.FuelUsedGauge, sharerGridType0);
            gridsBySharerType.Add(TripSharerType.HarshEvents, sharerGridType1);
            gridsBySharerType.Add(TripSharerType.Idle, sharerGridType2);
            gridsBySharerType.Add(TripSharerType.Input, sharedGrid);
            gridsBySharerType.Add(TripSharerType.InternalSensor, sharedGrid);
            gridsBySharerType.Add(TripSharerType.iMEI, sharedGrid);
            gridsBySharerType.Add(TripSharerType.Speeding, registryGrid);
            gridsBySharerType.Add(TripSharerType.RFID, sharerGridType9);
            gridsBySharerType.Add(TripSharerType.Scenario, sharedGrid);
            gridsBySharerType.Add(TripSharerType.Tachograph, sharedGrid);
        }




    }
}
