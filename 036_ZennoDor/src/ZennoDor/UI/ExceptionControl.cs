/*
 * Shows an exception's message and stack trace in two read-only memo boxes, each under a caption
 * label. The memos are internal so other code in the assembly can fill them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZennoDor.UI
{
	public class ExceptionControl : UserControl
	{
		private IContainer components;

		private TableLayoutPanel tableLayoutPanel;

		private LabelControl stackTraceLabel;

		private LabelControl messageLabel;

		internal MemoEdit stackTraceMemo;

		internal MemoEdit messageMemo;

		public ExceptionControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Rows are 20 px caption, 60 px message, 20 px caption, then the stack trace takes the
		/// rest.
		/// </summary>
		private void InitializeComponent()
		{
			tableLayoutPanel = new TableLayoutPanel();
			stackTraceMemo = new MemoEdit();
			stackTraceLabel = new LabelControl();
			messageMemo = new MemoEdit();
			messageLabel = new LabelControl();
			tableLayoutPanel.SuspendLayout();
			((ISupportInitialize)stackTraceMemo.Properties).BeginInit();
			((ISupportInitialize)messageMemo.Properties).BeginInit();
			base.SuspendLayout();
			tableLayoutPanel.ColumnCount = 1;
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tableLayoutPanel.Controls.Add(stackTraceMemo, 0, 3);
			tableLayoutPanel.Controls.Add(stackTraceLabel, 0, 2);
			tableLayoutPanel.Controls.Add(messageMemo, 0, 1);
			tableLayoutPanel.Controls.Add(messageLabel, 0, 0);
			tableLayoutPanel.Dock = DockStyle.Fill;
			tableLayoutPanel.Location = new Point(0, 0);
			tableLayoutPanel.Name = global::ResourceStrings.DecryptString("", 63140);
			tableLayoutPanel.RowCount = 4;
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 60f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tableLayoutPanel.Size = new Size(150, 150);
			tableLayoutPanel.TabIndex = 0;
			stackTraceMemo.Dock = DockStyle.Fill;
			stackTraceMemo.Location = new Point(0, 100);
			stackTraceMemo.Margin = new Padding(0);
			stackTraceMemo.Name = global::ResourceStrings.DecryptString("", 58259);
			stackTraceMemo.Properties.ReadOnly = true;
			stackTraceMemo.Properties.ScrollBars = ScrollBars.Both;
			stackTraceMemo.Properties.WordWrap = false;
			stackTraceMemo.Size = new Size(150, 50);
			stackTraceMemo.TabIndex = 3;
			stackTraceLabel.AutoSizeMode = LabelAutoSizeMode.None;
			stackTraceLabel.Dock = DockStyle.Fill;
			stackTraceLabel.Location = new Point(0, 80);
			stackTraceLabel.Margin = new Padding(0);
			stackTraceLabel.Name = global::ResourceStrings.DecryptString("", 61135);
			stackTraceLabel.Size = new Size(150, 20);
			stackTraceLabel.TabIndex = 2;
			stackTraceLabel.Text = global::ResourceStrings.DecryptString("", 60167);
			messageMemo.Dock = DockStyle.Fill;
			messageMemo.Location = new Point(0, 20);
			messageMemo.Margin = new Padding(0, 0, 0, 4);
			messageMemo.Name = global::ResourceStrings.DecryptString("", 62274);
			messageMemo.Properties.ReadOnly = true;
			messageMemo.Properties.ScrollBars = ScrollBars.None;
			messageMemo.Size = new Size(150, 56);
			messageMemo.TabIndex = 1;
			messageLabel.AutoSizeMode = LabelAutoSizeMode.None;
			messageLabel.Dock = DockStyle.Fill;
			messageLabel.Location = new Point(0, 0);
			messageLabel.Margin = new Padding(0);
			messageLabel.Name = global::ResourceStrings.DecryptString("", 62681);
			messageLabel.Size = new Size(150, 20);
			messageLabel.TabIndex = 0;
			messageLabel.Text = global::ResourceStrings.DecryptString("", 60929);
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.Controls.Add(tableLayoutPanel);
			base.Name = global::ResourceStrings.DecryptString("", 57797);
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			((ISupportInitialize)stackTraceMemo.Properties).EndInit();
			((ISupportInitialize)messageMemo.Properties).EndInit();
			base.ResumeLayout(false);
		}
	}
}
