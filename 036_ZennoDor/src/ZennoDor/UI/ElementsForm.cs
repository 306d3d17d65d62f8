/*
 * Declares the state and user-facing text of a setup form built on CustomSetupForm and DevExpress
 * editors, tree lists and layout controls. It is a partial class: its other part supplies
 * InitializeComponent and the spinEditRepository editor, and the constructor depends on both. The
 * constructor runs that setup first and then derives a read-only spin editor from it. The fields
 * hold element and options tree nodes, a Guid lookup, focus and drag state, pending-change and
 * close flags, a search timer and security maps. The public strings hold captions, file-type
 * labels, hints and warnings.
 */
namespace ZennoDor.UI
{
    using GarraTix;
    using GarraTix.UI;
    using ZennoDor.UI.Exporters;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraLayout;
    using DevExpress.XtraTab;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraWaitForm;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;

    public partial class ElementsForm : CustomSetupForm
    {
        private IObjectExporterFactoryUI exporterFactory;
        /// <summary>
        /// These keys are const, so their values are fixed at compile time and copied into each
        /// place that uses them.
        /// </summary>
        private const string elementExchangeItemsKey = "ElementExchangeItems";
        private const string optionsExchangeItemsKey = "OptionsExchangeItems";
        /// <summary>
        /// BindingList raises ListChanged when nodes are added or removed, so anything bound to
        /// this list sees those changes.
        /// </summary>
        private BindingList<ElementTreeViewNode> elementNodes;
        /// <summary>
        /// Dictionary keys are unique, so each Guid maps to at most one node; Add with a Guid that
        /// is already present throws, while the indexer overwrites the old node.
        /// </summary>
        private Dictionary<Guid, ElementTreeViewNode> nodesById;
        private string DevicesCaption;
        /// <summary>
        /// Being readonly, this field can only be assigned in the constructor, where it gets the
        /// read-only clone.
        /// </summary>
        private readonly RepositoryItemSpinEdit spinEditItem;
        /// <summary>
        /// These four bitmaps cover the default, drop-target, insert-between and insert-after
        /// states; Bitmap holds GDI+ resources and implements IDisposable.
        /// </summary>
        private Bitmap DefaultIcon;
        private Bitmap DropTargetIcon;
        private Bitmap InsertBetweenIcon;
        private Bitmap InsertAfterIcon;
        private ElementTreeViewNode FocusedElementNode;
        private OptionsTreeViewNode FocusedOptionsNode;
        private object CurrentSourceObject;
        private object CurrentTargetObject;
        private bool HasFullAccess;
        private TreeListNode DraggedNode;
        /// <summary>
        /// This starts as Guid.Empty and selectedOptionId starts as 0 until one of them is
        /// assigned.
        /// </summary>
        private Guid selectedElementId;
        private int selectedOptionId;
        /// <summary>
        /// All of these flags start as false.
        /// </summary>
        private bool isChangePending;
        private bool PopupPending;
        private bool closeConfirmed;
        private bool closeRequested;
        private bool isSearching;
        private bool ImagesEnabled;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler can touch controls
        /// directly.
        /// </summary>
        private System.Windows.Forms.Timer SearchTimer;
        private object activationParameter;
        private bool SkipRefresh;
        private bool IsLoadingData;
        private IAutoGRAPHSettings CurrentSettings;
        private LayoutControlGroup rootLayoutGroup;

