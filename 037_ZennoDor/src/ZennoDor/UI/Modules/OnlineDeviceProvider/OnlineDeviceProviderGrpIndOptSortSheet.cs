/*
 * A settings sheet that copies the sortData flag of a DataSortSettings object into its checkbox
 * and back, and ties the Force Sort button's enabled state to that checkbox. The button opens a
 * ForceResortData dialog for the devices provider's data folder, using the ZennoDor field, which
 * must be assigned before it is clicked.
 */
using System;
using System.Windows.Forms;

using GarraTix.UI;

using ZennoDor.Modules.OnlineDeviceProvider;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
public class OnlineDeviceProviderGrpIndOptSortSheet : ModuleControl
	{
		internal GarraTix.IZennoDor ZennoDor;

public OnlineDeviceProviderGrpIndOptSortSheet()
		{
			InitializeComponent();
		}

						/// <summary>
						/// Writes the checkbox state back into the settings; any settings object
						/// that is not a DataSortSettings is left untouched.
						/// </summary>
						void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			DataSortSettings settings = e.SettingsObject as DataSortSettings;
			if (settings == null)
			{
				return;
			}

			settings.sortData = checkSortData.Checked;
		}

		void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			DataSortSettings settings = e.SettingsObject as DataSortSettings;
			if (settings == null)
			{
				return;
			}

			// Sets the button too, so its enabled state matches the loaded flag.
			checkSortData.Checked = buttonForceResort.Enabled = settings.sortData;
		}

				System.ComponentModel.IContainer components;

	
		private void buttonForceResort_Click(object sender, EventArgs e)
		{
			// ZennoDor is cast to the UI interface to reach DevicesProvider; if the field is null,
			// reading DevicesProvider throws.
			ForceResortData n = new ForceResortData
			{
				DataFolder = ((GarraTix.UI.IZennoDor)ZennoDor).DevicesProvider.GetDataFolder(),
				Shell = ZennoDor
			};
			// Shown modally, so this handler returns only after the dialog closes.
			n.ShowDialog();
		}

	
		private void checkSortData_CheckedChanged(object sender, EventArgs e)
		{
			buttonForceResort.Enabled = checkSortData.Checked;
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

			DevExpress.XtraEditors.CheckEdit checkSortData;
			DevExpress.XtraEditors.SimpleButton buttonForceResort;

		private void InitializeComponent()
		{
			this.checkSortData = new DevExpress.XtraEditors.CheckEdit();
			this.buttonForceResort = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)this).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkSortData.Properties)).BeginInit();
			this.SuspendLayout();
			//
			// checkSortData
			//
			this.checkSortData.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.checkSortData.Location = new System.Drawing.Point(0, 3);
			this.checkSortData.Name = "checkSortData";
			this.checkSortData.Properties.Caption = "Sort BIN and XML File Data before Reading";
			this.checkSortData.Size = new System.Drawing.Size(249, 20);
			this.checkSortData.TabIndex = 0;
			this.checkSortData.CheckedChanged += new System.EventHandler(this.checkSortData_CheckedChanged);
			//
			// buttonForceResort
			//
			this.buttonForceResort.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonForceResort.Location = new System.Drawing.Point(255, 1);
			this.buttonForceResort.Name = "buttonForceResort";
			this.buttonForceResort.Size = new System.Drawing.Size(115, 23);
			this.buttonForceResort.TabIndex = 1;
			this.buttonForceResort.Text = "Force Sort";
			this.buttonForceResort.Click += new System.EventHandler(this.buttonForceResort_Click);
			//
			// OnlineDeviceProviderGrpIndOptSortSheet
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.buttonForceResort);
			this.Controls.Add(this.checkSortData);
			this.Name = "OnlineDeviceProviderGrpIndOptSortSheet";
			this.Size = new System.Drawing.Size(370, 39);
			this.Text = "Sort Data";
			this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.OnSetControlSettings);
			this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.OnGetControlSettings);
			((System.ComponentModel.ISupportInitialize)this).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkSortData.Properties)).EndInit();
			this.ResumeLayout(false);

		}


		#endregion Component Designer generated code
	}
}
