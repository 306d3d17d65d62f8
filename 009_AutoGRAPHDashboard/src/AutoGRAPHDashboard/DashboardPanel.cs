/*
 * Builds a dashboard of DevExpress gauges, labels and spacers inside a layout control, and saves
 * and restores it. Toolbar and context-menu handlers wired in the designer add elements and open
 * the customization form. The stretch submenu rewrites the size constraints of the selected items.
 * SaveSettings packs each gauge's layout and style, plus the whole arrangement, into
 * gzip-compressed Base64 strings inside a ModIndSettings object, and LoadSettings rebuilds the
 * control from one; that object is stored through the shell or written to an XML file. Parameter
 * data from the shell's viewer fills devParametersDictionary, which sets scale limits, label text
 * and live values. BackColor changes drive label contrast and clear the pattern choice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraGauges.Win.Gauges.State;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Presets.PresetManager;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Win.Gauges.Digital;
using Polenter.Serialization;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using System.IO.Compression;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Win.Gauges.Linear;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace AutoGRAPHDashboard
{
    public partial class DashboardPanel: ModuleControl
    {
        [Translatable]
        public string Gauge = Constants.Gauge;

        /// <summary>
        /// Text combined with a 1-based number to build each background pattern entry in
        /// UpdatePatterns.
        /// </summary>
        [Translatable]
        public string Pattern = Constants.Pattern;

        /// <summary>
        /// Caption given to every new label item added from the toolbar.
        /// </summary>
        [Translatable]
        public string Label = Constants.Label;

        /// <summary>
        /// Host services used here: settings storage, form translation and the viewer that supplies
        /// parameter data. Only the constructor that takes a provider sets it.
        /// </summary>
        private readonly IZennoDor shell;
        /// <summary>
        /// Label factors indexed by GaugeTag.Devider. Entry i equals 10 to the power i, matching
        /// the divider applied to scale limits, so Devider 2 divides the limits by 100 and shows
        /// 100 in the label.
        /// </summary>
        private readonly int[] multiplyers = new int[] {1, 10, 100, 1000};
        /// <summary>
        /// Parameter descriptions keyed by parameter name. UpdateParametersDictionary rebuilds it,
        /// and scale limits, units and GaugeTag.ShowValue read it.
        /// </summary>
        private readonly Dictionary<string, DevPrmInfo> devParametersDictionary = new Dictionary<string, DevPrmInfo>(); 

        /// <summary>
        /// The Obsolete attribute with error set to true makes any call from code fail to compile.
        /// This constructor leaves shell unset.
        /// </summary>
        [System.Obsolete("Use constructor with parameters", true)]
        public DashboardPanel()
        {
            InitializeComponent();
        }

        public DashboardPanel(IZennoDor shellProvider)
            : base()
        {
            InitializeComponent();
            shell = shellProvider;
        }

        /// <summary>
        /// Name given to the caption label that new gauges receive. UpdateParameter later writes
        /// factor, unit and tag text into the first label of a gauge.
        /// </summary>
        private const string LabelComponentName = "CustomLabel";

        /// <summary>
        /// Shared by every panel and never rebuilt; GetLabelTextBrush picks between the two
        /// brushes.
        /// </summary>
        private static readonly Font LabelFont = new Font("Tahoma", 12);
        private static readonly SolidBrushObject LightText = new SolidBrushObject(Color.White);
        private static readonly SolidBrushObject DarkText  = new SolidBrushObject(Color.Black);

        /// <summary>
        /// Built once, so file export and import use the same type-name rules.
        /// </summary>
        public static readonly SharpSerializerXmlSettings SerializerXmlSettings = GetSerializerXmlSettings();

        /// <summary>
        /// Adds a gauge picked in the preset dialog. The preset's binary layout is deserialized
        /// into a fresh control, a blank caption label is styled to match the gauge, and the gauge
        /// is placed in the layout. Cancelling the dialog adds nothing.
        /// </summary>
        private void groupAddLayoutClick(object sender, ItemClickEventArgs e)
        {
            GaugeControl gauge = new GaugeControl();
            PresetManagerForm pr = new PresetManagerForm(gauge);

            if (pr.ShowDialog(this) != DialogResult.OK)
                return;

            using (MemoryStream s = new MemoryStream(pr.TargetPreset.LayoutInfo))
            {
                new BinaryXtraSerializer().DeserializeObject(gauge, s, null);
                gauge.Invalidate();
            }

            // Starts with empty text; UpdateParameter fills it later.
            LabelComponent labelCustom = new LabelComponent(LabelComponentName) {Text = string.Empty};

            IGauge circularGauge = gauge.Gauges.FirstOrDefault();
            switch (circularGauge)
            {
                case CircularGauge circular:
                    CircularGauge circularGauge1 = circular;

                    // A scale named MainScale, when present, is dropped before the first remaining
                    // scale supplies the label's look.
                    ArcScaleComponent scale = circularGauge1.Scales.FirstOrDefault(x => x.Name == "MainScale");

                    if (scale != null)
                        circularGauge1.Scales.Remove(scale);

                    // The label copies the brush, font and spacing of the scale tick text, so it
                    // reads like the gauge numbers.
                    labelCustom.AppearanceText.TextBrush = circularGauge1.Scales[0].AppearanceTickmarkText.TextBrush;
                    labelCustom.AppearanceText.Font      = circularGauge1.Scales[0].AppearanceTickmarkText.Font;
                    labelCustom.AppearanceText.Spacing   = circularGauge1.Scales[0].AppearanceTickmarkText.Spacing;
                    break;
                case LinearGauge linear:
                    LinearGauge linearGauge = linear;

                    labelCustom.AppearanceText.TextBrush = linearGauge.Scales[0].AppearanceTickmarkText.TextBrush;
                    labelCustom.AppearanceText.Font = linearGauge.Scales[0].AppearanceTickmarkText.Font;
                    labelCustom.AppearanceText.Spacing = linearGauge.Scales[0].AppearanceTickmarkText.Spacing;
                    break;
                // Digital gauges have no scale to copy from. The label therefore takes the shared
                // font and a brush that contrasts with the panel colour.
                case DigitalGauge _:
                    labelCustom.AppearanceText.Font = LabelFont;
                    labelCustom.AppearanceText.TextBrush = this.GetLabelTextBrush();
                    break;
            }

            // The label is attached after AddGauge, to whatever gauge comes first regardless of
            // its type. If the preset had no gauges, nothing is attached.
            this.AddGauge(gauge);

            circularGauge?.AddGaugeElement(labelCustom);
        }

        /// <summary>
        /// Chooses white or black text for the panel BackColor. A transparent colour compares equal
        /// by ARGB and gives white. Otherwise a brightness under 0.5 gives white: navy at about
        /// 0.25 gives white, and light gray at about 0.83 gives black.
        /// </summary>
        private BrushObject GetLabelTextBrush()
        {
            if (this.BackColor.ToArgb() == Color.Transparent.ToArgb())
                return LightText;

            return this.BackColor.GetBrightness() < 0.5 ? LightText : DarkText;
        }

        /// <summary>
        /// Same rule as GetLabelTextBrush, but returns a Color for layout item captions; keep both
        /// in step.
        /// </summary>
        private Color GetLabelTextColor()
        {
            if (this.BackColor.ToArgb() == Color.Transparent.ToArgb())
                return Color.White;

            return this.BackColor.GetBrightness() < 0.5 ? Color.White : Color.Black;
        }

        /// <summary>
        /// Adds a state indicator chosen in the StateIndicators dialog, which is translated through
        /// the shell first. Its first indicator starts at state 2 until UpdateParameter sets state
        /// 1.
        /// </summary>
        private void groupStateClick(object sender, ItemClickEventArgs e)
        {
            StateIndicators ind = new StateIndicators();
            shell.TranslateForm(ind);

            if (ind.ShowDialog(this) != DialogResult.OK)
                return;

            GaugeControl gaugeControl = new GaugeControl();
            ind.SelectedItem.Indicators[0].StateIndex = 2;
            gaugeControl.Gauges.Add(ind.SelectedItem);

            this.AddGauge(gaugeControl);
        }

        /// <summary>
        /// Adds a text item with the Label caption and zero min and max sizes (no limits), then
        /// opens the customization form so it can be placed. BeginUpdate and EndUpdate make the
        /// layout redraw once.
        /// </summary>
        private void g_customLabel_Click(object sender, ItemClickEventArgs e)
        {
            layoutControl.BeginUpdate();
            LayoutControlItem m_ControlItem = layoutControl.AddItem(new SimpleLabelItem());
            Size newSize = new Size(0, 0);
            m_ControlItem.MaxSize = newSize;
            m_ControlItem.MinSize = newSize;
            m_ControlItem.Text = this.Label;
            m_ControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
            m_ControlItem.AppearanceItemCaption.Font = LabelFont;
            m_ControlItem.AppearanceItemCaption.ForeColor = this.GetLabelTextColor();
            m_ControlItem.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Center;
            layoutControl.ShowCustomizationForm();
            layoutControl.EndUpdate();
        }

        /// <summary>
        /// Works like the label handler, but adds an empty spacer that belongs to the root group.
        /// </summary>
        private void g_emptySpace_Click(object sender, ItemClickEventArgs e)
        {
            layoutControl.BeginUpdate();
            LayoutControlItem m_ControlItem = layoutControl.AddItem(new EmptySpaceItem(layoutControlGroup1));
            m_ControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
            Size newSize = new Size(0, 0);
            m_ControlItem.MaxSize = newSize;
            m_ControlItem.MinSize = newSize;
            layoutControl.ShowCustomizationForm();
            layoutControl.EndUpdate();
        }

        /// <summary>
        /// Common path for new gauges. Other items are deselected so only the new one stays
        /// selected, and a default GaugeTag (no parameter, maximum 100) is attached. A unique GUID
        /// name is given because saved settings record gauges by name.
        /// </summary>
        private void AddGauge(GaugeControlBase gauge)
        {
            foreach (BaseLayoutItem item in layoutControlGroup1.Items)
            {
                if (item is LayoutControlItem layoutControlItem)
                    layoutControlItem.Selected = false;
            }

            gauge.Tag = new GaugeTag()
            {
                SetMinMaxFromParameter = false,
                Parameter = string.Empty,
                MaxValue = 100
            };
            // A transparent background lets the panel colour or pattern show through.
            gauge.BorderStyle = BorderStyles.UltraFlat;
            gauge.Parent = this;
            gauge.Name = Guid.NewGuid().ToString();
            gauge.BackColor = Color.Transparent;

            layoutControl.BeginUpdate();
            LayoutControlItem m_ControlItem = layoutControl.AddItem(gauge.Name, gauge);
            m_ControlItem.TextVisible = false;
            m_ControlItem.Padding = new Padding(0);
            m_ControlItem.Selected = true;
            // Default constraints with zero sizes leave the item free to stretch; the stretch
            // submenu reads this state as its stretch option.
            m_ControlItem.SizeConstraintsType = SizeConstraintsType.Default;
            var resultSize = new Size(0, 0);
            m_ControlItem.MaxSize = resultSize;
            m_ControlItem.MinSize = resultSize;
            layoutControl.ShowCustomizationForm();
            layoutControl.EndUpdate();
        }

        /// <summary>
        /// Runs once at first load. It registers the custom customization form type, restores saved
        /// settings through the same handler as the Restore button, fills the pattern list and, on
        /// first run, creates a starter gauge.
        /// </summary>
        private void form_Load(object sender, EventArgs e)
        {
            layoutControl.RegisterUserCustomizationForm(typeof(CustomizationForm));

            // PerformClick raises barRestore's ItemClick, which runs
            // btnLoadIndependentModuleSettings_Click.
            barRestore.PerformClick();
            this.UpdatePatterns();

            IAutoGRAPHSettings[] settings = shell.GetMySettings(SettingsType.Dashboard,
                                                             ElementType.IndepModule, Guid.Empty,
                                                             InheritType.NoMySetting);

            // A missing settings array or a first entry that is not ModIndSettings skips the
            // starter gauge.
            if (settings?.Length >= 1 && settings[0] is ModIndSettings tempSettings)
            {
                // при первом запуске создаем начальный слой
                if (tempSettings.DashboardLayoutString == null)
                    this.CreateFirstGauge();
            }

            // Unsubscribing stops a later Load from restoring settings again.
            this.Load -= this.form_Load;
        }

        /// <summary>
        /// Builds the starter circular gauge: default elements, 7 major and 3 minor ticks, and a
        /// colour-scheme label at (125,160). Its tag is bound to Constants.BestParameter and falls
        /// back to MaxValue 120. Unlike AddGauge, it neither selects the item nor opens the
        /// customization form.
        /// </summary>
        private void CreateFirstGauge()
        {
            GaugeControl gaugeControl = new GaugeControl();
            CircularGauge circularGaugeFirst = gaugeControl.AddCircularGauge();

            circularGaugeFirst.AddDefaultElements();

            ArcScaleComponent arcScaleComponent = circularGaugeFirst.Scales[0];
            arcScaleComponent.MajorTickCount = 7;
            arcScaleComponent.MinorTickCount = 3;

            LabelComponent labelCustom = new LabelComponent(LabelComponentName)
            {
                UseColorScheme = true,
                Text = string.Empty,
                Position = new PointF2D(125, 160)
            };

            circularGaugeFirst.Labels.Add(labelCustom);

            gaugeControl.Tag = new GaugeTag()
            {
                SetMinMaxFromParameter = true, 
                Parameter = Constants.BestParameter,
                MaxValue = 120
            };

            gaugeControl.BorderStyle = BorderStyles.UltraFlat;
            gaugeControl.Parent = this;
            gaugeControl.Name = Guid.NewGuid().ToString();
            gaugeControl.BackColor = Color.Transparent;

            layoutControl.BeginUpdate();
            LayoutControlItem m_ControlItem = layoutControl.AddItem(gaugeControl.Name, gaugeControl);
            m_ControlItem.TextVisible = false;
            m_ControlItem.Padding = new Padding(0);
            m_ControlItem.SizeConstraintsType = SizeConstraintsType.Default;
            var resultSize = new Size(0, 0);
            m_ControlItem.MaxSize = resultSize;
            m_ControlItem.MinSize = resultSize;
            layoutControl.EndUpdate();
        }

        /// <summary>
        /// Apply button: writes the current dashboard into the first ModIndSettings the shell
        /// returns and stores the array back. Missing settings, or settings of another type, leave
        /// storage unchanged.
        /// </summary>
        private void btnSaveIndependentModuleSettings_Click(object sender, ItemClickEventArgs e)
        {
            IAutoGRAPHSettings[] settings = shell.GetMySettings(SettingsType.Dashboard,
                                                             ElementType.IndepModule, //For simple module 
                                                             Guid.Empty,
                                                             InheritType.NoMySetting);

            if (settings == null || settings.Length < 1)
                return;

            if (!(settings[0] is ModIndSettings tempSettings))
                return;

            this.SaveSettings(tempSettings);
            // Save type without MySetting
            shell.SetMySettings(settings, SettingsType.Dashboard, ElementType.IndepModule, Guid.Empty);
        }

        /// <summary>
        /// Restore button: reloads the dashboard from the stored ModIndSettings and does nothing if
        /// none exists.
        /// </summary>
        private void btnLoadIndependentModuleSettings_Click(object sender, ItemClickEventArgs e)
        {
            IAutoGRAPHSettings[] settings = shell.GetMySettings(SettingsType.Dashboard,
                                                             ElementType.IndepModule, //For simple module 
                                                             Guid.Empty,
                                                             InheritType.NoMySetting);

            if (settings == null || settings.Length < 1)
                return;

            if (!(settings[0] is ModIndSettings tempSettings))
                return;

            this.LoadSettings(tempSettings);
        }

        /// <summary>
        /// Maps a pattern index to its resource image. -1, or any index outside 0–2, gives null,
        /// which removes the background image.
        /// </summary>
        private static Bitmap GetImagePattern(int index)
        {
            switch (index)
            {
                case 0:
                    return Properties.Resources.pattern1;
                case 1:
                    return Properties.Resources.pattern2;
                case 2:
                    return Properties.Resources.pattern3;
                default:
                    return null;
            }
        }

        // restore with imported parameters
        private void LoadSettings(ModIndSettings tempSettings)
        {
            // The customization form is hidden while the layout is rebuilt, and shown again at the
            // end if it was open.
            bool isCustomizationFormVisible = layoutControl.CustomizationForm != null &&
                                              layoutControl.CustomizationForm.Visible;
            if (isCustomizationFormVisible)
                layoutControl.HideCustomizationForm();

            // BackColor is set before ItemIndex because setting it raises BackColorChanged, whose
            // handler clears the pattern index. The saved index is applied afterwards so it
            // survives; a saved pattern 1 on a transparent colour ends with ItemIndex 1.
            this.BackColor = Color.FromArgb(tempSettings.BackColor);
            barBackColor.EditValue = this.BackColor;
            barListItem.ItemIndex   = tempSettings.PatternIndex;
            this.BackgroundImage    = GetImagePattern(tempSettings.PatternIndex);

            // All items, hidden items and hosted controls are removed, so restored gauges do not
            // sit beside old ones.
            layoutControl.HiddenItems.Clear();
            layoutControl.Clear(true, true);
            layoutControl.Controls.Clear();
            layoutControlGroup1.Clear();
            
            // An exception on any gauge ends this loop and is discarded. Gauges restored before it
            // stay, and the rest are not added.
            try
            {
                if (tempSettings.GaugeSettingsList != null)
                {
                    foreach (GaugeSettings gaugeSetting in tempSettings.GaugeSettingsList)
                    {
                        GaugeControl gauge = new GaugeControl();
                        // LayoutString holds Base64 of gzip data. The decompressed bytes are
                        // copied into a seekable MemoryStream in 4096-byte blocks until Read
                        // returns 0, then rewound to position 0 before the gauge reads them.
                        using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(gaugeSetting.LayoutString)))
                        using (var gzip = new GZipStream(ms, CompressionMode.Decompress))
                        {
                            int count;
                            byte[] data = new byte[4096];
                            using (MemoryStream dz = new MemoryStream())
                            {
                                do
                                {
                                    count = gzip.Read(data, 0, data.Length);
                                    dz.Write(data, 0, count);
                                }
                                while (count > 0);
                                dz.Position = 0;
                                gauge.RestoreLayoutFromStream(dz);
                            }
                        }

                        // StyleString goes through the same Base64, gzip and buffer steps and
                        // restores the gauge style.
                        using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(gaugeSetting.StyleString)))
                        using (var gzip = new GZipStream(ms, CompressionMode.Decompress))
                        {
                            int count;
                            byte[] data = new byte[4096];
                            using (MemoryStream style = new MemoryStream())
                            {
                                do
                                {
                                    count = gzip.Read(data, 0, data.Length);
                                    style.Write(data, 0, count);
                                }
                                while (count > 0);
                                style.Position = 0;
                                gauge.RestoreStyleFromStream(style);
                            }
                        }

                        // Name and Tag come from the saved entry, so parameter binding and range
                        // settings return with the gauge.
                        gauge.Tag = gaugeSetting.Tag;
                        gauge.Name = gaugeSetting.Name;

                        gauge.BorderStyle = BorderStyles.UltraFlat;
                        gauge.Parent = this;
                        gauge.BackColor = Color.Transparent;

                        // Items are added with unlimited sizes; the saved arrangement applied
                        // below then positions them.
                        LayoutControlItem m_ControlItem = layoutControl.AddItem(gauge.Name, gauge);
                        m_ControlItem.TextVisible = false;
                        m_ControlItem.Padding = new Padding(0);
                        m_ControlItem.SizeConstraintsType = SizeConstraintsType.Default;
                        m_ControlItem.MinSize = m_ControlItem.MaxSize = new Size(0, 0);
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }

            this.SuspendLayout();
            try
            {
                // The whole arrangement is restored only after all gauges exist. The gzip stream
                // is read directly here, and failures are discarded, which leaves the gauges in
                // the order they were added.
                if (tempSettings.DashboardLayoutString != null)
                {
                    using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(tempSettings.DashboardLayoutString)))
                    using (GZipStream gzip = new GZipStream(ms, CompressionMode.Decompress))
                        layoutControl.RestoreLayoutFromStream(gzip);
                }
            }
            catch (Exception)
            {
                // ignored
            }

            this.ResumeLayout();

            if (isCustomizationFormVisible)
                layoutControl.ShowCustomizationForm();
        }

        // save all parameters in a string
        private void SaveSettings(ModIndSettings tempSettings)
        {
            // The colour is stored as a 32-bit ARGB value, which LoadSettings turns back with
            // Color.FromArgb.
            tempSettings.BackColor    = this.BackColor.ToArgb();
            tempSettings.PatternIndex = barListItem.ItemIndex;

            List<GaugeSettings> gaugeSettingsList = new List<GaugeSettings>();
            try
            {
                // Only layout items that host a GaugeControl get a per-gauge entry. Labels and
                // spacers live only in the overall layout string.
                foreach (BaseLayoutItem item in layoutControlGroup1.Items)
                {
                    if (!(item is LayoutControlItem layoutControlItem))
                        continue;
                    if (!(layoutControlItem.Control is GaugeControl gauge))
                        continue;
                    {
                        GaugeSettings gaugeSettings = new GaugeSettings();
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // The GZipStream is disposed before ms.ToArray so its final compressed
                            // block is flushed. ToArray still works after that disposal closes the
                            // MemoryStream.
                            using (GZipStream gzip = new GZipStream(ms, CompressionMode.Compress))
                                gauge.SaveLayoutToStream(gzip);
                            gaugeSettings.LayoutString = Convert.ToBase64String(ms.ToArray());
                        }

                        using (MemoryStream ms = new MemoryStream())
                        {
                            using (GZipStream gzip = new GZipStream(ms, CompressionMode.Compress))
                                gauge.SaveStyleToStream(gzip);
                            gaugeSettings.StyleString = Convert.ToBase64String(ms.ToArray());
                        }

                        gaugeSettings.Name = (gauge).Name;
                        // A tag of any other type is stored as null.
                        gaugeSettings.Tag = gauge.Tag as GaugeTag;


                        gaugeSettingsList.Add(gaugeSettings);
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }

            // Assigned even after a failure, so the array holds the gauges serialized before any
            // exception.
            tempSettings.GaugeSettingsList = gaugeSettingsList.ToArray();
            
            this.SuspendLayout();
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // The layout string uses the same gzip-then-Base64 form that LoadSettings
                    // decodes.
                    using (GZipStream gzip = new GZipStream(ms, CompressionMode.Compress))
                        layoutControl.SaveLayoutToStream(gzip);
                    tempSettings.DashboardLayoutString = Convert.ToBase64String(ms.ToArray());
                }
            }
            catch (Exception)
            {
                // ignored
            }

            this.ResumeLayout();

        }

        /// <summary>
        /// Setting BackColor also raises BackColorChanged, which clears the pattern selection and
        /// recolours the labels.
        /// </summary>
        private void colorPickEdit_ColorChanged(object sender, EventArgs e)
        {
            var edit = sender as ColorPickEdit;

            if (edit != null)
                this.BackColor = edit.Color;
        }

        /// <summary>
        /// Keeps the toolbar check item in step with the form. It hands the custom form the shell
        /// and the callback the form uses to refresh gauge values.
        /// </summary>
        private void layoutControl_ShowCustomization(object sender, EventArgs e)
        {
            barShowCustomization.Checked = true;

            var layout = sender as LayoutControl;

            if (layout == null)
                return;

            var form = layout.CustomizationForm as CustomizationForm;

            if (form == null)
                return;

            shell.TranslateForm(form);

            form.ShellProvider = shell;
            form.UpdateParameter = this.UpdateParameter;
            form.HideLayout();
        }

        /// <summary>
        /// Gets current parameter values from the viewer and passes them to every gauge, or only to
        /// gaugeParameter when one is given. Table data is used when a table selection exists and
        /// either source info came back or no dataset is selected; otherwise the newest online
        /// record of the dataset is used.
        /// </summary>
        internal void UpdateParameter(GaugeControl gaugeParameter = null)
        {
            Guid dataSetGuid = shell.Viewer.GetCurrentDSGroupOrDevice(out SourceInfo sourceInfo);
            Guid tableGuid   = shell.Viewer.GetCurrentTSGroupOrDevice();

            SortedDictionary<string, object> sortedStatuses = null;
            SortedDictionary<string, DevSwitchPrmStatusInfo> sortedParameterStatus = null;

            if (tableGuid != Guid.Empty && (sourceInfo != null || dataSetGuid == Guid.Empty)) 
            {
                sortedStatuses = shell.Viewer.GetParams(true, null);
                sortedParameterStatus = shell.Viewer.GetStatuses(true, null);
            }
            else
            {
                OnlineInfo onlineInfo = null;

                // Records are sorted by LastUDT ascending, so LastOrDefault takes the newest.
                // Among equal times it takes the lowest sourceType, highest binFormatType and
                // lowest dataBaseGuid, because descending keys put their smallest values last.
                OnlineInfo[] onlineInfos = shell.Viewer.GetOnlineInfoArray(dataSetGuid);
                if (onlineInfos != null)
                    onlineInfo = onlineInfos.OrderBy(i => i.finalFields.LastUDT)
                                            .ThenByDescending(i => i.sourceType)
                                            .ThenBy(i => i.binFormatType)
                                            .ThenByDescending(i => i.dataBaseGuid).LastOrDefault();
                // Without online data, both dictionaries stay null and are still passed to the
                // gauges.
                if (onlineInfo != null)
                {
                    sortedStatuses = onlineInfo.finalParams;
                    sortedParameterStatus = onlineInfo.finalStatuses;
                }
            }

            if (gaugeParameter == null)
                this.UpdateAllParameters(sortedStatuses, sortedParameterStatus);
            else
                this.UpdateGaugeParameter(sortedStatuses, sortedParameterStatus, gaugeParameter);
        }

        /// <summary>
        /// Walks the root group's items; only items that host a GaugeControl are updated.
        /// </summary>
        private void UpdateAllParameters(IDictionary<string, object> sortedStatuses,
                                         IDictionary<string, DevSwitchPrmStatusInfo> sortedParameterStatus)
        {
            foreach (BaseLayoutItem item in layoutControlGroup1.Items)
            {
                var gauge = ((item as LayoutControlItem)?.Control as GaugeControl);

                if (gauge != null)
                    this.UpdateGaugeParameter(sortedStatuses, sortedParameterStatus, gauge);
            }
        }

        // shows the gauge's parameter at its current value (the value is keyed by "name addValueType")
        private void UpdateGaugeParameter(IDictionary<string, object> sortedStatuses,
                                          IDictionary<string, DevSwitchPrmStatusInfo> sortedParameterStatus,
                                          GaugeControl gauge)
        {
            (gauge.Tag as GaugeTag)?.ShowValue(gauge, sortedStatuses, devParametersDictionary);
        }

        /// <summary>
        /// Rebuilds the parameter lookup from the viewer, using the same table or device choice as
        /// the value update, then refreshes scale limits and labels. Dictionary.Add throws if two
        /// parameters share a name.
        /// </summary>
        internal void UpdateParametersDictionary()
        {
            devParametersDictionary.Clear();

            Guid dataSetGuid = shell.Viewer.GetCurrentDSGroupOrDevice(out SourceInfo sourceInfo);
            Guid tableGuid   = shell.Viewer.GetCurrentTSGroupOrDevice();

            DevPrmsGroupInfo[] devPrmsGroups;
            if (tableGuid != Guid.Empty && (sourceInfo != null || dataSetGuid == Guid.Empty))
                devPrmsGroups = shell.Viewer.GetDevPrmsGroupInfoArray(DevPrmsType.TableStandart, ImagesSize.Tiny);
            else
                devPrmsGroups = shell.Viewer.GetDevPrmsGroupInfoArray(dataSetGuid, DevPrmsType.DeviceStandart, ImagesSize.Tiny);
            if (devPrmsGroups != null)
                foreach (var devPrmsGroupInfo in devPrmsGroups)
                {
                    // Entries that are themselves a DevPrmInfo are added directly; group entries
                    // contribute each parameter in devPrmInfoArray.
                    if (devPrmsGroupInfo is DevPrmInfo prm)
                        devParametersDictionary.Add(prm.name, prm);
                    else
                        foreach (DevPrmInfo combinedPrm in
                            devPrmsGroupInfo.devPrmInfoArray)
                            devParametersDictionary.Add(combinedPrm.name, combinedPrm);
                }
            
            // This call resolves to the private parameterless overload, because C# prefers a
            // candidate that needs no default arguments over UpdateParameter(GaugeControl = null).
            this.UpdateParameter();
        }

        /// <summary>
        /// Resets each gauge's display from its GaugeTag and devParametersDictionary. Scale limits
        /// are divided by 10^Devider, three colour ranges are set to equal thirds, the value is set
        /// to the minimum, and the label gets factor, unit and tag text.
        /// </summary>
        private void UpdateParameter()
        {
            foreach (BaseLayoutItem item in layoutControlGroup1.Items)
            {
                GaugeControl gauge = ((item as LayoutControlItem)?.Control as GaugeControl);
                GaugeTag gaugeTag      = gauge?.Tag as GaugeTag;

                if (gaugeTag == null)
                    continue;

                // Only the first gauge in each control is configured.
                var mainGauge = gauge.Gauges[0];
                LabelComponent labelComponent = null;
                DevPrmInfo     parameterInfo  = null;

                switch (mainGauge)
                {
                    case CircularGauge circularGaugeFirst:
                        ArcScaleComponent arc = circularGaugeFirst.Scales[0];

                        // Devider 2 gives 100, so parameter limits 0 and 12000 become a scale from
                        // 0 to 120.
                        float divider = (float) Math.Pow(10, gaugeTag.Devider);

                        if (this.devParametersDictionary.ContainsKey(gaugeTag.Parameter))
                        {
                            parameterInfo = this.devParametersDictionary[gaugeTag.Parameter];
                            if (gaugeTag.SetMinMaxFromParameter)
                            {
                                // Parameter limits are used only when SetMinMaxFromParameter is on
                                // and at least one of min or max is non-zero. Otherwise the tag's
                                // MinValue and MaxValue apply, as they do when the parameter name
                                // is unknown.
                                if (!parameterInfo.min.Equals(0) || !parameterInfo.max.Equals(0))
                                {
                                    arc.MinValue = (float) parameterInfo.min / divider;
                                    arc.MaxValue = (float) parameterInfo.max / divider;
                                }
                                else
                                {
                                    arc.MinValue = (float) gaugeTag.MinValue / divider;
                                    arc.MaxValue = (float) gaugeTag.MaxValue / divider;
                                }
                            }
                            else
                            {
                                arc.MinValue = (float) gaugeTag.MinValue / divider;
                                arc.MaxValue = (float) gaugeTag.MaxValue / divider;
                            }
                        }
                        else
                        {
                            arc.MinValue = (float) gaugeTag.MinValue / divider;
                            arc.MaxValue = (float) gaugeTag.MaxValue / divider;
                        }

                        ChangeRangeValue(arc.Ranges, arc.MinValue, arc.MaxValue);

                        // The value sits at the minimum until live data arrives.
                        arc.Value = arc.MinValue;

                        // Text is written to the first label, which is the one added when the
                        // gauge was created.
                        if (circularGaugeFirst.Labels.Any())
                            labelComponent =
                                circularGaugeFirst.Labels.FirstOrDefault();
                        break;
                    case DigitalGauge digitalGauge:
                        digitalGauge.Text = Constants.Digital;
                        break;
                    // Linear gauges follow the same limit rules as circular ones.
                    case LinearGauge linearGauge:
                        LinearScaleComponent linearScale = linearGauge.Scales[0];

                        float divider1 = (float) Math.Pow(10, gaugeTag.Devider);

                        if (this.devParametersDictionary.ContainsKey(gaugeTag.Parameter))
                        {
                            parameterInfo = this.devParametersDictionary[gaugeTag.Parameter];
                            if (gaugeTag.SetMinMaxFromParameter)
                            {
                                if (!parameterInfo.min.Equals(0) || !parameterInfo.max.Equals(0))
                                {
                                    linearScale.MinValue = (float) parameterInfo.min / divider1;
                                    linearScale.MaxValue = (float) parameterInfo.max / divider1;
                                }
                                else
                                {
                                    linearScale.MinValue = (float) gaugeTag.MinValue / divider1;
                                    linearScale.MaxValue = (float) gaugeTag.MaxValue / divider1;
                                }
                            }
                            else
                            {
                                linearScale.MinValue = (float) gaugeTag.MinValue / divider1;
                                linearScale.MaxValue = (float) gaugeTag.MaxValue / divider1;
                            }
                        }
                        else
                        {
                            linearScale.MinValue = (float) gaugeTag.MinValue / divider1;
                            linearScale.MaxValue = (float) gaugeTag.MaxValue / divider1;
                        }

                        ChangeRangeValue(linearScale.Ranges, linearScale.MinValue, linearScale.MaxValue);

                        linearScale.Value = linearScale.MinValue;

                        if (linearGauge.Labels.Any())
                            labelComponent =
                                linearGauge.Labels.FirstOrDefault();
                        break;
                    case StateIndicatorGauge stateIndicatorGauge:
                        // State indicators are set to state 1; no limits or label apply to them.
                        stateIndicatorGauge.Indicators[0].StateIndex = 1;
                        break;
                }

                // With Devider 2 and unit V, the text is MultiplicationDevider plus 100, then
                // GainSeparator, then V, a new line, then the tag text. With Devider 0 and no
                // unit, only the tag text remains.
                if (labelComponent != null)
                {
                    string labelText = null;

                    if (gaugeTag.Devider > 0)
                        labelText = Constants.MultiplicationDevider + multiplyers[gaugeTag.Devider];

                    if (!string.IsNullOrWhiteSpace(parameterInfo?.unit))
                    {
                        if (!string.IsNullOrWhiteSpace(labelText))
                            labelText += Constants.GainSeparator;
                        labelText += parameterInfo.unit;
                    }

                    if (!string.IsNullOrWhiteSpace(labelText))
                        labelText += Environment.NewLine;

                    labelComponent.Text = labelText + gaugeTag.Text;
                }
            }
        }

        /// <summary>
        /// Splits the first three ranges into equal thirds of min to max; with fewer than three
        /// ranges nothing changes. Min 0 and max 120 give 0–40, 40–80 and 80–120. Ranges after the
        /// third keep their values.
        /// </summary>
        private static void ChangeRangeValue(BaseReadOnlyList<IRange> ranges, float min, float max)
        {
            if (ranges.Count() < 3)
                return;

            var value = (max - min) / 3;

            ranges[0].StartValue = min;
            ranges[0].EndValue = ranges[1].StartValue = value + min;

            ranges[1].EndValue = ranges[2].StartValue = (value * 2) + min;
            ranges[2].EndValue = max;
        }

        /// <summary>
        /// Leaves assembly version, culture and public key token out of type names, so exported
        /// files name types without build-specific details.
        /// </summary>
        public static SharpSerializerXmlSettings GetSerializerXmlSettings()
        {
            SharpSerializerXmlSettings result = new SharpSerializerXmlSettings
                                                {
                                                    IncludeAssemblyVersionInTypeName = false, 
                                                    IncludeCultureInTypeName = false, 
                                                    IncludePublicKeyTokenInTypeName = false
                                                };
            return result;
        }

        /// <summary>
        /// Fills the pattern list with three entries numbered 1 to 3; the count matches the three
        /// cases in GetImagePattern.
        /// </summary>
        private void UpdatePatterns()
        {
            barListItem.Strings.Clear();
            for (int i = 0; i < 3; i++) 
                barListItem.Strings.Add(string.Format(Constants.PatternFormat, Pattern, (i+1)));
        }

        /// <summary>
        /// Handles BackColorChanged. Any colour change drops the pattern selection and recolours
        /// text to contrast with the new colour. It therefore also runs when LoadSettings or a
        /// pattern choice sets BackColor.
        /// </summary>
        private void barStyleClick(object sender, EventArgs e)
        {
            // убираем фон
            barListItem.ItemIndex = -1;

            BrushObject brushObject = this.GetLabelTextBrush();

            foreach (BaseLayoutItem item in layoutControlGroup1.Items)
            {
                var layoutItem = item as LayoutControlItem;

                if (layoutItem == null)
                    continue;

                switch (layoutItem)
                {
                    // SimpleLabelItem is matched first because it is also a LayoutControlItem and
                    // would otherwise fall into the next case.
                    case SimpleLabelItem _:
                        layoutItem.AppearanceItemCaption.ForeColor = this.GetLabelTextColor();
                        break;
                    case LayoutControlItem _:
                        // Only the first label of a digital gauge is restyled; circular and linear
                        // labels keep the scale look copied when they were added. The continue
                        // statements move on to the next layout item.
                        if (layoutItem.Control is GaugeControl controlGauge)
                        {
                            if (!(controlGauge.Gauges.FirstOrDefault(x => x is DigitalGauge) is DigitalGauge digitalGauge))
                                continue;

                            if (!(digitalGauge.Labels.FirstOrDefault() is LabelComponent label))
                                continue;

                            label.AppearanceText.Font = LabelFont;
                            label.AppearanceText.TextBrush = brushObject;
                        }

                        break;
                }

            }
        }

        /// <summary>
        /// Picking a pattern shows its image and makes the colour transparent. That colour change
        /// clears ItemIndex through barStyleClick, so the index is set again last.
        /// </summary>
        private void barListItem_SelectedChange(object sender, ListItemClickEventArgs e)
        {
            if (e.Index == -1)
                return;

            this.BackgroundImage = GetImagePattern(e.Index);
            barBackColor.EditValue = this.BackColor = Color.Transparent;
            barListItem.ItemIndex = e.Index;
        }

        private void barMainLayout_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (sender is BarCheckItem checkItem)
                barToolbar.Visible = checkItem.Checked;
        }

        /// <summary>
        /// Captures the current dashboard into a new ModIndSettings before the dialog opens, and
        /// writes it as XML only if the user confirms.
        /// </summary>
        private void btnSaveIndependentModuleSettingsToFile_Click(object sender, ItemClickEventArgs e)
        {
            ModIndSettings tempSettings = new ModIndSettings();

            this.SaveSettings(tempSettings);

            saveFileDialog.FileName   = Constants.IndependentDashboardExportFileName;
            saveFileDialog.DefaultExt = Constants.IndependentDashboardExportDefaultExt;
            saveFileDialog.Filter     = Constants.IndependentDashboardExportFilter;

            if(saveFileDialog.ShowDialog(this) != DialogResult.OK)
                return;

            SharpSerializer sharpSerializer = new SharpSerializer(SerializerXmlSettings);

            sharpSerializer.Serialize(tempSettings, saveFileDialog.FileName);
        }

        /// <summary>
        /// Imports from a file and rebuilds the dashboard, then refreshes scales and labels from
        /// the known parameters. Clicking Apply then stores the imported dashboard through the
        /// shell as well.
        /// </summary>
        private void btnLoadIndependentModuleSettingsFromFile_Click(object sender, ItemClickEventArgs e)
        {
            openFileDialog.FileName   = null;
            openFileDialog.DefaultExt = Constants.IndependentDashboardExportDefaultExt;
            openFileDialog.Filter     = Constants.IndependentDashboardExportFilter;

            if(openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            SharpSerializer sharpSerializer = new SharpSerializer(SerializerXmlSettings);

            ModIndSettings tempSettings = sharpSerializer.Deserialize(openFileDialog.FileName) as ModIndSettings;
            
            this.LoadSettings(tempSettings);

            this.UpdateParameter();

            // для кнопки Apply
            barApply.PerformClick();
            
        }

        /// <summary>
        /// Unchecking barMainLayout raises its CheckedChanged, which sets Visible to false again.
        /// </summary>
        private void barCloseToolbar_ItemClick(object sender, ItemClickEventArgs e)
        {
            barToolbar.Visible = false;
            barMainLayout.Checked = false;
        }

        private void barRemoveSelectedLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            layoutControl.HideSelectedItems();
        }

        /// <summary>
        /// Runs before the context menu opens. The remove, clear and stretch entries show only
        /// while the customization form is open. Remove and the stretch submenu are enabled only
        /// when something is selected. Links[0] relies on the designer linking each item into
        /// popupMenu.
        /// </summary>
        private void popupMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            BarItemLink removeLink  = barRemoveSelectedLayout.Links[0];
            BarItemLink clearLink   = barClearLayout.Links[0];
            BarItemLink stretchLink = barSubItem1.Links[0];

            bool isCustomizationFormVisible = layoutControl.CustomizationForm != null &&
                                              layoutControl.CustomizationForm.Visible;

            stretchLink.Visible = clearLink.Visible = removeLink.Visible = isCustomizationFormVisible;

            barRemoveSelectedLayout.Enabled = barSubItem1.Enabled = layoutControlGroup1.SelectedItems.Any();
        }

        /// <summary>
        /// Hiding the toolbar closes the customization form, as does any sender that is not a Bar.
        /// </summary>
        private void barToolbar_VisibleChanged(object sender, EventArgs e)
        {
            if (!(sender is Bar bar) || !bar.Visible)
                layoutControl.HideCustomizationForm();
        }

        /// <summary>
        /// Removes all items from the layout and its root group; storage changes only when Apply is
        /// used.
        /// </summary>
        private void barClearLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            layoutControl.Clear();
            layoutControlGroup1.Clear();
        }

        /// <summary>
        /// Wired to CheckedChanged. Checked opens the customization form; unchecked, or any other
        /// sender, closes it.
        /// </summary>
        private void barShowCustomization_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (sender is BarCheckItem checkItem)
                if (checkItem.Checked)
                {
                    layoutControl.ShowCustomizationForm();
                    return;
                }
            
            layoutControl.HideCustomizationForm();

        }

        /// <summary>
        /// Raised by HideCustomization, so closing the form in any way unchecks the toolbar entry.
        /// </summary>
        private void CustomizationForm_FormClosed(object sender, EventArgs e)
        {
            barShowCustomization.Checked = false;
        }

        /// <summary>
        /// After an item is removed, hidden items are dropped and the custom form's view is
        /// refreshed.
        /// </summary>
        private void layoutControl_ItemRemoved(object sender, EventArgs e)
        {
            if(layoutControl.HiddenItems == null)
                return;

            layoutControl.HiddenItems.Clear();
            if(layoutControl.CustomizationForm is CustomizationForm customizationForm)
                customizationForm.HideLayout();
        }

        /// <summary>
        /// A click that leaves the entry unchecked re-checks it and stops, so the four options act
        /// like radio choices. Otherwise every selected item gets Default constraints with zero
        /// sizes (free in both directions), and the other three entries are unchecked.
        /// </summary>
        private void barSelectedElementsStretch_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!(e.Item is BarCheckItem checkItem))
                return;

            if (!checkItem.Checked)
            {
                checkItem.Checked = true;
                return;
            }

            foreach (var selectedItem in layoutControlGroup1.SelectedItems)
                if (selectedItem is LayoutControlItem layoutControlItem)
                {
                    layoutControlItem.SizeConstraintsType = SizeConstraintsType.Default;
                    layoutControlItem.MaxSize = layoutControlItem.MinSize = new Size(0, 0);
                }

            barSelectedElementsNoStretch.Checked = barSelectedElementsWidthStretch.Checked =
                barSelectedElementsHeightStretch.Checked = false;
        }

        /// <summary>
        /// Fixes selected items at their current size by setting min and max to it; an item of 200
        /// by 150 stays 200 by 150.
        /// </summary>
        private void barSelectedElementsNoStretch_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!(e.Item is BarCheckItem checkItem))
                return;

            if (!checkItem.Checked)
            {
                checkItem.Checked = true;
                return;
            }

            foreach (var selectedItem in layoutControlGroup1.SelectedItems)
                if (selectedItem is LayoutControlItem layoutControlItem)
                {
                    layoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
                    layoutControlItem.MaxSize = layoutControlItem.MinSize = layoutControlItem.Size;
                }

            barSelectedElementsStretch.Checked = barSelectedElementsWidthStretch.Checked =
                barSelectedElementsHeightStretch.Checked = false;
        }

        /// <summary>
        /// Fixes width only: min and max become (width, 0), where 0 leaves height free. A width of
        /// 200 gives 200 by 0.
        /// </summary>
        private void barSelectedElementsWidthStretch_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!(e.Item is BarCheckItem checkItem))
                return;

            if (!checkItem.Checked)
            {
                checkItem.Checked = true;
                return;
            }

            foreach (var selectedItem in layoutControlGroup1.SelectedItems)
                if (selectedItem is LayoutControlItem layoutControlItem)
                {
                    layoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
                    layoutControlItem.MaxSize = layoutControlItem.MinSize =
                        new Size(layoutControlItem.Width, 0);
                }

            barSelectedElementsStretch.Checked = barSelectedElementsNoStretch.Checked =
                barSelectedElementsHeightStretch.Checked = false;
        }

        /// <summary>
        /// Fixes height only: min and max become (0, height), leaving width free.
        /// </summary>
        private void barSelectedElementsHeightStretch_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!(e.Item is BarCheckItem checkItem))
                return;

            if (!checkItem.Checked)
            {
                checkItem.Checked = true;
                return;
            }

            foreach (var selectedItem in layoutControlGroup1.SelectedItems)
                if (selectedItem is LayoutControlItem layoutControlItem)
                {
                    layoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
                    layoutControlItem.MaxSize = layoutControlItem.MinSize =
                        new Size(0, layoutControlItem.Height);
                }

            barSelectedElementsStretch.Checked = barSelectedElementsNoStretch.Checked =
                barSelectedElementsWidthStretch.Checked = false;
        }

        /// <summary>
        /// When the stretch submenu opens, marks the option that matches the selected items.
        /// Default means stretch (0). Custom with both max sides non-zero means fixed size (1),
        /// width only means 2, and height only means 3. A mixed selection, such as one Default item
        /// and one 200 by 0 item giving {0, 2}, leaves nothing checked.
        /// </summary>
        private void popupMenu_Popup(object sender, EventArgs e)
        {
            List<int> conformityValues = new List<int>();
            // нет галочек
            this.barSelectedElementsHeightStretch.Checked   = this.barSelectedElementsWidthStretch.Checked =
                this.barSelectedElementsNoStretch.Checked = this.barSelectedElementsStretch.Checked = false;

            foreach (var selectedItem in layoutControlGroup1.SelectedItems)
            {
                if(!(selectedItem is LayoutControlItem layoutControlItem))
                    continue;

                switch (layoutControlItem.SizeConstraintsType)
                {
                    case SizeConstraintsType.Default:
                        this.barSelectedElementsStretch.Checked = true;
                        conformityValues.Add(0);
                        break;
                    case SizeConstraintsType.Custom:
                    {
                        if (layoutControlItem.MaxSize.Width != 0 && layoutControlItem.MaxSize.Height != 0)
                        {
                            this.barSelectedElementsNoStretch.Checked = true;
                            conformityValues.Add(1);
                        }
                        else if (layoutControlItem.MaxSize.Width != 0 && layoutControlItem.MaxSize.Height == 0)
                        {
                            this.barSelectedElementsWidthStretch.Checked = true;
                            conformityValues.Add(2);
                        }
                        else if (layoutControlItem.MaxSize.Width == 0 && layoutControlItem.MaxSize.Height != 0)
                        {
                            this.barSelectedElementsHeightStretch.Checked = true;
                            conformityValues.Add(3);
                        }
                        break;
                    }
                }
            }

            if (conformityValues.Distinct().Count() > 1)
                this.barSelectedElementsHeightStretch.Checked = this.barSelectedElementsWidthStretch.Checked =
                    this.barSelectedElementsNoStretch.Checked = this.barSelectedElementsStretch.Checked = false;
        }

        /// <summary>
        /// On a left or right click without Ctrl, selects the first layout item whose Location and
        /// Size rectangle contains e.Location. A right click on an already selected item keeps the
        /// current selection, so the context menu acts on every selected item.
        /// </summary>
        private void dashboardControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Проверка нажатых из клавиш.
            if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right)
                return;
            //Проверка выбранной клавиши.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                return;

            foreach (var item in layoutControlGroup1.Items)
            {
                if (!(item is LayoutControlItem layoutControlItem))
                    continue;

                var rect = new Rectangle(layoutControlItem.Location, layoutControlItem.Size);
                if (!rect.Contains(e.Location))
                    continue;

                if (e.Button == MouseButtons.Right)
                {
                    if (layoutControlItem.Selected)
                        return;
                }
                this.SelectItem(layoutControlItem);
                
                break;
            }
        }

        // сбрасывает все выделенные элементы в выбранные
        private void SelectItem(BaseLayoutItem item)
        {
            // подчистка текущих селектов
            foreach (var selectedItem in layoutControlGroup1.Items)
            {
                // Clears every item's selection first, so exactly one item is selected afterwards.
                if (!(selectedItem is LayoutControlItem layoutControlItem))
                    continue;

                layoutControlItem.Selected = false;
            }

            // выбранный оставьте
            item.Selected = true;
        }

        /// <summary>
        /// With Ctrl held and KeyValue 65, selects every layout item in the root group.
        /// </summary>
        private void dashboardControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control || e.KeyValue != 65)
                return;
            foreach (var item in layoutControlGroup1.Items)
                if (item is LayoutControlItem layoutControlItem)
                    layoutControlItem.Selected = true;
        }

        /// <summary>
        /// While the customization form is closed, a newly selected item is deselected at once, so
        /// selection exists only during customization. With the form open, the form receives the
        /// last selected LayoutControlItem, or the sender when nothing is selected.
        /// </summary>
        private void layoutControl_ItemSelectionChanged(object sender, EventArgs e)
        {
            var selectedItem = sender as LayoutControlItem;

            // если форма настройки закрыта это не имеет значения
            if (layoutControl.CustomizationForm == null || !layoutControl.CustomizationForm.Visible)
            {
                if (selectedItem != null && selectedItem.Selected) 
                    selectedItem.Selected = false;
                return;
            }

            if (!(layoutControl.CustomizationForm is CustomizationForm customizationForm))
                return;

            customizationForm.UpdateLayoutItemPosition(
                layoutControlGroup1.SelectedItems.Any()
                    ? layoutControlGroup1.SelectedItems.LastOrDefault(x => x is LayoutControlItem) as
                          LayoutControlItem 
                    : selectedItem);
        }

        // назначаем необходимый размер
        private void layoutControl1_SizeChanged(object sender, EventArgs e)
        {
            // Shows the layout size on the toolbar, for example 844, then MultiplicationDevider,
            // then 601.
            barDockInfo.Caption = this.layoutControl.Width + Constants.MultiplicationDevider + this.layoutControl.Height;
        }

    }
}
