/*
 * Lets the user edit the segment display options of a setModuleIndividual: index, date, duration,
 * index and duration on one line, and background transparence. GetControlSettings stores a new
 * setModuleIndividual built from the incoming object. Load copies that stored object into the
 * editors, and SetControlSettings writes the editor values back into the object it is given. Load
 * reads _settings, so the editors show the incoming values only if GetControlSettings ran before
 * Load; otherwise they show a default instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
namespace JallaDex.UI
{
	public class ucModuleIndividualSegments : ModuleControl
	{
		private IContainer components;

		private DevExpress.XtraEditors.LabelControl labelControl1;

		private DevExpress.XtraEditors.CheckEdit checkEdit1;

		private DevExpress.XtraEditors.CheckEdit checkEdit2;

		private DevExpress.XtraEditors.CheckEdit checkEdit3;

		private DevExpress.XtraEditors.CheckEdit checkEdit4;

		private DevExpress.XtraEditors.LabelControl labelControl2;

		private DevExpress.XtraEditors.ZoomTrackBarControl trackBarControl1;

		/// <summary>
		/// Starts as a default instance and is replaced by GetControlSettings; only Load reads it.
		/// </summary>
		private setModuleIndividual _settings = new setModuleIndividual();

		public ucModuleIndividualSegments()
		{
			InitializeComponent();
		}

		private void ucModuleIndividualSegments_Load(object sender, EventArgs e)
		{
			checkEdit1.Checked = _settings.enableIndex;
			checkEdit2.Checked = _settings.enableDate;
			checkEdit4.Checked = _settings.displayDurationIndexOneLine;
			checkEdit3.Checked = _settings.enableDuration;
			// Setting the boxes above raises CheckedChanged only when a value actually changes, so
			// the enable state is recomputed here directly; e.g. Index on and Duration off leaves
			// the one-line box disabled.
			checkEdit4.Enabled = checkEdit1.Checked && checkEdit3.Checked;
			// InitializeComponent limits the slider to the range 200 to 255.
			trackBarControl1.Value = _settings.levelBackgroundTransparence;
		}

		/// <summary>
		/// Wired to CheckedChanged of the Index and Duration boxes, so the one-line box follows
		/// both of them.
		/// </summary>
		private void this_SettingsChanged(object sender, EventArgs e)
		{
			checkEdit4.Enabled = checkEdit1.Checked && checkEdit3.Checked;
		}

		private void ucModuleIndividualSegments_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			setModuleIndividual setModuleIndividual = e.SettingsObject as setModuleIndividual;
			// A settings object of any other type leaves _settings unchanged.
			if (setModuleIndividual == null)
			{
				return;
			}
			_settings = new setModuleIndividual(setModuleIndividual);
		}

		private void ucModuleIndividualSegments_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			setModuleIndividual setModuleIndividual = e.SettingsObject as setModuleIndividual;
			if (setModuleIndividual == null)
			{
				return;
			}
			setModuleIndividual.enableIndex = checkEdit1.Checked;
			setModuleIndividual.enableDuration = checkEdit3.Checked;
			// Stored even while the box is disabled, so a box that is checked but disabled still
			// saves true.
			setModuleIndividual.displayDurationIndexOneLine = checkEdit4.Checked;
			setModuleIndividual.enableDate = checkEdit2.Checked;
			setModuleIndividual.levelBackgroundTransparence = trackBarControl1.Value;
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
			labelControl1 = new DevExpress.XtraEditors.LabelControl();
			checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
			checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
			checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
			checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
			labelControl2 = new DevExpress.XtraEditors.LabelControl();
			trackBarControl1 = new DevExpress.XtraEditors.ZoomTrackBarControl();
			checkEdit1.Properties.BeginInit();
			checkEdit2.Properties.BeginInit();
			checkEdit4.Properties.BeginInit();
			checkEdit3.Properties.BeginInit();
			((System.ComponentModel.ISupportInitialize)trackBarControl1).BeginInit();
			trackBarControl1.Properties.BeginInit();
			((System.ComponentModel.ISupportInitialize)this).BeginInit();

			SetControlSettings += ucModuleIndividualSegments_SetControlSettings;
			GetControlSettings += ucModuleIndividualSegments_GetControlSettings;
			Load += ucModuleIndividualSegments_Load;
			SuspendLayout();

			labelControl1.Location = new System.Drawing.Point(3, 3);
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new System.Drawing.Size(60, 13);
			labelControl1.TabIndex = 0;
			labelControl1.Text = "Segment name";

			checkEdit1.Location = new System.Drawing.Point(3, 22);
			checkEdit1.Name = "checkEdit1";
			checkEdit1.Properties.Caption = "Index";
			checkEdit1.Size = new System.Drawing.Size(147, 20);
			checkEdit1.TabIndex = 1;
			checkEdit1.CheckedChanged += new System.EventHandler(this_SettingsChanged);

			checkEdit2.Location = new System.Drawing.Point(3, 47);
			checkEdit2.Name = "checkEdit2";
			checkEdit2.Properties.Caption = "Date";
			checkEdit2.Size = new System.Drawing.Size(147, 20);
			checkEdit2.TabIndex = 2;

			checkEdit4.Location = new System.Drawing.Point(3, 97);
			checkEdit4.Name = "checkEdit4";
			checkEdit4.Properties.Caption = "Display index and duration on one line";
			checkEdit4.Size = new System.Drawing.Size(376, 20);
			checkEdit4.TabIndex = 4;
			checkEdit3.Location = new System.Drawing.Point(3, 72);
			checkEdit3.Name = "checkEdit3";
			checkEdit3.Properties.Caption = "Duration";
			checkEdit3.Size = new System.Drawing.Size(147, 20);
			checkEdit3.TabIndex = 3;
			checkEdit3.CheckedChanged += new System.EventHandler(this_SettingsChanged);

			labelControl2.Location = new System.Drawing.Point(3, 122);
			labelControl2.Name = "labelControl2";
			labelControl2.Size = new System.Drawing.Size(127, 13);
			labelControl2.TabIndex = 5;
			labelControl2.Text = "Background transparence";

			trackBarControl1.EditValue = 255;
			trackBarControl1.Location = new System.Drawing.Point(3, 141);
			trackBarControl1.Name = "trackBarControl1";
			trackBarControl1.Properties.Maximum = 255;
			trackBarControl1.Properties.Middle = 227;
			trackBarControl1.Properties.Minimum = 200;
			trackBarControl1.Size = new System.Drawing.Size(127, 16);
			trackBarControl1.TabIndex = 6;
			trackBarControl1.Value = 255;

			AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			Controls.Add(trackBarControl1);

			Controls.Add(labelControl2);
			Controls.Add(checkEdit4);
			Controls.Add(checkEdit3);
			Controls.Add(checkEdit2);
			Controls.Add(checkEdit1);
			Controls.Add(labelControl1);
			Name = "ucModuleIndividualSegments";
			SettingsGroupIndex = 1;
			Size = new System.Drawing.Size(474, 293);
			Text = "Segments";
			checkEdit1.Properties.EndInit();
			checkEdit2.Properties.EndInit();
			checkEdit4.Properties.EndInit();
			checkEdit3.Properties.EndInit();
			trackBarControl1.Properties.EndInit();
			((System.ComponentModel.ISupportInitialize)trackBarControl1).EndInit();
			ResumeLayout(performLayout: false);
			PerformLayout();
			((System.ComponentModel.ISupportInitialize)this).EndInit();
		}
	}
}
