/*
 * A search box that filters a GridView by its find text after a pause in typing. Each edit
 * restarts a timer, and only its tick copies the text into View.FindFilterText, so a burst of
 * keystrokes gives one filter. This happens only when FindMode is Always. Assign View before
 * FindMode, since the setter copies the mode only to a view already present.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.UI
{
	public class FindPanel : UserControl
	{
		private GridView view;

		private FindMode findMode;

		private int findDelay = 0;

		private System.ComponentModel.IContainer components;

		private ButtonEdit findEdit;

		private Timer findTimer;

		public FindMode FindMode
		{
			get
			{
				return findMode;
			}
			set
			{
				findMode = value;
				if (View != null)
				{
					View.OptionsFind.FindMode = value;
				}
			}
		}

		public GridView View
		{
			get
			{
				return view;
			}
			set
			{
				view = value;
			}
		}

		public int FindDelay
		{
			get
			{
				return findDelay;
			}
			set
			{
				// Zero or negative values become 1 ms, for example 0 gives 1.
				findDelay = ((value <= 0) ? 1 : value);
			}
		}

		public FindPanel()
		{
			InitializeComponent();
		}

		private void FindTimer_Tick(object sender, EventArgs e)
		{
			View.FindFilterText = findEdit.EditValue.ToString();
			// The tick applies the filter once and stops; the next edit starts it again.
			findTimer.Stop();
		}

		private void FindEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// Emptying the text counts as an edit, so the filter is cleared after the delay.
			findEdit.Text = string.Empty;
		}

		private void FindEdit_EditValueChanged(object sender, EventArgs e)
		{
			findTimer.Stop();
			if (FindMode == FindMode.Always)
			{
				// The field starts at 0 without passing the setter, and Timer.Interval must be
				// positive, so 0 is raised to 1 here.
				findTimer.Interval = ((findDelay <= 0) ? 1 : findDelay);
				findTimer.Start();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			findEdit = new ButtonEdit();
			findTimer = new Timer(components);
			((System.ComponentModel.ISupportInitialize)findEdit.Properties).BeginInit();
			base.SuspendLayout();
			findEdit.Dock = DockStyle.Fill;
			findEdit.Location = new Point(0, 0);
			findEdit.Name = global::ResourceStrings.DecryptString("", 57810);
			findEdit.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton((ButtonPredefines)10)
			});
			findEdit.Size = new Size(273, 20);
			findEdit.TabIndex = 0;
			findEdit.ButtonClick += FindEdit_ButtonClick;
			findEdit.EditValueChanged += FindEdit_EditValueChanged;
			findTimer.Tick += FindTimer_Tick;
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.AutoSize = true;
			base.Controls.Add(findEdit);
			base.Name = global::ResourceStrings.DecryptString("", 57949);
			base.Size = new Size(273, 20);
			((System.ComponentModel.ISupportInitialize)findEdit.Properties).EndInit();
			base.ResumeLayout(false);
		}
	}
}
