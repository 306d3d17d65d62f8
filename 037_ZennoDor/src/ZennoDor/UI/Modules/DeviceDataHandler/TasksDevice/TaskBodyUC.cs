/*
 * Lets a user edit an ordered list of geofence entries for one task in a DevExpress grid, with a
 * checkbox that marks the order as mandatory. The caller first calls SetSettings so the geofence
 * column gets its lookup editor, then loads rows with SetGeoFencesList and reads them back with
 * GetGeoFencesList; Clear resets both the list and the checkbox. The grid binds through
 * bindingSource to the same list object held in geoFencesList, so the Up, Down and Delete buttons
 * edit that list in place and then refresh the grid. The geofence column is unbound and is mapped
 * to each row's GFGuid by the CustomUnboundColumnData handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Classes;
using GarraTix;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice
{
    /// <summary>
    /// Контрол для задания параметров геобезопастности для задачи
    /// </summary>
    public class TaskBodyUC : UserControl
    {
        /// <summary>
        /// Label text for the checked state; checkEdit_CheckedChanged picks between this and
        /// str_NonStrictOrder.
        /// </summary>
        [GarraTix.TranslatableAttribute] public string str_StrictOrder = "";
        [GarraTix.TranslatableAttribute] public string str_NonStrictOrder = "";

        /// <summary>
        /// Both are stored by SetSettings; baseShellProvider is passed to the repository that
        /// supplies the geofence editor.
        /// </summary>
        private IZennoDor baseShellProvider;
        private Guid currentGuid;
        /// <summary>
        /// Обязательный порядок прохождения геозон
        /// </summary>
        internal bool StrictOrder { get => checkEdit.Checked; set => checkEdit.Checked = value; }
        /// <summary>
        /// Список геозон для задачи
        /// </summary>
        public List<GeoFenceForTask> geoFencesList = new List<GeoFenceForTask>();

        /// <summary>
        /// After construction the geofence column still has no editor until SetSettings runs.
        /// </summary>
        public TaskBodyUC()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Обновление надписи о порядке прохождения при загрузке
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaskBodyUC_Load(object sender, EventArgs e)
        {
            // Runs the handler once at load so labelOrder matches the initial checkbox state,
            // because CheckedChanged fires only when the value changes.
            this.checkEdit_CheckedChanged(this.checkEdit, EventArgs.Empty);
        }
        /// <summary>
        /// Инициализация билдинг сорса грида и комбо для выбора геозоны
        /// </summary>
        /// <param name="_baseShellProvider"></param>
        /// <param name="_currGuid"></param>
        public void SetSettings(IZennoDor _baseShellProvider, Guid _currGuid)
        {
            this.baseShellProvider = _baseShellProvider;
            this.currentGuid = _currGuid;
            // The repository is limited to GeofenceBaseSettings, and the next line takes the
            // column editor from this same instance, so the assignment must come before the cast.
            this.gridControl.ExternalRepository = new RegistryValuePersistentRepository(this.baseShellProvider, this.gridControl.LookAndFeel, new[] { PropType.GeofenceBaseSettings }, true, null, false, false, true);
            this.columnGeoFence.ColumnEdit = ((RegistryValuePersistentRepository)this.gridControl.ExternalRepository).GetRepositoryItem(PropType.GeofenceBaseSettings, null);
            // For a tree-list lookup, all nodes open expanded when the dropdown shows.
            if (this.columnGeoFence.ColumnEdit is RepositoryItemTreeListLookUpEdit lookup)            
                lookup.AutoExpandAllNodes = true;                            
        }

        /// <summary>
        /// Возвращает список геозонн для задания
        /// </summary>
        /// <returns></returns>
        public List<GeoFenceForTask> GetGeoFencesList()
        {
            // Returns whatever list the grid is bound to, so rows added through the bottom
            // new-item row are included; it yields null after Clear or when the source is not a
            // List<GeoFenceForTask>.
            this.geoFencesList = this.bindingSource.DataSource as List<GeoFenceForTask>;
            return this.geoFencesList;
        }
        /// <summary>
        /// Устанавливает список геозонн для задания
        /// </summary>
        /// <param name="gfList">Список геозон</param>
        public void SetGeoFencesList(List<GeoFenceForTask> gfList)
        {
            // The caller's list is bound as is, so moves and deletes made in the grid change that
            // same list object.
            this.geoFencesList = gfList;
            this.bindingSource.DataSource = this.geoFencesList;
        }


        /// <summary>
        /// Чистка
        /// </summary>
        public void Clear()
        {
            this.checkEdit.Checked = false;
            this.geoFencesList = null;
            this.bindingSource.DataSource = null;
        }
        /// <summary>
        /// Установка номера строки при отрисовке ячейки
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Data rows have handles from 0 upward, and negative handles such as the new-item row
            // get no number; for example, handle 2 draws "3".
            if (e.Column == this.columnButton && e.RowHandle > -1)
            {
                e.DisplayText = (e.RowHandle + 1).ToString();
            }
        }
        /// <summary>
        /// Обработка нажатия на одну из кнопок действия со строкой
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void repositoryItemButtonMove_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Buttons appear only on the focused row, so the action targets that row; the new-item
            // row has no GeoFenceForTask and is ignored.
            GeoFenceForTask geoFenceForTask = this.gridView.GetRow(this.gridView.FocusedRowHandle) as GeoFenceForTask;
            if (geoFenceForTask == null) return;
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Up:
                    {
                        // Swap with the row above. With [A,B,C] and B selected: num=1, num2=0,
                        // item=A; removing both leaves [C], inserting B at 0 gives [B,C], and
                        // inserting A at 1 gives [B,A,C]. The first row gives num2=-1 and exits.
                        int num = this.geoFencesList.IndexOf(geoFenceForTask);
                        int num2 = num - 1;
                        if (num2 < 0 || num2 > this.geoFencesList.Count - 1) break;
                        GeoFenceForTask item = this.geoFencesList[num2];
                        this.geoFencesList.Remove(item);
                        this.geoFencesList.Remove(geoFenceForTask);
                        this.geoFencesList.Insert(num2, geoFenceForTask);
                        this.geoFencesList.Insert(num, item);
                        // A plain List raises no change notifications, so the grid must be
                        // refreshed by hand before focus moves to the row's new index.
                        this.gridControl.RefreshDataSource();
                        this.gridView.FocusedRowHandle = num2;
                        this.gridView.SelectRow(num2);
                        break;
                    }
                case ButtonPredefines.Down:
                    {
                        // Swap with the row below. With [A,B,C] and A selected: num=0, num2=1,
                        // item=B; this gives [B,A,C]. On the last row num2 equals Count and
                        // nothing happens.
                        int num = this.geoFencesList.IndexOf(geoFenceForTask);
                        int num2 = num + 1;
                        if (num2 > this.geoFencesList.Count - 1) break;
                        GeoFenceForTask item = this.geoFencesList[num2];
                        this.geoFencesList.Remove(item);
                        this.geoFencesList.Remove(geoFenceForTask);
                        this.geoFencesList.Insert(num, item);
                        this.geoFencesList.Insert(num2, geoFenceForTask);
                        this.gridControl.RefreshDataSource();
                        this.gridView.FocusedRowHandle = num2;
                        this.gridView.SelectRow(num2);
                        break;
                    }
                case ButtonPredefines.Delete:
                    {
                        // After removal, focus stays on the same index, which now holds the next
                        // row. Deleting the last row moves focus back one: for [A,B,C], deleting C
                        // gives num=2 and Count=2, so focus goes to 1 (B).
                        int num = this.geoFencesList.IndexOf(geoFenceForTask);
                        this.geoFencesList.Remove(geoFenceForTask);
                        gridControl.RefreshDataSource();
                        if (num > this.geoFencesList.Count - 1)
                        {
                            this.gridView.FocusedRowHandle = num - 1;
                            this.gridView.SelectRow(num - 1);
                        }
                        else
                        {
                            this.gridView.FocusedRowHandle = num;
                            this.gridView.SelectRow(num);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Смена состояния обязательного порядка прохождения геозон
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecked shows str_NonStrictOrder, checked shows str_StrictOrder.
            this.labelOrder.Text = ((!this.checkEdit.Checked) ? this.str_NonStrictOrder : this.str_StrictOrder);
        }
        /// <summary>
        /// Передача идентификатора геозоны в несвязанную колонку и обратно.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column != this.columnGeoFence)
                return;
            // On read, the cell value is the row's GFGuid.
            if (e.IsGetData && e.Row is GeoFenceForTask geoFenceForTask)
            {
                e.Value = geoFenceForTask.GFGuid;
            }
            // On write, GFGuid changes only when the row and the new value have the right types;
            // any other value, such as null, leaves it unchanged.
            if (!e.IsSetData) return;            
            if (e.Row is not GeoFenceForTask geoFenceForTask2)
                return;
            if (e.Value is not Guid guid)
                return;            
            geoFenceForTask2.GFGuid = guid;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns bindingSource, so disposing it also releases the binding source.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

      
        //generated
        private IContainer components;

        private GridControl gridControl;

        private GridView gridView;

        private CheckEdit checkEdit;

        private BindingSource bindingSource;

        /// <summary>
        /// Gets its ColumnEdit only in SetSettings.
        /// </summary>
        private GridColumn columnGeoFence;

        private GridColumn columnIn;

        private GridColumn columnInOutTime;

        private PanelControl panelBottom;

        private LabelControl labelHint;

        private PanelControl panelTop;

        private RepositoryItemTimeSpanEdit repositoryItemTimeSpanEdit;

        /// <summary>
        /// Shows the row number drawn in CustomDrawCell together with the Up, Down and Delete
        /// buttons.
        /// </summary>
        private GridColumn columnButton;

        private RepositoryItemButtonEdit repositoryItemButtonMove;

        private GridColumn columnOut;

        private GridColumn columnOutTime;

        private LabelControl labelOrder;

        /// <summary>
        /// The geofence column has a FieldName that matches no data property and an
        /// UnboundDataType, so its values come only from the unbound-data handler. The four time
        /// columns share one TimeSpan editor. Sorting, filtering, grouping and column moving are
        /// switched off, so grid row order always equals list order, which the move buttons and the
        /// row numbering depend on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.gridControl = new GridControl();
            this.bindingSource = new BindingSource(this.components);
            this.gridView = new GridView();
            this.columnButton = new GridColumn();
            this.repositoryItemButtonMove = new RepositoryItemButtonEdit();
            this.columnGeoFence = new GridColumn();
            this.columnIn = new GridColumn();
            this.repositoryItemTimeSpanEdit = new RepositoryItemTimeSpanEdit();
            this.columnOut = new GridColumn();
            this.columnOutTime = new GridColumn();
            this.columnInOutTime = new GridColumn();
            this.checkEdit = new CheckEdit();
            this.panelBottom = new PanelControl();
            this.labelHint = new LabelControl();
            this.panelTop = new PanelControl();
            this.labelOrder = new LabelControl();
            this.gridControl.BeginInit();
            this.bindingSource.BeginInit();
            this.gridView.BeginInit();
            this.repositoryItemButtonMove.BeginInit();
            this.repositoryItemTimeSpanEdit.BeginInit();
            this.checkEdit.Properties.BeginInit();
            this.panelBottom.BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelTop.BeginInit();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            this.gridControl.DataSource = this.bindingSource;
            this.gridControl.Location = new Point(0, 24);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControlT";
            this.gridControl.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemTimeSpanEdit, this.repositoryItemButtonMove });
            this.gridControl.Size = new Size(537, 275);
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new BaseView[] { this.gridView });
            this.gridView.Columns.AddRange(new GridColumn[] { this.columnButton, this.columnGeoFence, this.columnIn, this.columnOut, this.columnOutTime, this.columnInOutTime });
            this.gridView.GridControl = this.gridControl;
            this.columnButton.AppearanceCell.Options.UseTextOptions = true;
            this.columnButton.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.columnButton.AppearanceHeader.Options.UseTextOptions = true;
            this.columnButton.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.columnButton.Caption = "-";
            this.columnButton.ColumnEdit = this.repositoryItemButtonMove;
            this.columnButton.Name = "columnButton";
            this.columnButton.OptionsColumn.AllowMove = false;
            this.columnButton.OptionsColumn.AllowSize = false;
            this.columnButton.OptionsColumn.FixedWidth = true;
            this.columnButton.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            this.columnButton.Visible = true;
            this.columnButton.VisibleIndex = 0;
            this.repositoryItemButtonMove.AutoHeight = false;
            this.repositoryItemButtonMove.Buttons.AddRange(new[]
            {
                new EditorButton(ButtonPredefines.Up), new EditorButton(ButtonPredefines.Down),
                new EditorButton(ButtonPredefines.Delete)
            });
            this.repositoryItemButtonMove.Name = "ButtonMove";
            this.repositoryItemButtonMove.TextEditStyle = TextEditStyles.HideTextEditor;
            this.repositoryItemButtonMove.ButtonPressed += new ButtonPressedEventHandler(this.repositoryItemButtonMove_ButtonPressed);
            this.columnGeoFence.AppearanceHeader.Options.UseTextOptions = true;
            this.columnGeoFence.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.columnGeoFence.Caption = "Геозона";
            this.columnGeoFence.FieldName = "columnGeoFenceField";
            this.columnGeoFence.Name = "columnGeoFence";
            this.columnGeoFence.UnboundDataType = typeof(object);
            this.columnGeoFence.Visible = true;
            this.columnGeoFence.VisibleIndex = 1;
            this.columnGeoFence.Width = 56;
            this.columnIn.AppearanceCell.Options.UseTextOptions = true;
            this.columnIn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.columnIn.AppearanceHeader.Options.UseTextOptions = true;
            this.columnIn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.columnIn.Caption = "Вход";
            this.columnIn.ColumnEdit = this.repositoryItemTimeSpanEdit;
            this.columnIn.FieldName = "ConstraintIn";
            this.columnIn.Name = "columnIn";
            this.columnIn.OptionsColumn.AllowSize = false;
            this.columnIn.OptionsColumn.FixedWidth = true;
            this.columnIn.Visible = true;
            this.columnIn.VisibleIndex = 2;
            this.columnIn.Width = 96;
            this.repositoryItemTimeSpanEdit.AutoHeight = false;
            this.repositoryItemTimeSpanEdit.Buttons.AddRange(new[]
                { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryItemTimeSpanEdit.MaskSettings.Set("MaskManagerType", typeof(DateTimeMaskManager));
            this.repositoryItemTimeSpanEdit.Name = "repositoryItemTimeSpanEdit2";
            this.repositoryItemTimeSpanEdit.UseMaskAsDisplayFormat = true;
            this.columnOut.AppearanceCell.Options.UseTextOptions = true;
            this.columnOut.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.columnOut.AppearanceHeader.Options.UseTextOptions = true;
            this.columnOut.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.columnOut.Caption = "Выход";
            this.columnOut.ColumnEdit = this.repositoryItemTimeSpanEdit;
            this.columnOut.FieldName = "ConstraintOut";
            this.columnOut.Name = "columnOut";
            this.columnOut.OptionsColumn.AllowSize = false;
            this.columnOut.OptionsColumn.FixedWidth = true;
            this.columnOut.Visible = true;
            this.columnOut.VisibleIndex = 3;
            this.columnOut.Width = 96;
            this.columnOutTime.AppearanceCell.Options.UseTextOptions = true;
            this.columnOutTime.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.columnOutTime.AppearanceHeader.Options.UseTextOptions = true;
            this.columnOutTime.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.columnOutTime.Caption = "Выход время";
            this.columnOutTime.ColumnEdit = this.repositoryItemTimeSpanEdit;
            this.columnOutTime.FieldName = "OutTime";
            this.columnOutTime.Name = "columnOutTime";
            this.columnOutTime.OptionsColumn.AllowSize = false;
            this.columnOutTime.OptionsColumn.FixedWidth = true;
            this.columnOutTime.Visible = true;
            this.columnOutTime.VisibleIndex = 4;
            this.columnOutTime.Width = 96;
            this.columnInOutTime.AppearanceCell.Options.UseTextOptions = true;
            this.columnInOutTime.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.columnInOutTime.AppearanceHeader.Options.UseTextOptions = true;
            this.columnInOutTime.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.columnInOutTime.Caption = "Въезд и выезд";
            this.columnInOutTime.ColumnEdit = this.repositoryItemTimeSpanEdit;
            this.columnInOutTime.FieldName = "InOutTime";
            this.columnInOutTime.Name = "columnInOutTime";
            this.columnInOutTime.OptionsColumn.AllowSize = false;
            this.columnInOutTime.OptionsColumn.FixedWidth = true;
            this.columnInOutTime.Visible = true;
            this.columnInOutTime.VisibleIndex = 5;
            this.columnInOutTime.Width = 96;
            this.checkEdit.Dock = DockStyle.Left;
            this.checkEdit.Location = new Point(0, 0);
            this.checkEdit.Name = "checkEdit";
            this.checkEdit.Properties.Caption = "Порядок";
            this.checkEdit.Size = new Size(180, 24);
            this.checkEdit.TabIndex = 1;
            this.checkEdit.CheckedChanged += new EventHandler(this.checkEdit_CheckedChanged);
            this.panelBottom.BorderStyle = BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.labelHint);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Location = new Point(0, 299);
            this.panelBottom.Name = "panelControl1";
            this.panelBottom.Size = new Size(537, 22);
            this.panelBottom.TabIndex = 2;
            this.labelHint.Location = new Point(5, 4);
            this.labelHint.Name = "labelControl2";
            this.labelHint.Size = new Size(299, 13);
            this.labelHint.TabIndex = 0;
            this.labelHint.Text = "\u0412\u044b\u0449\u0435 \u0437\u0430\u0434\u0430\u043d \u043f\u043e\u0440\u044f\u0434\u043e\u043a\u00a0\u043f\u0440\u043e\u0445\u043e\u0436\u0434\u0435\u043d\u0438\u044f геозон";
            this.panelTop.BorderStyle = BorderStyles.NoBorder;
            this.panelTop.Controls.Add(this.labelOrder);
            this.panelTop.Controls.Add(this.checkEdit);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Name = "panelControl2";
            this.panelTop.Size = new Size(537, 24);
            this.panelTop.TabIndex = 3;
            this.labelOrder.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.labelOrder.Dock = DockStyle.Fill;
            this.labelOrder.Location = new Point(180, 0);
            this.labelOrder.Name = "labelControl";
            this.labelOrder.Size = new Size(357, 24);
            this.labelOrder.TabIndex = 2;
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Name = "GeoFencesTaskUC";
            this.Size = new Size(537, 321);
            this.gridView.CustomUnboundColumnData += this.gridView_CustomUnboundColumnData;
            this.gridView.CustomDrawCell += this.gridView_CustomDrawCell;
            this.gridView.FocusRectStyle = DrawFocusRectStyle.None;
            this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            this.gridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            this.gridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            this.gridView.Name = "GeoFencesTaskUCView";
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowColumnResizing = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsDetail.EnableMasterViewMode = false;
            this.gridView.OptionsDetail.ShowDetailTabs = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.Load += this.TaskBodyUC_Load;
            this.gridControl.EndInit();
            this.bindingSource.EndInit();
            this.gridView.EndInit();
            this.repositoryItemButtonMove.EndInit();
            this.repositoryItemTimeSpanEdit.EndInit();
            this.checkEdit.Properties.EndInit();
            this.panelBottom.EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelTop.EndInit();
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
