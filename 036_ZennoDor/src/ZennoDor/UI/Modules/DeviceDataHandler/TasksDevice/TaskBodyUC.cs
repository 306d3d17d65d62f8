/*
 * A grid edits an ordered list of geofence entries for a task, and a strict-order check box has
 * its state shown as text in a label beside it. Callers call SetSettings so the geofence column
 * gets its lookup editor, then pass a list to SetGeoFencesList. That same list object is bound to
 * the grid and reordered by the row buttons, so edits land in the caller's list. GetGeoFencesList
 * reads the bound list back, and Clear resets the box and drops the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Classes;

namespace ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice
{
    public class TaskBodyUC : UserControl
    {
        private IZennoDor shellProvider;
        private Guid currentGuid;
        private IContainer components;
        private GridControl gridControl;
        private GridView gridView;
        private CheckEdit checkEditStrictOrder;
        private BindingSource bindingSource;
        private GridColumn colGeoFence;
        private GridColumn colTime1;
        private GridColumn colTime4;
        private PanelControl panelBottom;
        private LabelControl labelHint;
        private PanelControl panelTop;
        private RepositoryItemTimeSpanEdit repositoryItemTimeSpanEdit;
        private GridColumn colNumber;
        private RepositoryItemButtonEdit repositoryItemButtonEdit;
        private GridColumn colTime2;
        private GridColumn colTime3;
        private LabelControl labelOrderMode;

        /// <summary>
        /// Texts shown in labelOrderMode for the checked and unchecked states of the check box.
        /// </summary>
        [TranslatableAttribute]
        public string str_StrictOrder = global::ResourceStrings.DecryptString("1Runf692[(1QZIB4LunËQeIèlu裲", 58824);
        [TranslatableAttribute]
        public string str_NonStrictOrder = global::ResourceStrings.DecryptString("dn3jQNC.X9(::I!xËQWtuè{BE恒j僬", 62283);

        /// <summary>
        /// Backed by the check box; setting a different value raises CheckedChanged, which rewrites
        /// the label.
        /// </summary>
        internal bool StrictOrder
        {
            get
            {
                return this.checkEditStrictOrder.Checked;
            }
            set
            {
                this.checkEditStrictOrder.Checked = value;
            }
        }

        /// <summary>
        /// The row buttons edit this list and then refresh the grid, so it must be the same
        /// instance the binding source shows.
        /// </summary>
        public List<GeoFenceForTask> geoFencesList = new List<GeoFenceForTask>();

        public TaskBodyUC()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// CheckedChanged does not fire for the box's starting state, so the handler is run once on
        /// load to fill the label.
        /// </summary>
        private void TaskBodyUC_Load(object sender, EventArgs e)
        {
            this.checkEditStrictOrder_CheckedChanged(this.checkEditStrictOrder, EventArgs.Empty);
        }

        /// <summary>
        /// The geofence column's editor comes from an external repository limited to the
        /// geozone-group type, because InitializeComponent sets none for that column. A tree-list
        /// lookup editor opens with all nodes expanded.
        /// </summary>
        public void SetSettings(IZennoDor _baseShellProvider, Guid _currGuid)
        {
            RepositoryItemTreeListLookUpEdit lookUpEdit = default(RepositoryItemTreeListLookUpEdit);
            this.shellProvider = _baseShellProvider;
            this.currentGuid = _currGuid;
            this.gridControl.ExternalRepository = new RegistryValuePersistentRepository(this.shellProvider, this.gridControl.LookAndFeel, new PropType[1]
            {
                PropType.GeozoneGroup
            }, true, null, false, false, true);
            this.colGeoFence.ColumnEdit = ((RegistryValuePersistentRepository) this.gridControl.ExternalRepository).GetRepositoryItem(PropType.GeozoneGroup, null);
            lookUpEdit = (this.colGeoFence.ColumnEdit as RepositoryItemTreeListLookUpEdit);
            if (lookUpEdit != null)
            {
                lookUpEdit.AutoExpandAllNodes = true;
            }
        }

        /// <summary>
        /// Rows added through the grid's new-item row are included. After Clear, both the field and
        /// the result are null.
        /// </summary>
        public List<GeoFenceForTask> GetGeoFencesList()
        {
            this.geoFencesList = (this.bindingSource.DataSource as List<GeoFenceForTask>);
            return this.geoFencesList;
        }

        /// <summary>
        /// Binds the caller's list itself, so grid edits and button moves change it in place.
        /// </summary>
        public void SetGeoFencesList(List<GeoFenceForTask> gfList)
        {
            this.geoFencesList = gfList;
            this.bindingSource.DataSource = this.geoFencesList;
        }

        public void Clear()
        {
            this.StrictOrder = false;
            this.bindingSource.DataSource = null;
            this.geoFencesList = null;
        }

        /// <summary>
        /// Shows each data row's 1-based position, so row handle 0 shows "1". Negative handles,
        /// such as the new-item row, are left alone.
        /// </summary>
        private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column != this.colNumber || e.RowHandle <= -1)
            {
                return;
            }

            e.DisplayText = (e.RowHandle + 1).ToString();
        }

        /// <summary>
        /// The three buttons on the focused row swap it with the row above, swap it with the row
        /// below, or remove it. Focus then follows the moved row, or goes to the row that took the
        /// removed one's place.
        /// </summary>
        private void repositoryItemButtonEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            GeoFenceForTask geoFenceForTask = this.gridView.GetRow(this.gridView.FocusedRowHandle) as GeoFenceForTask;
            if (geoFenceForTask == null)
            {
                return;
            }
            switch ((int) e.Button.Kind)
            {
                // Take [A,B,C] with C focused: num is 2 and num2 is 1. Removing C and B leaves
                // [A], and inserting C at 1 and B at 2 gives [A,C,B]. The first row gets num2 of
                // -1 and stays put.
                case -2:
                {
                    int num = this.geoFencesList.IndexOf(geoFenceForTask);
                    int num2 = num - 1;
                    if (num2 <= -1 || num2 > this.geoFencesList.Count - 1)
                    {
                        return;
                    }
                    GeoFenceForTask previous = this.geoFencesList[num2];
                    this.geoFencesList.Remove(geoFenceForTask);
                    this.geoFencesList.Remove(previous);
                    this.geoFencesList.Insert(num2, geoFenceForTask);
                    this.geoFencesList.Insert(num, previous);
                    this.gridControl.RefreshDataSource();
                    this.gridView.FocusedRowHandle = num2;
                    this.gridView.SelectRow(num2);
                    return;
                }
                // On the last row, num2 equals Count, so the list stays unchanged. Otherwise the
                // same remove-then-insert swap puts the next item at num and this one at num2.
                case -1:
                {
                    int num = this.geoFencesList.IndexOf(geoFenceForTask);
                    int num2 = num + 1;
                    if (num2 > this.geoFencesList.Count - 1)
                    {
                        return;
                    }
                    GeoFenceForTask next = this.geoFencesList[num2];
                    this.geoFencesList.Remove(geoFenceForTask);
                    this.geoFencesList.Remove(next);
                    this.geoFencesList.Insert(num, next);
                    this.geoFencesList.Insert(num2, geoFenceForTask);
                    this.gridControl.RefreshDataSource();
                    this.gridView.FocusedRowHandle = num2;
                    this.gridView.SelectRow(num2);
                    return;
                }
                // Focus stays at the same index, which now holds the next row. Removing C from
                // [A,B,C] leaves two items with num 2, so focus moves to index 1.
                case 2:
                {
                    int num = this.geoFencesList.IndexOf(geoFenceForTask);
                    this.geoFencesList.Remove(geoFenceForTask);
                    this.gridControl.RefreshDataSource();
                    if (num > this.geoFencesList.Count - 1)
                    {
                        this.gridView.FocusedRowHandle = num - 1;
                        this.gridView.SelectRow(num - 1);
                        return;
                    }
                    this.gridView.FocusedRowHandle = num;
                    this.gridView.SelectRow(num);
                    return;
                }
            }
        }

        private void checkEditStrictOrder_CheckedChanged(object sender, EventArgs e)
        {
            this.labelOrderMode.Text = (this.checkEditStrictOrder.Checked ? 1 : 0) == 0 ? this.str_NonStrictOrder : this.str_StrictOrder;
        }

        /// <summary>
        /// The geofence column is unbound: reads return the row's GFGuid. A write is stored only
        /// when the value is a Guid; any other value leaves GFGuid unchanged.
        /// </summary>
        private void gridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column != this.colGeoFence)
            {
                return;
            }
            if (e.IsGetData && e.Row is GeoFenceForTask row)
            {
                e.Value = row.GFGuid;
            }
            if (!e.IsSetData || !(e.Row is GeoFenceForTask row1))
            {
                return;
            }

            if (e.Value is Guid)
                row1.GFGuid = (Guid)e.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is added to Controls before both panels, so it docks last and fills the space
        /// between them. The number column carries the button editor, shown only on the focused
        /// row. The four time columns share one time-span editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl = new GridControl();
            this.bindingSource = new BindingSource(this.components);
            this.gridView = new GridView();
            this.colNumber = new GridColumn();
            this.repositoryItemButtonEdit = new RepositoryItemButtonEdit();
            this.colGeoFence = new GridColumn();
            this.colTime1 = new GridColumn();
            this.repositoryItemTimeSpanEdit = new RepositoryItemTimeSpanEdit();
            this.colTime2 = new GridColumn();
            this.colTime3 = new GridColumn();
            this.colTime4 = new GridColumn();
            this.checkEditStrictOrder = new CheckEdit();
            this.panelBottom = new PanelControl();
            this.labelHint = new LabelControl();
            this.panelTop = new PanelControl();
            this.labelOrderMode = new LabelControl();
            ((ISupportInitialize) this.gridControl).BeginInit();
            ((ISupportInitialize) this.bindingSource).BeginInit();
            ((ISupportInitialize) this.gridView).BeginInit();
            ((ISupportInitialize) this.repositoryItemButtonEdit).BeginInit();
            ((ISupportInitialize) this.repositoryItemTimeSpanEdit).BeginInit();
            ((ISupportInitialize) this.checkEditStrictOrder.Properties).BeginInit();
            ((ISupportInitialize) this.panelBottom).BeginInit();
            this.panelBottom.SuspendLayout();
            ((ISupportInitialize) this.panelTop).BeginInit();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            this.gridControl.DataSource = this.bindingSource;
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.Location = new Point(0, 24);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = global::ResourceStrings.DecryptString("", 63482);
            this.gridControl.RepositoryItems.AddRange(new RepositoryItem[2]
            {
                this.repositoryItemTimeSpanEdit,
                this.repositoryItemButtonEdit
            });
            this.gridControl.Size = new Size(537, 275);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new BaseView[1] { this.gridView });
            this.gridView.Columns.AddRange(new GridColumn[6]
            {
                this.colNumber,
                this.colGeoFence,
                this.colTime1,
                this.colTime2,
                this.colTime3,
                this.colTime4
            });
            this.gridView.FocusRectStyle = DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = global::ResourceStrings.DecryptString("", 61872);
            this.gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            this.gridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            ((ColumnViewOptionsBehavior) this.gridView.OptionsBehavior).EditorShowMode = EditorShowMode.MouseDown;
            ((ColumnViewOptionsBehavior) this.gridView.OptionsBehavior).FocusLeaveOnTab = true;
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
            this.gridView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
            this.gridView.CustomUnboundColumnData += new CustomColumnDataEventHandler(this.gridView_CustomUnboundColumnData);
            this.colNumber.AppearanceCell.Options.UseTextOptions = true;
            this.colNumber.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.colNumber.AppearanceHeader.Options.UseTextOptions = true;
            this.colNumber.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colNumber.Caption = global::ResourceStrings.DecryptString("恉澂觿簠慏", 62853);
            this.colNumber.ColumnEdit = this.repositoryItemButtonEdit;
            this.colNumber.Name = global::ResourceStrings.DecryptString("\u001C\"šÛ\u05FEöÏç撸", 62909);
            this.colNumber.OptionsColumn.AllowMove = false;
            this.colNumber.OptionsColumn.AllowSize = false;
            this.colNumber.OptionsColumn.FixedWidth = true;
            this.colNumber.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            this.colNumber.Visible = true;
            this.colNumber.VisibleIndex = 0;
            this.repositoryItemButtonEdit.AutoHeight = false;
            this.repositoryItemButtonEdit.Buttons.AddRange(new EditorButton[3]
            {
                new EditorButton((ButtonPredefines) (-2)),
                new EditorButton((ButtonPredefines) (-1)),
                new EditorButton((ButtonPredefines) 2)
            });
            this.repositoryItemButtonEdit.Name = global::ResourceStrings.DecryptString("A.&ÃØå昴敖", 63108);
            this.repositoryItemButtonEdit.TextEditStyle = TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEdit.ButtonPressed += new ButtonPressedEventHandler(this.repositoryItemButtonEdit_ButtonPressed);
            this.colGeoFence.AppearanceHeader.Options.UseTextOptions = true;
            this.colGeoFence.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colGeoFence.Caption = global::ResourceStrings.DecryptString("灣巄捜\u001Dּ磽昇暛晠講", 58498);
            this.colGeoFence.FieldName = global::ResourceStrings.DecryptString("", 57978);
            this.colGeoFence.Name = global::ResourceStrings.DecryptString("(GͦĿø敹昆瀮ĺÖ\u001Bλ", 60096);
            this.colGeoFence.UnboundDataType = typeof (object);
            this.colGeoFence.Visible = true;
            this.colGeoFence.VisibleIndex = 1;
            this.colGeoFence.Width = 56;
            this.colTime1.AppearanceCell.Options.UseTextOptions = true;
            this.colTime1.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.colTime1.AppearanceHeader.Options.UseTextOptions = true;
            this.colTime1.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colTime1.Caption = global::ResourceStrings.DecryptString("瑈曕ƞǺ摝", 58510);
            this.colTime1.ColumnEdit = this.repositoryItemTimeSpanEdit;
            this.colTime1.FieldName = global::ResourceStrings.DecryptString("㩴㱴㩵㱳㩟\u3479㥴㩷㵴㱸㥲\u3478", 61612);
            this.colTime1.Name = global::ResourceStrings.DecryptString("#I+dqy/rÏÈ°ñÙ;g!秵", 62272);
            this.colTime1.OptionsColumn.AllowSize = false;
            this.colTime1.OptionsColumn.FixedWidth = true;
            this.colTime1.Visible = true;
            this.colTime1.VisibleIndex = 2;
            this.colTime1.Width = 96;
            this.repositoryItemTimeSpanEdit.AutoHeight = false;
            this.repositoryItemTimeSpanEdit.Buttons.AddRange(new EditorButton[1]
            {
                new EditorButton((ButtonPredefines) (-5))
            });
            this.repositoryItemTimeSpanEdit.MaskSettings.Set(global::ResourceStrings.DecryptString("", 63270), global::ResourceStrings.DecryptString("", 61426));
            this.repositoryItemTimeSpanEdit.Name = global::ResourceStrings.DecryptString("Éå+葏\u05FF\u05FD聑啒叏", 60016);
            this.repositoryItemTimeSpanEdit.UseMaskAsDisplayFormat = true;
            this.colTime2.AppearanceCell.Options.UseTextOptions = true;
            this.colTime2.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.colTime2.AppearanceHeader.Options.UseTextOptions = true;
            this.colTime2.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colTime2.Caption = global::ResourceStrings.DecryptString("灰癯", 58447);
            this.colTime2.ColumnEdit = this.repositoryItemTimeSpanEdit;
            this.colTime2.FieldName = global::ResourceStrings.DecryptString("㩴㱴㩵㱳㩟\u347D㩰㩷", 63330);
            this.colTime2.Name = global::ResourceStrings.DecryptString("2³]+ íáø晴ģð3", 63475);
            this.colTime2.OptionsColumn.AllowSize = false;
            this.colTime2.OptionsColumn.FixedWidth = true;
            this.colTime2.Visible = true;
            this.colTime2.VisibleIndex = 3;
            this.colTime2.Width = 96;
            this.colTime3.AppearanceCell.Options.UseTextOptions = true;
            this.colTime3.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.colTime3.AppearanceHeader.Options.UseTextOptions = true;
            this.colTime3.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colTime3.Caption = global::ResourceStrings.DecryptString("瑈曕ǻɿ- Ͼ", 59833);
            this.colTime3.ColumnEdit = this.repositoryItemTimeSpanEdit;
            this.colTime3.FieldName = global::ResourceStrings.DecryptString("", 62404);
            this.colTime3.Name = global::ResourceStrings.DecryptString("**P{@?~B烥璨敶项", 61500);
            this.colTime3.OptionsColumn.AllowSize = false;
            this.colTime3.OptionsColumn.FixedWidth = true;
            this.colTime3.Visible = true;
            this.colTime3.VisibleIndex = 4;
            this.colTime3.Width = 96;
            this.colTime4.AppearanceCell.Options.UseTextOptions = true;
            this.colTime4.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.colTime4.AppearanceHeader.Options.UseTextOptions = true;
            this.colTime4.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colTime4.Caption = global::ResourceStrings.DecryptString("", 63341);
            this.colTime4.ColumnEdit = this.repositoryItemTimeSpanEdit;
            this.colTime4.FieldName = global::ResourceStrings.DecryptString("", 62458);
            this.colTime4.Name = global::ResourceStrings.DecryptString("", 59027);
            this.colTime4.OptionsColumn.AllowSize = false;
            this.colTime4.OptionsColumn.FixedWidth = true;
            this.colTime4.Visible = true;
            this.colTime4.VisibleIndex = 5;
            this.colTime4.Width = 96;
            this.checkEditStrictOrder.Dock = DockStyle.Left;
            this.checkEditStrictOrder.Location = new Point(0, 0);
            this.checkEditStrictOrder.Name = global::ResourceStrings.DecryptString("<a{9Ims\"x.濷敁#q", 61343);
            this.checkEditStrictOrder.Properties.Caption = global::ResourceStrings.DecryptString("\u001Er¤k\u058CñĽĦí\u04FDŗ\u05FBĝļ\u07BF", 59368);
            this.checkEditStrictOrder.Size = new Size(180, 24);
            this.checkEditStrictOrder.TabIndex = 1;
            this.checkEditStrictOrder.CheckedChanged += new EventHandler(this.checkEditStrictOrder_CheckedChanged);
            this.panelBottom.BorderStyle = BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.labelHint);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Location = new Point(0, 299);
            this.panelBottom.Name = global::ResourceStrings.DecryptString("\u001CV̰Ź滌紮", 60056);
            this.panelBottom.Size = new Size(537, 22);
            this.panelBottom.TabIndex = 2;
            this.labelHint.Location = new Point(5, 4);
            this.labelHint.Name = global::ResourceStrings.DecryptString("", 58346);
            this.labelHint.Size = new Size(299, 13);
            this.labelHint.TabIndex = 0;
            this.labelHint.Text = global::ResourceStrings.DecryptString("\v~ȹæʖδɏʺЀѣåžÂؤؔגȳսöȷՎ", 60092);
            this.panelTop.BorderStyle = BorderStyles.NoBorder;
            this.panelTop.Controls.Add(this.labelOrderMode);
            this.panelTop.Controls.Add(this.checkEditStrictOrder);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Name = global::ResourceStrings.DecryptString("\"9ìЕ̣ɇΘԠϒB0Ā", 59457);
            this.panelTop.Size = new Size(537, 24);
            this.panelTop.TabIndex = 3;
            this.labelOrderMode.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelOrderMode.Dock = DockStyle.Fill;
            this.labelOrderMode.Location = new Point(180, 0);
            this.labelOrderMode.Name = global::ResourceStrings.DecryptString("C)0RճҭڻÉӕеȏřÌԸ×ۦÒ", 60939);
            this.labelOrderMode.Size = new Size(357, 24);
            this.labelOrderMode.TabIndex = 2;
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Name = global::ResourceStrings.DecryptString("㨾㰾㨽㰻\u3437㴯㰼㨾㴳", 63289);
            this.Size = new Size(537, 321);
            this.Load += new EventHandler(this.TaskBodyUC_Load);
            ((ISupportInitialize) this.gridControl).EndInit();
            ((ISupportInitialize) this.bindingSource).EndInit();
            ((ISupportInitialize) this.gridView).EndInit();
            ((ISupportInitialize) this.repositoryItemButtonEdit).EndInit();
            ((ISupportInitialize) this.repositoryItemTimeSpanEdit).EndInit();
            ((ISupportInitialize) this.checkEditStrictOrder.Properties).EndInit();
            ((ISupportInitialize) this.panelBottom).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            ((ISupportInitialize) this.panelTop).EndInit();
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
