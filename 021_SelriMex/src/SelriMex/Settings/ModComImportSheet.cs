/*
 * Builds a settings panel whose editors are data-bound through "bs" to named setting properties,
 * so edits flow straight into that source. InitializeComponent creates, lays out and binds the
 * editors. The Load handler then fills the sync-period lookup from syncPeriodEditItems. A shared
 * CheckedChanged handler enables or disables the date-range and row-skip controls from the state
 * of the "show messages" box.
 */
using GarraTix;

namespace SelriMex.Settings
{
    public class ModComImportSheet : global::GarraTix.UI.ModuleControl
    {
        private global::System.ComponentModel.IContainer components = null;

        public ModComImportSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base class
        /// release everything else.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.importStartRow = new global::DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new global::DevExpress.XtraEditors.LabelControl();
            this.importShowMessage = new global::DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new global::DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new global::DevExpress.XtraEditors.LabelControl();
            this.endOfDateRange = new global::DevExpress.XtraEditors.TextEdit();
            this.startOfDateRange = new global::DevExpress.XtraEditors.TextEdit();
            this.syncKeepHistory = new global::DevExpress.XtraEditors.CheckEdit();
            this.syncPeriodLookup = new global::DevExpress.XtraEditors.LookUpEdit();
            this.comImportSkypLast = new global::DevExpress.XtraEditors.CheckEdit();
            this.writeDuplicates = new global::DevExpress.XtraEditors.CheckEdit();
            this.holidayRequestDays = new global::DevExpress.XtraEditors.SpinEdit();
            this.holidayRequestMonths = new global::DevExpress.XtraEditors.SpinEdit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.importStartRow.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.importShowMessage.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.endOfDateRange.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.startOfDateRange.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.syncKeepHistory.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.syncPeriodLookup.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.comImportSkypLast.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.writeDuplicates.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.holidayRequestDays.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.holidayRequestMonths.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // importStartRow
            // 
            this.importStartRow.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right)));
            this.importStartRow.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", this.bs, "importComStartRow", true));
            this.importStartRow.Enabled = false;
            this.importStartRow.Location = new global::System.Drawing.Point(21, 106);
            this.importStartRow.Margin = new global::System.Windows.Forms.Padding(3, 3, 3, 4);
            this.importStartRow.Name = "importStartRow";
            this.importStartRow.Properties.Caption = "Start import at row one";
            this.importStartRow.Size = new global::System.Drawing.Size(230, 20);
            this.importStartRow.TabIndex = 7;
            this.importStartRow.CheckedChanged += new global::System.EventHandler(importComSettings);
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.AutoSizeMode = global::DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Enabled = false;
            this.labelControl2.Location = new global::System.Drawing.Point(21, 54);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new global::System.Drawing.Size(198, 20);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "End of date range";
            // 
            // importShowMessage
            // 
            this.importShowMessage.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right)));
            this.importShowMessage.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", this.bs, "importComShowMSg", true));
            this.importShowMessage.Location = new global::System.Drawing.Point(3, 29);
            this.importShowMessage.Name = "importShowMessage";
            this.importShowMessage.Properties.Caption = "Import show messages";
            this.importShowMessage.Size = new global::System.Drawing.Size(314, 20);
            this.importShowMessage.TabIndex = 2;
            this.importShowMessage.CheckedChanged += new global::System.EventHandler(importComSettings);
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl3.AutoSizeMode = global::DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Location = new global::System.Drawing.Point(3, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new global::System.Drawing.Size(216, 20);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Synchronization Settings";
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl4.AutoSizeMode = global::DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl4.Enabled = false;
            this.labelControl4.Location = new global::System.Drawing.Point(21, 80);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new global::System.Drawing.Size(198, 20);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "Sync period";
            // 
            // endOfDateRange
            // 
            this.endOfDateRange.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.endOfDateRange.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", this.bs, "importComStopAt", true));
            this.endOfDateRange.Enabled = false;
            this.endOfDateRange.Location = new global::System.Drawing.Point(225, 54);
            this.endOfDateRange.Name = "endOfDateRange";
            this.endOfDateRange.Size = new global::System.Drawing.Size(92, 20);
            this.endOfDateRange.TabIndex = 4;
            // 
            // startOfDateRange
            // 
            this.startOfDateRange.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.startOfDateRange.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", this.bs, "importCOMStartAt", true));
            this.startOfDateRange.Enabled = false;
            this.startOfDateRange.Location = new global::System.Drawing.Point(225, 80);
            this.startOfDateRange.Name = "startOfDateRange";
            this.startOfDateRange.Size = new global::System.Drawing.Size(92, 20);
            this.startOfDateRange.TabIndex = 6;
            // 
            // syncKeepHistory
            // 
            this.syncKeepHistory.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right)));
            this.syncKeepHistory.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", this.bs, "syncKeepHistory", true));
            this.syncKeepHistory.Location = new global::System.Drawing.Point(3, 163);
            this.syncKeepHistory.Margin = new global::System.Windows.Forms.Padding(3, 8, 3, 3);
            this.syncKeepHistory.Name = "syncKeepHistory";
            this.syncKeepHistory.Properties.Caption = "Do not delete old synchronized com or event data";
            this.syncKeepHistory.Size = new global::System.Drawing.Size(314, 20);
            this.syncKeepHistory.TabIndex = 11;
            // 
            // syncPeriodLookup
            // 
            this.syncPeriodLookup.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.syncPeriodLookup.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", this.bs, "syncronizeAt", true));
            this.syncPeriodLookup.Location = new global::System.Drawing.Point(225, 3);
            this.syncPeriodLookup.Name = "syncPeriodLookup";
            this.syncPeriodLookup.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.syncPeriodLookup.Properties.Columns.AddRange(new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo("label", "Label")});
            this.syncPeriodLookup.Properties.DisplayMember = "label";
            this.syncPeriodLookup.Properties.NullText = "";
            this.syncPeriodLookup.Properties.PopupFormMinSize = new global::System.Drawing.Size(20, 0);
            this.syncPeriodLookup.Properties.ShowFooter = false;
            this.syncPeriodLookup.Properties.ShowHeader = false;
            this.syncPeriodLookup.Properties.ValueMember = "value";
            this.syncPeriodLookup.Size = new global::System.Drawing.Size(92, 20);
            this.syncPeriodLookup.TabIndex = 1;
            // 
            // comImportSkypLast
            // 
            this.comImportSkypLast.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right)));
            this.comImportSkypLast.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", this.bs, "importComLastSkip", true));
            this.comImportSkypLast.Enabled = false;
            this.comImportSkypLast.Location = new global::System.Drawing.Point(21, 132);
            this.comImportSkypLast.Margin = new global::System.Windows.Forms.Padding(3, 3, 3, 4);
            this.comImportSkypLast.Name = "comImportSkypLast";
            this.comImportSkypLast.Properties.Caption = "skip last x rows: ";
            this.comImportSkypLast.Size = new global::System.Drawing.Size(230, 20);
            this.comImportSkypLast.TabIndex = 9;
            // 
            // writeDuplicates
            // 
            this.writeDuplicates.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right)));
            this.writeDuplicates.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", this.bs, "syncWriteDuplicates", true));
            this.writeDuplicates.Location = new global::System.Drawing.Point(3, 193);
            this.writeDuplicates.Margin = new global::System.Windows.Forms.Padding(3, 8, 3, 3);
            this.writeDuplicates.Name = "writeDuplicates";
            this.writeDuplicates.Properties.Caption = "Write duplicates of different drivers";
            this.writeDuplicates.Size = new global::System.Drawing.Size(314, 20);
            this.writeDuplicates.TabIndex = 12;
            // 
            // holidayRequestDays
            // 
            this.holidayRequestDays.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.holidayRequestDays.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", this.bs, "holidayRequestDays", true));
            this.holidayRequestDays.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.holidayRequestDays.Location = new global::System.Drawing.Point(257, 132);
            this.holidayRequestDays.Name = "holidayRequestDays";
            this.holidayRequestDays.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.holidayRequestDays.Properties.IsFloatValue = false;
            this.holidayRequestDays.Properties.Mask.EditMask = "\\d+ Days?";
            this.holidayRequestDays.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.holidayRequestDays.Properties.MaxLength = 4;
            this.holidayRequestDays.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.holidayRequestDays.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.holidayRequestDays.Size = new global::System.Drawing.Size(60, 20);
            this.holidayRequestDays.TabIndex = 10;
            // 
            // holidayRequestMonths
            // 
            this.holidayRequestMonths.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.holidayRequestMonths.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", this.bs, "holidayRequestMonths", true));
            this.holidayRequestMonths.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.holidayRequestMonths.Location = new global::System.Drawing.Point(257, 106);
            this.holidayRequestMonths.Name = "holidayRequestMonths";
            this.holidayRequestMonths.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.holidayRequestMonths.Properties.IsFloatValue = false;
            this.holidayRequestMonths.Properties.Mask.EditMask = "\\d+ Months?";
            this.holidayRequestMonths.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.holidayRequestMonths.Properties.MaxLength = 3;
            this.holidayRequestMonths.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.holidayRequestMonths.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.holidayRequestMonths.Size = new global::System.Drawing.Size(60, 20);
            this.holidayRequestMonths.TabIndex = 8;
            // 
            // ModComImportSheet
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.writeDuplicates);
            this.Controls.Add(this.syncKeepHistory);
            this.Controls.Add(this.holidayRequestDays);
            this.Controls.Add(this.comImportSkypLast);
            this.Controls.Add(this.holidayRequestMonths);
            this.Controls.Add(this.importStartRow);
            this.Controls.Add(this.startOfDateRange);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.endOfDateRange);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.importShowMessage);
            this.Controls.Add(this.syncPeriodLookup);
            this.Controls.Add(this.labelControl3);
            this.Name = "ModComImportSheet";
            this.Size = new global::System.Drawing.Size(320, 215);
            this.Text = "ModComImportSheet";
            this.Load += new global::System.EventHandler(ModComImportSheet_Load);
            ((global::System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.importStartRow.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.importShowMessage.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.endOfDateRange.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.startOfDateRange.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.syncKeepHistory.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.syncPeriodLookup.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.comImportSkypLast.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.writeDuplicates.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.holidayRequestDays.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.holidayRequestMonths.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private global::DevExpress.XtraEditors.CheckEdit importStartRow;
        private global::DevExpress.XtraEditors.LabelControl labelControl2;
        private global::DevExpress.XtraEditors.CheckEdit importShowMessage;
        private global::DevExpress.XtraEditors.LabelControl labelControl3;
        private global::DevExpress.XtraEditors.LabelControl labelControl4;
        private global::DevExpress.XtraEditors.TextEdit endOfDateRange;
        private global::DevExpress.XtraEditors.TextEdit startOfDateRange;
        private global::DevExpress.XtraEditors.CheckEdit syncKeepHistory;
        private global::DevExpress.XtraEditors.LookUpEdit syncPeriodLookup;
        private global::DevExpress.XtraEditors.CheckEdit comImportSkypLast;
        private global::DevExpress.XtraEditors.CheckEdit writeDuplicates;
        /// <summary>
        /// Bound spinner limited to whole numbers from 5 to 1000 (default 10); MaxLength 4 fits the
        /// four digits of 1000.
        /// </summary>
        private global::DevExpress.XtraEditors.SpinEdit holidayRequestDays;
        /// <summary>
        /// Same pattern in months, limited to 1 to 100 (default 2).
        /// </summary>
        private global::DevExpress.XtraEditors.SpinEdit holidayRequestMonths;

        /// <summary>
        /// Each entry pairs requestPeriods at index 0 to 12 with a label, so label order must
        /// follow those indexes; the lookup writes the value member into "syncronizeAt" and shows
        /// the label.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] syncPeriodEditItems = new LookUpEditItem[]
        {
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[0], @"last 24 hours"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[1], @"last 3 days"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[2], @"last week"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[3], @"last 2 weeks"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[4], @"last month"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[5], @"this quarter"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[6], @"this year to date"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[7], @"last quarter"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[8], @"last year"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[9], @"last 6 months"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[10], @"last 3 years"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[11], @"day"),
            new LookUpEditItem(TELSAFENSynchronizer.requestPeriods[12], @"date range")
        };

        void ModComImportSheet_Load(object sender, System.EventArgs args)
        {
            syncPeriodLookup.Properties.DataSource = syncPeriodEditItems;
            // Thirteen rows lets every period appear without scrolling.
            syncPeriodLookup.Properties.DropDownRows = syncPeriodEditItems.Length;
        }
        void importComSettings(object sender, System.EventArgs args)
        {
            // These controls start disabled, so they stay unusable until this runs with the box
            // checked; reading only importShowMessage keeps the result the same whichever box
            // raised the event.
            bool e = importShowMessage.Checked;

            labelControl2.Enabled = e;
            endOfDateRange.Enabled = e;
            labelControl4.Enabled = e;
            startOfDateRange.Enabled = e;

            importStartRow.Enabled = e;
            comImportSkypLast.Enabled = e;
        }
    }
}
