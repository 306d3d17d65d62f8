/*
 * Builds and reads a WinForms/DevExpress settings panel for a "level" device data handler in the
 * designer. The constructor fills several parts of the panel: the filtration and nullification
 * checklists, from sources built out of the parameter list, and the four level rows (upper
 * critical, upper warning, lower warning, lower critical), each with a limit, an image and a
 * description. Event handlers keep the panel consistent while it is edited: they validate the tare
 * registry name, enable dependent inputs, collapse the details section and route each row's
 * description button to its own caption object. GetSettings then reads every control back into a
 * new LevelMainSettings.
 */
using GarraTix;
using GarraTix.UI.ModuleProviders;
using ZennoDor.UI.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    public class LevelMainSettingsUC : BasicMainSettingsUC
    {
        /// <summary>
        /// Cache of the device's registry property types, refreshed each time the tare combo opens;
        /// if there is no shell provider the previous dictionary is reused.
        /// </summary>
        private Dictionary<string, PropType> rp_TypesDict;

        /// <summary>
        /// Read in the Load handler rather than the constructor, so whatever value the field holds
        /// at load time becomes the Plus button's tool tip.
        /// </summary>
        [Translatable]
        public string StrGroupEditingToolTip = "Открыть Редактор групп значений параметров";

        /// <summary>
        /// Caption object for one level row; GetMultiCaption maps that row's description editor to
        /// it, edits change it in place, and GetSettings saves it with CreateStore. The other three
        /// fields work the same way for their rows.
        /// </summary>
        private DeviceMultiCaption UpperCriticalDescription = new DeviceMultiCaption(ResourceStrings.Decrypt("", 62432),
            ResourceStrings.Decrypt("", 60984), ResourceStrings.Decrypt("", 62647), ResourceStrings.Decrypt("", 61037),
            ResourceStrings.Decrypt("", 62233), ResourceStrings.Decrypt("", 57591));

        private DeviceMultiCaption UpperWarningDescription = new DeviceMultiCaption(ResourceStrings.Decrypt("", 62432),
            ResourceStrings.Decrypt("", 57857), ResourceStrings.Decrypt("", 62149), ResourceStrings.Decrypt("", 60040),
            ResourceStrings.Decrypt("", 62215), ResourceStrings.Decrypt("", 62415));

        private DeviceMultiCaption LowerWarningDescription = new DeviceMultiCaption(ResourceStrings.Decrypt("", 62432),
            ResourceStrings.Decrypt("", 60536), ResourceStrings.Decrypt("", 61076), ResourceStrings.Decrypt("", 63498),
            ResourceStrings.Decrypt("", 62631), ResourceStrings.Decrypt("", 62096));

        private DeviceMultiCaption LowerCriticalDescription = new DeviceMultiCaption(ResourceStrings.Decrypt("", 62432),
            ResourceStrings.Decrypt("", 61991), ResourceStrings.Decrypt("", 59038), ResourceStrings.Decrypt("", 62820),
            ResourceStrings.Decrypt("", 61125), ResourceStrings.Decrypt("", 57635));

        /// <summary>
        ///     Конструктор активный, для дизайнера
        /// </summary>
        public LevelMainSettingsUC()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     Конструктор для расширенных
        /// </summary>
        /// <param name="_baseShellProvider">Базовая оболочка</param>
        /// <param name="_CurrGuid">Guid текущего прибора</param>
        /// <param name="_ParamsList">Список параметров</param>
        /// <param name="OffLowerLimit">Минимальный код регистратора, по достижении которого соответствующий ему параметр считается выключенным</param>
        /// <param name="OffUpperLimit">Максимальный код регистратора, по достижении которого соответствующий ему параметр считается выключенным</param>
        public LevelMainSettingsUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> _ParamsList,
            decimal? OffLowerLimit = null, decimal? OffUpperLimit = null) : base(_baseShellProvider, _CurrGuid, _ParamsList)
        {
            InitializeComponent();

            // These overwrite the designer defaults; omitted arguments leave the spins null, not
            // at the designer's values.
            spinOffUpperLimit.EditValue = OffUpperLimit;
            spinOffLowerLimit.EditValue = OffLowerLimit;

            // Each image combo needs the shared image list before items that refer to image
            // indexes are added below.
            buiUpperCriticalImage.Properties.SmallImages = DesignerPanel.SmallImages;
            buiUpperWarningImage.Properties.SmallImages = DesignerPanel.SmallImages;
            buiLowerWarningImage.Properties.SmallImages = DesignerPanel.SmallImages;
            buiLowerCriticalImage.Properties.SmallImages = DesignerPanel.SmallImages;

            // Filtration choices come from the parameter list; GetSettings rebuilds the same
            // source to turn checked values back into parameters.
            cbeditFilictionConfig.Properties.DataSource = ZennoDor.Modules.DeviceDataHandler.Extenders.GetLevelsFiltrationDS(ParamsList, (GarraTix.IZennoDor) baseShellProvider);
            cbeditFilictionConfig.Properties.DropDownRows = 12;


            var imageCollection = DesignerPanel.SmallImages;

            // One item per image in the shared list; the same item instances are added to all four
            // level combos.
            var images = new DevExpress.XtraEditors.Controls.ImageComboBoxItem[imageCollection.Images.Count];

            // Display text is the key without its extension ("alarm.png" shows as "alarm"), the
            // stored value is the full key, and the image index is the position i.
            for (var i = 0; i < imageCollection.Images.Count; i++)
                images[i] = new DevExpress.XtraEditors.Controls.ImageComboBoxItem
                (
                    System.IO.Path.ChangeExtension(imageCollection.Images.Keys[i], null),
                    imageCollection.Images.Keys[i], i
                );

            buiUpperCriticalImage.Properties.Items.AddRange(images);
            buiUpperWarningImage.Properties.Items.AddRange(images);
            buiLowerWarningImage.Properties.Items.AddRange(images);
            buiLowerCriticalImage.Properties.Items.AddRange(images);

            // Alpha 40 tints each row's combo faintly, so the four levels can be told apart.
            buiUpperCriticalImage.BackColor = Color.FromArgb(40, Color.Red);
            buiUpperWarningImage.BackColor = Color.FromArgb(40, Color.Orange);
            buiLowerWarningImage.BackColor = Color.FromArgb(40, Color.DeepSkyBlue);
            buiLowerCriticalImage.BackColor = Color.FromArgb(40, Color.Blue);

            GloballyNullifyExube.Properties.DataSource =
                ZennoDor.Modules.DeviceDataHandler.Extenders.GetLevelsNullificationDS(ParamsList, _baseShellProvider);
            GloballyNullifyExube.Properties.DropDownRows = 12;

            // The designer sets these editors to 0; clearing them makes the min/max and all four
            // limits start empty, and GetSettings then returns null for them.
            vorpMaxValue.EditValue = null;
            vorpMinValue.EditValue = null;

            spinUpperCriticalLimit.EditValue = null;
            spinUpperWarningLimit.EditValue = null;
            spinLowerWarningLimit.EditValue = null;
            spinLowerCriticalLimit.EditValue = null;
        }

        private void LevelMainSettingsUC_Load(object sender, EventArgs e)
        {
            comboTareRegistryName.Properties.Buttons[1].ToolTip = StrGroupEditingToolTip;
        }

        /// <summary>
        /// Falls through to LowerCriticalDescription for any sender other than the first three
        /// buttons, so a fifth editor wired here would silently edit the lower critical caption.
        /// </summary>
        private MultiCaption GetMultiCaption(object sender)
        {
            if (sender == buibtnUpperCriticalDescription)
                return UpperCriticalDescription;
            if (sender == buibtnUpperWarningDescription)
                return UpperWarningDescription;
            if (sender == buibtnLowerWarningDescription)
                return LowerWarningDescription;
            return LowerCriticalDescription;
        }

        /// <summary>
        /// Wired to the ButtonClick of all four description editors. It opens the caption editor
        /// modally on the row's caption object. When the form reports a change, it copies
        /// mc.Caption into the editor, which raises EditValueChanged and writes the same text back
        /// into mc.
        /// </summary>
        private void buieditTareRegistryName_ButtonPress(object sender,
            DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var mc = GetMultiCaption(sender);

            var form = new ConstructorEditCaptionForm
            {
                RightToLeft = this.RightToLeft
            };
            TranslateExtendersUi.TranslateForm(form);
            form.multiCaption = mc;
            form.ShowDialog(this);

            if (form.modified)
                ((TextEdit) sender).Text = mc.Caption;
        }

        /// <summary>
        /// Keeps the caption object in step with text typed straight into the editor, so
        /// GetSettings stores it even if the dialog is never opened.
        /// </summary>
        private void buibtnDescription_EditValueChanged(object sender, EventArgs e)
        {
            var mc = GetMultiCaption(sender);

            mc.Caption = ((TextEdit) sender).Text;
        }

        /// <summary>
        /// The list is cleared and rebuilt on every popup, so it always shows the device's current
        /// Int-typed registry properties, sorted by name; other types are left out.
        /// </summary>
        private void comboTareRegistryName_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var _editTareRegistryName =
                ((ComboBoxEdit) sender);
            var _Items = _editTareRegistryName.Properties.Items;
            _Items.Clear();

            if (baseShellProvider != null)
                rp_TypesDict = baseShellProvider.PropertiesRegistry.GetPropTypes(
                    ElementType.Device, CurrGuid, true
                );
            // If there is no provider and nothing was cached, the popup opens with an empty list.
            if (rp_TypesDict == null)
                return;

            _Items.AddRange(
                rp_TypesDict.Where(e1 => e1.Value == PropType.Int).Select(e1 => e1.Key)
                    .OrderBy(e1 => e1).ToList()
            );
        }

        private void comboTareRegistryName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks typed characters other than letters, digits, underscore and control keys such
            // as Backspace; pasted text is checked in EditValueChanging.
            e.Handled = !char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != '_';
        }

        private void comboTareRegistryName_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var typedName = e.NewValue as string;
            // Empty or whitespace-only values are always accepted, so the field can be cleared.
            if (string.IsNullOrWhiteSpace(typedName))
            {
                e.Cancel = false;
                return;
            }

            // Rejects any value with a disallowed character or a first character that is not a
            // letter or underscore: "_a1" and "abc" pass, "1abc" and "a-b" are cancelled.
            e.Cancel = !typedName.All(i => char.IsControl(i) || char.IsLetterOrDigit(i) || i == '_');
            e.Cancel |= !char.IsLetter(typedName[0]) && typedName[0] != '_';
        }

        private void comboTareRegistryName_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Only the Plus button (index 1 in the designer's button list) opens the group editor;
            // the Combo button keeps its normal popup.
            if (e.Button.Kind != DevExpress.XtraEditors.Controls.ButtonPredefines.Plus) return;
            // The new registry entry is always created as an Int property, matching the filter
            // used in QueryPopUp.
            var registryProperty = new RegistryProperty((comboTareRegistryName.EditValue as string))
            {
                type = PropType.Int
            };

            ((IPropertiesRegistryProvider) baseShellProvider.PropertiesRegistry).ShowGroupPropertyEditor(
                ElementType.Device, CurrGuid, registryProperty, false, false
            );
        }

        //доступновть кнопки в зависимости от того что в поле
        private void comboTareRegistryName_EditValueChanged(object sender, EventArgs e)
        {
            // Buttons[1] is the Plus button; it stays disabled unless checkPropertyName accepts
            // the current text.
            var cb = (ComboBoxEdit) sender;

            var tempStr = cb.EditValue as string;
            cb.Properties.Buttons[1].Enabled =
                GarraTix.RegistryProperty.checkPropertyName(tempStr);
        }

        private void checkSummaryLevel_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box hides pcDetails and shrinks the control by its height; unchecking
            // adds it back. With the designer sizes, 547 becomes 226 and back. This relies on the
            // toggle alternating and on pcDetails.Height not changing while it is hidden.
            var val = checkSummaryLevel.Checked;
            if (!val)
            {
                Height += pcDetails.Height;
                pcMain.Height = Height;
                pcDetails.Visible = true;
            }
            else
            {
                pcDetails.Visible = false;
                Height -= pcDetails.Height;
                pcMain.Height = Height;
            }

            // The panel's height is pushed up to the hosting DesignerPanel only when the control
            // sits three levels below a LayoutControl whose parent is that DesignerPanel; the
            // extra 3 pixels are added on top of the control's height.
            if ((Parent != null) && (Parent.Parent.Parent is LayoutControl) &&
                (Parent.Parent.Parent.Parent is DesignerPanel))
                ((DesignerPanel) Parent.Parent.Parent.Parent).panelMainSettings.Height =
                    Height + 3;
        }

        /// <summary>
        /// Shared by checkAveraging and checkRemoveThrows. The expectation input is enabled if
        /// either box is checked; the acceptable deviation input needs checkRemoveThrows.
        /// </summary>
        private void checkAveraging_CheckedChanged(object sender, EventArgs e)
        {
            lblMathematicalExpectation.Enabled = checkAveraging.Checked || checkRemoveThrows.Checked;
            spinMathematicalExpectation.Enabled = checkAveraging.Checked || checkRemoveThrows.Checked;
            lblAcceptableDeviation.Enabled = checkRemoveThrows.Checked;
            spinAcceptableDeviation.Enabled = checkRemoveThrows.Checked;
        }

        private void checkReduceNoise_CheckedChanged(object sender, EventArgs e)
        {
            lblNoiseTolerance.Enabled = checkReduceNoise.Checked;
            spinNoiseTolerance.Enabled = checkReduceNoise.Checked;
        }

        /// <summary>
        /// Builds a new settings object on each call. For each checked filtration or nullification
        /// item it finds the DesignerParamExpression whose ParamGuid equals the item's value.
        /// Expression parameters add their Guid and Register parameters add their ParamField; other
        /// types and items with no match are skipped.
        /// </summary>
        public override BasicMainSettings GetSettings()
        {
            var settings = new LevelMainSettings();
            foreach (CheckedListBoxItem ds in cbeditFilictionConfig.Properties.Items)
                if (ds.CheckState == System.Windows.Forms.CheckState.Checked)
                {
                    // The data source is rebuilt for each checked item, and the item value must be
                    // a Guid or the cast throws.
                    var curP = ZennoDor.Modules.DeviceDataHandler.Extenders.GetLevelsFiltrationDS(ParamsList, this.baseShellProvider).OfType<DesignerParamExpression>()
                        .FirstOrDefault(i => (Guid) ds.Value == i.ParamGuid);

                    if (curP == null) continue;
                    switch (curP.paramType)
                    {
                        case ParamType.Expression:
                            settings.FiltrationExpressionGuidList.Add(curP.ParamGuid);
                            break;
                        case ParamType.Register:
                            settings.FiltrationBaseParamFieldList.Add(curP.ParamField);
                            break;
                    }
                }

            // Same lookup as the filtration loop, against the nullification source and lists.
            foreach (CheckedListBoxItem ds in GloballyNullifyExube.Properties.Items)
                if (ds.CheckState == System.Windows.Forms.CheckState.Checked)
                {
                    var curP = ZennoDor.Modules.DeviceDataHandler.Extenders.GetLevelsNullificationDS(ParamsList, this.baseShellProvider).OfType<DesignerParamExpression>()
                        .FirstOrDefault(i => (Guid) ds.Value == i.ParamGuid);

                    if (curP == null) continue;
                    switch (curP.paramType)
                    {
                        case ParamType.Expression:
                            settings.NullificationExpressionGuidList.Add(curP.ParamGuid);
                            break;
                        case ParamType.Register:
                            settings.NullificationBaseParamFieldList.Add(curP.ParamField);
                            break;
                    }
                }

            settings.IsSummaryLevel = checkSummaryLevel.Checked;
            // Captions are saved from the caption objects, not from the editor text.
            settings.UpperCriticalDescription = UpperCriticalDescription.CreateStore();
            settings.RemoveThrows = checkRemoveThrows.Checked;
            // These spins are created with null input disallowed, and the casts assume they hold a
            // decimal.
            settings.AcceptableDeviation = (decimal) spinAcceptableDeviation.EditValue;
            settings.OffLowerLimit = (decimal?) spinOffLowerLimit.EditValue;
            settings.SkipBeforeOff = (decimal) spinSkipBeforeOff.EditValue;
            settings.NoiseTolerance = (decimal) spinNoiseTolerance.EditValue;
            settings.Averaging = checkAveraging.Checked;
            settings.MathematicalExpectation = (decimal) spinMathematicalExpectation.EditValue;
            // Takes the raw combo text, which EditValueChanging has limited to a valid identifier
            // or blank.
            settings.TareRegistryName = comboTareRegistryName.Text;
            settings.OffUpperLimit = (decimal?) spinOffUpperLimit.EditValue;
            settings.MaxValueVoRP = (ValueOrReestrParam) vorpMaxValue.EditValue;
            settings.SkipAfterOn = (decimal) spinSkipAfterOn.EditValue;
            settings.MinValueVoRP = (ValueOrReestrParam) vorpMinValue.EditValue;
            settings.ReduceNoise = checkReduceNoise.Checked;

            // A level with no image selected stores null.
            settings.UpperCriticalImage = buiUpperCriticalImage.EditValue?.ToString();
            settings.UpperCriticalLimit = (decimal?) spinUpperCriticalLimit.EditValue;
            settings.UpperWarningDescription = UpperWarningDescription.CreateStore();
            settings.UpperWarningImage = buiUpperWarningImage.EditValue?.ToString();
            settings.UpperWarningLimit = (decimal?) spinUpperWarningLimit.EditValue;
            settings.LowerWarningDescription = LowerWarningDescription.CreateStore();
            settings.LowerWarningImage = buiLowerWarningImage.EditValue?.ToString();
            settings.LowerWarningLimit = (decimal?) spinLowerWarningLimit.EditValue;
            settings.LowerCriticalDescription = LowerCriticalDescription.CreateStore();
            settings.LowerCriticalImage = buiLowerCriticalImage.EditValue?.ToString();
            settings.LowerCriticalLimit = (decimal?) spinLowerCriticalLimit.EditValue;

            return settings;
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null in this class, so only the base disposal does work unless a
            // container is assigned.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Apart from placement it sets defaults the constructor may overwrite,
        /// and it wires the handlers: all four description editors share one click handler and one
        /// change handler, and both averaging checkboxes share one handler. pcDetails is the block
        /// that checkSummaryLevel collapses.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.pcMain = new DevExpress.XtraEditors.PanelControl();
            this.gcLevels = new DevExpress.XtraEditors.GroupControl();
            this.buiLowerCriticalImage = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.spinLowerCriticalLimit = new DevExpress.XtraEditors.SpinEdit();
            this.lblLowerCriticalSign = new DevExpress.XtraEditors.LabelControl();
            this.buibtnLowerCriticalDescription = new DevExpress.XtraEditors.ButtonEdit();
            this.buiLowerWarningImage = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.spinLowerWarningLimit = new DevExpress.XtraEditors.SpinEdit();
            this.lblLowerWarningSign = new DevExpress.XtraEditors.LabelControl();
            this.buibtnLowerWarningDescription = new DevExpress.XtraEditors.ButtonEdit();
            this.buiUpperWarningImage = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.spinUpperWarningLimit = new DevExpress.XtraEditors.SpinEdit();
            this.lblUpperWarningSign = new DevExpress.XtraEditors.LabelControl();
            this.buibtnUpperWarningDescription = new DevExpress.XtraEditors.ButtonEdit();
            this.buiUpperCriticalImage = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.spinUpperCriticalLimit = new DevExpress.XtraEditors.SpinEdit();
            this.lblUpperCriticalSign = new DevExpress.XtraEditors.LabelControl();
            this.buibtnUpperCriticalDescription = new DevExpress.XtraEditors.ButtonEdit();
            this.gcMinMax = new DevExpress.XtraEditors.GroupControl();
            this.lblMinValue = new DevExpress.XtraEditors.LabelControl();
            this.lblMaxValue = new DevExpress.XtraEditors.LabelControl();
            this.vorpMinValue = new ValueOrReestrPopupContainer();
            this.vorpMaxValue = new ValueOrReestrPopupContainer();
            this.pcDetails = new DevExpress.XtraEditors.PanelControl();
            this.gcNullification = new DevExpress.XtraEditors.GroupControl();
            this.GloballyNullifyExube = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.lblNullificationConfig = new DevExpress.XtraEditors.LabelControl();
            this.pcProcessing = new DevExpress.XtraEditors.PanelControl();
            this.spinNoiseTolerance = new DevExpress.XtraEditors.SpinEdit();
            this.lblNoiseTolerance = new DevExpress.XtraEditors.LabelControl();
            this.checkReduceNoise = new DevExpress.XtraEditors.CheckEdit();
            this.spinAcceptableDeviation = new DevExpress.XtraEditors.SpinEdit();
            this.lblAcceptableDeviation = new DevExpress.XtraEditors.LabelControl();
            this.checkRemoveThrows = new DevExpress.XtraEditors.CheckEdit();
            this.spinMathematicalExpectation = new DevExpress.XtraEditors.SpinEdit();
            this.lblMathematicalExpectation = new DevExpress.XtraEditors.LabelControl();
            this.checkAveraging = new DevExpress.XtraEditors.CheckEdit();
            this.comboTareRegistryName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblTareRegistryName = new DevExpress.XtraEditors.LabelControl();
            this.gcFiltration = new DevExpress.XtraEditors.GroupControl();
            this.cbeditFilictionConfig = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.spinSkipBeforeOff = new DevExpress.XtraEditors.SpinEdit();
            this.spinSkipAfterOn = new DevExpress.XtraEditors.SpinEdit();
            this.lblSkipBeforeOff = new DevExpress.XtraEditors.LabelControl();
            this.lblSkipAfterOn = new DevExpress.XtraEditors.LabelControl();
            this.spinOffLowerLimit = new DevExpress.XtraEditors.SpinEdit();
            this.spinOffUpperLimit = new DevExpress.XtraEditors.SpinEdit();
            this.lblOffLowerLimit = new DevExpress.XtraEditors.LabelControl();
            this.lblOffUpperLimit = new DevExpress.XtraEditors.LabelControl();
            this.lblFiltrationConfig = new DevExpress.XtraEditors.LabelControl();
            this.pcSummaryLevel = new DevExpress.XtraEditors.PanelControl();
            this.checkSummaryLevel = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pcMain)).BeginInit();
            this.pcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcLevels)).BeginInit();
            this.gcLevels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buiLowerCriticalImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLowerCriticalLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buibtnLowerCriticalDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buiLowerWarningImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLowerWarningLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buibtnLowerWarningDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buiUpperWarningImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinUpperWarningLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buibtnUpperWarningDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buiUpperCriticalImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinUpperCriticalLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buibtnUpperCriticalDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcMinMax)).BeginInit();
            this.gcMinMax.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vorpMinValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vorpMaxValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcDetails)).BeginInit();
            this.pcDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcNullification)).BeginInit();
            this.gcNullification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GloballyNullifyExube.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcProcessing)).BeginInit();
            this.pcProcessing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinNoiseTolerance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkReduceNoise.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAcceptableDeviation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRemoveThrows.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMathematicalExpectation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAveraging.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboTareRegistryName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcFiltration)).BeginInit();
            this.gcFiltration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeditFilictionConfig.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSkipBeforeOff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSkipAfterOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOffLowerLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOffUpperLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcSummaryLevel)).BeginInit();
            this.pcSummaryLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkSummaryLevel.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pcMain
            // 
            this.pcMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pcMain.Controls.Add(this.gcLevels);
            this.pcMain.Controls.Add(this.gcMinMax);
            this.pcMain.Controls.Add(this.pcDetails);
            this.pcMain.Controls.Add(this.pcSummaryLevel);
            this.pcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pcMain.Location = new System.Drawing.Point(0, 0);
            this.pcMain.Name = ResourceStrings.Decrypt("", 63311);
            this.pcMain.Size = new System.Drawing.Size(470, 547);
            this.pcMain.TabIndex = 0;
            // 
            // gcLevels
            // 
            this.gcLevels.Controls.Add(this.buiLowerCriticalImage);
            this.gcLevels.Controls.Add(this.spinLowerCriticalLimit);
            this.gcLevels.Controls.Add(this.lblLowerCriticalSign);
            this.gcLevels.Controls.Add(this.buibtnLowerCriticalDescription);
            this.gcLevels.Controls.Add(this.buiLowerWarningImage);
            this.gcLevels.Controls.Add(this.spinLowerWarningLimit);
            this.gcLevels.Controls.Add(this.lblLowerWarningSign);
            this.gcLevels.Controls.Add(this.buibtnLowerWarningDescription);
            this.gcLevels.Controls.Add(this.buiUpperWarningImage);
            this.gcLevels.Controls.Add(this.spinUpperWarningLimit);
            this.gcLevels.Controls.Add(this.lblUpperWarningSign);
            this.gcLevels.Controls.Add(this.buibtnUpperWarningDescription);
            this.gcLevels.Controls.Add(this.buiUpperCriticalImage);
            this.gcLevels.Controls.Add(this.spinUpperCriticalLimit);
            this.gcLevels.Controls.Add(this.lblUpperCriticalSign);
            this.gcLevels.Controls.Add(this.buibtnUpperCriticalDescription);
            this.gcLevels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcLevels.Location = new System.Drawing.Point(0, 408);
            this.gcLevels.Name = ResourceStrings.Decrypt("", 63249);
            this.gcLevels.Size = new System.Drawing.Size(470, 139);
            this.gcLevels.TabIndex = 0;
            this.gcLevels.Text = ResourceStrings.Decrypt("", 60972);
            // 
            // buiLowerCriticalImage
            // 
            this.buiLowerCriticalImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buiLowerCriticalImage.Location = new System.Drawing.Point(345, 111);
            this.buiLowerCriticalImage.Name = ResourceStrings.Decrypt("", 60489);
            this.buiLowerCriticalImage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.buiLowerCriticalImage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.buiLowerCriticalImage.Properties.DropDownRows = 12;
            this.buiLowerCriticalImage.Size = new System.Drawing.Size(116, 20);
            this.buiLowerCriticalImage.TabIndex = 15;
            // 
            // spinLowerCriticalLimit
            // 
            this.spinLowerCriticalLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinLowerCriticalLimit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinLowerCriticalLimit.Location = new System.Drawing.Point(262, 111);
            this.spinLowerCriticalLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.spinLowerCriticalLimit.Name = ResourceStrings.Decrypt("", 58063);
            this.spinLowerCriticalLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinLowerCriticalLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinLowerCriticalLimit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinLowerCriticalLimit.Size = new System.Drawing.Size(75, 20);
            this.spinLowerCriticalLimit.TabIndex = 14;
            // 
            // lblLowerCriticalSign
            // 
            this.lblLowerCriticalSign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLowerCriticalSign.Location = new System.Drawing.Point(247, 114);
            this.lblLowerCriticalSign.Name = ResourceStrings.Decrypt("", 57867);
            this.lblLowerCriticalSign.Size = new System.Drawing.Size(8, 13);
            this.lblLowerCriticalSign.TabIndex = 13;
            this.lblLowerCriticalSign.Text = ResourceStrings.Decrypt("", 58126);
            // 
            // buibtnLowerCriticalDescription
            // 
            this.buibtnLowerCriticalDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buibtnLowerCriticalDescription.Location = new System.Drawing.Point(10, 111);
            this.buibtnLowerCriticalDescription.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.buibtnLowerCriticalDescription.Name = ResourceStrings.Decrypt("", 60137);
            this.buibtnLowerCriticalDescription.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buibtnLowerCriticalDescription.Size = new System.Drawing.Size(230, 20);
            this.buibtnLowerCriticalDescription.TabIndex = 12;
            this.buibtnLowerCriticalDescription.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buieditTareRegistryName_ButtonPress);
            this.buibtnLowerCriticalDescription.EditValueChanged += new System.EventHandler(this.buibtnDescription_EditValueChanged);
            // 
            // buiLowerWarningImage
            // 
            this.buiLowerWarningImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buiLowerWarningImage.Location = new System.Drawing.Point(345, 83);
            this.buiLowerWarningImage.Name = ResourceStrings.Decrypt("", 63223);
            this.buiLowerWarningImage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.buiLowerWarningImage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.buiLowerWarningImage.Properties.DropDownRows = 12;
            this.buiLowerWarningImage.Size = new System.Drawing.Size(116, 20);
            this.buiLowerWarningImage.TabIndex = 11;
            // 
            // spinLowerWarningLimit
            // 
            this.spinLowerWarningLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinLowerWarningLimit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinLowerWarningLimit.Location = new System.Drawing.Point(262, 83);
            this.spinLowerWarningLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.spinLowerWarningLimit.Name = ResourceStrings.Decrypt("", 57908);
            this.spinLowerWarningLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinLowerWarningLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinLowerWarningLimit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinLowerWarningLimit.Size = new System.Drawing.Size(75, 20);
            this.spinLowerWarningLimit.TabIndex = 10;
            // 
            // lblLowerWarningSign
            // 
            this.lblLowerWarningSign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLowerWarningSign.Location = new System.Drawing.Point(247, 86);
            this.lblLowerWarningSign.Name = ResourceStrings.Decrypt("", 58344);
            this.lblLowerWarningSign.Size = new System.Drawing.Size(8, 13);
            this.lblLowerWarningSign.TabIndex = 9;
            this.lblLowerWarningSign.Text = ResourceStrings.Decrypt("", 58126);
            // 
            // buibtnLowerWarningDescription
            // 
            this.buibtnLowerWarningDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buibtnLowerWarningDescription.Location = new System.Drawing.Point(10, 83);
            this.buibtnLowerWarningDescription.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.buibtnLowerWarningDescription.Name = ResourceStrings.Decrypt("", 63427);
            this.buibtnLowerWarningDescription.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buibtnLowerWarningDescription.Size = new System.Drawing.Size(230, 20);
            this.buibtnLowerWarningDescription.TabIndex = 8;
            this.buibtnLowerWarningDescription.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buieditTareRegistryName_ButtonPress);
            this.buibtnLowerWarningDescription.EditValueChanged += new System.EventHandler(this.buibtnDescription_EditValueChanged);
            // 
            // buiUpperWarningImage
            // 
            this.buiUpperWarningImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buiUpperWarningImage.Location = new System.Drawing.Point(345, 55);
            this.buiUpperWarningImage.Name = ResourceStrings.Decrypt("", 61722);
            this.buiUpperWarningImage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.buiUpperWarningImage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.buiUpperWarningImage.Properties.DropDownRows = 12;
            this.buiUpperWarningImage.Size = new System.Drawing.Size(116, 20);
            this.buiUpperWarningImage.TabIndex = 7;
            // 
            // spinUpperWarningLimit
            // 
            this.spinUpperWarningLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinUpperWarningLimit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinUpperWarningLimit.Location = new System.Drawing.Point(262, 55);
            this.spinUpperWarningLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.spinUpperWarningLimit.Name = ResourceStrings.Decrypt("", 63644);
            this.spinUpperWarningLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinUpperWarningLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinUpperWarningLimit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinUpperWarningLimit.Size = new System.Drawing.Size(75, 20);
            this.spinUpperWarningLimit.TabIndex = 6;
            // 
            // lblUpperWarningSign
            // 
            this.lblUpperWarningSign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUpperWarningSign.Location = new System.Drawing.Point(247, 58);
            this.lblUpperWarningSign.Name = ResourceStrings.Decrypt("", 57353);
            this.lblUpperWarningSign.Size = new System.Drawing.Size(8, 13);
            this.lblUpperWarningSign.TabIndex = 5;
            this.lblUpperWarningSign.Text = ResourceStrings.Decrypt("", 62899);
            // 
            // buibtnUpperWarningDescription
            // 
            this.buibtnUpperWarningDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buibtnUpperWarningDescription.Location = new System.Drawing.Point(10, 55);
            this.buibtnUpperWarningDescription.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.buibtnUpperWarningDescription.Name = ResourceStrings.Decrypt("", 61016);
            this.buibtnUpperWarningDescription.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buibtnUpperWarningDescription.Size = new System.Drawing.Size(230, 20);
            this.buibtnUpperWarningDescription.TabIndex = 4;
            this.buibtnUpperWarningDescription.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buieditTareRegistryName_ButtonPress);
            this.buibtnUpperWarningDescription.EditValueChanged += new System.EventHandler(this.buibtnDescription_EditValueChanged);
            // 
            // buiUpperCriticalImage
            // 
            this.buiUpperCriticalImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buiUpperCriticalImage.Location = new System.Drawing.Point(345, 27);
            this.buiUpperCriticalImage.Name = ResourceStrings.Decrypt("", 57537);
            this.buiUpperCriticalImage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.buiUpperCriticalImage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.buiUpperCriticalImage.Properties.DropDownRows = 12;
            this.buiUpperCriticalImage.Size = new System.Drawing.Size(116, 20);
            this.buiUpperCriticalImage.TabIndex = 3;
            // 
            // spinUpperCriticalLimit
            // 
            this.spinUpperCriticalLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinUpperCriticalLimit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinUpperCriticalLimit.Location = new System.Drawing.Point(262, 27);
            this.spinUpperCriticalLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.spinUpperCriticalLimit.Name = ResourceStrings.Decrypt("", 60849);
            this.spinUpperCriticalLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinUpperCriticalLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinUpperCriticalLimit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinUpperCriticalLimit.Size = new System.Drawing.Size(75, 20);
            this.spinUpperCriticalLimit.TabIndex = 2;
            // 
            // lblUpperCriticalSign
            // 
            this.lblUpperCriticalSign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUpperCriticalSign.Location = new System.Drawing.Point(247, 30);
            this.lblUpperCriticalSign.Name = ResourceStrings.Decrypt("", 58180);
            this.lblUpperCriticalSign.Size = new System.Drawing.Size(8, 13);
            this.lblUpperCriticalSign.TabIndex = 1;
            this.lblUpperCriticalSign.Text = ResourceStrings.Decrypt("", 62899);
            // 
            // buibtnUpperCriticalDescription
            // 
            this.buibtnUpperCriticalDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buibtnUpperCriticalDescription.Location = new System.Drawing.Point(10, 27);
            this.buibtnUpperCriticalDescription.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.buibtnUpperCriticalDescription.Name = ResourceStrings.Decrypt("", 61030);
            this.buibtnUpperCriticalDescription.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buibtnUpperCriticalDescription.Size = new System.Drawing.Size(230, 20);
            this.buibtnUpperCriticalDescription.TabIndex = 0;
            this.buibtnUpperCriticalDescription.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buieditTareRegistryName_ButtonPress);
            this.buibtnUpperCriticalDescription.EditValueChanged += new System.EventHandler(this.buibtnDescription_EditValueChanged);
            // 
            // gcMinMax
            // 
            this.gcMinMax.Controls.Add(this.lblMinValue);
            this.gcMinMax.Controls.Add(this.lblMaxValue);
            this.gcMinMax.Controls.Add(this.vorpMinValue);
            this.gcMinMax.Controls.Add(this.vorpMaxValue);
            this.gcMinMax.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcMinMax.Location = new System.Drawing.Point(0, 353);
            this.gcMinMax.Name = ResourceStrings.Decrypt("", 61449);
            this.gcMinMax.Size = new System.Drawing.Size(470, 55);
            this.gcMinMax.TabIndex = 1;
            this.gcMinMax.Text = ResourceStrings.Decrypt("", 59879);
            // 
            // lblMinValue
            // 
            this.lblMinValue.Location = new System.Drawing.Point(12, 32);
            this.lblMinValue.Name = ResourceStrings.Decrypt("", 62435);
            this.lblMinValue.Size = new System.Drawing.Size(44, 13);
            this.lblMinValue.TabIndex = 1;
            this.lblMinValue.Text = ResourceStrings.Decrypt("", 59281);
            // 
            // lblMaxValue
            // 
            this.lblMaxValue.Location = new System.Drawing.Point(203, 32);
            this.lblMaxValue.Name = ResourceStrings.Decrypt("", 60019);
            this.lblMaxValue.Size = new System.Drawing.Size(48, 13);
            this.lblMaxValue.TabIndex = 3;
            this.lblMaxValue.Text = ResourceStrings.Decrypt("", 62854);
            // 
            // vorpMinValue
            // 
            this.vorpMinValue.Location = new System.Drawing.Point(94, 28);
            this.vorpMinValue.Name = ResourceStrings.Decrypt("", 61241);
            this.vorpMinValue.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.vorpMinValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.vorpMinValue.Properties.IsFloat = true;
            this.vorpMinValue.Properties.MaxValue = null;
            this.vorpMinValue.Properties.MinValue = null;
            this.vorpMinValue.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
            this.vorpMinValue.Properties.ShowPopupCloseButton = false;
            this.vorpMinValue.Size = new System.Drawing.Size(88, 20);
            this.vorpMinValue.TabIndex = 2;
            // 
            // vorpMaxValue
            // 
            this.vorpMaxValue.Location = new System.Drawing.Point(288, 28);
            this.vorpMaxValue.Name = ResourceStrings.Decrypt("", 58818);
            this.vorpMaxValue.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.vorpMaxValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.vorpMaxValue.Properties.IsFloat = true;
            this.vorpMaxValue.Properties.MaxValue = null;
            this.vorpMaxValue.Properties.MinValue = null;
            this.vorpMaxValue.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
            this.vorpMaxValue.Properties.ShowPopupCloseButton = false;
            this.vorpMaxValue.Size = new System.Drawing.Size(88, 20);
            this.vorpMaxValue.TabIndex = 4;
            // 
            // pcDetails
            // 
            this.pcDetails.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pcDetails.Controls.Add(this.gcNullification);
            this.pcDetails.Controls.Add(this.pcProcessing);
            this.pcDetails.Controls.Add(this.gcFiltration);
            this.pcDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.pcDetails.Location = new System.Drawing.Point(0, 32);
            this.pcDetails.Name = ResourceStrings.Decrypt("", 61198);
            this.pcDetails.Size = new System.Drawing.Size(470, 321);
            this.pcDetails.TabIndex = 2;
            // 
            // gcNullification
            // 
            this.gcNullification.Controls.Add(this.GloballyNullifyExube);
            this.gcNullification.Controls.Add(this.lblNullificationConfig);
            this.gcNullification.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcNullification.Location = new System.Drawing.Point(0, 245);
            this.gcNullification.Name = ResourceStrings.Decrypt("", 63019);
            this.gcNullification.Size = new System.Drawing.Size(470, 76);
            this.gcNullification.TabIndex = 4;
            this.gcNullification.Text = ResourceStrings.Decrypt("", 60516);
            // 
            // GloballyNullifyExube
            // 
            this.GloballyNullifyExube.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GloballyNullifyExube.Location = new System.Drawing.Point(10, 46);
            this.GloballyNullifyExube.Name = ResourceStrings.Decrypt("", 60231);
            this.GloballyNullifyExube.Properties.DisplayMember = ResourceStrings.Decrypt("", 60028);
            this.GloballyNullifyExube.Properties.ValueMember = ResourceStrings.Decrypt("", 60111);
            this.GloballyNullifyExube.Size = new System.Drawing.Size(451, 20);
            this.GloballyNullifyExube.TabIndex = 3;
            // 
            // lblNullificationConfig
            // 
            this.lblNullificationConfig.Location = new System.Drawing.Point(10, 28);
            this.lblNullificationConfig.Name = ResourceStrings.Decrypt("", 63409);
            this.lblNullificationConfig.Size = new System.Drawing.Size(157, 13);
            this.lblNullificationConfig.TabIndex = 2;
            this.lblNullificationConfig.Text = ResourceStrings.Decrypt("", 58740);
            // 
            // pcProcessing
            // 
            this.pcProcessing.Controls.Add(this.spinNoiseTolerance);
            this.pcProcessing.Controls.Add(this.lblNoiseTolerance);
            this.pcProcessing.Controls.Add(this.checkReduceNoise);
            this.pcProcessing.Controls.Add(this.spinAcceptableDeviation);
            this.pcProcessing.Controls.Add(this.lblAcceptableDeviation);
            this.pcProcessing.Controls.Add(this.checkRemoveThrows);
            this.pcProcessing.Controls.Add(this.spinMathematicalExpectation);
            this.pcProcessing.Controls.Add(this.lblMathematicalExpectation);
            this.pcProcessing.Controls.Add(this.checkAveraging);
            this.pcProcessing.Controls.Add(this.comboTareRegistryName);
            this.pcProcessing.Controls.Add(this.lblTareRegistryName);
            this.pcProcessing.Dock = System.Windows.Forms.DockStyle.Top;
            this.pcProcessing.Location = new System.Drawing.Point(0, 129);
            this.pcProcessing.Name = ResourceStrings.Decrypt("", 62578);
            this.pcProcessing.Size = new System.Drawing.Size(470, 116);
            this.pcProcessing.TabIndex = 0;
            // 
            // spinNoiseTolerance
            // 
            this.spinNoiseTolerance.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinNoiseTolerance.Enabled = false;
            this.spinNoiseTolerance.Location = new System.Drawing.Point(387, 62);
            this.spinNoiseTolerance.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.spinNoiseTolerance.Name = ResourceStrings.Decrypt("", 63659);
            this.spinNoiseTolerance.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.spinNoiseTolerance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinNoiseTolerance.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinNoiseTolerance.Properties.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.spinNoiseTolerance.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.spinNoiseTolerance.Size = new System.Drawing.Size(74, 20);
            this.spinNoiseTolerance.TabIndex = 9;
            // 
            // lblNoiseTolerance
            // 
            this.lblNoiseTolerance.Enabled = false;
            this.lblNoiseTolerance.Location = new System.Drawing.Point(164, 65);
            this.lblNoiseTolerance.Name = ResourceStrings.Decrypt("", 60067);
            this.lblNoiseTolerance.Size = new System.Drawing.Size(108, 13);
            this.lblNoiseTolerance.TabIndex = 8;
            this.lblNoiseTolerance.Text = ResourceStrings.Decrypt("", 58756);
            // 
            // checkReduceNoise
            // 
            this.checkReduceNoise.Location = new System.Drawing.Point(10, 62);
            this.checkReduceNoise.Name = ResourceStrings.Decrypt("", 59124);
            this.checkReduceNoise.Properties.Caption = ResourceStrings.Decrypt("", 62191);
            this.checkReduceNoise.Size = new System.Drawing.Size(147, 20);
            this.checkReduceNoise.TabIndex = 7;
            this.checkReduceNoise.CheckedChanged += new System.EventHandler(this.checkReduceNoise_CheckedChanged);
            // 
            // spinAcceptableDeviation
            // 
            this.spinAcceptableDeviation.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinAcceptableDeviation.Enabled = false;
            this.spinAcceptableDeviation.Location = new System.Drawing.Point(387, 35);
            this.spinAcceptableDeviation.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.spinAcceptableDeviation.Name = ResourceStrings.Decrypt("", 62417);
            this.spinAcceptableDeviation.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.spinAcceptableDeviation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinAcceptableDeviation.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinAcceptableDeviation.Properties.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.spinAcceptableDeviation.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.spinAcceptableDeviation.Size = new System.Drawing.Size(74, 20);
            this.spinAcceptableDeviation.TabIndex = 6;
            // 
            // lblAcceptableDeviation
            // 
            this.lblAcceptableDeviation.Enabled = false;
            this.lblAcceptableDeviation.Location = new System.Drawing.Point(164, 38);
            this.lblAcceptableDeviation.Name = ResourceStrings.Decrypt("", 63297);
            this.lblAcceptableDeviation.Size = new System.Drawing.Size(117, 13);
            this.lblAcceptableDeviation.TabIndex = 5;
            this.lblAcceptableDeviation.Text = ResourceStrings.Decrypt("", 58188);
            // 
            // checkRemoveThrows
            // 
            this.checkRemoveThrows.Location = new System.Drawing.Point(10, 35);
            this.checkRemoveThrows.Name = ResourceStrings.Decrypt("", 58164);
            this.checkRemoveThrows.Properties.Caption = ResourceStrings.Decrypt("", 62982);
            this.checkRemoveThrows.Size = new System.Drawing.Size(147, 20);
            this.checkRemoveThrows.TabIndex = 4;
            this.checkRemoveThrows.CheckedChanged += new System.EventHandler(this.checkAveraging_CheckedChanged);
            // 
            // spinMathematicalExpectation
            // 
            this.spinMathematicalExpectation.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinMathematicalExpectation.Enabled = false;
            this.spinMathematicalExpectation.Location = new System.Drawing.Point(387, 88);
            this.spinMathematicalExpectation.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.spinMathematicalExpectation.Name = ResourceStrings.Decrypt("", 59249);
            this.spinMathematicalExpectation.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.spinMathematicalExpectation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMathematicalExpectation.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinMathematicalExpectation.Properties.MaxValue = new decimal(new int[] {
            4320,
            0,
            0,
            0});
            this.spinMathematicalExpectation.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinMathematicalExpectation.Size = new System.Drawing.Size(74, 20);
            this.spinMathematicalExpectation.TabIndex = 3;
            // 
            // lblMathematicalExpectation
            // 
            this.lblMathematicalExpectation.Enabled = false;
            this.lblMathematicalExpectation.Location = new System.Drawing.Point(164, 92);
            this.lblMathematicalExpectation.Name = ResourceStrings.Decrypt("", 60684);
            this.lblMathematicalExpectation.Size = new System.Drawing.Size(150, 13);
            this.lblMathematicalExpectation.TabIndex = 2;
            this.lblMathematicalExpectation.Text = ResourceStrings.Decrypt("", 62705);
            // 
            // checkAveraging
            // 
            this.checkAveraging.Location = new System.Drawing.Point(10, 88);
            this.checkAveraging.Name = ResourceStrings.Decrypt("", 59669);
            this.checkAveraging.Properties.Caption = ResourceStrings.Decrypt("", 58603);
            this.checkAveraging.Size = new System.Drawing.Size(147, 20);
            this.checkAveraging.TabIndex = 1;
            this.checkAveraging.CheckedChanged += new System.EventHandler(this.checkAveraging_CheckedChanged);
            // 
            // comboTareRegistryName
            // 
            this.comboTareRegistryName.Location = new System.Drawing.Point(106, 7);
            this.comboTareRegistryName.Name = ResourceStrings.Decrypt("", 62235);
            this.comboTareRegistryName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, false, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.comboTareRegistryName.Size = new System.Drawing.Size(184, 20);
            this.comboTareRegistryName.TabIndex = 0;
            this.comboTareRegistryName.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboTareRegistryName_QueryPopUp);
            this.comboTareRegistryName.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.comboTareRegistryName_ButtonPressed);
            this.comboTareRegistryName.EditValueChanged += new System.EventHandler(this.comboTareRegistryName_EditValueChanged);
            this.comboTareRegistryName.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.comboTareRegistryName_EditValueChanging);
            this.comboTareRegistryName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboTareRegistryName_KeyPress);
            // 
            // lblTareRegistryName
            // 
            this.lblTareRegistryName.Location = new System.Drawing.Point(10, 10);
            this.lblTareRegistryName.Name = ResourceStrings.Decrypt("", 57459);
            this.lblTareRegistryName.Size = new System.Drawing.Size(26, 13);
            this.lblTareRegistryName.TabIndex = 0;
            this.lblTareRegistryName.Text = ResourceStrings.Decrypt("", 59574);
            // 
            // gcFiltration
            // 
            this.gcFiltration.Controls.Add(this.cbeditFilictionConfig);
            this.gcFiltration.Controls.Add(this.spinSkipBeforeOff);
            this.gcFiltration.Controls.Add(this.spinSkipAfterOn);
            this.gcFiltration.Controls.Add(this.lblSkipBeforeOff);
            this.gcFiltration.Controls.Add(this.lblSkipAfterOn);
            this.gcFiltration.Controls.Add(this.spinOffLowerLimit);
            this.gcFiltration.Controls.Add(this.spinOffUpperLimit);
            this.gcFiltration.Controls.Add(this.lblOffLowerLimit);
            this.gcFiltration.Controls.Add(this.lblOffUpperLimit);
            this.gcFiltration.Controls.Add(this.lblFiltrationConfig);
            this.gcFiltration.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcFiltration.Location = new System.Drawing.Point(0, 0);
            this.gcFiltration.Name = ResourceStrings.Decrypt("", 61137);
            this.gcFiltration.Size = new System.Drawing.Size(470, 129);
            this.gcFiltration.TabIndex = 1;
            this.gcFiltration.Text = ResourceStrings.Decrypt("", 58249);
            // 
            // cbeditFilictionConfig
            // 
            this.cbeditFilictionConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbeditFilictionConfig.Location = new System.Drawing.Point(10, 47);
            this.cbeditFilictionConfig.Name = ResourceStrings.Decrypt("", 59024);
            this.cbeditFilictionConfig.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeditFilictionConfig.Properties.DisplayMember = ResourceStrings.Decrypt("", 60028);
            this.cbeditFilictionConfig.Properties.ValueMember = ResourceStrings.Decrypt("", 60111);
            this.cbeditFilictionConfig.Size = new System.Drawing.Size(452, 20);
            this.cbeditFilictionConfig.TabIndex = 1;
            // 
            // spinSkipBeforeOff
            // 
            this.spinSkipBeforeOff.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.spinSkipBeforeOff.Location = new System.Drawing.Point(387, 101);
            this.spinSkipBeforeOff.Name = ResourceStrings.Decrypt("", 59549);
            this.spinSkipBeforeOff.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinSkipBeforeOff.Properties.IsFloatValue = false;
            this.spinSkipBeforeOff.Properties.Mask.EditMask = ResourceStrings.Decrypt("", 57936);
            this.spinSkipBeforeOff.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinSkipBeforeOff.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.spinSkipBeforeOff.Size = new System.Drawing.Size(62, 20);
            this.spinSkipBeforeOff.TabIndex = 9;
            // 
            // spinSkipAfterOn
            // 
            this.spinSkipAfterOn.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.spinSkipAfterOn.Location = new System.Drawing.Point(387, 74);
            this.spinSkipAfterOn.Name = ResourceStrings.Decrypt("", 57724);
            this.spinSkipAfterOn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinSkipAfterOn.Properties.IsFloatValue = false;
            this.spinSkipAfterOn.Properties.Mask.EditMask = ResourceStrings.Decrypt("", 57936);
            this.spinSkipAfterOn.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinSkipAfterOn.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.spinSkipAfterOn.Size = new System.Drawing.Size(62, 20);
            this.spinSkipAfterOn.TabIndex = 7;
            // 
            // lblSkipBeforeOff
            // 
            this.lblSkipBeforeOff.Location = new System.Drawing.Point(217, 105);
            this.lblSkipBeforeOff.Name = ResourceStrings.Decrypt("", 61858);
            this.lblSkipBeforeOff.Size = new System.Drawing.Size(130, 13);
            this.lblSkipBeforeOff.TabIndex = 8;
            this.lblSkipBeforeOff.Text = ResourceStrings.Decrypt("", 62007);
            // 
            // lblSkipAfterOn
            // 
            this.lblSkipAfterOn.Location = new System.Drawing.Point(217, 78);
            this.lblSkipAfterOn.Name = ResourceStrings.Decrypt("", 58311);
            this.lblSkipAfterOn.Size = new System.Drawing.Size(117, 13);
            this.lblSkipAfterOn.TabIndex = 6;
            this.lblSkipAfterOn.Text = ResourceStrings.Decrypt("", 62760);
            // 
            // spinOffLowerLimit
            // 
            this.spinOffLowerLimit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinOffLowerLimit.Location = new System.Drawing.Point(141, 101);
            this.spinOffLowerLimit.Name = ResourceStrings.Decrypt("", 63619);
            this.spinOffLowerLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinOffLowerLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinOffLowerLimit.Properties.IsFloatValue = false;
            this.spinOffLowerLimit.Properties.Mask.EditMask = ResourceStrings.Decrypt("", 57936);
            this.spinOffLowerLimit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinOffLowerLimit.Size = new System.Drawing.Size(62, 20);
            this.spinOffLowerLimit.TabIndex = 5;
            // 
            // spinOffUpperLimit
            // 
            this.spinOffUpperLimit.EditValue = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.spinOffUpperLimit.Location = new System.Drawing.Point(141, 74);
            this.spinOffUpperLimit.Name = ResourceStrings.Decrypt("", 57934);
            this.spinOffUpperLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinOffUpperLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinOffUpperLimit.Properties.IsFloatValue = false;
            this.spinOffUpperLimit.Properties.Mask.EditMask = ResourceStrings.Decrypt("", 57936);
            this.spinOffUpperLimit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinOffUpperLimit.Size = new System.Drawing.Size(62, 20);
            this.spinOffUpperLimit.TabIndex = 3;
            // 
            // lblOffLowerLimit
            // 
            this.lblOffLowerLimit.Location = new System.Drawing.Point(10, 105);
            this.lblOffLowerLimit.Name = ResourceStrings.Decrypt("", 57649);
            this.lblOffLowerLimit.Size = new System.Drawing.Size(94, 13);
            this.lblOffLowerLimit.TabIndex = 4;
            this.lblOffLowerLimit.Text = ResourceStrings.Decrypt("", 62535);
            // 
            // lblOffUpperLimit
            // 
            this.lblOffUpperLimit.Location = new System.Drawing.Point(10, 78);
            this.lblOffUpperLimit.Name = ResourceStrings.Decrypt("", 61921);
            this.lblOffUpperLimit.Size = new System.Drawing.Size(94, 13);
            this.lblOffUpperLimit.TabIndex = 2;
            this.lblOffUpperLimit.Text = ResourceStrings.Decrypt("", 59881);
            // 
            // lblFiltrationConfig
            // 
            this.lblFiltrationConfig.Location = new System.Drawing.Point(10, 28);
            this.lblFiltrationConfig.Name = ResourceStrings.Decrypt("", 58524);
            this.lblFiltrationConfig.Size = new System.Drawing.Size(157, 13);
            this.lblFiltrationConfig.TabIndex = 0;
            this.lblFiltrationConfig.Text = ResourceStrings.Decrypt("", 58740);
            // 
            // pcSummaryLevel
            // 
            this.pcSummaryLevel.Controls.Add(this.checkSummaryLevel);
            this.pcSummaryLevel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pcSummaryLevel.Location = new System.Drawing.Point(0, 0);
            this.pcSummaryLevel.Name = ResourceStrings.Decrypt("", 62229);
            this.pcSummaryLevel.Size = new System.Drawing.Size(470, 32);
            this.pcSummaryLevel.TabIndex = 0;
            // 
            // checkSummaryLevel
            // 
            this.checkSummaryLevel.Location = new System.Drawing.Point(10, 6);
            this.checkSummaryLevel.Name = ResourceStrings.Decrypt("", 62476);
            this.checkSummaryLevel.Properties.Caption = ResourceStrings.Decrypt("", 57348);
            this.checkSummaryLevel.Size = new System.Drawing.Size(147, 20);
            this.checkSummaryLevel.TabIndex = 0;
            this.checkSummaryLevel.CheckedChanged += new System.EventHandler(this.checkSummaryLevel_CheckedChanged);
            // 
            // LevelMainSettingsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pcMain);
            this.Name = ResourceStrings.Decrypt("", 61179);
            this.Size = new System.Drawing.Size(470, 547);
            this.Load += new System.EventHandler(this.LevelMainSettingsUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pcMain)).EndInit();
            this.pcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcLevels)).EndInit();
            this.gcLevels.ResumeLayout(false);
            this.gcLevels.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buiLowerCriticalImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLowerCriticalLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buibtnLowerCriticalDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buiLowerWarningImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLowerWarningLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buibtnLowerWarningDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buiUpperWarningImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinUpperWarningLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buibtnUpperWarningDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buiUpperCriticalImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinUpperCriticalLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buibtnUpperCriticalDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcMinMax)).EndInit();
            this.gcMinMax.ResumeLayout(false);
            this.gcMinMax.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vorpMinValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vorpMaxValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcDetails)).EndInit();
            this.pcDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcNullification)).EndInit();
            this.gcNullification.ResumeLayout(false);
            this.gcNullification.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GloballyNullifyExube.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcProcessing)).EndInit();
            this.pcProcessing.ResumeLayout(false);
            this.pcProcessing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinNoiseTolerance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkReduceNoise.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAcceptableDeviation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRemoveThrows.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMathematicalExpectation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAveraging.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboTareRegistryName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcFiltration)).EndInit();
            this.gcFiltration.ResumeLayout(false);
            this.gcFiltration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeditFilictionConfig.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSkipBeforeOff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSkipAfterOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOffLowerLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOffUpperLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcSummaryLevel)).EndInit();
            this.pcSummaryLevel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkSummaryLevel.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl pcMain;
        private DevExpress.XtraEditors.LabelControl lblMinValue;
        private DevExpress.XtraEditors.LabelControl lblMaxValue;
        private DevExpress.XtraEditors.LabelControl lblMathematicalExpectation;
        private DevExpress.XtraEditors.CheckEdit checkAveraging;
        private DevExpress.XtraEditors.CheckEdit checkRemoveThrows;
        private DevExpress.XtraEditors.SpinEdit spinAcceptableDeviation;
        private DevExpress.XtraEditors.LabelControl lblAcceptableDeviation;
        private DevExpress.XtraEditors.SpinEdit spinMathematicalExpectation;
        private DevExpress.XtraEditors.GroupControl gcFiltration;
        private DevExpress.XtraEditors.LabelControl lblFiltrationConfig;
        /// <summary>
        /// Holds filtration, processing and nullification; its height is the amount added or
        /// removed by the summary-level toggle.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pcDetails;
        private DevExpress.XtraEditors.SpinEdit spinSkipBeforeOff;
        private DevExpress.XtraEditors.SpinEdit spinSkipAfterOn;
        private DevExpress.XtraEditors.LabelControl lblSkipBeforeOff;
        private DevExpress.XtraEditors.LabelControl lblSkipAfterOn;
        private DevExpress.XtraEditors.SpinEdit spinOffLowerLimit;
        private DevExpress.XtraEditors.SpinEdit spinOffUpperLimit;
        private DevExpress.XtraEditors.LabelControl lblOffLowerLimit;
        private DevExpress.XtraEditors.LabelControl lblOffUpperLimit;
        /// <summary>
        /// Checked-list of filtration parameters; item values are Guids read back in GetSettings.
        /// </summary>
        private DevExpress.XtraEditors.CheckedComboBoxEdit cbeditFilictionConfig;
        private DevExpress.XtraEditors.GroupControl gcMinMax;
        private DevExpress.XtraEditors.PanelControl pcProcessing;
        private DevExpress.XtraEditors.LabelControl lblTareRegistryName;
        /// <summary>
        /// Tare registry name editor; its second button is the Plus button used for group editing.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboTareRegistryName;
        private DevExpress.XtraEditors.SpinEdit spinUpperCriticalLimit;
        private DevExpress.XtraEditors.ImageComboBoxEdit buiUpperCriticalImage;
        private DevExpress.XtraEditors.GroupControl gcLevels;
        private DevExpress.XtraEditors.SpinEdit spinLowerCriticalLimit;
        private DevExpress.XtraEditors.ImageComboBoxEdit buiLowerCriticalImage;
        private DevExpress.XtraEditors.SpinEdit spinLowerWarningLimit;
        private DevExpress.XtraEditors.ImageComboBoxEdit buiLowerWarningImage;
        private DevExpress.XtraEditors.SpinEdit spinUpperWarningLimit;
        private DevExpress.XtraEditors.ImageComboBoxEdit buiUpperWarningImage;
        private DevExpress.XtraEditors.PanelControl pcSummaryLevel;
        private DevExpress.XtraEditors.CheckEdit checkSummaryLevel;
        private DevExpress.XtraEditors.SpinEdit spinNoiseTolerance;
        private DevExpress.XtraEditors.LabelControl lblNoiseTolerance;
        private DevExpress.XtraEditors.CheckEdit checkReduceNoise;
        private ValueOrReestrPopupContainer vorpMinValue;
        private ValueOrReestrPopupContainer vorpMaxValue;
        private DevExpress.XtraEditors.GroupControl gcNullification;
        /// <summary>
        /// Checked-list of nullification parameters, filled and read the same way as
        /// cbeditFilictionConfig.
        /// </summary>
        private DevExpress.XtraEditors.CheckedComboBoxEdit GloballyNullifyExube;
        private DevExpress.XtraEditors.LabelControl lblNullificationConfig;
        private DevExpress.XtraEditors.LabelControl lblLowerCriticalSign;
        private DevExpress.XtraEditors.LabelControl lblLowerWarningSign;
        private DevExpress.XtraEditors.LabelControl lblUpperWarningSign;
        private DevExpress.XtraEditors.LabelControl lblUpperCriticalSign;
        /// <summary>
        /// The four description editors are compared by reference in GetMultiCaption to choose the
        /// caption object.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit buibtnLowerCriticalDescription;
        private DevExpress.XtraEditors.ButtonEdit buibtnLowerWarningDescription;
        private DevExpress.XtraEditors.ButtonEdit buibtnUpperWarningDescription;
        private DevExpress.XtraEditors.ButtonEdit buibtnUpperCriticalDescription;
    }
}
