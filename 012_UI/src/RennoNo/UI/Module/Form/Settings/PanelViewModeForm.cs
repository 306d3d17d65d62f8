/*
 * Settings page that edits a ModIndSettings object with one radio group and two check boxes. The
 * GetControlSettings handler loads the object's values into the editors, and the
 * SetControlSettings handler writes the editor values back. Both handlers do nothing when the
 * settings object is of another type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ServerProtocol.Structure;

namespace RennoNo.UI.Module.Form.Settings
{
	public class PanelViewModeForm : GarraTix.ModuleControl
	{
		#region Components

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.RadioGroup radioGroupExplorerPanelViewMode;
		private DevExpress.XtraEditors.CheckEdit checkEditDisplayServerApplicationDataAsPanelItems;
		private DevExpress.XtraEditors.CheckEdit checkEditDisplayServerVersionOntoItem;

		#endregion

		#region Constructors ---------------------------------------------------

		public PanelViewModeForm()
		{
			this.InitializeComponent();
		}

		private void xModuleControl_GetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
		{
			RennoNo.Module.Settings.ModIndSettings X = e.SettingsObject as RennoNo.Module.Settings.ModIndSettings;
			if (X != null)
			{
				// The enum is cast to int so it matches the radio item values, 0 for "Simple List"
				// and 1 for "Detailed List".
				this.radioGroupExplorerPanelViewMode.EditValue = (int)X.PanelViewMode;
				this.checkEditDisplayServerApplicationDataAsPanelItems.Checked = X.DisplayRole;
				this.checkEditDisplayServerVersionOntoItem.Checked = X.DisplayServerVersion;
			}
		}

		private void xModuleControl_SetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
		{
			RennoNo.Module.Settings.ModIndSettings X = e.SettingsObject as RennoNo.Module.Settings.ModIndSettings;
			if (X != null)
			{
				// Reverses the cast in the Get handler, turning the selected radio item value back
				// into the enum.
				X.PanelViewMode = (RennoNo.Module.Settings.ModIndSettings.ViewMode)this.radioGroupExplorerPanelViewMode.EditValue;
				X.DisplayRole = this.checkEditDisplayServerApplicationDataAsPanelItems.Checked;
				X.DisplayServerVersion = this.checkEditDisplayServerVersionOntoItem.Checked;
			}
		}

		#endregion

		#region Disposer -------------------------------------------------------

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Initializers ---------------------------------------------------

		/// <summary>
		/// All three editors dock to the top and are added in reverse order, so the radio group,
		/// added last, is docked first and sits at the top.
		/// </summary>
		private void InitializeComponent()
		{
			this.radioGroupExplorerPanelViewMode = new DevExpress.XtraEditors.RadioGroup();
			this.checkEditDisplayServerApplicationDataAsPanelItems = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDisplayServerVersionOntoItem = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupExplorerPanelViewMode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDisplayServerApplicationDataAsPanelItems.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDisplayServerVersionOntoItem.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// radioGroupExplorerPanelViewMode
			// 
			this.radioGroupExplorerPanelViewMode.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioGroupExplorerPanelViewMode.Location = new System.Drawing.Point(0, 0);
			this.radioGroupExplorerPanelViewMode.Name = "radioGroupExplorerPanelViewMode";
			this.radioGroupExplorerPanelViewMode.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.radioGroupExplorerPanelViewMode.Properties.Appearance.Options.UseBackColor = true;
			this.radioGroupExplorerPanelViewMode.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radioGroupExplorerPanelViewMode.Properties.ColumnIndent = 0;
			this.radioGroupExplorerPanelViewMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Simple List"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Detailed List")});
			this.radioGroupExplorerPanelViewMode.Size = new System.Drawing.Size(346, 57);
			this.radioGroupExplorerPanelViewMode.TabIndex = 0;
			// 
			// checkEditDisplayServerApplicationDataAsPanelItems
			// 
			this.checkEditDisplayServerApplicationDataAsPanelItems.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkEditDisplayServerApplicationDataAsPanelItems.Location = new System.Drawing.Point(0, 57);
			this.checkEditDisplayServerApplicationDataAsPanelItems.Name = "checkEditDisplayServerApplicationDataAsPanelItems";
			this.checkEditDisplayServerApplicationDataAsPanelItems.Properties.Caption = "Display Every SARTER Role as an Individual Panel Item";
			this.checkEditDisplayServerApplicationDataAsPanelItems.Size = new System.Drawing.Size(346, 20);
			this.checkEditDisplayServerApplicationDataAsPanelItems.TabIndex = 1;
			// 
			// checkEditDisplayServerVersionOntoItem
			// 
			this.checkEditDisplayServerVersionOntoItem.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkEditDisplayServerVersionOntoItem.Location = new System.Drawing.Point(0, 77);
			this.checkEditDisplayServerVersionOntoItem.Name = "checkEditDisplayServerVersionOntoItem";
			this.checkEditDisplayServerVersionOntoItem.Properties.Caption = "Display AutoGRAPH DataLoader Server Version Onto Panel Item";
			this.checkEditDisplayServerVersionOntoItem.Size = new System.Drawing.Size(346, 20);
			this.checkEditDisplayServerVersionOntoItem.TabIndex = 2;
			// 
			// PanelViewModeForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.checkEditDisplayServerVersionOntoItem);
			this.Controls.Add(this.checkEditDisplayServerApplicationDataAsPanelItems);
			this.Controls.Add(this.radioGroupExplorerPanelViewMode);
			this.Name = "PanelViewModeForm";
			this.SettingsGroupIndex = 1;
			this.Size = new System.Drawing.Size(346, 388);
			this.Text = "Server Panel";
			this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.xModuleControl_SetControlSettings);
			this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.xModuleControl_GetControlSettings);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupExplorerPanelViewMode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDisplayServerApplicationDataAsPanelItems.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDisplayServerVersionOntoItem.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
