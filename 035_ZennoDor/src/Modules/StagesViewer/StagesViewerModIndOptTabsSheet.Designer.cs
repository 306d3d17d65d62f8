using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.Modules.StagesViewer
{
    public class StagesViewerModIndOptTabsSheet : GarraTix.ModuleControl, GarraTix.IWebLookups
    {
        [GarraTix.Translatable]
        public ParametersFilterName[] arrayParametersFilterName;

        private const string StagesName = "Stages";
        private const string StagesCaption = "Отрезки";

        private readonly List<string> _groups;
        private readonly List<string> _parameters;
        private readonly List<string> _aliases;
        private readonly List<ParamTabStages> _stages;
        private readonly RepositoryItem _emptyEditor;
        private GarraTix.IZennoDor _shellProvider;

        private IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl;
        private GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn colStagesName;
        private DevExpress.XtraGrid.Columns.GridColumn colFilter;
        private DevExpress.XtraGrid.Columns.GridColumn colFilterValue;
        private RepositoryItemComboBox repositoryItemFilterValue;
        private RepositoryItemLookUpEdit repositoryItemFilter;
        private RepositoryItemButtonEdit repositoryItemStagesName;
        private BindingSource bindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colImage;
        private RepositoryItemImageComboBox repositoryItemImage;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        public StagesViewerModIndOptTabsSheet()
        {
            arrayParametersFilterName = new ParametersFilterName[]
            {
                new ParametersFilterName()
                {
                    name = "Any",
                    filter = ParametersFilter.Any
                },
                new ParametersFilterName()
                {
                    name = "Group",
                    filter = ParametersFilter.Group
                },
                new ParametersFilterName()
                {
                    name = "Parameter",
                    filter = ParametersFilter.Parameter
                },
                new ParametersFilterName()
                {
                    name = "Alias",
                    filter = ParametersFilter.Alias
                }
            };
            _groups = new List<string>();
            _parameters = new List<string>();
            _aliases = new List<string>();
            _stages = new List<ParamTabStages>();
            _emptyEditor = new RepositoryItem();
            InitializeComponent();
        }

        private void StagesViewerModIndOptTabsSheet_Load(object sender, EventArgs e)
        {
            repositoryItemFilter.DataSource = arrayParametersFilterName;
            repositoryItemFilter.DropDownRows = arrayParametersFilterName.Length;

            if (Globals.images.stagesImages != null)
            {
                repositoryItemImage.SmallImages = Globals.images.stagesImages;
                int emptyIndex = repositoryItemImage.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(string.Empty, -1));

                for (var i = 0; i < Globals.images.stagesImages.Images.Count; i++)
                {
                    var key = Globals.images.stagesImages.Images.Keys[i];
                    int index = repositoryItemImage.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Localization.Translate(key, null), key, i));
                }
            }

            bindingSource.DataSource = _stages;
        }

        private void StagesViewerModIndOptTabsSheet_LoadSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            var settings = e.Settings as ModIndSettings;
            _shellProvider = e.ShellProvider;

            if (settings != null)
            {
                if (settings.listParamTabStages != null)
                {
                    _stages.AddRange(settings.listParamTabStages);
                }
            }

            GarraTix.GroupOrElementInfo[] elements = e.ShellProvider.GetElementNodes(GarraTix.ElementType.Device, default(Guid), true);
            Dictionary<GarraTix.ModuleInfo, GarraTix.DevPrmsGroupInfo[]> groupsByModule = e.ShellProvider.GetDeviceDataHandlersDevPrmInfo(elements[0].GUID, GarraTix.DevPrmsType.All, GarraTix.ImagesSize.Small);

            GridViewMenu<ParamTabStages>.Create(FindForm(), gridView, barManager, null, CreateStage);

            if (groupsByModule != null)
            {
                foreach (var pair in groupsByModule)
                {
                    var groups = pair.Value;

                    for (int i = 0; i < groups.Length; i++)
                    {
                        var group = groups[i];

                        if (group is GarraTix.DevPrmInfo)
                        {
                            var prm = (GarraTix.DevPrmInfo)group;

                            if (StagesHelper.IsStageParameter(prm))
                            {
                                if (!_parameters.Any(name => name == prm.name))
                                {
                                    _parameters.Add(prm.name);
                                }

                                if (!string.IsNullOrEmpty(prm.alias))
                                {
                                    if (!_aliases.Any(alias => alias == prm.alias))
                                    {
                                        _aliases.Add(prm.alias);
                                    }
                                }
                            }
                        }
                        else
                        {
                            var prms = group.devPrmInfoArray.Where(prm => StagesHelper.IsStageParameter(prm));

                            if (prms.Any())
                            {
                                if (!_groups.Any(name => name == group.name))
                                {
                                    _groups.Add(group.name);
                                }

                                foreach (var prm in prms)
                                {
                                    if (!_parameters.Any(name => name == prm.name))
                                    {
                                        _parameters.Add(prm.name);
                                    }

                                    if (!string.IsNullOrEmpty(prm.alias))
                                    {
                                        if (!_aliases.Any(alias => alias == prm.alias))
                                        {
                                            _aliases.Add(prm.alias);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                _groups.Sort();
                _parameters.Sort();
                _aliases.Sort();
            }
        }

        private void StagesViewerModIndOptTabsSheet_SaveSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            var settings = e.Settings as ModIndSettings;

            if (settings != null)
            {
                settings.listParamTabStages = _stages;
            }
        }

        private void gridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (gridView.FocusedColumn == colFilterValue)
            {
                var stage = gridView.GetRow(gridView.FocusedRowHandle) as ParamTabStages;

                repositoryItemFilterValue.Items.Clear();

                if (stage != null)
                {
                    switch (stage.filter)
                    {
                        case ParametersFilter.Group:
                            repositoryItemFilterValue.Items.AddRange(_groups);
                            break;

                        case ParametersFilter.Parameter:
                            repositoryItemFilterValue.Items.AddRange(_parameters);
                            break;

                        case ParametersFilter.Alias:
                            repositoryItemFilterValue.Items.AddRange(_aliases);
                            break;
                    }
                }
            }
        }

        private void gridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column == colFilter)
            {
                var stage = gridView.GetRow(e.RowHandle) as ParamTabStages;

                if ((ParametersFilter)e.Value == ParametersFilter.Group)
                {
                    if (stage != null)
                    {
                        if (!_groups.Contains(stage.filterName))
                            SetFilter(stage, e);
                    }
                }
                else if ((ParametersFilter)e.Value == ParametersFilter.Parameter)
                {
                    if (stage != null)
                    {
                        if (!_parameters.Contains(stage.filterName))
                            SetFilter(stage, e);
                    }
                }
                else if ((ParametersFilter)e.Value == ParametersFilter.Alias)
                {
                    if (stage != null)
                    {
                        if (!_aliases.Contains(stage.filterName))
                            SetFilter(stage, e);
                    }
                }
                else
                {
                    if (stage != null)
                        SetFilter(stage, e);
                }
            }
            else if (e.Column == colFilterValue)
            {
                var stage = gridView.GetRow(e.RowHandle) as ParamTabStages;

                if (stage != null)
                {
                    var value = e.Value as string;

                    stage.IsMask = !string.IsNullOrEmpty(value) &&
                        (value.Contains("*") || value.Contains("?"));
                }
            }
        }

        private void SetFilter(ParamTabStages stage, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            stage.filter = (ParametersFilter)e.Value;
            stage.filterName = string.Empty;
            gridView.RefreshRow(e.RowHandle);
        }

        private void repositoryItemStagesName_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (!(gridView.GetFocusedRow() is ParamTabStages))
            {
                return;
            }

            var kind = e.Button.Kind;

            switch (kind)
            {
                case ButtonPredefines.Up:
                case ButtonPredefines.Down:
                    MoveRow(gridView, e.Button.Kind);
                    return;

                case ButtonPredefines.Delete:
                    break;

                default:
                    return;
            }

            if (_stages.Count > 1)
            {
                GridViewHelper.DeleteRow(gridView, e.Button.Kind, UpdateButtons);
            }
        }

        private void MoveRow(GridView view, ButtonPredefines kind)
        {
            var index = view.FocusedRowHandle;
            view.FocusedRowChanged -= gridView_FocusedRowChanged;
            var stage = _stages[index];
            _stages.RemoveAt(index);

            if (kind == ButtonPredefines.Up)
                index--;
            else
                index++;

            _stages.Insert(index, stage);
            view.GridControl.RefreshDataSource();
            view.FocusedRowHandle = index;
            view.ClearSelection();
            view.SelectRow(view.FocusedRowHandle);
            view.FocusedRowChanged += gridView_FocusedRowChanged;
            UpdateButtons(view);
        }

        private void gridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            UpdateButtons(gridView);
        }

        private void UpdateButtons(GridView view)
        {
            var index = view.FocusedRowHandle;
            var buttons = repositoryItemStagesName.Buttons;

            if (index >= 0)
            {
                buttons[1].Enabled = index > 0;
                buttons[2].Enabled = index < view.RowCount - 1;
                return;
            }

            buttons[1].Enabled = false;
            buttons[2].Enabled = false;
        }

        private void repositoryItemStagesName_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var kind = e.Button.Kind;
            var stage = gridView.GetFocusedRow() as ParamTabStages;

            if (stage != null && kind == ButtonPredefines.Ellipsis)
            {
                gridView.PostEditor();
                gridView.UpdateCurrentRow();
                var caption = new StagesMultiCaption(stage.stagesName);
                caption.LoadMultiCaption(stage.description);

                var form = new ConstructorEditCaptionForm();
                form.Font = this.Font;
                _shellProvider?.TranslateForm(form);

                form.caption = caption;

                form.ShowDialog(this);

                if (form.result)
                {
                    stage.description = caption.CreateStore();
                }
            }
        }

        private void gridView_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            var view = (GridView)sender;

            if (view.FocusedColumn == colStagesName) return;

            var stage = (ParamTabStages)view.GetRow(e.RowHandle);

            InitStage(stage);
        }

        private Tuple<string, string> GetUniqueStageName()
        {
            int number = 1;

            while (true)
            {
                var name = StagesName;
                var caption = StagesCaption;

                if (number > 1)
                {
                    var suffix = string.Format(" {0}", number);
                    name = string.Concat(name, suffix);
                    caption = string.Concat(caption, suffix);
                }

                if (_stages.All(stage => stage.stagesName != name))
                {
                    return Tuple.Create(name, caption);
                }

                number++;
            }
        }

        private void InitStage(ParamTabStages stage)
        {
            var names = GetUniqueStageName();
            stage.stagesName = names.Item1;
            GarraTix.StoreMultiCaption captions = stage.description ?? (stage.description = new GarraTix.StoreMultiCaption());
            var values = new SortedDictionary<string, string>();
            values.Add("ru", names.Item2);
            captions.SetCaptions(values);
        }

        private void gridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column != colFilterValue)
            {
                return;
            }

            var stage = gridView.GetRow(e.RowHandle) as ParamTabStages;

            if (stage != null && stage.filter != ParametersFilter.Any)
            {
                e.RepositoryItem = repositoryItemFilterValue;
            }
            else
            {
                e.RepositoryItem = _emptyEditor;
            }
        }

        private void repositoryItemFilter_QueryPopUp(object sender, CancelEventArgs e)
        {
            var edit = (LookUpEdit)sender;
            edit.Properties.PopupWidth = edit.Width;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bindingSource = new BindingSource(this.components);
            this.gridView = new GridView();
            this.colStagesName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemStagesName = new RepositoryItemButtonEdit();
            this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImage = new RepositoryItemImageComboBox();
            this.colFilter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemFilter = new RepositoryItemLookUpEdit();
            this.colFilterValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemFilterValue = new RepositoryItemComboBox();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((ISupportInitialize)(this.bs)).BeginInit();
            ((ISupportInitialize)(this.gridControl)).BeginInit();
            ((ISupportInitialize)(this.bindingSource)).BeginInit();
            ((ISupportInitialize)(this.gridView)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemStagesName)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemImage)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemFilter)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemFilterValue)).BeginInit();
            ((ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();

            this.gridControl.Cursor = Cursors.Default;
            this.gridControl.DataSource = this.bindingSource;
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemFilterValue,
            this.repositoryItemFilter,
            this.repositoryItemStagesName,
            this.repositoryItemImage});
            this.gridControl.Size = new System.Drawing.Size(396, 251);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});

            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStagesName,
            this.colImage,
            this.colFilter,
            this.colFilterValue});
            this.gridView.FocusRectStyle = DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView.OptionsBehavior.AutoSelectAllInEditor = true;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsNavigation.AutoFocusNewRow = false;
            this.gridView.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.gridView_CustomRowCellEdit);
            this.gridView.ShowingEditor += new CancelEventHandler(this.gridView_ShowingEditor);
            this.gridView.InitNewRow += new InitNewRowEventHandler(this.gridView_InitNewRow);
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
            this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanged);

            this.colStagesName.AppearanceHeader.Options.UseTextOptions = true;
            this.colStagesName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colStagesName.Caption = "Stage";
            this.colStagesName.ColumnEdit = this.repositoryItemStagesName;
            this.colStagesName.FieldName = "stagesName";
            this.colStagesName.Name = "colStagesName";
            this.colStagesName.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.colStagesName.Visible = true;
            this.colStagesName.VisibleIndex = 0;
            this.colStagesName.Width = 200;

            this.repositoryItemStagesName.AutoHeight = false;
            this.repositoryItemStagesName.Buttons.AddRange(new EditorButton[] {
            new EditorButton(),
            new EditorButton(ButtonPredefines.Up),
            new EditorButton(ButtonPredefines.Down),
            new EditorButton(ButtonPredefines.Delete)});
            this.repositoryItemStagesName.Name = "repositoryItemStagesName";
            this.repositoryItemStagesName.ButtonClick += new ButtonPressedEventHandler(this.repositoryItemStagesName_ButtonClick);
            this.repositoryItemStagesName.ButtonPressed += new ButtonPressedEventHandler(this.repositoryItemStagesName_ButtonPressed);

            this.colImage.AppearanceHeader.Options.UseTextOptions = true;
            this.colImage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colImage.Caption = "Image";
            this.colImage.ColumnEdit = this.repositoryItemImage;
            this.colImage.FieldName = "image";
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.AllowSize = false;
            this.colImage.OptionsColumn.FixedWidth = true;
            this.colImage.Visible = true;
            this.colImage.VisibleIndex = 1;
            this.colImage.Width = 60;

            this.repositoryItemImage.AutoHeight = false;
            this.repositoryItemImage.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemImage.DropDownRows = 15;
            this.repositoryItemImage.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemImage.Name = "repositoryItemImage";

            this.colFilter.AppearanceHeader.Options.UseTextOptions = true;
            this.colFilter.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colFilter.Caption = "Filter";
            this.colFilter.ColumnEdit = this.repositoryItemFilter;
            this.colFilter.FieldName = "filter";
            this.colFilter.Name = "colFilter";
            this.colFilter.OptionsColumn.AllowSize = false;
            this.colFilter.OptionsColumn.FixedWidth = true;
            this.colFilter.Visible = true;
            this.colFilter.VisibleIndex = 2;
            this.colFilter.Width = 100;

            this.repositoryItemFilter.AutoHeight = false;
            this.repositoryItemFilter.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemFilter.Columns.AddRange(new LookUpColumnInfo[] {
            new LookUpColumnInfo("name", "Filter")});
            this.repositoryItemFilter.DisplayMember = "name";
            this.repositoryItemFilter.DropDownRows = 3;
            this.repositoryItemFilter.Name = "repositoryItemFilter";
            this.repositoryItemFilter.NullText = "";
            this.repositoryItemFilter.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.repositoryItemFilter.ShowFooter = false;
            this.repositoryItemFilter.ShowHeader = false;
            this.repositoryItemFilter.ValueMember = "filter";
            this.repositoryItemFilter.QueryPopUp += new CancelEventHandler(this.repositoryItemFilter_QueryPopUp);

            this.colFilterValue.AppearanceHeader.Options.UseTextOptions = true;
            this.colFilterValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colFilterValue.Caption = "Filter value";
            this.colFilterValue.ColumnEdit = this.repositoryItemFilterValue;
            this.colFilterValue.FieldName = "filterValue";
            this.colFilterValue.Name = "colFilterValue";
            this.colFilterValue.Visible = true;
            this.colFilterValue.VisibleIndex = 3;
            this.colFilterValue.Width = 200;

            this.repositoryItemFilterValue.AutoHeight = false;
            this.repositoryItemFilterValue.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemFilterValue.Name = "repositoryItemFilterValue";

            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.MaxItemId = 6;

            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(396, 0);

            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 251);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(396, 0);

            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 251);

            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(396, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 251);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "StagesViewerModIndOptTabsSheet";
            this.Size = new System.Drawing.Size(396, 251);
            this.Text = "Stages";
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.StagesViewerModIndOptTabsSheet_SaveSettings);
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.StagesViewerModIndOptTabsSheet_LoadSettings);
            this.Load += new EventHandler(this.StagesViewerModIndOptTabsSheet_Load);
            ((ISupportInitialize)(this.bs)).EndInit();
            ((ISupportInitialize)(this.gridControl)).EndInit();
            ((ISupportInitialize)(this.bindingSource)).EndInit();
            ((ISupportInitialize)(this.gridView)).EndInit();
            ((ISupportInitialize)(this.repositoryItemStagesName)).EndInit();
            ((ISupportInitialize)(this.repositoryItemImage)).EndInit();
            ((ISupportInitialize)(this.repositoryItemFilter)).EndInit();
            ((ISupportInitialize)(this.repositoryItemFilterValue)).EndInit();
            ((ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ParamTabStages CreateStage()
        {
            var stage = new ParamTabStages();
            InitStage(stage);
            return stage;
        }

        public class ParametersFilterName
        {
            public ParametersFilter filter { get; set; }

            [GarraTix.Translatable]
            public string name { get; set; }
        }
    }
}
