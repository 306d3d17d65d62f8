/*
 * Builds and serves the DevExpress in-place editors used to show and edit typed property values,
 * and GetRepositoryItem picks one per value type. The constructor stores its options and reads the
 * locale's shortest day names and first weekday. It then creates and wires every editor in
 * InitializeComponent and fills the lookup trees for the element kinds that the allowed type list
 * needs. Element lookups share node lists that GetName, DisplayTreeListText and the popup handlers
 * search by GUID and walk upward by ParentID to build slash-separated paths. Button clicks from
 * most editors go to one caller-supplied callback, and the task popup can steer keyboard focus
 * past group rows.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Controls;
using ZennoDor.UI.Modules.ElementSelector;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DryIoc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Input;

namespace ZennoDor.UI.Classes
{
    public partial class RegistryValuePersistentRepository : PersistentRepository
    {
        #region Fields
        /// <summary>
        /// Supplies element node arrays, module images, image properties, settings and serial
        /// numbers; FillElementNodes does nothing when it is null.
        /// </summary>
        private readonly GarraTix.UI.IZennoDor _shell;
        /// <summary>
        /// Bound through its Invoke method to ButtonClick of most editors in InitializeComponent.
        /// </summary>
        private readonly Action<object, ButtonPressedEventArgs> _valueColumnButtonClick;
        /// <summary>
        /// Target row chosen by TaskTreeList_BeforeFocusNode when focus lands on a group row;
        /// TaskTreeList_FocusedNodeChanged applies it once and resets it to null.
        /// </summary>
        protected TreeListNode _focusedNode;
        /// <summary>
        /// The type combo uses each PropType's integer value as its index into this collection, so
        /// the order of the Add calls has to follow the enum values.
        /// </summary>
        private ImageCollection _typeImageCollection;
        private RepositoryItemImageComboBox _repositoryItemImageComboBoxType;
        private RepositoryItemSpinEdit _repositoryItemSpinEdit;
        private RepositoryItemDateEdit _repositoryItemDateEdit;
        private RepositoryItemButtonEdit _repositoryItemButtonEdit;
        /// <summary>
        /// Weekday checklist whose items carry single-bit FDayOfWeek flags, reordered so the list
        /// starts at the locale's first weekday.
        /// </summary>
        private RepositoryItemCheckedComboBoxEdit _repositoryItemCheckedComboBoxDayOfWeek;
        /// <summary>
        /// Read-only editor for PropertyTable values and, with table buttons on, for Table values;
        /// its Name makes it the rpei_string_ro lookup target.
        /// </summary>
        private RepositoryItemButtonEdit _repositoryItemButtonNameColor;
        private RepositoryItemTimeEdit _repositoryItemTimeEdit;
        private RepositoryItemColorPickEdit _repositoryItemColorPickEdit;
        private RepositoryItemButtonEdit _repositoryItemButtonEditWithEllipsis;
        /// <summary>
        /// Editor for Boolean values that are null or false; it shows the skin checkbox image at
        /// index 4 instead of text.
        /// </summary>
        private RepositoryItemButtonEdit _repositoryItemButtonEditWithEllipsisRange;
        private RepositoryItemMemoExEdit _repositoryItemMemoExEdit;
        /// <summary>
        /// Editor for Boolean values that are non-null and not false; it shows the skin checkbox
        /// image at index 0.
        /// </summary>
        private RepositoryItemButtonEdit _repositoryItemBoolean;
        private RepositoryItemButtonEdit rpei_field_value_file;
        private RepositoryItemButtonEdit rpei_field_value_media;
        /// <summary>
        /// Lookup editors for each element kind; each pairs with its own DisableRowTreeList popup
        /// and a node list as data source, with GUID as the stored value and Name as the display
        /// field.
        /// </summary>
        protected RepositoryItemTreeListLookUpEdit DeviceRepositoryItem;
        protected RepositoryItemTreeListLookUpEdit GeofenceRepositoryItem;
        protected RepositoryItemTreeListLookUpEdit DriverRepositoryItem;
        protected RepositoryItemTreeListLookUpEdit ImplementRepositoryItem;
        protected RepositoryItemTreeListLookUpEdit TaskRepositoryItem;
        /// <summary>
        /// Popup trees behind the element lookups; each shows one caption column bound to Name,
        /// with custom sorting and parent-branch filtering.
        /// </summary>
        private DisableRowTreeList _deviceTreeList;
        private DisableRowTreeList _geoFenceTreeList;
        private DisableRowTreeList _driversTreeList;
        private DisableRowTreeList _implementTreeList;
        private DisableRowTreeList _taskTreeList;
        private TreeListColumn _treeListColumnTreeCaption;
        /// <summary>
        /// Extra buttons appended to most editors when the constructor flags ask for them; the same
        /// two button instances are added to every editor.
        /// </summary>
        private EditorButton _tableButton;
        private EditorButton _deleteButton;
        /// <summary>
        /// Its editor skin supplies the checkbox glyphs used by the two Boolean editors.
        /// </summary>
        private readonly UserLookAndFeel _lookAndFeel;
        /// <summary>
        /// Allowed property types; null means every type, both for the type combo items and for
        /// which element trees get loaded.
        /// </summary>
        private readonly PropType[] _types;
        private readonly bool _createTableButton;
        private readonly bool _createDeleteButton;
        private readonly bool _showTypeImages;
        /// <summary>
        /// Indexed by DayOfWeek (Sunday = 0); combined with _firstDayOfWeek to label weekday items
        /// and to format flag sets.
        /// </summary>
        private readonly string[] _dayNames;
        /// <summary>
        /// The locale's first weekday as a DayOfWeek number 0–6; every weekday index is shifted by
        /// it modulo 7.
        /// </summary>
        private readonly int _firstDayOfWeek;

        /// <summary>
        /// Data sources of the lookup editors; FillElementNodes clears and refills these lists in
        /// place and binds the same list object again, so GetName and the display handlers always
        /// read the live data.
        /// </summary>
        protected readonly List<ElementTreeListNode> _devicesTreeViewNodes = new List<ElementTreeListNode>();
        protected readonly List<ElementTreeListNode> _geoFencesTreeViewNodes = new List<ElementTreeListNode>();
        protected readonly List<ElementTreeListNode> _driversTreeViewNodes = new List<ElementTreeListNode>();
        protected readonly List<ElementTreeListNode> _implementTreeViewNodes = new List<ElementTreeListNode>();
        protected readonly List<ElementTreeListNode> _taskTreeViewNodes = new List<ElementTreeListNode>();
        /// <summary>
        /// One color-matrix holder reused by DrawNodeImage for every tinted node icon.
        /// </summary>
        private readonly ImageAttributes _imageAttributes = new ImageAttributes();
        #endregion

        /// <summary>
        /// Win32 call used by MemoExEdit_KeyPress to bring the memo editor's window forward before
        /// the typed key is replayed.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern int SetForegroundWindow(IntPtr hWnd);

        public event BeforeFocusNodeEventHandler BeforeFocusNode;

        /// <summary>
        /// Raised through OnCheckNodeEnabled whenever a popup tree asks whether a row is enabled,
        /// so the owner can disable rows.
        /// </summary>
        public event EventHandler<NodeEnabledEventArgs> CheckNodeEnabled;

        /// <summary>
        /// Marked obsolete with error set to true, so any code calling it fails to compile; it does
        /// not set any of the constructor options.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public RegistryValuePersistentRepository()
        {
            InitializeComponent();
        }

        /// <summary>
        /// types limits the type combo and the element trees loaded, blockTaskGroup turns on group
        /// skipping in the task popup, and the three flags add table and delete buttons and control
        /// whether type icons stay visible.
        /// </summary>
        public RegistryValuePersistentRepository(GarraTix.UI.IZennoDor shellProvider, UserLookAndFeel lookAndFeel, PropType[] types, bool blockTaskGroup, Action<object, ButtonPressedEventArgs> valueColumnButtonClick,
            bool createTableButton = false, bool createDeleteButton = false, bool showTypeImages = true)
        {
            this._lookAndFeel = lookAndFeel;
            this._types = types;
            // Replacing null with an empty delegate lets InitializeComponent bind its Invoke
            // method to every ButtonClick without a null check.
            this._valueColumnButtonClick = valueColumnButtonClick ?? delegate { };
            this._createTableButton = createTableButton;
            this._createDeleteButton = createDeleteButton;
            this._showTypeImages = showTypeImages;

            // Resolves the current locale's two-letter code from the container and turns it into a
            // CultureInfo for weekday names and the start of the week.
            var defaultCulture = StringExtenders.getCultureInfoByTwoLetter(GlobalSettings.Container.Resolve<ILocale>().Locale);

            this._dayNames = defaultCulture.DateTimeFormat.ShortestDayNames;
            // Sunday is 0 and Saturday is 6, so a Monday-first culture gives 1.
            this._firstDayOfWeek = (int)defaultCulture.DateTimeFormat.FirstDayOfWeek;
            this._shell = shellProvider;

            // InitializeComponent reads _types, the button flags, the callback and the day names,
            // so it has to run after the fields above are set. The loads below use the lookup
            // editors and trees it creates, so it has to run before them.
            InitializeComponent();

            // When set, the task popup lets only element rows take focus: BeforeFocusNode finds
            // the next element row in the key direction, and FocusedNodeChanged moves focus onto
            // it.
            if (blockTaskGroup)
            {
                _taskTreeList.BeforeFocusNode += TaskTreeList_BeforeFocusNode;
                _taskTreeList.FocusedNodeChanged += TaskTreeList_FocusedNodeChanged;
            }

            // A tree loads when there is no type filter or when the filter holds the element type
            // or its owner-group type. Otherwise its node list stays empty, and GetName returns
            // null for that kind.
            if (types == null || types.Contains(PropType.ElementDevice) || types.Contains(PropType.OwnerGroup))
                LoadElementNodes(ElementType.Device, _devicesTreeViewNodes, DeviceRepositoryItem);

            if (types == null || types.Contains(PropType.ElementGeofence) || types.Contains(PropType.OwnerGroupGeofence))
                LoadElementNodes(ElementType.Geofence, _geoFencesTreeViewNodes, GeofenceRepositoryItem);

            if (types == null || types.Contains(PropType.ElementDriver) || types.Contains(PropType.OwnerGroupDriver))
                LoadElementNodes(ElementType.Driver, _driversTreeViewNodes, DriverRepositoryItem);

            if (types == null || types.Contains(PropType.ElementImplement) || types.Contains(PropType.OwnerGroupImplement))
                LoadElementNodes(ElementType.Implement, _implementTreeViewNodes, ImplementRepositoryItem);

            if (types == null || types.Contains(PropType.ElementTask) || types.Contains(PropType.OwnerGroupTask))
                LoadElementNodes(ElementType.Task, _taskTreeViewNodes, TaskRepositoryItem);
        }

        /// <summary>
        /// Creates every editor between BeginInit and EndInit, adds it to Items under a Name that
        /// GetRepositoryItem later looks up by RepositoryItemName text, and wires its events. Type
        /// combo items come from the common type list, filtered by _types when that is set. The
        /// weekday combo is built from FDayOfWeek flags with the last generated item dropped, then
        /// relabelled so that item i holds day (i + first weekday) mod 7. For example, with Monday
        /// first, item 0 is Monday with flag 1 &lt;&lt; 1.
        /// </summary>
        protected virtual void InitializeComponent()
        {
            this._typeImageCollection = new ImageCollection();
            this._repositoryItemImageComboBoxType = new RepositoryItemImageComboBox();
            this._repositoryItemButtonEditWithEllipsis = new RepositoryItemButtonEdit();
            this._repositoryItemSpinEdit = new RepositoryItemSpinEdit();
            this._repositoryItemDateEdit = new RepositoryItemDateEdit();
            this._repositoryItemTimeEdit = new RepositoryItemTimeEdit();
            this._repositoryItemMemoExEdit = new RepositoryItemMemoExEdit();
            this._repositoryItemColorPickEdit = new RepositoryItemColorPickEdit();
            this._repositoryItemBoolean = new RepositoryItemButtonEdit();
            this._repositoryItemButtonEditWithEllipsisRange = new RepositoryItemButtonEdit();
            this._repositoryItemButtonNameColor = new RepositoryItemButtonEdit();
            this.DeviceRepositoryItem = new RepositoryItemTreeListLookUpEdit();
            this.GeofenceRepositoryItem = new RepositoryItemTreeListLookUpEdit();
            this.DriverRepositoryItem = new RepositoryItemTreeListLookUpEdit();
            this.ImplementRepositoryItem = new RepositoryItemTreeListLookUpEdit();
            this.TaskRepositoryItem = new RepositoryItemTreeListLookUpEdit();
            this._deviceTreeList = new DisableRowTreeList();
            this._geoFenceTreeList = new DisableRowTreeList();
            this._driversTreeList = new DisableRowTreeList();
            this._implementTreeList = new DisableRowTreeList();
            this._taskTreeList = new DisableRowTreeList();
            this._treeListColumnTreeCaption = new TreeListColumn();
            this.rpei_field_value_file = new RepositoryItemButtonEdit();
            this.rpei_field_value_media = new RepositoryItemButtonEdit();
            this._repositoryItemButtonEdit = new RepositoryItemButtonEdit();
            this._repositoryItemCheckedComboBoxDayOfWeek = new RepositoryItemCheckedComboBoxEdit();
            this._tableButton = new EditorButton();
            this._deleteButton = new EditorButton(ButtonPredefines.Close);
            ((ISupportInitialize)this._typeImageCollection).BeginInit();
            ((ISupportInitialize)this._repositoryItemImageComboBoxType).BeginInit();
            ((ISupportInitialize)this._repositoryItemButtonEditWithEllipsis).BeginInit();
            ((ISupportInitialize)this._repositoryItemSpinEdit).BeginInit();
            ((ISupportInitialize)this._repositoryItemDateEdit).BeginInit();
            ((ISupportInitialize)this._repositoryItemDateEdit.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)this._repositoryItemTimeEdit).BeginInit();
            ((ISupportInitialize)this._repositoryItemMemoExEdit).BeginInit();
            ((ISupportInitialize)this._repositoryItemColorPickEdit).BeginInit();
            ((ISupportInitialize)this._repositoryItemBoolean).BeginInit();
            ((ISupportInitialize)this._repositoryItemButtonEditWithEllipsisRange).BeginInit();
            ((ISupportInitialize)this._repositoryItemButtonNameColor).BeginInit();
            ((ISupportInitialize)this.DeviceRepositoryItem).BeginInit();
            ((ISupportInitialize)this.GeofenceRepositoryItem).BeginInit();
            ((ISupportInitialize)this.DriverRepositoryItem).BeginInit();
            ((ISupportInitialize)this.ImplementRepositoryItem).BeginInit();
            ((ISupportInitialize)this.TaskRepositoryItem).BeginInit();
            ((ISupportInitialize)this._deviceTreeList).BeginInit();
            ((ISupportInitialize)this._geoFenceTreeList).BeginInit();
            ((ISupportInitialize)this._driversTreeList).BeginInit();
            ((ISupportInitialize)this._implementTreeList).BeginInit();
            ((ISupportInitialize)this._taskTreeList).BeginInit();
            ((ISupportInitialize)this.rpei_field_value_file).BeginInit();
            ((ISupportInitialize)this.rpei_field_value_media).BeginInit();
            ((ISupportInitialize)this._repositoryItemButtonEdit).BeginInit();
            ((ISupportInitialize)this._repositoryItemCheckedComboBoxDayOfWeek).BeginInit();
            if (this._createTableButton)
                this._tableButton.ToolTip = GlobalSettings.CommonFields.StrPropertyTableToolTip;

            if (this._createDeleteButton)
                this._deleteButton.ToolTip = GlobalSettings.CommonFields.StrPropertyTableToolTip;

            Items.AddRange(new RepositoryItem[]
            {
                this._repositoryItemImageComboBoxType,
                this._repositoryItemButtonEditWithEllipsis,
                this._repositoryItemSpinEdit,
                this._repositoryItemDateEdit,
                this._repositoryItemTimeEdit,
                this._repositoryItemMemoExEdit,
                this._repositoryItemColorPickEdit,
                this._repositoryItemBoolean,
                this._repositoryItemButtonEditWithEllipsisRange,
                this._repositoryItemButtonNameColor,
                this.DeviceRepositoryItem,
                this.GeofenceRepositoryItem,
                this.DriverRepositoryItem,
                this.ImplementRepositoryItem,
                this.TaskRepositoryItem,
                this.rpei_field_value_file,
                this.rpei_field_value_media,
                this._repositoryItemButtonEdit,
                this._repositoryItemCheckedComboBoxDayOfWeek
            });
            this._typeImageCollection.Images.Add(Properties.Resources.xkk);
            this._typeImageCollection.Images.Add(Properties.Resources.xkg);
            this._typeImageCollection.Images.Add(Properties.Resources.xjz);
            this._typeImageCollection.Images.Add(Properties.Resources.xkl);
            this._typeImageCollection.Images.Add(Properties.Resources.xkn);
            this._typeImageCollection.Images.Add(Properties.Resources.xkf);
            this._typeImageCollection.Images.Add(Properties.Resources.xjx);
            this._typeImageCollection.Images.Add(Properties.Resources.xjw);
            this._typeImageCollection.Images.Add(Properties.Resources.xkj);
            this._typeImageCollection.Images.Add(Properties.Resources.xkh);
            this._typeImageCollection.Images.Add(Properties.Resources.wzq);
            this._typeImageCollection.Images.Add(Properties.Resources.xki);
            this._typeImageCollection.Images.Add(Properties.Resources.xjy);
            this._typeImageCollection.Images.Add(Properties.Resources.xke);
            this._typeImageCollection.Images.Add(Properties.Resources.wzb);
            this._typeImageCollection.Images.Add(Properties.Resources.xkc);
            this._typeImageCollection.Images.Add(Properties.Resources.xka);
            this._typeImageCollection.Images.Add(Properties.Resources.xkd);
            this._typeImageCollection.Images.Add(Properties.Resources.xkm);
            this._typeImageCollection.Images.Add(Properties.Resources.xkm);
            this._repositoryItemImageComboBoxType.AutoHeight = false;
            this._repositoryItemImageComboBoxType.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            this._repositoryItemImageComboBoxType.Name = nameof(RepositoryItemName.RepositoryRegistryType);
            if (!this._showTypeImages)
            {
                this._repositoryItemImageComboBoxType.QueryCloseUp += this.TypeImageComboBox_QueryCloseUp;
                this._repositoryItemImageComboBoxType.QueryPopUp += this.TypeImageComboBox_QueryPopUp;
            }
            else
            {
                this._repositoryItemImageComboBoxType.SmallImages = this._typeImageCollection;
            }

            if (this._types != null)
            {
                ImageComboBoxItemCollection items = this._repositoryItemImageComboBoxType.Items;
                IEnumerable<LookUpEditItem> source = GlobalSettings.CommonFields.RepositoryTypeGridColumnItems.Where(this.IsAllowedType);
                items.AddRange(source.Select(item => new ImageComboBoxItem(item.Display, item.Value, (int)(PropType)item.Value)).ToArray());
            }
            else
            {
                ImageComboBoxItemCollection items2 = this._repositoryItemImageComboBoxType.Items;
                LookUpEditItem[] repositoryTypeGridColumnItems2 = GlobalSettings.CommonFields.RepositoryTypeGridColumnItems;
                items2.AddRange(repositoryTypeGridColumnItems2.Select(item => new ImageComboBoxItem(item.Display, item.Value, (int)(PropType)item.Value)).ToArray());
            }
            this._repositoryItemImageComboBoxType.DropDownRows = this._repositoryItemImageComboBoxType.Items.Count;
            this._repositoryItemButtonEditWithEllipsis.AutoHeight = false;
            this._repositoryItemButtonEditWithEllipsis.Name = "rpei_edit";
            if (this._createTableButton)
                this._repositoryItemButtonEditWithEllipsis.Buttons.Add(this._tableButton);

            if (this._createDeleteButton)
                this._repositoryItemButtonEditWithEllipsis.Buttons.Add(this._deleteButton);

            this._repositoryItemButtonEditWithEllipsis.ButtonClick += new ButtonPressedEventHandler(this._valueColumnButtonClick.Invoke);
            this._repositoryItemSpinEdit.AllowNullInput = DefaultBoolean.False;
            this._repositoryItemSpinEdit.AutoHeight = false;
            this._repositoryItemSpinEdit.Buttons.Add(new EditorButton());
            this._repositoryItemSpinEdit.EditFormat.FormatType = FormatType.Numeric;
            this._repositoryItemSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this._repositoryItemSpinEdit.Name = "rpei_int32";
            this._repositoryItemSpinEdit.MaxValue = new decimal(int.MaxValue);
            this._repositoryItemSpinEdit.MinValue = new decimal(int.MinValue);
            if (this._createTableButton)
                this._repositoryItemSpinEdit.Buttons.Add(this._tableButton);

            if (this._createDeleteButton)
                this._repositoryItemSpinEdit.Buttons.Add(this._deleteButton);

            this._repositoryItemSpinEdit.ButtonClick += new ButtonPressedEventHandler(this._valueColumnButtonClick.Invoke);
            this._repositoryItemDateEdit.AllowNullInput = DefaultBoolean.False;
            this._repositoryItemDateEdit.AutoHeight = false;
            this._repositoryItemDateEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            this._repositoryItemDateEdit.CalendarTimeProperties.Buttons.Add(new EditorButton());
            this._repositoryItemDateEdit.Name = "rpei_datetime";
            if (this._createTableButton)
                this._repositoryItemDateEdit.Buttons.Add(this._tableButton);

            if (this._createDeleteButton)
                this._repositoryItemDateEdit.Buttons.Add(this._deleteButton);

            this._repositoryItemDateEdit.ButtonClick += new ButtonPressedEventHandler(this._valueColumnButtonClick.Invoke);
            this._repositoryItemTimeEdit.AutoHeight = false;
            this._repositoryItemTimeEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            this._repositoryItemTimeEdit.Name = "rpei_TimeSpan";
            if (this._createTableButton)
                this._repositoryItemTimeEdit.Buttons.Add(this._tableButton);

            if (this._createDeleteButton)
                this._repositoryItemTimeEdit.Buttons.Add(this._deleteButton);

            this._repositoryItemTimeEdit.ButtonClick += new ButtonPressedEventHandler(this._valueColumnButtonClick.Invoke);
            this._repositoryItemMemoExEdit.AutoHeight = false;
            this._repositoryItemMemoExEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            this._repositoryItemMemoExEdit.Name = "rpei_memoString";
            this._repositoryItemMemoExEdit.PopupFormMinSize = new Size(20, 0);
            this._repositoryItemMemoExEdit.ShowIcon = false;
            this._repositoryItemMemoExEdit.QueryPopUp += this.MemoExEdit_QueryPopUp;
            this._repositoryItemMemoExEdit.KeyPress += this.MemoExEdit_KeyPress;
            if (this._createTableButton)
                this._repositoryItemMemoExEdit.Buttons.Add(this._tableButton);

            if (this._createDeleteButton)
                this._repositoryItemMemoExEdit.Buttons.Add(this._deleteButton);

            this._repositoryItemMemoExEdit.ButtonClick += new ButtonPressedEventHandler(this._valueColumnButtonClick.Invoke);
            this._repositoryItemColorPickEdit.AutoHeight = false;
            this._repositoryItemColorPickEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            this._repositoryItemColorPickEdit.Name = "rpei_ARGB";
            this._repositoryItemColorPickEdit.StoreColorAsInteger = true;
            this._repositoryItemColorPickEdit.ShowSystemColors = false;
            this._repositoryItemColorPickEdit.KeyPress += this.ColorPickEdit_KeyPress;
            if (this._createTableButton)
                this._repositoryItemColorPickEdit.Buttons.Add(this._tableButton);

            if (this._createDeleteButton)
                this._repositoryItemColorPickEdit.Buttons.Add(this._deleteButton);

            this._repositoryItemColorPickEdit.ButtonClick += new ButtonPressedEventHandler(this._valueColumnButtonClick.Invoke);
            Skin skin = EditorsSkins.GetSkin(this._lookAndFeel);
            string skinCheckBox = EditorsSkins.SkinCheckBox;
            ImageCollection images = skin[skinCheckBox].Image.GetImages();
            this._repositoryItemBoolean.AutoHeight = false;
            EditorButton item = new EditorButton(ButtonPredefines.Glyph);
            item.Image = images.Images[0];
            this._repositoryItemBoolean.Buttons.Add(item);
            this._repositoryItemBoolean.Name = "rpei_boolean";
            this._repositoryItemBoolean.TextEditStyle = TextEditStyles.HideTextEditor;
            this._repositoryItemBoolean.ButtonClick += new ButtonPressedEventHandler(this._valueColumnButtonClick.Invoke);
            this._repositoryItemBoolean.CustomDisplayText += this.Boolean_CustomDisplayText;
            this._repositoryItemBoolean.KeyPress += this.ButtonEdit_KeyPress;
            if (this._createTableButton)
                this._repositoryItemBoolean.Buttons.Add(this._tableButton);

            if (this._createDeleteButton)
                this._repositoryItemBoolean.Buttons.Add(this._deleteButton);

            this._repositoryItemButtonEditWithEllipsisRange.AutoHeight = false;
            EditorButton item2 = new EditorButton(ButtonPredefines.Glyph);
            item2.Image = images.Images[4];
            this._repositoryItemButtonEditWithEllipsisRange.Buttons.Add(item2);
            this._repositoryItemButtonEditWithEllipsisRange.Name = "rpei_string_w_range";
            this._repositoryItemButtonEditWithEllipsisRange.TextEditStyle = TextEditStyles.HideTextEditor;
            this._repositoryItemButtonEditWithEllipsisRange.ButtonClick += new ButtonPressedEventHandler(this._valueColumnButtonClick.Invoke);
            this._repositoryItemButtonEditWithEllipsisRange.CustomDisplayText += this.Boolean_CustomDisplayText;
            this._repositoryItemButtonEditWithEllipsisRange.KeyPress += this.ButtonEdit_KeyPress;
            if (this._createTableButton)
                this._repositoryItemButtonEditWithEllipsisRange.Buttons.Add(this._tableButton);

            if (this._createDeleteButton)
                this._repositoryItemButtonEditWithEllipsisRange.Buttons.Add(this._deleteButton);

            this._repositoryItemButtonNameColor.AllowHtmlDraw = DefaultBoolean.True;
            this._repositoryItemButtonNameColor.AutoHeight = false;
            this._repositoryItemButtonNameColor.Name = "rpei_string_ro";
            this._repositoryItemButtonNameColor.ReadOnly = true;
            this._repositoryItemButtonNameColor.TextEditStyle = TextEditStyles.HideTextEditor;
            this._repositoryItemButtonNameColor.CustomDisplayText += this.PropertyTable_CustomDisplayText;
            this._repositoryItemButtonNameColor.KeyPress += this.ReadOnlyButtonEdit_KeyPress;
            if (this._createTableButton)
                this._repositoryItemButtonNameColor.Buttons.Add(this._tableButton);

            if (this._createDeleteButton)
                this._repositoryItemButtonNameColor.Buttons.Add(this._deleteButton);

            this._repositoryItemButtonNameColor.ButtonClick += new ButtonPressedEventHandler(this._valueColumnButtonClick.Invoke);
            this.DeviceRepositoryItem.AutoExpandAllNodes = false;
            this.DeviceRepositoryItem.AutoHeight = false;
            this.DeviceRepositoryItem.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            this.DeviceRepositoryItem.DisplayMember = "Name";
            this.DeviceRepositoryItem.Name = "rpei_ElementDevice";
            this.DeviceRepositoryItem.NullText = "";
            this.DeviceRepositoryItem.PopupFormMinSize = new Size(20, 20);
            this.DeviceRepositoryItem.PopupFormSize = new Size(150, 150);
            this.DeviceRepositoryItem.TreeList = this._deviceTreeList;
            this.DeviceRepositoryItem.ValueMember = "GUID";
            this.DeviceRepositoryItem.PopupFilterMode = PopupFilterMode.StartsWith;
            this.DeviceRepositoryItem.TextEditStyle = TextEditStyles.Standard;
            this.DeviceRepositoryItem.ImmediatePopup = true;
            this.DeviceRepositoryItem.AutoComplete = true;
            this.DeviceRepositoryItem.ShowFooter = true;
            this.DeviceRepositoryItem.CloseUp += this.repositoryItemTreeListLookUpEdit_CloseUp;
            this.DeviceRepositoryItem.QueryPopUp += this.TreeListLookUpEdit_QueryPopUp;
            this.DeviceRepositoryItem.Popup += this.repositoryItemTreeListLookUpEdit_Popup;
            this.DeviceRepositoryItem.CustomDisplayText += this.DisplayTreeListText;
            this.DeviceRepositoryItem.EditValueChanging += this.TreeListLookUpEdit_EditValueChanging;
            if (this._createTableButton)
                this.DeviceRepositoryItem.Buttons.Add(this._tableButton);

            if (this._createDeleteButton)
                this.DeviceRepositoryItem.Buttons.Add(this._deleteButton);

            this.DeviceRepositoryItem.ButtonClick += new ButtonPressedEventHandler(this._valueColumnButtonClick.Invoke);
            this._deviceTreeList.Columns.AddRange(new TreeListColumn[]
            {
                this._treeListColumnTreeCaption
            });
            this._deviceTreeList.Location = new Point(0, 0);
            this._deviceTreeList.Name = ResourceStrings.DecryptString("", 57399);
            this._deviceTreeList.OptionsFilter.FilterMode = FilterMode.ParentBranch;
            this._deviceTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
            this._deviceTreeList.RootValue = string.Empty;
            this._deviceTreeList.OptionsView.ShowColumns = false;
            this._deviceTreeList.OptionsView.ShowHorzLines = false;
            this._deviceTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this._deviceTreeList.OptionsView.ShowIndicator = false;
            this._deviceTreeList.OptionsView.ShowVertLines = false;
            this._deviceTreeList.Size = new Size(200, 200);
            this._deviceTreeList.TabIndex = 0;
            this._deviceTreeList.CustomDrawNodeImages += this.DeviceTreeList_CustomDrawNodeImages;
            this._deviceTreeList.GetNodeDisplayValue += this.TreeList_GetNodeDisplayValue;
            this._deviceTreeList.CompareNodeValues += this.TreeList_CompareNodeValues;
            this._deviceTreeList.BeforeExpand += this.TreeList_BeforeExpand;
            this.GeofenceRepositoryItem.AutoExpandAllNodes = false;
            this.GeofenceRepositoryItem.AutoHeight = false;
            this.GeofenceRepositoryItem.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            this.GeofenceRepositoryItem.DisplayMember = "Name";
            this.GeofenceRepositoryItem.Name = "rpei_ElementGeofence";
            this.GeofenceRepositoryItem.NullText = "";
            this.GeofenceRepositoryItem.PopupFormMinSize = new Size(20, 20);
            this.GeofenceRepositoryItem.PopupFormSize = new Size(150, 150);
            this.GeofenceRepositoryItem.TreeList = this._geoFenceTreeList;
            this.GeofenceRepositoryItem.ValueMember = "GUID";
            this.GeofenceRepositoryItem.PopupFilterMode = PopupFilterMode.StartsWith;
            this.GeofenceRepositoryItem.TextEditStyle = TextEditStyles.Standard;
            this.GeofenceRepositoryItem.ImmediatePopup = true;
            this.GeofenceRepositoryItem.AutoComplete = true;
            this.GeofenceRepositoryItem.ShowFooter = true;
            this.GeofenceRepositoryItem.CloseUp += this.repositoryItemTreeListLookUpEdit_CloseUp;
            this.GeofenceRepositoryItem.QueryPopUp += this.TreeListLookUpEdit_QueryPopUp;
            this.GeofenceRepositoryItem.Popup += this.repositoryItemTreeListLookUpEdit_Popup;
            this.GeofenceRepositoryItem.CustomDisplayText += this.DisplayTreeListText;
            this.GeofenceRepositoryItem.EditValueChanging += this.TreeListLookUpEdit_EditValueChanging;
            if (this._createTableButton)
                this.GeofenceRepositoryItem.Buttons.Add(this._tableButton);

            if (this._createDeleteButton)
                this.GeofenceRepositoryItem.Buttons.Add(this._deleteButton);

            this.GeofenceRepositoryItem.ButtonClick += new ButtonPressedEventHandler(this._valueColumnButtonClick.Invoke);
            this._geoFenceTreeList.Columns.AddRange(new TreeListColumn[]
            {
                this._treeListColumnTreeCaption
            });
            this._geoFenceTreeList.Location = new Point(0, 0);
            this._geoFenceTreeList.Name = "ElementRepositoryTreeList";
            this._geoFenceTreeList.OptionsFilter.FilterMode = FilterMode.ParentBranch;
            this._geoFenceTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
            this._geoFenceTreeList.OptionsFind.FindDelay = 100;
            this._geoFenceTreeList.RootValue = string.Empty;
            this._geoFenceTreeList.OptionsView.ShowColumns = false;
            this._geoFenceTreeList.OptionsView.ShowHorzLines = false;
            this._geoFenceTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this._geoFenceTreeList.OptionsView.ShowIndicator = false;
            this._geoFenceTreeList.OptionsView.ShowVertLines = false;
            this._geoFenceTreeList.Size = new Size(200, 200);
            this._geoFenceTreeList.TabIndex = 0;
            this._geoFenceTreeList.CustomDrawNodeImages += this.GeofenceTreeList_CustomDrawNodeImages;
            this._geoFenceTreeList.CompareNodeValues += this.TreeList_CompareNodeValues;
            this._geoFenceTreeList.BeforeExpand += this.TreeList_BeforeExpand;
            this._treeListColumnTreeCaption.FieldName = "Name";
            this._treeListColumnTreeCaption.FilterMode = ColumnFilterMode.DisplayText;
            this._treeListColumnTreeCaption.Name = ResourceStrings.DecryptString("", 60686);
            this._treeListColumnTreeCaption.OptionsColumn.FixedWidth = false;
            this._treeListColumnTreeCaption.SortMode = ColumnSortMode.Custom;
            this._treeListColumnTreeCaption.SortOrder = SortOrder.Ascending;
            this._treeListColumnTreeCaption.Visible = true;
            this._treeListColumnTreeCaption.VisibleIndex = 0;
            this.DriverRepositoryItem.AutoExpandAllNodes = false;
            this.DriverRepositoryItem.AutoHeight = false;
            this.DriverRepositoryItem.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            this.DriverRepositoryItem.DisplayMember = "Name";
            this.DriverRepositoryItem.Name = "rpei_ElementDriver";
            this.DriverRepositoryItem.NullText = "";
            this.DriverRepositoryItem.PopupFormMinSize = new Size(20, 20);
            this.DriverRepositoryItem.PopupFormSize = new Size(150, 150);
            this.DriverRepositoryItem.TreeList = this._driversTreeList;
            this.DriverRepositoryItem.ValueMember = "GUID";
            this.DriverRepositoryItem.PopupFilterMode = PopupFilterMode.StartsWith;
            this.DriverRepositoryItem.TextEditStyle = TextEditStyles.Standard;
            this.DriverRepositoryItem.ImmediatePopup = true;
            this.DriverRepositoryItem.AutoComplete = true;
            this.DriverRepositoryItem.ShowFooter = true;
            this.DriverRepositoryItem.CloseUp += this.repositoryItemTreeListLookUpEdit_CloseUp;
            this.DriverRepositoryItem.QueryPopUp += this.TreeListLookUpEdit_QueryPopUp;
            this.DriverRepositoryItem.Popup += this.repositoryItemTreeListLookUpEdit_Popup;
            this.DriverRepositoryItem.CustomDisplayText += this.DisplayTreeListText;
            this.DriverRepositoryItem.EditValueChanging += this.TreeListLookUpEdit_EditValueChanging;
            if (this._createTableButton)
                this.DriverRepositoryItem.Buttons.Add(this._tableButton);

            if (this._createDeleteButton)
                this.DriverRepositoryItem.Buttons.Add(this._deleteButton);

            this.DriverRepositoryItem.ButtonClick += new ButtonPressedEventHandler(this._valueColumnButtonClick.Invoke);
            this._driversTreeList.Columns.AddRange(new TreeListColumn[]
            {
                this._treeListColumnTreeCaption
            });
            this._driversTreeList.Location = new Point(0, 0);
            this._driversTreeList.Name = "PersonRepositoryTreeList";
            this._driversTreeList.OptionsFilter.FilterMode = FilterMode.ParentBranch;
            this._driversTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
            this._driversTreeList.OptionsFind.FindDelay = 100;
            this._driversTreeList.OptionsView.ShowColumns = false;
            this._driversTreeList.OptionsView.ShowHorzLines = false;
            this._driversTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this._driversTreeList.OptionsView.ShowIndicator = false;
            this._driversTreeList.OptionsView.ShowVertLines = false;
            this._driversTreeList.Size = new Size(200, 200);
            this._driversTreeList.TabIndex = 0;
            this._driversTreeList.CustomDrawNodeImages += this.DriverTreeList_CustomDrawNodeImages;
            this._driversTreeList.CompareNodeValues += this.TreeList_CompareNodeValues;
            this._driversTreeList.BeforeExpand += this.TreeList_BeforeExpand;
            this.ImplementRepositoryItem.AutoExpandAllNodes = false;
            this.ImplementRepositoryItem.AutoHeight = false;
            this.ImplementRepositoryItem.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            this.ImplementRepositoryItem.DisplayMember = "Name";
            this.ImplementRepositoryItem.Name = "rpei_ElementImplement";
            this.ImplementRepositoryItem.NullText = "";
            this.ImplementRepositoryItem.PopupFormMinSize = new Size(20, 20);
            this.ImplementRepositoryItem.PopupFormSize = new Size(150, 150);
            this.ImplementRepositoryItem.TreeList = this._implementTreeList;
            this.ImplementRepositoryItem.ValueMember = "GUID";
            this.ImplementRepositoryItem.PopupFilterMode = PopupFilterMode.StartsWith;
            this.ImplementRepositoryItem.TextEditStyle = TextEditStyles.Standard;
            this.ImplementRepositoryItem.ImmediatePopup = true;
            this.ImplementRepositoryItem.AutoComplete = true;
            this.ImplementRepositoryItem.ShowFooter = true;
            this.ImplementRepositoryItem.CloseUp += this.repositoryItemTreeListLookUpEdit_CloseUp;
            this.ImplementRepositoryItem.QueryPopUp += this.TreeListLookUpEdit_QueryPopUp;
            this.ImplementRepositoryItem.Popup += this.repositoryItemTreeListLookUpEdit_Popup;
            this.ImplementRepositoryItem.CustomDisplayText += this.DisplayTreeListText;
            this.ImplementRepositoryItem.EditValueChanging += this.TreeListLookUpEdit_EditValueChanging;
            if (this._createTableButton)
                this.ImplementRepositoryItem.Buttons.Add(this._tableButton);

            if (this._createDeleteButton)
                this.ImplementRepositoryItem.Buttons.Add(this._deleteButton);

            this.ImplementRepositoryItem.ButtonClick += new ButtonPressedEventHandler(this._valueColumnButtonClick.Invoke);
            this._implementTreeList.Columns.AddRange(new TreeListColumn[]
            {
                this._treeListColumnTreeCaption
            });
            this._implementTreeList.Location = new Point(0, 0);
            this._implementTreeList.Name = "ElementRepositoryTreeList";
            this._implementTreeList.OptionsFilter.FilterMode = FilterMode.ParentBranch;
            this._implementTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
            this._implementTreeList.OptionsFind.FindDelay = 100;
            this._implementTreeList.OptionsView.ShowColumns = false;
            this._implementTreeList.OptionsView.ShowHorzLines = false;
            this._implementTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this._implementTreeList.OptionsView.ShowIndicator = false;
            this._implementTreeList.OptionsView.ShowVertLines = false;
            this._implementTreeList.Size = new Size(200, 200);
            this._implementTreeList.TabIndex = 0;
            this._implementTreeList.CustomDrawNodeImages += this.ImplementTreeList_CustomDrawNodeImages;
            this._implementTreeList.CompareNodeValues += this.TreeList_CompareNodeValues;
            this._implementTreeList.BeforeExpand += this.TreeList_BeforeExpand;
            this.TaskRepositoryItem.AutoExpandAllNodes = false;
            this.TaskRepositoryItem.AutoHeight = false;
            this.TaskRepositoryItem.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            this.TaskRepositoryItem.DisplayMember = "Name";
            this.TaskRepositoryItem.Name = "rpei_ElementTask";
            this.TaskRepositoryItem.NullText = "";
            this.TaskRepositoryItem.PopupFormMinSize = new Size(20, 20);
            this.TaskRepositoryItem.PopupFormSize = new Size(150, 150);
            this.TaskRepositoryItem.TreeList = this._taskTreeList;
            this.TaskRepositoryItem.ValueMember = "GUID";
            this.TaskRepositoryItem.PopupFilterMode = PopupFilterMode.StartsWith;
            this.TaskRepositoryItem.TextEditStyle = TextEditStyles.Standard;
            this.TaskRepositoryItem.ImmediatePopup = true;
            this.TaskRepositoryItem.AutoComplete = true;
            this.TaskRepositoryItem.ShowFooter = true;
            this.TaskRepositoryItem.CloseUp += this.repositoryItemTreeListLookUpEdit_CloseUp;
            this.TaskRepositoryItem.QueryPopUp += this.TreeListLookUpEdit_QueryPopUp;
            this.TaskRepositoryItem.Popup += this.repositoryItemTreeListLookUpEdit_Popup;
            this.TaskRepositoryItem.CustomDisplayText += this.DisplayTreeListText;
            this.TaskRepositoryItem.EditValueChanging += this.TreeListLookUpEdit_EditValueChanging;
            if (this._createTableButton)
                this.TaskRepositoryItem.Buttons.Add(this._tableButton);

            if (this._createDeleteButton)
                this.TaskRepositoryItem.Buttons.Add(this._deleteButton);

            this.TaskRepositoryItem.ButtonClick += new ButtonPressedEventHandler(this._valueColumnButtonClick.Invoke);
            this._taskTreeList.Columns.AddRange(new TreeListColumn[]
            {
                this._treeListColumnTreeCaption
            });
            this._taskTreeList.Location = new Point(0, 0);
            this._taskTreeList.Name = "ElementRepositoryTreeList";
            this._taskTreeList.OptionsFilter.FilterMode = FilterMode.ParentBranch;
            this._taskTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
            this._taskTreeList.OptionsFind.FindDelay = 100;
            this._taskTreeList.OptionsView.ShowColumns = false;
            this._taskTreeList.OptionsView.ShowHorzLines = false;
            this._taskTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this._taskTreeList.OptionsView.ShowIndicator = false;
            this._taskTreeList.OptionsView.ShowVertLines = false;
            this._taskTreeList.Size = new Size(200, 200);
            this._taskTreeList.TabIndex = 0;
            this._taskTreeList.CustomDrawNodeImages += this.TaskTreeList_CustomDrawNodeImages;
            this._taskTreeList.CompareNodeValues += this.TreeList_CompareNodeValues;
            this._taskTreeList.BeforeExpand += this.TreeList_BeforeExpand;
            this.rpei_field_value_file.AutoHeight = false;
            this.rpei_field_value_file.Name = "rpei_field_value_file";
            this.rpei_field_value_file.ReadOnly = true;
            this.rpei_field_value_file.TextEditStyle = TextEditStyles.HideTextEditor;
            this.rpei_field_value_media.AutoHeight = false;
            this.rpei_field_value_media.Buttons.Add(new EditorButton(ButtonPredefines.Left));
            this.rpei_field_value_media.Name = "rpei_field_value_media";
            this.rpei_field_value_media.ReadOnly = true;
            this.rpei_field_value_media.TextEditStyle = TextEditStyles.HideTextEditor;
            if (this._createTableButton)
                this.rpei_field_value_media.Buttons.Add(this._tableButton);

            if (this._createDeleteButton)
                this.rpei_field_value_media.Buttons.Add(this._deleteButton);

            this.rpei_field_value_media.ButtonClick += new ButtonPressedEventHandler(this._valueColumnButtonClick.Invoke);
            this.rpei_field_value_media.CustomDisplayText += this.DisplayBinaryName;
            this._repositoryItemButtonEdit.AutoHeight = false;
            this._repositoryItemButtonEdit.Buttons.Add(new EditorButton());
            this._repositoryItemButtonEdit.Name = ResourceStrings.DecryptString("", 63507);
            this._repositoryItemButtonEdit.ReadOnly = true;
            this._repositoryItemButtonEdit.ButtonClick += new ButtonPressedEventHandler(this._valueColumnButtonClick.Invoke);
            this._repositoryItemCheckedComboBoxDayOfWeek.Name = "rpei_dayofweek";
            this._repositoryItemCheckedComboBoxDayOfWeek.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            this._repositoryItemCheckedComboBoxDayOfWeek.SetFlags(typeof(FDayOfWeek));
            this._repositoryItemCheckedComboBoxDayOfWeek.Items.RemoveAt(this._repositoryItemCheckedComboBoxDayOfWeek.Items.Count - 1);
            this._repositoryItemCheckedComboBoxDayOfWeek.SelectAllItemVisible = false;
            for (int i = 0; i < 7; i++)
            {
                this._repositoryItemCheckedComboBoxDayOfWeek.Items[i].Description = this._dayNames[(i + this._firstDayOfWeek) % 7];
                this._repositoryItemCheckedComboBoxDayOfWeek.Items[i].Value = (FDayOfWeek)(1 << (i + this._firstDayOfWeek) % 7);
            }
            this._repositoryItemCheckedComboBoxDayOfWeek.CustomDisplayText += this.DayOfWeekRepositoryItem_CustomDisplayText;
            if (this._createTableButton)
                this._repositoryItemCheckedComboBoxDayOfWeek.Buttons.Add(this._tableButton);
            if (this._createDeleteButton)
                this._repositoryItemCheckedComboBoxDayOfWeek.Buttons.Add(this._deleteButton);

            this._repositoryItemCheckedComboBoxDayOfWeek.ButtonClick += new ButtonPressedEventHandler(this._valueColumnButtonClick.Invoke);
            this._repositoryItemCheckedComboBoxDayOfWeek.DrawListBoxItem += this.DayOfWeekItem_DrawListBoxItem;
            ((ISupportInitialize)this._typeImageCollection).EndInit();
            ((ISupportInitialize)this._repositoryItemImageComboBoxType).EndInit();
            ((ISupportInitialize)this._repositoryItemButtonEditWithEllipsis).EndInit();
            ((ISupportInitialize)this._repositoryItemSpinEdit).EndInit();
            ((ISupportInitialize)this._repositoryItemDateEdit.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)this._repositoryItemDateEdit).EndInit();
            ((ISupportInitialize)this._repositoryItemTimeEdit).EndInit();
            ((ISupportInitialize)this._repositoryItemMemoExEdit).EndInit();
            ((ISupportInitialize)this._repositoryItemColorPickEdit).EndInit();
            ((ISupportInitialize)this._repositoryItemBoolean).EndInit();
            ((ISupportInitialize)this._repositoryItemButtonEditWithEllipsisRange).EndInit();
            ((ISupportInitialize)this._repositoryItemButtonNameColor).EndInit();
            ((ISupportInitialize)this.DeviceRepositoryItem).EndInit();
            ((ISupportInitialize)this.GeofenceRepositoryItem).EndInit();
            ((ISupportInitialize)this.DriverRepositoryItem).EndInit();
            ((ISupportInitialize)this.ImplementRepositoryItem).EndInit();
            ((ISupportInitialize)this.TaskRepositoryItem).EndInit();
            ((ISupportInitialize)this._deviceTreeList).EndInit();
            ((ISupportInitialize)this._geoFenceTreeList).EndInit();
            ((ISupportInitialize)this._driversTreeList).EndInit();
            ((ISupportInitialize)this._implementTreeList).EndInit();
            ((ISupportInitialize)this._taskTreeList).EndInit();
            ((ISupportInitialize)this.rpei_field_value_file).EndInit();
            ((ISupportInitialize)this.rpei_field_value_media).EndInit();
            ((ISupportInitialize)this._repositoryItemButtonEdit).EndInit();
            ((ISupportInitialize)this._repositoryItemCheckedComboBoxDayOfWeek).EndInit();
            this._deviceTreeList.UpdateStyle();
            this._deviceTreeList.UpdateStyle();
            this._driversTreeList.UpdateStyle();
            this._geoFenceTreeList.UpdateStyle();
            this._implementTreeList.UpdateStyle();
            this._taskTreeList.UpdateStyle();
        }

        /// <summary>
        /// Runs only while check boxes are off. A row with no ElementTreeListNode record is
        /// refused, and an element row is accepted. For a group row, if Down or Up is held, the
        /// nearest element row in that direction is stored and focus is allowed for now. Otherwise
        /// focus stays refused.
        /// </summary>
        protected void TaskTreeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            TreeList treeList = (TreeList)sender;
            if (treeList.OptionsView.ShowCheckBoxes)
                return;

            if (e.Node == null)
                return;

            ElementTreeListNode dataRecordByNode = treeList.GetRow(e.Node.Id) as ElementTreeListNode;
            if (dataRecordByNode == null)
            {
                e.CanFocus = false;
                return;
            }

            e.CanFocus = dataRecordByNode.Type == GroupNodeType.Element;
            if (e.CanFocus)
                return;

            TreeListNode treeListNode = null;
            // Reads the live key state, so a mouse click on a group row finds no target and focus
            // is refused.
            if (Keyboard.IsKeyDown(Key.Down))
            {
                treeListNode = this.GetNextVisibleElementNode(e.Node);
            }
            else if (Keyboard.IsKeyDown(Key.Up))
            {
                treeListNode = this.GetPrevVisibleElementNode(e.Node);
            }
            if (treeListNode != null)
            {
                // Focus lands on the group row first, and TaskTreeList_FocusedNodeChanged then
                // jumps to the stored row. For example, pressing Down from group A's last element
                // onto group B's header lands on B's first element.
                e.CanFocus = true;
                this._focusedNode = treeListNode;
            }
        }

        /// <summary>
        /// Second half of the group skip: once focus has settled, it is moved to the saved element
        /// row, and the field is cleared so that later focus changes pass through unchanged.
        /// </summary>
        protected void TaskTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            TreeList treeList = (TreeList)sender;
            if (treeList.OptionsView.ShowCheckBoxes)
                return;

            if (this._focusedNode == null)
                return;

            treeList.SetFocusedNode(this._focusedNode);
            this._focusedNode = null;
        }

        /// <summary>
        /// Walks forward through the visible rows and returns the first row whose record is an
        /// element. It returns null at the end of the list or at a row with no ElementTreeListNode
        /// record. For example, from rows Group, Group, Element it returns the third row.
        /// </summary>
        protected TreeListNode GetNextVisibleElementNode(TreeListNode node)
        {
            while (node.NextVisibleNode != null)
            {
                ElementTreeListNode elementTreeListNode = node.TreeList.GetRow(node.NextVisibleNode.Id) as ElementTreeListNode;
                if (elementTreeListNode == null)
                {
                    return null;
                }
                if (elementTreeListNode.Type == GroupNodeType.Element)
                {
                    return node.NextVisibleNode;
                }
                node = node.NextVisibleNode;
            }
            return null;
        }

        /// <summary>
        /// Same walk as GetNextVisibleElementNode, but upward through PrevVisibleNode.
        /// </summary>
        protected TreeListNode GetPrevVisibleElementNode(TreeListNode node)
        {
            while (node.PrevVisibleNode != null)
            {
                ElementTreeListNode elementTreeListNode = node.TreeList.GetRow(node.PrevVisibleNode.Id) as ElementTreeListNode;
                if (elementTreeListNode == null)
                {
                    return null;
                }
                if (elementTreeListNode.Type == GroupNodeType.Element)
                {
                    return node.PrevVisibleNode;
                }
                node = node.PrevVisibleNode;
            }
            return null;
        }

        /// <summary>
        /// The item value is the FDayOfWeek flag set in InitializeComponent; Saturday and Sunday
        /// are painted red and other days keep the default color.
        /// </summary>
        private void DayOfWeekItem_DrawListBoxItem(object sender, ListBoxDrawItemEventArgs e)
        {
            FDayOfWeek dayOfWeek = (FDayOfWeek)e.Item;
            if (dayOfWeek != FDayOfWeek.Saturday && dayOfWeek != FDayOfWeek.Sunday)
            {
                return;
            }
            e.Appearance.ForeColor = Color.Red;
        }

        /// <summary>
        /// Sorts first by the node Type enum order so that the kinds stay together, then by
        /// NumCompare on the names. Both rows need ElementTreeListNode records, because neither
        /// record is checked for null.
        /// </summary>
        private void TreeList_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            TreeList treeList = (TreeList)sender;
            ElementTreeListNode elementTreeListNode = treeList.GetDataRecordByNode(e.Node1) as ElementTreeListNode;
            ElementTreeListNode elementTreeListNode2 = treeList.GetDataRecordByNode(e.Node2) as ElementTreeListNode;
            int result = elementTreeListNode.Type.CompareTo(elementTreeListNode2.Type);
            if (result == 0)
                result = GarraTix.Extenders.StringExtenders.NumCompare(elementTreeListNode.Name, elementTreeListNode2.Name);
            e.Result = result;
        }

        /// <summary>
        /// Nodes whose Visible flag is false cannot be expanded.
        /// </summary>
        private void TreeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            if (!e.Node.Visible)
            {
                e.CanExpand = false;
            }
        }

        /// <summary>
        /// Wired only to the device tree. A name of Truck with number 12 shows as "Truck (#12)",
        /// and a blank number leaves the name alone.
        /// </summary>
        private void TreeList_GetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
        {
            ElementTreeListNode elementTreeListNode = ((TreeList)sender).GetDataRecordByNode(e.Node) as ElementTreeListNode;
            if (elementTreeListNode == null)
            {
                return;
            }

            string text = elementTreeListNode.Name;

            if (!string.IsNullOrWhiteSpace(elementTreeListNode.Number))
            {
                text += " (#" + elementTreeListNode.Number + ")";
            }

            e.Value = text;
        }

        /// <summary>
        /// When type images are off, the icons are attached only while the list is open;
        /// TypeImageComboBox_QueryCloseUp removes them, so the closed editor shows text only.
        /// </summary>
        private void TypeImageComboBox_QueryPopUp(object sender, CancelEventArgs e)
        {
            ((ImageComboBoxEdit)sender).Properties.SmallImages = this._typeImageCollection;
        }

        private void TypeImageComboBox_QueryCloseUp(object sender, CancelEventArgs e)
        {
            ((ImageComboBoxEdit)sender).Properties.SmallImages = null;
        }

        /// <summary>
        /// The first key typed into a closed memo cell opens the popup, brings the editor's window
        /// forward and replays the same key with SendKeys so it lands in the popup text. Characters
        /// that SendKeys treats as commands are wrapped in braces to be sent literally, so "+"
        /// becomes "{+}". Setting Handled keeps the key out of the closed editor.
        /// </summary>
        private void MemoExEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            MemoExEdit memoExEdit = sender as MemoExEdit;
            if (memoExEdit == null)
                return;

            if (memoExEdit.IsPopupOpen)
                return;

            memoExEdit.ShowPopup();
            SetForegroundWindow(memoExEdit.Handle);
            char keyChar = e.KeyChar;
            string keys = keyChar.ToString(CultureInfo.InvariantCulture);
            if ("+^%~(){}[]".IndexOf(keyChar) >= 0)
                keys = "{" + keys + "}";
            SendKeys.SendWait(keys);
            e.Handled = true;
        }

        /// <summary>
        /// Space presses the editor's first button, so the shared ButtonClick callback runs as if
        /// the glyph had been clicked.
        /// </summary>
        private void ButtonEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            ButtonEdit buttonEdit = sender as ButtonEdit;
            if (buttonEdit == null || e.KeyChar != ' ')
                return;

            buttonEdit.PerformClick(buttonEdit.Properties.Buttons[0]);
            e.Handled = true;
        }

        /// <summary>
        /// Space is the keyboard route to the first button of the read-only editor, whose text
        /// cannot be typed into.
        /// </summary>
        private void ReadOnlyButtonEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            ButtonEdit buttonEdit = sender as ButtonEdit;
            if (buttonEdit == null || e.KeyChar != ' ')
                return;

            buttonEdit.PerformClick(buttonEdit.Properties.Buttons[0]);
            e.Handled = true;
        }

        /// <summary>
        /// Space opens the color popup unless it is already open; other keys are left to the
        /// editor.
        /// </summary>
        private void ColorPickEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            ColorPickEdit colorPickEdit = sender as ColorPickEdit;
            if (colorPickEdit == null || colorPickEdit.IsPopupOpen || e.KeyChar != ' ')
                return;

            colorPickEdit.ShowPopup();
            e.Handled = true;
        }

        /// <summary>
        /// Loads the full node tree for one element kind, starting from the Guid.Empty root.
        /// </summary>
        private void LoadElementNodes(ElementType elementType, List<ElementTreeListNode> nodes, RepositoryItemTreeListLookUpEdit repositoryItem)
        {
            GroupOrElementInfo[] array = this._shell.GetElementNodes(elementType, Guid.Empty, false);
            this.FillElementNodes(elementType, nodes, repositoryItem, array);
        }

        /// <summary>
        /// Same fill as LoadElementNodes, but the nodes come from the task info array of one
        /// device.
        /// </summary>
        private void LoadDeviceTaskNodes(ElementType elementType, List<ElementTreeListNode> nodes, RepositoryItemTreeListLookUpEdit repositoryItem, Guid deviceGuid)
        {
            GroupOrElementInfo[] array = this._shell.GetDevPrmsTaskInfoArray(deviceGuid);
            this.FillElementNodes(elementType, nodes, repositoryItem, array);
        }

        /// <summary>
        /// Hooks focus and enabled checks on the popup tree, sets the module's first image list as
        /// node icons and rebuilds the node list when infos is non-null. When infos is null, the
        /// existing list is kept and bound again.
        /// </summary>
        private void FillElementNodes(ElementType elementType, List<ElementTreeListNode> nodes, RepositoryItemTreeListLookUpEdit repositoryItem, GroupOrElementInfo[] infos)
        {
            if (this._shell == null)
                return;

            repositoryItem.TreeList.BeforeFocusNode += this.TreeList_BeforeFocusNode;
            DisableRowTreeList disableRowTreeList = repositoryItem.TreeList as DisableRowTreeList;
            if (disableRowTreeList != null)
            {
                // DisableFocus together with CheckNodeEnabled lets the owner decide per row; the
                // event is forwarded through OnCheckNodeEnabled.
                disableRowTreeList.DisableFocus = true;
                disableRowTreeList.CheckNodeEnabled += this.TreeList_CheckNodeEnabled;
            }

            var moduleImages = this._shell.GetModuleImages(elementType)[0];
            repositoryItem.TreeList.SelectImageList = GarraTix.UI.Extenders.GraphicsExtenders.ToDEImageCollection(moduleImages);
            if (infos != null)
            {
                nodes.Clear();
                // The ID counter starts at 1, and GetFullPath treats a ParentID of 0 as the top of
                // the tree.
                int id = 1;
                nodes.AddRange(ElementTreeListNodeExtenders.CreateList(infos, false, false, ref id, null, null, null, null, null, true, null));
            }

            if (elementType == ElementType.Device)
            {
                // Only device nodes get their names and numbers filled from module settings,
                // element properties and serial numbers; the number is what displays show after
                // "#".
                ElementTreeListNodeExtenders.SetNamesAndNumbers(nodes, ElementType.Device, new GetModuleSettings(this._shell.GetMySettings), new GetElementProps(this._shell.PropertiesRegistry.GetProps), new GetSerialNo(this._shell.GetSerialNumber), null);
            }

            // Binds the same list object every time, so the node fields stay the live data source.
            repositoryItem.DataSource = nodes;
        }

        /// <summary>
        /// Maps a value to an editor in Items by the text of RepositoryItemName, so each enum name
        /// must match an editor's Name set in InitializeComponent. A PropertyTable value overrides
        /// the type: its current and last values are first turned into display text, and it always
        /// gets the read-only editor. PropType.None returns null, and unlisted types look up
        /// RepositoryItemName.None.
        /// </summary>
        public RepositoryItem GetRepositoryItem(PropType type, object value)
        {
            RepositoryItemName name;
            PropertyTable propertyTable = value as PropertyTable;
            if (propertyTable != null)
            {
                propertyTable.CurrValue = GetName(propertyTable.type, propertyTable.GetCurrentValue());
                propertyTable.LastValue = GetName(propertyTable.type, propertyTable.GetLastValue());
                name = RepositoryItemName.rpei_string_ro;
            }
            else
            {
                switch (type)
                {
                    case PropType.String:
                    case PropType.Text:
                        name = RepositoryItemName.rpei_edit;
                        break;
                    case PropType.Int32:
                    case PropType.Int64:
                    case PropType.UInt32:
                        name = RepositoryItemName.rpei_int32;
                        break;
                    case PropType.DateTime:
                        name = RepositoryItemName.rpei_datetime;
                        break;
                    case PropType.Time:
                        name = RepositoryItemName.rpei_TimeSpan;
                        break;
                    case PropType.Memo:
                        name = RepositoryItemName.rpei_memoString;
                        break;
                    case PropType.ARGB:
                        name = RepositoryItemName.rpei_ARGB;
                        break;
                    case PropType.Table:
                        // With table buttons on, Table values get the read-only editor carrying
                        // that button; otherwise they get the plain button editor.
                        name = this._createTableButton ? RepositoryItemName.rpei_string_ro : RepositoryItemName.rpei_button;
                        break;
                    case PropType.Boolean:
                        // true gives rpei_boolean, while null or false gives rpei_string_w_range.
                        name = value != null && !value.Equals(false) ? RepositoryItemName.rpei_boolean : RepositoryItemName.rpei_string_w_range;
                        break;
                    case PropType.ElementGeofence:
                        name = RepositoryItemName.rpei_ElementGeofence;
                        break;
                    case PropType.ElementDriver:
                        name = RepositoryItemName.rpei_ElementDriver;
                        break;
                    case PropType.ElementImplement:
                        name = RepositoryItemName.rpei_ElementImplement;
                        break;
                    case PropType.ElementTask:
                        name = RepositoryItemName.rpei_ElementTask;
                        break;
                    case PropType.ElementDevice:
                        name = RepositoryItemName.rpei_ElementDevice;
                        break;
                    case PropType.File:
                    case PropType.Image:
                    case PropType.Media:
                        name = RepositoryItemName.rpei_field_value_media;
                        break;
                    case PropType.DayOfWeek:
                        name = RepositoryItemName.rpei_dayofweek;
                        break;
                    case PropType.None:
                        return null;
                    default:
                        name = RepositoryItemName.None;
                        break;
                }
            }
            return Items[name.ToString()];
        }

        /// <summary>
        /// Clears the find filter when the popup closes, so the next opening starts from the whole
        /// tree.
        /// </summary>
        protected virtual void repositoryItemTreeListLookUpEdit_CloseUp(object sender, CloseUpEventArgs e)
        {
            ((TreeListLookUpEdit)sender).Properties.TreeList.FindFilterText = string.Empty;
        }

        /// <summary>
        /// Typed text arrives as a string and becomes the tree's find filter; GUID values from a
        /// selection pass through untouched.
        /// </summary>
        private void TreeListLookUpEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (e.NewValue is string)
            {
                TreeList treeList = ((TreeListLookUpEdit)sender).Properties.TreeList;
                treeList.FindFilterText = e.NewValue as string ?? string.Empty;
            }
        }

        /// <summary>
        /// Sets the popup to the editor's width, then resets the tree so that everything is
        /// collapsed and unchecked and only the first root is expanded. An empty tree stops after
        /// the reset.
        /// </summary>
        private void TreeListLookUpEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            TreeListLookUpEdit treeListLookUpEdit = (TreeListLookUpEdit)sender;
            treeListLookUpEdit.Properties.PopupFormMinSize = new Size(treeListLookUpEdit.Width, treeListLookUpEdit.Properties.PopupFormMinSize.Height);
            treeListLookUpEdit.Properties.PopupFormWidth = treeListLookUpEdit.Width;
            TreeList treeList = treeListLookUpEdit.Properties.TreeList;
            treeList.CollapseAll();
            treeList.UncheckAll();
            TreeListNode firstNode = treeList.Nodes.FirstNode;
            if (firstNode == null)
                return;

            firstNode.Expand();
        }

        /// <summary>
        /// Makes the memo popup exactly as wide as the cell editor.
        /// </summary>
        private void MemoExEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            MemoExEdit memoExEdit = (MemoExEdit)sender;
            memoExEdit.Properties.PopupFormWidth = memoExEdit.Width;
        }

        /// <summary>
        /// Builds text only when CurrValue is null: the entry count in brackets, then LastValue,
        /// then a fixed suffix. A non-null CurrValue keeps the default text.
        /// </summary>
        private void PropertyTable_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            PropertyTable propertyTable = e.Value as PropertyTable;
            if (propertyTable == null)
            {
                return;
            }

            if (propertyTable.CurrValue != null)
            {
                return;
            }

            e.DisplayText = " элементов: [" + propertyTable.Entries.Length + "] " + propertyTable.LastValue + ResourceStrings.DecryptString("", 60256);
        }

        /// <summary>
        /// Turns a stored value into display text by type, and null gives an empty string. Element
        /// GUIDs become slash paths through the loaded node list, giving null if the GUID is empty
        /// or unknown. Dates and times use fixed formats, and booleans use the shared true and
        /// false strings, with null read as false. The casts assume the value matches the type.
        /// </summary>
        protected virtual string GetName(PropType type, object value)
        {
            if (value == null)
                return string.Empty;

            switch (type)
            {
                case PropType.ElementDevice:
                    return GetFullPath(_devicesTreeViewNodes, GetNodeByGuid((Guid)value, _devicesTreeViewNodes));
                case PropType.ElementGeofence:
                    return GetFullPath(_geoFencesTreeViewNodes, GetNodeByGuid((Guid)value, _geoFencesTreeViewNodes));
                case PropType.ElementDriver:
                    return GetFullPath(_driversTreeViewNodes, GetNodeByGuid((Guid)value, _driversTreeViewNodes));
                case PropType.ElementImplement:
                    return GetFullPath(_implementTreeViewNodes, GetNodeByGuid((Guid)value, _implementTreeViewNodes));
                case PropType.ElementTask:
                    return GetFullPath(_taskTreeViewNodes, GetNodeByGuid((Guid)value, _taskTreeViewNodes));
                case PropType.Time:
                    return ((DateTime)value).ToString(ResourceStrings.DecryptString("", 60687));
                case PropType.DateTime:
                    return ((DateTime)value).ToString(ResourceStrings.DecryptString("", 61977));
                case PropType.ARGB:
                    Color color = Color.FromArgb((int)value);
                    string separator = ResourceStrings.DecryptString("", 62762);
                    // For example, 0xFF102030 gives R 16, G 32 and B 48, joined by the separator
                    // string.
                    return $"{color.R}{separator}{color.G}{separator}{color.B}";
                case PropType.Boolean:
                    bool? flag = value as bool?;
                    return flag.GetValueOrDefault() ? GlobalSettings.CommonFields.str_true : GlobalSettings.CommonFields.str_false;
                case PropType.DayOfWeek:
                    return getAbbreviatedDayNames((int)value);
                default:
                    return value.ToString();
            }
        }

        /// <summary>
        /// Zero returns a fixed string. Otherwise, for i from 0 to 6 it tests bit (i + first
        /// weekday) mod 7 and joins the matching short names with ", " in the locale's week order.
        /// For example, with Monday first (1) and flags 65 (bits 0 and 6), i = 5 gives Saturday and
        /// i = 6 gives Sunday, so Saturday comes before Sunday.
        /// </summary>
        protected string getAbbreviatedDayNames(int fDayOfWeek)
        {
            if (fDayOfWeek == 0)
            {
                return ResourceStrings.DecryptString("", 59961);
            }

            return string.Join(", ", from i in Enumerable.Range(0, 7)
                                     where ((fDayOfWeek >> (i + this._firstDayOfWeek) % 7) & 1) == 1
                                     select this._dayNames[(i + this._firstDayOfWeek) % 7]);
        }

        /// <summary>
        /// Only bool values get the shared true and false strings; other values keep their default
        /// text.
        /// </summary>
        private void Boolean_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            object value = e.Value;
            if (!(value is bool))
            {
                return;
            }

            bool flag = (bool)value;
            e.DisplayText = (flag ? GlobalSettings.CommonFields.str_true : GlobalSettings.CommonFields.str_false);
        }

        /// <summary>
        /// An empty GUID returns null at once; otherwise the result is the first node with that
        /// GUID, or null.
        /// </summary>
        protected static ElementTreeListNode GetNodeByGuid(Guid guid, IEnumerable<ElementTreeListNode> nodes)
        {
            if (guid == Guid.Empty)
                return null;

            return nodes.FirstOrDefault(node => node.GUID == guid);
        }

        /// <summary>
        /// Climbs ParentID links and leaves the top node's own name out. For Root (ID 1, parent 0),
        /// Fleet (ID 2, parent 1) and Truck (ID 3, parent 2), it starts with "Truck", adds Fleet
        /// because Fleet's parent is 1, then stops at Root, giving "Fleet / Truck". Every non-zero
        /// ParentID must exist in nodes, because First throws otherwise.
        /// </summary>
        private static string GetFullPath(IList<ElementTreeListNode> nodes, ElementTreeListNode node)
        {
            if (node == null)
            {
                return null;
            }

            string text = node.Name;
            while (node.ParentID != 0)
            {
                node = nodes.First(parent => parent.ID == node.ParentID);
                if (node.ParentID != 0)
                    text = node.Name + " / " + text;
            }
            return text;
        }

        /// <summary>
        /// File and media cells show the name stored in the binary data instead of the object's
        /// default text.
        /// </summary>
        internal void DisplayBinaryName(object sender, CustomDisplayTextEventArgs e)
        {
            if (!(e.Value is RegistryPropertyBinaryData registryPropertyBinaryData))
            {
                return;
            }

            e.DisplayText = registryPropertyBinaryData.name;
        }

        /// <summary>
        /// Leaves the text alone while the user is typing a search. The sender can be an open
        /// editor or the repository item itself. In check-box mode it joins all checked paths.
        /// Otherwise it shows the path of a single GUID, or of the first GUID in a list, followed
        /// by "(#number)" when a number is set.
        /// </summary>
        internal void DisplayTreeListText(object sender, CustomDisplayTextEventArgs e)
        {
            TreeListLookUpEdit treeListLookUpEdit = sender as TreeListLookUpEdit;

            RepositoryItemTreeListLookUpEdit repositoryItemTreeListLookUpEdit = null;
            if (treeListLookUpEdit != null)
            {
                if (!string.IsNullOrEmpty(treeListLookUpEdit.AutoSearchText))
                    return;

                repositoryItemTreeListLookUpEdit = treeListLookUpEdit.Properties;
            }
            else
            {
                repositoryItemTreeListLookUpEdit = (sender as RepositoryItemTreeListLookUpEdit);
            }

            if (repositoryItemTreeListLookUpEdit == null)
                return;

            List<ElementTreeListNode> dataSource = repositoryItemTreeListLookUpEdit.DataSource as List<ElementTreeListNode>;
            if (dataSource == null)
                return;

            if (repositoryItemTreeListLookUpEdit.TreeList.OptionsView.ShowCheckBoxes)
            {
                e.DisplayText = this.GetCheckedDisplayValue(e.Value as List<Guid>, dataSource);
                return;
            }

            ElementTreeListNode elementTreeListNode;
            if (e.Value is Guid guid)
            {
                elementTreeListNode = GetNodeByGuid(guid, dataSource);
            }
            else
            {
                List<Guid> guids = e.Value as List<Guid>;
                if (guids == null || !guids.Any())
                    return;

                elementTreeListNode = GetNodeByGuid(guids.First(), dataSource);
            }

            if (elementTreeListNode == null)
                return;

            e.DisplayText = GetFullPath(dataSource, elementTreeListNode);
            if (!string.IsNullOrWhiteSpace(elementTreeListNode.Number))
                e.DisplayText = e.DisplayText + " (#" + elementTreeListNode.Number + ")";
        }

        /// <summary>
        /// GUIDs missing from the data source are skipped, a null list gives an empty string, and
        /// found paths are joined with a separator string.
        /// </summary>
        protected string GetCheckedDisplayValue(List<Guid> guids, List<ElementTreeListNode> dataSource)
        {
            string text = string.Empty;
            if (guids != null)
            {
                foreach (Guid guid in guids)
                {
                    ElementTreeListNode elementTreeListNode = dataSource.FirstOrDefault(node => node.GUID == guid);
                    if (elementTreeListNode == null)
                        continue;

                    if (!string.IsNullOrEmpty(text))
                        text += ResourceStrings.DecryptString("", 57805);

                    text += GetFullPath(dataSource, elementTreeListNode);
                }
            }

            return text;
        }

        /// <summary>
        /// Returns the GUIDs of the checked nodes, with a fully checked branch reported as its
        /// parent only.
        /// </summary>
        internal static List<Guid> GetCheckedGuids(TreeList treeList)
        {
            List<ElementTreeListNode> checkedNodes = GetCheckedNodes(treeList, null);
            return checkedNodes.Select(node => node.GUID).ToList();
        }

        /// <summary>
        /// With no parent given, only the first root is searched, and a checked root is returned
        /// alone. For each child, a fully checked parent is added without descending, an
        /// indeterminate parent is searched recursively and a checked leaf is added. For example,
        /// group A checked with three children returns A only.
        /// </summary>
        private static List<ElementTreeListNode> GetCheckedNodes(TreeList treeList, TreeListNode parentNode = null)
        {
            if (parentNode == null)
            {
                parentNode = treeList.Nodes.FirstNode;
                if (parentNode == null)
                    return new List<ElementTreeListNode>();

                if (parentNode.Checked)
                {
                    ElementTreeListNode rootNode = treeList.GetDataRecordByNode(parentNode) as ElementTreeListNode;
                    return new List<ElementTreeListNode> { rootNode };
                }
            }

            List<ElementTreeListNode> checkedNodes = new List<ElementTreeListNode>();
            foreach (TreeListNode node in parentNode.Nodes)
            {
                ElementTreeListNode elementTreeListNode = treeList.GetDataRecordByNode(node) as ElementTreeListNode;
                if (elementTreeListNode == null)
                    continue;

                if (node.Nodes.Count > 0)
                {
                    CheckState checkState = node.CheckState;
                    if (checkState == CheckState.Checked)
                        checkedNodes.Add(elementTreeListNode);
                    else if (checkState == CheckState.Indeterminate)
                        checkedNodes.AddRange(GetCheckedNodes(treeList, node));
                }
                else if (node.Checked)
                {
                    checkedNodes.Add(elementTreeListNode);
                }
            }
            return checkedNodes;
        }

        /// <summary>
        /// Expands the first root. Then, unless the user is typing, it focuses and scrolls to the
        /// node of the current GUID value. The DataSource cast assumes a node list.
        /// </summary>
        protected virtual void repositoryItemTreeListLookUpEdit_Popup(object sender, EventArgs e)
        {
            TreeListLookUpEdit treeListLookUpEdit = (TreeListLookUpEdit)sender;
            TreeListNode firstNode = treeListLookUpEdit.Properties.TreeList.Nodes.FirstNode;
            if (firstNode != null)
            {
                firstNode.Expand();
            }

            if (!string.IsNullOrEmpty(treeListLookUpEdit.AutoSearchText))
            {
                return;
            }

            object value = treeListLookUpEdit.EditValue;
            if (!(value is Guid guid))
            {
                return;
            }

            ElementTreeListNode elementTreeListNode = GetNodeByGuid(guid, (IEnumerable<ElementTreeListNode>)treeListLookUpEdit.Properties.DataSource);
            if (elementTreeListNode == null)
            {
                return;
            }

            treeListLookUpEdit.Properties.TreeList.SetFocusedNode(treeListLookUpEdit.Properties.TreeList.FindNodeByKeyID(elementTreeListNode.ID));
            treeListLookUpEdit.Properties.TreeList.MakeNodeVisible(treeListLookUpEdit.Properties.TreeList.FocusedNode);
        }

        private void DeviceTreeList_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            this.DrawNodeImage(sender, e, ElementType.Device);
        }

        private void GeofenceTreeList_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            this.DrawNodeImage(sender, e, ElementType.Geofence);
        }

        private void DriverTreeList_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            this.DrawNodeImage(sender, e, ElementType.Driver);
        }

        private void ImplementTreeList_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            this.DrawNodeImage(sender, e, ElementType.Implement);
        }

        private void TaskTreeList_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            this.DrawNodeImage(sender, e, ElementType.Task);
        }

        /// <summary>
        /// Group rows keep the default drawing, and for other rows Handled suppresses it. The tint
        /// comes from the node's hue through a color matrix, and the icon index comes from the
        /// node's image properties.
        /// </summary>
        private void DrawNodeImage(object sender, CustomDrawNodeImagesEventArgs e, ElementType elementType)
        {
            TreeList treeList = (TreeList)sender;
            ElementTreeListNode dataRecordByNode = treeList.GetDataRecordByNode(e.Node) as ElementTreeListNode;
            if (dataRecordByNode == null || dataRecordByNode.Type == GroupNodeType.Group)
            {
                return;
            }
            e.Handled = true;
            MainImageProps imageProps = this._shell.GetImageProps(elementType, dataRecordByNode.GUID);
            ImageCollection imageCollection = (ImageCollection)treeList.SelectImageList;
            if (imageCollection == null)
            {
                return;
            }
            Image image = imageCollection.Images[imageProps.image];
            Color color = Color.FromArgb(imageProps.hue);
            GroupNodeType type = dataRecordByNode.Type;
            if (type == GroupNodeType.Service)
            {
                Image serviceImage = imageCollection.Images["conf/part_Services.png"];
                // The lock serializes use of the shared service image object while it is drawn.
                lock (serviceImage)
                {
                    e.Graphics.DrawImage(serviceImage, e.SelectImageLocation);
                }
                if (image == null)
                {
                    return;
                }
                // Service icons are inset by a scale of width / 32. A 32-pixel icon is offset by 3
                // and 5 and drawn 26 by 26, and a 16-pixel icon uses a scale of 0.5 and is drawn
                // 13 by 13.
                float scale = image.Width / 32f;
                this._imageAttributes.SetColorMatrix(GarraTix.Extenders.ColorExtenders.getColorMatrix(color));
                e.Graphics.DrawImage(image, new Rectangle((int)(e.SelectImageLocation.X + 3f * scale), (int)(e.SelectImageLocation.Y + 5f * scale), (int)(image.Width - 6f * scale), (int)(image.Height - 6f * scale)), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, this._imageAttributes);
            }
            else if (type == GroupNodeType.Element)
            {
                if (image == null)
                {
                    return;
                }
                this._imageAttributes.SetColorMatrix(GarraTix.Extenders.ColorExtenders.getColorMatrix(color));
                e.Graphics.DrawImage(image, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, this._imageAttributes);
            }
        }

        /// <summary>
        /// The icons come back in PropType order, so callers can index them the same way the type
        /// combo does.
        /// </summary>
        public Image[] GetTypeImages()
        {
            return this._typeImageCollection.Images.ToArray();
        }

        private void TreeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
        }

        protected virtual void OnBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            BeforeFocusNodeEventHandler beforeFocusNode = this.BeforeFocusNode;
            if (beforeFocusNode == null)
            {
                return;
            }

            beforeFocusNode(sender, e);
        }

        /// <summary>
        /// Forwards enabled queries from the popup trees. With no subscriber, the args stay as the
        /// tree set them.
        /// </summary>
        private void TreeList_CheckNodeEnabled(object sender, NodeEnabledEventArgs e)
        {
            this.OnCheckNodeEnabled(sender, e);
        }

        protected virtual void OnCheckNodeEnabled(object sender, NodeEnabledEventArgs e)
        {
            EventHandler<NodeEnabledEventArgs> checkNodeEnabled = this.CheckNodeEnabled;
            if (checkNodeEnabled == null)
            {
                return;
            }

            checkNodeEnabled(sender, e);
        }

        /// <summary>
        /// Filters the type combo items and is called only when _types is non-null, since Contains
        /// on null would throw.
        /// </summary>
        private bool IsAllowedType(LookUpEditItem item)
        {
            return this._types.Contains((PropType)item.Value);
        }
    }
}
