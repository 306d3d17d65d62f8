/*
 * Provides a settings page that edits a longitude/latitude pair, lets the user show it in one of
 * three coordinate formats (DDD, DMM, DMS), and copies the values to and from an ElmDevComSettings
 * object. OnGetControlSettings loads the stored numbers and ticks the matching format box. The
 * format boxes' handler then writes text into the two edits. Typing only sets a changed flag.
 * Pending text is parsed back into the cached doubles when the format is switched and when
 * OnSetControlSettings saves. The static constructor builds the regular-expression masks that each
 * format puts on the edits.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
	public class DeviceDataHandlerElmDevComSheet : ModuleControl
	{
		/// <summary>
		/// Carriage return and line feed followed by the current UI culture's decimal separator; it
		/// is shared by every mask built in the static constructor.
		/// </summary>
		private static readonly string separatorText;

		private static readonly char decimalSeparator;

		private static readonly string latitudeDddPattern;

		private static readonly string latitudeDddMask;

		private static readonly string longitudeDddPattern;

		private static readonly string longitudeDddMask;

		private static readonly string latitudeDmmPattern;

		private static readonly string latitudeDmmMask;

		private static readonly string longitudeDmmPattern;

		private static readonly string longitudeDmmMask;

		private static readonly string latitudeDmsPattern;

		private static readonly string latitudeDmsMask;

		private static readonly string longitudeDmsPattern;

		private static readonly string longitudeDmsMask;

		/// <summary>
		/// Format that the text in both edits is currently written in, so pending text is parsed
		/// with the layout it was typed in.
		/// </summary>
		private CrdFormat coordinateFormat;

		/// <summary>
		/// Set when the user edits the longitude text; while it is true the text, not the cached
		/// longitude, is the current value.
		/// </summary>
		private bool longitudeChanged;

		private bool latitudeChanged;

		/// <summary>
		/// Cached value in degrees, filled from the settings or from ParseCoordinate, and formatted
		/// back into the edit.
		/// </summary>
		private double longitude;

		private double latitude;

		/// <summary>
		/// Comes from the settings event; FormatCoordinate needs it, so formatting cannot happen
		/// before OnGetControlSettings has run.
		/// </summary>
		private IZennoDor shell;

		private IContainer components;

		private GroupControl coordinatesGroup;

		private CheckEdit enabledCheck;

		private LabelControl latitudeLabel;

		private LabelControl longitudeLabel;

		private LabelControl valueLabel;

		private SpinEdit valueSpin;

		private GroupControl formatGroup;

		private CheckEdit dddCheck;

		private CheckEdit dmsCheck;

		private CheckEdit dmmCheck;

		private TextEdit longitudeEdit;

		private TextEdit latitudeEdit;

		public DeviceDataHandlerElmDevComSheet()
		{
			this.InitializeComponent();
		}

		private void LongitudeEdit_EditValueChanged(object sender, EventArgs e)
		{
			this.longitudeChanged = true;
		}

		private void LatitudeEdit_EditValueChanged(object sender, EventArgs e)
		{
			this.latitudeChanged = true;
		}

		/// <summary>
		/// Both groups start disabled, so the coordinate and format controls can only be used while
		/// the enable box is checked.
		/// </summary>
		private void EnabledCheck_CheckedChanged(object sender, EventArgs e)
		{
			this.coordinatesGroup.Enabled = this.enabledCheck.Checked;
			this.formatGroup.Enabled = this.enabledCheck.Checked;
		}

		/// <summary>
		/// Pending edits are parsed with the old coordinateFormat before it is replaced. Otherwise
		/// text typed as, say, DMM would be read with the DDS or DMS layout.
		/// </summary>
		private void FormatCheck_CheckedChanged(object sender, EventArgs e)
		{
			bool flag = this.longitudeChanged;
			if (flag)
			{
				this.longitude = this.ParseCoordinate(this.coordinateFormat, this.longitudeEdit.Text);
				this.longitudeChanged = false;
			}
			bool flag2 = this.latitudeChanged;
			if (flag2)
			{
				this.latitude = this.ParseCoordinate(this.coordinateFormat, this.latitudeEdit.Text);
				this.latitudeChanged = false;
			}
			bool @checked = this.dddCheck.Checked;
			if (@checked)
			{
				this.coordinateFormat = CrdFormat.DDD;
				this.longitudeEdit.Properties.Mask.EditMask = longitudeDddMask;
				this.latitudeEdit.Properties.Mask.EditMask = latitudeDddMask;
			}
			else
			{
				bool checked2 = this.dmmCheck.Checked;
				if (checked2)
				{
					this.coordinateFormat = CrdFormat.DMM;
					this.longitudeEdit.Properties.Mask.EditMask = longitudeDmmMask;
					this.latitudeEdit.Properties.Mask.EditMask = latitudeDmmMask;
				}
				else
				{
					bool checked3 = this.dmsCheck.Checked;
					if (checked3)
					{
						this.coordinateFormat = CrdFormat.DMS;
						this.longitudeEdit.Properties.Mask.EditMask = longitudeDmsMask;
						this.latitudeEdit.Properties.Mask.EditMask = latitudeDmsMask;
					}
				}
			}
			// The change handlers are detached while the text is set in code, so reformatting does
			// not mark the values as user-edited and trigger needless re-parsing.
			this.longitudeEdit.EditValueChanged -= this.LongitudeEdit_EditValueChanged;
			this.longitudeEdit.Text = this.FormatCoordinate(this.coordinateFormat, this.longitude);
			this.longitudeEdit.EditValueChanged += this.LongitudeEdit_EditValueChanged;
			this.latitudeEdit.EditValueChanged -= this.LatitudeEdit_EditValueChanged;
			this.latitudeEdit.Text = this.FormatCoordinate(this.coordinateFormat, this.latitude);
			this.latitudeEdit.EditValueChanged += this.LatitudeEdit_EditValueChanged;
		}

		/// <summary>
		/// Gets its formatter from the shell, so shell must already be set. An unrecognised format
		/// yields null.
		/// </summary>
		private string FormatCoordinate(CrdFormat format, double value)
		{
			IDataViewerFormatters formatters = this.shell.GetFormatters();
			switch (format)
			{
			case CrdFormat.DDD:
			{
				string result = formatters.ToCustomString(value, "");
				return result;
			}
			case CrdFormat.DMM:
			{
				string result = formatters.ToCustomString(value, "");
				return result;
			}
			case CrdFormat.DMS:
			{
				string result = formatters.ToCustomString(value, "");
				return result;
			}
			}
			return null;
		}

		/// <summary>
		/// Returns a signed value in degrees. For DMM, "-12°30" gives degrees -12 and minutes 30,
		/// so -12 - 30/60 = -12.5. For DMS, "12°30'36" gives 12 + 30/60 + 36/3600 = 12.51. Each
		/// later part is read only after the earlier number and its marker have been passed, so an
		/// incomplete string leaves the remaining parts at 0. An unrecognised format returns 0.0.
		/// </summary>
		private double ParseCoordinate(CrdFormat format, string text)
		{
			int position = 0;
			switch (format)
			{
			case CrdFormat.DDD:
			{
				double value = 0.0;
				text.ScanNumber(ref position, decimalSeparator, ref value);
				return value;
			}
			case CrdFormat.DMM:
			{
				int degrees = 0;
				double minutes = 0.0;
				bool result = text.ScanNumber(ref position, ref degrees);
				if (result)
				{
					bool flag = text.PassChar('°', ref position);
					if (flag)
					{
						text.ScanNumber(ref position, decimalSeparator, ref minutes);
					}
				}
				// The sign comes from the degrees, so minutes and seconds are subtracted for
				// negative degrees and push the value further from zero.
				if (degrees < 0)
				{
					return (double)degrees - minutes / 60.0;
				}
				return (double)degrees + minutes / 60.0;
			}
			case CrdFormat.DMS:
			{
				int degrees = 0;
				int minutes = 0;
				double seconds = 0.0;
				if (text.ScanNumber(ref position, ref degrees)
					&& text.PassChar('°', ref position)
					&& text.ScanNumber(ref position, ref minutes)
					&& text.PassChar('\'', ref position))
				{
					text.ScanNumber(ref position, decimalSeparator, ref seconds);
				}
				if (degrees < 0)
				{
					return (double)degrees - minutes / 60.0 - seconds / 3600.0;
				}
				return (double)degrees + minutes / 60.0 + seconds / 3600.0;
			}
			}
			return 0.0;
		}

		private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			ElmDevComSettings elmDevComSettings = e.SettingsObject as ElmDevComSettings;
			if (elmDevComSettings == null)
			{
				return;
			}
			// The shell is stored before a format box is ticked, because ticking raises
			// FormatCheck_CheckedChanged, which formats the coordinates through the shell.
			this.shell = e.ShellProvider;
			this.longitude = elmDevComSettings.longitude;
			this.latitude = elmDevComSettings.latitude;
			switch (elmDevComSettings.crdFormat)
			{
			case CrdFormat.DDD:
				this.dddCheck.Checked = true;
				break;
			case CrdFormat.DMM:
				this.dmmCheck.Checked = true;
				break;
			case CrdFormat.DMS:
				this.dmsCheck.Checked = true;
				break;
			}
		}

		/// <summary>
		/// Writes the checked format and both coordinates back to the settings; a pending edit is
		/// parsed with the format currently shown.
		/// </summary>
		private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			ElmDevComSettings elmDevComSettings = e.SettingsObject as ElmDevComSettings;
			if (elmDevComSettings == null)
			{
				return;
			}
			if (this.dddCheck.Checked)
			{
				elmDevComSettings.crdFormat = CrdFormat.DDD;
			}
			else if (this.dmmCheck.Checked)
			{
				elmDevComSettings.crdFormat = CrdFormat.DMM;
			}
			else if (this.dmsCheck.Checked)
			{
				elmDevComSettings.crdFormat = CrdFormat.DMS;
			}
			// The changed flags are not cleared here, so a later save parses the same text again
			// and gets the same result.
			bool flag2 = this.longitudeChanged;
			if (flag2)
			{
				this.longitude = this.ParseCoordinate(this.coordinateFormat, this.longitudeEdit.Text);
			}
			bool flag3 = this.latitudeChanged;
			if (flag3)
			{
				this.latitude = this.ParseCoordinate(this.coordinateFormat, this.latitudeEdit.Text);
			}
			elmDevComSettings.longitude = this.longitude;
			elmDevComSettings.latitude = this.latitude;
		}

		/// <summary>
		/// Always leaves Cancel false, so focus can leave a coordinate edit whatever its text.
		/// </summary>
		private void CoordinateEdit_Validating(object sender, CancelEventArgs e)
		{
			e.Cancel = false;
		}

		/// <summary>
		/// Disposes the designer component container only when called with disposing true, then
		/// defers to the base class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			bool flag = !disposing;
			if (!flag)
			{
				bool flag2 = this.components != null;
				if (flag2)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: builds both groups, binds the value spin and the enable box to bs, and
		/// attaches the edit, validating, format and settings handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.coordinatesGroup = new GroupControl();
			this.valueSpin = new SpinEdit();
			this.valueLabel = new LabelControl();
			this.latitudeEdit = new TextEdit();
			this.latitudeLabel = new LabelControl();
			this.longitudeEdit = new TextEdit();
			this.longitudeLabel = new LabelControl();
			this.enabledCheck = new CheckEdit();
			this.formatGroup = new GroupControl();
			this.dmsCheck = new CheckEdit();
			this.dmmCheck = new CheckEdit();
			this.dddCheck = new CheckEdit();
			((ISupportInitialize)this.bs).BeginInit();
			((ISupportInitialize)this.coordinatesGroup).BeginInit();
			this.coordinatesGroup.SuspendLayout();
			((ISupportInitialize)this.valueSpin.Properties).BeginInit();
			((ISupportInitialize)this.latitudeEdit.Properties).BeginInit();
			((ISupportInitialize)this.longitudeEdit.Properties).BeginInit();
			((ISupportInitialize)this.enabledCheck.Properties).BeginInit();
			((ISupportInitialize)this.formatGroup).BeginInit();
			this.formatGroup.SuspendLayout();
			((ISupportInitialize)this.dmsCheck.Properties).BeginInit();
			((ISupportInitialize)this.dmmCheck.Properties).BeginInit();
			((ISupportInitialize)this.dddCheck.Properties).BeginInit();
			this.SuspendLayout();
			// coordinatesGroup
			this.coordinatesGroup.Controls.Add(this.valueSpin);
			this.coordinatesGroup.Controls.Add(this.valueLabel);
			this.coordinatesGroup.Controls.Add(this.latitudeEdit);
			this.coordinatesGroup.Controls.Add(this.latitudeLabel);
			this.coordinatesGroup.Controls.Add(this.longitudeEdit);
			this.coordinatesGroup.Controls.Add(this.longitudeLabel);
			this.coordinatesGroup.Enabled = false;
			this.coordinatesGroup.Location = new Point(0, 27);
			this.coordinatesGroup.Name = ResourceStrings.Decrypt("", 60650);
			this.coordinatesGroup.Padding = new Padding(8);
			this.coordinatesGroup.Size = new Size(208, 110);
			this.coordinatesGroup.TabIndex = 1;
			this.coordinatesGroup.Text = ResourceStrings.Decrypt("", 61377);
			// valueSpin
			this.valueSpin.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 58277), this.bs, ResourceStrings.Decrypt("", 57758), true));
			this.valueSpin.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			this.valueSpin.Location = new Point(82, 77);
			this.valueSpin.Margin = new Padding(0);
			this.valueSpin.Name = ResourceStrings.Decrypt("", 57589);
			this.valueSpin.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.valueSpin.Properties.EditFormat.FormatType = FormatType.Numeric;
			this.valueSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.valueSpin.Size = new Size(116, 20);
			this.valueSpin.TabIndex = 5;
			// valueLabel
			this.valueLabel.AutoSizeMode = LabelAutoSizeMode.None;
			this.valueLabel.Location = new Point(10, 77);
			this.valueLabel.Margin = new Padding(0);
			this.valueLabel.Name = ResourceStrings.Decrypt("", 62544);
			this.valueLabel.Size = new Size(72, 20);
			this.valueLabel.TabIndex = 4;
			this.valueLabel.Text = ResourceStrings.Decrypt("", 59971);
			// latitudeEdit
			this.latitudeEdit.Location = new Point(82, 53);
			this.latitudeEdit.Margin = new Padding(0, 0, 0, 4);
			this.latitudeEdit.Name = ResourceStrings.Decrypt("", 62852);
			this.latitudeEdit.Properties.Appearance.Options.UseTextOptions = true;
			this.latitudeEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.latitudeEdit.Properties.Mask.AutoComplete = AutoCompleteType.Optimistic;
			this.latitudeEdit.Properties.Mask.MaskType = MaskType.RegEx;
			this.latitudeEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.latitudeEdit.Size = new Size(116, 20);
			this.latitudeEdit.TabIndex = 3;
			this.latitudeEdit.EditValueChanged += this.LatitudeEdit_EditValueChanged;
			this.latitudeEdit.Validating += this.CoordinateEdit_Validating;
			// latitudeLabel
			this.latitudeLabel.AutoSizeMode = LabelAutoSizeMode.None;
			this.latitudeLabel.Location = new Point(10, 53);
			this.latitudeLabel.Margin = new Padding(0, 0, 0, 4);
			this.latitudeLabel.Name = ResourceStrings.Decrypt("", 62364);
			this.latitudeLabel.Size = new Size(72, 20);
			this.latitudeLabel.TabIndex = 2;
			this.latitudeLabel.Text = ResourceStrings.Decrypt("", 57877);
			// longitudeEdit
			this.longitudeEdit.Location = new Point(82, 29);
			this.longitudeEdit.Margin = new Padding(0, 0, 0, 4);
			this.longitudeEdit.Name = ResourceStrings.Decrypt("", 58216);
			this.longitudeEdit.Properties.Appearance.Options.UseTextOptions = true;
			this.longitudeEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.longitudeEdit.Properties.Mask.AutoComplete = AutoCompleteType.Optimistic;
			this.longitudeEdit.Properties.Mask.MaskType = MaskType.RegEx;
			this.longitudeEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.longitudeEdit.Size = new Size(116, 20);
			this.longitudeEdit.TabIndex = 1;
			this.longitudeEdit.EditValueChanged += this.LongitudeEdit_EditValueChanged;
			this.longitudeEdit.Validating += this.CoordinateEdit_Validating;
			// longitudeLabel
			this.longitudeLabel.AutoSizeMode = LabelAutoSizeMode.None;
			this.longitudeLabel.Location = new Point(10, 29);
			this.longitudeLabel.Margin = new Padding(0, 0, 0, 4);
			this.longitudeLabel.Name = ResourceStrings.Decrypt("", 61471);
			this.longitudeLabel.Size = new Size(72, 20);
			this.longitudeLabel.TabIndex = 0;
			this.longitudeLabel.Text = ResourceStrings.Decrypt("", 59379);
			// enabledCheck
			this.enabledCheck.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.enabledCheck.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 58277), this.bs, ResourceStrings.Decrypt("", 60762), true));
			this.enabledCheck.Location = new Point(0, 0);
			this.enabledCheck.Margin = new Padding(0, 0, 0, 5);
			this.enabledCheck.Name = ResourceStrings.Decrypt("", 63207);
			this.enabledCheck.Properties.Caption = ResourceStrings.Decrypt("", 60674);
			this.enabledCheck.Size = new Size(408, 20);
			this.enabledCheck.TabIndex = 0;
			this.enabledCheck.CheckedChanged += this.EnabledCheck_CheckedChanged;
			// formatGroup
			this.formatGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.formatGroup.Controls.Add(this.dmsCheck);
			this.formatGroup.Controls.Add(this.dmmCheck);
			this.formatGroup.Controls.Add(this.dddCheck);
			this.formatGroup.Enabled = false;
			this.formatGroup.Location = new Point(214, 27);
			this.formatGroup.Name = ResourceStrings.Decrypt("", 63547);
			this.formatGroup.Padding = new Padding(8);
			this.formatGroup.Size = new Size(194, 110);
			this.formatGroup.TabIndex = 2;
			this.formatGroup.Text = ResourceStrings.Decrypt("", 62469);
			// dmsCheck
			this.dmsCheck.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.dmsCheck.Location = new Point(10, 77);
			this.dmsCheck.Margin = new Padding(0, 0, 0, 5);
			this.dmsCheck.Name = ResourceStrings.Decrypt("", 63022);
			this.dmsCheck.Properties.Caption = ResourceStrings.Decrypt("", 60875);
			this.dmsCheck.Properties.CheckStyle = CheckStyles.Default;
			this.dmsCheck.Properties.RadioGroupIndex = 0;
			this.dmsCheck.Size = new Size(174, 20);
			this.dmsCheck.TabIndex = 2;
			this.dmsCheck.TabStop = false;
			this.dmsCheck.CheckedChanged += this.FormatCheck_CheckedChanged;
			// dmmCheck
			this.dmmCheck.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.dmmCheck.Location = new Point(10, 53);
			this.dmmCheck.Margin = new Padding(0, 0, 0, 5);
			this.dmmCheck.Name = ResourceStrings.Decrypt("", 62974);
			this.dmmCheck.Properties.Caption = ResourceStrings.Decrypt("", 59910);
			this.dmmCheck.Properties.CheckStyle = CheckStyles.Default;
			this.dmmCheck.Properties.RadioGroupIndex = 0;
			this.dmmCheck.Size = new Size(174, 20);
			this.dmmCheck.TabIndex = 1;
			this.dmmCheck.TabStop = false;
			this.dmmCheck.CheckedChanged += this.FormatCheck_CheckedChanged;
			// dddCheck
			this.dddCheck.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.dddCheck.Location = new Point(10, 29);
			this.dddCheck.Margin = new Padding(0, 0, 0, 5);
			this.dddCheck.Name = ResourceStrings.Decrypt("", 59894);
			this.dddCheck.Properties.Caption = ResourceStrings.Decrypt("", 58223);
			this.dddCheck.Properties.CheckStyle = CheckStyles.Default;
			this.dddCheck.Properties.RadioGroupIndex = 0;
			this.dddCheck.Size = new Size(174, 20);
			this.dddCheck.TabIndex = 0;
			this.dddCheck.TabStop = false;
			this.dddCheck.CheckedChanged += this.FormatCheck_CheckedChanged;
			// DeviceDataHandlerElmDevComSheet
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.formatGroup);
			this.Controls.Add(this.coordinatesGroup);
			this.Controls.Add(this.enabledCheck);
			this.Name = ResourceStrings.Decrypt("", 63662);
			this.SettingsGroupIndex = 3;
			this.Size = new Size(408, 151);
			this.Text = ResourceStrings.Decrypt("", 62915);
			this.SetControlSettings += this.OnSetControlSettings;
			this.GetControlSettings += this.OnGetControlSettings;
			((ISupportInitialize)this.bs).EndInit();
			((ISupportInitialize)this.coordinatesGroup).EndInit();
			this.coordinatesGroup.ResumeLayout(false);
			((ISupportInitialize)this.valueSpin.Properties).EndInit();
			((ISupportInitialize)this.latitudeEdit.Properties).EndInit();
			((ISupportInitialize)this.longitudeEdit.Properties).EndInit();
			((ISupportInitialize)this.enabledCheck.Properties).EndInit();
			((ISupportInitialize)this.formatGroup).EndInit();
			this.formatGroup.ResumeLayout(false);
			((ISupportInitialize)this.dmsCheck.Properties).EndInit();
			((ISupportInitialize)this.dmmCheck.Properties).EndInit();
			((ISupportInitialize)this.dddCheck.Properties).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Builds the per-format patterns and masks once. Each mask combines its pattern with
		/// separatorText, so every format follows the current UI culture's decimal separator.
		/// </summary>
		static DeviceDataHandlerElmDevComSheet()
		{
			// Two line-break characters are placed in front of the culture's decimal separator.
			string str = new string(new char[]
			{
				'\r',
				'\n'
			}) + CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
			separatorText = str;
			decimalSeparator = separatorText.Length > 1 ? separatorText[1] : '.';
			latitudeDddPattern = string.Format("{0}||/{1}", separatorText);
			latitudeDddMask = string.Format("{0}{1}||/{2}", latitudeDddPattern, separatorText);
			longitudeDddPattern = string.Format(ResourceStrings.Decrypt("", 59582), separatorText);
			longitudeDddMask = string.Format(ResourceStrings.Decrypt("", 58201), longitudeDddPattern, separatorText);
			latitudeDmmPattern = string.Format(ResourceStrings.Decrypt("", 60943), separatorText);
			latitudeDmmMask = string.Format("{0}{1}||/{2}", latitudeDmmPattern, separatorText);
			longitudeDmmPattern = string.Format(ResourceStrings.Decrypt("", 58022), separatorText);
			longitudeDmmMask = string.Format("{0}||/{1}", longitudeDmmPattern, separatorText);
			latitudeDmsPattern = string.Format("{0}||/{1}", separatorText);
			latitudeDmsMask = string.Format(ResourceStrings.Decrypt("", 59012), latitudeDmsPattern, separatorText);
			longitudeDmsPattern = string.Format(ResourceStrings.Decrypt("", 62700), separatorText);
			longitudeDmsMask = string.Format(ResourceStrings.Decrypt("", 57454), longitudeDmsPattern, separatorText);
		}
	}
}
