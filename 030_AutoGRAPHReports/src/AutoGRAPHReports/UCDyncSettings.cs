/*
 * Page setup panel that keeps a paper-format lookup, width and height spin editors and
 * portrait/landscape radios consistent. Edits go through SetOrientation, which picks the radio and
 * matching format from the sizes, or SetPageSize, which writes the sizes. Both detach the handlers
 * of the controls they write to, so one user edit does not cascade back. Width and height move to
 * and from a ModComSettings object through the settings events, while margins are data-bound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
namespace AutoGraphReports
{
    public class UCDyncSettings : GarraTix.ModuleControl
    {
        private IContainer components;
        private LookUpEdit cmbFormat;
        private SpinEdit spinWidth;
        private SpinEdit spinHeight;
        private LabelControl lblWidth;
        private LabelControl lblHeight;
        private GroupControl grpFormat;
        private GroupControl grpOrientation;
        private CheckEdit radLandscape;
        private CheckEdit radPortrait;
        private GroupControl grpMargins;
        private SpinEdit numLeft;
        private LabelControl lblLeft;
        private SpinEdit numRight;
        private LabelControl lblRight;
        private SpinEdit numTop;
        private LabelControl lblTop;
        private SpinEdit numBottom;
        private LabelControl lblBottom;

        [GarraTix.Translatable]
        public string str_Custom = "Пользовательская";
        [GarraTix.Translatable]
        public string str_sm = "см";
        /// <summary>
        /// Each value is (longer side, shorter side) in centimetres, e.g. A4 is 29.7 x 21.
        /// SetOrientation builds its lookup key in the same order, and the item count sets the
        /// drop-down row count.
        /// </summary>
        public GarraTix.LookUpEditItem[] formatComboBoxItems = new GarraTix.LookUpEditItem[]
        {
            new GarraTix.LookUpEditItem(new PointF(297/10f*2, 210/10f*2), "A2"),
            new GarraTix.LookUpEditItem(new PointF(297/10f, 210/10f), "A4"),
            new GarraTix.LookUpEditItem(new PointF(210/10f, 148/10f), "A5"),
        };
        public UCDyncSettings()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Wired to GetControlSettings; loads the stored page size into the spin editors.
        /// </summary>
        void Event_ControlSettings(object e, GarraTix.ControlSettingsEventArgs a)
        {
            ModComSettings settings = a.SettingsObject as ModComSettings;
            spinWidth.EditValue = settings.PageWidth;
            spinHeight.EditValue = settings.PageHeight;
        }

        /// <summary>
        /// Wired to SetControlSettings; writes the spin editors back as floats, using the invariant
        /// culture.
        /// </summary>
        void Event_GetControlSettings(object e, GarraTix.ControlSettingsEventArgs a)
        {
            ModComSettings settings = a.SettingsObject as ModComSettings;
            settings.PageWidth = Convert.ToSingle(spinWidth.EditValue, CultureInfo.InvariantCulture);
            settings.PageHeight = Convert.ToSingle(spinHeight.EditValue, CultureInfo.InvariantCulture);
        }

        void Event_Load(object e, EventArgs a)
        {
            cmbFormat.Properties.NullText = str_Custom;
            cmbFormat.Properties.DataSource = formatComboBoxItems;
            cmbFormat.Properties.DropDownRows = formatComboBoxItems.Length;

            spinWidth.Properties.DisplayFormat.FormatString = "{0:F2} " + str_sm;
            spinHeight.Properties.DisplayFormat.FormatString = "{0:F2} " + str_sm;
            numBottom.Properties.DisplayFormat.FormatString = "{0:F2} " + str_sm;
            numTop.Properties.DisplayFormat.FormatString = "{0:F2} " + str_sm;
            numRight.Properties.DisplayFormat.FormatString = "{0:F2} " + str_sm;
            numLeft.Properties.DisplayFormat.FormatString = "{0:F2} " + str_sm;
            // EditValue must hold a decimal here. With the designer defaults of 42 x 29.7, this
            // checks Landscape and finds no matching item, so NullText shows str_Custom.
            SetOrientation((decimal)spinWidth.EditValue, (decimal)spinHeight.EditValue);
        }
        void SetOrientation(decimal width, decimal height)
        {
            // The handlers are detached while the radios and format are set, so these assignments
            // don't call back into SetPageSize.
            cmbFormat.EditValueChanged -= Event_cmbFormat_EditValueChanged;
            radPortrait.CheckedChanged -= Event_rad_CheckedChanged;
            radLandscape.CheckedChanged -= Event_rad_CheckedChanged;
            PointF named = PointF.Empty;
            // A square page counts as portrait. The key puts the larger side first, e.g. 21 x 29.7
            // gives (29.7, 21), which matches the A4 item.
            if (width <= height)
            {
                radPortrait.Checked = true;
                named.X = (float)height;
                named.Y = (float)width;
            }
            else
            {
                radLandscape.Checked = true;
                named.X = (float)width;
                named.Y = (float)height;
            }
            // The match uses Equals on the float pair; a size with no equal item falls to the null
            // (custom) format.
            if (formatComboBoxItems.Any(item => item.Value.Equals(named)))
            {
                cmbFormat.EditValue = named;
            }
            else
            {
                cmbFormat.EditValue = null;
            }
            cmbFormat.EditValueChanged += Event_cmbFormat_EditValueChanged;
            radLandscape.CheckedChanged += Event_rad_CheckedChanged;
            radPortrait.CheckedChanged += Event_rad_CheckedChanged;
        }
        void SetPageSize(decimal width, decimal height)
        {
            // Detaching stops these assignments from rerunning SetOrientation with a half-updated
            // width and height pair.
            spinWidth.EditValueChanging -= Event_spinWidth_EditValueChanging;
            spinHeight.EditValueChanging -= Event_spinHeight_EditValueChanging;
            spinWidth.EditValue = width;
            spinHeight.EditValue = height;
            spinWidth.EditValueChanging += Event_spinWidth_EditValueChanging;
            spinHeight.EditValueChanging += Event_spinHeight_EditValueChanging;
        }
        void Event_spinWidth_EditValueChanging(object e, ChangingEventArgs a)
        {
            // Uses the pending value, because EditValue still holds the old value while the edit
            // is changing.
            SetOrientation(Convert.ToDecimal(a.NewValue, CultureInfo.InvariantCulture), (decimal)spinHeight.EditValue);
        }
        void Event_spinHeight_EditValueChanging(object e, ChangingEventArgs a)
        {
            SetOrientation((decimal)spinWidth.EditValue, Convert.ToDecimal(a.NewValue, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Runs for both radios on one click. E.g. at 21 x 29.7, clicking Landscape makes
        /// isPortrait true, so the sizes swap to 29.7 x 21; the second call then sees landscape
        /// sizes with Landscape checked and does nothing.
        /// </summary>
        void Event_rad_CheckedChanged(object e, EventArgs a)
        {
            bool isPortrait = (decimal)spinWidth.EditValue <= (decimal)spinHeight.EditValue;
            if ((isPortrait && radLandscape.Checked) || (!isPortrait && radPortrait.Checked))
            {
                SetPageSize((decimal)spinHeight.EditValue, (decimal)spinWidth.EditValue);
            }
        }

        void Event_cmbFormat_EditValueChanged(object e, EventArgs a)
        {
            // Null is the custom entry, so the current sizes are kept.
            if (cmbFormat.EditValue == null)
            {
                return;
            }
            PointF value = (PointF)cmbFormat.EditValue;
            // The item's longer side becomes the width in landscape and the height in portrait.
            if (radLandscape.Checked)
            {
                SetPageSize((decimal)value.X, (decimal)value.Y);
            }
            else
            {
                SetPageSize((decimal)value.Y, (decimal)value.X);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Margin editors get their values only through the data bindings set here. The settings
        /// events are wired crosswise to the handler names.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.spinWidth = new DevExpress.XtraEditors.SpinEdit();
            this.spinHeight = new DevExpress.XtraEditors.SpinEdit();
            this.lblWidth = new DevExpress.XtraEditors.LabelControl();
            this.lblHeight = new DevExpress.XtraEditors.LabelControl();
            this.grpFormat = new DevExpress.XtraEditors.GroupControl();
            this.grpOrientation = new DevExpress.XtraEditors.GroupControl();
            this.radLandscape = new DevExpress.XtraEditors.CheckEdit();
            this.radPortrait = new DevExpress.XtraEditors.CheckEdit();
            this.grpMargins = new DevExpress.XtraEditors.GroupControl();
            this.numLeft = new DevExpress.XtraEditors.SpinEdit();
            this.lblLeft = new DevExpress.XtraEditors.LabelControl();
            this.numRight = new DevExpress.XtraEditors.SpinEdit();
            this.lblRight = new DevExpress.XtraEditors.LabelControl();
            this.numTop = new DevExpress.XtraEditors.SpinEdit();
            this.lblTop = new DevExpress.XtraEditors.LabelControl();
            this.numBottom = new DevExpress.XtraEditors.SpinEdit();
            this.lblBottom = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFormat)).BeginInit();
            this.grpFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpOrientation)).BeginInit();
            this.grpOrientation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLandscape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPortrait.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMargins)).BeginInit();
            this.grpMargins.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLeft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBottom.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbFormat
            // 
            this.cmbFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFormat.Location = new System.Drawing.Point(10, 29);
            this.cmbFormat.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.cmbFormat.Name = "cmbFormat";
            this.cmbFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFormat.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Формат")});
            this.cmbFormat.Properties.DisplayMember = "Text";
            this.cmbFormat.Properties.NullText = "";
            this.cmbFormat.Properties.ValueMember = "Value";
            this.cmbFormat.Size = new System.Drawing.Size(278, 20);
            this.cmbFormat.TabIndex = 0;
            this.cmbFormat.EditValueChanged += new System.EventHandler(this.Event_cmbFormat_EditValueChanged);
            // 
            // spinWidth
            // 
            this.spinWidth.EditValue = new decimal(new int[] {
            42,
            0,
            0,
            0});
            this.spinWidth.Location = new System.Drawing.Point(62, 53);
            this.spinWidth.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.spinWidth.Name = "spinWidth";
            this.spinWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinWidth.Properties.DisplayFormat.FormatString = "{0:F2}";
            this.spinWidth.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinWidth.Properties.Mask.EditMask = "f2";
            this.spinWidth.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinWidth.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinWidth.Size = new System.Drawing.Size(72, 20);
            this.spinWidth.TabIndex = 2;
            this.spinWidth.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.Event_spinWidth_EditValueChanging);
            // 
            // spinHeight
            // 
            this.spinHeight.EditValue = new decimal(new int[] {
            297,
            0,
            0,
            65536});
            this.spinHeight.Location = new System.Drawing.Point(62, 77);
            this.spinHeight.Margin = new System.Windows.Forms.Padding(0);
            this.spinHeight.Name = "spinHeight";
            this.spinHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinHeight.Properties.DisplayFormat.FormatString = "{0:F2}";
            this.spinHeight.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinHeight.Properties.Mask.EditMask = "f2";
            this.spinHeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinHeight.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinHeight.Size = new System.Drawing.Size(72, 20);
            this.spinHeight.TabIndex = 4;
            this.spinHeight.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.Event_spinHeight_EditValueChanging);
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblWidth.Location = new System.Drawing.Point(10, 53);
            this.lblWidth.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(52, 20);
            this.lblWidth.TabIndex = 1;
            this.lblWidth.Text = "Ширина:";
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblHeight.Location = new System.Drawing.Point(10, 77);
            this.lblHeight.Margin = new System.Windows.Forms.Padding(0);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(52, 20);
            this.lblHeight.TabIndex = 3;
            this.lblHeight.Text = "Высота:";
            // 
            // grpFormat
            // 
            this.grpFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpFormat.Controls.Add(this.spinHeight);
            this.grpFormat.Controls.Add(this.lblHeight);
            this.grpFormat.Controls.Add(this.spinWidth);
            this.grpFormat.Controls.Add(this.lblWidth);
            this.grpFormat.Controls.Add(this.cmbFormat);
            this.grpFormat.Location = new System.Drawing.Point(0, 0);
            this.grpFormat.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.grpFormat.Name = "grpFormat";
            this.grpFormat.Padding = new System.Windows.Forms.Padding(8);
            this.grpFormat.Size = new System.Drawing.Size(298, 107);
            this.grpFormat.TabIndex = 0;
            this.grpFormat.Text = "Формат бумаги";
            // 
            // grpOrientation
            // 
            this.grpOrientation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpOrientation.Controls.Add(this.radLandscape);
            this.grpOrientation.Controls.Add(this.radPortrait);
            this.grpOrientation.Location = new System.Drawing.Point(0, 115);
            this.grpOrientation.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.grpOrientation.Name = "grpOrientation";
            this.grpOrientation.Padding = new System.Windows.Forms.Padding(8);
            this.grpOrientation.Size = new System.Drawing.Size(298, 81);
            this.grpOrientation.TabIndex = 1;
            this.grpOrientation.Text = "Ориентация";
            // 
            // radLandscape
            // 
            this.radLandscape.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.radLandscape.Location = new System.Drawing.Point(10, 52);
            this.radLandscape.Margin = new System.Windows.Forms.Padding(0);
            this.radLandscape.Name = "radLandscape";
            this.radLandscape.Properties.Caption = "Альбомная";
            this.radLandscape.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radLandscape.Properties.RadioGroupIndex = 0;
            this.radLandscape.Size = new System.Drawing.Size(278, 19);
            this.radLandscape.TabIndex = 1;
            this.radLandscape.TabStop = false;
            this.radLandscape.CheckedChanged += new System.EventHandler(this.Event_rad_CheckedChanged);
            // 
            // radPortrait
            // 
            this.radPortrait.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.radPortrait.Location = new System.Drawing.Point(10, 29);
            this.radPortrait.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.radPortrait.Name = "radPortrait";
            this.radPortrait.Properties.Caption = "Книжная";
            this.radPortrait.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radPortrait.Properties.RadioGroupIndex = 0;
            this.radPortrait.Size = new System.Drawing.Size(278, 19);
            this.radPortrait.TabIndex = 0;
            this.radPortrait.TabStop = false;
            this.radPortrait.CheckedChanged += new System.EventHandler(this.Event_rad_CheckedChanged);
            // 
            // grpMargins
            // 
            this.grpMargins.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpMargins.Controls.Add(this.numLeft);
            this.grpMargins.Controls.Add(this.lblLeft);
            this.grpMargins.Controls.Add(this.numRight);
            this.grpMargins.Controls.Add(this.lblRight);
            this.grpMargins.Controls.Add(this.numTop);
            this.grpMargins.Controls.Add(this.lblTop);
            this.grpMargins.Controls.Add(this.numBottom);
            this.grpMargins.Controls.Add(this.lblBottom);
            this.grpMargins.Location = new System.Drawing.Point(0, 204);
            this.grpMargins.Margin = new System.Windows.Forms.Padding(0);
            this.grpMargins.Name = "grpMargins";
            this.grpMargins.Padding = new System.Windows.Forms.Padding(8);
            this.grpMargins.Size = new System.Drawing.Size(298, 83);
            this.grpMargins.TabIndex = 2;
            this.grpMargins.Text = "Поля";
            // 
            // numLeft
            // 
            this.numLeft.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "LeftMargin", true));
            this.numLeft.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLeft.Location = new System.Drawing.Point(202, 53);
            this.numLeft.Margin = new System.Windows.Forms.Padding(0);
            this.numLeft.Name = "numLeft";
            this.numLeft.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numLeft.Properties.DisplayFormat.FormatString = "{0:F2}";
            this.numLeft.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numLeft.Properties.Mask.EditMask = "f2";
            this.numLeft.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numLeft.Size = new System.Drawing.Size(72, 20);
            this.numLeft.TabIndex = 7;
            // 
            // lblLeft
            // 
            this.lblLeft.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblLeft.Location = new System.Drawing.Point(150, 53);
            this.lblLeft.Margin = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(52, 20);
            this.lblLeft.TabIndex = 6;
            this.lblLeft.Text = "Слева:";
            // 
            // numRight
            // 
            this.numRight.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "RightMargin", true));
            this.numRight.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRight.Location = new System.Drawing.Point(202, 29);
            this.numRight.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.numRight.Name = "numRight";
            this.numRight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numRight.Properties.DisplayFormat.FormatString = "{0:F2}";
            this.numRight.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numRight.Properties.Mask.EditMask = "f2";
            this.numRight.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numRight.Size = new System.Drawing.Size(72, 20);
            this.numRight.TabIndex = 5;
            // 
            // lblRight
            // 
            this.lblRight.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblRight.Location = new System.Drawing.Point(150, 29);
            this.lblRight.Margin = new System.Windows.Forms.Padding(16, 0, 0, 4);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(52, 20);
            this.lblRight.TabIndex = 4;
            this.lblRight.Text = "Справа:";
            // 
            // numTop
            // 
            this.numTop.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "TopMargin", true));
            this.numTop.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTop.Location = new System.Drawing.Point(62, 53);
            this.numTop.Margin = new System.Windows.Forms.Padding(0);
            this.numTop.Name = "numTop";
            this.numTop.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numTop.Properties.DisplayFormat.FormatString = "{0:F2}";
            this.numTop.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numTop.Properties.Mask.EditMask = "f2";
            this.numTop.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numTop.Size = new System.Drawing.Size(72, 20);
            this.numTop.TabIndex = 3;
            // 
            // lblTop
            // 
            this.lblTop.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTop.Location = new System.Drawing.Point(10, 53);
            this.lblTop.Margin = new System.Windows.Forms.Padding(0);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(52, 20);
            this.lblTop.TabIndex = 2;
            this.lblTop.Text = "Сверху:";
            // 
            // numBottom
            // 
            this.numBottom.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "BottomMargin", true));
            this.numBottom.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numBottom.Location = new System.Drawing.Point(62, 29);
            this.numBottom.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.numBottom.Name = "numBottom";
            this.numBottom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numBottom.Properties.DisplayFormat.FormatString = "{0:F2}";
            this.numBottom.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numBottom.Properties.Mask.EditMask = "f2";
            this.numBottom.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numBottom.Size = new System.Drawing.Size(72, 20);
            this.numBottom.TabIndex = 1;
            // 
            // lblBottom
            // 
            this.lblBottom.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblBottom.Location = new System.Drawing.Point(10, 29);
            this.lblBottom.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblBottom.Name = "lblBottom";
            this.lblBottom.Size = new System.Drawing.Size(52, 20);
            this.lblBottom.TabIndex = 0;
            this.lblBottom.Text = "Снизу:";
            // 
            // UCDyncSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpMargins);
            this.Controls.Add(this.grpOrientation);
            this.Controls.Add(this.grpFormat);
            this.Name = "UCDyncSettings";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(298, 319);
            this.Text = "Страница";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.Event_GetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.Event_ControlSettings);
            this.Load += new System.EventHandler(this.Event_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFormat)).EndInit();
            this.grpFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpOrientation)).EndInit();
            this.grpOrientation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radLandscape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPortrait.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMargins)).EndInit();
            this.grpMargins.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numLeft.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBottom.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