        /// <summary>
        /// These are public instance fields rather than constants, so each form's text can be
        /// replaced at run time; each carries TranslatableAttribute.
        /// </summary>
        [TranslatableAttribute] public string str_SerialNo = @"Serial number";
        [TranslatableAttribute] public string str_SerialNoHint = @"Enter 1 to 10 alphanumeric characters for the serial number";
        [TranslatableAttribute] public string str_Identifier = @"Identifier";
        [TranslatableAttribute] public string str_IdentifierHint = @"Enter 1 to 30 alphanumeric characters for the identifier";
        [TranslatableAttribute] public string str_InvalidValue = @"Invalid value";
        [TranslatableAttribute] public string str_OutOfRange = @"Out of range";
        [TranslatableAttribute] public string str_Import = @"Import";
        [TranslatableAttribute] public string str_Export = @"Export";
        [TranslatableAttribute] public string str_Delete = @"Delete";
        [TranslatableAttribute] public string str_NoAccessibleDevices = @"No accessible devices available. GPS/ECM devices could not be exported.";
        [TranslatableAttribute] public string str_allFiles = @"All files";
        [TranslatableAttribute] public string str_allSupported = @"All supported formats";
        [TranslatableAttribute] public string str_AtgFiles = @"AUTOGRAPH files";
        [TranslatableAttribute] public string str_AgeFiles = @"AUTOGRAPH EVO Group files";
        [TranslatableAttribute] public string str_DDDFiles = @"Driver data files";
        [TranslatableAttribute] public string str_KmlFiles = @"Google Earth files";
        [TranslatableAttribute] public string str_WlpFiles = @"AUTOGRAPH White List files";
        [TranslatableAttribute] public string str_WlpArchives = @"White List archives";
        [TranslatableAttribute] public string str_VehiclesGroupFiles = @"Vehicles Group file";
        [TranslatableAttribute] public string str_ExcelWorkbooks = @"Excel workbooks";
        [TranslatableAttribute] public string str_CsvFiles = @"CSV files";
        [TranslatableAttribute] public string str_PLTFiles = @"Historical Tracking files";
        [TranslatableAttribute] public string str_CheckPointsFiles = @"Check Points files";
        [TranslatableAttribute] public string str_GoogleEarthFiles = @"Google Earth files";
        [TranslatableAttribute] public string str_GroupsAdded = @"new group(s) added";
        [TranslatableAttribute] public string str_elementsAdded = @"new element(s) added";
        [TranslatableAttribute] public string str_Groups = @"Groups";
        [TranslatableAttribute] public string str_MonitoringObjects = @"Monitoring objects";
        [TranslatableAttribute] public string str_GeoFences = @"Geofences";
        [TranslatableAttribute] public string str_Drivers = @"Drivers";
        [TranslatableAttribute] public string str_Implements = @"Implements";
        [TranslatableAttribute] public string str_Tasks = @"Tasks";
        [TranslatableAttribute] public string str_settingsUpdated = @"Settings updated";
        [TranslatableAttribute] public string str_ImportFromFileError = @"Import from file error.";
        [TranslatableAttribute] public string str_UpdateUidQuestion = @"File contains different element serial number. Do you want to update element serial number?";
        [TranslatableAttribute] public string str_ExportToFileError = @"Export to file error.";
        [TranslatableAttribute] public string str_DeleteGroupsQuestion = @"The group(s) and all content inside will be deleted. Continue?";
        [TranslatableAttribute] public string str_DeleteElementsQuestion = @"The element(s) will be deleted. Continue?";
        [TranslatableAttribute] public string str_ExportWithHierarhy = @"Export with hierarchy.";
        [TranslatableAttribute] public string str_WarningRemovePropsGeofenceTitle = @"WARNING! Deleting the rectangle parameter will invalidate the data in both the telematics device memory and BackOffice.";
        [TranslatableAttribute] public string str_WarningRemovePropsGeofenceText = @"With the rectangle parameter removed, the geofence is breached only when the device starts moving, but is already inside of the geofence boundaries. Rectangular property will be removed by default if you export the geofence with a different shape property.";
        [TranslatableAttribute] public string str_WarningRemovePropsText = @"WARNING! Deleting some of the parameters will invalidate the data in both the telematics device memory and BackOffice.";
        [TranslatableAttribute] public string str_EmptyNameError = @"Name is required";
        [TranslatableAttribute] public string str_CantPaste = @"Paste is forbidden by internal rules of the BackOffice";
        /// <summary>
        /// The two sentences are joined with Environment.NewLine, so the message shows on two lines
        /// using the platform's line break.
        /// </summary>
        [TranslatableAttribute] public string str_SerialNoWarning = @"When changing the Serial number the Identifier will be changed to an empty value." + Environment.NewLine+ "When changing the serial number, a new element with the selected type will be added to the BackOffice.";

        /// <summary>
        /// Only the reference is readonly; nodes can still be added to or removed from the list.
        /// </summary>
        private readonly List<OptionsTreeViewNode> optionsNodes = new List<OptionsTreeViewNode>();
        private readonly RepositoryItem defaultRepositoryItem = new RepositoryItem();
        /// <summary>
        /// A single ImageAttributes instance is created with the form; ImageAttributes is
        /// IDisposable.
        /// </summary>
        private readonly ImageAttributes ImageColorAttributes = new ImageAttributes();
        /// <summary>
        /// SortedDictionary keeps its string keys ordered by the default string comparer, so
        /// enumeration returns entries in key order rather than insertion order.
        /// </summary>
        private SortedDictionary<string, GarraTix.ServerSecurityInfo> RoleSecurityInfo = new SortedDictionary<string, GarraTix.ServerSecurityInfo>();
        private SortedDictionary<string, GarraTix.ServerSecurityInfo> ServerSecurityInfo = new SortedDictionary<string, GarraTix.ServerSecurityInfo>();
        /// <summary>
        /// Each form creates its own Administration instance when it is constructed.
        /// </summary>
        private Administration administration = new Administration();

        public ElementsForm()
        {
            // This must run first, because spinEditRepository is created here; cloning it before
            // this call would dereference a null field and throw.
            this.InitializeComponent();

            // The cast is needed because the clone comes back typed as a general repository item,
            // and ReadOnly is then set on the clone only, not on spinEditRepository itself.
            this.spinEditItem = (RepositoryItemSpinEdit)this.spinEditRepository.Clone();
            this.spinEditItem.ReadOnly = true;
        }
    }
}
