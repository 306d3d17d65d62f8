/*
 * A WinForms user control that edits a device's list of trip splitters in a DevExpress grid and
 * supplies the text shown in its lookup columns. The constructor builds the lookup item arrays and
 * message strings, runs the designer setup, then stores the shell, the device GUID and the
 * splitter set. On load, outside the designer, the control translates its UI and refreshes state
 * for the focused row. It then installs a registry-backed repository for the GFNode column, fills
 * the lookup sources, records the first scheme element GUID, binds the splitters and enables copy
 * and paste.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GarraTix;
using GarraTix.UI;

using ZennoDor.Modules;
using ZennoDor.Modules.TripsSelector;
using ZennoDor.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Classes;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Menu;

using ClosedXML.Excel;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;


namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorGrpIndOptSheetControl : UserControl
    {
        /// <summary>
        /// One grid per sharer type; being dictionary keys, each type maps to at most one grid.
        /// </summary>
        private readonly Dictionary<TripSharerType, GridControl> gridsBySharerType = new Dictionary<TripSharerType, GridControl>();
        /// <summary>
        /// Sharer types recorded as initialized; a list, so nothing here stops a type from being
        /// added twice.
        /// </summary>
        private readonly List<TripSharerType> initializedTypes = new List<TripSharerType>();



        /// <summary>
        /// Twelve pairs of sharer type and display text for the type column; the constructor with
        /// parameters replaces this array before InitializeComponent runs.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] repositoryTypeGridColumnItems = new[]
        {
            new LookUpEditItem(TripSharerType.MultiProtocol, ResourceStrings.DecryptString("", 59574)), 
            new LookUpEditItem(TripSharerType.Trigger, ResourceStrings.DecryptString("", 63291)),
            new LookUpEditItem(TripSharerType.TripCalc, ResourceStrings.DecryptString("", 59767)),
            new LookUpEditItem(TripSharerType.TripDefCurrent, ResourceStrings.DecryptString("", 60632)),
            new LookUpEditItem(TripSharerType.TripDefCurrentDir, ResourceStrings.DecryptString("", 61138)),
            new LookUpEditItem(TripSharerType.TripDefGround, ResourceStrings.DecryptString("", 59105)),
            new LookUpEditItem(TripSharerType.TripDefPower, ResourceStrings.DecryptString("", 62460)),
            new LookUpEditItem(TripSharerType.TripDefQ, ResourceStrings.DecryptString("", 60112)),
            new LookUpEditItem(TripSharerType.TripDefVoltage, ResourceStrings.DecryptString("", 61117)),
            new LookUpEditItem(TripSharerType.TripDefFrequency, ResourceStrings.DecryptString("", 60997)),
            new LookUpEditItem(TripSharerType.GeneralFunc, ResourceStrings.DecryptString("", 61083)),
            new LookUpEditItem(TripSharerType.EnergyRelay, ResourceStrings.DecryptString("", 59666))
        };

        /// <summary>
        /// Display items for the join-to column, one each for Channels and Default.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] repositoryJoinToGridColumnItems = new[]
        {
            new LookUpEditItem(TripJoinTo.Channels, ResourceStrings.DecryptString("", 60752)), 
            new LookUpEditItem(TripJoinTo.Default, ResourceStrings.DecryptString("", 60085)),
        };

        /// <summary>
        /// Six comparison operators with their display text; unlike the arrays around it, this
        /// field has no Translatable attribute.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems = new[]
        {
            new LookUpEditItem(Operator.NoMatter, ResourceStrings.DecryptString("", 63102)),
            new LookUpEditItem(Operator.Equal, ResourceStrings.DecryptString("", 58726)),
            new LookUpEditItem(Operator.NotEqual, ResourceStrings.DecryptString("", 62404)),
            new LookUpEditItem(Operator.Less, ResourceStrings.DecryptString("", 60439)),
            new LookUpEditItem(Operator.Greater, ResourceStrings.DecryptString("", 58131)),
            new LookUpEditItem(Operator.BitMask, ResourceStrings.DecryptString("", 60138))
        };

        /// <summary>
        /// Display items for the five general-function share conditions.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] repositoryGFCondGridColumnItems = new[]
        {
            new LookUpEditItem(GFShareCondition.Status, ResourceStrings.DecryptString("", 58164)),
            new LookUpEditItem(GFShareCondition.SourceOfControl, ResourceStrings.DecryptString("", 63306)),
            new LookUpEditItem(GFShareCondition.HMI, ResourceStrings.DecryptString("", 61534)),
            new LookUpEditItem(GFShareCondition.Limit, ResourceStrings.DecryptString("", 63521)),
            new LookUpEditItem(GFShareCondition.Trip, ResourceStrings.DecryptString("", 60382))
        };

        /// <summary>
        /// Two resource strings joined by Environment.NewLine, so the question shows on two lines.
        /// </summary>
        [Translatable]
        public string str_ChangeTypeQuestion = ResourceStrings.DecryptString("", 60707) + Environment.NewLine + ResourceStrings.DecryptString("", 60078);
        [Translatable]
        public string str_SetDefaultSettingsQuestion = ResourceStrings.DecryptString("", 61237);

        /// <summary>
        /// With the error flag set, any call to this constructor from code fails to compile; the
        /// designer can still create the control through reflection, but shell stays unset.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public TripsSelectorGrpIndOptSheetControl()
        {
            InitializeComponent();
        }

        public TripsSelectorGrpIndOptSheetControl(GarraTix.UI.IZennoDor shell, Guid deviceGuid, TripSplitters splitters)
        {

            // Field initializers run before this body, so these assignments replace the arrays
            // built at the field declarations.
            repositoryTypeGridColumnItems = new[]
            {
                new LookUpEditItem(TripSharerType.MultiProtocol, ResourceStrings.DecryptString("", 63282)), 
                new LookUpEditItem(TripSharerType.Trigger, ResourceStrings.DecryptString("", 58195)),
                new LookUpEditItem(TripSharerType.TripCalc, ResourceStrings.DecryptString("", 61955)),
                new LookUpEditItem(TripSharerType.TripDefCurrent, ResourceStrings.DecryptString("", 61915)),
                new LookUpEditItem(TripSharerType.TripDefCurrentDir, ResourceStrings.DecryptString("", 58982)),
                new LookUpEditItem(TripSharerType.TripDefGround, ResourceStrings.DecryptString("", 60375)),
                new LookUpEditItem(TripSharerType.TripDefPower, ResourceStrings.DecryptString("", 61405)),
                new LookUpEditItem(TripSharerType.TripDefQ, ResourceStrings.DecryptString("", 58320)),
                new LookUpEditItem(TripSharerType.TripDefVoltage, ResourceStrings.DecryptString("", 59314)),
                new LookUpEditItem(TripSharerType.TripDefFrequency, ResourceStrings.DecryptString("", 62043)),
                new LookUpEditItem(TripSharerType.GeneralFunc, ResourceStrings.DecryptString("", 62839)),
                new LookUpEditItem(TripSharerType.EnergyRelay, ResourceStrings.DecryptString("", 61460))
            };

            repositoryJoinToGridColumnItems = new[] { 
                new LookUpEditItem(TripJoinTo.Channels, ResourceStrings.DecryptString("", 60586)), 
                new LookUpEditItem(TripJoinTo.Default, ResourceStrings.DecryptString("", 57519)), 
            };

            operatorLookUpEditItems = new[]
            {
                new LookUpEditItem(Operator.NoMatter, ResourceStrings.DecryptString("", 62235)),
                new LookUpEditItem(Operator.Equal, ResourceStrings.DecryptString("", 62593)),
                new LookUpEditItem(Operator.NotEqual, ResourceStrings.DecryptString("", 57473)),
                new LookUpEditItem(Operator.Less, ResourceStrings.DecryptString("", 59144)),
                new LookUpEditItem(Operator.Greater, ResourceStrings.DecryptString("", 62127)),
                new LookUpEditItem(Operator.BitMask, ResourceStrings.DecryptString("", 62400))
            };

            repositoryGFCondGridColumnItems = new[]
            {
                new LookUpEditItem(GFShareCondition.Status, ResourceStrings.DecryptString("", 59704)),
                new LookUpEditItem(GFShareCondition.SourceOfControl, ResourceStrings.DecryptString("", 61620)),
                new LookUpEditItem(GFShareCondition.HMI, ResourceStrings.DecryptString("", 63233)),
                new LookUpEditItem(GFShareCondition.Limit, ResourceStrings.DecryptString("", 58862)),
                new LookUpEditItem(GFShareCondition.Trip, ResourceStrings.DecryptString("", 59405))
            };

            // Rebuilt here as well, so the strings come from a fresh lookup at construction.
            str_ChangeTypeQuestion = ResourceStrings.DecryptString("", 60155) + Environment.NewLine + ResourceStrings.DecryptString("", 58084);
            str_SetDefaultSettingsQuestion = ResourceStrings.DecryptString("", 58589);

            // Runs after the lookup arrays and strings are assigned, so they are already in place
            // during component setup.
            InitializeComponent();

            this.deviceGuid = deviceGuid;
            this.shell = shell;
            // A null argument leaves the splitters field as it was rather than clearing it.
            if (splitters != null)
                this.splitters = splitters;
        }

        /// <summary>
        /// Load handler; the steps run in a fixed order because later ones use state set by earlier
        /// ones.
        /// </summary>
        private void OnControlLoad(object? sender, EventArgs e)
        {
            // In the designer the shell is never set, so the shell calls below would throw;
            // returning keeps the design surface working.
            if (DesignMode)
                return;

            // Translation runs first so that the later steps build on translated text.
            TranslateExtendersUi.TranslateForm(this);
            TripsSelectorGrpIndOpt_gridView_FocusedRowChanged();
            LoadDevPrmLookUps();
            // The repository covers only PropType.GFNode and must be assigned before the next
            // line, which casts ExternalRepository back to this type to get the column editor.
            gridControl.ExternalRepository = new RegistryValuePersistentRepository(shell, gridControl.LookAndFeel, new[] { PropType.GFNode }, true, null, false, false, true);
            // Gives the GFNode column the editor item that comes from the repository just
            // installed.
            gfNodeColumn.ColumnEdit = ((RegistryValuePersistentRepository)gridControl.ExternalRepository).GetRepositoryItem(PropType.GFNode, null);
            InitializeLookUpSources();
            // Takes the GUID of the first scheme node, so the shell must return at least one; an
            // empty list throws here.
            elementGuid = shell.GetElementNodes(ElementType.Scheme, default(Guid), true)[0].GUID;
            // Same null guard as in the constructor: with no splitter set, the binding source
            // keeps its current data source.
            if (splitters != null)
                splittersBindingSource.DataSource = splitters.Splitters;
            // Copy and paste is set up last, after the grid has its data source and editors.
            InitializeCopyPaste(GlobalSettings.CommonFields);
        }
    }
}
