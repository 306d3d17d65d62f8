/*
 * Settings sheet that copies a TasksStepsSettings object to and from its editors: a time-span
 * editor for BodyTime and a TaskBodyUC for StrictOrder and the geo-fence list. InitializeComponent
 * attaches GetControlSettings to the base GetControlSettings event, which loads the editors, and
 * PutControlSettings to SetControlSettings, which writes them back. Both handlers return without
 * action when the settings object is another type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix.UI;
using ModuleControl = GarraTix.ModuleControl;
using ControlSettingsEventArgs = GarraTix.ControlSettingsEventArgs;
using ControlSettingsEventHandler = GarraTix.ControlSettingsEventHandler;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace ZennoDor.UI.Modules.DeviceDataHandler.Tasks
{
	public class ElmTaskComSheet : ModuleControl
	{
		public ElmTaskComSheet()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Must be assigned before GetControlSettings runs, because it is handed to
		/// bodyTaskUC1.SetSettings there.
		/// </summary>
		internal IZennoDor ZennoDor;

		private void GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			TasksStepsSettings tasksStepsSettings = e.SettingsObject as TasksStepsSettings;
			if (tasksStepsSettings == null)
			{
				return;
			}
			// Overwrites the 40-second default that InitializeComponent puts in the editor.
			this.bodyTimeSpanEdit.EditValue = tasksStepsSettings.BodyTime;
			TranslateExtendersUi.TranslateForm(this.bodyTaskUC1);
			this.bodyTaskUC1.SetSettings(this.ZennoDor, Guid.Empty);
			this.bodyTaskUC1.StrictOrder = tasksStepsSettings.StrictOrder;
			this.bodyTaskUC1.SetGeoFencesList(tasksStepsSettings.geoFencesList);
		}

		private void PutControlSettings(object sender, ControlSettingsEventArgs e)
		{
			TasksStepsSettings tasksStepsSettings = e.SettingsObject as TasksStepsSettings;
			if (tasksStepsSettings == null)
			{
				return;
			}
			// The as-cast gives null when the editor holds no TimeSpan, so BodyTime becomes null
			// instead of throwing.
			tasksStepsSettings.BodyTime = (this.bodyTimeSpanEdit.EditValue as TimeSpan?);
			tasksStepsSettings.StrictOrder = this.bodyTaskUC1.StrictOrder;
			tasksStepsSettings.geoFencesList = this.bodyTaskUC1.GetGeoFencesList();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The time mask accepts hours 0–23 and minutes, with seconds optional, for example "7:05"
		/// or "23:59:59". The header row is held at 33 pixels tall by its min and max size.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.layoutControl1 = new LayoutControl();
			this.panelControl1 = new PanelControl();
			this.geoFencesLabelInfo = new LabelControl();
			this.bodyTimeSpanEdit = new TimeSpanEdit();
			this.panelControl2 = new PanelControl();
			this.xtraScrollableControl1 = new XtraScrollableControl();
			this.bodyTaskUC1 = new TaskBodyUC();
			this.layoutControlGroup1 = new LayoutControlGroup();
			this.layoutControlGroup2 = new LayoutControlGroup();
			this.layoutControlItem1 = new LayoutControlItem();
			this.layoutControlItem2 = new LayoutControlItem();
			this.bindingSource1 = new BindingSource(this.components);
			((ISupportInitialize)this.bs).BeginInit();
			((ISupportInitialize)this.layoutControl1).BeginInit();
			this.layoutControl1.SuspendLayout();
			((ISupportInitialize)this.panelControl1).BeginInit();
			this.panelControl1.SuspendLayout();
			((ISupportInitialize)this.bodyTimeSpanEdit.Properties).BeginInit();
			((ISupportInitialize)this.panelControl2).BeginInit();
			this.panelControl2.SuspendLayout();
			this.xtraScrollableControl1.SuspendLayout();
			((ISupportInitialize)this.layoutControlGroup1).BeginInit();
			((ISupportInitialize)this.layoutControlGroup2).BeginInit();
			((ISupportInitialize)this.layoutControlItem1).BeginInit();
			((ISupportInitialize)this.layoutControlItem2).BeginInit();
			((ISupportInitialize)this.bindingSource1).BeginInit();
			base.SuspendLayout();
			this.layoutControl1.Controls.Add(this.panelControl1);
			this.layoutControl1.Controls.Add(this.panelControl2);
			this.layoutControl1.Dock = DockStyle.Fill;
			this.layoutControl1.Location = new Point(0, 0);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle?(new Rectangle(803, 267, 632, 0x214));
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new Size(0x2BD, 0x1FD);
			this.layoutControl1.TabIndex = 1;
			this.panelControl1.BorderStyle = BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.geoFencesLabelInfo);
			this.panelControl1.Controls.Add(this.bodyTimeSpanEdit);
			this.panelControl1.Location = new Point(2, 2);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new Size(0x2B9, 29);
			this.panelControl1.TabIndex = 3;
			this.geoFencesLabelInfo.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.geoFencesLabelInfo.Appearance.Options.UseTextOptions = true;
			this.geoFencesLabelInfo.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.geoFencesLabelInfo.AutoSizeMode = LabelAutoSizeMode.None;
			this.geoFencesLabelInfo.Location = new Point(5, 8);
			this.geoFencesLabelInfo.Name = "geoFencesLabelInfo";
			this.geoFencesLabelInfo.Size = new Size(594, 13);
			this.geoFencesLabelInfo.TabIndex = 1;
			this.geoFencesLabelInfo.Text = "Расположение камер";
			this.bodyTimeSpanEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.bodyTimeSpanEdit.EditValue = TimeSpan.Parse("00:00:40");
			this.bodyTimeSpanEdit.Location = new Point(605, 5);
			this.bodyTimeSpanEdit.Name = "bodyTimeSpanEdit";
			this.bodyTimeSpanEdit.Properties.Appearance.Options.UseTextOptions = true;
			this.bodyTimeSpanEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.bodyTimeSpanEdit.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.bodyTimeSpanEdit.Properties.Mask.EditMask = "(0?[0-9]|1[0-9]|2[0-3]):([0-5][0-9])(:[0-5][0-9])?";
			this.bodyTimeSpanEdit.Properties.UseMaskAsDisplayFormat = true;
			this.bodyTimeSpanEdit.Size = new Size(87, 20);
			this.bodyTimeSpanEdit.TabIndex = 0;
			this.panelControl2.Controls.Add(this.xtraScrollableControl1);
			this.panelControl2.Location = new Point(2, 35);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new Size(0x2B9, 0x1D8);
			this.panelControl2.TabIndex = 5;
			this.xtraScrollableControl1.Controls.Add(this.bodyTaskUC1);
			this.xtraScrollableControl1.Dock = DockStyle.Fill;
			this.xtraScrollableControl1.Location = new Point(2, 2);
			this.xtraScrollableControl1.Name = "xtraScrollableControl1";
			this.xtraScrollableControl1.Size = new Size(0x2B5, 0x1D4);
			this.xtraScrollableControl1.TabIndex = 1;
			this.bodyTaskUC1.Dock = DockStyle.Fill;
			this.bodyTaskUC1.Location = new Point(0, 0);
			this.bodyTaskUC1.Name = "bodyTaskUC1";
			this.bodyTaskUC1.Size = new Size(0x2B5, 0x1D4);
			this.bodyTaskUC1.TabIndex = 0;
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[]
			{
				this.layoutControlGroup2
			});
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup1.Size = new Size(0x2BD, 0x1FD);
			this.layoutControlGroup1.TextVisible = false;
			this.layoutControlGroup2.AppearanceGroup.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point);
			this.layoutControlGroup2.AppearanceGroup.Options.UseFont = true;
			this.layoutControlGroup2.ExpandButtonVisible = true;
			this.layoutControlGroup2.ExpandOnDoubleClick = true;
			this.layoutControlGroup2.GroupBordersVisible = false;
			this.layoutControlGroup2.HeaderButtonsLocation = GroupElementLocation.AfterText;
			this.layoutControlGroup2.Items.AddRange(new BaseLayoutItem[]
			{
				this.layoutControlItem1,
				this.layoutControlItem2
			});
			this.layoutControlGroup2.Location = new Point(0, 0);
			this.layoutControlGroup2.Name = "Task0";
			this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
			this.layoutControlGroup2.Size = new Size(0x2BD, 0x1FD);
			this.layoutControlGroup2.Text = "Settings";
			this.layoutControlItem1.Control = this.panelControl2;
			this.layoutControlItem1.Location = new Point(0, 33);
			this.layoutControlItem1.Name = "bodyLayoutGroup";
			this.layoutControlItem1.Size = new Size(0x2BD, 476);
			this.layoutControlItem1.TextSize = new Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			this.layoutControlItem2.Control = this.panelControl1;
			this.layoutControlItem2.Location = new Point(0, 0);
			this.layoutControlItem2.MaxSize = new Size(0, 33);
			this.layoutControlItem2.MinSize = new Size(5, 33);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new Size(0x2BD, 33);
			this.layoutControlItem2.SizeConstraintsType = SizeConstraintsType.Custom;
			this.layoutControlItem2.TextSize = new Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.Controls.Add(this.layoutControl1);
			base.Name = "TaskComSheetUC";
			base.Size = new Size(0x2BD, 0x1FD);
			this.Text = "Settings";
			base.SetControlSettings += new ControlSettingsEventHandler(this.PutControlSettings);
			base.GetControlSettings += new ControlSettingsEventHandler(this.GetControlSettings);
			((ISupportInitialize)this.bs).EndInit();
			((ISupportInitialize)this.layoutControl1).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((ISupportInitialize)this.panelControl1).EndInit();
			this.panelControl1.ResumeLayout(false);
			((ISupportInitialize)this.bodyTimeSpanEdit.Properties).EndInit();
			((ISupportInitialize)this.panelControl2).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.xtraScrollableControl1.ResumeLayout(false);
			((ISupportInitialize)this.layoutControlGroup1).EndInit();
			((ISupportInitialize)this.layoutControlGroup2).EndInit();
			((ISupportInitialize)this.layoutControlItem1).EndInit();
			((ISupportInitialize)this.layoutControlItem2).EndInit();
			((ISupportInitialize)this.bindingSource1).EndInit();
			base.ResumeLayout(false);
		}

		private IContainer components;

		private LayoutControl layoutControl1;

		private PanelControl panelControl1;

		private LabelControl geoFencesLabelInfo;

		private TimeSpanEdit bodyTimeSpanEdit;

		private PanelControl panelControl2;

		private XtraScrollableControl xtraScrollableControl1;

		private TaskBodyUC bodyTaskUC1;

		private LayoutControlGroup layoutControlGroup1;

		private LayoutControlGroup layoutControlGroup2;

		private LayoutControlItem layoutControlItem1;

		private LayoutControlItem layoutControlItem2;

		private BindingSource bindingSource1;
	}
}
