/*
 * Provides an options page with two editable grids of image entries, one for background images and
 * one for foreground images, each row holding an image key, level, opacity and a condition built
 * from a parameter name, a comparison operator and a threshold value. SetImages must hand over the
 * image collections before Load runs, because Load builds each image combo's item list from them.
 * LoadSettings copies the stored entries into the backing lists and fills both parameter
 * drop-downs, and SaveSettings writes the lists back. Both lists reach their grids through binding
 * sources. Key presses and editor buttons are passed to GridViewHelper for row actions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace ZennoDor.Modules.ElementSelector
{
    /// <summary>
    /// Страница настройки фоновых и основных изображений элемента
    /// </summary>
    public class ElementSelectorGrpComOptImagesSheet : ModuleControl
    {
        /// <summary>
        /// Container that owns the binding sources, and Dispose releases it with them.
        /// </summary>
        private IContainer components;
        private LayoutControl layoutControl1;
        private GridControl gridControlBack;
        private GridView gridViewBack;
        private GridColumn colBackImage;
        private GridColumn colBackLevel;
        private GridControl gridControlFore;
        private GridView gridViewFore;
        private GridColumn colForeImage;
        private GridColumn colForeLevel;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private SplitterItem splitterItem1;
        /// <summary>
        /// Image combo editors whose SmallImages and LargeImages come from SetImages; Load casts
        /// SmallImages to ImageCollection to build the selectable items.
        /// </summary>
        private RepositoryItemImageComboBox repositoryItemImageComboBoxBack;
        private RepositoryItemImageComboBox repositoryItemImageComboBoxFore;
        private BindingSource bindingSourceBack;
        private BindingSource bindingSourceFore;
        private BindingSource bs;
        private GridColumn colBackOpacity;
        private RepositoryItemSpinEdit repositoryItemSpinEditBackOpacity;
        private GridColumn colForeOpacity;
        private RepositoryItemSpinEdit repositoryItemSpinEditForeOpacity;
        private RepositoryItemComboBox repositoryItemComboBoxBackParam;
        private RepositoryItemComboBox repositoryItemComboBoxForeParam;
        private GridColumn colBackParam;
        private GridColumn colForeParam;
        private GridColumn colBackOperator;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditBackOperator;
        private GridColumn colForeOperator;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditForeOperator;
        private GridColumn colBackValue;
        private GridColumn colForeValue;
        private RepositoryItemSpinEdit repositoryItemSpinEditBackValue;
        private RepositoryItemSpinEdit repositoryItemSpinEditForeValue;

        /// <summary>
        /// Captions marked for translation, used as labels for the first entry of each image combo.
        /// </summary>
        [Translatable]
        public string str_none = "None";
        [Translatable]
        public string str_background = "Background";

        /// <summary>
        /// Shared by both operator lookups, which show Text and store Value into the row's Operator
        /// field; its length also sets the drop-down row count, so all six comparisons show without
        /// scrolling.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems = new LookUpEditItem[]
        {
            new LookUpEditItem(Operator.Equal, "="),
            new LookUpEditItem(Operator.NotEqual, "<>"),
            new LookUpEditItem(Operator.Less, "<"),
            new LookUpEditItem(Operator.Greater, ">"),
            new LookUpEditItem(Operator.LessOrEqual, "<="),
            new LookUpEditItem(Operator.GreaterOrEqual, ">=")
        };

        /// <summary>
        /// Backing rows for the two grids, bound in Load and read or appended to by the settings
        /// handlers.
        /// </summary>
        private List<ElementImageProps> backImages = new List<ElementImageProps>();
        private List<ElementImageProps> foreImages = new List<ElementImageProps>();

        public ElementSelectorGrpComOptImagesSheet()
        {
            InitializeComponent();
        }

        private void ElementSelectorGrpComOptImagesSheet_Load(object sender, EventArgs e)
        {
            // Фоновые изображения: нулевое изображение не используется
            int backItemIndex = 0;
            int backImageIndex = 1;
            ImageCollection backImageCollection = (ImageCollection)repositoryItemImageComboBoxBack.SmallImages;
            // Index 0 of the background collection never becomes an item, so the array has one
            // slot fewer than the images; with 4 images the items get image indexes 1, 2 and 3.
            ImageComboBoxItem[] backItems = new ImageComboBoxItem[backImageCollection.Images.Count - backImageIndex];
            // The first usable background image is shown under the "(Background)" caption instead
            // of its key, so the collection needs at least two images.
            backItems[backItemIndex++] = new ImageComboBoxItem("(" + str_background + ")",
                backImageCollection.Images.Keys[backImageIndex], backImageIndex);
            // The loop starts at the image after the captioned one, and every later item keeps its
            // own key as both text and value.
            for (backImageIndex++; backImageIndex < backImageCollection.Images.Count; backImageIndex++)
            {
                string key = backImageCollection.Images.Keys[backImageIndex];
                backItems[backItemIndex++] = new ImageComboBoxItem(key.ToString(null), key, backImageIndex);
            }
            repositoryItemImageComboBoxBack.Items.AddRange(backItems);
            repositoryItemLookUpEditBackOperator.DataSource = operatorLookUpEditItems;
            repositoryItemLookUpEditBackOperator.DropDownRows = operatorLookUpEditItems.Length;

            // Основные изображения: нулевое изображение означает его отсутствие
            int foreItemIndex = 0;
            int foreImageIndex = 0;
            ImageCollection foreImageCollection = (ImageCollection)repositoryItemImageComboBoxFore.SmallImages;
            // Foreground items keep index 0, so the array matches the image count and image 0
            // appears as "(None)"; the collection needs at least one image.
            ImageComboBoxItem[] foreItems = new ImageComboBoxItem[foreImageCollection.Images.Count - foreImageIndex];
            foreItems[foreItemIndex++] = new ImageComboBoxItem("(" + str_none + ")",
                foreImageCollection.Images.Keys[foreImageIndex], foreImageIndex);
            for (foreImageIndex++; foreImageIndex < foreImageCollection.Images.Count; foreImageIndex++)
            {
                string key = foreImageCollection.Images.Keys[foreImageIndex];
                foreItems[foreItemIndex++] = new ImageComboBoxItem(key.ToString(null), key, foreImageIndex);
            }
            repositoryItemImageComboBoxFore.Items.AddRange(foreItems);
            repositoryItemLookUpEditForeOperator.DataSource = operatorLookUpEditItems;
            repositoryItemLookUpEditForeOperator.DropDownRows = operatorLookUpEditItems.Length;

            bindingSourceBack.DataSource = backImages;
            bindingSourceFore.DataSource = foreImages;
        }

        internal void SetImages(ModComSettings settings)
        {
            repositoryItemImageComboBoxBack.SmallImages = settings.smallBackImages;
            repositoryItemImageComboBoxBack.LargeImages = settings.largeBackImages;
            repositoryItemImageComboBoxFore.SmallImages = settings.smallForeImages;
            repositoryItemImageComboBoxFore.LargeImages = settings.largeForeImages;
        }

        private void ElementSelectorGrpComOptImagesSheet_SaveSettings(object sender, ControlSettingsEventArgs e)
        {
            BackForeImagesSettings settings = e.Settings as BackForeImagesSettings;
            if (settings == null)
            {
                return;
            }
            // Empty lists are stored as null rather than as empty arrays.
            settings.BackImages = backImages.Count > 0 ? backImages.ToArray() : null;
            settings.ForeImages = foreImages.Count > 0 ? foreImages.ToArray() : null;
        }

        private void ElementSelectorGrpComOptImagesSheet_LoadSettings(object sender, ControlSettingsEventArgs e)
        {
            BackForeImagesSettings settings = e.Settings as BackForeImagesSettings;
            if (settings == null)
            {
                return;
            }
            // Only small-size image parameters of the current devices and schema are queried; a
            // null result leaves both parameter drop-downs empty.
            Dictionary<ModuleInfo, DevPrmsGroupInfo[]> devPrms = DevPrmsHelper.GetDevPrmsGroups(e.Devices, e.Schema,
                DevPrmsType.ImagesParams, ImagesSize.Small);
            if (devPrms != null)
            {
                // A sorted set drops duplicate names coming from several modules or groups and
                // keeps the drop-down in alphabetical order.
                SortedSet<string> paramNames = new SortedSet<string>();
                foreach (KeyValuePair<ModuleInfo, DevPrmsGroupInfo[]> pair in devPrms)
                {
                    foreach (DevPrmsGroupInfo group in pair.Value)
                    {
                        // A group may itself be a parameter, or hold parameters in
                        // devPrmInfoArray; both paths keep only boolean, integer, floating-point
                        // and enum return types.
                        if (group is DevPrmInfo)
                        {
                            DevPrmInfo prm = (DevPrmInfo)group;
                            if (prm.returnType == ReturnType.Bool || prm.returnType == ReturnType.Int ||
                                prm.returnType == ReturnType.UInt || prm.returnType == ReturnType.Long ||
                                prm.returnType == ReturnType.ULong || prm.returnType == ReturnType.Float ||
                                prm.returnType == ReturnType.Double || prm.returnType == ReturnType.Enum)
                            {
                                paramNames.Add(prm.name);
                            }
                        }
                        else
                        {
                            foreach (DevPrmInfo prm in group.devPrmInfoArray.Where(p =>
                                p.returnType == ReturnType.Bool || p.returnType == ReturnType.Int ||
                                p.returnType == ReturnType.UInt || p.returnType == ReturnType.Long ||
                                p.returnType == ReturnType.ULong || p.returnType == ReturnType.Float ||
                                p.returnType == ReturnType.Double || p.returnType == ReturnType.Enum))
                            {
                                paramNames.Add(prm.name);
                            }
                        }
                    }
                }
                // The same name list goes to the background and the foreground parameter editors.
                repositoryItemComboBoxBackParam.Items.AddRange(paramNames);
                repositoryItemComboBoxForeParam.Items.AddRange(paramNames);
            }
            // Stored arrays are appended to the current lists, which are not cleared first; null
            // or empty arrays add nothing.
            if (settings.BackImages != null && settings.BackImages.Length != 0)
            {
                backImages.AddRange(settings.BackImages);
            }
            if (settings.ForeImages != null && settings.ForeImages.Length != 0)
            {
                foreImages.AddRange(settings.ForeImages);
            }
        }

        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            GridView view = (GridView)sender;
            // Both grids share this handler, so the target list is found through the grid's
            // binding source, and a grid bound to anything else is ignored.
            BindingSource bindingSource = view.GridControl.DataSource as BindingSource;
            if (bindingSource == null)
            {
                return;
            }
            GridViewHelper.HandleAction<ElementImageProps>(view,
                bindingSource.DataSource as List<ElementImageProps>, e, (Action<GridView>)null);
        }

        private void gridViewBack_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            ElementImageProps props = (ElementImageProps)((GridView)sender).GetRow(e.RowHandle);
            // A new background row starts with "Speed" as its parameter and full opacity, 100
            // being the top of the opacity spin range.
            props.ParamName = "Speed";
            props.Opacity = 100;
        }

        private void gridViewFore_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            ElementImageProps props = (ElementImageProps)((GridView)sender).GetRow(e.RowHandle);
            // A new foreground row starts with no parameter and full opacity.
            props.ParamName = string.Empty;
            props.Opacity = 100;
        }

        private void repositoryItemImageComboBox_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // The in-place editor's parent is the grid, so its focused view is the one whose row
            // is edited; the pressed button kind, Combo or Delete, decides the action.
            GridView view = (GridView)((GridControl)((ButtonEdit)sender).Parent).FocusedView;
            GridViewHelper.HandleAction(view, e.Button.Kind, (Action<GridView>)null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the background grid above the foreground grid with a splitter between them, turns
        /// off sorting, grouping, filtering and column menus, adds a new-row line at the bottom,
        /// and connects the row, key, button and settings events used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.gridControlBack = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceBack = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewBack = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colBackImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBoxBack = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colBackLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBackOpacity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEditBackOpacity = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.colBackParam = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxBackParam = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colBackOperator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBackOperator = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBackValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEditBackValue = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridControlFore = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceFore = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewFore = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colForeImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBoxFore = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colForeLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colForeOpacity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEditForeOpacity = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.colForeParam = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxForeParam = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colForeOperator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditForeOperator = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colForeValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEditForeValue = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.bs = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditBackOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxBackParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBackOperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditBackValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxFore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditForeOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxForeParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditForeOperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditForeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.gridControlBack);
            this.layoutControl1.Controls.Add(this.gridControlFore);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(933, 439, 250, 350);
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(360, 405);
            this.layoutControl1.TabIndex = 0;
            // 
            // gridControlBack
            // 
            this.gridControlBack.DataSource = this.bindingSourceBack;
            this.gridControlBack.Location = new System.Drawing.Point(0, 0);
            this.gridControlBack.MainView = this.gridViewBack;
            this.gridControlBack.Name = "gridControlBack";
            this.gridControlBack.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBoxBack,
            this.repositoryItemSpinEditBackOpacity,
            this.repositoryItemComboBoxBackParam,
            this.repositoryItemLookUpEditBackOperator,
            this.repositoryItemSpinEditBackValue});
            this.gridControlBack.Size = new System.Drawing.Size(360, 199);
            this.gridControlBack.TabIndex = 0;
            this.gridControlBack.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewBack});
            // 
            // gridViewBack
            // 
            this.gridViewBack.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colBackImage,
            this.colBackLevel,
            this.colBackOpacity,
            this.colBackParam,
            this.colBackOperator,
            this.colBackValue});
            this.gridViewBack.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewBack.GridControl = this.gridControlBack;
            this.gridViewBack.Name = "gridViewBack";
            this.gridViewBack.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewBack.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewBack.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewBack.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridViewBack.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewBack.OptionsCustomization.AllowFilter = false;
            this.gridViewBack.OptionsCustomization.AllowGroup = false;
            this.gridViewBack.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewBack.OptionsCustomization.AllowSort = false;
            this.gridViewBack.OptionsMenu.EnableColumnMenu = false;
            this.gridViewBack.OptionsMenu.EnableFooterMenu = false;
            this.gridViewBack.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewBack.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewBack.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewBack.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewBack.OptionsNavigation.AutoMoveRowFocus = false;
            this.gridViewBack.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewBack.OptionsSelection.MultiSelect = true;
            this.gridViewBack.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridViewBack.OptionsView.ShowGroupPanel = false;
            this.gridViewBack.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewBack.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewBack.OptionsView.ShowViewCaption = true;
            this.gridViewBack.ViewCaption = "Background images";
            this.gridViewBack.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridViewBack_InitNewRow);
            this.gridViewBack.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyDown);
            // 
            // colBackImage
            // 
            this.colBackImage.AppearanceHeader.Options.UseTextOptions = true;
            this.colBackImage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colBackImage.Caption = "Image";
            this.colBackImage.ColumnEdit = this.repositoryItemImageComboBoxBack;
            this.colBackImage.FieldName = "ImageKey";
            this.colBackImage.Name = "colBackImage";
            this.colBackImage.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.colBackImage.Visible = true;
            this.colBackImage.VisibleIndex = 0;
            this.colBackImage.Width = 63;
            // 
            // repositoryItemImageComboBoxBack
            // 
            this.repositoryItemImageComboBoxBack.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBoxBack.AutoHeight = false;
            this.repositoryItemImageComboBoxBack.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemImageComboBoxBack.Name = "repositoryItemImageComboBoxBack";
            this.repositoryItemImageComboBoxBack.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemImageComboBox_ButtonPressed);
            // 
            // colBackLevel
            // 
            this.colBackLevel.AppearanceHeader.Options.UseTextOptions = true;
            this.colBackLevel.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colBackLevel.Caption = "Level";
            this.colBackLevel.FieldName = "Level";
            this.colBackLevel.Name = "colBackLevel";
            this.colBackLevel.OptionsColumn.AllowSize = false;
            this.colBackLevel.OptionsColumn.FixedWidth = true;
            this.colBackLevel.ToolTip = "Drawing level";
            this.colBackLevel.Visible = true;
            this.colBackLevel.VisibleIndex = 1;
            this.colBackLevel.Width = 40;
            // 
            // colBackOpacity
            // 
            this.colBackOpacity.AppearanceCell.Options.UseTextOptions = true;
            this.colBackOpacity.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colBackOpacity.AppearanceHeader.Options.UseTextOptions = true;
            this.colBackOpacity.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colBackOpacity.Caption = "Opacity";
            this.colBackOpacity.ColumnEdit = this.repositoryItemSpinEditBackOpacity;
            this.colBackOpacity.FieldName = "Opacity";
            this.colBackOpacity.Name = "colBackOpacity";
            this.colBackOpacity.OptionsColumn.AllowSize = false;
            this.colBackOpacity.OptionsColumn.FixedWidth = true;
            this.colBackOpacity.ToolTip = "Opacity";
            this.colBackOpacity.Visible = true;
            this.colBackOpacity.VisibleIndex = 2;
            this.colBackOpacity.Width = 60;
            // 
            // repositoryItemSpinEditBackOpacity
            // 
            this.repositoryItemSpinEditBackOpacity.AutoHeight = false;
            this.repositoryItemSpinEditBackOpacity.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEditBackOpacity.Mask.EditMask = "d";
            this.repositoryItemSpinEditBackOpacity.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditBackOpacity.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.repositoryItemSpinEditBackOpacity.Name = "repositoryItemSpinEditBackOpacity";
            // 
            // colBackParam
            // 
            this.colBackParam.AppearanceHeader.Options.UseTextOptions = true;
            this.colBackParam.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colBackParam.Caption = "Parameter";
            this.colBackParam.ColumnEdit = this.repositoryItemComboBoxBackParam;
            this.colBackParam.FieldName = "ParamName";
            this.colBackParam.Name = "colBackParam";
            this.colBackParam.Visible = true;
            this.colBackParam.VisibleIndex = 3;
            this.colBackParam.Width = 64;
            // 
            // repositoryItemComboBoxBackParam
            // 
            this.repositoryItemComboBoxBackParam.AutoHeight = false;
            this.repositoryItemComboBoxBackParam.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxBackParam.DropDownRows = 16;
            this.repositoryItemComboBoxBackParam.Name = "repositoryItemComboBoxBackParam";
            // 
            // colBackOperator
            // 
            this.colBackOperator.AppearanceCell.Options.UseTextOptions = true;
            this.colBackOperator.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colBackOperator.AppearanceHeader.Options.UseTextOptions = true;
            this.colBackOperator.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colBackOperator.Caption = "Operator";
            this.colBackOperator.ColumnEdit = this.repositoryItemLookUpEditBackOperator;
            this.colBackOperator.FieldName = "Operator";
            this.colBackOperator.Name = "colBackOperator";
            this.colBackOperator.OptionsColumn.AllowSize = false;
            this.colBackOperator.OptionsColumn.FixedWidth = true;
            this.colBackOperator.ToolTip = "Comparison";
            this.colBackOperator.Visible = true;
            this.colBackOperator.VisibleIndex = 4;
            this.colBackOperator.Width = 44;
            // 
            // repositoryItemLookUpEditBackOperator
            // 
            this.repositoryItemLookUpEditBackOperator.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemLookUpEditBackOperator.AutoHeight = false;
            this.repositoryItemLookUpEditBackOperator.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditBackOperator.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Comparison")});
            this.repositoryItemLookUpEditBackOperator.DisplayMember = "Text";
            this.repositoryItemLookUpEditBackOperator.Name = "repositoryItemLookUpEditBackOperator";
            this.repositoryItemLookUpEditBackOperator.NullText = "";
            this.repositoryItemLookUpEditBackOperator.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.repositoryItemLookUpEditBackOperator.ShowFooter = false;
            this.repositoryItemLookUpEditBackOperator.ShowHeader = false;
            this.repositoryItemLookUpEditBackOperator.ValueMember = "Value";
            // 
            // colBackValue
            // 
            this.colBackValue.AppearanceHeader.Options.UseTextOptions = true;
            this.colBackValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colBackValue.Caption = "Value";
            this.colBackValue.ColumnEdit = this.repositoryItemSpinEditBackValue;
            this.colBackValue.FieldName = "Value";
            this.colBackValue.Name = "colBackValue";
            this.colBackValue.OptionsColumn.AllowSize = false;
            this.colBackValue.OptionsColumn.FixedWidth = true;
            this.colBackValue.ToolTip = "Threshold value";
            this.colBackValue.Visible = true;
            this.colBackValue.VisibleIndex = 5;
            // 
            // repositoryItemSpinEditBackValue
            // 
            this.repositoryItemSpinEditBackValue.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemSpinEditBackValue.AutoHeight = false;
            this.repositoryItemSpinEditBackValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEditBackValue.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditBackValue.Name = "repositoryItemSpinEditBackValue";
            // 
            // gridControlFore
            // 
            this.gridControlFore.DataSource = this.bindingSourceFore;
            this.gridControlFore.Location = new System.Drawing.Point(0, 204);
            this.gridControlFore.MainView = this.gridViewFore;
            this.gridControlFore.Name = "gridControlFore";
            this.gridControlFore.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBoxFore,
            this.repositoryItemSpinEditForeOpacity,
            this.repositoryItemComboBoxForeParam,
            this.repositoryItemLookUpEditForeOperator,
            this.repositoryItemSpinEditForeValue});
            this.gridControlFore.Size = new System.Drawing.Size(360, 201);
            this.gridControlFore.TabIndex = 1;
            this.gridControlFore.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewFore});
            // 
            // gridViewFore
            // 
            this.gridViewFore.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colForeImage,
            this.colForeLevel,
            this.colForeOpacity,
            this.colForeParam,
            this.colForeOperator,
            this.colForeValue});
            this.gridViewFore.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewFore.GridControl = this.gridControlFore;
            this.gridViewFore.Name = "gridViewFore";
            this.gridViewFore.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewFore.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewFore.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewFore.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridViewFore.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewFore.OptionsCustomization.AllowFilter = false;
            this.gridViewFore.OptionsCustomization.AllowGroup = false;
            this.gridViewFore.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewFore.OptionsCustomization.AllowSort = false;
            this.gridViewFore.OptionsMenu.EnableColumnMenu = false;
            this.gridViewFore.OptionsMenu.EnableFooterMenu = false;
            this.gridViewFore.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewFore.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewFore.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewFore.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewFore.OptionsNavigation.AutoMoveRowFocus = false;
            this.gridViewFore.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewFore.OptionsSelection.MultiSelect = true;
            this.gridViewFore.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridViewFore.OptionsView.ShowGroupPanel = false;
            this.gridViewFore.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewFore.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewFore.OptionsView.ShowViewCaption = true;
            this.gridViewFore.ViewCaption = "Foreground images";
            this.gridViewFore.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridViewFore_InitNewRow);
            this.gridViewFore.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyDown);
            // 
            // colForeImage
            // 
            this.colForeImage.AppearanceHeader.Options.UseTextOptions = true;
            this.colForeImage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colForeImage.Caption = "Image";
            this.colForeImage.ColumnEdit = this.repositoryItemImageComboBoxFore;
            this.colForeImage.FieldName = "ImageKey";
            this.colForeImage.Name = "colForeImage";
            this.colForeImage.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.colForeImage.Visible = true;
            this.colForeImage.VisibleIndex = 0;
            this.colForeImage.Width = 63;
            // 
            // repositoryItemImageComboBoxFore
            // 
            this.repositoryItemImageComboBoxFore.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBoxFore.AutoHeight = false;
            this.repositoryItemImageComboBoxFore.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemImageComboBoxFore.Name = "repositoryItemImageComboBoxFore";
            this.repositoryItemImageComboBoxFore.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemImageComboBox_ButtonPressed);
            // 
            // colForeLevel
            // 
            this.colForeLevel.AppearanceHeader.Options.UseTextOptions = true;
            this.colForeLevel.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colForeLevel.Caption = "Level";
            this.colForeLevel.FieldName = "Level";
            this.colForeLevel.Name = "colForeLevel";
            this.colForeLevel.OptionsColumn.AllowSize = false;
            this.colForeLevel.OptionsColumn.FixedWidth = true;
            this.colForeLevel.ToolTip = "Drawing level";
            this.colForeLevel.Visible = true;
            this.colForeLevel.VisibleIndex = 1;
            this.colForeLevel.Width = 40;
            // 
            // colForeOpacity
            // 
            this.colForeOpacity.AppearanceCell.Options.UseTextOptions = true;
            this.colForeOpacity.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colForeOpacity.AppearanceHeader.Options.UseTextOptions = true;
            this.colForeOpacity.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colForeOpacity.Caption = "Opacity";
            this.colForeOpacity.ColumnEdit = this.repositoryItemSpinEditForeOpacity;
            this.colForeOpacity.FieldName = "Opacity";
            this.colForeOpacity.Name = "colForeOpacity";
            this.colForeOpacity.OptionsColumn.AllowSize = false;
            this.colForeOpacity.OptionsColumn.FixedWidth = true;
            this.colForeOpacity.ToolTip = "Opacity";
            this.colForeOpacity.Visible = true;
            this.colForeOpacity.VisibleIndex = 2;
            this.colForeOpacity.Width = 60;
            // 
            // repositoryItemSpinEditForeOpacity
            // 
            this.repositoryItemSpinEditForeOpacity.AutoHeight = false;
            this.repositoryItemSpinEditForeOpacity.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEditForeOpacity.Mask.EditMask = "d";
            this.repositoryItemSpinEditForeOpacity.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditForeOpacity.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.repositoryItemSpinEditForeOpacity.Name = "repositoryItemSpinEditForeOpacity";
            // 
            // colForeParam
            // 
            this.colForeParam.AppearanceHeader.Options.UseTextOptions = true;
            this.colForeParam.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colForeParam.Caption = "Parameter";
            this.colForeParam.ColumnEdit = this.repositoryItemComboBoxForeParam;
            this.colForeParam.FieldName = "ParamName";
            this.colForeParam.Name = "colForeParam";
            this.colForeParam.Visible = true;
            this.colForeParam.VisibleIndex = 3;
            this.colForeParam.Width = 64;
            // 
            // repositoryItemComboBoxForeParam
            // 
            this.repositoryItemComboBoxForeParam.AutoHeight = false;
            this.repositoryItemComboBoxForeParam.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxForeParam.DropDownRows = 16;
            this.repositoryItemComboBoxForeParam.Name = "repositoryItemComboBoxForeParam";
            // 
            // colForeOperator
            // 
            this.colForeOperator.AppearanceHeader.Options.UseTextOptions = true;
            this.colForeOperator.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colForeOperator.Caption = "Operator";
            this.colForeOperator.ColumnEdit = this.repositoryItemLookUpEditForeOperator;
            this.colForeOperator.FieldName = "Operator";
            this.colForeOperator.Name = "colForeOperator";
            this.colForeOperator.OptionsColumn.AllowSize = false;
            this.colForeOperator.OptionsColumn.FixedWidth = true;
            this.colForeOperator.ToolTip = "Comparison";
            this.colForeOperator.Visible = true;
            this.colForeOperator.VisibleIndex = 4;
            this.colForeOperator.Width = 44;
            // 
            // repositoryItemLookUpEditForeOperator
            // 
            this.repositoryItemLookUpEditForeOperator.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemLookUpEditForeOperator.AutoHeight = false;
            this.repositoryItemLookUpEditForeOperator.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditForeOperator.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Comparison")});
            this.repositoryItemLookUpEditForeOperator.DisplayMember = "Text";
            this.repositoryItemLookUpEditForeOperator.Name = "repositoryItemLookUpEditForeOperator";
            this.repositoryItemLookUpEditForeOperator.NullText = "";
            this.repositoryItemLookUpEditForeOperator.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.repositoryItemLookUpEditForeOperator.ShowFooter = false;
            this.repositoryItemLookUpEditForeOperator.ShowHeader = false;
            this.repositoryItemLookUpEditForeOperator.ValueMember = "Value";
            // 
            // colForeValue
            // 
            this.colForeValue.AppearanceHeader.Options.UseTextOptions = true;
            this.colForeValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colForeValue.Caption = "Value";
            this.colForeValue.ColumnEdit = this.repositoryItemSpinEditForeValue;
            this.colForeValue.FieldName = "Value";
            this.colForeValue.Name = "colForeValue";
            this.colForeValue.OptionsColumn.AllowSize = false;
            this.colForeValue.OptionsColumn.FixedWidth = true;
            this.colForeValue.ToolTip = "Threshold value";
            this.colForeValue.Visible = true;
            this.colForeValue.VisibleIndex = 5;
            // 
            // repositoryItemSpinEditForeValue
            // 
            this.repositoryItemSpinEditForeValue.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemSpinEditForeValue.AutoHeight = false;
            this.repositoryItemSpinEditForeValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEditForeValue.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditForeValue.Name = "repositoryItemSpinEditForeValue";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.splitterItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(360, 405);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gridControlBack;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(360, 199);
            this.layoutControlItem1.Text = "Images";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.gridControlFore;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 204);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(360, 201);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(0, 199);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(360, 5);
            // 
            // ElementSelectorGrpComOptImagesSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.layoutControl1);
            this.Name = "ElementSelectorGrpComOptImagesSheet";
            this.Size = new System.Drawing.Size(360, 405);
            this.Text = "Images";
            this.SaveSettings += new GarraTix.ControlSettingsEventHandler(this.ElementSelectorGrpComOptImagesSheet_SaveSettings);
            this.LoadSettings += new GarraTix.ControlSettingsEventHandler(this.ElementSelectorGrpComOptImagesSheet_LoadSettings);
            this.Load += new System.EventHandler(this.ElementSelectorGrpComOptImagesSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditBackOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxBackParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBackOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditBackValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxFore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditForeOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxForeParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditForeOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditForeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
