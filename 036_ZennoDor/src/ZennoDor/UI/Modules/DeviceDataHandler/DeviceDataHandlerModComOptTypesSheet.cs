/*
 * Edits a list of GFTypeDescription entries (id, icon, description) in a grid that bindingSource1
 * binds to the types list. When GetControlSettings fires, the array that elementType picks on the
 * ModComSettings object is appended into types. When SetControlSettings fires, types is sorted by
 * id and written back to that same array. Load fills the icon combo from the shared device image
 * list and binds the grid, so grid edits change the list that is later written back. Grid handlers
 * give new rows the first free id, reject duplicate ids, limit the row count and open a caption
 * dialog for descriptions.
 */
using System;
using ModComSettings = ZennoDor.Modules.DeviceDataHandler.ModComSettings;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraTab;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Extenders;
using ZennoDor.Modules.TripsSelector;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public class DeviceDataHandlerModComOptTypesSheet : ModuleControl
    {
        /// <summary>
        /// Error text that gridView1_ValidatingEditor shows when an id matches another row's id.
        /// </summary>
        [Translatable]
        public string str_DuplicatedIdError = "Duplicated ID";

        string shellFolder;
        /// <summary>
        /// Picks which ModComSettings array (types, routeTypes or implementTypes) this sheet reads
        /// and writes, and the id spinner's minimum; any other value leaves settings untouched.
        /// </summary>
        internal ElementType elementType;
        /// <summary>
        /// Backing list for the grid; rows added or deleted in the grid land here, and both
        /// settings handlers copy to and from it.
        /// </summary>
        List<GFTypeDescription> types = new List<GFTypeDescription>();

        private System.ComponentModel.IContainer components;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn colDescription;
        private RepositoryItemButtonEdit btMultiNameEdit;
        private GridColumn colid;
        private RepositoryItemSpinEdit spinEdit1;
        private BindingSource bindingSource1;
        private GridColumn colIcon;
        private RepositoryItemImageComboBox imageComboBoxEdit1;
        private GridColumn colIndicator;


        public DeviceDataHandlerModComOptTypesSheet()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Stores a new array sorted by id, e.g. ids 3,1,2 are saved as 1,2,3; objects that are not
        /// ModComSettings are ignored.
        /// </summary>
        void DeviceDataHandlerModComOptTypesSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ModComSettings settings = e.SettingsObject as ModComSettings;
            if (settings == null)
                return;

            shellFolder = ((IZennoDor)e.ShellProvider).ShellFolder;

            switch(elementType)
            {
                case ElementType.slave:
                    settings.types = types.OrderBy(t => t.id).ToArray(); 
                    break;

                case ElementType.channel:
                    settings.routeTypes = types.OrderBy(t => t.id).ToArray(); 
                    break;

                case ElementType.moduleCom:
                    settings.implementTypes = types.OrderBy(t => t.id).ToArray(); 
                    break;  
            }           
        }

        private void DeviceDataHandlerModComOptTypesSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ModComSettings settings = e.SettingsObject as ModComSettings;
            if (settings == null)
                return;

            shellFolder = ((IZennoDor)e.ShellProvider).ShellFolder;

            switch (elementType)
            {
                case ElementType.slave:
                    // Slave and module ids start at 1, while channel ids may be 0; the spinner's
                    // maximum is 255 in every case.
                    spinEdit1.MinValue = 1;

                    // Entries are appended to whatever types already holds; a null or empty array
                    // adds nothing.
                    if (settings.types != null && settings.types.Length > 0)
                        this.types.AddRange(settings.types);
                    break;

                case ElementType.channel:
                    spinEdit1.MinValue = 0;

                    if (settings.routeTypes != null && settings.routeTypes.Length > 0)
                        this.types.AddRange(settings.routeTypes);
                    break;

                case ElementType.moduleCom:
                    spinEdit1.MinValue = 1;
                    if (settings.implementTypes != null && settings.implementTypes.Length > 0)
                        this.types.AddRange(settings.implementTypes);
                    break;
            }
        }
        void DeviceDataHandlerModComOptTypesSheet_Load(object sender, EventArgs e)
        {    
            var imgs = global::AppBootstrap.AppState.DeviceImages;
            if (imgs != null)
            {
                imageComboBoxEdit1.LargeImages = imgs;
                // A blank first item at image index -1 lets a row have no icon.
                imageComboBoxEdit1.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(string.Empty, -1));

                for (int i = 0; i < imgs.Images.Count; i++)
                {
                    // Each caption is the image key without its extension, and the value is the
                    // full key, so the icon field stores the key string.
                    imageComboBoxEdit1.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                                Path.ChangeExtension(imgs.Images.Keys[i], null), 
                                imgs.Images.Keys[i], 
                                i));
                }
            }

            bindingSource1.DataSource = types;
        }

        void gridView1_RowCountChanged(object sender, EventArgs e)
        {
            if (!(((GridView)sender).GridControl.DataSource is BindingSource bs))
                return;

            var objects = bs.DataSource as List<GFTypeDescription>;

            // Above 255 entries (byte.MaxValue) the new-item row is hidden, which blocks further
            // additions; at 255 or fewer it stays at the bottom.
            gridView1.OptionsView.NewItemRowPosition = objects.Count > byte.MaxValue ? NewItemRowPosition.None : NewItemRowPosition.Bottom;
        }

        private void gridView1_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            GridView gv = (GridView)sender;
            // If the user starts the new row in the id column, the typed value is kept; otherwise
            // the row gets the lowest unused id.
            if (gv.FocusedColumn == colid) 
                return;

            ((GFTypeDescription)gv.GetRow(e.RowHandle)).id = GetFirstFreeId();
        }

        /// <summary>
        /// Scans 1 through 999 and returns the first value no entry uses, e.g. ids 1,2,4 give 3; if
        /// all are taken it returns 0. Each probe scans the whole list.
        /// </summary>
        int GetFirstFreeId()
        {
            bool repeated = false;
            
            for (int value = 1; value < 1000; ++value)
            {
                repeated = types.Any(e => e.id == value);
                if (repeated)
                    continue;

                return value;
            }

            return 0;
        }

        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            GridView gv = (GridView)sender;
            if (gv?.GridControl.DataSource is not BindingSource bs)
                return;

            // Hands Delete-key handling to the shared extender, over the list bound to the grid.
            GridViewExtenders.HandleDeleteKey<GFTypeDescription>(gv, bs.DataSource as List<GFTypeDescription>, e, null);
        }


        private void btDel_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Wired to the id spinner's ButtonPressed, so its Close button goes through the shared
            // delete helper along with the button kind.
            GridViewExtenders.processDeleteButton((GridView)((GridControl)((ButtonEdit)sender).Parent).FocusedView, e.Button.Kind, null);
        }

        void btMultiNameEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var editor = (ButtonEdit)sender;

            switch (e.Button.Kind)
            {
                // Only the ellipsis button opens the dialog; other buttons do nothing here.
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis:

                    var view = (GridView)((GridControl)editor.Parent).FocusedView;

                    var currentType = (GFTypeDescription)view.GetFocusedRow();
                    if (currentType == null) return;

                    // Commits and closes the in-cell editor before the dialog, so no pending cell
                    // edit remains on the row the dialog may change.
                    view.PostEditor();
                    view.HideEditor();

                    var multiCaption = new DeviceMultiCaption(string.Empty);
                    multiCaption.LoadMultiCaption(currentType.description);

                    var dlg = new ConstructorEditCaptionForm { RightToLeft = RightToLeft };
                    TranslateExtendersUi.TranslateForm(dlg);
                    dlg.multiCaption = multiCaption;
                    dlg.ShowDialog(this);
                     
                    // The description is replaced only when the dialog reports a change.
                    if (dlg.modified)
                        currentType.description = multiCaption.CreateStore();

                break;
            }
        }

        void gridView1_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            var gv = (GridView)sender;

            if (gv.FocusedColumn != colid)
                return;

            // A null value counts as 0, so an empty id is checked against any row holding 0.
            int value = e.Value != null ? Convert.ToInt32(e.Value) : 0;

            bool duplicated = false;

            for (int i = 0; i < types.Count; i++)
            {
                // The focused row's own entry is skipped by comparing its row handle with the list
                // index.
                if (i == gv.FocusedRowHandle)
                    continue;

                if (types[i].id == value)
                {
                    duplicated = true;
                    break;
                }
            }

            if (!duplicated)
                return;

            e.Valid = false;
            e.ErrorText = str_DuplicatedIdError;
        }

        private void gridView1_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            // The indicator column opens its editor on a plain click; other columns use
            // MouseDownFocused, so the editor opens only on a mouse-down in a cell that is already
            // focused.
            gridView1.OptionsBehavior.EditorShowMode = e.FocusedColumn == colIndicator ? DevExpress.Utils.EditorShowMode.Default : DevExpress.Utils.EditorShowMode.MouseDownFocused;
        }

        /// <summary>
        /// Disposing the designer container also releases bindingSource1, which was created inside
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with four columns, an id spinner capped at 255, rows sorted ascending by
        /// id, multi-select, and adding and deleting enabled. It wires the handlers above to the
        /// grid and sheet events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl1 = new GridControl();
            this.bindingSource1 = new BindingSource(this.components);
            this.gridView1 = new GridView();
            this.colIndicator = new GridColumn();
            this.colid = new GridColumn();
            this.spinEdit1 = new RepositoryItemSpinEdit();
            this.colIcon = new GridColumn();
            this.imageComboBoxEdit1 = new RepositoryItemImageComboBox();
            this.colDescription = new GridColumn();
            this.btMultiNameEdit = new RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btMultiNameEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.bindingSource1;
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = global::ResourceStrings.DecryptString("", 62897);
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] {
            this.btMultiNameEdit,
            this.spinEdit1,
            this.imageComboBoxEdit1});
            this.gridControl1.Size = new System.Drawing.Size(360, 231);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new GridColumn[] {
            this.colIndicator,
            this.colid,
            this.colIcon,
            this.colDescription});
            this.gridView1.FocusRectStyle = DrawFocusRectStyle.None;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = global::ResourceStrings.DecryptString("", 61712);
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView1.OptionsNavigation.UseTabKey = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(this.colid, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView1.InitNewRow += new InitNewRowEventHandler(this.gridView1_InitNewRow);
            this.gridView1.FocusedColumnChanged += new FocusedColumnChangedEventHandler(this.gridView1_FocusedColumnChanged);
            this.gridView1.KeyDown += new KeyEventHandler(this.gridView1_KeyDown);
            this.gridView1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView1_ValidatingEditor);
            this.gridView1.RowCountChanged += new EventHandler(this.gridView1_RowCountChanged);
            // 
            // colIndicator
            // 
            this.colIndicator.FieldName = global::ResourceStrings.DecryptString("", 58159);
            this.colIndicator.Name = global::ResourceStrings.DecryptString("", 57942);
            this.colIndicator.OptionsColumn.AllowSize = false;
            this.colIndicator.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colIndicator.OptionsColumn.FixedWidth = true;
            this.colIndicator.OptionsColumn.ShowCaption = false;
            this.colIndicator.Visible = true;
            this.colIndicator.VisibleIndex = 0;
            this.colIndicator.Width = 20;
            // 
            // colid
            // 
            this.colid.AppearanceHeader.Options.UseTextOptions = true;
            this.colid.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colid.Caption = global::ResourceStrings.DecryptString("", 62894);
            this.colid.ColumnEdit = this.spinEdit1;
            this.colid.FieldName = global::ResourceStrings.DecryptString("", 59203);
            this.colid.Name = global::ResourceStrings.DecryptString("", 61768);
            this.colid.OptionsColumn.AllowSize = false;
            this.colid.OptionsColumn.FixedWidth = true;
            this.colid.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            this.colid.Visible = true;
            this.colid.VisibleIndex = 1;
            this.colid.Width = 60;
            // 
            // spinEdit1
            // 
            this.spinEdit1.AutoHeight = false;
            this.spinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
            this.spinEdit1.IsFloatValue = false;
            this.spinEdit1.Mask.EditMask = global::ResourceStrings.DecryptString("", 62329);
            this.spinEdit1.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.spinEdit1.Name = global::ResourceStrings.DecryptString("", 61334);
            this.spinEdit1.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btDel_ButtonClick);
            // 
            // colIcon
            // 
            this.colIcon.AppearanceHeader.Options.UseTextOptions = true;
            this.colIcon.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colIcon.Caption = global::ResourceStrings.DecryptString("", 59274);
            this.colIcon.ColumnEdit = this.imageComboBoxEdit1;
            this.colIcon.FieldName = global::ResourceStrings.DecryptString("", 57677);
            this.colIcon.Name = global::ResourceStrings.DecryptString("", 59453);
            this.colIcon.OptionsColumn.AllowSize = false;
            this.colIcon.OptionsColumn.FixedWidth = true;
            this.colIcon.Visible = true;
            this.colIcon.VisibleIndex = 2;
            this.colIcon.Width = 60;
            // 
            // imageComboBoxEdit1
            // 
            this.imageComboBoxEdit1.AutoHeight = false;
            this.imageComboBoxEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imageComboBoxEdit1.DropDownRows = 15;
            this.imageComboBoxEdit1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.imageComboBoxEdit1.Name = global::ResourceStrings.DecryptString("", 60123);
            // 
            // colDescription
            // 
            this.colDescription.AppearanceHeader.Options.UseTextOptions = true;
            this.colDescription.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDescription.Caption = global::ResourceStrings.DecryptString("", 61844);
            this.colDescription.ColumnEdit = this.btMultiNameEdit;
            this.colDescription.FieldName = global::ResourceStrings.DecryptString("", 57686);
            this.colDescription.Name = global::ResourceStrings.DecryptString("", 62144);
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 3;
            // 
            // btMultiNameEdit
            // 
            this.btMultiNameEdit.AutoHeight = false;
            this.btMultiNameEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btMultiNameEdit.Name = global::ResourceStrings.DecryptString("", 60853);
            this.btMultiNameEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btMultiNameEdit_ButtonClick);
            // 
            // DeviceDataHandlerModComOptTypesSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.gridControl1);
            this.Name = global::ResourceStrings.DecryptString("", 60645);
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(360, 231);
            this.Text = global::ResourceStrings.DecryptString("", 63190);
            this.SetControlSettings += new ControlSettingsEventHandler(this.DeviceDataHandlerModComOptTypesSheet_SetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.DeviceDataHandlerModComOptTypesSheet_GetControlSettings);
            this.Load += new EventHandler(this.DeviceDataHandlerModComOptTypesSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btMultiNameEdit)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
