/*
 * A modal dialog that works in one of three modes, chosen by the constructor. Add mode asks only
 * for a name, clone mode pre-fills a name from an existing report item, and edit mode also shows
 * the optimization and experimental settings of a loaded FastReport template. Load sets the
 * captions and the name box from the mode. Save rejects an empty name. In edit mode it renames
 * through ReportsList if the name changed, writes the three settings into the template as
 * parameters and saves the template file. Callers read IsOK and ReportName after the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraEditors;
using FastReport.Data;

namespace AutoGraphReports.UI
{
    public class AddNewReport : XtraForm
    {
        /// <summary>
        /// Report being cloned or edited, or null in add mode. Load dereferences it in edit and
        /// clone modes, so those modes need a non-null item.
        /// </summary>
        private readonly ReportItem _CurrentReport;
        private readonly FormTypesEnum FormType;
        /// <summary>
        /// Loaded template, set only by the edit constructor. Save adds or updates parameters on it
        /// and writes it to the item's TemplateName.
        /// </summary>
        private FastReport.Report _Report;

        /// <summary>
        /// Becomes true only when Save runs through to Close. Cancel, a rejected name, a duplicate
        /// name or a failed template save leave it false.
        /// </summary>
        public bool IsOK;
        /// <summary>
        /// Read directly from the text box without trimming, so it always reflects what is typed at
        /// that moment.
        /// </summary>
        public string ReportName => TXT_Name.Text;

        private System.ComponentModel.IContainer components = null;
        private TextEdit TXT_Name;
        private SimpleButton SBTN_Save;
        private SimpleButton SBTN_Cancel;
        private OpenFileDialog openFileDialog1;
        private PanelControl panelControl1;
        private CheckEdit CheckEditFixLatestMap;
        private GroupControl GC_Exp;
        private CheckEdit CheckEditFixTrip1;
        private SpinEdit spinEditTrip1Limit;
        private CheckEdit CheckEditFixFirstTrip;
        private CheckEdit CheckEditFixMaps;
        private LabelControl labelControlLimitTrip1;
        private GroupControl groupControl1;
        private CheckEdit CheckEditOptimization;
        private GroupControl groupControlName;

        #region Translation

        /// <summary>
        /// Captions and messages are read from these fields when Load or Save runs, so a value
        /// replaced after construction but before Load still takes effect.
        /// </summary>
        [Translatable]
        public string str_EditReportsParam = "Edit Report's parameters";
        [Translatable] 
        public string str_AddNewReport = "Add new Report";
        [Translatable]
        public string str_Add = "Add";
        [Translatable]
        public string str_Save = "Save";
        [Translatable]
        public string str_Cancel = "Cancel";
        [Translatable]
        public string str_CloneReport  = "Clone Report";
        [Translatable]
        public string str_user = "user";
        [Translatable]
        public string str_NameCannotBeEmpty = "Report Name cannot be empty";
        [Translatable]
        public string str_ErrorSavingTheTemplate = "Error saving the template:";
        [Translatable]
        public string str_ReportAlreadyExists = "Report With That Name Already Exists!";

        #endregion

        /// <summary>
        /// Both settings groups start hidden from the designer. Subtracting their heights shrinks
        /// the form so no empty space is left where they would be.
        /// </summary>
        public AddNewReport()
        {
            InitializeComponent();
            FormType = FormTypesEnum.AddType;
            Height -= groupControl1.Height + GC_Exp.Height;
        }
        /// <summary>
        /// A null item leaves _CurrentReport null, and Load then fails when it reads the report
        /// name.
        /// </summary>
        public AddNewReport(ReportItem reportItem)
        {
            InitializeComponent();
            FormType = FormTypesEnum.ClonType;
            if (reportItem != null)
                _CurrentReport = reportItem;
            Height -= groupControl1.Height + GC_Exp.Height;
        }
        /// <summary>
        /// Stored settings use -1 for an option that is off and 0 for on without its sub-option. A
        /// positive value means the sub-option is on; for the trip splitter it is also the limit.
        /// </summary>
        public AddNewReport(ReportItem reportItem, FastReport.Report report)
        {
            InitializeComponent();
            FormType = FormTypesEnum.EditType;
            _Report = report;
            if (reportItem != null)
            {
                _CurrentReport = reportItem;

                CheckEditOptimization.Checked =
                    reportItem.AdditionalReportSettings.Optimization;
                int trip1LimitLoadingIndex =
                    reportItem.AdditionalReportSettings.FixedTripSplitterIndex;
                // Code 0 checks "Fix trip splitter" and enables "Fix first trip" but leaves it
                // unchecked, so the spinner stays disabled. A negative code keeps the designer
                // state, with everything unchecked.
                if (trip1LimitLoadingIndex == 0)
                {
                    CheckEditFixTrip1.Checked = true;
                    CheckEditFixFirstTrip.Enabled = true;
                    CheckEditFixFirstTrip.Checked = false;
                    spinEditTrip1Limit.Enabled = false;
                }
                else if (trip1LimitLoadingIndex > 0)
                {
                    CheckEditFixTrip1.Checked = true;
                    CheckEditFixFirstTrip.Enabled = spinEditTrip1Limit.Enabled = true;
                    CheckEditFixFirstTrip.Checked = true;
                    spinEditTrip1Limit.EditValue = trip1LimitLoadingIndex;
                }

                // Same encoding for loaded maps. Any positive value checks "Fix latest map", and
                // Save writes it back as 1.
                var fixedMapsIndex = reportItem.AdditionalReportSettings.FixedLoadMaps;
                if (fixedMapsIndex == 0)
                {
                    CheckEditFixMaps.Checked = true;
                    CheckEditFixLatestMap.Enabled = true;
                    CheckEditFixLatestMap.Checked = false;
                }
                else if (fixedMapsIndex > 0)
                {
                    CheckEditFixMaps.Checked = true;
                    CheckEditFixLatestMap.Enabled = true;
                    CheckEditFixLatestMap.Checked = true;
                }
            }

            // The settings groups are shown only in edit mode, and the form keeps its full
            // designer height here.
            GC_Exp.Visible = groupControl1.Visible = true;
        }


        /// <summary>
        /// In clone mode the suggested name gets " - " and the translated user word appended, so
        /// "Sales" becomes "Sales - user".
        /// </summary>
        private void AddNewReport_Load(object sender, EventArgs e)
        {
            switch (FormType)
            {
                case FormTypesEnum.AddType:
                    Text = str_AddNewReport;
                    SBTN_Save.Text = str_Add;
                    SBTN_Cancel.Text = str_Cancel;
                    break;
                case FormTypesEnum.EditType:
                    Text = str_EditReportsParam + @" - " + _CurrentReport.ReportName;
                    SBTN_Cancel.Text = str_Cancel;
                    TXT_Name.Text = _CurrentReport.ReportName;
                    SBTN_Save.Text = str_Save;
                    break;
                case FormTypesEnum.ClonType:
                    Text = str_CloneReport + @" - " + _CurrentReport.ReportName;
                    SBTN_Cancel.Text = str_Cancel;
                    TXT_Name.Text = _CurrentReport.ReportName + @" - " + str_user;
                    SBTN_Save.Text = str_Add;
                    break;
            }
        }
        private void SBTN_Save_Click(object sender, EventArgs e)
        {
            // Checked before any mode logic; the dialog stays open so the name can be corrected.
            if (string.IsNullOrEmpty(ReportName))
            {
                XtraMessageBox.Show(str_NameCannotBeEmpty);
                return;
            }
            // Add mode has no item, so it skips straight to setting IsOK.
            var currentRep = _CurrentReport;
           if (currentRep != null)
            {
                switch (FormType)
                {
                    case FormTypesEnum.EditType:
                        // The duplicate check runs only when the name changed, and the current
                        // report is passed along with the name. The rename happens before the
                        // settings step, so it stays applied even if the template save below
                        // fails.
                        if (_CurrentReport.ReportName != ReportName)
                        {
                            if (ReportsList.IsReportAlreadyExists(ReportName, _CurrentReport))
                            {
                                XtraMessageBox.Show(str_ReportAlreadyExists);
                                return;
                            }
                            ReportsList.UpdateReports(_CurrentReport, ReportName);
                        }

                        bool additionalRepSetOptim = CheckEditOptimization.Checked;
                        // Trip-splitter code: -1 when "Fix trip splitter" is off, 0 when it is on
                        // without "Fix first trip", otherwise the spinner value (1 to 10). For
                        // example, both boxes checked with the spinner at 3 gives 3. The spinner's
                        // value may be a boxed decimal or int, or null when cleared (shown as the
                        // minimum), so it is converted to decimal before narrowing to int.
                        int additionalRepSetTrip1Ind = CheckEditFixTrip1.Checked ? CheckEditFixFirstTrip.Checked ? 
                            (int)(spinEditTrip1Limit.EditValue == null ? spinEditTrip1Limit.Properties.MinValue : Convert.ToDecimal(spinEditTrip1Limit.EditValue)) : 0 : -1;
                        int additionalRepSetFixedMaps = CheckEditFixMaps.Checked ? (CheckEditFixLatestMap.Checked ? 1 : 0) : -1;
                        Parameter optimPar;
                        Parameter trip1IndPar;
                        Parameter fixedMapsPar;
                        
                        var settingsToUpdate = _CurrentReport.AdditionalReportSettings;
                        // If none of the three values differs from what is stored, the template is
                        // not rewritten, but the dialog still closes with IsOK set.
                        if (settingsToUpdate.Optimization == additionalRepSetOptim &&
                            settingsToUpdate.FixedTripSplitterIndex == additionalRepSetTrip1Ind &&
                            settingsToUpdate.FixedLoadMaps == additionalRepSetFixedMaps)
                            break;

                        // Each parameter is looked up by name and created with its data type if
                        // the template lacks it. Its Expression is then set to the value as text.
                        // A bool becomes "true" or "false", lowered from "True" or "False"; an int
                        // becomes its decimal text, such as "-1".
                        optimPar = _Report.GetParameter(AdditionalReportSettings.OptimizationParameterName);
                        if (optimPar == null)
                        {
                            optimPar = new Parameter(AdditionalReportSettings.OptimizationParameterName);
                            optimPar.DataType = typeof(bool);
                            _Report.Parameters.Add(optimPar);
                        }
                        optimPar.Expression = additionalRepSetOptim.ToString().ToLower();

                        trip1IndPar = _Report.GetParameter(AdditionalReportSettings.FixedTripSplitterIndexParameterName);
                        if (trip1IndPar == null)
                        {
                            trip1IndPar = new Parameter(AdditionalReportSettings.FixedTripSplitterIndexParameterName);
                            trip1IndPar.DataType = typeof(int);
                            _Report.Parameters.Add(trip1IndPar);
                        }
                        trip1IndPar.Expression = additionalRepSetTrip1Ind.ToString();

                        fixedMapsPar = _Report.GetParameter(AdditionalReportSettings.FixedLoadMapsParameterName);
                        if (fixedMapsPar == null)
                        {
                            fixedMapsPar = new Parameter(AdditionalReportSettings.FixedLoadMapsParameterName);
                            fixedMapsPar.DataType = typeof(int);
                            _Report.Parameters.Add(fixedMapsPar);
                        }
                        fixedMapsPar.Expression = additionalRepSetFixedMaps.ToString();
                       
                        // The file is saved before the item's settings change. On failure the
                        // message names the template path, the dialog stays open and the item
                        // keeps its old settings, while _Report already holds the new parameter
                        // values.
                        try
                        {
                            _Report.Save(_CurrentReport.TemplateName);

                        }
                        catch (Exception exception)
                        {
                            MessageBox.Show(str_ErrorSavingTheTemplate + Environment.NewLine + _CurrentReport.TemplateName + Environment.NewLine +
                                            exception.Message);
                            return;
                        }

                        // Updated only after a successful save, so the item matches the file on
                        // disk.
                        _CurrentReport.AdditionalReportSettings.Optimization = additionalRepSetOptim;
                        _CurrentReport.AdditionalReportSettings.FixedTripSplitterIndex = additionalRepSetTrip1Ind;
                        _CurrentReport.AdditionalReportSettings.FixedLoadMaps = additionalRepSetFixedMaps;

                        break;
                }
            }

            IsOK = true;
            Close();
        }

        private void SBTN_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Drops typed characters that Path.GetInvalidFileNameChars lists. Backspace is handled
        /// first because it is a control character in that list and would otherwise be blocked.
        /// </summary>
        private void TXT_Name_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Back)
            {
                e.Handled = false;
                return;
            }

            if ((Path.GetInvalidFileNameChars().Any(c => e.KeyChar == c)))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// "Fix first trip" can be used only while "Fix trip splitter" is checked, and the spinner
        /// and its label need both. Unchecking the outer box keeps the inner box's checked state,
        /// but Save then writes -1 and ignores it.
        /// </summary>
        private void CheckEditFixTrip1_CheckedChanged(object sender, EventArgs e)
        {
            CheckEditFixFirstTrip.Enabled = CheckEditFixTrip1.Checked;

            spinEditTrip1Limit.Enabled = CheckEditFixTrip1.Checked && CheckEditFixFirstTrip.Checked;
            labelControlLimitTrip1.Enabled = CheckEditFixTrip1.Checked && CheckEditFixFirstTrip.Checked;
        }
        /// <summary>
        /// Applies the same both-boxes rule when only the inner box changes.
        /// </summary>
        private void CheckEditFixFirstTrip_CheckedChanged(object sender, EventArgs e)
        {
            labelControlLimitTrip1.Enabled =
                spinEditTrip1Limit.Enabled = CheckEditFixTrip1.Checked && CheckEditFixFirstTrip.Checked;
        }
        /// <summary>
        /// "Fix latest map" keeps its checked state when disabled; Save ignores it while "Fix
        /// loaded maps" is off.
        /// </summary>
        private void CheckEditFixMaps_CheckedChanged(object sender, EventArgs e)
        {
            CheckEditFixLatestMap.Enabled = CheckEditFixMaps.Checked;
        }

        /// <summary>
        /// Child controls are disposed by the base form through its Controls collection; only the
        /// components container is handled here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The name and optimization groups dock to the top, the buttons to the
        /// bottom, and GC_Exp fills the remaining space. Both settings groups start hidden and
        /// optimization starts checked. The spinner is an integer field from 1 to 10 that shows 1
        /// when empty. Enter triggers Save as the accept button, and Escape triggers Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            TXT_Name = new TextEdit();
            SBTN_Save = new SimpleButton();
            SBTN_Cancel = new SimpleButton();
            openFileDialog1 = new OpenFileDialog();
            panelControl1 = new PanelControl();
            GC_Exp = new GroupControl();
            CheckEditFixMaps = new CheckEdit();
            CheckEditFixLatestMap = new CheckEdit();
            labelControlLimitTrip1 = new LabelControl();
            CheckEditFixTrip1 = new CheckEdit();
            spinEditTrip1Limit = new SpinEdit();
            CheckEditFixFirstTrip = new CheckEdit();
            groupControl1 = new GroupControl();
            CheckEditOptimization = new CheckEdit();
            groupControlName = new GroupControl();
            ((System.ComponentModel.ISupportInitialize)TXT_Name.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GC_Exp).BeginInit();
            GC_Exp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)CheckEditFixMaps.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CheckEditFixLatestMap.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CheckEditFixTrip1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEditTrip1Limit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CheckEditFixFirstTrip.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)CheckEditOptimization.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControlName).BeginInit();
            groupControlName.SuspendLayout();
            SuspendLayout();
            // 
            // TXT_Name
            // 
            TXT_Name.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TXT_Name.Location = new System.Drawing.Point(12, 25);
            TXT_Name.Name = "TXT_Name";
            TXT_Name.Size = new System.Drawing.Size(359, 20);
            TXT_Name.TabIndex = 10;
            TXT_Name.KeyPress += new KeyPressEventHandler(TXT_Name_KeyPress);
            // 
            // SBTN_Save
            // 
            SBTN_Save.Anchor = AnchorStyles.Top;
            SBTN_Save.Location = new System.Drawing.Point(93, 7);
            SBTN_Save.Name = "SBTN_Save";
            SBTN_Save.Size = new System.Drawing.Size(75, 23);
            SBTN_Save.TabIndex = 12;
            SBTN_Save.Text = "Save";
            SBTN_Save.Click += new EventHandler(SBTN_Save_Click);
            // 
            // SBTN_Cancel
            // 
            SBTN_Cancel.Anchor = AnchorStyles.Top;
            SBTN_Cancel.DialogResult = DialogResult.Cancel;
            SBTN_Cancel.Location = new System.Drawing.Point(214, 7);
            SBTN_Cancel.Name = "SBTN_Cancel";
            SBTN_Cancel.Size = new System.Drawing.Size(75, 23);
            SBTN_Cancel.TabIndex = 13;
            SBTN_Cancel.Text = "Cancel";
            SBTN_Cancel.Click += new EventHandler(SBTN_Cancel_Click);
            // 
            // openFileDialog1
            // 
            openFileDialog1.DefaultExt = "frx";
            openFileDialog1.Filter = "Report templates (*.frx)|*.frx";
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(SBTN_Save);
            panelControl1.Controls.Add(SBTN_Cancel);
            panelControl1.Dock = DockStyle.Bottom;
            panelControl1.Location = new System.Drawing.Point(0, 245);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(383, 37);
            panelControl1.TabIndex = 14;
            // 
            // GC_Exp
            // 
            GC_Exp.Controls.Add(CheckEditFixMaps);
            GC_Exp.Controls.Add(CheckEditFixLatestMap);
            GC_Exp.Controls.Add(labelControlLimitTrip1);
            GC_Exp.Controls.Add(CheckEditFixTrip1);
            GC_Exp.Controls.Add(spinEditTrip1Limit);
            GC_Exp.Controls.Add(CheckEditFixFirstTrip);
            GC_Exp.Dock = DockStyle.Fill;
            GC_Exp.Location = new System.Drawing.Point(0, 106);
            GC_Exp.Margin = new Padding(0);
            GC_Exp.MinimumSize = new System.Drawing.Size(0, 50);
            GC_Exp.Name = "GC_Exp";
            GC_Exp.Size = new System.Drawing.Size(383, 139);
            GC_Exp.TabIndex = 15;
            GC_Exp.Text = "Experimental";
            GC_Exp.Visible = false;
            // 
            // CheckEditFixMaps
            // 
            CheckEditFixMaps.Location = new System.Drawing.Point(12, 92);
            CheckEditFixMaps.Name = "CheckEditFixMaps";
            CheckEditFixMaps.Properties.Caption = "Fix loaded maps";
            CheckEditFixMaps.Size = new System.Drawing.Size(359, 20);
            CheckEditFixMaps.TabIndex = 18;
            CheckEditFixMaps.CheckedChanged += new EventHandler(CheckEditFixMaps_CheckedChanged);
            // 
            // CheckEditFixLatestMap
            // 
            CheckEditFixLatestMap.Enabled = false;
            CheckEditFixLatestMap.Location = new System.Drawing.Point(29, 114);
            CheckEditFixLatestMap.Name = "CheckEditFixLatestMap";
            CheckEditFixLatestMap.Properties.Caption = "Fix latest map";
            CheckEditFixLatestMap.Size = new System.Drawing.Size(198, 20);
            CheckEditFixLatestMap.TabIndex = 17;
            // 
            // labelControlLimitTrip1
            // 
            labelControlLimitTrip1.Enabled = false;
            labelControlLimitTrip1.Location = new System.Drawing.Point(29, 68);
            labelControlLimitTrip1.Name = "labelControlLimitTrip1";
            labelControlLimitTrip1.Size = new System.Drawing.Size(74, 13);
            labelControlLimitTrip1.TabIndex = 16;
            labelControlLimitTrip1.Text = "Trip limit:";
            // 
            // CheckEditFixTrip1
            // 
            CheckEditFixTrip1.Location = new System.Drawing.Point(12, 22);
            CheckEditFixTrip1.Name = "CheckEditFixTrip1";
            CheckEditFixTrip1.Properties.Caption = "Fix trip splitter";
            CheckEditFixTrip1.Size = new System.Drawing.Size(359, 20);
            CheckEditFixTrip1.TabIndex = 17;
            CheckEditFixTrip1.CheckedChanged += new EventHandler(CheckEditFixTrip1_CheckedChanged);
            // 
            // spinEditTrip1Limit
            // 
            spinEditTrip1Limit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            spinEditTrip1Limit.Enabled = false;
            spinEditTrip1Limit.Location = new System.Drawing.Point(126, 65);
            spinEditTrip1Limit.Name = "spinEditTrip1Limit";
            spinEditTrip1Limit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spinEditTrip1Limit.Properties.Mask.EditMask = "d";
            spinEditTrip1Limit.Properties.IsFloatValue = false;
            spinEditTrip1Limit.Properties.MaxValue = new decimal(new int[] { 10, 0, 0, 0 });
            spinEditTrip1Limit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            spinEditTrip1Limit.Properties.NullText = "1";
            spinEditTrip1Limit.Size = new System.Drawing.Size(45, 20);
            spinEditTrip1Limit.TabIndex = 16;
            // 
            // CheckEditFixFirstTrip
            // 
            CheckEditFixFirstTrip.Enabled = false;
            CheckEditFixFirstTrip.Location = new System.Drawing.Point(29, 44);
            CheckEditFixFirstTrip.Name = "CheckEditFixFirstTrip";
            CheckEditFixFirstTrip.Properties.Caption = "Fix first trip";
            CheckEditFixFirstTrip.Size = new System.Drawing.Size(342, 20);
            CheckEditFixFirstTrip.TabIndex = 15;
            CheckEditFixFirstTrip.CheckedChanged += new EventHandler(CheckEditFixFirstTrip_CheckedChanged);
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(CheckEditOptimization);
            groupControl1.Dock = DockStyle.Top;
            groupControl1.Location = new System.Drawing.Point(0, 56);
            groupControl1.Margin = new Padding(0);
            groupControl1.MinimumSize = new System.Drawing.Size(0, 50);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(383, 50);
            groupControl1.TabIndex = 16;
            groupControl1.Text = "Optimization";
            groupControl1.Visible = false;
            // 
            // CheckEditOptimization
            // 
            CheckEditOptimization.EditValue = true;
            CheckEditOptimization.Location = new System.Drawing.Point(12, 25);
            CheckEditOptimization.Name = "CheckEditOptimization";
            CheckEditOptimization.Properties.Caption = "Use optimization";
            CheckEditOptimization.Size = new System.Drawing.Size(198, 20);
            CheckEditOptimization.TabIndex = 17;
            // 
            // groupControlName
            // 
            groupControlName.Controls.Add(TXT_Name);
            groupControlName.Dock = DockStyle.Top;
            groupControlName.Location = new System.Drawing.Point(0, 0);
            groupControlName.Margin = new Padding(0);
            groupControlName.MinimumSize = new System.Drawing.Size(0, 50);
            groupControlName.Name = "groupControlName";
            groupControlName.Size = new System.Drawing.Size(383, 56);
            groupControlName.TabIndex = 17;
            groupControlName.Text = "Report Name";
            // 
            // AddNewReport
            // 
            AcceptButton = SBTN_Save;
            AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = SBTN_Cancel;
            ClientSize = new System.Drawing.Size(383, 282);
            ControlBox = false;
            Controls.Add(GC_Exp);
            Controls.Add(groupControl1);
            Controls.Add(panelControl1);
            Controls.Add(groupControlName);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "AddNewReport";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add new Report";
            Load += new EventHandler(AddNewReport_Load);
            ((System.ComponentModel.ISupportInitialize)TXT_Name.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)GC_Exp).EndInit();
            GC_Exp.ResumeLayout(false);
            GC_Exp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)CheckEditFixMaps.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)CheckEditFixLatestMap.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)CheckEditFixTrip1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEditTrip1Limit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)CheckEditFixFirstTrip.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)CheckEditOptimization.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControlName).EndInit();
            groupControlName.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Set once by the constructor that is called. Only EditType makes Save change stored data.
        /// </summary>
        public enum FormTypesEnum
        {
            AddType = 0,
            EditType = 1,
            ClonType = 2,
        }
    }
}
