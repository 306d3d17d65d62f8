/*
 * A modal dialog that edits a KMLImportOptions object in place and persists its values to the
 * application's appSettings. The constructor copies the options into the controls and builds a
 * two-row grid that maps each property to a KML field. The OK handler copies the control values
 * back into the same object, writes each one to the exe configuration, and closes. Paired handlers
 * keep the opacity slider (0–255) and the percent spin (0–100) in step, and the two checkboxes
 * enable or disable the editors they cover.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using DevExpress.XtraEditors;

namespace ZennoDor.UI
{
    public class KMLImportOptionsForm : XtraForm
    {
        /// <summary>
        /// Backs the grid. It holds exactly two rows, a property caption and its chosen KML field,
        /// and stays null when the parameterless constructor is used.
        /// </summary>
        BindingList<KMLImportOptionsItem> _data;

        /// <summary>
        /// Public and shared with the caller, which reads the edited values from this same instance
        /// after the dialog closes.
        /// </summary>
        public KMLImportOptions ImportOptions;

        private IContainer components;
        private CheckBox checkBoxUseDefaultProps;
        private DevExpress.XtraGrid.GridControl dataGridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private SimpleButton buttonOK;
        private CheckBox checkBoxUseDefaultColors;
        private Label labelLineColor;
        private Label labelFillColor;
        private ColorPickEdit pickEditLineColor;
        private ColorPickEdit pickEditFillColor;
        private ZoomTrackBarControl trackBarOpacity;
        private Label labelOpacity;
        private SpinEdit spinEditOpacityPercent;
        private Label labelLineWidth;
        private SpinEdit spinEditLineWidth;
        private Label labelPercent;
        private GroupControl groupControl2;
        private GroupControl groupControl1;

        /// <summary>
        /// Only builds the controls. It binds no data and sets no options.
        /// </summary>
        public KMLImportOptionsForm()
        {
            InitializeComponent();
        }

        public KMLImportOptionsForm(KMLImportOptions importOptions)
        {
            InitializeComponent();
            _data = new BindingList<KMLImportOptionsItem>();
            dataGridView1.DataSource = _data;
            ImportOptions = importOptions;

            checkBoxUseDefaultColors.Checked = importOptions.UseDefaultColors;
            // Both the Line and Fill groups follow the single default-colors flag.
            groupControl1.Enabled = groupControl2.Enabled = !importOptions.UseDefaultColors;
            pickEditFillColor.EditValue = importOptions.FillColor;
            pickEditLineColor.EditValue = importOptions.LineColor;
            checkBoxUseDefaultProps.Checked = importOptions.UseDefaultProps;
            dataGridView1.Enabled = !importOptions.UseDefaultProps;
            spinEditLineWidth.Value = Convert.ToDecimal(importOptions.LineWidth);
            // Setting the slider fires its change handler, which brings the percent spin into step
            // with the loaded alpha.
            trackBarOpacity.Value = importOptions.FillAlfa;
            // The captions come from Resources, and ButtonOK_Click finds these rows again by
            // comparing against the same resource strings.
            _data.Add(new KMLImportOptionsItem(Resources.Get(Resources.Strings.PropName), ImportOptions.FieldName));
            _data.Add(new KMLImportOptionsItem(Resources.Get(Resources.Strings.PropGeoSpaceAdress), ImportOptions.FieldAddress));
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // If no row matches the caption, FirstOrDefault yields null and the field name becomes
            // null.
            ImportOptions.FieldName =
                _data.FirstOrDefault(x => x.PropAG == Resources.Get(Resources.Strings.PropName))?.PropKML;
            ImportOptions.FieldAddress =
                _data.FirstOrDefault(x => x.PropAG == Resources.Get(Resources.Strings.PropGeoSpaceAdress))
                    ?.PropKML;
            ImportOptions.UseDefaultProps = checkBoxUseDefaultProps.Checked;
            ImportOptions.UseDefaultColors = checkBoxUseDefaultColors.Checked;
            // The grid edits and the colors are copied into ImportOptions before saving, so the
            // caller sees them even if writing the configuration fails.
            ImportOptions.FillColor = (System.Drawing.Color) pickEditFillColor.EditValue;
            ImportOptions.LineColor = (System.Drawing.Color) pickEditLineColor.EditValue;
            ImportOptions.LineWidth = Convert.ToInt32(spinEditLineWidth.Value);
            ImportOptions.FillAlfa = trackBarOpacity.Value;

            try
            {
                // Opens the configuration that belongs to the running exe, found through the entry
                // assembly's path.
                var config = ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().Location);

                // Each key follows the same pattern: add it if it is absent, otherwise overwrite
                // its value.
                if (config.AppSettings.Settings["MainLayerProp"] == null)
                    config.AppSettings.Settings.Add("MainLayerProp", ImportOptions.FieldName);
                else
                    config.AppSettings.Settings["MainLayerProp"].Value = ImportOptions.FieldName;

                if (config.AppSettings.Settings["MainLayerAdress"] == null)
                    config.AppSettings.Settings.Add("MainLayerAdress", ImportOptions.FieldAddress);
                else
                    config.AppSettings.Settings["MainLayerAdress"].Value = ImportOptions.FieldAddress;

                // Booleans are stored as their ToString text, "True" or "False".
                if (config.AppSettings.Settings["MainLayerUseDefaultColors"] == null)
                    config.AppSettings.Settings.Add("MainLayerUseDefaultColors",
                        ImportOptions.UseDefaultColors.ToString());
                else
                    config.AppSettings.Settings["MainLayerUseDefaultColors"].Value =
                        ImportOptions.UseDefaultColors.ToString();

                if (config.AppSettings.Settings["MainLayerUseDefaultProps"] == null)
                    config.AppSettings.Settings.Add("MainLayerUseDefaultProps",
                        ImportOptions.UseDefaultProps.ToString());
                else
                    config.AppSettings.Settings["MainLayerUseDefaultProps"].Value =
                        ImportOptions.UseDefaultProps.ToString();

                if (config.AppSettings.Settings["MainLayerLineWidth"] == null)
                    config.AppSettings.Settings.Add("MainLayerLineWidth", ImportOptions.LineWidth.ToString());
                else
                    config.AppSettings.Settings["MainLayerLineWidth"].Value = ImportOptions.LineWidth.ToString();

                if (config.AppSettings.Settings["MainLayerFillAlfa"] == null)
                    config.AppSettings.Settings.Add("MainLayerFillAlfa", ImportOptions.FillAlfa.ToString());
                else
                    config.AppSettings.Settings["MainLayerFillAlfa"].Value = ImportOptions.FillAlfa.ToString();

                // Colors are stored as the decimal string of their ARGB integer.
                if (config.AppSettings.Settings["MainLayerFillColor"] == null)
                    config.AppSettings.Settings.Add("MainLayerFillColor",
                        ImportOptions.FillColor.ToArgb().ToString());
                else
                    config.AppSettings.Settings["MainLayerFillColor"].Value =
                        ImportOptions.FillColor.ToArgb().ToString();

                if (config.AppSettings.Settings["MainLayerLineColor"] == null)
                    config.AppSettings.Settings.Add("MainLayerLineColor",
                        ImportOptions.LineColor.ToArgb().ToString());
                else
                    config.AppSettings.Settings["MainLayerLineColor"].Value =
                        ImportOptions.LineColor.ToArgb().ToString();

                config.Save();
            }
            catch (Exception exc)
            {
                // A failed save is only logged. The dialog still closes, and the in-memory options
                // keep the new values.
                GlobalSettings.LogError("Не удалось сохранить настройки в реестр", exc);
            }
            finally
            {
                // Runs whether or not the save worked, so later reads through
                // ConfigurationManager.AppSettings reload the section from disk.
                ConfigurationManager.RefreshSection("appSettings");
            }

            Close();
        }

        private void checkBoxUseDefaultProps_CheckedChanged(object sender, EventArgs e)
        {
            dataGridView1.Enabled = !checkBoxUseDefaultProps.Checked;
        }

        private void checkBoxUseDefaultColors_CheckedChanged(object sender, EventArgs e)
        {
            groupControl1.Enabled = groupControl2.Enabled = !checkBoxUseDefaultColors.Checked;
        }

        private void spinEditOpacityPercent_EditValueChanged(object sender, EventArgs e)
        {
            // Detaching the slider's handler stops it from writing back to the spin, which would
            // start a feedback loop.
            trackBarOpacity.EditValueChanged -= trackBarOpacity_EditValueChanged;
            // Integer arithmetic truncates the result. For example, 50% gives 50*255/100 = 127.
            trackBarOpacity.Value = System.Convert.ToInt32(spinEditOpacityPercent.Value) * 255 / 100;
            trackBarOpacity.EditValueChanged += trackBarOpacity_EditValueChanged;
        }

        private void trackBarOpacity_EditValueChanged(object sender, EventArgs e)
        {
            spinEditOpacityPercent.EditValueChanged -= spinEditOpacityPercent_EditValueChanged;
            // Double arithmetic keeps the fraction. For example, alpha 128 gives 128*100/255 ≈
            // 50.2.
            spinEditOpacityPercent.Value = Convert.ToDecimal(trackBarOpacity.Value * 100d / 255d);
            spinEditOpacityPercent.EditValueChanged += spinEditOpacityPercent_EditValueChanged;
        }

        private void KMLImportOptionsForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Alt+F4 before its child controls. With ControlBox
            // off, OK is the intended way to close.
            if (e.Alt && e.KeyCode == Keys.F4)
                e.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the designer defaults: both checkboxes checked, alpha 128 (50%), line width 1
        /// within 1–10, and a KML field combo that offers "name" or "description".
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.checkBoxUseDefaultProps = new CheckBox();
            this.dataGridView1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.buttonOK = new SimpleButton();
            this.checkBoxUseDefaultColors = new CheckBox();
            this.labelLineColor = new Label();
            this.labelFillColor = new Label();
            this.pickEditLineColor = new ColorPickEdit();
            this.pickEditFillColor = new ColorPickEdit();
            this.trackBarOpacity = new ZoomTrackBarControl();
            this.labelOpacity = new Label();
            this.spinEditOpacityPercent = new SpinEdit();
            this.labelLineWidth = new Label();
            this.spinEditLineWidth = new SpinEdit();
            this.labelPercent = new Label();
            this.groupControl1 = new GroupControl();
            this.groupControl2 = new GroupControl();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((ISupportInitialize)(this.pickEditLineColor.Properties)).BeginInit();
            ((ISupportInitialize)(this.pickEditFillColor.Properties)).BeginInit();
            ((ISupportInitialize)(this.trackBarOpacity)).BeginInit();
            ((ISupportInitialize)(this.trackBarOpacity.Properties)).BeginInit();
            ((ISupportInitialize)(this.spinEditOpacityPercent.Properties)).BeginInit();
            ((ISupportInitialize)(this.spinEditLineWidth.Properties)).BeginInit();
            ((ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxUseDefaultProps
            // 
            this.checkBoxUseDefaultProps.AutoSize = true;
            this.checkBoxUseDefaultProps.Checked = true;
            this.checkBoxUseDefaultProps.CheckState = CheckState.Checked;
            this.checkBoxUseDefaultProps.Location = new System.Drawing.Point(12, 12);
            this.checkBoxUseDefaultProps.Name = "checkBoxUseDefaultProps";
            this.checkBoxUseDefaultProps.Size = new System.Drawing.Size(169, 17);
            this.checkBoxUseDefaultProps.TabIndex = 0;
            this.checkBoxUseDefaultProps.Text = "Use default properties";
            this.checkBoxUseDefaultProps.UseVisualStyleBackColor = true;
            this.checkBoxUseDefaultProps.CheckedChanged += new EventHandler(this.checkBoxUseDefaultProps_CheckedChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(12, 35);
            this.dataGridView1.MainView = this.gridView1;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1});
            this.dataGridView1.Size = new System.Drawing.Size(327, 106);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView1.GridControl = this.dataGridView1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Property";
            this.gridColumn1.FieldName = "PropAG";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "KML field";
            this.gridColumn2.ColumnEdit = this.repositoryItemComboBox1;
            this.gridColumn2.FieldName = "PropKML";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            "name",
            "description"});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(261, 350);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.ButtonOK_Click);
            // 
            // checkBoxUseDefaultColors
            // 
            this.checkBoxUseDefaultColors.AutoSize = true;
            this.checkBoxUseDefaultColors.Checked = true;
            this.checkBoxUseDefaultColors.CheckState = CheckState.Checked;
            this.checkBoxUseDefaultColors.Location = new System.Drawing.Point(12, 151);
            this.checkBoxUseDefaultColors.Name = "checkBoxUseDefaultColors";
            this.checkBoxUseDefaultColors.Size = new System.Drawing.Size(116, 17);
            this.checkBoxUseDefaultColors.TabIndex = 0;
            this.checkBoxUseDefaultColors.Text = "Use default colors";
            this.checkBoxUseDefaultColors.UseVisualStyleBackColor = true;
            this.checkBoxUseDefaultColors.CheckedChanged += new EventHandler(this.checkBoxUseDefaultColors_CheckedChanged);
            // 
            // labelLineColor
            // 
            this.labelLineColor.AutoSize = true;
            this.labelLineColor.Location = new System.Drawing.Point(8, 27);
            this.labelLineColor.Margin = new Padding(3);
            this.labelLineColor.Name = "labelLineColor";
            this.labelLineColor.Size = new System.Drawing.Size(32, 13);
            this.labelLineColor.TabIndex = 1;
            this.labelLineColor.Text = "Color";
            // 
            // labelFillColor
            // 
            this.labelFillColor.AutoSize = true;
            this.labelFillColor.Location = new System.Drawing.Point(8, 27);
            this.labelFillColor.Name = "labelFillColor";
            this.labelFillColor.Size = new System.Drawing.Size(32, 13);
            this.labelFillColor.TabIndex = 1;
            this.labelFillColor.Text = "Color";
            // 
            // pickEditLineColor
            // 
            this.pickEditLineColor.EditValue = System.Drawing.Color.Empty;
            this.pickEditLineColor.Location = new System.Drawing.Point(100, 24);
            this.pickEditLineColor.Name = "pickEditLineColor";
            this.pickEditLineColor.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.pickEditLineColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pickEditLineColor.Properties.ShowSystemColors = false;
            this.pickEditLineColor.Size = new System.Drawing.Size(140, 20);
            this.pickEditLineColor.TabIndex = 0;
            // 
            // pickEditFillColor
            // 
            this.pickEditFillColor.EditValue = System.Drawing.Color.Empty;
            this.pickEditFillColor.Location = new System.Drawing.Point(100, 24);
            this.pickEditFillColor.Name = "pickEditFillColor";
            this.pickEditFillColor.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.pickEditFillColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pickEditFillColor.Properties.ShowSystemColors = false;
            this.pickEditFillColor.Size = new System.Drawing.Size(140, 20);
            this.pickEditFillColor.TabIndex = 0;
            // 
            // trackBarOpacity
            // 
            this.trackBarOpacity.EditValue = 128;
            this.trackBarOpacity.Location = new System.Drawing.Point(100, 51);
            this.trackBarOpacity.Name = "trackBarOpacity";
            this.trackBarOpacity.Properties.Maximum = 255;
            this.trackBarOpacity.Size = new System.Drawing.Size(140, 16);
            this.trackBarOpacity.TabIndex = 2;
            this.trackBarOpacity.Value = 128;
            this.trackBarOpacity.EditValueChanged += new EventHandler(this.trackBarOpacity_EditValueChanged);
            // 
            // labelOpacity
            // 
            this.labelOpacity.AutoSize = true;
            this.labelOpacity.Location = new System.Drawing.Point(8, 54);
            this.labelOpacity.Name = "labelOpacity";
            this.labelOpacity.Size = new System.Drawing.Size(73, 13);
            this.labelOpacity.TabIndex = 1;
            this.labelOpacity.Text = "Opacity";
            // 
            // spinEditOpacityPercent
            // 
            this.spinEditOpacityPercent.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinEditOpacityPercent.Location = new System.Drawing.Point(250, 51);
            this.spinEditOpacityPercent.Name = "spinEditOpacityPercent";
            this.spinEditOpacityPercent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.spinEditOpacityPercent.Properties.IsFloatValue = false;
            this.spinEditOpacityPercent.Properties.Mask.EditMask = "d";
            this.spinEditOpacityPercent.Properties.MaxLength = 3;
            this.spinEditOpacityPercent.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditOpacityPercent.Size = new System.Drawing.Size(42, 20);
            this.spinEditOpacityPercent.TabIndex = 3;
            this.spinEditOpacityPercent.EditValueChanged += new EventHandler(this.spinEditOpacityPercent_EditValueChanged);
            // 
            // labelLineWidth
            // 
            this.labelLineWidth.AutoSize = true;
            this.labelLineWidth.Location = new System.Drawing.Point(8, 54);
            this.labelLineWidth.Name = "labelLineWidth";
            this.labelLineWidth.Size = new System.Drawing.Size(35, 13);
            this.labelLineWidth.TabIndex = 4;
            this.labelLineWidth.Text = "Width";
            // 
            // spinEditLineWidth
            // 
            this.spinEditLineWidth.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditLineWidth.Location = new System.Drawing.Point(100, 51);
            this.spinEditLineWidth.Name = "spinEditLineWidth";
            this.spinEditLineWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditLineWidth.Properties.IsFloatValue = false;
            this.spinEditLineWidth.Properties.Mask.EditMask = "d";
            this.spinEditLineWidth.Properties.MaxLength = 2;
            this.spinEditLineWidth.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEditLineWidth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditLineWidth.Size = new System.Drawing.Size(42, 20);
            this.spinEditLineWidth.TabIndex = 3;
            // 
            // labelPercent
            // 
            this.labelPercent.AutoSize = true;
            this.labelPercent.Location = new System.Drawing.Point(296, 54);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(18, 13);
            this.labelPercent.TabIndex = 1;
            this.labelPercent.Text = "%";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelLineColor);
            this.groupControl1.Controls.Add(this.pickEditLineColor);
            this.groupControl1.Controls.Add(this.labelLineWidth);
            this.groupControl1.Controls.Add(this.spinEditLineWidth);
            this.groupControl1.Location = new System.Drawing.Point(12, 174);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(324, 82);
            this.groupControl1.TabIndex = 5;
            this.groupControl1.Text = "Line";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.labelOpacity);
            this.groupControl2.Controls.Add(this.pickEditFillColor);
            this.groupControl2.Controls.Add(this.spinEditOpacityPercent);
            this.groupControl2.Controls.Add(this.labelFillColor);
            this.groupControl2.Controls.Add(this.trackBarOpacity);
            this.groupControl2.Controls.Add(this.labelPercent);
            this.groupControl2.Location = new System.Drawing.Point(12, 262);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(324, 82);
            this.groupControl2.TabIndex = 5;
            this.groupControl2.Text = "Fill";
            // 
            // KMLImportOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(350, 386);
            this.ControlBox = false;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.checkBoxUseDefaultColors);
            this.Controls.Add(this.checkBoxUseDefaultProps);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KMLImportOptionsForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "KML import options";
            this.KeyDown += new KeyEventHandler(this.KMLImportOptionsForm_KeyDown);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((ISupportInitialize)(this.pickEditLineColor.Properties)).EndInit();
            ((ISupportInitialize)(this.pickEditFillColor.Properties)).EndInit();
            ((ISupportInitialize)(this.trackBarOpacity.Properties)).EndInit();
            ((ISupportInitialize)(this.trackBarOpacity)).EndInit();
            ((ISupportInitialize)(this.spinEditOpacityPercent.Properties)).EndInit();
            ((ISupportInitialize)(this.spinEditLineWidth.Properties)).EndInit();
            ((ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
