/*
 * Lets the user edit the track options of a setModuleIndividual: scale adjustment, contour drawing
 * and track thickness. GetControlSettings keeps a new instance built from the incoming settings,
 * and Load copies it into the editors. SetControlSettings writes the editor values back into the
 * object it is given. The editors show the incoming values only if GetControlSettings ran before
 * Load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
namespace JallaDex.UI
{
	public class ucModuleIndividualTrack : ModuleControl
	{
		private IContainer components;

		private DevExpress.XtraEditors.CheckEdit checkEdit1;

		private DevExpress.XtraEditors.LabelControl labelControl1;

		private DevExpress.XtraEditors.CheckEdit checkEdit2;

		private DevExpress.XtraEditors.SpinEdit spinEdit1;

		private setModuleIndividual _settings = new setModuleIndividual();

		public ucModuleIndividualTrack()
		{
			InitializeComponent();
		}

		private void ucModuleIndividualTrack_Load(object sender, EventArgs e)
		{
			checkEdit1.Checked = _settings.EnableAdjustScale;
			checkEdit2.Checked = _settings.DrawContour;
			// The spin editor accepts whole numbers from 1 to 20.
			spinEdit1.Value = _settings.iThicknessTrack;
		}

		private void ucModuleIndividualTrack_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			setModuleIndividual setModuleIndividual = e.SettingsObject as setModuleIndividual;
			if (setModuleIndividual == null)
			{
				return;
			}
			// Load reads this stored object; a settings object of another type keeps the previous
			// one.
			_settings = new setModuleIndividual(setModuleIndividual);
		}

		private void ucModuleIndividualTrack_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			setModuleIndividual setModuleIndividual = e.SettingsObject as setModuleIndividual;
			// Settings objects of any other type are left untouched.
			if (setModuleIndividual != null)
			{
				// IsFloatValue is false, so the decimal holds a whole number and the cast loses
				// nothing; e.g. 3 stays 3.
				setModuleIndividual.iThicknessTrack = (int)spinEdit1.Value;
				setModuleIndividual.DrawContour = checkEdit2.Checked;
				setModuleIndividual.EnableAdjustScale = checkEdit1.Checked;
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
			checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
			labelControl1 = new DevExpress.XtraEditors.LabelControl();
			checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
			spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
			((System.ComponentModel.ISupportInitialize)this).BeginInit();
			checkEdit1.Properties.BeginInit();
			checkEdit2.Properties.BeginInit();
			spinEdit1.Properties.BeginInit();
			SetControlSettings += ucModuleIndividualTrack_SetControlSettings;
			GetControlSettings += ucModuleIndividualTrack_GetControlSettings;
			Load += ucModuleIndividualTrack_Load;
			SuspendLayout();
			checkEdit1.Location = new System.Drawing.Point(3, 3);
			checkEdit1.Name = "checkEdit1";
			checkEdit1.Properties.Caption = StringTable.Lookup(3216);
			checkEdit1.Size = new System.Drawing.Size(176, 20);
			checkEdit1.TabIndex = 0;
			labelControl1.Location = new System.Drawing.Point(5, 53);
			labelControl1.Name = StringTable.Lookup(3259);
			labelControl1.Size = new System.Drawing.Size(84, 13);
			labelControl1.TabIndex = 2;
			labelControl1.Text = StringTable.Lookup(3306);
			checkEdit2.EditValue = true;
			checkEdit2.Location = new System.Drawing.Point(3, 28);
			checkEdit2.Name = StringTable.Lookup(3214);
			checkEdit2.Properties.Caption = StringTable.Lookup(3325);
			checkEdit2.Size = new System.Drawing.Size(174, 20);
			checkEdit2.TabIndex = 1;
			spinEdit1.EditValue = new decimal(new int[4] { 3, 0, 0, 0 });
			spinEdit1.Location = new System.Drawing.Point(151, 50);
			spinEdit1.Name = StringTable.Lookup(3192);
			spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			spinEdit1.Properties.IsFloatValue = false;
			spinEdit1.Properties.Mask.EditMask = "###";
			spinEdit1.Properties.MaxValue = new decimal(new int[4] { 20, 0, 0, 0 });
			spinEdit1.Properties.MinValue = new decimal(new int[4] { 1, 0, 0, 0 });
			spinEdit1.Size = new System.Drawing.Size(57, 20);
			spinEdit1.TabIndex = 3;
			AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			Controls.Add(spinEdit1);
			Controls.Add(checkEdit2);
			Controls.Add(checkEdit1);
			Controls.Add(labelControl1);
			Name = "ucModuleIndividualTrack";
			Size = new System.Drawing.Size(549, 349);
			Text = StringTable.Lookup(3323);
			((System.ComponentModel.ISupportInitialize)this).EndInit();
			checkEdit1.Properties.EndInit();
			checkEdit2.Properties.EndInit();
			spinEdit1.Properties.EndInit();
			ResumeLayout(performLayout: false);
			PerformLayout();
		}
	}
}
