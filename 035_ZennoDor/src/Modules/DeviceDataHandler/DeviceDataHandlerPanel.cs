/*
 * A module panel with a fixed "General stat:" caption beside an empty value label, and a progress
 * bar below them that starts hidden. All three sit in a flow panel that fills the control.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using GarraTix;



namespace ZennoDor.Modules.DeviceDataHandler
{
    public class DeviceDataHandlerPanel : ModuleControl
    {
        internal IZennoDor BaseShellProvider;
        internal Action<IZennoDor, SettingsType, ElementType> ShowSettingsAction;
        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel FlowLayoutPanel1;
        private TableLayoutPanel TableLayoutPanel1;
        private LabelControl LabelControl7;
        /// <summary>
        /// These are internal, so other classes in the assembly can reach them; the value label
        /// starts with no text and the bar starts hidden.
        /// </summary>
        internal LabelControl LabelControl8;
        internal ProgressBarControl ProgressBarControl1;

        public DeviceDataHandlerPanel()
        {
            InitializeComponent();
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
            this.FlowLayoutPanel1 = new FlowLayoutPanel();
            this.TableLayoutPanel1 = new TableLayoutPanel();
            this.LabelControl8 = new LabelControl();
            this.LabelControl7 = new LabelControl();
            this.ProgressBarControl1 = new ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            this.FlowLayoutPanel1.SuspendLayout();
            this.TableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();

            // FlowLayoutPanel1
            this.FlowLayoutPanel1.Controls.Add(this.TableLayoutPanel1);
            this.FlowLayoutPanel1.Controls.Add(this.ProgressBarControl1);
            this.FlowLayoutPanel1.Dock = DockStyle.Fill;
            this.FlowLayoutPanel1.Location = new System.Drawing.Point(4, 4);
            this.FlowLayoutPanel1.Name = "FlowLayoutPanel1";
            this.FlowLayoutPanel1.Size = new System.Drawing.Size(168, 52);
            this.FlowLayoutPanel1.TabIndex = 0;

            // TableLayoutPanel1
            this.TableLayoutPanel1.ColumnCount = 2;
            this.TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 72F));
            this.TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.TableLayoutPanel1.Controls.Add(this.LabelControl8, 1, 0);
            this.TableLayoutPanel1.Controls.Add(this.LabelControl7, 0, 0);
            this.TableLayoutPanel1.Location = new System.Drawing.Point(4, 4);
            this.TableLayoutPanel1.Margin = new Padding(4);
            this.TableLayoutPanel1.Name = "TableLayoutPanel1";
            this.TableLayoutPanel1.RowCount = 1;
            this.TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.TableLayoutPanel1.Size = new System.Drawing.Size(160, 18);
            this.TableLayoutPanel1.TabIndex = 0;
            // LabelControl8
            this.LabelControl8.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.LabelControl8.Dock = DockStyle.Fill;
            this.LabelControl8.Location = new System.Drawing.Point(72, 0);
            this.LabelControl8.Margin = new Padding(0);
            this.LabelControl8.Name = "LabelControl8";
            this.LabelControl8.Size = new System.Drawing.Size(88, 18);
            this.LabelControl8.TabIndex = 1;
            // LabelControl7
            this.LabelControl7.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.LabelControl7.Dock = DockStyle.Fill;
            this.LabelControl7.Location = new System.Drawing.Point(0, 0);
            this.LabelControl7.Margin = new Padding(0);
            this.LabelControl7.Name = "LabelControl7";
            this.LabelControl7.Size = new System.Drawing.Size(72, 18);
            this.LabelControl7.TabIndex = 0;
            this.LabelControl7.Text = "General stat:";

            // ProgressBarControl1
            this.ProgressBarControl1.Location = new System.Drawing.Point(4, 30);
            this.ProgressBarControl1.Margin = new Padding(4);
            this.ProgressBarControl1.Name = "ProgressBarControl1";
            this.ProgressBarControl1.Properties.ShowTitle = true;
            this.ProgressBarControl1.Size = new System.Drawing.Size(160, 18);
            this.ProgressBarControl1.TabIndex = 1;
            this.ProgressBarControl1.Visible = false;

            // MiniSummaryUC
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.FlowLayoutPanel1);
            this.Name = "MiniSummaryUC";
            this.Margin = new Padding(4);
            this.Size = new System.Drawing.Size(176, 60);
            this.Text = "GENERALSTATISTICS";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            this.FlowLayoutPanel1.ResumeLayout(false);
            this.TableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProgressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
