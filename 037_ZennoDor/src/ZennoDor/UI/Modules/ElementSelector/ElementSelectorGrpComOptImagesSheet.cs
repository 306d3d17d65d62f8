/*
 * Edits two ordered lists of image rules, one for the background grid and one for the foreground
 * grid. Each row holds an image key, a blink flag, an opacity from 0 to 100, an optional device
 * parameter, a comparison operator and a value. GetControlSettings fills the parameter lookups
 * from the shell and appends the stored rows to the two lists. Load builds both image combos and
 * binds each list to its grid through a BindingSource, so grid edits change the lists directly.
 * SetControlSettings copies the lists back into the settings object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace ZennoDor.UI.Modules.ElementSelector
{
    /// <summary>
    /// InitializeComponent wires Load, GetControlSettings and SetControlSettings to the handlers
    /// below, and also wires the grid and editor events.
    /// </summary>
    public class ElementSelectorGrpComOptImagesSheet : ModuleControl
    {
        private IContainer components;
        private LayoutControl layoutControl;
        private DevExpress.XtraGrid.GridControl gcBackgroundImages;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBackgroundImages;
        private GridColumn gcBackgroundImage;
        private GridColumn gcBackgroundBlink;
        private DevExpress.XtraGrid.GridControl gcForegroundImages;
        private DevExpress.XtraGrid.Views.Grid.GridView gvForegroundImages;
        private GridColumn gcForegroundImage;
        private GridColumn gcForegroundBlink;
        private LayoutControlGroup layoutControlGroup;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private SplitterItem splitterItem;
        private RepositoryItemImageComboBox repositoryItemImageComboBox;
        private RepositoryItemImageComboBox repositoryItemImageComboBoxBack;
        private BindingSource bindingSourceBack;
        private BindingSource bindingSourceFore;
        private GridColumn gcBackgroundOpaque;
        private RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private GridColumn gcForegroundOpaque;
        private RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private GridColumn gcBackgroundDevPrm;
        private GridColumn gcForegroundDevPrm;
        private GridColumn gcBackgroundOperator;
        private RepositoryItemLookUpEdit repositoryItemOperatorLookUpEdit1;
        private GridColumn gcForegroundOperator;
        private RepositoryItemLookUpEdit repositoryItemOperatorLookUpEdit2;
        private GridColumn gcBackgroundValue;
        private GridColumn gcForegroundValue;
        private RepositoryItemSpinEdit repositoryItemValueSpinEdit1;
        private RepositoryItemSpinEdit repositoryItemValueSpinEdit2;
        /// <summary>
        /// Both captions are wrapped in an extra "&lt;" and "&gt;" when Load builds the first combo
        /// item of each image editor.
        /// </summary>
        [Translatable] public string str_none = "<None>";
        [Translatable] public string str_background = "<background>";

        /// <summary>
        /// Shared as the DataSource of both operator lookups. Load sets their DropDownRows to this
        /// length, 6, so every operator shows without scrolling.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems = new LookUpEditItem[]
                                              {
                                                  new LookUpEditItem(Operator.LessThen, "Device parameter < Value"),
                                                  new LookUpEditItem(Operator.Equal, "Device parameter = Value"),
                                                  new LookUpEditItem(Operator.GreaterThen, "Device parameter > Value"),
                                                  new LookUpEditItem(Operator.NotLessThen, "NOT (Device parameter < Value)"),
                                                  new LookUpEditItem(Operator.NotEqual, "Device parameter <> Value"),
                                                  new LookUpEditItem(Operator.NotGreaterThen, "NOT (Device parameter > Value)")
                                              };

        /// <summary>
        /// These two lists are the only row storage and are bound to the grids by reference.
        /// GetControlSettings appends to them, grid edits add and remove rows in them, and
        /// SetControlSettings snapshots them.
        /// </summary>
        private List<ElementImageProps> backgroundImages = new List<ElementImageProps>();
        private List<ElementImageProps> foregroundImages = new List<ElementImageProps>();

        public ElementSelectorGrpComOptImagesSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both combos take their items from their own SmallImages collection. Each item's value is
        /// the image key and its image index is the key's position. Trimming
        /// Path.ChangeExtension(key, null) gives the caption, so "lamp.png" shows as "lamp".
        /// </summary>
        private void GrpComOptBackForeImageSheet_Load(object sender, EventArgs e)
        {
            var size = (ImageCollection)repositoryItemImageComboBox.SmallImages;
            int i = 1;
            int itemIndex = 0;
            
            // The background-column combo skips key 0, so its array has Count - 1 slots and needs
            // at least two images. With keys k0..k3 it gets 3 items: the background caption on k1,
            // then k2 and k3.
            ImageComboBoxItem[] repositoryItemImageComboBoxItems = new ImageComboBoxItem[size.Images.Count - i];
            
            repositoryItemImageComboBoxItems[itemIndex++] =
                new ImageComboBoxItem("<" + this.str_background + ">", size.Images.Keys[i], i);
            i++;
            
            for (; i < size.Images.Count; i++)
            {
                repositoryItemImageComboBoxItems[itemIndex++] =
                    new ImageComboBoxItem(Path.ChangeExtension(size.Images.Keys[i], null),
                                          size.Images.Keys[i], i);
            }
            
            repositoryItemImageComboBox.Items.AddRange(repositoryItemImageComboBoxItems);

            var size2 = (ImageCollection)repositoryItemImageComboBoxBack.SmallImages;

            // The foreground-column combo keeps every key and needs at least one image. With keys
            // k0..k3 it gets 4 items: the none caption on k0, then k1..k3.
            ImageComboBoxItem[] repositoryItemImageComboBoxBackItems = new ImageComboBoxItem[size2.Images.Count];
            int z = 0;
            int backItemIndex = 0;
            
            repositoryItemImageComboBoxBackItems[backItemIndex++] =
                new ImageComboBoxItem("<" + this.str_none + ">", size2.Images.Keys[z], z);
            z++;

            for (; z < size2.Images.Count; z++)
            {
                repositoryItemImageComboBoxBackItems[backItemIndex++] =
                    new ImageComboBoxItem(Path.ChangeExtension(size2.Images.Keys[z], null),
                        size2.Images.Keys[z], z);
            }

            repositoryItemImageComboBoxBack.Items.AddRange(repositoryItemImageComboBoxBackItems);


            repositoryItemOperatorLookUpEdit1.DataSource = this.operatorLookUpEditItems;
            repositoryItemOperatorLookUpEdit2.DataSource = this.operatorLookUpEditItems;

            // Binding happens here, after the control is created. The same list objects are kept,
            // so rows appended by GetControlSettings show through these sources.
            this.bindingSourceBack.DataSource = this.backgroundImages;
            this.bindingSourceFore.DataSource = this.foregroundImages;

            this.repositoryItemOperatorLookUpEdit1.DropDownRows = this.operatorLookUpEditItems.Length;
            this.repositoryItemOperatorLookUpEdit2.DropDownRows = this.operatorLookUpEditItems.Length;
        }

        /// <summary>
        /// An empty list is written as null, not as an empty array. Any other settings type is
        /// ignored.
        /// </summary>
        private void OnGrpComOptBackForeImageSheet_SetControlSettings(object sender,
                                                                      ControlSettingsEventArgs e)
        {
            BackForeImagesSettings backForeGrpComOptImageSettings = e.SettingsObject as BackForeImagesSettings;
            
            if (backForeGrpComOptImageSettings == null)
            {
                return;
            }
            
            backForeGrpComOptImageSettings.backgroundImages = this.backgroundImages.Count > 0 ? this.backgroundImages.ToArray() : null;
            backForeGrpComOptImageSettings.foregroundImages = this.foregroundImages.Count > 0 ? this.foregroundImages.ToArray() : null;
        }

        /// <summary>
        /// The parameter lookups are rebuilt only when the shell returns data. The stored image
        /// rows are appended afterwards whether or not that data came back.
        /// </summary>
        private void OnGrpComOptBackForeImageSheet_GetControlSettings(object sender,
                                                                      ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as BackForeImagesSettings;

            if (settings == null)
            {
                return;
            }

            var pdms = ((IZennoDor)e.ShellProvider).GetDeviceDataHandlersDevPrmInfo(e.Guid, DevPrmsType.Temperature,
                                                                                          ImagesSize.Size32);

            if (pdms != null)
            {
                // Keyed by parameter name, so a name found in several modules or groups appears
                // once, and the last caption seen wins.
                var allNames = new Dictionary<string, string>();

                foreach (KeyValuePair<ModuleInfo,DevPrmsGroupInfo[]> item in pdms)
                {
                    DevPrmsGroupInfo[] dpgis = item.Value;

                    for (int i = 0; i < dpgis.Length; i++)
                    {
                        var dpgi = dpgis[i];
                        
                        // An entry is either a single DevPrmInfo or a group whose devPrmInfoArray
                        // is scanned. Both branches apply the same return-type filter, so only
                        // parameters of the eight listed kinds can be picked.
                        var devPrmInfo = dpgi as DevPrmInfo;

                        if (devPrmInfo != null)
                        {
                            DevPrmInfo dpi = devPrmInfo;

                            if (dpi.returnType == ReturnType.Unknown || dpi.returnType == ReturnType.Character || dpi.returnType == ReturnType.Float || dpi.returnType == ReturnType.SignedInteger || dpi.returnType == ReturnType.String || dpi.returnType == ReturnType.UnsignedInteger || dpi.returnType == ReturnType.Enum || dpi.returnType == ReturnType.Boolean)
                            {
                                allNames[dpi.name] = dpi.caption + " (" + dpi.name + ")";
                            }
                        }    
                        else
                        {
                            foreach (var dpi in dpgi.devPrmInfoArray.Where(info => info.returnType == ReturnType.Unknown || info.returnType == ReturnType.Character || info.returnType == ReturnType.Float || info.returnType == ReturnType.SignedInteger || info.returnType == ReturnType.String || info.returnType == ReturnType.UnsignedInteger || info.returnType == ReturnType.Enum || info.returnType == ReturnType.Boolean))
                            {
                                allNames[dpi.name] = dpi.caption + " (" + dpi.name + ")";
                            }
                        }
                    }
                }

                var lookUpEditItems = allNames.Select(pair => new LookUpEditItem(pair.Key, pair.Value)).ToArray();

                // The drop-down shows at most 20 rows. For example, 35 names give 20 rows with
                // scrolling, and 7 names give 7 rows.
                int displyDropDownRows = (lookUpEditItems.Length < 20 ? lookUpEditItems.Length : 20);
                repositoryItemLookUpEdit1.DataSource = lookUpEditItems;
                repositoryItemLookUpEdit2.DataSource = lookUpEditItems;

                repositoryItemLookUpEdit1.DropDownRows = displyDropDownRows;
                repositoryItemLookUpEdit2.DropDownRows = displyDropDownRows;
            }

            // AddRange appends and never clears. A second call on the same sheet would add the
            // stored rows again after the existing ones.
            if (settings.backgroundImages != null && settings.backgroundImages.Length > 0)
            {
                backgroundImages.AddRange(settings.backgroundImages);
            }

            if (settings.foregroundImages != null && settings.foregroundImages.Length > 0)
            {
                foregroundImages.AddRange(settings.foregroundImages);
            }
        }

        /// <summary>
        /// Shared by both grid views. The row list is taken from the grid's BindingSource, so the
        /// key handling works on whichever list that grid is bound to. Grids without a
        /// BindingSource are left alone.
        /// </summary>
        private void gvImages_KeyDown(object sender, KeyEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = ((DevExpress.XtraGrid.Views.Grid.GridView)sender);
            BindingSource bindingSource = gridView.GridControl.DataSource as BindingSource;

            if (bindingSource == null)
                return;

            GridViewExtenders.HandleDeleteKey<ElementImageProps>(gridView, bindingSource.DataSource as List<ElementImageProps>, e, null);
        }

        /// <summary>
        /// New background rows start with the literal "&lt;background&gt;" image key and full
        /// opacity, 100.
        /// </summary>
        private void gvBackgroundImages_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            ElementImageProps newRow = (ElementImageProps)((DevExpress.XtraGrid.Views.Grid.GridView)sender)
                .GetRow(e.RowHandle);

            newRow.image = "<background>";
            newRow.opaque = 100;
        }

        /// <summary>
        /// New foreground rows start with an empty image key and full opacity.
        /// </summary>
        private void gvForegroundImages_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            ElementImageProps newRow = (ElementImageProps)((DevExpress.XtraGrid.Views.Grid.GridView)sender)
                .GetRow(e.RowHandle);

            newRow.image = string.Empty;
            newRow.opaque = 100;
        }

        /// <summary>
        /// Raised by the in-place image combo. Both image combos carry a Combo and a Delete button.
        /// The editor's Parent is the GridControl, whose FocusedView is handed to
        /// GridViewExtenders.processDeleteButton together with the pressed button's kind.
        /// </summary>
        private void repositoryItem_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            GridViewExtenders.processDeleteButton(
                (DevExpress.XtraGrid.Views.Grid.GridView) ((DevExpress.XtraGrid.GridControl) ((Control) sender).Parent).FocusedView,
                e.Button.Kind, null);
        }
        
        /// <summary>
        /// The parameter lookups place a Left button before the Combo button, and ActionButtonIndex
        /// 1 keeps Combo as the action button. Pressing Left sets the value to null, which these
        /// lookups accept because AllowNullInput is True, and that leaves the row without a
        /// parameter.
        /// </summary>
        private void repositoryItem_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Left)
            {
                ((LookUpEdit) sender).EditValue = null;
            }
        }

        /// <summary>
        /// Attached to both parameter lookups, whose NullText is empty.
        /// ViewDisplayExtenders.SetLookUpDisplayText supplies the text shown in the cell.
        /// </summary>
        private void nullTextRepositoryItem_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            ViewDisplayExtenders.SetLookUpDisplayText(sender, e);
        }

        /// <summary>
        /// The container owns the two BindingSources it was passed at creation. It is disposed
        /// before the base control releases its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.gcBackgroundImages = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceBack = new System.Windows.Forms.BindingSource(this.components);
            this.gvBackgroundImages = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcBackgroundImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gcBackgroundBlink = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcBackgroundOpaque = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gcBackgroundDevPrm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gcBackgroundOperator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemOperatorLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gcBackgroundValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemValueSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gcForegroundImages = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceFore = new System.Windows.Forms.BindingSource(this.components);
            this.gvForegroundImages = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcForegroundImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBoxBack = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gcForegroundBlink = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcForegroundOpaque = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gcForegroundDevPrm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gcForegroundOperator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemOperatorLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gcForegroundValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemValueSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem = new DevExpress.XtraLayout.SplitterItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcBackgroundImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBackgroundImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemOperatorLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemValueSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcForegroundImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvForegroundImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemOperatorLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemValueSpinEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.gcBackgroundImages);
            this.layoutControl.Controls.Add(this.gcForegroundImages);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(933, 439, 250, 350);
            this.layoutControl.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(420, 467);
            this.layoutControl.TabIndex = 0;
            // 
            // gcBackgroundImages
            // 
            this.gcBackgroundImages.DataSource = this.bindingSourceBack;
            this.gcBackgroundImages.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gcBackgroundImages.Location = new System.Drawing.Point(0, 0);
            this.gcBackgroundImages.MainView = this.gvBackgroundImages;
            this.gcBackgroundImages.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gcBackgroundImages.Name = "gcBackgroundImages";
            this.gcBackgroundImages.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox,
            this.repositoryItemSpinEdit1,
            this.repositoryItemLookUpEdit1,
            this.repositoryItemOperatorLookUpEdit1,
            this.repositoryItemValueSpinEdit1});
            this.gcBackgroundImages.Size = new System.Drawing.Size(420, 229);
            this.gcBackgroundImages.TabIndex = 0;
            this.gcBackgroundImages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBackgroundImages});
            // 
            // gvBackgroundImages
            // 
            this.gvBackgroundImages.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcBackgroundImage,
            this.gcBackgroundBlink,
            this.gcBackgroundOpaque,
            this.gcBackgroundDevPrm,
            this.gcBackgroundOperator,
            this.gcBackgroundValue});
            this.gvBackgroundImages.DetailHeight = 404;
            this.gvBackgroundImages.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gvBackgroundImages.GridControl = this.gcBackgroundImages;
            this.gvBackgroundImages.Name = "gvBackgroundImages";
            this.gvBackgroundImages.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvBackgroundImages.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvBackgroundImages.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gvBackgroundImages.OptionsBehavior.FocusLeaveOnTab = true;
            this.gvBackgroundImages.OptionsCustomization.AllowColumnMoving = false;
            this.gvBackgroundImages.OptionsCustomization.AllowFilter = false;
            this.gvBackgroundImages.OptionsCustomization.AllowGroup = false;
            this.gvBackgroundImages.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvBackgroundImages.OptionsCustomization.AllowSort = false;
            this.gvBackgroundImages.OptionsMenu.EnableColumnMenu = false;
            this.gvBackgroundImages.OptionsMenu.EnableFooterMenu = false;
            this.gvBackgroundImages.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvBackgroundImages.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gvBackgroundImages.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gvBackgroundImages.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gvBackgroundImages.OptionsNavigation.UseTabKey = false;
            this.gvBackgroundImages.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvBackgroundImages.OptionsSelection.MultiSelect = true;
            this.gvBackgroundImages.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gvBackgroundImages.OptionsView.ShowGroupPanel = false;
            this.gvBackgroundImages.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvBackgroundImages.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvBackgroundImages.OptionsView.ShowViewCaption = true;
            this.gvBackgroundImages.ViewCaption = "Selection Of Background Images";
            this.gvBackgroundImages.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(gvBackgroundImages_InitNewRow);
            this.gvBackgroundImages.KeyDown += new System.Windows.Forms.KeyEventHandler(gvImages_KeyDown);
            // 
            // gcBackgroundImage
            // 
            this.gcBackgroundImage.AppearanceHeader.Options.UseTextOptions = true;
            this.gcBackgroundImage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcBackgroundImage.Caption = "Image";
            this.gcBackgroundImage.ColumnEdit = this.repositoryItemImageComboBox;
            this.gcBackgroundImage.FieldName = "image";
            this.gcBackgroundImage.MinWidth = 23;
            this.gcBackgroundImage.Name = "gcBackgroundImage";
            this.gcBackgroundImage.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.gcBackgroundImage.Visible = true;
            this.gcBackgroundImage.VisibleIndex = 0;
            this.gcBackgroundImage.Width = 73;
            // 
            // repositoryItemImageComboBox
            // 
            this.repositoryItemImageComboBox.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBox.AutoHeight = false;
            this.repositoryItemImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemImageComboBox.Name = "repositoryItemImageComboBox";
            this.repositoryItemImageComboBox.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(repositoryItem_ButtonPressed);
            // 
            // gcBackgroundBlink
            // 
            this.gcBackgroundBlink.AppearanceHeader.Options.UseTextOptions = true;
            this.gcBackgroundBlink.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcBackgroundBlink.Caption = "Blink";
            this.gcBackgroundBlink.FieldName = "blink";
            this.gcBackgroundBlink.MinWidth = 23;
            this.gcBackgroundBlink.Name = "gcBackgroundBlink";
            this.gcBackgroundBlink.OptionsColumn.AllowSize = false;
            this.gcBackgroundBlink.OptionsColumn.FixedWidth = true;
            this.gcBackgroundBlink.ToolTip = "Blink image";
            this.gcBackgroundBlink.Visible = true;
            this.gcBackgroundBlink.VisibleIndex = 1;
            this.gcBackgroundBlink.Width = 47;
            // 
            // gcBackgroundOpaque
            // 
            this.gcBackgroundOpaque.AppearanceCell.Options.UseTextOptions = true;
            this.gcBackgroundOpaque.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcBackgroundOpaque.AppearanceHeader.Options.UseTextOptions = true;
            this.gcBackgroundOpaque.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcBackgroundOpaque.Caption = "Opaque";
            this.gcBackgroundOpaque.ColumnEdit = this.repositoryItemSpinEdit1;
            this.gcBackgroundOpaque.FieldName = "opaque";
            this.gcBackgroundOpaque.MinWidth = 23;
            this.gcBackgroundOpaque.Name = "gcBackgroundOpaque";
            this.gcBackgroundOpaque.OptionsColumn.AllowSize = false;
            this.gcBackgroundOpaque.OptionsColumn.FixedWidth = true;
            this.gcBackgroundOpaque.ToolTip = "Image opaque, %";
            this.gcBackgroundOpaque.Visible = true;
            this.gcBackgroundOpaque.VisibleIndex = 2;
            this.gcBackgroundOpaque.Width = 70;
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.Mask.EditMask = "{0}";
            this.repositoryItemSpinEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // gcBackgroundDevPrm
            // 
            this.gcBackgroundDevPrm.AppearanceHeader.Options.UseTextOptions = true;
            this.gcBackgroundDevPrm.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcBackgroundDevPrm.Caption = "Parameter";
            this.gcBackgroundDevPrm.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.gcBackgroundDevPrm.FieldName = "devPrm";
            this.gcBackgroundDevPrm.MinWidth = 23;
            this.gcBackgroundDevPrm.Name = "gcBackgroundDevPrm";
            this.gcBackgroundDevPrm.Visible = true;
            this.gcBackgroundDevPrm.VisibleIndex = 3;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.ActionButtonIndex = 1;
            this.repositoryItemLookUpEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Left),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("text", "Text", 27, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.Default)});
            this.repositoryItemLookUpEdit1.DisplayMember = "text";
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.NullText = "";
            this.repositoryItemLookUpEdit1.ShowFooter = false;
            this.repositoryItemLookUpEdit1.ShowHeader = false;
            this.repositoryItemLookUpEdit1.ValueMember = "value";
            this.repositoryItemLookUpEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(repositoryItem_ButtonClick);
            this.repositoryItemLookUpEdit1.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(nullTextRepositoryItem_CustomDisplayText);
            // 
            // gcBackgroundOperator
            // 
            this.gcBackgroundOperator.AppearanceCell.Options.UseTextOptions = true;
            this.gcBackgroundOperator.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcBackgroundOperator.AppearanceHeader.Options.UseTextOptions = true;
            this.gcBackgroundOperator.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcBackgroundOperator.Caption = "Operator";
            this.gcBackgroundOperator.ColumnEdit = this.repositoryItemOperatorLookUpEdit1;
            this.gcBackgroundOperator.FieldName = "comparisonOperator";
            this.gcBackgroundOperator.MinWidth = 23;
            this.gcBackgroundOperator.Name = "gcBackgroundOperator";
            this.gcBackgroundOperator.OptionsColumn.AllowSize = false;
            this.gcBackgroundOperator.OptionsColumn.FixedWidth = true;
            this.gcBackgroundOperator.ToolTip = "A comparison operator for choise between device parameter and Value.";
            this.gcBackgroundOperator.Visible = true;
            this.gcBackgroundOperator.VisibleIndex = 4;
            this.gcBackgroundOperator.Width = 51;
            // 
            // repositoryItemOperatorLookUpEdit1
            // 
            this.repositoryItemOperatorLookUpEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemOperatorLookUpEdit1.AutoHeight = false;
            this.repositoryItemOperatorLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemOperatorLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("text", "Operator", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.repositoryItemOperatorLookUpEdit1.DisplayMember = "text";
            this.repositoryItemOperatorLookUpEdit1.Name = "repositoryItemOperatorLookUpEdit1";
            this.repositoryItemOperatorLookUpEdit1.NullText = "";
            this.repositoryItemOperatorLookUpEdit1.PopupFormMinSize = new System.Drawing.Size(23, 0);
            this.repositoryItemOperatorLookUpEdit1.ShowFooter = false;
            this.repositoryItemOperatorLookUpEdit1.ShowHeader = false;
            this.repositoryItemOperatorLookUpEdit1.ValueMember = "value";
            // 
            // gcBackgroundValue
            // 
            this.gcBackgroundValue.AppearanceHeader.Options.UseTextOptions = true;
            this.gcBackgroundValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcBackgroundValue.Caption = "Value";
            this.gcBackgroundValue.ColumnEdit = this.repositoryItemValueSpinEdit1;
            this.gcBackgroundValue.FieldName = "value";
            this.gcBackgroundValue.MinWidth = 23;
            this.gcBackgroundValue.Name = "gcBackgroundValue";
            this.gcBackgroundValue.OptionsColumn.AllowSize = false;
            this.gcBackgroundValue.OptionsColumn.FixedWidth = true;
            this.gcBackgroundValue.ToolTip = "Value for comparison with device parameter.";
            this.gcBackgroundValue.Visible = true;
            this.gcBackgroundValue.VisibleIndex = 5;
            this.gcBackgroundValue.Width = 87;
            // 
            // repositoryItemValueSpinEdit1
            // 
            this.repositoryItemValueSpinEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemValueSpinEdit1.AutoHeight = false;
            this.repositoryItemValueSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemValueSpinEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemValueSpinEdit1.Name = "repositoryItemValueSpinEdit1";
            // 
            // gcForegroundImages
            // 
            this.gcForegroundImages.DataSource = this.bindingSourceFore;
            this.gcForegroundImages.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gcForegroundImages.Location = new System.Drawing.Point(0, 239);
            this.gcForegroundImages.MainView = this.gvForegroundImages;
            this.gcForegroundImages.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gcForegroundImages.Name = "gcForegroundImages";
            this.gcForegroundImages.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBoxBack,
            this.repositoryItemSpinEdit2,
            this.repositoryItemLookUpEdit2,
            this.repositoryItemOperatorLookUpEdit2,
            this.repositoryItemValueSpinEdit2});
            this.gcForegroundImages.Size = new System.Drawing.Size(420, 228);
            this.gcForegroundImages.TabIndex = 1;
            this.gcForegroundImages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvForegroundImages});
            // 
            // gvForegroundImages
            // 
            this.gvForegroundImages.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcForegroundImage,
            this.gcForegroundBlink,
            this.gcForegroundOpaque,
            this.gcForegroundDevPrm,
            this.gcForegroundOperator,
            this.gcForegroundValue});
            this.gvForegroundImages.DetailHeight = 404;
            this.gvForegroundImages.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gvForegroundImages.GridControl = this.gcForegroundImages;
            this.gvForegroundImages.Name = "gvForegroundImages";
            this.gvForegroundImages.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvForegroundImages.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvForegroundImages.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gvForegroundImages.OptionsBehavior.FocusLeaveOnTab = true;
            this.gvForegroundImages.OptionsCustomization.AllowColumnMoving = false;
            this.gvForegroundImages.OptionsCustomization.AllowFilter = false;
            this.gvForegroundImages.OptionsCustomization.AllowGroup = false;
            this.gvForegroundImages.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvForegroundImages.OptionsCustomization.AllowSort = false;
            this.gvForegroundImages.OptionsMenu.EnableColumnMenu = false;
            this.gvForegroundImages.OptionsMenu.EnableFooterMenu = false;
            this.gvForegroundImages.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvForegroundImages.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gvForegroundImages.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gvForegroundImages.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gvForegroundImages.OptionsNavigation.UseTabKey = false;
            this.gvForegroundImages.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvForegroundImages.OptionsSelection.MultiSelect = true;
            this.gvForegroundImages.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gvForegroundImages.OptionsView.ShowGroupPanel = false;
            this.gvForegroundImages.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvForegroundImages.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvForegroundImages.OptionsView.ShowViewCaption = true;
            this.gvForegroundImages.ViewCaption = "Selection Of Foreground Images";
            this.gvForegroundImages.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(gvForegroundImages_InitNewRow);
            this.gvForegroundImages.KeyDown += new System.Windows.Forms.KeyEventHandler(gvImages_KeyDown);
            // 
            // gcForegroundImage
            // 
            this.gcForegroundImage.AppearanceHeader.Options.UseTextOptions = true;
            this.gcForegroundImage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcForegroundImage.Caption = "Image";
            this.gcForegroundImage.ColumnEdit = this.repositoryItemImageComboBoxBack;
            this.gcForegroundImage.FieldName = "image";
            this.gcForegroundImage.MinWidth = 23;
            this.gcForegroundImage.Name = "gcForegroundImage";
            this.gcForegroundImage.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.gcForegroundImage.Visible = true;
            this.gcForegroundImage.VisibleIndex = 0;
            this.gcForegroundImage.Width = 73;
            // 
            // repositoryItemImageComboBoxBack
            // 
            this.repositoryItemImageComboBoxBack.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBoxBack.AutoHeight = false;
            this.repositoryItemImageComboBoxBack.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemImageComboBoxBack.Name = "repositoryItemImageComboBoxBack";
            this.repositoryItemImageComboBoxBack.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(repositoryItem_ButtonPressed);
            // 
            // gcForegroundBlink
            // 
            this.gcForegroundBlink.AppearanceHeader.Options.UseTextOptions = true;
            this.gcForegroundBlink.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcForegroundBlink.Caption = "Blink";
            this.gcForegroundBlink.FieldName = "blink";
            this.gcForegroundBlink.MinWidth = 23;
            this.gcForegroundBlink.Name = "gcForegroundBlink";
            this.gcForegroundBlink.OptionsColumn.AllowSize = false;
            this.gcForegroundBlink.OptionsColumn.FixedWidth = true;
            this.gcForegroundBlink.ToolTip = "Blink image";
            this.gcForegroundBlink.Visible = true;
            this.gcForegroundBlink.VisibleIndex = 1;
            this.gcForegroundBlink.Width = 47;
            // 
            // gcForegroundOpaque
            // 
            this.gcForegroundOpaque.AppearanceCell.Options.UseTextOptions = true;
            this.gcForegroundOpaque.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcForegroundOpaque.AppearanceHeader.Options.UseTextOptions = true;
            this.gcForegroundOpaque.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcForegroundOpaque.Caption = "Opaque";
            this.gcForegroundOpaque.ColumnEdit = this.repositoryItemSpinEdit2;
            this.gcForegroundOpaque.FieldName = "opaque";
            this.gcForegroundOpaque.MinWidth = 23;
            this.gcForegroundOpaque.Name = "gcForegroundOpaque";
            this.gcForegroundOpaque.OptionsColumn.AllowSize = false;
            this.gcForegroundOpaque.OptionsColumn.FixedWidth = true;
            this.gcForegroundOpaque.ToolTip = "Image opaque, %";
            this.gcForegroundOpaque.Visible = true;
            this.gcForegroundOpaque.VisibleIndex = 2;
            this.gcForegroundOpaque.Width = 70;
            // 
            // repositoryItemSpinEdit2
            // 
            this.repositoryItemSpinEdit2.AutoHeight = false;
            this.repositoryItemSpinEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit2.Mask.EditMask = "{0}";
            this.repositoryItemSpinEdit2.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEdit2.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
            // 
            // gcForegroundDevPrm
            // 
            this.gcForegroundDevPrm.AppearanceHeader.Options.UseTextOptions = true;
            this.gcForegroundDevPrm.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcForegroundDevPrm.Caption = "Parameter";
            this.gcForegroundDevPrm.ColumnEdit = this.repositoryItemLookUpEdit2;
            this.gcForegroundDevPrm.FieldName = "devPrm";
            this.gcForegroundDevPrm.MinWidth = 23;
            this.gcForegroundDevPrm.Name = "gcForegroundDevPrm";
            this.gcForegroundDevPrm.Visible = true;
            this.gcForegroundDevPrm.VisibleIndex = 3;
            // 
            // repositoryItemLookUpEdit2
            // 
            this.repositoryItemLookUpEdit2.ActionButtonIndex = 1;
            this.repositoryItemLookUpEdit2.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemLookUpEdit2.AutoHeight = false;
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Left),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit2.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("text", "Text", 27, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.Default)});
            this.repositoryItemLookUpEdit2.DisplayMember = "text";
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            this.repositoryItemLookUpEdit2.NullText = "";
            this.repositoryItemLookUpEdit2.ShowFooter = false;
            this.repositoryItemLookUpEdit2.ShowHeader = false;
            this.repositoryItemLookUpEdit2.ValueMember = "value";
            this.repositoryItemLookUpEdit2.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(repositoryItem_ButtonClick);
            this.repositoryItemLookUpEdit2.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(nullTextRepositoryItem_CustomDisplayText);
            // 
            // gcForegroundOperator
            // 
            this.gcForegroundOperator.AppearanceHeader.Options.UseTextOptions = true;
            this.gcForegroundOperator.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcForegroundOperator.Caption = "Operator";
            this.gcForegroundOperator.ColumnEdit = this.repositoryItemOperatorLookUpEdit2;
            this.gcForegroundOperator.FieldName = "comparisonOperator";
            this.gcForegroundOperator.MinWidth = 23;
            this.gcForegroundOperator.Name = "gcForegroundOperator";
            this.gcForegroundOperator.OptionsColumn.AllowSize = false;
            this.gcForegroundOperator.OptionsColumn.FixedWidth = true;
            this.gcForegroundOperator.ToolTip = "A comparison operator for choise between device parameter and Value.";
            this.gcForegroundOperator.Visible = true;
            this.gcForegroundOperator.VisibleIndex = 4;
            this.gcForegroundOperator.Width = 51;
            // 
            // repositoryItemOperatorLookUpEdit2
            // 
            this.repositoryItemOperatorLookUpEdit2.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemOperatorLookUpEdit2.AutoHeight = false;
            this.repositoryItemOperatorLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemOperatorLookUpEdit2.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("text", "Text", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.repositoryItemOperatorLookUpEdit2.DisplayMember = "text";
            this.repositoryItemOperatorLookUpEdit2.Name = "repositoryItemOperatorLookUpEdit2";
            this.repositoryItemOperatorLookUpEdit2.NullText = "";
            this.repositoryItemOperatorLookUpEdit2.PopupFormMinSize = new System.Drawing.Size(23, 0);
            this.repositoryItemOperatorLookUpEdit2.ShowFooter = false;
            this.repositoryItemOperatorLookUpEdit2.ShowHeader = false;
            this.repositoryItemOperatorLookUpEdit2.ValueMember = "value";
            // 
            // gcForegroundValue
            // 
            this.gcForegroundValue.AppearanceHeader.Options.UseTextOptions = true;
            this.gcForegroundValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcForegroundValue.Caption = "Value";
            this.gcForegroundValue.ColumnEdit = this.repositoryItemValueSpinEdit2;
            this.gcForegroundValue.FieldName = "value";
            this.gcForegroundValue.MinWidth = 23;
            this.gcForegroundValue.Name = "gcForegroundValue";
            this.gcForegroundValue.OptionsColumn.AllowSize = false;
            this.gcForegroundValue.OptionsColumn.FixedWidth = true;
            this.gcForegroundValue.ToolTip = "Value for comparison with device parameter.";
            this.gcForegroundValue.Visible = true;
            this.gcForegroundValue.VisibleIndex = 5;
            this.gcForegroundValue.Width = 87;
            // 
            // repositoryItemValueSpinEdit2
            // 
            this.repositoryItemValueSpinEdit2.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemValueSpinEdit2.AutoHeight = false;
            this.repositoryItemValueSpinEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemValueSpinEdit2.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemValueSpinEdit2.Name = "repositoryItemValueSpinEdit2";
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.splitterItem});
            this.layoutControlGroup.Name = "Root";
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new System.Drawing.Size(420, 467);
            this.layoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gcBackgroundImages;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "liTransparencyImages";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(420, 229);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.gcForegroundImages;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 239);
            this.layoutControlItem2.Name = "liImages";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(420, 228);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // splitterItem
            // 
            this.splitterItem.AllowHotTrack = true;
            this.splitterItem.CustomizationFormText = "splitterItem1";
            this.splitterItem.Location = new System.Drawing.Point(0, 229);
            this.splitterItem.Name = "splitterItem1";
            this.splitterItem.Size = new System.Drawing.Size(420, 10);
            // 
            // ElementSelectorGrpComOptImagesSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl);
            this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.Name = "ElementSelectorGrpComOptImagesSheet";
            this.Size = new System.Drawing.Size(420, 467);
            this.Text = "Images";
            this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.OnGrpComOptBackForeImageSheet_SetControlSettings);
            this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.OnGrpComOptBackForeImageSheet_GetControlSettings);
            this.Load += new System.EventHandler(this.GrpComOptBackForeImageSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcBackgroundImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBackgroundImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemOperatorLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemValueSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcForegroundImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvForegroundImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemOperatorLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemValueSpinEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
