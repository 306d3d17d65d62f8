/*
 * Supplies the in-place editors a value column uses to show and edit typed property values, and
 * turns raw values into display text. The constructor stores its options and culture data first,
 * then InitializeComponent builds and wires every editor from those fields, then LoadLookUpItems
 * fills the element lists behind the five tree lookup editors. Callers then ask GetRepositoryItem
 * for the editor that fits a PropType and value. GetDisplayText and the CustomDisplayText handlers
 * search the same element lists that the lookups use as DataSource. Button clicks on most editors
 * go to the callback given to the constructor.
 */
#region Using directives

using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;
using System;
using System.Globalization;
using ZennoDor.Modules.ElementSelector;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using System.Linq;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraTreeList;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using ZennoDor.Controls;

#endregion

namespace GarraTix.Classes
{
    /// <summary>
    /// A repository of shared editor templates that a grid or tree column can assign per row. It
    /// re-raises tree-list focus and row-enabled queries through its own events.
    /// </summary>
    public class RegistryValuePersistentRepository : PersistentRepository
    {
        /// <summary>
        /// Used after a memo popup is opened from a key press, so the popup window takes the
        /// keystroke that SendKeys replays.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern int SetForegroundWindow(IntPtr point);

        /// <summary>
        /// Each of these five lists is the DataSource of one lookup editor (device, geofence,
        /// driver, route, parameter, in that order). LoadLookUpItems refills the same instance in
        /// place, so both the editor and GetDisplayText see the new content without rebinding.
        /// </summary>
        private readonly List<ElementTreeListNode> mAssignedRegItems = new List<ElementTreeListNode>();
        private readonly List<ElementTreeListNode> mXstoreLevels = new List<ElementTreeListNode>();
        private readonly List<ElementTreeListNode> mModeButtonsList = new List<ElementTreeListNode>();
        private readonly List<ElementTreeListNode> mEventsList = new List<ElementTreeListNode>();
        private readonly List<ElementTreeListNode> mSourcesList = new List<ElementTreeListNode>();

        private readonly IZennoDor mShell;

        /// <summary>
        /// Never null after construction, because a null argument is replaced by a no-op. This
        /// matters because InitializeComponent subscribes its Invoke method to many ButtonClick
        /// events.
        /// </summary>
        private readonly Action<object, ButtonPressedEventArgs> mValueColumnButtonClick;

        private ImageCollection mTypeImages;
        private RepositoryItemImageComboBox mTypeComboBox;
        private RepositoryItemSpinEdit mSpinEdit;
        private RepositoryItemDateEdit mDateEdit;
        private RepositoryItemButtonEdit mEllipsisEdit;
        private RepositoryItemCheckedComboBoxEdit mDaysComboBox;
        private RepositoryItemButtonEdit mTableEdit;
        private RepositoryItemTimeEdit mTimeEdit;
        private RepositoryItemColorPickEdit mColorPickEdit;
        private RepositoryItemButtonEdit mTextEdit;
        private RepositoryItemButtonEdit mUncheckedEdit;
        private RepositoryItemMemoExEdit mMemoExEdit;
        private RepositoryItemButtonEdit mCheckedEdit;
        private RepositoryItemButtonEdit mReadOnlyEdit;
        private RepositoryItemButtonEdit mBinaryDataEdit;
        private RepositoryItemTreeListLookUpEdit mDeviceLookUpEdit;
        private RepositoryItemTreeListLookUpEdit mGeofenceLookUpEdit;
        private RepositoryItemTreeListLookUpEdit mDriverLookUpEdit;
        private RepositoryItemTreeListLookUpEdit mRouteLookUpEdit;
        private RepositoryItemTreeListLookUpEdit mParameterLookUpEdit;
        private DisableRowTreeList mDeviceTreeList;
        private DisableRowTreeList mGeofenceTreeList;
        private DisableRowTreeList mDriverTreeList;
        private DisableRowTreeList mRouteTreeList;
        private DisableRowTreeList mParameterTreeList;
        private TreeListColumn mNameColumn;
        /// <summary>
        /// One button instance each, added to the Buttons of nearly every editor when the matching
        /// constructor flag is set. Clicks reach mValueColumnButtonClick, which tells them apart by
        /// the button in the event args.
        /// </summary>
        private EditorButton mTableButton;
        private EditorButton mDeleteButton;
        private readonly UserLookAndFeel mLookAndFeel;
        /// <summary>
        /// Null means every type is offered in the type combo and every lookup list is loaded.
        /// </summary>
        private readonly PropType[] mTypes;
        /// <summary>
        /// Reused for every node image draw. Each draw replaces its remap table before drawing.
        /// </summary>
        private readonly ImageAttributes mImageAttributes = new ImageAttributes();
        private readonly bool mCreateTableButton;
        private readonly bool mCreateDeleteButton;
        private readonly bool mShowTypeImages;
        /// <summary>
        /// Abbreviated day names are indexed Sunday = 0 through Saturday = 6. mFirstDayOfWeek uses
        /// the same numbering. Together they rotate the day checklist and the day text so the list
        /// starts on the culture's first day.
        /// </summary>
        private readonly string[] mDayNames;
        private readonly int mFirstDayOfWeek;

        /// <summary>
        /// Declared for subscribers, but OnBeforeFocusNode is the only code here that raises it.
        /// </summary>
        public event BeforeFocusNodeEventHandler BeforeFocusNode;

        /// <summary>
        /// Raised for every tree-list row-enabled query coming from a lookup that LoadLookUpItems
        /// has loaded. Handlers decide whether that row is enabled.
        /// </summary>
        public event EventHandler<NodeEnabledEventArgs> CheckNodeEnabled;

        /// <summary>
        /// Marked obsolete with error set to true, so any compiled call to this constructor fails.
        /// It would run InitializeComponent with every option field left at its default.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public RegistryValuePersistentRepository()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The options must be assigned before InitializeComponent runs, because it reads every one
        /// of them. guid is used only to load the parameter lookup.
        /// </summary>
        public RegistryValuePersistentRepository(
            IZennoDor shellProvider,
            UserLookAndFeel lookAndFeel,
            PropType[] types,
            Guid guid,
            Action<object, ButtonPressedEventArgs> valueColumnButtonClick,
            bool createTableButton = false,
            bool createDeleteButton = false,
            bool showTypeImages = true)
        {
            mLookAndFeel = lookAndFeel;
            mTypes = types;
            // The no-op keeps the later ButtonClick subscriptions from working on a null delegate.
            mValueColumnButtonClick = valueColumnButtonClick ?? ((_, __) => {});
            mCreateTableButton = createTableButton;
            mCreateDeleteButton = createDeleteButton;
            mShowTypeImages = showTypeImages;

            // Day names and the first day come from the Resources.lang culture, not the current UI
            // culture. For example, a culture whose week starts on Monday gives mFirstDayOfWeek =
            // 1.
            CultureInfo culture = new CultureInfo(Resources.lang);
            mDayNames = DateTimeFormatInfo.GetInstance(culture).AbbreviatedDayNames;
            mFirstDayOfWeek = (int)DateTimeFormatInfo.GetInstance(culture).FirstDayOfWeek;

            mShell = shellProvider;

            // Called after all fields are set and before any lookup is loaded, because
            // LoadLookUpItems needs the tree lists that InitializeComponent creates.
            InitializeComponent();

            // Each lookup is loaded only when its type is allowed. When mTypes is null, all five
            // are loaded.
            if (types == null || types.Contains(PropType.Device))
            {
                LoadLookUpItems(ElementType.Device, mAssignedRegItems, mDeviceLookUpEdit);
            }

            if (types == null || types.Contains(PropType.Geofence))
            {
                LoadLookUpItems(ElementType.Geofence, mXstoreLevels, mGeofenceLookUpEdit);
            }

            if (types == null || types.Contains(PropType.Driver))
            {
                LoadLookUpItems(ElementType.Driver, mModeButtonsList, mDriverLookUpEdit);
            }

            if (types == null || types.Contains(PropType.Route))
            {
                LoadLookUpItems(ElementType.Route, mEventsList, mRouteLookUpEdit);
            }

            if (types == null || types.Contains(PropType.Parameter))
            {
                // Parameters go through the Guid overload, which asks the shell for elements under
                // that id instead of listing by element type.
                LoadLookUpItems(ElementType.Parameter, mSourcesList, mParameterLookUpEdit, guid);
            }
        }

