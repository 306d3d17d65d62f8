/*
 * Lets the user edit a longitude and latitude pair as text in one of three layouts (decimal
 * degrees, degrees with decimal minutes, or degrees, minutes and decimal seconds), while keeping
 * each value as a signed double of degrees. Typing in either text box raises TextChanged, which
 * only marks that value as edited. When a unit radio button changes, edited text is parsed back
 * using the layout it was typed in, the RegEx masks are swapped, and both boxes are rewritten from
 * the doubles. Settings come in through the SettingsRetrive event and go back out through
 * ValidSaved. tempCrdFormat records the layout the boxes were last written in, so any parsing must
 * use it before it is reassigned.
 */
using GarraTix;
using DevExpress.XtraEditors.Mask;
using DevExpress.Utils;
using System;
using System.ComponentModel;
using System.Threading;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Holds the doubles as the stored values and treats the text boxes as views of them. Text is
    /// parsed only when a changed flag shows the user typed something since the last rewrite.
    /// </summary>
    public class DeviceDataHandlerElmDevComSheet : ModuleControl
    {
        // Temporary working variables
        private CrdFormat tempCrdFormat;
        /// <summary>
        /// True when the longitude box holds text newer than tempLongitude. Set by TextChanged and
        /// cleared once the text has been parsed by the unit-change handler or by a settings load.
        /// saveChanges parses the text but leaves this flag set.
        /// </summary>
        private bool tempLongitudeChanged = false;
        private bool tempLatitudeChanged = false;
        /// <summary>
        /// Signed decimal degrees, the form that goes into and out of the settings object. The text
        /// box shows this value converted to the selected layout.
        /// </summary>
        private double tempLongitude = 0;
        private double tempLatitude = 0;

        // Format specific stuff
        private static readonly string DECIMAL_SEPARATOR =
            string.Format("\\{0}", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        /// <summary>
        /// DECIMAL_SEPARATOR is a backslash followed by the culture's separator, so index 1 is the
        /// separator character itself. For example, "\." gives '.' and "\," gives ','. If the
        /// separator is empty the string has length 1, and the fallback is '.'.
        /// </summary>
        private static readonly char D_MASK_SEPARATOR =
            DECIMAL_SEPARATOR.Length > 1 ? DECIMAL_SEPARATOR[1] : '.';
        /// <summary>
        /// For a culture using '.', this yields "D:\." The backslash makes the separator a literal
        /// inside the RegEx mask.
        /// </summary>
        private static readonly string LATITUDE_D_PART = string.Format("D:{0}", DECIMAL_SEPARATOR);
        /// <summary>
        /// With '.' as the separator, the mask becomes "D:\.DDDDDDDDDD".
        /// </summary>
        private static readonly string LATITUDE_D_MASK =
            string.Format("{0}DDDDDDDDDD", LATITUDE_D_PART, DECIMAL_SEPARATOR);
        /// <summary>
        /// Builds the same string as LATITUDE_D_PART.
        /// </summary>
        private static readonly string LONGITUDE_D_PART = string.Format("D:{0}", DECIMAL_SEPARATOR);
        /// <summary>
        /// Builds the same mask as LATITUDE_D_MASK, so both boxes take identical input in this
        /// layout.
        /// </summary>
        private static readonly string LONGITUDE_D_MASK =
            string.Format("{0}DDDDDDDDDD", LONGITUDE_D_PART, DECIMAL_SEPARATOR);
        /// <summary>
        /// With '.' as the separator, this yields "D:\d\d\°\." Each \d is a digit class in the
        /// RegEx mask, and the degree sign is escaped.
        /// </summary>
        private static readonly string LATITUDE_DM_PART = string.Format("D:\\d\\d\\°{0}", DECIMAL_SEPARATOR);
        /// <summary>
        /// Appends ten M characters, giving "D:\d\d\°\.MMMMMMMMMM" when '.' is the separator.
        /// </summary>
        private static readonly string LATITUDE_DM_MASK =
            string.Format("{0}MMMMMMMMMM", LATITUDE_DM_PART, DECIMAL_SEPARATOR);
        private static readonly string LONGITUDE_DM_PART = string.Format("D:\\d\\d\\°{0}", DECIMAL_SEPARATOR);
        private static readonly string LONGITUDE_DM_MASK =
            string.Format("{0}MMMMMMMMMM", LONGITUDE_DM_PART, DECIMAL_SEPARATOR);
        /// <summary>
        /// Adds a two-digit minutes field and an escaped apostrophe, giving "D:\d\d\°\d\d\'\." when
        /// '.' is the separator.
        /// </summary>
        private static readonly string LATITUDE_DMS_PART = string.Format("D:\\d\\d\\°\\d\\d\\'{0}", DECIMAL_SEPARATOR);
        /// <summary>
        /// Appends ten S characters after the DMS part.
        /// </summary>
        private static readonly string LATITUDE_DMS_MASK =
            string.Format("{0}SSSSSSSSSS", LATITUDE_DMS_PART, DECIMAL_SEPARATOR);
        private static readonly string LONGITUDE_DMS_PART = string.Format("D:\\d\\d\\°\\d\\d\\'{0}", DECIMAL_SEPARATOR);
        private static readonly string LONGITUDE_DMS_MASK =
            string.Format("{0}SSSSSSSSSS", LONGITUDE_DMS_PART, DECIMAL_SEPARATOR);

        /// <summary>
        /// The working doubles start at 0 with both flags clear until a settings load fills them.
        /// </summary>
        public DeviceDataHandlerElmDevComSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set changed flag.
        /// </summary>
        private void longitudeChangedEventHandler(object sender, EventArgs e)
        {
            // Setting EditValue from code also raises TextChanged. For that reason
            // ControlUnitsChangedEventHandler detaches this handler while it rewrites the box.
            tempLongitudeChanged = true;
        }

        /// <summary>
        /// Set changed flag.
        /// </summary>
        private void latitudeChangedEventHandler(object sender, EventArgs e)
        {
            tempLatitudeChanged = true;
        }

        /// <summary>
        /// Event triggered when the coordinate input is switched on or off.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguements passed.</param>
        private void CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts both groups disabled, so coordinates and units can only be
            // edited while crdEnabled is checked.
            crdGroup.Enabled = crdEnabled.Checked;
            crdGroupUnits.Enabled = crdEnabled.Checked;
        }

        /// <summary>
        /// Called when either settings are saved or changed, quickly converts and formats
        /// the input to the new format.
        /// </summary>
        private void ControlUnitsChangedEventHandler(object sender, EventArgs e)
        {

            // For converting, we need to know the last format values had before the control
            // unit change (which is in tempCrdFormat)

            // First check changed flags
            if (tempLongitudeChanged)
            {
                // Parsing uses tempCrdFormat, the layout the text was written in, and must run
                // before that field is reassigned below. Otherwise "12°30" would be read as if it
                // were already in the new layout.
                tempLongitude = convertFromFormat(tempCrdFormat, this.crdLongitude.EditValue.ToString());
                // Cleared so that a later switch converts from the stored double instead of
                // parsing the rewritten text again.
                tempLongitudeChanged = false;
            }
            if (tempLatitudeChanged)
            {
                tempLatitude = convertFromFormat(tempCrdFormat, this.crdLatitude.EditValue.ToString());
                tempLatitudeChanged = false;
            }

            // Now check which format has been selected and update control layout to these masks
            if (crdControlUnitsDD.Checked)
            {

                // Decimal degrees
                tempCrdFormat = CrdFormat.D;
                // When no radio button is checked, none of these branches run. tempCrdFormat and
                // the masks then stay unchanged, and the boxes below are rewritten in the old
                // layout.
                crdLongitude.Properties.Mask.EditMask = LONGITUDE_D_MASK;
                crdLatitude.Properties.Mask.EditMask = LATITUDE_D_MASK;
            }
            else if (crdControlUnitsDM.Checked)
            {

                // Degrees and decimal minutes
                tempCrdFormat = CrdFormat.DM;
                crdLongitude.Properties.Mask.EditMask = LONGITUDE_DM_MASK;
                crdLatitude.Properties.Mask.EditMask = LATITUDE_DM_MASK;
            }
            else if (crdControlUnitsDMS.Checked)
            {

                // Degrees, minutes, and decimal seconds
                tempCrdFormat = CrdFormat.DMS;
                crdLongitude.Properties.Mask.EditMask = LONGITUDE_DMS_MASK;
                crdLatitude.Properties.Mask.EditMask = LATITUDE_DMS_MASK;
            }

            // Need to remove event handlers while changing
            this.crdLongitude.TextChanged -= this.longitudeChangedEventHandler;
            // Detaching first keeps the changed flag false, so the double remains the source for
            // the next switch. This handler is attached to all three radio buttons, so it may run
            // again for the button being cleared. With the flags already clear, such a repeat run
            // only rewrites the text from the doubles.
            this.crdLongitude.EditValue = convertToFormat(tempCrdFormat, tempLongitude);
            this.crdLongitude.TextChanged += this.longitudeChangedEventHandler;

            this.crdLatitude.TextChanged -= this.latitudeChangedEventHandler;
            this.crdLatitude.EditValue = convertToFormat(tempCrdFormat, tempLatitude);
            this.crdLatitude.TextChanged += this.latitudeChangedEventHandler;
        }

        /// <summary>
        /// Converts the internal value to the given display format.
        /// </summary>
        /// <param name="format">Format.</param>
        /// <param name="value">Value.</param>
        private string convertToFormat(CrdFormat format, double value)
        {
            // Output uses the current culture's decimal separator, which matches the
            // D_MASK_SEPARATOR that convertFromFormat parses with. For example, 12.5 becomes
            // "12.5" in DD or "12,5" where the separator is a comma.
            switch (format)
            {
                case CrdFormat.D: return value.ToString("0.##########");
                // DM and DMS split the value into whole degrees, minutes and seconds, written
                // with the degree and minute marks that convertFromFormat expects.
                case CrdFormat.DM:
                {
                    // The cast truncates toward zero, and Math.Abs keeps the minutes positive. For
                    // example, 12.75 gives "12°45" and -12.75 gives "-12°45".
                    int deg = (int)value;
                    double min = Math.Abs(value - deg) * 60;
                    return deg.ToString("00") + "°" + min.ToString("00.##########");
                }
                case CrdFormat.DMS:
                {
                    // Example: 12.5078125 gives deg 12 and rem 30.46875, so min is 30 and sec is
                    // 0.46875 × 60 = 28.125, producing "12°30'28.125".
                    int deg = (int)value;
                    double rem = Math.Abs(value - deg) * 60;
                    int min = (int)rem;
                    double sec = (rem - min) * 60;
                    return deg.ToString("00") + "°" + min.ToString("00") + "'" + sec.ToString("00.##########");
                }
                // Any other enum value yields null, which the caller then places into the box's
                // EditValue.
                default: return null;
            }
        }

        /// <summary>
        /// Converts the given control value to a double.
        /// </summary>
        /// <param name="format">Format.</param>
        /// <param name="value">Value.</param>
        private double convertFromFormat(CrdFormat format, string value)
        {
            // pos is shared by ref across each parse step, so degrees, the mark characters and the
            // fraction are read one after another from the same string.
            int pos = 0;
            switch (format)
            {
                // The separator is passed explicitly, so a culture using ',' reads "12,5" as 12.5.
                case CrdFormat.D:
                    double dResult = 0;
                    StringExtensionMethods.SafeDoubleParse(value, ref pos, D_MASK_SEPARATOR, ref dResult);
                    return dResult;
                case CrdFormat.DM:
                    int dmDegrees = 0;
                    double dmMinutes = 0;
                    // When a step fails, the later parts keep their initial 0. DM input "12" with
                    // no degree mark therefore yields 12.0.
                    if (StringExtensionMethods.SafeIntParse(value, ref pos, ref dmDegrees))
                    {
                        if (StringExtensionMethods.SafeCharAssert(value, '°', ref pos))
                        {
                            bool dmMinutesRead = StringExtensionMethods.SafeDoubleParse(value, ref pos, D_MASK_SEPARATOR,
                                ref dmMinutes);
                        }
                    }
                    // For negative degrees the minutes are subtracted, mirroring the positive
                    // minutes written by convertToFormat. For example, "-12°45" becomes -12 - 0.75
                    // = -12.75.
                    if (dmDegrees < 0) return dmDegrees - (dmMinutes / 60);
                    else return dmDegrees + (dmMinutes / 60);
                    
                case CrdFormat.DMS:
                    int dmsDegrees = 0;
                    int dmsMinutes = 0;
                    double dmsSeconds = 0;
                    if (StringExtensionMethods.SafeIntParse(value, ref pos, ref dmsDegrees))
                    {
                        if (StringExtensionMethods.SafeCharAssert(value, '°', ref pos))
                        {
                            if (StringExtensionMethods.SafeIntParse(value, ref pos, ref dmsMinutes))
                            {
                                if (StringExtensionMethods.SafeCharAssert(value, '\'', ref pos))
                                {
                                    bool dmsSecondsRead = StringExtensionMethods.SafeDoubleParse(value, ref pos, D_MASK_SEPARATOR,
                                        ref dmsSeconds);
                                }
                            }
                        }
                    }
                    // The d suffix forces double division; with int minutes, 30 / 60 would be 0.
                    // Worked back, "12°30'28.125" gives 12 + 0.5 + 0.0078125 = 12.5078125.
                    if (dmsDegrees < 0) return dmsDegrees - (dmsMinutes / 60d) - (dmsSeconds / 3600);
                    else return dmsDegrees + (dmsMinutes / 60d) + (dmsSeconds / 3600);
                // A layout outside the three parses to 0.
                default: return 0;
            }

        }

        /// <summary>
        /// Load the ELMDevCom control settings.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguements.</param>
        private void saveControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Wired to SettingsRetrive, so despite its name this method loads settings. A settings
            // object of any other type is ignored, and the sheet is left as it was.
            ElmDevComSettings settings = e.Settings as ElmDevComSettings;
            if (settings == null) return;

            // These values are loaded straight into the working variables. The radio button set
            // below and the handler call after it show them in the chosen format.
            tempLongitude  = settings.Long;
            tempLatitude = settings.Lat;
            // Clearing the flags stops the handler call below from parsing the old box text over
            // the values just loaded.
            tempLongitudeChanged = false;
            tempLatitudeChanged = false;

            // When CrdFormat matches no case, the current radio button stays checked.
            switch (settings.CrdFormat)
            {
                case CrdFormat.D: crdControlUnitsDD.Checked = true; break;
                case CrdFormat.DM: crdControlUnitsDM.Checked = true; break;
                case CrdFormat.DMS: crdControlUnitsDMS.Checked = true; break;
            }
            // Checking a radio button that was already checked raises no CheckedChanged. This
            // explicit call makes sure the boxes and masks are refreshed either way.
            ControlUnitsChangedEventHandler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Saves changes to the given ELMDevCom control settings.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguements.</param>
        private void saveChanges(object sender, ControlSettingsEventArgs e)
        {
            // Wired to ValidSaved. Settings of any other type are left untouched.
            ElmDevComSettings settings = e.Settings as ElmDevComSettings;
            if (settings == null) return;

            // Save crd format changes
            if (crdControlUnitsDD.Checked) settings.CrdFormat = CrdFormat.D;
            else if (crdControlUnitsDM.Checked) settings.CrdFormat = CrdFormat.DM;
            else if (crdControlUnitsDMS.Checked) settings.CrdFormat = CrdFormat.DMS;

            // Save latitude and longitude
            if (tempLongitudeChanged)
            {
                // Parsed with tempCrdFormat, the layout the boxes were last rewritten in. That
                // layout matches the checked radio button once the unit handler has run.
                tempLongitude = convertFromFormat(tempCrdFormat, this.crdLongitude.EditValue.ToString());
            }
            if (tempLatitudeChanged)
            {
                tempLatitude = convertFromFormat(tempCrdFormat, this.crdLatitude.EditValue.ToString());
            }
            // When nothing was typed, the loaded or converted doubles are written back as they
            // are. This avoids a round trip through text.
            settings.Long = tempLongitude;
            settings.Lat = tempLatitude;
        }

        /// <summary>
        /// Validion.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguements.</param>
        private void validateSettings(object sender, CancelEventArgs e)
        {
            // Validation of both coordinate boxes always passes, so focus can always leave them.
            // The shape of the input is limited only by the masks.
            e.Cancel = false;
        }

        #region Windows Forms stuff

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit Dispose. A finalizer-driven
            // call skips it and goes straight to the base class.
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.crdGroup = new DevExpress.XtraEditors.GroupControl();
            this.crdAltitude = new DevExpress.XtraEditors.SpinEdit();
            this.crdAltitudeLabel = new DevExpress.XtraEditors.LabelControl();
            this.crdLatitude = new DevExpress.XtraEditors.TextEdit();
            this.crdLatitudeLabel = new DevExpress.XtraEditors.LabelControl();
            this.crdLongitude = new DevExpress.XtraEditors.TextEdit();
            this.crdLongitudeLabel = new DevExpress.XtraEditors.LabelControl();
            this.crdEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.crdGroupUnits = new DevExpress.XtraEditors.GroupControl();
            this.crdControlUnitsDMS = new DevExpress.XtraEditors.CheckEdit();
            this.crdControlUnitsDM = new DevExpress.XtraEditors.CheckEdit();
            this.crdControlUnitsDD = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crdGroup)).BeginInit();
            this.crdGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.crdAltitude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crdLatitude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crdLongitude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crdEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crdGroupUnits)).BeginInit();
            this.crdGroupUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.crdControlUnitsDMS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crdControlUnitsDM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crdControlUnitsDD.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // crdGroup
            // 
            this.crdGroup.Controls.Add(this.crdAltitude);
            this.crdGroup.Controls.Add(this.crdAltitudeLabel);
            this.crdGroup.Controls.Add(this.crdLatitude);
            this.crdGroup.Controls.Add(this.crdLatitudeLabel);
            this.crdGroup.Controls.Add(this.crdLongitude);
            this.crdGroup.Controls.Add(this.crdLongitudeLabel);
            this.crdGroup.Enabled = false;
            this.crdGroup.Location = new System.Drawing.Point(0, 27);
            this.crdGroup.Name = "crdGroup";
            this.crdGroup.Padding = new System.Windows.Forms.Padding(8);
            this.crdGroup.Size = new System.Drawing.Size(208, 110);
            this.crdGroup.TabIndex = 1;
            this.crdGroup.Text = "Coordinates";
            // 
            // crdAltitude
            // 
            this.crdAltitude.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "crdRunningSettingsFormat", true));
            this.crdAltitude.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.crdAltitude.Location = new System.Drawing.Point(82, 77);
            this.crdAltitude.Margin = new System.Windows.Forms.Padding(0);
            this.crdAltitude.Name = "crdAltitude";
            this.crdAltitude.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.crdAltitude.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.crdAltitude.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.crdAltitude.Size = new System.Drawing.Size(116, 20);
            this.crdAltitude.TabIndex = 5;
            // 
            // crdAltitudeLabel
            // 
            this.crdAltitudeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.crdAltitudeLabel.Location = new System.Drawing.Point(10, 77);
            this.crdAltitudeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.crdAltitudeLabel.Name = "crdAltitudeLabel";
            this.crdAltitudeLabel.Size = new System.Drawing.Size(72, 20);
            this.crdAltitudeLabel.TabIndex = 4;
            this.crdAltitudeLabel.Text = "Altitude:";
            // 
            // crdLatitude
            // 
            this.crdLatitude.Location = new System.Drawing.Point(82, 53);
            this.crdLatitude.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.crdLatitude.Name = "crdLatitude";
            this.crdLatitude.Properties.Appearance.Options.UseTextOptions = true;
            this.crdLatitude.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.crdLatitude.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
            this.crdLatitude.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.crdLatitude.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.crdLatitude.Size = new System.Drawing.Size(116, 20);
            this.crdLatitude.TabIndex = 3;
            this.crdLatitude.TextChanged += new System.EventHandler(this.latitudeChangedEventHandler);
            this.crdLatitude.Validating += new System.ComponentModel.CancelEventHandler(this.validateSettings);
            // 
            // crdLatitudeLabel
            // 
            this.crdLatitudeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.crdLatitudeLabel.Location = new System.Drawing.Point(10, 53);
            this.crdLatitudeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.crdLatitudeLabel.Name = "crdLatitudeLabel";
            this.crdLatitudeLabel.Size = new System.Drawing.Size(72, 20);
            this.crdLatitudeLabel.TabIndex = 2;
            this.crdLatitudeLabel.Text = "Latitude:   ";
            // 
            // crdLongitude
            // 
            this.crdLongitude.Location = new System.Drawing.Point(82, 29);
            this.crdLongitude.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.crdLongitude.Name = "crdLongitude";
            this.crdLongitude.Properties.Appearance.Options.UseTextOptions = true;
            this.crdLongitude.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.crdLongitude.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
            this.crdLongitude.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.crdLongitude.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.crdLongitude.Size = new System.Drawing.Size(116, 20);
            this.crdLongitude.TabIndex = 1;
            this.crdLongitude.TextChanged += new System.EventHandler(this.longitudeChangedEventHandler);
            this.crdLongitude.Validating += new System.ComponentModel.CancelEventHandler(this.validateSettings);
            // 
            // crdLongitudeLabel
            // 
            this.crdLongitudeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.crdLongitudeLabel.Location = new System.Drawing.Point(10, 29);
            this.crdLongitudeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.crdLongitudeLabel.Name = "crdLongitudeLabel";
            this.crdLongitudeLabel.Size = new System.Drawing.Size(72, 20);
            this.crdLongitudeLabel.TabIndex = 0;
            this.crdLongitudeLabel.Text = "Longitude:";
            // 
            // crdEnabled
            // 
            this.crdEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.crdEnabled.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "RunningSettingsSaved", true));
            this.crdEnabled.Location = new System.Drawing.Point(0, 0);
            this.crdEnabled.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.crdEnabled.Name = "crdEnabled";
            this.crdEnabled.Properties.Caption = "Decimal Degrees (DD.DDDDDDDDDD)";
            this.crdEnabled.Size = new System.Drawing.Size(408, 19);
            this.crdEnabled.TabIndex = 0;
            this.crdEnabled.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // crdGroupUnits
            // 
            this.crdGroupUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.crdGroupUnits.Controls.Add(this.crdControlUnitsDMS);
            this.crdGroupUnits.Controls.Add(this.crdControlUnitsDM);
            this.crdGroupUnits.Controls.Add(this.crdControlUnitsDD);
            this.crdGroupUnits.Enabled = false;
            this.crdGroupUnits.Location = new System.Drawing.Point(214, 27);
            this.crdGroupUnits.Name = "crdGroupUnits";
            this.crdGroupUnits.Padding = new System.Windows.Forms.Padding(8);
            this.crdGroupUnits.Size = new System.Drawing.Size(194, 110);
            this.crdGroupUnits.TabIndex = 2;
            this.crdGroupUnits.Text = "Units";
            // 
            // crdControlUnitsDMS
            // 
            this.crdControlUnitsDMS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.crdControlUnitsDMS.Location = new System.Drawing.Point(10, 77);
            this.crdControlUnitsDMS.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.crdControlUnitsDMS.Name = "crdControlUnitsDMS";
            this.crdControlUnitsDMS.Properties.Caption = "Degrees, minutes and decimal seconds (DD°MM\'SS.SSSSSSSSSS)";
            this.crdControlUnitsDMS.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.crdControlUnitsDMS.Properties.RadioGroupIndex = 0;
            this.crdControlUnitsDMS.Size = new System.Drawing.Size(174, 19);
            this.crdControlUnitsDMS.TabIndex = 2;
            this.crdControlUnitsDMS.TabStop = false;
            this.crdControlUnitsDMS.CheckedChanged += new System.EventHandler(this.ControlUnitsChangedEventHandler);
            // 
            // crdControlUnitsDM
            // 
            this.crdControlUnitsDM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.crdControlUnitsDM.Location = new System.Drawing.Point(10, 53);
            this.crdControlUnitsDM.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.crdControlUnitsDM.Name = "crdControlUnitsDM";
            this.crdControlUnitsDM.Properties.Caption = "Degrees and decimal minutes (DD°MM.MMMMMMMMMM)";
            this.crdControlUnitsDM.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.crdControlUnitsDM.Properties.RadioGroupIndex = 0;
            this.crdControlUnitsDM.Size = new System.Drawing.Size(174, 19);
            this.crdControlUnitsDM.TabIndex = 1;
            this.crdControlUnitsDM.TabStop = false;
            this.crdControlUnitsDM.CheckedChanged += new System.EventHandler(this.ControlUnitsChangedEventHandler);
            // 
            // crdControlUnitsDD
            // 
            this.crdControlUnitsDD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.crdControlUnitsDD.Location = new System.Drawing.Point(10, 29);
            this.crdControlUnitsDD.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.crdControlUnitsDD.Name = "crdControlUnitsDD";
            this.crdControlUnitsDD.Properties.Caption = "Decimal degrees (DD.DDDDDDDDDD)";
            this.crdControlUnitsDD.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.crdControlUnitsDD.Properties.RadioGroupIndex = 0;
            this.crdControlUnitsDD.Size = new System.Drawing.Size(174, 19);
            this.crdControlUnitsDD.TabIndex = 0;
            this.crdControlUnitsDD.TabStop = false;
            this.crdControlUnitsDD.CheckedChanged += new System.EventHandler(this.ControlUnitsChangedEventHandler);
            // 
            // DeviceDataHandlerElmDevComSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.crdGroupUnits);
            this.Controls.Add(this.crdGroup);
            this.Controls.Add(this.crdEnabled);
            this.Name = "DeviceDataHandlerElmDevComSheet";
            this.Tag = 3;
            this.Size = new System.Drawing.Size(408, 151);
            this.Text = "ElmDevCom";
            this.ValidSaved += new GarraTix.ControlSettingsEventHandler(this.saveChanges);
            this.SettingsRetrive += new GarraTix.ControlSettingsEventHandler(this.saveControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crdGroup)).EndInit();
            this.crdGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.crdAltitude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crdLatitude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crdLongitude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crdEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crdGroupUnits)).EndInit();
            this.crdGroupUnits.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.crdControlUnitsDMS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crdControlUnitsDM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crdControlUnitsDD.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        
        /// <summary>
        /// The container to store components for this control.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Group holding the coordinate inputs.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl crdGroup;

        /// <summary>
        /// Switches the coordinate input on or off.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit crdEnabled;

        /// <summary>
        /// Latitude label.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl crdLatitudeLabel;

        /// <summary>
        /// Longitude label.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl crdLongitudeLabel;

        /// <summary>
        /// Label for the altitude value.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl crdAltitudeLabel;

        /// <summary>
        /// Controller for the altitude value.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit crdAltitude;

        /// <summary>
        /// Group holding the control unit selection.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl crdGroupUnits;

        /// <summary>
        /// Controller for CRD control units as decimal degrees.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit crdControlUnitsDD;

        /// <summary>
        /// Controller for CRD control units as degrees, minutes, and decimal seconds.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit crdControlUnitsDMS;

        /// <summary>
        /// Controller for CRD control units as degress and decimal minutes.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit crdControlUnitsDM;

        /// <summary>
        /// Controller for the longitude value, which is always saved internally as a floating point
        /// decimal number.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit crdLongitude;

        /// <summary>
        /// Controller for the latitude value, which is always saved internally as a floating point
        /// decimal number.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit crdLatitude;
    }
}
