/*
 * Shows a dialog for editing a weekly hour-by-hour schedule as a grid with one row per day and 24
 * checkbox columns. The caller assigns schedules before the form loads. The load handler then adds
 * the hour columns and binds a UserScheduleStub row for each dictionary entry, and each row gets
 * its own copy of the bool array. Clicks on an hour header or a day-name cell set, clear or invert
 * a whole column or row of those copies. Closing with OK rebuilds schedules from the rows.
 */
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AlnoVik
{
    public partial class UserWeeklySchedule : XtraForm
    {
        #region [.fields.]
        /// <summary>
        /// Used as the tooltip of every hour column header built in the load handler.
        /// </summary>
        [Translatable] public string StrHintColumn = "Нажмите  для инвертирования их значений\\coначала для открытия" + Environment.NewLine +
            "Shift для выбора всех\\coControl для сброса всех" + Environment.NewLine +
            "в строке дней выбора часов";
        /// <summary>
        /// Indexed by each schedules key when the rows are built, so keys outside 0–6 throw there.
        /// </summary>
        [Translatable] public string[] DayNames = { "Пнд", "Втр", "Срд", "Чтв", "Птн", "Сбт", "Вск" };
        /// <summary>
        /// Each key is a day index into DayNames. Each value holds one flag per hour and needs at
        /// least 24 entries, because H01–H24 read indexes 0–23.
        /// </summary>
        internal Dictionary<int, bool[]> schedules;
        #endregion

        #region [.initialization.]
        public UserWeeklySchedule()
        {
            InitializeComponent();
        }

        #region InitializeComponent
        private IContainer components;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;
        private GridControl gcWeeks;
        private GridView gvWeeks;
        private GridColumn colDoW;
        private BindingSource bsWeeks;
        private RepositoryItemButtonEdit btnEdit;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.gcWeeks = new DevExpress.XtraGrid.GridControl();
            this.bsWeeks = new System.Windows.Forms.BindingSource(this.components);
            this.gvWeeks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDoW = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gcWeeks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWeeks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWeeks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(719, 165);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Ок";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(800, 165);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Отмена";
            // 
            // gcWeeks
            // 
            this.gcWeeks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcWeeks.DataSource = this.bsWeeks;
            this.gcWeeks.Location = new System.Drawing.Point(0, 0);
            this.gcWeeks.MainView = this.gvWeeks;
            this.gcWeeks.Name = "gcWeeks";
            this.gcWeeks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.btnEdit});
            this.gcWeeks.Size = new System.Drawing.Size(884, 156);
            this.gcWeeks.TabIndex = 2;
            this.gcWeeks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvWeeks});
            // 
            // gvWeeks
            // 
            this.gvWeeks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDoW});
            this.gvWeeks.GridControl = this.gcWeeks;
            this.gvWeeks.Name = "gvWeeks";
            this.gvWeeks.OptionsView.ShowGroupPanel = false;
            this.gvWeeks.OptionsView.ShowIndicator = false;
            this.gvWeeks.Click += new System.EventHandler(this.gridView1_Click);
            // 
            // colDoW
            // 
            this.colDoW.AppearanceHeader.Options.UseTextOptions = true;
            this.colDoW.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.colDoW.Caption = "DoW";
            this.colDoW.FieldName = "DayName";
            this.colDoW.Name = "colDoW";
            this.colDoW.OptionsColumn.AllowEdit = false;
            this.colDoW.OptionsColumn.AllowFocus = false;
            this.colDoW.OptionsColumn.FixedWidth = true;
            this.colDoW.Visible = true;
            this.colDoW.VisibleIndex = 0;
            this.colDoW.Width = 60;
            // 
            // btnEdit
            // 
            this.btnEdit.AutoHeight = false;
            this.btnEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.btnEdit.Name = "btnEdit";
            // 
            // UserWeeklySchedule
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 197);
            this.Controls.Add(this.gcWeeks);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "UserWeeklySchedule";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Расписание работы пользователя";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.USPerShiftSYM_FormClosing);
            this.Load += new System.EventHandler(this.USPerShiftSYM_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcWeeks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWeeks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWeeks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Disposing components also disposes bsWeeks, which was created with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region [.event handling.]
        private void USPerShiftSYM_Load(object sender, EventArgs e)
        {
            // In the designer schedules is never set, so building columns and binding would fail.
            if (DesignMode)
                return;

            // The hour columns are added at runtime rather than in InitializeComponent, so the
            // designer only knows the day-name column.
            for (int i = 0; i < 24; i++)
            {
                // For i = 3 this gives FieldName "H04" and Tag 3, and H04 reads Values[3], so the
                // bound property and the click handler's index hit the same slot.
                var column = new GridColumn()
                {
                    FieldName = "H" + (i + 1).ToString("00"),
                    Caption = $"Час {i:00} - {i + 1:00}",
                    Visible = true,
                    ColumnEdit = new RepositoryItemCheckEdit() { GlyphAlignment = HorzAlignment.Center },
                    Tag = i,
                    ToolTip = this.StrHintColumn
                };
                // Wrapping with no trimming lets the two-number caption fit in a narrow column
                // header.
                column.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
                column.AppearanceHeader.TextOptions.Trimming = Trimming.None;
                column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                //Свойства колонки
                var gridColumn = column;
                // With sorting off, a header click does not reorder the rows and only reaches the
                // Click handler's column logic.
                gridColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
                gridColumn.OptionsFilter.AllowFilter = false; // отключает фильтрацию
                gvWeeks.Columns.Add(gridColumn);
            }
            // schedules must be assigned before the form loads. Each day's bool array goes to the grid as
            // a copy, so toggles in the grid do not touch the caller's arrays until OK.
            bsWeeks.DataSource = schedules.Select(ToScheduleStub).ToArray();
        }
        private void gridView1_Click(object sender, EventArgs e)
        {
            // The view's Click event has no coordinates, so the hit is worked out from the current
            // mouse position in grid client coordinates.
            var hi = gvWeeks.CalcHitInfo(gcWeeks.PointToClient(Control.MousePosition));
            if (hi.InColumnPanel)
            {
                // Only hour columns carry a Tag, so a click on the day-name header does nothing.
                if (hi.Column != null && hi.Column.Tag != null)
                {
                    int columnIndex = (int) hi.Column.Tag;
                    var weeks = bsWeeks.DataSource as UserScheduleStub[];
                    // The same change is applied to every day at that hour. For example,
                    // Shift+click on a header sets that hour to true for all rows.
                    foreach (var day in weeks)
                    {
                        // Shift is tested first, so holding Shift and Control together sets the
                        // value to true.
                        if (Control.ModifierKeys.HasFlag(Keys.Shift) || Control.ModifierKeys.HasFlag(Keys.ShiftKey))
                        {
                            day.Values[columnIndex] = true;
                        }
                        else if (Control.ModifierKeys.HasFlag(Keys.Control) ||
                                 Control.ModifierKeys.HasFlag(Keys.ControlKey))
                        {
                            day.Values[columnIndex] = false;
                        }
                        else
                        {
                            day.Values[columnIndex] = !day.Values[columnIndex];
                        }
                    }
                    // Values is changed directly and the stub raises no change events, so the grid
                    // must be told to re-read the rows.
                    gcWeeks.RefreshDataSource();
                }
            }
            else if (hi.InRowCell && hi.Column == colDoW)
            {
                // The pattern match skips clicks whose row handle yields no UserScheduleStub row.
                if(gvWeeks.GetRow(hi.RowHandle) is UserScheduleStub day)
                {
                    // The loop runs over the whole array, so it also touches any entries past the
                    // 24 shown.
                    for (int j = 0; j < day.Values.Length; j++)
                    {
                        if (Control.ModifierKeys.HasFlag(Keys.Shift) || Control.ModifierKeys.HasFlag(Keys.ShiftKey))
                        {
                            day.Values[j] = true;
                        }
                        else if (Control.ModifierKeys.HasFlag(Keys.Control) ||
                                 Control.ModifierKeys.HasFlag(Keys.ControlKey))
                        {
                            day.Values[j] = false;
                        }
                        else
                        {
                            day.Values[j] = !day.Values[j];
                        }
                    }

                    gcWeeks.RefreshDataSource();
                }
            }
        }
        private void USPerShiftSYM_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Rebuilding schedules only on OK leaves the property holding the dictionary passed in when
            // the dialog is cancelled.
            if (DialogResult == DialogResult.OK)
            {
                // The new dictionary reuses the copied arrays, and keys stay unique because each
                // row came from one dictionary entry.
                schedules = (bsWeeks.DataSource as UserScheduleStub[]).ToDictionary(x => x.DayIndex, x => x.Values);
            }
        }
        #endregion

        #region [.convertors.]
        /// <summary>
        /// Cloning the array is what keeps grid edits off the caller's arrays. A key outside
        /// DayNames' range throws at the DayName lookup.
        /// </summary>
        private UserScheduleStub ToScheduleStub(KeyValuePair<int, bool[]> value)
        {
            var item = new UserScheduleStub();
            item.Values = (bool[])value.Value.Clone();
            item.DayIndex = value.Key;
            item.DayName = DayNames[value.Key];
            return item;
        }
        #endregion
    }

    /// <summary>
    /// Wraps one day as a grid row. The grid binds to DayName and to the H01–H24 properties, and
    /// both the properties and the click handler write straight into Values.
    /// </summary>
    public sealed class UserScheduleStub
    {
        public int DayIndex { get; set; }
        public string DayName { get; set; }
        public bool[] Values { get; set; }

        // бездушная перегрузка индексатора
        public bool H01 { get { return Values[00]; } set { Values[00] = value; } }
        /// <summary>
        /// Each HNN property maps to Values[NN-1], matching the column Tag built in the load
        /// handler.
        /// </summary>
        public bool H02 { get { return Values[01]; } set { Values[01] = value; } }
        public bool H03 { get { return Values[02]; } set { Values[02] = value; } }
        public bool H04 { get { return Values[03]; } set { Values[03] = value; } }
        public bool H05 { get { return Values[04]; } set { Values[04] = value; } }
        public bool H06 { get { return Values[05]; } set { Values[05] = value; } }
        public bool H07 { get { return Values[06]; } set { Values[06] = value; } }
        public bool H08 { get { return Values[07]; } set { Values[07] = value; } }
        public bool H09 { get { return Values[08]; } set { Values[08] = value; } }
        public bool H10 { get { return Values[09]; } set { Values[09] = value; } }
        public bool H11 { get { return Values[10]; } set { Values[10] = value; } }
        public bool H12 { get { return Values[11]; } set { Values[11] = value; } }
        public bool H13 { get { return Values[12]; } set { Values[12] = value; } }
        public bool H14 { get { return Values[13]; } set { Values[13] = value; } }
        public bool H15 { get { return Values[14]; } set { Values[14] = value; } }
        public bool H16 { get { return Values[15]; } set { Values[15] = value; } }
        public bool H17 { get { return Values[16]; } set { Values[16] = value; } }
        public bool H18 { get { return Values[17]; } set { Values[17] = value; } }
        public bool H19 { get { return Values[18]; } set { Values[18] = value; } }
        public bool H20 { get { return Values[19]; } set { Values[19] = value; } }
        public bool H21 { get { return Values[20]; } set { Values[20] = value; } }
        public bool H22 { get { return Values[21]; } set { Values[21] = value; } }
        public bool H23 { get { return Values[22]; } set { Values[22] = value; } }
        public bool H24 { get { return Values[23]; } set { Values[23] = value; } }
    }
}