        /// <summary>
        /// Creates every editor inside BeginInit/EndInit and adds it to Items. It attaches the
        /// optional table and delete buttons and wires all handlers. Each type combo item uses the
        /// numeric PropType as its image index, so the order of images added to mTypeImages must
        /// follow the PropType numbering. The day checklist drops the last flag item, then rewrites
        /// items 0–6 so item i shows day (i + first) % 7 with bit value 1 &lt;&lt; that day. All
        /// five lookup trees share the one mNameColumn, which sorts in Custom mode through
        /// OnCompareNodeValues.
        /// </summary>
        private void InitializeComponent()
        {
            this.mTypeImages = new DevExpress.Utils.ImageCollection();
            this.mTypeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.mTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.mSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.mDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.mTimeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.mMemoExEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.mColorPickEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
            this.mCheckedEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.mUncheckedEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.mTableEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.mDeviceLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit();
            this.mGeofenceLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit();
            this.mDriverLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit();
            this.mRouteLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit();
            this.mParameterLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit();
            this.mDeviceTreeList = new ZennoDor.Controls.DisableRowTreeList();
            this.mGeofenceTreeList = new ZennoDor.Controls.DisableRowTreeList();
            this.mDriverTreeList = new ZennoDor.Controls.DisableRowTreeList();
            this.mRouteTreeList = new ZennoDor.Controls.DisableRowTreeList();
            this.mParameterTreeList = new ZennoDor.Controls.DisableRowTreeList();
            this.mNameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mReadOnlyEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.mBinaryDataEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.mEllipsisEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.mDaysComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.mTableButton = new DevExpress.XtraEditors.Controls.EditorButton();
            this.mDeleteButton = new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete);
            ((System.ComponentModel.ISupportInitialize)(this.mTypeImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTypeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDateEdit.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTimeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMemoExEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mColorPickEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCheckedEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mUncheckedEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTableEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDeviceLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGeofenceLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDriverLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRouteLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mParameterLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDeviceTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGeofenceTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDriverTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRouteTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mParameterTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mReadOnlyEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBinaryDataEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mEllipsisEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDaysComboBox)).BeginInit();
            // 
            // mTableButton
            // 
            if (this.mCreateTableButton)
            {
                this.mTableButton.ToolTip = Resources.StrPropertyTableToolTip;
            }
            // 
            // mDeleteButton
            // 
            if (this.mCreateDeleteButton)
            {
                this.mDeleteButton.ToolTip = Resources.StrPropertyTableToolTip;
            }
            // 
            // RegistryValuePersistentRepository
            // 
            this.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mTypeComboBox,
            this.mTextEdit,
            this.mSpinEdit,
            this.mDateEdit,
            this.mTimeEdit,
            this.mMemoExEdit,
            this.mColorPickEdit,
            this.mCheckedEdit,
            this.mUncheckedEdit,
            this.mTableEdit,
            this.mDeviceLookUpEdit,
            this.mGeofenceLookUpEdit,
            this.mDriverLookUpEdit,
            this.mRouteLookUpEdit,
            this.mParameterLookUpEdit,
            this.mReadOnlyEdit,
            this.mBinaryDataEdit,
            this.mEllipsisEdit,
            this.mDaysComboBox});
            // 
            // mTypeImages
            // 
            this.mTypeImages.Images.Add(Resources.type_int);
            this.mTypeImages.Images.Add(Resources.type_double);
            this.mTypeImages.Images.Add(Resources.type_datetime);
            this.mTypeImages.Images.Add(Resources.type_table);
            this.mTypeImages.Images.Add(Resources.type_timestamp);
            this.mTypeImages.Images.Add(Resources.type_string);
            this.mTypeImages.Images.Add(Resources.type_color);
            this.mTypeImages.Images.Add(Resources.type_bool);
            this.mTypeImages.Images.Add(Resources.type_float);
            this.mTypeImages.Images.Add(Resources.type_binary);
            this.mTypeImages.Images.Add(Resources.type_array);
            this.mTypeImages.Images.Add(Resources.type_decimal);
            this.mTypeImages.Images.Add(Resources.type_short);
            this.mTypeImages.Images.Add(Resources.type_long);
            this.mTypeImages.Images.Add(Resources.type_device);
            this.mTypeImages.Images.Add(Resources.type_geofence);
            this.mTypeImages.Images.Add(Resources.type_driver);
            this.mTypeImages.Images.Add(Resources.type_route);
            this.mTypeImages.Images.Add(Resources.type_parameter);
            this.mTypeImages.Images.Add(Resources.type_parameter);
            // 
            // mTypeComboBox
            // 
            this.mTypeComboBox.AutoHeight = false;
            this.mTypeComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mTypeComboBox.Name = "uov";
            if (!this.mShowTypeImages)
            {
                this.mTypeComboBox.QueryPopUp += this.OnTypeComboBoxQueryPopUp;
                this.mTypeComboBox.Validating += this.OnTypeComboBoxValidating;
            }
            else
            {
                this.mTypeComboBox.SmallImages = this.mTypeImages;
            }
            if (this.mTypes != null)
            {
                this.mTypeComboBox.Items.AddRange(Resources.RepositoryTypeGridColumnItems
                    .Where(this.IsAllowedType)
                    .Select(item => new ImageComboBoxItem(item.Text, item.Value, (int)(PropType)item.Value))
                    .ToArray());
            }
            else
            {
                this.mTypeComboBox.Items.AddRange(Resources.RepositoryTypeGridColumnItems
                    .Select(item => new ImageComboBoxItem(item.Text, item.Value, (int)(PropType)item.Value))
                    .ToArray());
            }
            this.mTypeComboBox.DropDownRows = this.mTypeComboBox.Items.Count;
            // 
            // mTextEdit
            // 
            this.mTextEdit.AutoHeight = false;
            this.mTextEdit.Name = "upd";
            if (this.mCreateTableButton)
            {
                this.mTextEdit.Buttons.Add(this.mTableButton);
            }
            if (this.mCreateDeleteButton)
            {
                this.mTextEdit.Buttons.Add(this.mDeleteButton);
            }
            this.mTextEdit.ButtonClick += this.mValueColumnButtonClick.Invoke;
            // 
            // mSpinEdit
            // 
            this.mSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.mSpinEdit.AutoHeight = false;
            this.mSpinEdit.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
            this.mSpinEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this.mSpinEdit.Name = "uow";
            this.mSpinEdit.MaxValue = new decimal(int.MaxValue);
            this.mSpinEdit.MinValue = new decimal(int.MinValue);
            if (this.mCreateTableButton)
            {
                this.mSpinEdit.Buttons.Add(this.mTableButton);
            }
            if (this.mCreateDeleteButton)
            {
                this.mSpinEdit.Buttons.Add(this.mDeleteButton);
            }
            this.mSpinEdit.ButtonClick += this.mValueColumnButtonClick.Invoke;
            // 
            // mDateEdit
            // 
            this.mDateEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.mDateEdit.AutoHeight = false;
            this.mDateEdit.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.mDateEdit.CalendarTimeProperties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
            this.mDateEdit.Name = "uox";
            if (this.mCreateTableButton)
            {
                this.mDateEdit.Buttons.Add(this.mTableButton);
            }
            if (this.mCreateDeleteButton)
            {
                this.mDateEdit.Buttons.Add(this.mDeleteButton);
            }
            this.mDateEdit.ButtonClick += this.mValueColumnButtonClick.Invoke;
            // 
            // mTimeEdit
            // 
            this.mTimeEdit.AutoHeight = false;
            this.mTimeEdit.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.mTimeEdit.Name = "upb";
            if (this.mCreateTableButton)
            {
                this.mTimeEdit.Buttons.Add(this.mTableButton);
            }
            if (this.mCreateDeleteButton)
            {
                this.mTimeEdit.Buttons.Add(this.mDeleteButton);
            }
            this.mTimeEdit.ButtonClick += this.mValueColumnButtonClick.Invoke;
            // 
            // mMemoExEdit
            // 
            this.mMemoExEdit.AutoHeight = false;
            this.mMemoExEdit.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.mMemoExEdit.Name = "upf";
            this.mMemoExEdit.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.mMemoExEdit.ShowIcon = false;
            this.mMemoExEdit.Validating += this.OnMemoExEditValidating;
            this.mMemoExEdit.KeyPress += this.OnMemoExEditKeyPress;
            if (this.mCreateTableButton)
            {
                this.mMemoExEdit.Buttons.Add(this.mTableButton);
            }
            if (this.mCreateDeleteButton)
            {
                this.mMemoExEdit.Buttons.Add(this.mDeleteButton);
            }
            this.mMemoExEdit.ButtonClick += this.mValueColumnButtonClick.Invoke;
            // 
            // mColorPickEdit
            // 
            this.mColorPickEdit.AutoHeight = false;
            this.mColorPickEdit.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.mColorPickEdit.Name = "upc";
            this.mColorPickEdit.StoreColorAsInteger = true;
            this.mColorPickEdit.KeyPress += this.OnColorPickEditKeyPress;
            if (this.mCreateTableButton)
            {
                this.mColorPickEdit.Buttons.Add(this.mTableButton);
            }
            if (this.mCreateDeleteButton)
            {
                this.mColorPickEdit.Buttons.Add(this.mDeleteButton);
            }
            this.mColorPickEdit.ButtonClick += this.mValueColumnButtonClick.Invoke;
            // 
            // check box images
            // 
            DevExpress.Skins.Skin skin = DevExpress.Skins.EditorsSkins.GetSkin(this.mLookAndFeel);
            string checkBoxElementName = DevExpress.Skins.EditorsSkins.SkinCheckBox;
            DevExpress.Utils.ImageCollection checkBoxImages = skin[checkBoxElementName].Image.GetImages();
            // 
            // mCheckedEdit
            // 
            this.mCheckedEdit.AutoHeight = false;
            DevExpress.XtraEditors.Controls.EditorButton checkedButton = new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph);
            checkedButton.Image = checkBoxImages.Images[0];
            this.mCheckedEdit.Buttons.Add(checkedButton);
            this.mCheckedEdit.Name = "upg";
            this.mCheckedEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.mCheckedEdit.ButtonClick += this.mValueColumnButtonClick.Invoke;
            this.mCheckedEdit.CustomDisplayText += this.OnBoolCustomDisplayText;
            this.mCheckedEdit.KeyPress += this.OnCheckEditKeyPress;
            if (this.mCreateTableButton)
            {
                this.mCheckedEdit.Buttons.Add(this.mTableButton);
            }
            if (this.mCreateDeleteButton)
            {
                this.mCheckedEdit.Buttons.Add(this.mDeleteButton);
            }
            // 
            // mUncheckedEdit
            // 
            this.mUncheckedEdit.AutoHeight = false;
            DevExpress.XtraEditors.Controls.EditorButton uncheckedButton = new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph);
            uncheckedButton.Image = checkBoxImages.Images[4];
            this.mUncheckedEdit.Buttons.Add(uncheckedButton);
            this.mUncheckedEdit.Name = "upe";
            this.mUncheckedEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.mUncheckedEdit.ButtonClick += this.mValueColumnButtonClick.Invoke;
            this.mUncheckedEdit.CustomDisplayText += this.OnBoolCustomDisplayText;
            this.mUncheckedEdit.KeyPress += this.OnCheckEditKeyPress;
            if (this.mCreateTableButton)
            {
                this.mUncheckedEdit.Buttons.Add(this.mTableButton);
            }
            if (this.mCreateDeleteButton)
            {
                this.mUncheckedEdit.Buttons.Add(this.mDeleteButton);
            }
            // 
            // mTableEdit
            // 
            this.mTableEdit.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.mTableEdit.AutoHeight = false;
            this.mTableEdit.Name = "upa";
            this.mTableEdit.ReadOnly = true;
            this.mTableEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.mTableEdit.CustomDisplayText += this.OnTableCustomDisplayText;
            this.mTableEdit.KeyPress += this.OnTableEditKeyPress;
            if (this.mCreateTableButton)
            {
                this.mTableEdit.Buttons.Add(this.mTableButton);
            }
            if (this.mCreateDeleteButton)
            {
                this.mTableEdit.Buttons.Add(this.mDeleteButton);
            }
            this.mTableEdit.ButtonClick += this.mValueColumnButtonClick.Invoke;
            // 
            // mDeviceLookUpEdit
            // 
            this.mDeviceLookUpEdit.AllowMouseWheel = false;
            this.mDeviceLookUpEdit.AutoHeight = false;
            this.mDeviceLookUpEdit.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.mDeviceLookUpEdit.DisplayMember = "Name";
            this.mDeviceLookUpEdit.Name = "upj";
            this.mDeviceLookUpEdit.NullText = "";
            this.mDeviceLookUpEdit.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.mDeviceLookUpEdit.PopupFormSize = new System.Drawing.Size(150, 150);
            this.mDeviceLookUpEdit.ShowPopupShadow = false;
            this.mDeviceLookUpEdit.TreeList = this.mDeviceTreeList;
            this.mDeviceLookUpEdit.ValueMember = "ElementInfo";
            this.mDeviceLookUpEdit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.mDeviceLookUpEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.mDeviceLookUpEdit.ImmediatePopup = true;
            this.mDeviceLookUpEdit.AutoExpandAllNodes = true;
            this.mDeviceLookUpEdit.CloseUp += this.OnLookUpEditCloseUp;
            this.mDeviceLookUpEdit.Validating += this.OnLookUpEditValidating;
            this.mDeviceLookUpEdit.Popup += this.OnLookUpEditPopup;
            this.mDeviceLookUpEdit.CustomDisplayText += this.OnLookUpEditCustomDisplayText;
            if (this.mCreateTableButton)
            {
                this.mDeviceLookUpEdit.Buttons.Add(this.mTableButton);
            }
            if (this.mCreateDeleteButton)
            {
                this.mDeviceLookUpEdit.Buttons.Add(this.mDeleteButton);
            }
            this.mDeviceLookUpEdit.ButtonClick += this.mValueColumnButtonClick.Invoke;
            // 
            // mDeviceTreeList
            // 
            this.mDeviceTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.mNameColumn});
            this.mDeviceTreeList.Location = new System.Drawing.Point(0, 0);
            this.mDeviceTreeList.Name = "upo";
            this.mDeviceTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            this.mDeviceTreeList.OptionsFilter.AllowFilterEditor = true;
            this.mDeviceTreeList.PreviewFieldName = string.Empty;
            this.mDeviceTreeList.OptionsView.ShowColumns = false;
            this.mDeviceTreeList.OptionsView.ShowHorzLines = false;
            this.mDeviceTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.mDeviceTreeList.OptionsView.ShowIndicator = false;
            this.mDeviceTreeList.OptionsView.ShowVertLines = false;
            this.mDeviceTreeList.Size = new System.Drawing.Size(200, 200);
            this.mDeviceTreeList.TabIndex = 0;
            this.mDeviceTreeList.CustomDrawNodeImages += this.OnDeviceCustomDrawNodeImages;
            this.mDeviceTreeList.GetNodeDisplayValue += this.OnGetNodeDisplayValue;
            this.mDeviceTreeList.CompareNodeValues += this.OnCompareNodeValues;
            // 
            // mGeofenceLookUpEdit
            // 
            this.mGeofenceLookUpEdit.AllowMouseWheel = false;
            this.mGeofenceLookUpEdit.AutoHeight = false;
            this.mGeofenceLookUpEdit.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.mGeofenceLookUpEdit.DisplayMember = "Name";
            this.mGeofenceLookUpEdit.Name = "upk";
            this.mGeofenceLookUpEdit.NullText = "";
            this.mGeofenceLookUpEdit.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.mGeofenceLookUpEdit.PopupFormSize = new System.Drawing.Size(150, 150);
            this.mGeofenceLookUpEdit.ShowPopupShadow = false;
            this.mGeofenceLookUpEdit.TreeList = this.mGeofenceTreeList;
            this.mGeofenceLookUpEdit.ValueMember = "ElementInfo";
            this.mGeofenceLookUpEdit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.mGeofenceLookUpEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.mGeofenceLookUpEdit.ImmediatePopup = true;
            this.mGeofenceLookUpEdit.AutoExpandAllNodes = false;
            this.mGeofenceLookUpEdit.CloseUp += this.OnLookUpEditCloseUp;
            this.mGeofenceLookUpEdit.Validating += this.OnLookUpEditValidating;
            this.mGeofenceLookUpEdit.Popup += this.OnLookUpEditPopup;
            this.mGeofenceLookUpEdit.CustomDisplayText += this.OnLookUpEditCustomDisplayText;
            if (this.mCreateTableButton)
            {
                this.mGeofenceLookUpEdit.Buttons.Add(this.mTableButton);
            }
            if (this.mCreateDeleteButton)
            {
                this.mGeofenceLookUpEdit.Buttons.Add(this.mDeleteButton);
            }
            this.mGeofenceLookUpEdit.ButtonClick += this.mValueColumnButtonClick.Invoke;
            // 
            // mGeofenceTreeList
            // 
            this.mGeofenceTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.mNameColumn});
            this.mGeofenceTreeList.Location = new System.Drawing.Point(0, 0);
            this.mGeofenceTreeList.Name = "upp";
            this.mGeofenceTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            this.mGeofenceTreeList.OptionsFilter.AllowFilterEditor = true;
            this.mGeofenceTreeList.OptionsFind.FindDelay = 100;
            this.mGeofenceTreeList.PreviewFieldName = string.Empty;
            this.mGeofenceTreeList.OptionsView.ShowColumns = false;
            this.mGeofenceTreeList.OptionsView.ShowHorzLines = false;
            this.mGeofenceTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.mGeofenceTreeList.OptionsView.ShowIndicator = false;
            this.mGeofenceTreeList.OptionsView.ShowVertLines = false;
            this.mGeofenceTreeList.Size = new System.Drawing.Size(200, 200);
            this.mGeofenceTreeList.TabIndex = 0;
            this.mGeofenceTreeList.CustomDrawNodeImages += this.OnGeofenceCustomDrawNodeImages;
            this.mGeofenceTreeList.CompareNodeValues += this.OnCompareNodeValues;
            // 
            // mNameColumn
            // 
            this.mNameColumn.FieldName = "Name";
            this.mNameColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.mNameColumn.Name = "upt";
            this.mNameColumn.OptionsColumn.AllowEdit = false;
            this.mNameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.mNameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.mNameColumn.Visible = true;
            this.mNameColumn.VisibleIndex = 0;
            // 
            // mDriverLookUpEdit
            // 
            this.mDriverLookUpEdit.AllowMouseWheel = false;
            this.mDriverLookUpEdit.AutoHeight = false;
            this.mDriverLookUpEdit.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.mDriverLookUpEdit.DisplayMember = "Name";
            this.mDriverLookUpEdit.Name = "upl";
            this.mDriverLookUpEdit.NullText = "";
            this.mDriverLookUpEdit.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.mDriverLookUpEdit.PopupFormSize = new System.Drawing.Size(150, 150);
            this.mDriverLookUpEdit.ShowPopupShadow = false;
            this.mDriverLookUpEdit.TreeList = this.mDriverTreeList;
            this.mDriverLookUpEdit.ValueMember = "ElementInfo";
            this.mDriverLookUpEdit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.mDriverLookUpEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.mDriverLookUpEdit.ImmediatePopup = true;
            this.mDriverLookUpEdit.AutoExpandAllNodes = true;
            this.mDriverLookUpEdit.CloseUp += this.OnLookUpEditCloseUp;
            this.mDriverLookUpEdit.Validating += this.OnLookUpEditValidating;
            this.mDriverLookUpEdit.Popup += this.OnLookUpEditPopup;
            this.mDriverLookUpEdit.CustomDisplayText += this.OnLookUpEditCustomDisplayText;
            if (this.mCreateTableButton)
            {
                this.mDriverLookUpEdit.Buttons.Add(this.mTableButton);
            }
            if (this.mCreateDeleteButton)
            {
                this.mDriverLookUpEdit.Buttons.Add(this.mDeleteButton);
            }
            this.mDriverLookUpEdit.ButtonClick += this.mValueColumnButtonClick.Invoke;
            // 
            // mDriverTreeList
            // 
            this.mDriverTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.mNameColumn});
            this.mDriverTreeList.Location = new System.Drawing.Point(0, 0);
            this.mDriverTreeList.Name = "upq";
            this.mDriverTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            this.mDriverTreeList.OptionsFilter.AllowFilterEditor = true;
            this.mDriverTreeList.OptionsFind.FindDelay = 100;
            this.mDriverTreeList.OptionsView.ShowColumns = false;
            this.mDriverTreeList.OptionsView.ShowHorzLines = false;
            this.mDriverTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.mDriverTreeList.OptionsView.ShowIndicator = false;
            this.mDriverTreeList.OptionsView.ShowVertLines = false;
            this.mDriverTreeList.Size = new System.Drawing.Size(200, 200);
            this.mDriverTreeList.TabIndex = 0;
            this.mDriverTreeList.CustomDrawNodeImages += this.OnDriverCustomDrawNodeImages;
            this.mDriverTreeList.CompareNodeValues += this.OnCompareNodeValues;
            // 
            // mRouteLookUpEdit
            // 
            this.mRouteLookUpEdit.AllowMouseWheel = false;
            this.mRouteLookUpEdit.AutoHeight = false;
            this.mRouteLookUpEdit.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.mRouteLookUpEdit.DisplayMember = "Name";
            this.mRouteLookUpEdit.Name = "upm";
            this.mRouteLookUpEdit.NullText = "";
            this.mRouteLookUpEdit.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.mRouteLookUpEdit.PopupFormSize = new System.Drawing.Size(150, 150);
            this.mRouteLookUpEdit.ShowPopupShadow = false;
            this.mRouteLookUpEdit.TreeList = this.mRouteTreeList;
            this.mRouteLookUpEdit.ValueMember = "ElementInfo";
            this.mRouteLookUpEdit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.mRouteLookUpEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.mRouteLookUpEdit.ImmediatePopup = true;
            this.mRouteLookUpEdit.AutoExpandAllNodes = true;
            this.mRouteLookUpEdit.CloseUp += this.OnLookUpEditCloseUp;
            this.mRouteLookUpEdit.Validating += this.OnLookUpEditValidating;
            this.mRouteLookUpEdit.Popup += this.OnLookUpEditPopup;
            this.mRouteLookUpEdit.CustomDisplayText += this.OnLookUpEditCustomDisplayText;
            if (this.mCreateTableButton)
            {
                this.mRouteLookUpEdit.Buttons.Add(this.mTableButton);
            }
            if (this.mCreateDeleteButton)
            {
                this.mRouteLookUpEdit.Buttons.Add(this.mDeleteButton);
            }
            this.mRouteLookUpEdit.ButtonClick += this.mValueColumnButtonClick.Invoke;
            // 
            // mRouteTreeList
            // 
            this.mRouteTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.mNameColumn});
            this.mRouteTreeList.Location = new System.Drawing.Point(0, 0);
            this.mRouteTreeList.Name = "upr";
            this.mRouteTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            this.mRouteTreeList.OptionsFilter.AllowFilterEditor = true;
            this.mRouteTreeList.OptionsFind.FindDelay = 100;
            this.mRouteTreeList.OptionsView.ShowColumns = false;
            this.mRouteTreeList.OptionsView.ShowHorzLines = false;
            this.mRouteTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.mRouteTreeList.OptionsView.ShowIndicator = false;
            this.mRouteTreeList.OptionsView.ShowVertLines = false;
            this.mRouteTreeList.Size = new System.Drawing.Size(200, 200);
            this.mRouteTreeList.TabIndex = 0;
            this.mRouteTreeList.CustomDrawNodeImages += this.OnRouteCustomDrawNodeImages;
            this.mRouteTreeList.CompareNodeValues += this.OnCompareNodeValues;
            // 
            // mParameterLookUpEdit
            // 
            this.mParameterLookUpEdit.AllowMouseWheel = false;
            this.mParameterLookUpEdit.AutoHeight = false;
            this.mParameterLookUpEdit.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.mParameterLookUpEdit.DisplayMember = "Name";
            this.mParameterLookUpEdit.Name = "upn";
            this.mParameterLookUpEdit.NullText = "";
            this.mParameterLookUpEdit.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.mParameterLookUpEdit.PopupFormSize = new System.Drawing.Size(150, 150);
            this.mParameterLookUpEdit.ShowPopupShadow = false;
            this.mParameterLookUpEdit.TreeList = this.mParameterTreeList;
            this.mParameterLookUpEdit.ValueMember = "ElementInfo";
            this.mParameterLookUpEdit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.mParameterLookUpEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.mParameterLookUpEdit.ImmediatePopup = true;
            this.mParameterLookUpEdit.AutoExpandAllNodes = true;
            this.mParameterLookUpEdit.CloseUp += this.OnLookUpEditCloseUp;
            this.mParameterLookUpEdit.Validating += this.OnLookUpEditValidating;
            this.mParameterLookUpEdit.Popup += this.OnLookUpEditPopup;
            this.mParameterLookUpEdit.CustomDisplayText += this.OnLookUpEditCustomDisplayText;
            if (this.mCreateTableButton)
            {
                this.mParameterLookUpEdit.Buttons.Add(this.mTableButton);
            }
            if (this.mCreateDeleteButton)
            {
                this.mParameterLookUpEdit.Buttons.Add(this.mDeleteButton);
            }
            this.mParameterLookUpEdit.ButtonClick += this.mValueColumnButtonClick.Invoke;
            // 
            // mParameterTreeList
            // 
            this.mParameterTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.mNameColumn});
            this.mParameterTreeList.Location = new System.Drawing.Point(0, 0);
            this.mParameterTreeList.Name = "ups";
            this.mParameterTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            this.mParameterTreeList.OptionsFilter.AllowFilterEditor = true;
            this.mParameterTreeList.OptionsFind.FindDelay = 100;
            this.mParameterTreeList.OptionsView.ShowColumns = false;
            this.mParameterTreeList.OptionsView.ShowHorzLines = false;
            this.mParameterTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.mParameterTreeList.OptionsView.ShowIndicator = false;
            this.mParameterTreeList.OptionsView.ShowVertLines = false;
            this.mParameterTreeList.Size = new System.Drawing.Size(200, 200);
            this.mParameterTreeList.TabIndex = 0;
            this.mParameterTreeList.CustomDrawNodeImages += this.OnParameterCustomDrawNodeImages;
            this.mParameterTreeList.CompareNodeValues += this.OnCompareNodeValues;
            // 
            // mReadOnlyEdit
            // 
            this.mReadOnlyEdit.AutoHeight = false;
            this.mReadOnlyEdit.Name = "uph";
            this.mReadOnlyEdit.ReadOnly = true;
            this.mReadOnlyEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // mBinaryDataEdit
            // 
            this.mBinaryDataEdit.AutoHeight = false;
            this.mBinaryDataEdit.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus));
            this.mBinaryDataEdit.Name = "upi";
            this.mBinaryDataEdit.ReadOnly = true;
            this.mBinaryDataEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            if (this.mCreateTableButton)
            {
                this.mBinaryDataEdit.Buttons.Add(this.mTableButton);
            }
            if (this.mCreateDeleteButton)
            {
                this.mBinaryDataEdit.Buttons.Add(this.mDeleteButton);
            }
            this.mBinaryDataEdit.ButtonClick += this.mValueColumnButtonClick.Invoke;
            this.mBinaryDataEdit.CustomDisplayText += this.OnBinaryDataCustomDisplayText;
            // 
            // mEllipsisEdit
            // 
            this.mEllipsisEdit.AutoHeight = false;
            this.mEllipsisEdit.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
            this.mEllipsisEdit.Name = "uoy";
            this.mEllipsisEdit.ReadOnly = true;
            this.mEllipsisEdit.ButtonClick += this.mValueColumnButtonClick.Invoke;
            // 
            // mDaysComboBox
            // 
            this.mDaysComboBox.Name = "uoz";
            this.mDaysComboBox.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.mDaysComboBox.SetFlags(typeof(FDayOfWeek));
            this.mDaysComboBox.Items.RemoveAt(this.mDaysComboBox.Items.Count - 1);
            this.mDaysComboBox.SelectAllItemVisible = false;
            for (int i = 0; i < 7; i++)
            {
                this.mDaysComboBox.Items[i].Description = this.mDayNames[(i + this.mFirstDayOfWeek) % 7];
                this.mDaysComboBox.Items[i].Value = (FDayOfWeek)(1 << (i + this.mFirstDayOfWeek) % 7);
            }
            this.mDaysComboBox.CustomDisplayText += this.OnDaysCustomDisplayText;
            if (this.mCreateTableButton)
            {
                this.mDaysComboBox.Buttons.Add(this.mTableButton);
            }
            if (this.mCreateDeleteButton)
            {
                this.mDaysComboBox.Buttons.Add(this.mDeleteButton);
            }
            this.mDaysComboBox.ButtonClick += this.mValueColumnButtonClick.Invoke;
            this.mDaysComboBox.DrawListBoxItem += this.OnDaysDrawListBoxItem;
            ((System.ComponentModel.ISupportInitialize)(this.mTypeImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTypeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDateEdit.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDateEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTimeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMemoExEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mColorPickEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCheckedEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mUncheckedEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTableEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDeviceLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGeofenceLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDriverLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRouteLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mParameterLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDeviceTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGeofenceTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDriverTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRouteTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mParameterTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mReadOnlyEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBinaryDataEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mEllipsisEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDaysComboBox)).EndInit();
            this.mDeviceTreeList.ForceInitialize();
            this.mDeviceTreeList.ForceInitialize();
            this.mDriverTreeList.ForceInitialize();
            this.mGeofenceTreeList.ForceInitialize();
            this.mRouteTreeList.ForceInitialize();
            this.mParameterTreeList.ForceInitialize();
        }

        /// <summary>
        /// Draws the Saturday and Sunday entries of the day checklist in red.
        /// </summary>
        private void OnDaysDrawListBoxItem(object sender, ListBoxDrawItemEventArgs e)
        {
            if ((FDayOfWeek)e.Item == FDayOfWeek.Saturday || (FDayOfWeek)e.Item == FDayOfWeek.Sunday)
            {
                e.Appearance.ForeColor = Color.Red;
            }
        }

        private void OnDaysCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Cleared first, so any value that is not an int or FDayOfWeek shows as blank.
            e.DisplayText = "";
            if (e.Value is int || e.Value is FDayOfWeek)
            {
                int days = (int)e.Value;
                e.DisplayText = this.GetDaysText(days);
            }
        }

        /// <summary>
        /// Sorts lookup nodes first by their Type, then by Name using a culture-aware
        /// string.Compare. Two nodes of the same Type named "B" and "A" sort as A, B.
        /// </summary>
        private void OnCompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            TreeList tree = (TreeList)sender;
            ElementTreeListNode val1 = tree.GetDataRecordByNode(e.Node1) as ElementTreeListNode;
            ElementTreeListNode val2 = tree.GetDataRecordByNode(e.Node2) as ElementTreeListNode;
            int val = val1.Type.CompareTo(val2.Type);
            if (val == 0)
            {
                val = string.Compare(val1.Name, val2.Name);
            }
            e.Result = val;
        }

        /// <summary>
        /// Wired only to the device tree. It appends the serial number after the name when the
        /// serial is valid. For example, name "Truck" with serial 12 shows "Truck", then
        /// Resources.RegistryValueManager_SnX, then "12".
        /// </summary>
        private void OnGetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
        {
            TreeList treeList = (TreeList)sender;
            ElementTreeListNode elementTreeListNode = treeList.GetDataRecordByNode(e.Node) as ElementTreeListNode;
            if (elementTreeListNode == null)
            {
                return;
            }
            string name = elementTreeListNode.Name;
            int serialNo = elementTreeListNode.SerialNo;
            if (!serialNo.IsInvalid())
            {
                name = name + Resources.RegistryValueManager_SnX + elementTreeListNode.SerialNo;
            }
            e.Value = name;
        }

        /// <summary>
        /// Used only when type images are hidden. Validation puts the images back on the editor
        /// that is being edited.
        /// </summary>
        private void OnTypeComboBoxValidating(object sender, CancelEventArgs e)
        {
            ((ImageComboBoxEdit)sender).Properties.SmallImages = mTypeImages;
        }

        /// <summary>
        /// Removes the images before the dropdown opens, so the list shows text only.
        /// </summary>
        private void OnTypeComboBoxQueryPopUp(object sender, CancelEventArgs e)
        {
            ((ImageComboBoxEdit)sender).Properties.SmallImages = null;
        }

        /// <summary>
        /// The first typed character opens the memo popup. The character is then replayed into the
        /// popup, so it is not lost in the closed cell.
        /// </summary>
        private void OnMemoExEditKeyPress(object sender, KeyPressEventArgs e)
        {
            MemoExEdit memoExEdit;
            if ((memoExEdit = sender as MemoExEdit) == null)
            {
                return;
            }
            if (memoExEdit.IsPopupOpen)
            {
                return;
            }
            memoExEdit.ShowPopup();
            SetForegroundWindow(memoExEdit.Handle);
            char c = e.KeyChar;
            string key = c.ToString(CultureInfo.CurrentCulture);
            // SendKeys treats these characters as commands, so they are wrapped in braces. For
            // example, '+' is sent as "{+}".
            if ("+^%~(){}[]".IndexOf(c) >= 0)
            {
                key = "{" + key + "}";
            }
            SendKeys.Send(key);
            // Marked handled so the original key press does not also reach the cell editor.
            e.Handled = true;
        }

        /// <summary>
        /// Space acts as a click on the first button, which is the check box glyph, so the click
        /// callback can toggle the value.
        /// </summary>
        private void OnCheckEditKeyPress(object sender, KeyPressEventArgs e)
        {
            ButtonEdit buttonEdit;
            if ((buttonEdit = sender as ButtonEdit) == null || e.KeyChar != ' ')
            {
                return;
            }
            // Buttons[0] is the glyph because it is added before the optional table and delete
            // buttons.
            buttonEdit.PerformClick(buttonEdit.Properties.Buttons[0]);
            e.Handled = true;
        }

        /// <summary>
        /// For the table editor, the first button is whichever button InitializeComponent added
        /// first, which is the table button when mCreateTableButton is set.
        /// </summary>
        private void OnTableEditKeyPress(object sender, KeyPressEventArgs e)
        {
            ButtonEdit buttonEdit;
            if ((buttonEdit = sender as ButtonEdit) == null || e.KeyChar != ' ')
            {
                return;
            }
            buttonEdit.PerformClick(buttonEdit.Properties.Buttons[0]);
            e.Handled = true;
        }

        /// <summary>
        /// Space opens the color popup only when it is closed, and the key press is then consumed.
        /// </summary>
        private void OnColorPickEditKeyPress(object sender, KeyPressEventArgs e)
        {
            ColorPickEdit colorPickEdit;
            if ((colorPickEdit = sender as ColorPickEdit) == null || colorPickEdit.IsPopupOpen || e.KeyChar != ' ')
            {
                return;
            }
            colorPickEdit.ShowPopup();
            e.Handled = true;
        }

        /// <summary>
        /// Lists elements by type, passing an empty Guid and false to the shell.
        /// </summary>
        private void LoadLookUpItems(ElementType elementType, List<ElementTreeListNode> items, RepositoryItemTreeListLookUpEdit edit)
        {
            GroupOrElementInfo[] nodes = mShell.GetElementsList(elementType, default(Guid), false);
            this.LoadLookUpItems(elementType, items, edit, nodes);
        }

        /// <summary>
        /// Lists the elements under the given id.
        /// </summary>
        private void LoadLookUpItems(ElementType elementType, List<ElementTreeListNode> items, RepositoryItemTreeListLookUpEdit edit, Guid guid)
        {
            GroupOrElementInfo[] nodes = mShell.GetElementsList(guid);
            this.LoadLookUpItems(elementType, items, edit, nodes);
        }

        /// <summary>
        /// Does the shared work for both overloads. It hooks the tree events, sets the node image
        /// list, fills the list, and binds it to the editor.
        /// </summary>
        private void LoadLookUpItems(ElementType elementType, List<ElementTreeListNode> items, RepositoryItemTreeListLookUpEdit edit, GroupOrElementInfo[] nodes)
        {
            if (mShell == null)
            {
                return;
            }
            edit.TreeList.BeforeFocusNode += this.OnTreeListBeforeFocusNode;
            DisableRowTreeList treeList = edit.TreeList as DisableRowTreeList;
            if (treeList != null)
            {
                treeList.CheckDisabledRows = true;
                treeList.CheckNodeEnabled += this.OnTreeListCheckNodeEnabled;
            }
            // Takes the first image collection the shell returns. DrawNodeImages later reads
            // images from this SelectImageList.
            ImageCollection imageCollection = mShell.GetImageCollections(elementType)[0];
            edit.TreeList.SelectImageList = imageCollection;
            // When the shell returns null, the list keeps its previous contents. Otherwise it is
            // cleared first so that a reload does not duplicate entries.
            if (nodes != null)
            {
                items.Clear();
                // A counter starting at 1 is passed by reference into the conversion.
                int num = 1;
                items.AddRange(nodes.ToElementListInfo(false, false, ref num, null, null, null, null, null, true));
            }
            // Only devices get extra logical entries added recursively, using the shell's registry
            // property and serial number lookups.
            if (elementType == ElementType.Device)
            {
                items.AddLogicalRecursive(ElementType.Device, new GetElementProps(mShell.RegistryManager.GetProps), new GetSerialNo(mShell.GetSerialNumber), null);
            }
            // Binds the same list instance that GetDisplayText searches.
            edit.DataSource = items;
        }

        /// <summary>
        /// Picks the editor for one cell. A PropertyTable value always gets the table editor,
        /// whatever the type.
        /// </summary>
        public RepositoryItem GetRepositoryItem(PropType type, object value)
        {
            RepositoryItemName name;
            var table = value as PropertyTable;
            if (table != null)
            {
                name = RepositoryItemName.Table;
                var valueUpdate = table;
                // Before the table editor is returned, the table's current and last raw values are
                // formatted into CurrValue and LastValue using its AssignedType.
                valueUpdate.CurrValue = GetDisplayText(valueUpdate.AssignedType, valueUpdate.CurrRawValue);
                valueUpdate.LastValue = GetDisplayText(valueUpdate.AssignedType, valueUpdate.LastRawValue);
            }
            else
            {
                switch (type)
                {
                    case PropType.Int:
                        name = RepositoryItemName.Integer;
                        break;
                    case PropType.Double:
                        name = RepositoryItemName.Double;
                        break;
                    case PropType.DateTime:
                        name = RepositoryItemName.DateTime;
                        break;
                    case PropType.Timestamp:
                        name = RepositoryItemName.Time;
                        break;
                    case PropType.String:
                        name = RepositoryItemName.String;
                        break;
                    case PropType.Color:
                        name = RepositoryItemName.Color;
                        break;
                    case PropType.Bool:
                        // A bool cell picks a different editor depending on its value, because
                        // each editor shows a fixed check glyph. Null and false both map to
                        // Unchecked.
                        name = value == null || value.Equals(false) ? RepositoryItemName.Unchecked : RepositoryItemName.Checked;
                        break;
                    case PropType.Table:
                        // The table type without a table button falls back to the read-only
                        // editor.
                        name = mCreateTableButton ? RepositoryItemName.Table : RepositoryItemName.ReadOnly;
                        break;
                    case PropType.Geofence:
                        name = RepositoryItemName.Geofence;
                        break;
                    case PropType.Driver:
                        name = RepositoryItemName.Driver;
                        break;
                    case PropType.Route:
                        name = RepositoryItemName.Route;
                        break;
                    case PropType.Parameter:
                        name = RepositoryItemName.Parameter;
                        break;
                    case PropType.Device:
                        name = RepositoryItemName.Device;
                        break;
                    case PropType.NoType:
                        // NoType gets no editor at all, so the caller gets null.
                        return null;
                    case PropType.Short:
                        name = RepositoryItemName.Integer;
                        break;
                    case PropType.Float:
                        name = RepositoryItemName.Double;
                        break;
                    case PropType.Decimal:
                        name = RepositoryItemName.Double;
                        break;
                    case PropType.Array:
                        name = RepositoryItemName.Binary;
                        break;
                    case PropType.Binary:
                        name = RepositoryItemName.Binary;
                        break;
                    case PropType.Long:
                        name = RepositoryItemName.Integer;
                        break;
                    case PropType.Days:
                        name = RepositoryItemName.Days;
                        break;
                    default:
                        name = RepositoryItemName.Text;
                        break;
                }
            }
            // Looks up the item in Items whose Name equals the text of the chosen
            // RepositoryItemName member.
            return this.Items[name.ToString()];
        }

        private void OnLookUpEditCloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            TreeListLookUpEdit treeListLookUpEdit = (TreeListLookUpEdit)sender;
            // An accepted popup choice clears any error shown on the lookup.
            if (e.AcceptValue)
            {
                treeListLookUpEdit.ErrorText = string.Empty;
            }
        }

        private void OnLookUpEditValidating(object sender, CancelEventArgs e)
        {
            TreeListLookUpEdit treeListLookUpEdit = (TreeListLookUpEdit)sender;
            // Stores the edited value in the shared Properties.Tag, so Tag holds the value from
            // the last validation on any cell that uses this editor.
            treeListLookUpEdit.Properties.Tag = treeListLookUpEdit.EditValue;
        }

        private void OnMemoExEditValidating(object sender, CancelEventArgs e)
        {
            MemoExEdit memoExEdit = (MemoExEdit)sender;
            // Like the lookup handler, this keeps the last validated memo value in the shared
            // Properties.Tag.
            memoExEdit.Properties.Tag = memoExEdit.EditValue;
        }

        /// <summary>
        /// A table whose CurrValue is null shows the value count and the last value. For example, 3
        /// values with LastValue "5" show "3. 5". Otherwise the default text is kept.
        /// </summary>
        private void OnTableCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            PropertyTable val;
            if ((val = e.Value as PropertyTable) == null)
            {
                return;
            }
            if (val.CurrValue != null)
            {
                return;
            }
            e.DisplayText = string.Format("{0}. {1}", val.Values.Length, val.LastValue);
        }

        /// <summary>
        /// Formats a raw value as text. Null always gives an empty string.
        /// </summary>
        internal string GetDisplayText(PropType type, object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            switch (type)
            {
                case PropType.Device:
                    // Element types are treated as Guids. An empty or unknown Guid gives null,
                    // through FindNode and then GetFullName.
                    return GetFullName(mAssignedRegItems, FindNode((Guid)value, mAssignedRegItems));
                case PropType.Geofence:
                    return GetFullName(mXstoreLevels, FindNode((Guid)value, mXstoreLevels));
                case PropType.Driver:
                    return GetFullName(mModeButtonsList, FindNode((Guid)value, mModeButtonsList));
                case PropType.Route:
                    return GetFullName(mEventsList, FindNode((Guid)value, mEventsList));
                case PropType.Parameter:
                    return GetFullName(mSourcesList, FindNode((Guid)value, mSourcesList));
                case PropType.Timestamp:
                    DateTime date = (DateTime)value;
                    // Timestamps use a fixed pattern, for example "2020-01-02 03:04:05.006".
                    // DateTime values use the current culture's default format.
                    return date.ToString("yyyy-MM-dd HH:mm:ss.fff");
                case PropType.DateTime:
                    DateTime dateTime = (DateTime)value;
                    return dateTime.ToString();
                case PropType.Color:
                    Color color = Color.FromArgb((int)value);
                    // The components are written in decimal with no padding. For example, R=255,
                    // G=0, B=16 gives "#255016".
                    return string.Format("#{0}{1}{2}", color.R, color.G, color.B);
                case PropType.Bool:
                    bool? value2 = value as bool?;
                    // Anything that is not boolean true, including a non-bool value, gives
                    // str_false.
                    if (value2 != true)
                    {
                        return Resources.str_false;
                    }
                    return Resources.str_true;
                case PropType.Days:
                    int num = (int)value;
                    return this.GetDaysText(num);
                default:
                    return value.ToString();
            }
        }

        /// <summary>
        /// Turns a day bit mask into the culture's short day names, joined by the list separator
        /// and starting from the first day of the week.
        /// </summary>
        private string GetDaysText(int days)
        {
            if (days == 0)
            {
                return Resources.None;
            }
            // % binds tighter than <<, so the bit tested is 1 << ((i + first) % 7). With first = 1
            // and days = 65 (bits 0 and 6), i = 5 adds Saturday and i = 6 adds Sunday.
            IEnumerable<string> source = from i in Enumerable.Range(0, 7)
                                         where (days & (1 << (i + this.mFirstDayOfWeek) % 7)) != 0
                                         select this.mDayNames[(i + this.mFirstDayOfWeek) % 7];
            return source.Aggregate((string b, string d) => b + Resources.elements_list_separator + d);
        }

        /// <summary>
        /// Shows the resource text for true or false. Non-bool values keep their default text.
        /// </summary>
        private void OnBoolCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            bool flag;
            object value;
            if ((value = e.Value) is bool)
            {
                flag = (bool)value;
            }
            else
            {
                return;
            }
            e.DisplayText = flag ? Resources.str_true : Resources.str_false;
        }

        /// <summary>
        /// The empty Guid never matches, so it returns null without searching. Otherwise it returns
        /// the first node with that InstanceID.
        /// </summary>
        private static ElementTreeListNode FindNode(Guid id, IEnumerable<ElementTreeListNode> nodes)
        {
            if (!(id == Guid.Empty))
            {
                return nodes.FirstOrDefault((ElementTreeListNode b) => b.InstanceID == id);
            }
            return null;
        }

        /// <summary>
        /// Builds a path from the node's ancestors, joined with Resources.RegistryValueManager_SnX.
        /// A parent is found by ElementID and the same Type.
        /// </summary>
        private static string GetFullName(IList<ElementTreeListNode> nodes, ElementTreeListNode node)
        {
            if (node == null)
            {
                return null;
            }
            string text = node.Name;
            // The top ancestor (ParentElementId 0) is never prefixed. For C under B under A, where
            // A is the root: "C", then B gives "B"+sep+"C", then A stops the loop with the result
            // unchanged.
            while (node.ParentElementId != 0)
            {
                node = nodes.First((ElementTreeListNode b) => b.ElementID == node.ParentElementId && b.Type == node.Type);
                if (node.ParentElementId != 0)
                {
                    text = node.Name + Resources.RegistryValueManager_SnX + text;
                }
            }
            return text;
        }

        /// <summary>
        /// Shows binary values through their own ToString. Other values keep their default text.
        /// </summary>
        internal void OnBinaryDataCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            RegistryPropertyBinaryData data;
            if ((data = e.Value as RegistryPropertyBinaryData) != null)
            {
                e.DisplayText = data.ToString();
            }
        }

        /// <summary>
        /// Can be called with either the live editor or the repository item as sender. A live
        /// editor that shows an error keeps its typed text unchanged.
        /// </summary>
        internal void OnLookUpEditCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            RepositoryItemTreeListLookUpEdit repositoryItemTreeListLookUpEdit;
            TreeListLookUpEdit treeListLookUpEdit;
            if ((treeListLookUpEdit = sender as TreeListLookUpEdit) != null)
            {
                if (!string.IsNullOrEmpty(treeListLookUpEdit.ErrorText))
                {
                    return;
                }
                repositoryItemTreeListLookUpEdit = treeListLookUpEdit.Properties;
            }
            else
            {
                repositoryItemTreeListLookUpEdit = sender as RepositoryItemTreeListLookUpEdit;
            }
            if (repositoryItemTreeListLookUpEdit == null)
            {
                return;
            }
            List<ElementTreeListNode> dataSource;
            if ((dataSource = repositoryItemTreeListLookUpEdit.DataSource as List<ElementTreeListNode>) == null)
            {
                return;
            }
            // In check box mode, the text lists every checked node and ignores e.Value.
            if (repositoryItemTreeListLookUpEdit.TreeList.OptionsView.ShowCheckBoxes)
            {
                TreeList treeList = repositoryItemTreeListLookUpEdit.TreeList;
                e.DisplayText = this.GetCheckedText(treeList, dataSource);
                return;
            }
            // In single-value mode, the text is the node's path plus the serial suffix when the
            // serial is valid. Unknown ids keep the default text.
            if (e.Value is Guid)
            {
                Guid guid = (Guid)e.Value;
                ElementTreeListNode elementTreeListNode = FindNode(guid, dataSource);
                if (elementTreeListNode != null)
                {
                    e.DisplayText = GetFullName(dataSource, elementTreeListNode);
                    int serialNo = elementTreeListNode.SerialNo;
                    if (!serialNo.IsInvalid())
                    {
                        e.DisplayText = e.DisplayText + Resources.RegistryValueManager_SnX + elementTreeListNode.SerialNo;
                    }
                }
            }
        }

        /// <summary>
        /// Joins the paths of the checked nodes with the list separator. Null records are skipped,
        /// so they add no stray separators.
        /// </summary>
        private string GetCheckedText(TreeList treeList, List<ElementTreeListNode> nodes)
        {
            string text = string.Empty;
            foreach (ElementTreeListNode item in GetCheckedNodes(treeList, null))
            {
                if (item != null)
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        text += Resources.elements_list_separator;
                    }
                    text += GetFullName(nodes, item);
                }
            }
            return text;
        }

        /// <summary>
        /// Returns the InstanceIDs of the nodes that GetCheckedNodes selects.
        /// </summary>
        internal static List<Guid> GetCheckedPelrimex(TreeList treeList)
        {
            return GetCheckedNodes(treeList, null).Select((ElementTreeListNode b) => b.InstanceID).ToList();
        }

        /// <summary>
        /// Collects checked nodes compactly. A fully checked branch gives only its top node, not
        /// its descendants.
        /// </summary>
        private static List<ElementTreeListNode> GetCheckedNodes(TreeList treeList, TreeListNode parent = null)
        {
            // At the top level, only the first root node is examined. If that root is checked, the
            // result is just that root.
            if (parent == null)
            {
                parent = treeList.Nodes.FirstNode;
                if (parent == null)
                {
                    return new List<ElementTreeListNode>();
                }
                if (parent.Checked)
                {
                    ElementTreeListNode elementTreeListNode = treeList.GetDataRecordByNode(parent) as ElementTreeListNode;
                    List<ElementTreeListNode> ret1 = new List<ElementTreeListNode>();
                    ret1.Add(elementTreeListNode);
                    return ret1;
                }
            }
            List<ElementTreeListNode> ret = new List<ElementTreeListNode>();
            foreach (TreeListNode node in parent.Nodes)
            {
                ElementTreeListNode elementTreeListNode2 = treeList.GetDataRecordByNode(node) as ElementTreeListNode;
                if (elementTreeListNode2 != null)
                {
                    if (node.Nodes.Count > 0)
                    {
                        // For a node with children, Checked adds the node itself, Indeterminate
                        // recurses into it, and Unchecked skips it.
                        switch (node.CheckState)
                        {
                            case System.Windows.Forms.CheckState.Checked:
                                ret.Add(elementTreeListNode2);
                                continue;
                            case System.Windows.Forms.CheckState.Indeterminate:
                                ret.AddRange(GetCheckedNodes(treeList, node));
                                continue;
                            default:
                                continue;
                        }
                    }
                    // Leaf nodes are added only when checked.
                    if (node.Checked)
                    {
                        ret.Add(elementTreeListNode2);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Expands the whole tree when the lookup opens. If there is no error and the value is a
        /// known Guid, it focuses and scrolls to that node.
        /// </summary>
        internal void OnLookUpEditPopup(object sender, EventArgs e)
        {
            TreeListLookUpEdit treeListLookUpEdit = (TreeListLookUpEdit)sender;
            TreeListNode firstNode = treeListLookUpEdit.Properties.TreeList.Nodes.FirstNode;
            if (firstNode != null)
            {
                firstNode.ExpandAll();
            }
            if (!string.IsNullOrEmpty(treeListLookUpEdit.ErrorText))
            {
                return;
            }
            if (treeListLookUpEdit.EditValue == null)
            {
                return;
            }
            Guid instanceID;
            object editValue;
            if ((editValue = treeListLookUpEdit.EditValue) is Guid)
            {
                instanceID = (Guid)editValue;
            }
            else
            {
                return;
            }
            ElementTreeListNode elementTreeListNode = FindNode(instanceID, treeListLookUpEdit.Properties.DataSource as IEnumerable<ElementTreeListNode>);
            if (elementTreeListNode == null)
            {
                return;
            }
            TreeList treeList = treeListLookUpEdit.Properties.TreeList;
            // The tree node is located by the element's ElementID, not by its InstanceID.
            treeList.SetFocusedNode(treeList.FindNodeByKeyID(elementTreeListNode.ElementID));
            treeList.MakeNodeVisible(treeList.FocusedNode);
        }

        /// <summary>
        /// These five handlers differ only in the element type passed on, which selects the image
        /// properties the shell returns.
        /// </summary>
        private void OnDeviceCustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            this.DrawNodeImages(sender, e, ElementType.Device);
        }

        private void OnGeofenceCustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            this.DrawNodeImages(sender, e, ElementType.Geofence);
        }

        private void OnDriverCustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            this.DrawNodeImages(sender, e, ElementType.Driver);
        }

        private void OnRouteCustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            this.DrawNodeImages(sender, e, ElementType.Route);
        }

        private void OnParameterCustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            this.DrawNodeImages(sender, e, ElementType.Parameter);
        }

        /// <summary>
        /// Draws custom node icons from the shell's image key and color. Separators and rows
        /// without a record keep the default drawing.
        /// </summary>
        private void DrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e, ElementType elementType)
        {
            TreeList treeList = (TreeList)sender;
            ElementTreeListNode elementTreeListNode = treeList.GetDataRecordByNode(e.Node) as ElementTreeListNode;
            ElementTreeListNode val = elementTreeListNode;
            if (elementTreeListNode == null || val.Type == GroupNodeType.Separator)
            {
                return;
            }
            // Set before the image collection check, so a tree with no SelectImageList draws no
            // icon at all.
            e.Handled = true;
            MainImageProps imageProps = mShell.GetMainImageProps(elementType, val.InstanceID);
            ImageCollection imageCollection = (ImageCollection)treeList.SelectImageList;
            if (imageCollection == null)
            {
                return;
            }
            Image image = imageCollection.Images[imageProps.ImageKey];
            Color color = Color.FromArgb(imageProps.Color);
            Point location;
            switch (val.Type)
            {
                case GroupNodeType.Group:
                    Image groupImage = imageCollection.Images["group"];
                    // Each draw locks the shared Image object, so any code that locks on the same
                    // object waits until the draw finishes.
                    lock (groupImage)
                    {
                        e.Graphics.DrawImage(groupImage, e.SelectImageLocation);
                    }
                    if (image == null)
                    {
                        break;
                    }
                    lock (image)
                    {
                        // The element image is inset within the group image, scaled by width
                        // relative to 32 and recolored from black to the element color. For a
                        // 16-pixel image, scale is 0.5, giving an offset of (1, 2) and a width of
                        // 13.
                        float scale = image.Width / 32f;
                        this.mImageAttributes.SetRemapTable(new[] { new ColorMap { OldColor = Color.Black, NewColor = color } });
                        location = e.SelectImageLocation;
                        e.Graphics.DrawImage(image, new Rectangle((int)(location.X + 3f * scale), (int)(location.Y + 5f * scale), (int)(image.Width - 6f * scale), (int)(image.Height - 6f * scale)), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, this.mImageAttributes);
                    }
                    break;
                // Connected groups draw only the recolored element image, at full size.
                case GroupNodeType.GroupConnected:
                    if (image == null)
                    {
                        break;
                    }
                    lock (image)
                    {
                        this.mImageAttributes.SetRemapTable(new[] { new ColorMap { OldColor = Color.Black, NewColor = color } });
                        location = e.SelectImageLocation;
                        e.Graphics.DrawImage(image, new Rectangle(location.X, location.Y, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, this.mImageAttributes);
                    }
                    break;
                default:
                    // Other node types are already marked handled, so nothing is drawn for them.
                    return;
            }
        }

        /// <summary>
        /// Returns the type icons in PropType index order, matching the image indexes used by the
        /// type combo.
        /// </summary>
        public Image[] GetTypeImages()
        {
            return mTypeImages.Images.Cast<Image>().ToArray();
        }

        private void OnTreeListBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
        }

        /// <summary>
        /// The handler is copied to a local first, so a subscriber leaving between the check and
        /// the call cannot cause a null call.
        /// </summary>
        protected virtual void OnBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            BeforeFocusNodeEventHandler handler = BeforeFocusNode;
            if (handler == null)
            {
                return;
            }
            handler(sender, e);
        }

        /// <summary>
        /// Lets subscribers of CheckNodeEnabled decide row enablement for every lookup tree that
        /// LoadLookUpItems has configured.
        /// </summary>
        private void OnTreeListCheckNodeEnabled(object sender, NodeEnabledEventArgs e)
        {
            OnCheckNodeEnabled(sender, e);
        }

        protected virtual void OnCheckNodeEnabled(object sender, NodeEnabledEventArgs e)
        {
            EventHandler<NodeEnabledEventArgs> handler = CheckNodeEnabled;
            if (handler == null)
            {
                return;
            }
            handler(sender, e);
        }

        /// <summary>
        /// Used only when mTypes is not null. It keeps the combo items whose PropType value is
        /// listed in mTypes.
        /// </summary>
        private bool IsAllowedType(LookUpEditItem item)
        {
            return mTypes.Contains((PropType)item.Value);
        }
    }
}
