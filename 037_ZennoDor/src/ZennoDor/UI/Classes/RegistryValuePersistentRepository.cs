/*
 * Supplies the DevExpress in-place editors for typed property values and picks one per cell. The
 * constructor captures its options and the locale's day names, builds every repository item in
 * InitializeComponent, then fills the device, geofence, driver, implement and task lookup trees
 * from the shell provider for each requested type. GetRepositoryItem maps a PropType and value to
 * an editor through that editor's Name string. The display-text handlers and GetName turn stored
 * GUIDs, colours, dates, flags and day masks back into text, using the same node lists that back
 * the lookups. Task-tree focus handling passes _focusedNode from its BeforeFocusNode handler to
 * its FocusedNodeChanged handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using ZennoDor.UI.Controls;
using ZennoDor.UI.Modules.ElementSelector;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.Modules.DeviceDataHandler;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using GarraTix.UI.Extenders;
using DryIoc;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ImageCollection = DevExpress.Utils.ImageCollection;

namespace ZennoDor.UI.Classes;

public partial class RegistryValuePersistentRepository: PersistentRepository
{
    /// <summary>
    /// Source of element nodes, module images and per-element image index and hue for the lookup
    /// trees.
    /// </summary>
    private readonly GarraTix.UI.IZennoDor _shellProvider;

    private readonly UserLookAndFeel _userLookAndFeel;
    /// <summary>
    /// Null means no filtering: every type is listed in the type combo and all five lookup trees
    /// are filled.
    /// </summary>
    private readonly PropType[] _availableTypes;

    /// <summary>
    /// Read inside InitializeComponent, so the constructor must assign them before calling it.
    /// </summary>
    private readonly bool _createTableButton, _createDeleteButton, _showTypeImages;
    /// <summary>
    /// Indexed by DayOfWeek value, where 0 is Sunday, as CultureInfo stores them.
    /// </summary>
    private readonly string[] _shortestDayNames;
    /// <summary>
    /// DayOfWeek value of the culture's first day, for example 1 when weeks start on Monday; the
    /// day-of-week editor and text begin their rotation here.
    /// </summary>
    private readonly int _firstDayOfWeek;

    /// <summary>
    /// One instance shared by every node image draw; its colour matrix is reset just before each
    /// DrawImage call.
    /// </summary>
    private readonly ImageAttributes imageAttributes = new();

    /// <summary>
    /// Set when BeforeFocusNode skips a group row, then applied and cleared by the next
    /// FocusedNodeChanged.
    /// </summary>
    protected TreeListNode? _focusedNode;

    #region Repository Items

    /// <summary>
    /// Type icons; each type combo item uses its PropType integer as the image index, so the order
    /// of the Add calls must follow the enum values.
    /// </summary>
    private ImageCollection? _images;
    private RepositoryItemImageComboBox? _itemComboBoxProperties;

    /// <summary>
    /// Never null after construction: the constructor substitutes a no-op. Most editors'
    /// ButtonClick is routed here.
    /// </summary>
    private readonly Action<object, ButtonPressedEventArgs> _valueColumnButtonClick;

    private RepositoryItemSpinEdit? itemIntProperties;
    private RepositoryItemDateEdit? itemDateTimeProperties;
    private RepositoryItemButtonEdit? itemButtonEditProperties;
    private RepositoryItemCheckedComboBoxEdit? itemCheckedComboBoxEdt;
    private RepositoryItemButtonEdit? itemTextEditBtn;
    private RepositoryItemTimeEdit? itemTimeEditProperties;
    private RepositoryItemColorPickEdit? itemColorPickEdit;
    private RepositoryItemButtonEdit? itemREditBtn;
    private RepositoryItemButtonEdit? itemBinaryPropsProperties;
    private RepositoryItemMemoExEdit? itemMemoExEdit;
    private RepositoryItemButtonEdit? itemCheckEditProperties;
    private RepositoryItemButtonEdit? repositoryItemMemoEditBtn;
    private RepositoryItemButtonEdit? itemRlueBtn;

    /// <summary>
    /// Each lookup item is bound in InitializeComponent to its own DisableRowTreeList and, once
    /// filled, to the matching node list below.
    /// </summary>
    protected RepositoryItemTreeListLookUpEdit? DeviceRepositoryItem, GeofenceRepositoryItem,
        DriverRepositoryItem, ImplementRepositoryItem, TaskRepositoryItem;

    /// <summary>
    /// Data sources of the lookup editors; GetName resolves GUIDs against these same lists, so they
    /// must stay filled for names to resolve.
    /// </summary>
    protected readonly List<ElementTreeListNode> _devicesTreeViewNodes = [];
    protected readonly List<ElementTreeListNode> _geoFencesTreeViewNodes = [];
    protected readonly List<ElementTreeListNode> _driversTreeViewNodes = [];
    protected readonly List<ElementTreeListNode> _implementTreeViewNodes = [];
    protected readonly List<ElementTreeListNode> _taskTreeViewNodes = [];

    private DisableRowTreeList? DeviceTreeList, GeofenceTreeList, DriverTreeList, ImplementTreeList, TaskTreeList;

    /// <summary>
    /// The single column instance is added to all five tree lists; it binds Name and relies on
    /// CompareNodeValues for its custom ascending sort.
    /// </summary>
    private TreeListColumn? TreeListColumnD;

    /// <summary>
    /// Shared button instances added to many editors, and only when the matching constructor flag
    /// is set.
    /// </summary>
    private EditorButton? EditButton;
    private EditorButton? ClearButton;
    #endregion

    /// <summary>
    /// Re-raised through OnBeforeFocusNode for outside subscribers.
    /// </summary>
    public event BeforeFocusNodeEventHandler? BeforeFocusNode;
    /// <summary>
    /// Raised for rows of the lookup trees through TaskTreeList_CheckNodeEnabled, so a consumer can
    /// decide which rows are enabled.
    /// </summary>
    public event EventHandler<NodeEnabledEventArgs>? CheckNodeEnabled;

    [Obsolete("Use constructor with parameters", true)]
    public RegistryValuePersistentRepository()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Order matters here: options and day names are stored first, InitializeComponent builds the
    /// editors that read them, and only then are the lookup trees filled through the shell
    /// provider.
    /// </summary>
    public RegistryValuePersistentRepository(
        GarraTix.UI.IZennoDor shellProvider, UserLookAndFeel lookAndFeel, PropType[] types,
        bool blockTaskGroup, Action<object, ButtonPressedEventArgs>? valueColumnButtonClick,
        bool createTableButton = false, bool createDeleteButton = false, bool showTypeImages = true)
    {
        _userLookAndFeel = lookAndFeel;
        _availableTypes = types;
        // Lets InitializeComponent subscribe ButtonClick unconditionally without a null check.
        _valueColumnButtonClick = valueColumnButtonClick ?? ((sender, e) => { });

        _createTableButton = createTableButton;
        _createDeleteButton = createDeleteButton;
        _showTypeImages = showTypeImages;

        // The culture comes from the ILocale resolved from the global DryIoc container in its
        // current scope, not from the thread culture.
        var ci = DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)).Locale.getCultureInfoByTwoLetter();

        _shortestDayNames = ci.DateTimeFormat.ShortestDayNames;
        _firstDayOfWeek = (int)ci.DateTimeFormat.FirstDayOfWeek;

        _shellProvider = shellProvider;

        // Must come after the flags and day names above, since the editors it builds read them.
        InitializeComponent();

        // Only the task tree gets the group-skipping focus handlers.
        if (blockTaskGroup)
        {
            TaskTreeList.BeforeFocusNode += TaskTreeList_BeforeFocusNode;
            TaskTreeList.FocusedNodeChanged += TaskTreeList_FocusedNodeChanged;
        }

        // Each tree is filled only if its type is allowed; a null type list fills all five.
        if (types == null || types.Contains(PropType.AGDevice))
        {
            addDevicesToResult(ElementType.Unit, _devicesTreeViewNodes, DeviceRepositoryItem);
        }

        if (types == null || types.Contains(PropType.AGGeoFn))
        {
            addDevicesToResult(ElementType.Geofence, _geoFencesTreeViewNodes, GeofenceRepositoryItem);
        }

        if (types == null || types.Contains(PropType.AGDriver))
        {
            addDevicesToResult(ElementType.Driver, _driversTreeViewNodes, DriverRepositoryItem);
        }

        if (types == null || types.Contains(PropType.AGImpl))
        {
            addDevicesToResult(ElementType.Implement, _implementTreeViewNodes, ImplementRepositoryItem);
        }

        if (types == null || types.Contains(PropType.Task))
        {
            addDevicesToResult(ElementType.Task, _taskTreeViewNodes, TaskRepositoryItem);
        }
    }

    /// <summary>
    /// Creates every repository item, wraps configuration in BeginInit and EndInit, registers the
    /// items in Items under the names GetRepositoryItem looks up, and attaches the handlers defined
    /// below.
    /// </summary>
    protected virtual void InitializeComponent()
    {
        this._images = new DevExpress.Utils.ImageCollection();
        this._itemComboBoxProperties = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
        this.itemREditBtn = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        this.itemIntProperties = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
        this.itemDateTimeProperties = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
        this.itemTimeEditProperties = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
        this.itemMemoExEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
        this.itemColorPickEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
        this.itemCheckEditProperties = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        this.itemBinaryPropsProperties = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        this.itemTextEditBtn = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        this.DeviceRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit();
        this.GeofenceRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit();
        this.DriverRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit();
        this.ImplementRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit();
        this.TaskRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit();
        this.DeviceTreeList = new ZennoDor.UI.Controls.DisableRowTreeList();
        this.GeofenceTreeList = new ZennoDor.UI.Controls.DisableRowTreeList();
        this.DriverTreeList = new ZennoDor.UI.Controls.DisableRowTreeList();
        this.ImplementTreeList = new ZennoDor.UI.Controls.DisableRowTreeList();
        this.TaskTreeList = new ZennoDor.UI.Controls.DisableRowTreeList();
        this.TreeListColumnD = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.repositoryItemMemoEditBtn = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        this.itemRlueBtn = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        this.itemButtonEditProperties = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        this.itemCheckedComboBoxEdt = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
        this.EditButton = new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis);
        this.ClearButton = new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete);
        ((System.ComponentModel.ISupportInitialize)(this._images)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._itemComboBoxProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemREditBtn)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemIntProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemDateTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemDateTimeProperties.CalendarTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemTimeEditProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemMemoExEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemColorPickEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemCheckEditProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemBinaryPropsProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemTextEditBtn)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.DeviceRepositoryItem)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.GeofenceRepositoryItem)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.DriverRepositoryItem)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ImplementRepositoryItem)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.TaskRepositoryItem)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.DeviceTreeList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.GeofenceTreeList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.DriverTreeList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ImplementTreeList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.TaskTreeList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditBtn)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemRlueBtn)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemButtonEditProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemCheckedComboBoxEdt)).BeginInit();
        //
        // EditButton
        //
        if (_createTableButton)
            this.EditButton.ToolTip = GlobalSettings.CommonFields.StrPropertyTableToolTip;
        //
        // ClearButton
        //
        if (_createDeleteButton)
            this.ClearButton.ToolTip = GlobalSettings.CommonFields.StrPropertyTableToolTip;
        //
        // RegistryValuePersistentRepository
        //
        this.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
        {
            this._itemComboBoxProperties,
            this.itemREditBtn,
            this.itemIntProperties,
            this.itemDateTimeProperties,
            this.itemTimeEditProperties,
            this.itemMemoExEdit,
            this.itemColorPickEdit,
            this.itemCheckEditProperties,
            this.itemBinaryPropsProperties,
            this.itemTextEditBtn,
            this.DeviceRepositoryItem,
            this.GeofenceRepositoryItem,
            this.DriverRepositoryItem,
            this.ImplementRepositoryItem,
            this.TaskRepositoryItem,
            this.repositoryItemMemoEditBtn,
            this.itemRlueBtn,
            this.itemButtonEditProperties,
            this.itemCheckedComboBoxEdt
        });
        //
        // _images
        //
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xkl);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xkh);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xka);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xkm);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xko);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xkg);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xjy);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xjx);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xkk);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xki);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.wzr);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xkj);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xjz);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xkf);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.wzc);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xkd);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xkb);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xke);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xkn);
        this._images.Images.Add(global::ZennoDor.UI.Properties.Resources.xkn);
        //
        // _itemComboBoxProperties
        //
        this._itemComboBoxProperties.AutoHeight = false;
        this._itemComboBoxProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        this._itemComboBoxProperties.Name = "ItemComboBoxProperties";
        if (_showTypeImages)
        {
            this._itemComboBoxProperties.SmallImages = _images;
        }
        else
        {
            this._itemComboBoxProperties.QueryCloseUp += this.ItemComboBoxProperties_QueryCloseUp;
            this._itemComboBoxProperties.QueryPopUp += this.ItemComboBoxProperties_QueryPopUp;
        }
        if (_availableTypes is not null)
            this._itemComboBoxProperties.Items.AddRange(
                GlobalSettings.CommonFields.RepositoryTypeGridColumnItems.Where(filterEditTypes)
                .Select(e => new ImageComboBoxItem(e.Display, e.Value, (int)(PropType)e.Value)).ToArray());
        else
            this._itemComboBoxProperties.Items.AddRange(GlobalSettings.CommonFields.RepositoryTypeGridColumnItems
                .Select(e => new ImageComboBoxItem(e.Display, e.Value, (int)(PropType)e.Value)).ToArray());
        this._itemComboBoxProperties.DropDownRows = this._itemComboBoxProperties.Items.Count;
        //
        // itemREditBtn
        //
        this.itemREditBtn.AutoHeight = false;
        this.itemREditBtn.Name = "ItemRepositoryEditProperties";
        if (_createTableButton)
        {
            this.itemREditBtn.Buttons.Add(this.EditButton);
        }
        if (_createDeleteButton)
        {
            this.itemREditBtn.Buttons.Add(this.ClearButton);
        }
        this.itemREditBtn.ButtonClick += this._valueColumnButtonClick.Invoke;
        //
        // itemIntProperties
        //
        this.itemIntProperties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
        this.itemIntProperties.AutoHeight = false;
        this.itemIntProperties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
        this.itemIntProperties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.itemIntProperties.Mask.UseMaskAsDisplayFormat = true;
        this.itemIntProperties.Name = "ItemSpinEditProperties";
        this.itemIntProperties.MaxValue = int.MaxValue;
        this.itemIntProperties.MinValue = int.MinValue;
        if (_createTableButton)
        {
            this.itemIntProperties.Buttons.Add(this.EditButton);
        }
        if (_createDeleteButton)
        {
            this.itemIntProperties.Buttons.Add(this.ClearButton);
        }
        this.itemIntProperties.ButtonClick += this._valueColumnButtonClick.Invoke;
        //
        // itemDateTimeProperties
        //
        this.itemDateTimeProperties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
        this.itemDateTimeProperties.AutoHeight = false;
        this.itemDateTimeProperties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
        this.itemDateTimeProperties.CalendarTimeProperties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
        this.itemDateTimeProperties.Name = "ItemDateEditProperties";
        if (_createTableButton)
        {
            this.itemDateTimeProperties.Buttons.Add(this.EditButton);
        }
        if (_createDeleteButton)
        {
            this.itemDateTimeProperties.Buttons.Add(this.ClearButton);
        }
        this.itemDateTimeProperties.ButtonClick += this._valueColumnButtonClick.Invoke;
        //
        // itemTimeEditProperties
        //
        this.itemTimeEditProperties.AutoHeight = false;
        this.itemTimeEditProperties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
        this.itemTimeEditProperties.Name = "ItemTimeEditProperties";
        if (_createTableButton)
        {
            this.itemTimeEditProperties.Buttons.Add(this.EditButton);
        }
        if (_createDeleteButton)
        {
            this.itemTimeEditProperties.Buttons.Add(this.ClearButton);
        }
        this.itemTimeEditProperties.ButtonClick += this._valueColumnButtonClick.Invoke;
        //
        // itemMemoExEdit
        //
        this.itemMemoExEdit.AutoHeight = false;
        this.itemMemoExEdit.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
        this.itemMemoExEdit.Name = "ItemBlobEditProperties";
        this.itemMemoExEdit.PopupFormMinSize = new System.Drawing.Size(20, 0);
        this.itemMemoExEdit.ShowIcon = false;
        this.itemMemoExEdit.QueryPopUp += ItemMemoExEdit_QueryPopUp;
        this.itemMemoExEdit.KeyPress += this.itemMemoExEdit_KeyPress;
        if (_createTableButton)
        {
            this.itemMemoExEdit.Buttons.Add(this.EditButton);
        }
        if (_createDeleteButton)
        {
            this.itemMemoExEdit.Buttons.Add(this.ClearButton);
        }
        this.itemMemoExEdit.ButtonClick += this._valueColumnButtonClick.Invoke;
        //
        // itemColorPickEdit
        //
        this.itemColorPickEdit.AutoHeight = false;
        this.itemColorPickEdit.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
        this.itemColorPickEdit.Name = "ItemColorEditProperties";
        this.itemColorPickEdit.StoreColorAsInteger = true;
        this.itemColorPickEdit.ShowSystemColors = false;
        this.itemColorPickEdit.KeyPress += this.itemColorPickEdit_KeyPress;
        if (_createTableButton)
        {
            this.itemColorPickEdit.Buttons.Add(this.EditButton);
        }
        if (_createDeleteButton)
        {
            this.itemColorPickEdit.Buttons.Add(this.ClearButton);
        }
        this.itemColorPickEdit.ButtonClick += this._valueColumnButtonClick.Invoke;
        //
        // itemCheckEditProperties
        //
        var skin = EditorsSkins.GetSkin(_userLookAndFeel);
        var element = EditorsSkins.SkinCheckBox;
        var images = skin[element].Image.GetImages();

        this.itemCheckEditProperties.AutoHeight = false;
        var _itemCheckedButton = new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Glyph)
        {
            Image = images.Images[0]
        };
        this.itemCheckEditProperties.Buttons.Add(_itemCheckedButton);
        this.itemCheckEditProperties.Name = "itemCheckEditProperties";
        this.itemCheckEditProperties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        this.itemCheckEditProperties.ButtonClick += this._valueColumnButtonClick.Invoke;
        this.itemCheckEditProperties.CustomDisplayText += ItemCheckEditProperties_CustomDisplayText;
        this.itemCheckEditProperties.KeyPress += this.itemRCheckEdit_KeyPress;
        if (_createTableButton)
        {
            this.itemCheckEditProperties.Buttons.Add(this.EditButton);
        }
        if (_createDeleteButton)
        {
            this.itemCheckEditProperties.Buttons.Add(this.ClearButton);
        }
        //
        // itemBinaryPropsProperties
        //
        this.itemBinaryPropsProperties.AutoHeight = false;
        var _itemUncheckedButton = new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Glyph)
        {
            Image = images.Images[4]
        };
        this.itemBinaryPropsProperties.Buttons.Add(_itemUncheckedButton);
        this.itemBinaryPropsProperties.Name = "itemBinaryPropsProperties";
        this.itemBinaryPropsProperties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        this.itemBinaryPropsProperties.ButtonClick += this._valueColumnButtonClick.Invoke;
        this.itemBinaryPropsProperties.CustomDisplayText += ItemCheckEditProperties_CustomDisplayText;
        this.itemBinaryPropsProperties.KeyPress += this.itemRCheckEdit_KeyPress;
        if (_createTableButton)
        {
            this.itemBinaryPropsProperties.Buttons.Add(this.EditButton);
        }
        if (_createDeleteButton)
        {
            this.itemBinaryPropsProperties.Buttons.Add(this.ClearButton);
        }
        //
        // itemTextEditBtn
        //
        this.itemTextEditBtn.AllowHtmlDraw = DefaultBoolean.False;
        this.itemTextEditBtn.AutoHeight = false;
        this.itemTextEditBtn.Name = "itemTextEditBtn";
        this.itemTextEditBtn.ReadOnly = true;
        this.itemTextEditBtn.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        this.itemTextEditBtn.CustomDisplayText += ItemTextEditProperties_CustomDisplayText;
        this.itemTextEditBtn.KeyPress += this.itemTextEditBtn_KeyPress;
        if (_createTableButton)
        {
            this.itemTextEditBtn.Buttons.Add(this.EditButton);
        }
        if (_createDeleteButton)
        {
            this.itemTextEditBtn.Buttons.Add(this.ClearButton);
        }
        this.itemTextEditBtn.ButtonClick += this._valueColumnButtonClick.Invoke;
        //
        // DeviceRepositoryItem
        //
        this.DeviceRepositoryItem.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        this.DeviceRepositoryItem.AutoExpandAllNodes = false;
        this.DeviceRepositoryItem.AutoHeight = false;
        this.DeviceRepositoryItem.DisplayMember = "Name";
        this.DeviceRepositoryItem.Name = "repositoryItemTreeListLookUpEdit1";
        this.DeviceRepositoryItem.NullText = "";
        this.DeviceRepositoryItem.PopupFormMinSize = new System.Drawing.Size(20, 20);
        this.DeviceRepositoryItem.PopupFormSize = new System.Drawing.Size(150, 150);
        this.DeviceRepositoryItem.TreeList = this.DeviceTreeList;
        this.DeviceRepositoryItem.ValueMember = "GUID";
        this.DeviceRepositoryItem.PopupFilterMode = PopupFilterMode.StartsWith;
        this.DeviceRepositoryItem.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
        this.DeviceRepositoryItem.ImmediatePopup = true;
        this.DeviceRepositoryItem.AutoComplete = true;
        this.DeviceRepositoryItem.ShowFooter = true;
        this.DeviceRepositoryItem.CloseUp += repositoryItemTreeListLookUpEdit_CloseUp;
        this.DeviceRepositoryItem.QueryPopUp += repositoryItemTreeListLookUpEdit_QueryPopUp;
        this.DeviceRepositoryItem.Popup += repositoryItemTreeListLookUpEdit_Popup;
        this.DeviceRepositoryItem.CustomDisplayText += DisplayTreeLookUpText;
        this.DeviceRepositoryItem.EditValueChanging += RepositoryItemTreeListLookUpEdit_EditValueChanging;
        if (_createTableButton)
        {
            this.DeviceRepositoryItem.Buttons.Add(this.EditButton);
        }
        if (_createDeleteButton)
        {
            this.DeviceRepositoryItem.Buttons.Add(this.ClearButton);
        }
        this.DeviceRepositoryItem.ButtonClick += this._valueColumnButtonClick.Invoke;
        //
        // DeviceTreeList
        //
        this.DeviceTreeList.Columns.AddRange(
            new DevExpress.XtraTreeList.Columns.TreeListColumn[]
            {
                this.TreeListColumnD
            });
        this.DeviceTreeList.Location = new System.Drawing.Point(0, 0);
        this.DeviceTreeList.Name = "DeviceTreeList";
        this.DeviceTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.EntireBranch;
        this.DeviceTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
        this.DeviceTreeList.RootValue = string.Empty;
        this.DeviceTreeList.OptionsView.ShowColumns = false;
        this.DeviceTreeList.OptionsView.ShowHorzLines = false;
        this.DeviceTreeList.OptionsView.ShowIndentAsRowStyle = true;
        this.DeviceTreeList.OptionsView.ShowIndicator = false;
        this.DeviceTreeList.OptionsView.ShowVertLines = false;
        this.DeviceTreeList.Size = new System.Drawing.Size(200, 200);
        this.DeviceTreeList.TabIndex = 0;
        this.DeviceTreeList.CustomDrawNodeImages += handleCustomDrawDNodeImages;
        this.DeviceTreeList.GetNodeDisplayValue += DeviceTreeList_GetNodeDisplayValue;
        this.DeviceTreeList.CompareNodeValues += DeviceTreeList_CompareNodeValues;
        this.DeviceTreeList.BeforeExpand += this.DeviceTreeList_BeforeExpand;
        //
        // GeofenceRepositoryItem
        //
        this.GeofenceRepositoryItem.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        this.GeofenceRepositoryItem.AutoExpandAllNodes = false;
        this.GeofenceRepositoryItem.AutoHeight = false;
        this.GeofenceRepositoryItem.DisplayMember = "Name";
        this.GeofenceRepositoryItem.Name = "GeofenceRepositoryItem";
        this.GeofenceRepositoryItem.NullText = "";
        this.GeofenceRepositoryItem.PopupFormMinSize = new System.Drawing.Size(20, 20);
        this.GeofenceRepositoryItem.PopupFormSize = new System.Drawing.Size(150, 150);
        this.GeofenceRepositoryItem.TreeList = this.GeofenceTreeList;
        this.GeofenceRepositoryItem.ValueMember = "GUID";
        this.GeofenceRepositoryItem.PopupFilterMode = PopupFilterMode.StartsWith;
        this.GeofenceRepositoryItem.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
        this.GeofenceRepositoryItem.ImmediatePopup = true;
        this.GeofenceRepositoryItem.AutoComplete = true;
        this.GeofenceRepositoryItem.ShowFooter = true;
        this.GeofenceRepositoryItem.CloseUp += repositoryItemTreeListLookUpEdit_CloseUp;
        this.GeofenceRepositoryItem.QueryPopUp += repositoryItemTreeListLookUpEdit_QueryPopUp;
        this.GeofenceRepositoryItem.Popup += repositoryItemTreeListLookUpEdit_Popup;
        this.GeofenceRepositoryItem.CustomDisplayText += DisplayTreeLookUpText;
        this.GeofenceRepositoryItem.EditValueChanging += RepositoryItemTreeListLookUpEdit_EditValueChanging;
        if (_createTableButton)
        {
            this.GeofenceRepositoryItem.Buttons.Add(this.EditButton);
        }
        if (_createDeleteButton)
        {
            this.GeofenceRepositoryItem.Buttons.Add(this.ClearButton);
        }
        this.GeofenceRepositoryItem.ButtonClick += this._valueColumnButtonClick.Invoke;
        //
        // GeofenceTreeList
        //
        this.GeofenceTreeList.Columns.AddRange(
            new DevExpress.XtraTreeList.Columns.TreeListColumn[]
            {
                this.TreeListColumnD
            });
        this.GeofenceTreeList.Location = new System.Drawing.Point(0, 0);
        this.GeofenceTreeList.Name = "GeofenceTreeList";
        this.GeofenceTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.EntireBranch;
        this.GeofenceTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
        this.GeofenceTreeList.OptionsFind.FindDelay = 100;
        this.GeofenceTreeList.RootValue = string.Empty;
        this.GeofenceTreeList.OptionsView.ShowColumns = false;
        this.GeofenceTreeList.OptionsView.ShowHorzLines = false;
        this.GeofenceTreeList.OptionsView.ShowIndentAsRowStyle = true;
        this.GeofenceTreeList.OptionsView.ShowIndicator = false;
        this.GeofenceTreeList.OptionsView.ShowVertLines = false;
        this.GeofenceTreeList.Size = new System.Drawing.Size(200, 200);
        this.GeofenceTreeList.TabIndex = 0;
        this.GeofenceTreeList.CustomDrawNodeImages += handleCustomDrawGNodeImages;
        this.GeofenceTreeList.CompareNodeValues += DeviceTreeList_CompareNodeValues;
        this.GeofenceTreeList.BeforeExpand += this.DeviceTreeList_BeforeExpand;
        //
        // TreeListColumnD
        //
        this.TreeListColumnD.FieldName = "Name";
        this.TreeListColumnD.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
        this.TreeListColumnD.Name = "TreeListColumnD";
        this.TreeListColumnD.OptionsColumn.FixedWidth = false;
        this.TreeListColumnD.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        this.TreeListColumnD.SortOrder = System.Windows.Forms.SortOrder.Ascending;
        this.TreeListColumnD.Visible = true;
        this.TreeListColumnD.VisibleIndex = 0;
        //
        // DriverRepositoryItem
        //
        this.DriverRepositoryItem.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        this.DriverRepositoryItem.AutoExpandAllNodes = false;
        this.DriverRepositoryItem.AutoHeight = false;
        this.DriverRepositoryItem.DisplayMember = "Name";
        this.DriverRepositoryItem.Name = "DRepositoryItemTreeListLookUpEdit";
        this.DriverRepositoryItem.NullText = "";
        this.DriverRepositoryItem.PopupFormMinSize = new System.Drawing.Size(20, 20);
        this.DriverRepositoryItem.PopupFormSize = new System.Drawing.Size(150, 150);
        this.DriverRepositoryItem.TreeList = this.DriverTreeList;
        this.DriverRepositoryItem.ValueMember = "GUID";
        this.DriverRepositoryItem.PopupFilterMode = PopupFilterMode.StartsWith;
        this.DriverRepositoryItem.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
        this.DriverRepositoryItem.ImmediatePopup = true;
        this.DriverRepositoryItem.AutoComplete = true;
        this.DriverRepositoryItem.ShowFooter = true;
        this.DriverRepositoryItem.CloseUp += repositoryItemTreeListLookUpEdit_CloseUp;
        this.DriverRepositoryItem.QueryPopUp += repositoryItemTreeListLookUpEdit_QueryPopUp;
        this.DriverRepositoryItem.Popup += repositoryItemTreeListLookUpEdit_Popup;
        this.DriverRepositoryItem.CustomDisplayText += DisplayTreeLookUpText;
        this.DriverRepositoryItem.EditValueChanging += RepositoryItemTreeListLookUpEdit_EditValueChanging;
        if (_createTableButton)
        {
            this.DriverRepositoryItem.Buttons.Add(this.EditButton);
        }
        if (_createDeleteButton)
        {
            this.DriverRepositoryItem.Buttons.Add(this.ClearButton);
        }
        this.DriverRepositoryItem.ButtonClick += this._valueColumnButtonClick.Invoke;
        //
        // DriverTreeList
        //
        this.DriverTreeList.Columns.AddRange(
            new DevExpress.XtraTreeList.Columns.TreeListColumn[]
            {
                this.TreeListColumnD
            });
        this.DriverTreeList.Location = new System.Drawing.Point(0, 0);
        this.DriverTreeList.Name = "TaskRepositoryItem";
        this.DriverTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.EntireBranch;
        this.DriverTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
        this.DriverTreeList.OptionsFind.FindDelay = 100;
        this.DriverTreeList.OptionsView.ShowColumns = false;
        this.DriverTreeList.OptionsView.ShowHorzLines = false;
        this.DriverTreeList.OptionsView.ShowIndentAsRowStyle = true;
        this.DriverTreeList.OptionsView.ShowIndicator = false;
        this.DriverTreeList.OptionsView.ShowVertLines = false;
        this.DriverTreeList.Size = new System.Drawing.Size(200, 200);
        this.DriverTreeList.TabIndex = 0;
        this.DriverTreeList.CustomDrawNodeImages += handleCustomDDNodeImages;
        this.DriverTreeList.CompareNodeValues += DeviceTreeList_CompareNodeValues;
        this.DriverTreeList.BeforeExpand += this.DeviceTreeList_BeforeExpand;
        //
        // ImplementRepositoryItem
        //
        this.ImplementRepositoryItem.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        this.ImplementRepositoryItem.AutoExpandAllNodes = false;
        this.ImplementRepositoryItem.AutoHeight = false;
        this.ImplementRepositoryItem.DisplayMember = "Name";
        this.ImplementRepositoryItem.Name = "IRepositoryItemTreeListLookUpEdit";
        this.ImplementRepositoryItem.NullText = "";
        this.ImplementRepositoryItem.PopupFormMinSize = new System.Drawing.Size(20, 20);
        this.ImplementRepositoryItem.PopupFormSize = new System.Drawing.Size(150, 150);
        this.ImplementRepositoryItem.TreeList = this.ImplementTreeList;
        this.ImplementRepositoryItem.ValueMember = "GUID";
        this.ImplementRepositoryItem.PopupFilterMode = PopupFilterMode.StartsWith;
        this.ImplementRepositoryItem.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
        this.ImplementRepositoryItem.ImmediatePopup = true;
        this.ImplementRepositoryItem.AutoComplete = true;
        this.ImplementRepositoryItem.ShowFooter = true;
        this.ImplementRepositoryItem.CloseUp += repositoryItemTreeListLookUpEdit_CloseUp;
        this.ImplementRepositoryItem.QueryPopUp += repositoryItemTreeListLookUpEdit_QueryPopUp;
        this.ImplementRepositoryItem.Popup += repositoryItemTreeListLookUpEdit_Popup;
        this.ImplementRepositoryItem.CustomDisplayText += DisplayTreeLookUpText;
        this.ImplementRepositoryItem.EditValueChanging += RepositoryItemTreeListLookUpEdit_EditValueChanging;
        if (_createTableButton)
        {
            this.ImplementRepositoryItem.Buttons.Add(this.EditButton);
        }
        if (_createDeleteButton)
        {
            this.ImplementRepositoryItem.Buttons.Add(this.ClearButton);
        }
        this.ImplementRepositoryItem.ButtonClick += this._valueColumnButtonClick.Invoke;
        //
        // ImplementTreeList
        //
        this.ImplementTreeList.Columns.AddRange(
            new DevExpress.XtraTreeList.Columns.TreeListColumn[]
            {
                this.TreeListColumnD
            });
        this.ImplementTreeList.Location = new System.Drawing.Point(0, 0);
        this.ImplementTreeList.Name = "ImplementTreeList";
        this.ImplementTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.EntireBranch;
        this.ImplementTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
        this.ImplementTreeList.OptionsFind.FindDelay = 100;
        this.ImplementTreeList.OptionsView.ShowColumns = false;
        this.ImplementTreeList.OptionsView.ShowHorzLines = false;
        this.ImplementTreeList.OptionsView.ShowIndentAsRowStyle = true;
        this.ImplementTreeList.OptionsView.ShowIndicator = false;
        this.ImplementTreeList.OptionsView.ShowVertLines = false;
        this.ImplementTreeList.Size = new System.Drawing.Size(200, 200);
        this.ImplementTreeList.TabIndex = 0;
        this.ImplementTreeList.CustomDrawNodeImages += handleCustomDINodeImages;
        this.ImplementTreeList.CompareNodeValues += DeviceTreeList_CompareNodeValues;
        this.ImplementTreeList.BeforeExpand += this.DeviceTreeList_BeforeExpand;
        //
        // TaskRepositoryItem
        //
        this.TaskRepositoryItem.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        this.TaskRepositoryItem.AutoExpandAllNodes = false;
        this.TaskRepositoryItem.AutoHeight = false;
        this.TaskRepositoryItem.DisplayMember = "Name";
        this.TaskRepositoryItem.Name = "TaskRepositoryItem";
        this.TaskRepositoryItem.NullText = "";
        this.TaskRepositoryItem.PopupFormMinSize = new System.Drawing.Size(20, 20);
        this.TaskRepositoryItem.PopupFormSize = new System.Drawing.Size(150, 150);
        this.TaskRepositoryItem.TreeList = this.TaskTreeList;
        this.TaskRepositoryItem.ValueMember = "GUID";
        this.TaskRepositoryItem.PopupFilterMode = PopupFilterMode.StartsWith;
        this.TaskRepositoryItem.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
        this.TaskRepositoryItem.ImmediatePopup = true;
        this.TaskRepositoryItem.AutoComplete = true;
        this.TaskRepositoryItem.ShowFooter = true;
        this.TaskRepositoryItem.CloseUp += repositoryItemTreeListLookUpEdit_CloseUp;
        this.TaskRepositoryItem.QueryPopUp += repositoryItemTreeListLookUpEdit_QueryPopUp;
        this.TaskRepositoryItem.Popup += repositoryItemTreeListLookUpEdit_Popup;
        this.TaskRepositoryItem.CustomDisplayText += DisplayTreeLookUpText;
        this.TaskRepositoryItem.EditValueChanging += RepositoryItemTreeListLookUpEdit_EditValueChanging;
        if (_createTableButton)
        {
            this.TaskRepositoryItem.Buttons.Add(this.EditButton);
        }
        if (_createDeleteButton)
        {
            this.TaskRepositoryItem.Buttons.Add(this.ClearButton);
        }
        this.TaskRepositoryItem.ButtonClick += this._valueColumnButtonClick.Invoke;
        //
        // TaskTreeList
        //
        this.TaskTreeList.Columns.AddRange(
            new DevExpress.XtraTreeList.Columns.TreeListColumn[]
            {
                this.TreeListColumnD
            });
        this.TaskTreeList.Location = new System.Drawing.Point(0, 0);
        this.TaskTreeList.Name = "TaskTreeList";
        this.TaskTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.EntireBranch;
        this.TaskTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
        this.TaskTreeList.OptionsFind.FindDelay = 100;
        this.TaskTreeList.OptionsView.ShowColumns = false;
        this.TaskTreeList.OptionsView.ShowHorzLines = false;
        this.TaskTreeList.OptionsView.ShowIndentAsRowStyle = true;
        this.TaskTreeList.OptionsView.ShowIndicator = false;
        this.TaskTreeList.OptionsView.ShowVertLines = false;
        this.TaskTreeList.Size = new System.Drawing.Size(200, 200);
        this.TaskTreeList.TabIndex = 0;
        this.TaskTreeList.CustomDrawNodeImages += handleCustomDTaskNodeImages;
        this.TaskTreeList.CompareNodeValues += DeviceTreeList_CompareNodeValues;
        this.TaskTreeList.BeforeExpand += this.DeviceTreeList_BeforeExpand;
        //
        // repositoryItemMemoEditBtn
        //
        this.repositoryItemMemoEditBtn.AutoHeight = false;
        this.repositoryItemMemoEditBtn.Name = "repositoryItemMemoEdit1";
        this.repositoryItemMemoEditBtn.ReadOnly = true;
        this.repositoryItemMemoEditBtn.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        //
        // itemRlueBtn
        //
        this.itemRlueBtn.AutoHeight = false;
        this.itemRlueBtn.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus));
        this.itemRlueBtn.Name = "ItemRepositoryLueProperties";
        this.itemRlueBtn.ReadOnly = true;
        this.itemRlueBtn.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        if (_createTableButton)
        {
            this.itemRlueBtn.Buttons.Add(this.EditButton);
        }
        if (_createDeleteButton)
        {
            this.itemRlueBtn.Buttons.Add(this.ClearButton);
        }
        this.itemRlueBtn.ButtonClick += this._valueColumnButtonClick.Invoke;
        this.itemRlueBtn.CustomDisplayText += this.DisplayBinaryName;
        //
        // itemButtonEditProperties
        //
        this.itemButtonEditProperties.AutoHeight = false;
        this.itemButtonEditProperties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
        this.itemButtonEditProperties.Name = "ItemButtonEditProperties";
        this.itemButtonEditProperties.ReadOnly = true;
        this.itemButtonEditProperties.ButtonClick += this._valueColumnButtonClick.Invoke;
        //
        // itemCheckedComboBoxEdt
        //
        this.itemCheckedComboBoxEdt.Name = "itemCheckedComboBoxEdt";
        this.itemCheckedComboBoxEdt.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        this.itemCheckedComboBoxEdt.SetFlags(typeof(FDayOfWeek));
        this.itemCheckedComboBoxEdt.Items.RemoveAt(this.itemCheckedComboBoxEdt.Items.Count - 1);
        this.itemCheckedComboBoxEdt.SelectAllItemVisible = false;
        for (int i = 0; i < 7; i++)
        {
            this.itemCheckedComboBoxEdt.Items[i].Description = this._shortestDayNames[(i + _firstDayOfWeek) % 7];
            this.itemCheckedComboBoxEdt.Items[i].Value = (FDayOfWeek)(1 << ((i + _firstDayOfWeek) % 7));
        }

        this.itemCheckedComboBoxEdt.CustomDisplayText += handleCheckedComboDisplayText;
        if (_createTableButton)
        {
            this.itemCheckedComboBoxEdt.Buttons.Add(this.EditButton);
        }
        if (_createDeleteButton)
        {
            this.itemCheckedComboBoxEdt.Buttons.Add(this.ClearButton);
        }
        this.itemCheckedComboBoxEdt.ButtonClick += this._valueColumnButtonClick.Invoke;
        this.itemCheckedComboBoxEdt.DrawListBoxItem += ItemCheckedComboBoxEdt_DrawListBoxItem;
        ((System.ComponentModel.ISupportInitialize)(this._images)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._itemComboBoxProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemREditBtn)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemIntProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemDateTimeProperties.CalendarTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemDateTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemTimeEditProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemMemoExEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemColorPickEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemCheckEditProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemBinaryPropsProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemTextEditBtn)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.DeviceRepositoryItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.GeofenceRepositoryItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.DriverRepositoryItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ImplementRepositoryItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.TaskRepositoryItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.DeviceTreeList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.GeofenceTreeList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.DriverTreeList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ImplementTreeList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.TaskTreeList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditBtn)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemRlueBtn)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemButtonEditProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemCheckedComboBoxEdt)).EndInit();
        this.DeviceTreeList.UpdateStyle();
        this.DeviceTreeList.UpdateStyle();
        this.DriverTreeList.UpdateStyle();
        this.GeofenceTreeList.UpdateStyle();
        this.ImplementTreeList.UpdateStyle();
        this.TaskTreeList.UpdateStyle();
    }

    /// <summary>
    /// Only applies while the tree shows check boxes. Rows that are not ElementTreeListNode are
    /// never focusable, and group rows are refused unless an arrow key is held, in which case focus
    /// jumps to the nearest element row in that direction.
    /// </summary>
    protected void TaskTreeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
    {
        TreeList? task = (TreeList)sender;
        if (!task.OptionsView.ShowCheckBoxes)
            return;
        TreeListNode? node = e.Node;
        if (node is null)
            return;

        if (task.GetRow(e.Node.Id) is not ElementTreeListNode row)
        {
            e.CanFocus = false;
            return;
        }

        // Element rows focus normally; Group and Root rows fall through to the arrow-key search.
        e.CanFocus = row.Type == GroupNodeType.Element;
        if (e.CanFocus) return;

        TreeListNode? newfocus = null;
        // Keyboard.IsKeyDown reads the live key state, so a mouse click on a group row finds
        // neither key down and stays refused.
        if (Keyboard.IsKeyDown(Key.Down))
            newfocus = GetNextVisibleElementNode(e.Node);
        else if (Keyboard.IsKeyDown(Key.Up))
            newfocus = GetPrevVisibleElementNode(e.Node);

        // The group row itself is let through here; FocusedNodeChanged then moves focus on to
        // _focusedNode.
        if (newfocus != null)
        {
            e.CanFocus = true;
            _focusedNode = newfocus;
        }
    }

    /// <summary>
    /// Completes the redirect begun in TaskTreeList_BeforeFocusNode by moving focus to the stored
    /// element row.
    /// </summary>
    protected void TaskTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
    {
        TreeList? task = (TreeList)sender;
        if (!task.OptionsView.ShowCheckBoxes)
            return;

        if (_focusedNode == null)
            return;

        // Cleared after use so later focus changes are not redirected again.
        task.SetFocusedNode(_focusedNode);
        _focusedNode = null;
    }

    /// <summary>
    /// Walks forward through visible rows and returns the first Element row. It gives null at the
    /// end of the list, or as soon as a row is not an ElementTreeListNode. Example: Group, Group,
    /// Element returns the third row.
    /// </summary>
    protected TreeListNode? GetNextVisibleElementNode(TreeListNode node)
    {
        while (node.NextVisibleNode != null)
        {
            var row = node.TreeList.GetRow(node.NextVisibleNode.Id) as ElementTreeListNode;
            if (row is null)
                return null;
            if (row.Type == GroupNodeType.Element) return node.NextVisibleNode;
            node = node.NextVisibleNode;
        }
        return null;
    }

    /// <summary>
    /// Mirror of GetNextVisibleElementNode, walking backwards through visible rows.
    /// </summary>
    protected TreeListNode? GetPrevVisibleElementNode(TreeListNode node)
    {
        while (node.PrevVisibleNode != null)
        {
            var row = node.TreeList.GetRow(node.PrevVisibleNode.Id) as ElementTreeListNode;
            if (row is null)
                return null;
            if (row.Type == GroupNodeType.Element) return node.PrevVisibleNode;
            node = node.PrevVisibleNode;
        }
        return null;
    }

    /// <summary>
    /// The items hold FDayOfWeek flag values set in InitializeComponent, so weekend entries are
    /// drawn red whatever their position in the rotated list.
    /// </summary>
    private void ItemCheckedComboBoxEdt_DrawListBoxItem(object sender, ListBoxDrawItemEventArgs e)
    {
        switch ((FDayOfWeek)e.Item)
        {
            case FDayOfWeek.Saturday:
            case FDayOfWeek.Sunday: e.Appearance.ForeColor = Color.Red; break;
            default: break;
        }
    }

    /// <summary>
    /// Sorts first by GroupNodeType enum order, then by Name through NumCompare. Both records are
    /// assumed to be ElementTreeListNode.
    /// </summary>
    private void DeviceTreeList_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
    {
        var tree = (TreeList)sender;
        var node1 = tree.GetDataRecordByNode(e.Node1) as ElementTreeListNode;
        var node2 = tree.GetDataRecordByNode(e.Node2) as ElementTreeListNode;
        var result = node1.Type.CompareTo(node2.Type);
        if (result == 0)
            result = node1.Name.NumCompare(node2.Name);
        e.Result = result;
    }

    /// <summary>
    /// Blocks expansion of rows hidden by the find filter.
    /// </summary>
    private void DeviceTreeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
    {
        if (!e.Node.Visible)
            e.CanExpand = false;
    }

    /// <summary>
    /// Only the device tree adds the number to the shown name, for example Name "Unit A" with
    /// Number "12" becomes "Unit A (12)"; a blank number leaves the name alone.
    /// </summary>
    private void DeviceTreeList_GetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
    {
        var row = ((TreeList)sender).GetDataRecordByNode(e.Node) as ElementTreeListNode;
        if (row is null)
            return;
        string? display = row.Name;
        if (!String.IsNullOrWhiteSpace(row.Number))
        {
            display += " (" + row.Number + ")";
        }
        e.Value = display;
    }

    /// <summary>
    /// With type images turned off, icons are attached only while the dropdown is open, so the
    /// closed cell shows text alone.
    /// </summary>
    private void ItemComboBoxProperties_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
    {
        (sender as ImageComboBoxEdit).Properties.SmallImages = _images;
    }

    /// <summary>
    /// Detaches the icons again when the list closes.
    /// </summary>
    private void ItemComboBoxProperties_QueryCloseUp(object sender, System.ComponentModel.CancelEventArgs e)
    {
        (sender as ImageComboBoxEdit).Properties.SmallImages = null;
    }

    /// <summary>
    /// A key typed into a closed memo cell opens its popup and replays the character there, so
    /// typing starts editing instead of being lost.
    /// </summary>
    private void itemMemoExEdit_KeyPress(object sender, KeyPressEventArgs e)
    {
        MemoExEdit? memoExEdit = sender as MemoExEdit;
        if (memoExEdit == null)
            return;

        if (memoExEdit.IsPopupOpen)
            return;

        // The popup window is brought to the foreground before SendKeys, since SendKeys types into
        // whichever window has focus.
        memoExEdit.ShowPopup();
        SetForegroundWindow(memoExEdit.Handle);
        char key = e.KeyChar;
        string keyText = key.ToString(CultureInfo.InvariantCulture);
        // These characters have special meaning to SendKeys and must be braced, for example '+' is
        // sent as "{+}".
        if ("+^%~(){}[]".IndexOf(key) >= 0)
            keyText = "{" + keyText + "}";
        SendKeys.SendWait(keyText);
        // Marked handled so the character is not also applied to the cell editor.
        e.Handled = true;
    }

    /// <summary>
    /// Space presses the editor's first button, which raises ButtonClick and reaches
    /// _valueColumnButtonClick like a mouse click.
    /// </summary>
    private void itemTextEditBtn_KeyPress(object sender, KeyPressEventArgs e)
    {
        ButtonEdit? edit = sender as ButtonEdit;
        if (edit == null || e.KeyChar != ' ')
            return;
        edit.PerformClick(edit.Properties.Buttons[0]);
        e.Handled = true;
    }

    /// <summary>
    /// Same as itemTextEditBtn_KeyPress; for the two boolean editors Buttons[0] is the checkbox
    /// glyph button added first.
    /// </summary>
    private void itemRCheckEdit_KeyPress(object sender, KeyPressEventArgs e)
    {
        ButtonEdit? edit = sender as ButtonEdit;
        if (edit == null || e.KeyChar != ' ')
            return;
        edit.PerformClick(edit.Properties.Buttons[0]);
        e.Handled = true;
    }

    /// <summary>
    /// Space opens the colour popup only when it is closed; other keys keep their default handling.
    /// </summary>
    private void itemColorPickEdit_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (sender is ColorPickEdit colorPickEdit && !colorPickEdit.IsPopupOpen &&
            e.KeyChar == ' ')
        {
            colorPickEdit.ShowPopup();
            e.Handled = true;
        }
    }

    /// <summary>
    /// Loads all element nodes of the type with Guid.Empty and false, then binds them via
    /// addNodesToResult.
    /// </summary>
    private void addDevicesToResult(ElementType type, List<ElementTreeListNode> treeViewNodes, DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit treeListLookUpEdit)
    {
        GroupOrElementInfo[] info = _shellProvider.GetElementNodes(type, Guid.Empty, false);
        addNodesToResult(type, treeViewNodes, treeListLookUpEdit, info);
    }

    /// <summary>
    /// Loads the task nodes for one implement GUID, then binds them the same way.
    /// </summary>
    private void addTasksToResult(ElementType type, List<ElementTreeListNode> treeViewNodes, DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit treeListLookUpEdit, Guid impID)
    {
        GroupOrElementInfo[] info = _shellProvider.GetDevPrmsTaskInfoArray(impID);
        addNodesToResult(type, treeViewNodes, treeListLookUpEdit, info);
    }

    /// <summary>
    /// Prepares the editor's tree (focus flags, enable callback, images), rebuilds the node list
    /// from info, and binds it as the DataSource.
    /// </summary>
    private void addNodesToResult(ElementType type, List<ElementTreeListNode> treeViewNodes, DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit treeListLookUpEdit, GroupOrElementInfo[] info)
    {
        if (_shellProvider is null)
            return;

        treeListLookUpEdit.TreeList.BeforeFocusNode += delegate (object sender, BeforeFocusNodeEventArgs e) { };
        // DisableFocus and the CheckNodeEnabled relay apply only when the tree is a
        // DisableRowTreeList, which is true for all five trees built here.
        if (treeListLookUpEdit.TreeList is DisableRowTreeList disableRowTreeList)
        {
            disableRowTreeList.DisableFocus = true;
            disableRowTreeList.CheckNodeEnabled += TaskTreeList_CheckNodeEnabled;
        }

        // Only the first image collection returned for the type is used; onCustomDrawNodeImages
        // later reads it back through SelectImageList.
        var images = _shellProvider.GetModuleImages(type)[0];
        treeListLookUpEdit.TreeList.SelectImageList = images.ToDEImageCollection();

        // A null info leaves the list as it was, so a first fill stays empty.
        if (info != null)
        {
            treeViewNodes.Clear();
            // Counter passed by reference into CreateList, starting at 1.
            int i = 1;
            treeViewNodes.AddRange(ElementTreeListNodeExtenders.CreateList(
                info, false, false, ref i, null, null, null, null, null, true, null));
        }

        // Only units get names and numbers refreshed from settings, registry properties and serial
        // numbers.
        if (type == ElementType.Unit)
            treeViewNodes.SetNamesAndNumbers(ElementType.Unit, _shellProvider.GetMySettings,
                _shellProvider.PropertiesRegistry.GetProps,
                new GetSerialNo(_shellProvider.GetSerialNumber), null);

        // The list instance is bound directly; DisplayTreeLookUpText requires the DataSource to be
        // exactly a List<ElementTreeListNode>.
        treeListLookUpEdit.DataSource = treeViewNodes;
    }

    /// <summary>
    /// A PropertyTable value always gets the table editor, whatever the type. Otherwise the type
    /// chooses an editor name, and the item is found by that name string. Each RepositoryItemName
    /// must therefore match a Name set in InitializeComponent.
    /// </summary>
    public RepositoryItem? GetRepositoryItem(PropType type, object? value)
    {
        RepositoryItemName itemName;
        if (value is GarraTix.PropertyTable table)
        {
            itemName = RepositoryItemName.itemTextEditBtn;
            // Table values are turned into display text here, ahead of drawing, through GetName.
            table.CurrValue = GetName(table.type, table.GetCurrentValue());
            table.LastValue = GetName(table.type, table.GetLastValue());
            return this.Items[itemName.ToString()];
        }

        switch (type)
        {
            // No editor for an empty type; callers must handle null.
            case PropType.empty: return null;
            case PropType.int_: itemName = RepositoryItemName.ItemSpinEditProperties; break;
            case PropType.string_: itemName = RepositoryItemName.ItemRepositoryEditProperties; break;
            case PropType.date: itemName = RepositoryItemName.ItemDateEditProperties; break;
            case PropType.time: itemName = RepositoryItemName.ItemTimeEditProperties; break;
            case PropType.memo: itemName = RepositoryItemName.ItemBlobEditProperties; break;
            case PropType.color: itemName = RepositoryItemName.ItemColorEditProperties; break;
            case PropType.bool_:
                // Example: true selects itemCheckEditProperties, drawn with the skin's first
                // checkbox image, while false or null selects itemBinaryPropsProperties, drawn
                // with image index 4.
                itemName = value != null && !value.Equals(false)
                    ? RepositoryItemName.itemCheckEditProperties
                    : RepositoryItemName.itemBinaryPropsProperties;
                break;
            case PropType.auto:
                // Auto values get the table button editor only when table buttons were requested;
                // otherwise a read-only hidden-text editor.
                itemName = _createTableButton
                    ? RepositoryItemName.itemTextEditBtn
                    : RepositoryItemName.repositoryItemMemoEdit1;
                break;
            case PropType.AGGeoFn: itemName = RepositoryItemName.GeofenceRepositoryItem; break;
            case PropType.AGDriver: itemName = RepositoryItemName.DRepositoryItemTreeListLookUpEdit; break;
            case PropType.AGImpl: itemName = RepositoryItemName.IRepositoryItemTreeListLookUpEdit; break;
            case PropType.Task: itemName = RepositoryItemName.TaskRepositoryItem; break;
            case PropType.AGDevice: itemName = RepositoryItemName.repositoryItemTreeListLookUpEdit1; break;
            case PropType.double_: itemName = RepositoryItemName.ItemSpinEditProperties; break;
            case PropType.ansiStr: itemName = RepositoryItemName.ItemRepositoryEditProperties; break;
            case PropType.wsz: itemName = RepositoryItemName.ItemRepositoryEditProperties; break;
            case PropType.picture: itemName = RepositoryItemName.ItemRepositoryLueProperties; break;
            case PropType.Binary: itemName = RepositoryItemName.ItemRepositoryLueProperties; break;
            case PropType.wav: itemName = RepositoryItemName.ItemRepositoryLueProperties; break;
            case PropType.daysOfWeek: itemName = RepositoryItemName.itemCheckedComboBoxEdt; break;
            // Any type not listed falls back to the read-only ellipsis editor.
            default: itemName = RepositoryItemName.ItemButtonEditProperties; break;
        }
        return this.Items[itemName.ToString()];
    }

    /// <summary>
    /// Clears the find filter on close so the next popup starts with the full tree.
    /// </summary>
    protected virtual void repositoryItemTreeListLookUpEdit_CloseUp(object sender, CloseUpEventArgs e)
    {
        (sender as TreeListLookUpEdit).Properties.TreeList.FindFilterText = string.Empty;
    }

    /// <summary>
    /// Typed text becomes the tree's find filter; GUID values set by selection are ignored.
    /// </summary>
    private void RepositoryItemTreeListLookUpEdit_EditValueChanging(object sender, ChangingEventArgs e)
    {
        if (e.NewValue is string)
            ((TreeListLookUpEdit)sender).Properties.TreeList.FindFilterText = e.NewValue as string ?? string.Empty;
    }

    /// <summary>
    /// Sizes the popup to the cell width and resets the tree to collapsed and unchecked before each
    /// opening.
    /// </summary>
    private void repositoryItemTreeListLookUpEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
    {
        TreeListLookUpEdit edit = sender as TreeListLookUpEdit;
        edit.Properties.PopupFormMinSize = new System.Drawing.Size(edit.Width, edit.Properties.PopupFormMinSize.Height);
        edit.Properties.PopupFormWidth = edit.Width;
        TreeList t = edit.Properties.TreeList;
        t.CollapseAll();
        t.UncheckAll();
        TreeListNode? node = t.Nodes.FirstNode;
        if (node is null)
            return;
        node.Expand();// 先扩展第一个节点
    }
    /// <summary>
    /// Keeps the memo popup as wide as the cell.
    /// </summary>
    private void ItemMemoExEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
    {
        MemoExEdit edit = sender as MemoExEdit;
        edit.Properties.PopupFormWidth = edit.Width;
    }

    /// <summary>
    /// A table with no current value shows its entry count and last value, for example 3 entries
    /// with LastValue "x" gives "3 - x"; otherwise the default text stays.
    /// </summary>
    private void ItemTextEditProperties_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
    {
        if (e.Value is not GarraTix.PropertyTable table)
            return;

        if (table.CurrValue is not null)
            return;

        e.DisplayText = $"{table.Entries.Length} - {table.LastValue}";
    }

    /// <summary>
    /// Null gives an empty string. GUID-typed values become the node's path in the matching list,
    /// and other types use the formats below.
    /// </summary>
    protected virtual string GetName(PropType type, object? value)
    {
        if (value is null)
            return string.Empty;
        switch (type)
        {
            case PropType.AGDevice: return GetListItemValue(_devicesTreeViewNodes, GetNodeByGuid((Guid)value, _devicesTreeViewNodes));
            case PropType.AGGeoFn: return GetListItemValue(_geoFencesTreeViewNodes, GetNodeByGuid((Guid)value, _geoFencesTreeViewNodes));
            case PropType.AGDriver: return GetListItemValue(_driversTreeViewNodes, GetNodeByGuid((Guid)value, _driversTreeViewNodes));
            case PropType.AGImpl: return GetListItemValue(_implementTreeViewNodes, GetNodeByGuid((Guid)value, _implementTreeViewNodes));
            case PropType.Task: return GetListItemValue(_taskTreeViewNodes, GetNodeByGuid((Guid)value, _taskTreeViewNodes));

            // Time values use the same date-only pattern as dates; "/" in a custom format is
            // replaced by the culture's date separator.
            case PropType.time: return ((DateTime)value).ToString("yyyy/MM/dd");
            case PropType.date: return ((DateTime)value).ToString("yyyy/MM/dd");
            case PropType.color:
                // The value is a packed ARGB integer, matching StoreColorAsInteger; for example
                // 0xFF102030 gives "16, 32, 48" and alpha is dropped.
                System.Drawing.Color swatchColor = System.Drawing.Color.FromArgb((int)value);
                return $"{swatchColor.R}, {swatchColor.G}, {swatchColor.B}";

            case PropType.bool_:
                // Anything other than a boxed true, including non-bool values, shows the false
                // text.
                bool? result = value as bool?;
                if (result != true)
                    return GlobalSettings.CommonFields.str_false;
                return GlobalSettings.CommonFields.str_true;
            case PropType.daysOfWeek: return this.getAbbreviatedDayNames((int)value);
            default: return value.ToString();
        }
    }

    /// <summary>
    /// Bit n of the mask is DayOfWeek n, the same encoding as the checked combo items. Names are
    /// listed from the culture's first day and joined with commas, and 0 gives "-". Example with
    /// Monday first and English names: 65 sets bits 0 and 6, giving "Sa,Su".
    /// </summary>
    protected string getAbbreviatedDayNames(int fDayOfWeek)
    {
        if (fDayOfWeek == 0)
            return "-";

        return Enumerable.Range(0, 7)
            .Where(i => ((fDayOfWeek >> (i + _firstDayOfWeek) % 7) & 1) == 1)
            .Select(i => _shortestDayNames[(i + _firstDayOfWeek) % 7]).Aggregate((a, b) => a + "," + b);

    }

    /// <summary>
    /// Only boxed bool values get localized true or false text; other values keep the default.
    /// </summary>
    private void ItemCheckEditProperties_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
    {
        object value = e.Value;
        if (value is not bool)
            return;

        bool valueResult = (bool)value;
        e.DisplayText = valueResult switch
        {
            true => GlobalSettings.CommonFields.str_true,
            false => GlobalSettings.CommonFields.str_false
        };
    }

    /// <summary>
    /// 根据 Guid 值 获取树下的node
    /// </summary>
    protected static ElementTreeListNode? GetNodeByGuid(Guid guid, IEnumerable<ElementTreeListNode> nodes)
    {
        // Guid.Empty never matches; otherwise the first node with that GUID wins.
        if (guid != Guid.Empty)
            return nodes.FirstOrDefault(o => o.GUID == guid);
        return null;
    }

    /// <summary>
    /// 通过节点，获取显示数据
    /// </summary>
    private static string? GetListItemValue(IList<ElementTreeListNode> deviceNodes, ElementTreeListNode? node)
    {
        // Builds an "a -> b" path from the node up through its ancestors, leaving out the top
        // ancestor whose ParentID is 0. Every non-zero ParentID must exist in the list, or First
        // throws.
        if (node is null)
            return null;

        // Example: root R, group G under R, element E under G gives "G -> E".
        string value = node.Name;
        while (node.ParentID != 0)
        {
            // 需要往上回溯所有树父节点
            node = deviceNodes.First(n => n.ID == node.ParentID);
            if (node.ParentID != 0)// 不是根节点
            {
                value = node.Name + " -> " + value;
            }
        }
        return value;
    }

    /// <summary>
    /// Binary, picture and wav cells show the stored data's name instead of the object.
    /// </summary>
    internal void DisplayBinaryName(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
    {
        if (e.Value is GarraTix.RegistryPropertyBinaryData data)
            e.DisplayText = data.name;
    }

    /// <summary>
    /// Turns lookup values into text: a comma list when check boxes are shown, otherwise the path
    /// of a single GUID, or of the first GUID in a list, plus " (number)" when a number exists.
    /// </summary>
    internal void DisplayTreeLookUpText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
    {
        // Check if this function is requested from the treeListLookUpEditor and not the repositoryItemLookUpEditor
        TreeListLookUpEdit? teditor = sender as TreeListLookUpEdit;

        DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit? editor;
        if (teditor != null)
        {
            // While the user is typing, the typed text is left on display.
            if (!string.IsNullOrEmpty(teditor.AutoSearchText))
                return;
            editor = teditor.Properties;
        }
        else
        {
            editor = sender as DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit;
        }
        if (editor == null)
            return;

        // Any other DataSource type leaves the default text.
        if (!(editor.DataSource is List<ElementTreeListNode> dataSource))
            return;

        if (editor.TreeList.OptionsView.ShowCheckBoxes)
        {
            e.DisplayText = GetCheckedDisplayValue(e.Value as List<Guid>, dataSource);
        }
        else
        {
            Guid deviceGuid;
            ElementTreeListNode? node;
            if (e.Value is Guid guid)
            {
                deviceGuid = guid;
                node = GetNodeByGuid(deviceGuid, dataSource);
                if (node != null)
                {
                    e.DisplayText = GetListItemValue(dataSource, node);
                    if (!string.IsNullOrWhiteSpace(node.Number))
                        e.DisplayText += " (" + node.Number + ")";
                }
            }
            else
            {
                if (e.Value is List<Guid> guids &&
                    guids != null &&
                    guids.Any())
                {
                    node = GetNodeByGuid(guids.First(), dataSource);
                    if (node != null)
                    {
                        e.DisplayText = GetListItemValue(dataSource, node);
                        if (!string.IsNullOrWhiteSpace(node.Number))
                            e.DisplayText += " (" + node.Number + ")";
                    }
                }
            }
        }
    }
    /// <summary>
    /// 获取复选框显示值
    /// </summary>
    protected string GetCheckedDisplayValue(List<Guid>? guids, List<ElementTreeListNode> dataSource)
    {
        // Unknown GUIDs are skipped, and paths are joined with commas, for example "G -> A,G ->
        // B".
        string? displayValue = string.Empty;
        if (guids != null)
        {
            foreach (Guid guid in guids)
            {
                var node = dataSource.FirstOrDefault(n => n.GUID == guid);
                if (node is null)
                    continue;
                if (!String.IsNullOrEmpty(displayValue))
                {
                    displayValue += ",";
                }
                displayValue += GetListItemValue(dataSource, node);
            }
        }

        return displayValue;
    }

    /// <summary>
    /// 获取选中节点值
    /// </summary>
    internal static List<Guid> GetCheckedGuids(DevExpress.XtraTreeList.TreeList tree) => GetChecked(tree).Select(c => c.GUID).ToList();

    /// <summary>
    /// 节点操作
    /// </summary>
    private static List<ElementTreeListNode> GetChecked(DevExpress.XtraTreeList.TreeList tree, DevExpress.XtraTreeList.Nodes.TreeListNode? node = null)
    {
        // The walk starts from the first top-level node. If that node is fully checked, it alone
        // is returned and no children are examined.
        if (node is null)
        {
            node = tree.Nodes.FirstNode;
            if (node.Checked)
            {
                return [(tree.GetDataRecordByNode(node) as ElementTreeListNode)!];// 将根节点装入节点列表
            }
        }
        List<ElementTreeListNode> list = [];
        // Fully checked branches contribute only their parent row and partly checked branches are
        // searched recursively. Checked leaves are added as they are, so the result is the
        // smallest set of rows covering the selection.
        foreach (DevExpress.XtraTreeList.Nodes.TreeListNode child in node.Nodes)
        {
            var childData = tree.GetDataRecordByNode(child) as ElementTreeListNode;
            if (childData is not null)
            {
                if (child.Nodes.Count > 0)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode currentNode = child;
                    switch (currentNode.CheckState)
                    {
                        case CheckState.Checked:
                            list.Add(childData);
                            break;
                        case CheckState.Indeterminate:
                            list.AddRange(GetChecked(tree, child));
                            break;
                        default:
                            break;
                    }
                }
                else if (child.Checked)
                {
                    list.Add(childData);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Expands the first top-level node, then, unless the user is typing, focuses and scrolls to
    /// the row of the current GUID value.
    /// </summary>
    protected virtual void repositoryItemTreeListLookUpEdit_Popup(object sender, EventArgs e)
    {
        TreeList tree = (sender as TreeListLookUpEdit).Properties.TreeList;

        TreeListNode node = tree.Nodes.FirstNode;
        if (node != null)
            node.Expand();

        if (!string.IsNullOrEmpty((sender as TreeListLookUpEdit).AutoSearchText))
            return;

        object value = (sender as TreeListLookUpEdit).EditValue;
        if (value is not Guid id)
            return;
        // The DataSource is cast to IEnumerable<ElementTreeListNode>, matching what
        // addNodesToResult binds.
        var selectedNode = GetNodeByGuid(id, (IEnumerable<ElementTreeListNode>)(sender as TreeListLookUpEdit).Properties.DataSource);
        if (selectedNode is null)
            return;
        (sender as TreeListLookUpEdit).Properties.TreeList.SetFocusedNode((sender as TreeListLookUpEdit).Properties.TreeList.FindNodeByKeyID(selectedNode.ID));
        (sender as TreeListLookUpEdit).Properties.TreeList.MakeNodeVisible((sender as TreeListLookUpEdit).Properties.TreeList.FocusedNode);
    }

    /// <summary>
    /// Each tree's handler only supplies its element type to onCustomDrawNodeImages.
    /// </summary>
    private void handleCustomDrawDNodeImages(object sender, DevExpress.XtraTreeList.CustomDrawNodeImagesEventArgs e)
    {
        onCustomDrawNodeImages(sender, e, ElementType.Unit);
    }

    private void handleCustomDrawGNodeImages(object sender, DevExpress.XtraTreeList.CustomDrawNodeImagesEventArgs e)
    {
        onCustomDrawNodeImages(sender, e, ElementType.Geofence);
    }

    private void handleCustomDDNodeImages(object sender, DevExpress.XtraTreeList.CustomDrawNodeImagesEventArgs e)
    {
        onCustomDrawNodeImages(sender, e, ElementType.Driver);
    }

    private void handleCustomDINodeImages(object sender, DevExpress.XtraTreeList.CustomDrawNodeImagesEventArgs e)
    {
        onCustomDrawNodeImages(sender, e, ElementType.Implement);
    }

    private void handleCustomDTaskNodeImages(object sender, DevExpress.XtraTreeList.CustomDrawNodeImagesEventArgs e)
    {
        onCustomDrawNodeImages(sender, e, ElementType.Task);
    }

    /// <summary>
    /// Root rows keep default drawing. Others are drawn here with the shell's image index and hue:
    /// groups as a blank background with an inset tinted icon, elements as a full-size tinted icon.
    /// </summary>
    private void onCustomDrawNodeImages(object sender, DevExpress.XtraTreeList.CustomDrawNodeImagesEventArgs e, ElementType eType)
    {
        var tree = (TreeList)sender;
        var row = tree.GetDataRecordByNode(e.Node) as ElementTreeListNode;
        if (row is null || row.Type == GroupNodeType.Root) return;
        // Marked handled before the image checks, so a missing image list or image leaves the slot
        // empty rather than default-drawn.
        e.Handled = true;

        var p = _shellProvider.GetImageProps(eType, row.GUID);

        var images = (ImageCollection)tree.SelectImageList;
        if (images is null)
            return;
        var image = images.Images[p.image];
        System.Drawing.Color color = System.Drawing.Color.FromArgb(p.hue);
        GroupNodeType type = row.Type;

        if (type == GroupNodeType.Group)
        {
            System.Drawing.Image memBlankPicture = images.Images["MemBlank"];
            // The shared blank image is locked while drawn.
            lock (memBlankPicture)
                e.Graphics.DrawImage(memBlankPicture, e.SelectImageLocation);
            if (image is null)
                return;
            // Insets scale with the icon's width against 32 pixels: a 32-pixel icon is drawn at
            // offset 3,5 and size 26 by 26, while a 16-pixel one, with ratio 0.5, lands at 1,2 and
            // size 13 by 13.
            float ratio = image.Width / 32f;

            imageAttributes.SetColorMatrix(color.getColorMatrix());
            e.Graphics.DrawImage(image, new Rectangle((int)(e.SelectImageLocation.X + 3 * ratio),
                (int)(e.SelectImageLocation.Y + 5 * ratio),
                (int)(image.Width - 6 * ratio), (int)(image.Height - 6 * ratio)), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
            return;
        }

        // Only Element rows draw a single tinted icon; other row types draw nothing.
        if (type != GroupNodeType.Element || image is null) return;

        imageAttributes.SetColorMatrix(color.getColorMatrix());
        e.Graphics.DrawImage(image, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, image.Width, image.Height),
            0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
    }

    /// <summary>
    /// 取出typeCollection
    /// </summary>
    public Image[] GetTypeImages()
    {
        // Returns the type icons in the same PropType order the combo uses for its image indexes.
        return this._images.Images.ToArray();
    }

    #region 树形菜单

    /// <summary>
    /// Raises BeforeFocusNode only when someone has subscribed.
    /// </summary>
    protected virtual void OnBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
    {
        if (BeforeFocusNode is null)
            return;
        BeforeFocusNode(sender, e);
    }

    /// <summary>
    /// Receives CheckNodeEnabled from each DisableRowTreeList wired in addNodesToResult and passes
    /// it on to this class's event.
    /// </summary>
    private void TaskTreeList_CheckNodeEnabled(object? sender, NodeEnabledEventArgs e)
    {
        OnCheckNodeEnabled(sender, e);
    }

    protected virtual void OnCheckNodeEnabled(object? sender, NodeEnabledEventArgs e)
    {
        if (CheckNodeEnabled is null)
            return;
        CheckNodeEnabled(sender, e);
    }
    #endregion

    /// <summary>
    /// Used only when _availableTypes is not null; keeps combo items whose value is in the allowed
    /// list.
    /// </summary>
    private bool filterEditTypes(LookUpEditItem t)
    {
        return _availableTypes.Contains((PropType)t.Value);
    }


    /// <summary>
    /// Used by itemMemoExEdit_KeyPress to focus the memo popup before replaying the key.
    /// </summary>
    [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
    private static extern int SetForegroundWindow(IntPtr hWnd);
}
