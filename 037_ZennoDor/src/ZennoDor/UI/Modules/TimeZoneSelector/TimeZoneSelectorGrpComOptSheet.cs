/*
 * Offers an options sheet where a device group's time zone is either the machine's local zone or
 * one picked from a lookup list. The sheet keeps its own settings copy, which OnGetControlSettings
 * fills from an incoming settings object. Load fills the list from GrpDevComSettings.timeZones and
 * selects that copy's zone id. OnSetControlSettings writes the selected id and checkbox state
 * back. Checking the box disables the picker and selects the local zone.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.TimeZoneSelector;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.TimeZoneSelector;

public class TimeZoneSelectorGrpComOptSheet : ModuleControl
{
	private GrpDevComSettings settings = new GrpDevComSettings();

	private IContainer components;

	private LabelControl timeZoneLabel;

	private LookUpEdit timeZoneLookUpEdit;

	private CheckEdit adjustForDstCheckEdit;

	private CheckEdit useSystemTimeZoneCheckEdit;

	private TableLayoutPanel tableLayoutPanel;

	public TimeZoneSelectorGrpComOptSheet()
	{
		InitializeComponent();
	}

	private void TimeZoneSelectorGrpComOptSheet_Load(object sender, EventArgs e)
	{
		List<LookUpEditItem> list = new List<LookUpEditItem>(GrpDevComSettings.timeZones.Count);
		foreach (TimeZoneInfo timeZone in GrpDevComSettings.timeZones)
		{
			list.Add(new LookUpEditItem(timeZone.Id, timeZone.DisplayName));
		}
		timeZoneLookUpEdit.Properties.DataSource = list;
		// Caps the drop-down at 20 visible rows: 8 zones show 8 rows, while 140 zones show 20 and
		// scroll.
		timeZoneLookUpEdit.Properties.DropDownRows = ((list.Count <= 20) ? list.Count : 20);
		timeZoneLookUpEdit.EditValue = settings.timeZoneId;
	}

	private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
	{
		if (e.SettingsObject is GrpDevComSettings grpDevComSettings)
		{
			grpDevComSettings.timeZoneId = (string)timeZoneLookUpEdit.EditValue;
			grpDevComSettings.useSystemTimeZone = useSystemTimeZoneCheckEdit.Checked;
		}
	}

	private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
	{
		if (!(e.SettingsObject is GrpDevComSettings grpDevComSettings))
		{
			return;
		}
		// Values are copied only when the incoming object does not use the system zone; otherwise
		// the local copy keeps what it held before.
		if (!grpDevComSettings.useSystemTimeZone)
		{
			settings.useSystemTimeZone = grpDevComSettings.useSystemTimeZone;
			settings.timeZoneId = grpDevComSettings.timeZoneId;
		}
	}

	private void TimeZoneLookUpEdit_EditValueChanged(object sender, EventArgs e)
	{
		System.TimeZoneInfo.ClearCachedData();
		UpdateTimeZoneView();
	}

	private void UseSystemTimeZoneCheckEdit_CheckedChanged(object sender, EventArgs e)
	{
		bool enabled = !useSystemTimeZoneCheckEdit.Checked;
		timeZoneLookUpEdit.Enabled = enabled;
		timeZoneLabel.Enabled = enabled;
		if (useSystemTimeZoneCheckEdit.Checked)
		{
			System.TimeZoneInfo.ClearCachedData();
			// Cached zone data is cleared first so Local reflects the machine's current setting,
			// and its id becomes the lookup value, which also raises EditValueChanged.
			timeZoneLookUpEdit.EditValue = System.TimeZoneInfo.Local.Id;
			UpdateTimeZoneView();
		}
	}

	private void UpdateTimeZoneView()
	{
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
		useSystemTimeZoneCheckEdit = new CheckEdit();
		timeZoneLabel = new LabelControl();
		timeZoneLookUpEdit = new LookUpEdit();
		adjustForDstCheckEdit = new CheckEdit();
		tableLayoutPanel = new TableLayoutPanel();
		((System.ComponentModel.ISupportInitialize)bs).BeginInit();
		((System.ComponentModel.ISupportInitialize)useSystemTimeZoneCheckEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)timeZoneLookUpEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)adjustForDstCheckEdit.Properties).BeginInit();
		tableLayoutPanel.SuspendLayout();
		SuspendLayout();
		tableLayoutPanel.SetColumnSpan(useSystemTimeZoneCheckEdit, 2);
		useSystemTimeZoneCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bs, "useSystemTimeZone", formattingEnabled: true));
		useSystemTimeZoneCheckEdit.Dock = DockStyle.Top;
		useSystemTimeZoneCheckEdit.EditValue = true;
		useSystemTimeZoneCheckEdit.Location = new System.Drawing.Point(0, 0);
		useSystemTimeZoneCheckEdit.Margin = new Padding(0, 0, 0, 8);
		useSystemTimeZoneCheckEdit.CheckedChanged += UseSystemTimeZoneCheckEdit_CheckedChanged;
		timeZoneLabel.AutoSizeMode = LabelAutoSizeMode.None;
		timeZoneLabel.Dock = DockStyle.Top;
		timeZoneLabel.Enabled = false;
		timeZoneLabel.Location = new System.Drawing.Point(0, 28);
		timeZoneLabel.Margin = new Padding(0, 0, 0, 4);
		timeZoneLabel.Name = "TimeZonelabelControl";
		timeZoneLabel.Size = new System.Drawing.Size(100, 20);
		timeZoneLabel.TabIndex = 1;
		timeZoneLabel.Text = "Time Zone:";
		timeZoneLookUpEdit.Dock = DockStyle.Top;
		timeZoneLookUpEdit.Enabled = false;
		timeZoneLookUpEdit.Location = new System.Drawing.Point(100, 28);
		timeZoneLookUpEdit.Margin = new Padding(0, 0, 0, 4);
		timeZoneLookUpEdit.Name = "TimeZonelookUpEdit";
		timeZoneLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
		timeZoneLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
		});
		timeZoneLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[1]
		{
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Time Zone Selector")
		});
		timeZoneLookUpEdit.Properties.DisplayMember = "DisplayName";
		timeZoneLookUpEdit.Properties.NullText = "";
		timeZoneLookUpEdit.Properties.ValueMember = "Id";
		timeZoneLookUpEdit.Size = new System.Drawing.Size(260, 20);
		timeZoneLookUpEdit.TabIndex = 2;
		timeZoneLookUpEdit.EditValueChanged += TimeZoneLookUpEdit_EditValueChanged;
		tableLayoutPanel.SetColumnSpan(adjustForDstCheckEdit, 2);
		adjustForDstCheckEdit.Dock = DockStyle.Top;
		adjustForDstCheckEdit.Enabled = false;
		adjustForDstCheckEdit.Location = new System.Drawing.Point(0, 52);
		adjustForDstCheckEdit.Margin = new Padding(0);
		adjustForDstCheckEdit.Name = "TimeZONEAdjustByDSTradioButton";
		adjustForDstCheckEdit.Properties.Caption = "Adjust local time for daylight saving time (DST)";
		adjustForDstCheckEdit.Size = new System.Drawing.Size(360, 20);
		adjustForDstCheckEdit.TabIndex = 3;
		adjustForDstCheckEdit.Visible = false;
		tableLayoutPanel.ColumnCount = 2;
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		tableLayoutPanel.Controls.Add(useSystemTimeZoneCheckEdit, 0, 0);
		tableLayoutPanel.Controls.Add(timeZoneLabel, 0, 1);
		tableLayoutPanel.Controls.Add(timeZoneLookUpEdit, 1, 1);
		tableLayoutPanel.Controls.Add(adjustForDstCheckEdit, 0, 2);
		tableLayoutPanel.Dock = DockStyle.Fill;
		tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
		tableLayoutPanel.Name = "tableLayoutPanel";
		tableLayoutPanel.RowCount = 3;
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
		tableLayoutPanel.Size = new System.Drawing.Size(360, 96);
		tableLayoutPanel.TabIndex = 0;
		useSystemTimeZoneCheckEdit.Name = "useSystemTimeZonecheckEdit";
		useSystemTimeZoneCheckEdit.Properties.Caption = "Use my local time zone";
		useSystemTimeZoneCheckEdit.Size = new System.Drawing.Size(360, 20);
		useSystemTimeZoneCheckEdit.TabIndex = 0;
		base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		base.AutoScaleMode = AutoScaleMode.Dpi;
		base.Controls.Add(tableLayoutPanel);
		base.Name = "TimeZoneSelectorGrpComOptSheet";
		base.Size = new System.Drawing.Size(360, 96);
		Text = "Time Zone Selector";
		base.SetControlSettings += OnSetControlSettings;
		base.GetControlSettings += OnGetControlSettings;
		base.Load += TimeZoneSelectorGrpComOptSheet_Load;
		((System.ComponentModel.ISupportInitialize)bs).EndInit();
		((System.ComponentModel.ISupportInitialize)useSystemTimeZoneCheckEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)timeZoneLookUpEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)adjustForDstCheckEdit.Properties).EndInit();
		tableLayoutPanel.ResumeLayout(performLayout: false);
		tableLayoutPanel.PerformLayout();
		ResumeLayout(performLayout: false);
	}
}
