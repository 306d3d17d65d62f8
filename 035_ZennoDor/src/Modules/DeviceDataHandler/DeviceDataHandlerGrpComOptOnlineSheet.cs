/*
 * A settings tab lets the user choose how recent online data is previewed, and copies that choice
 * to and from an OnlineCalcSettings object carried in ControlSettingsEventArgs. The LoadSettings
 * and SaveSettings events call OnLoadSettings and OnSaveSettings. Three radio-style check editors
 * share RadioGroupIndex 0, so checking one unchecks the others. OnModeCheckedChanged then enables
 * only the editors that belong to the checked mode. The numeric editors bind through bs to
 * EntriesNumber, EntriesPeriod and TimePeriod, and the hour label follows the period count.
 */
#region Usings
using System;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using GarraTix;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Collections.Generic;
#endregion

namespace ZennoDor.Modules.DeviceDataHandler {
	public class DeviceDataHandlerGrpComOptOnlineSheet : ModuleControl {
		#region Declarations
		IContainer components;
		DevExpress.XtraEditors.LabelControl label1;
		DevExpress.XtraEditors.LabelControl label2;
		DevExpress.XtraEditors.SpinEdit dataPreviewCountEditor;
		DevExpress.XtraEditors.SpinEdit timePeriodEditor;
		DevExpress.XtraEditors.GroupControl countGroup;
		DevExpress.XtraEditors.GroupControl timeGroup;
		DevExpress.XtraEditors.CheckEdit fromTimeCheckEdit;
		DevExpress.XtraEditors.CheckEdit fixedPeriodCheckEdit;
		DevExpress.XtraEditors.LabelControl timePeriodUomLabel;
		DevExpress.XtraEditors.SpinEdit timePeriodCountEditor;
		DevExpress.XtraBars.BarEditItem machineDataBarItem;
		DevExpress.XtraBars.BarEditItem datumDataBarItem;
		DevExpress.XtraBars.BarEditItem dataErrorBarItem;
		DevExpress.XtraEditors.TimeEdit timeEditor;
		DevExpress.XtraEditors.CheckEdit entriesNumberCheckEdit;
		#endregion
		public DeviceDataHandlerGrpComOptOnlineSheet() {
			InitializeComponent();
		}
		#region Methods
		#region Event handlers
		/// <summary>
		/// Attributes of any other type are ignored. Checking a radio item fires
		/// OnModeCheckedChanged, which enables that mode's editors; a mode outside the three cases
		/// leaves every item as it was.
		/// </summary>
		void OnLoadSettings(object sender, ControlSettingsEventArgs e) {
			OnlineCalcSettings settings = e.Attributes as OnlineCalcSettings;
			if (settings == null) {
				return;
			}
			switch (settings.RecentDataPreviewMode) {
				case RecentDataPreviewMode.FixedPeriod:
					fixedPeriodCheckEdit.Checked = true;
					break;
				case RecentDataPreviewMode.FromTime:
					fromTimeCheckEdit.Checked = true;
					break;
				case RecentDataPreviewMode.ByEntriesNumber:
					entriesNumberCheckEdit.Checked = true;
					break;
			}
			SetUomText(timePeriodUomLabel, settings.TimePeriod);
			// Adding ReferenceTime to DateTime.MinValue gives a date whose time part is the span.
			// For example, 07:30 gives 0001-01-01 07:30.
			timeEditor.Time = new DateTime().Add(settings.ReferenceTime);
		}
		/// <summary>
		/// If no radio item is checked, RecentDataPreviewMode keeps its previous value.
		/// </summary>
		void OnSaveSettings(object sender, ControlSettingsEventArgs e) {
			OnlineCalcSettings settings = e.Attributes as OnlineCalcSettings;
			if (settings == null) {
				return;
			}
			if (fixedPeriodCheckEdit.Checked) {
				settings.RecentDataPreviewMode = RecentDataPreviewMode.FixedPeriod;
			} else if (fromTimeCheckEdit.Checked) {
				settings.RecentDataPreviewMode = RecentDataPreviewMode.FromTime;
			}
			else if (entriesNumberCheckEdit.Checked) {
				settings.RecentDataPreviewMode = RecentDataPreviewMode.ByEntriesNumber;
			}
			// Only the time of day is stored. A span of 26 hours loaded earlier would save back as
			// 02:00.
			settings.ReferenceTime = timeEditor.Time.TimeOfDay;
		}
		void OnModeCheckedChanged(object sender, EventArgs e) {
			timePeriodCountEditor.Enabled = fixedPeriodCheckEdit.Checked;
			timePeriodUomLabel.Enabled = fixedPeriodCheckEdit.Checked;
			timeEditor.Enabled = fromTimeCheckEdit.Checked;
		}
		/// <summary>
		/// The pending value is clamped to the spin range, 1 to 168 as set in InitializeComponent,
		/// before the label updates. Typing 500 shows the label for 168, and a null value converts
		/// to 0 and shows the label for 1.
		/// </summary>
		void OnTimePeriodChanging(object sender, ChangingEventArgs e) {
			RepositoryItemSpinEdit properties = ((SpinEdit)sender).Properties;
			decimal value = Convert.ToDecimal(e.NewValue, CultureInfo.CurrentCulture);
			if (value < properties.MinValue) {
				value = properties.MinValue;
			} else if (value > properties.MaxValue) {
				value = properties.MaxValue;
			}
			SetUomText(timePeriodUomLabel, (int)value);
		}
		/// <summary>
		/// The pluralized value is paired with three pipe-separated forms of the hour word to
		/// produce the label text.
		/// </summary>
		void SetUomText(Control control, int value) {
			control.Text = HelperFunctions.ObjectToString(AddressBaseLib.PluralizationHelpers.PluralizeRus(value), "час|часа|часов");
		}
		#endregion
		#region Designer
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The time editor, the period count editor and its label start disabled and stay so until
		/// a mode check enables them.
		/// </summary>
		void InitializeComponent() {
			this.dataPreviewCountEditor = new DevExpress.XtraEditors.SpinEdit();
			this.label2 = new DevExpress.XtraEditors.LabelControl();
			this.timePeriodEditor = new DevExpress.XtraEditors.SpinEdit();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.countGroup = new DevExpress.XtraEditors.GroupControl();
			this.timeGroup = new DevExpress.XtraEditors.GroupControl();
			this.timeEditor = new DevExpress.XtraEditors.TimeEdit();
			this.fromTimeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.timePeriodUomLabel = new DevExpress.XtraEditors.LabelControl();
			this.timePeriodCountEditor = new DevExpress.XtraEditors.SpinEdit();
			this.fixedPeriodCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.machineDataBarItem = new DevExpress.XtraBars.BarEditItem();
			this.datumDataBarItem = new DevExpress.XtraBars.BarEditItem();
			this.dataErrorBarItem = new DevExpress.XtraBars.BarEditItem();
			this.entriesNumberCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataPreviewCountEditor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timePeriodEditor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.countGroup)).BeginInit();
			this.countGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timeGroup)).BeginInit();
			this.timeGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timeEditor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fromTimeCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timePeriodCountEditor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fixedPeriodCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.entriesNumberCheckEdit.Properties)).BeginInit();
			this.SuspendLayout();
			this.dataPreviewCountEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.dataPreviewCountEditor.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "EntriesNumber", true));
			this.dataPreviewCountEditor.EditValue = new decimal(new int[] {
				300,
				0,
				0,
				0});
			this.dataPreviewCountEditor.Location = new System.Drawing.Point(234, 52);
			this.dataPreviewCountEditor.Margin = new System.Windows.Forms.Padding(0);
			this.dataPreviewCountEditor.Name = "dataPreviewCountEditor";
			this.dataPreviewCountEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dataPreviewCountEditor.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.dataPreviewCountEditor.Properties.IsFloatValue = false;
			this.dataPreviewCountEditor.Properties.Mask.EditMask = "N0";
			this.dataPreviewCountEditor.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.dataPreviewCountEditor.Properties.MaxValue = new decimal(new int[] {
				20000,
				0,
				0,
				0});
			this.dataPreviewCountEditor.Properties.MinValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.dataPreviewCountEditor.Size = new System.Drawing.Size(72, 20);
			this.dataPreviewCountEditor.TabIndex = 3;
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.label2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.label2.Location = new System.Drawing.Point(10, 52);
			this.label2.Margin = new System.Windows.Forms.Padding(0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(224, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "последних записи измерений, полученных за";
			this.timePeriodEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.timePeriodEditor.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "EntriesPeriod", true));
			this.timePeriodEditor.EditValue = new decimal(new int[] {
				240,
				0,
				0,
				0});
			this.timePeriodEditor.Location = new System.Drawing.Point(234, 28);
			this.timePeriodEditor.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.timePeriodEditor.Name = "timePeriodEditor";
			this.timePeriodEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.timePeriodEditor.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.timePeriodEditor.Properties.IsFloatValue = false;
			this.timePeriodEditor.Properties.Mask.EditMask = "N0";
			this.timePeriodEditor.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.timePeriodEditor.Properties.MaxValue = new decimal(new int[] {
				20000,
				0,
				0,
				0});
			this.timePeriodEditor.Properties.MinValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.timePeriodEditor.Size = new System.Drawing.Size(72, 20);
			this.timePeriodEditor.TabIndex = 1;
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.label1.Location = new System.Drawing.Point(10, 28);
			this.label1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(224, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Выдавать записи за последние";
			this.countGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.countGroup.Controls.Add(this.dataPreviewCountEditor);
			this.countGroup.Controls.Add(this.label2);
			this.countGroup.Controls.Add(this.timePeriodEditor);
			this.countGroup.Controls.Add(this.label1);
			this.countGroup.Location = new System.Drawing.Point(0, 114);
			this.countGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.countGroup.Name = "groupBox3";
			this.countGroup.Padding = new System.Windows.Forms.Padding(8);
			this.countGroup.Size = new System.Drawing.Size(380, 83);
			this.countGroup.TabIndex = 1;
			this.countGroup.Text = "Запросы со счетчиком записей";
			this.timeGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.timeGroup.Controls.Add(this.entriesNumberCheckEdit);
			this.timeGroup.Controls.Add(this.timeEditor);
			this.timeGroup.Controls.Add(this.fromTimeCheckEdit);
			this.timeGroup.Controls.Add(this.timePeriodUomLabel);
			this.timeGroup.Controls.Add(this.timePeriodCountEditor);
			this.timeGroup.Controls.Add(this.fixedPeriodCheckEdit);
			this.timeGroup.Location = new System.Drawing.Point(0, 0);
			this.timeGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.timeGroup.Name = "groupBox1";
			this.timeGroup.Padding = new System.Windows.Forms.Padding(8);
			this.timeGroup.Size = new System.Drawing.Size(380, 106);
			this.timeGroup.TabIndex = 0;
			this.timeGroup.Text = "Запросы со временными интервалами";
			this.timeEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.timeEditor.EditValue = new System.DateTime(2015, 8, 31, 0, 0, 0, 0);
			this.timeEditor.Enabled = false;
			this.timeEditor.Location = new System.Drawing.Point(234, 52);
			this.timeEditor.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.timeEditor.Name = "timeEditor";
			this.timeEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.timeEditor.Properties.Mask.EditMask = "t";
			this.timeEditor.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.timeEditor.Size = new System.Drawing.Size(72, 20);
			this.timeEditor.TabIndex = 4;
			this.fromTimeCheckEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.fromTimeCheckEdit.Location = new System.Drawing.Point(10, 52);
			this.fromTimeCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.fromTimeCheckEdit.Name = "dataTimeCheckEditor";
			this.fromTimeCheckEdit.Properties.Caption = "Выдавать записи начиная со времени";
			this.fromTimeCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.fromTimeCheckEdit.Properties.RadioGroupIndex = 0;
			this.fromTimeCheckEdit.Size = new System.Drawing.Size(224, 19);
			this.fromTimeCheckEdit.TabIndex = 3;
			this.fromTimeCheckEdit.TabStop = false;
			this.fromTimeCheckEdit.CheckedChanged += new System.EventHandler(this.OnModeCheckedChanged);
			this.timePeriodUomLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.timePeriodUomLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.timePeriodUomLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.timePeriodUomLabel.Enabled = false;
			this.timePeriodUomLabel.Location = new System.Drawing.Point(310, 27);
			this.timePeriodUomLabel.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
			this.timePeriodUomLabel.Name = "timePeriodUom";
			this.timePeriodUomLabel.Size = new System.Drawing.Size(60, 20);
			this.timePeriodUomLabel.TabIndex = 2;
			this.timePeriodCountEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.timePeriodCountEditor.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "TimePeriod", true));
			this.timePeriodCountEditor.EditValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.timePeriodCountEditor.Enabled = false;
			this.timePeriodCountEditor.Location = new System.Drawing.Point(234, 28);
			this.timePeriodCountEditor.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.timePeriodCountEditor.Name = "timePeriodCountEditor";
			this.timePeriodCountEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.timePeriodCountEditor.Properties.Mask.EditMask = "N0";
			this.timePeriodCountEditor.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.timePeriodCountEditor.Properties.MaxValue = new decimal(new int[] {
				168,
				0,
				0,
				0});
			this.timePeriodCountEditor.Properties.MinValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.timePeriodCountEditor.Size = new System.Drawing.Size(72, 20);
			this.timePeriodCountEditor.TabIndex = 1;
			this.timePeriodCountEditor.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnTimePeriodChanging);
			this.fixedPeriodCheckEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.fixedPeriodCheckEdit.Location = new System.Drawing.Point(10, 28);
			this.fixedPeriodCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.fixedPeriodCheckEdit.Name = "timePeriodCheckEditor";
			this.fixedPeriodCheckEdit.Properties.Caption = "Выдавать записи за фиксированный период";
			this.fixedPeriodCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.fixedPeriodCheckEdit.Properties.RadioGroupIndex = 0;
			this.fixedPeriodCheckEdit.Size = new System.Drawing.Size(224, 19);
			this.fixedPeriodCheckEdit.TabIndex = 0;
			this.fixedPeriodCheckEdit.TabStop = false;
			this.fixedPeriodCheckEdit.CheckedChanged += new System.EventHandler(this.OnModeCheckedChanged);
			this.machineDataBarItem.Caption = "Новые данные";
			this.machineDataBarItem.Glyph = null;
			this.machineDataBarItem.Id = 0;
			this.machineDataBarItem.Name = "machineDataBarItem";
			this.machineDataBarItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.machineDataBarItem.Width = 131;
			this.datumDataBarItem.Caption = "Новые данные";
			this.datumDataBarItem.Glyph = null;
			this.datumDataBarItem.Id = 0;
			this.datumDataBarItem.Name = "datumDataBarItem";
			this.datumDataBarItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.datumDataBarItem.Width = 131;
			this.dataErrorBarItem.Caption = "Новые данные";
			this.dataErrorBarItem.Glyph = null;
			this.dataErrorBarItem.Id = 0;
			this.dataErrorBarItem.Name = "dataErrorBarItem";
			this.dataErrorBarItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.dataErrorBarItem.Width = 131;
			this.entriesNumberCheckEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.entriesNumberCheckEdit.Location = new System.Drawing.Point(10, 76);
			this.entriesNumberCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.entriesNumberCheckEdit.Name = "recordCountCheckEditor";
			this.entriesNumberCheckEdit.Properties.Caption = "Выдавать заданное количество записей";
			this.entriesNumberCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.entriesNumberCheckEdit.Properties.RadioGroupIndex = 0;
			this.entriesNumberCheckEdit.Size = new System.Drawing.Size(296, 19);
			this.entriesNumberCheckEdit.TabIndex = 5;
			this.entriesNumberCheckEdit.TabStop = false;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.countGroup);
			this.Controls.Add(this.timeGroup);
			this.Name = "OnlineTab";
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Size = new System.Drawing.Size(380, 209);
			this.Text = "Онлайн";
			this.SaveSettings += new ControlSettingsEventHandler(this.OnSaveSettings);
			this.LoadSettings += new ControlSettingsEventHandler(this.OnLoadSettings);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataPreviewCountEditor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timePeriodEditor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.countGroup)).EndInit();
			this.countGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.timeGroup)).EndInit();
			this.timeGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.timeEditor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fromTimeCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timePeriodCountEditor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fixedPeriodCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.entriesNumberCheckEdit.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
