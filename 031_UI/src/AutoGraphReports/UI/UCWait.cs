/*
 * Shows the progress of a background calculation and lets the user stop it. Callers feed it
 * progress through Progress or ProgressArea. The close button first acts as a cancel: it sets
 * FlagBreak, aborts any running Report and cancels backgroundWorker. After ShowException the
 * control switches for good into error mode. The same button then hides this panel and shows the
 * stored layout, and sbWait opens the stored exception.
 */
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using FastReport;
using FastReport.Preview;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoGraphReports.UI
{
    public class UCWait : UserControl
    {
        [Translatable]
        public string str_DataCalculation = "Данные рассчитываются: ";
        [Translatable]
        public string str_AreaCalculation = "Площадь рассчитывается: ";

        [Translatable]
        public string str_DataPreparation = "Подготовка данных для расчета";
        [Translatable]
        public string str_CancelingCalculation = "Отменяется расчет ";
        [Translatable]
        public string str_Close = "Закрыть";
        [Translatable]
        public string str_Error = "Ошибка";

        GarraTix.UI.IZennoDor baseShell;
        bool isException = false;
        LayoutControl parentLayoutControl;
        private Exception exception;
        private IContainer components;
        public BackgroundWorkerWithToken backgroundWorker;

        /// <summary>
        /// Set to true when the user cancels; nothing in this control resets it.
        /// </summary>
        public bool FlagBreak;

        private LabelControl lbCurrentTask;
        /// <summary>
        /// Optional; when it is set and still running, cancelling aborts it before the worker is
        /// cancelled.
        /// </summary>
        public FastReport.Report Report;
        private SimpleButton btnClose;
        private ProgressBarControl pbProgress;
        private SimpleButton sbWait;
        public UCWait()
        {
            this.InitializeComponent();
            this.lbCurrentTask.Text = "";
            this.pbProgress.Position = 0;
            Report = null;
        }

        /// <summary>
        /// Chooses its action by isException, which only ShowException sets, so one button serves
        /// as both cancel and close.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (isException)
            {
                this.Visible = false;
                parentLayoutControl.Visible = true;
            }
            else
            {
                this.FlagBreak = true;
                if (this.Report != null && this.Report.IsRunning)
                    this.Report.Abort();
                // backgroundWorker must already be assigned by the caller, because this line
                // dereferences it without a check.
                backgroundWorker.CancelAsync();
                this.lbCurrentTask.Text = this.str_CancelingCalculation + "...";
                this.pbProgress.Position = 0;
            }
        }

        /// <summary>
        /// With IsFRMessage the bar is hidden and vehicleName is shown as a plain message.
        /// Otherwise the position is read against the designer's Maximum of 1000, so 500 fills half
        /// the bar.
        /// </summary>
        public void Progress(int ProgressPosition, string vehicleName, bool IsFRMessage = false)
        {
            if (IsFRMessage)
            {
                pbProgress.Visible = false;
                lbCurrentTask.Text = vehicleName;
                lbCurrentTask.Refresh();
            }
            else
            {
                if (!pbProgress.Visible)
                    pbProgress.Visible = true;
                lbCurrentTask.Text = str_DataCalculation + ": " + vehicleName;
                pbProgress.Position = ProgressPosition;
            }
        }

        /// <summary>
        /// An empty or null areaName means data is still being prepared, so the preparation text is
        /// shown in place of an area name.
        /// </summary>
        public void ProgressArea(int ProgressPosition, string areaName)
        {
            if (string.IsNullOrEmpty(areaName))
            {
                if (!pbProgress.Visible)
                pbProgress.Visible = true;
                lbCurrentTask.Text = this.str_DataPreparation;
                pbProgress.Position = ProgressPosition;
            }
            else
            {
                if (!pbProgress.Visible)
                    pbProgress.Visible = true;

                pbProgress.Position = ProgressPosition;
                lbCurrentTask.Text = str_AreaCalculation + ": " + areaName;
            }
        }

        /// <summary>
        /// Stores the shell, exception and layout for later clicks and hides the bar. The close
        /// button is relabelled, but its click handler is not rebound.
        /// </summary>
        public void ShowException(GarraTix.UI.IZennoDor baseShellProvider, Exception ex, LayoutControl layoutControl)
        {
            baseShell = baseShellProvider;
            isException = true;
            this.lbCurrentTask.Text = str_Error;
            this.btnClose.Text = str_Close;
            exception = ex;
            parentLayoutControl = layoutControl;
            this.sbWait.Visible = true;
            this.pbProgress.Visible = false;
        }

        /// <summary>
        /// Each click creates and shows a new non-modal ExceptionForm for the same stored
        /// exception.
        /// </summary>
        private void sbWait_Click(object sender, EventArgs e)
        {
            ExceptionForm exw = new ExceptionForm(exception);
            exw.Show();
            exw.Activate();
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbCurrentTask = new DevExpress.XtraEditors.LabelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.pbProgress = new DevExpress.XtraEditors.ProgressBarControl();
            this.sbWait = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lbCurrentTask
            // 
            this.lbCurrentTask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbCurrentTask.Appearance.Options.UseTextOptions = true;
            this.lbCurrentTask.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lbCurrentTask.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lbCurrentTask.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbCurrentTask.Location = new System.Drawing.Point(43, 17);
            this.lbCurrentTask.Name = "lbCurrentTask";
            this.lbCurrentTask.Size = new System.Drawing.Size(250, 50);
            this.lbCurrentTask.TabIndex = 6;
            this.lbCurrentTask.Text = "                 ";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClose.Location = new System.Drawing.Point(136, 104);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(64, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Прервать";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pbProgress
            // 
            this.pbProgress.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pbProgress.Location = new System.Drawing.Point(43, 77);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Properties.Maximum = 1000;
            this.pbProgress.Size = new System.Drawing.Size(250, 16);
            this.pbProgress.TabIndex = 7;
            // 
            // sbWait
            // 
            this.sbWait.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.sbWait.Location = new System.Drawing.Point(99, 69);
            this.sbWait.Name = "sbWait";
            this.sbWait.Size = new System.Drawing.Size(138, 21);
            this.sbWait.TabIndex = 8;
            this.sbWait.Text = "Показать ошибку";
            this.sbWait.Visible = false;
            this.sbWait.Click += new System.EventHandler(this.sbWait_Click);
            // 
            // UCWait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbCurrentTask);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.sbWait);
            this.Controls.Add(this.pbProgress);
            this.Name = "UCWait";
            this.Size = new System.Drawing.Size(337, 146);
            ((System.ComponentModel.ISupportInitialize)(this.pbProgress.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
