/*
 * A DevExpress user control edits the main settings of a device level. Those settings cover the
 * off limits and skip times, the filtration and nullification parameter lists, the tare registry
 * property, outlier and noise options, the min and max value-or-registry editors, and four alarm
 * boundaries that each have a caption, an image and a limit. The parameterized constructor fills
 * the checked combo sources and the image lists, and RestoreSettings then pushes a
 * LevelMainSettings object into the editors. The four MultiCaption fields are shared state: the
 * button edits reach them through GetCaption, and both the caption dialog and direct typing update
 * them. The checkbox handlers switch dependent editors on and off, and the summary-level box also
 * resizes this control and the settings panel of the hosting DesignerPanel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
   /// <summary>
   /// Relies on BasicMainSettingsUC for baseShellProvider, CurrGuid and ParamsList, which the
   /// constructor, RestoreSettings and the tare handlers all read.
   /// </summary>
   public class LevelMainSettingsUC : BasicMainSettingsUC
   {
      /// <summary>
      /// Public field read only in the Load handler, so a value assigned before Load becomes the
      /// tooltip of the tare combo's Plus button.
      /// </summary>
      [GarraTix.Translatable]
      public string StrGroupEditingToolTip = "Открыть редактор глобальных свойств";

      /// <summary>
      /// Rebuilt on each tare popup while a provider exists; with no provider, the last map read
      /// (or null) is reused.
      /// </summary>
      private Dictionary<string, GarraTix.PropType> PropTypes;

      // MultiCaption для подсказок

      private DeviceMultiCaption UpperCriticalCaption =
         new DeviceMultiCaption("Подсказка верхней запретной границы", "Critically high value of", "Верхняя запретная граница", "Ukracajuća gornja granica", "Critical upper limit", "Valeur critiquement élevée");

      /// <summary>
      /// The four caption objects live as long as the control and are changed in place; GetCaption
      /// maps each caption button edit to exactly one of them.
      /// </summary>
      private DeviceMultiCaption UpperWarningCaption =
         new DeviceMultiCaption("Подсказка верхней предупредительной границы", "Excessive value of", "Верхняя предупредительная граница", "Граница горњег упозорења", "Upper warning limit", "Valeur excessive de");

      private DeviceMultiCaption LowerWarningCaption =
         new DeviceMultiCaption("Подсказка нижней предупредительной границы", "Omwille van", "Нижняя предупредительная граница", "За", "Due to", "En raison d'un");

      private DeviceMultiCaption LowerCriticalCaption =
         new DeviceMultiCaption("Подсказка нижней запретной границы", "not allowed by the", "запретной", "rugi", "not authorized by", "pour le течение");

      /// <summary>
      /// Builds the layout only; without the parameterized constructor the checked combos get no
      /// data source and the image combos no items.
      /// </summary>
      public LevelMainSettingsUC()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Конструктор c параметрами
      /// </summary>
      /// <param name="_baseShellProvider"></param>
      /// <param name="_CurrGuid"></param>
      /// <param name="_ParamsList"></param>
      public LevelMainSettingsUC(GarraTix.IZennoDor _baseShellProvider,
         Guid _CurrGuid, List<DesignerParam> _ParamsList,
         decimal? OffLowerLimit = null,
         decimal? OffUpperLimit = null)
          : base(_baseShellProvider, _CurrGuid, _ParamsList)
      {
         // Must run first, because every assignment below targets a control it creates.
         InitializeComponent();

         // The filtration list is built from ParamsList; RestoreSettings builds the same list
         // again to resolve the saved guids and fields against its items.
         this.chkEditLevelFiltration.Properties.DataSource = global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider, null);
         this.chkEditLevelFiltration.Properties.DropDownRows = 12;

         this.groupEditLevelNullification.Properties.DataSource = global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetLevelsNullificationDS(ParamsList, baseShellProvider, null);
         this.groupEditLevelNullification.Properties.DropDownRows = 12;

         // Passing null (AllowNullInput is on) replaces the designer defaults of 4095 and 0 with
         // an empty editor.
         this.OffUpper.EditValue = OffUpperLimit;
         this.OffLower.EditValue = OffLowerLimit;

         // Clears the designer's 0 so that an unset limit shows as empty rather than as zero.
         this.ValueOrReestrMinValue.EditValue = null;
         this.ValueOrReestrMaxValue.EditValue = null;
         this.UpDownUpperCritical.EditValue = null;
         this.UpDownUpperWarning.EditValue = null;
         this.UpDownLowerWarning.EditValue = null;
         this.UpDownLowerCritical.EditValue = null;

         // Alpha 40 of 255 gives each boundary's image combo a faint tint: red and orange for the
         // upper pair, sky blue and blue for the lower pair.
         this.imgEditUpperCritical.BackColor = System.Drawing.Color.FromArgb(40, System.Drawing.Color.Red);
         this.imgEditUpperWarning.BackColor = System.Drawing.Color.FromArgb(40, System.Drawing.Color.Orange);
         this.imgEditLowerWarning.BackColor = System.Drawing.Color.FromArgb(40, System.Drawing.Color.DeepSkyBlue);
         this.imgEditLowerCritical.BackColor = System.Drawing.Color.FromArgb(40, System.Drawing.Color.Blue);

         this.imgEditUpperCritical.Properties.SmallImages = DesignerPanel.SmallImages;
         this.imgEditUpperWarning.Properties.SmallImages = DesignerPanel.SmallImages;
         this.imgEditLowerWarning.Properties.SmallImages = DesignerPanel.SmallImages;
         this.imgEditLowerCritical.Properties.SmallImages = DesignerPanel.SmallImages;

         // Builds one item per image key: the description is the key without its extension, the
         // value is the key itself and the image index is i, so a key "alarm.png" at index 3 shows
         // as "alarm" with image 3.
         var images = DesignerPanel.SmallImages;
         var imagesList = new DevExpress.XtraEditors.Controls.ImageComboBoxItem[images.Images.Count];
         for (int i = 0; i < images.Images.Count; i++)
         {
            imagesList[i] = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
               Path.ChangeExtension(images.Images.Keys[i], null), images.Images.Keys[i], i);
         }

         // The same item array goes into all four image combos, so every boundary offers an
         // identical image choice.
         this.imgEditUpperCritical.Properties.Items.AddRange(imagesList);
         this.imgEditUpperWarning.Properties.Items.AddRange(imagesList);
         this.imgEditLowerWarning.Properties.Items.AddRange(imagesList);
         this.imgEditLowerCritical.Properties.Items.AddRange(imagesList);
      }

      /// <summary>
      /// Загрузка контрола
      /// </summary>
      /// <param name="sender">Объект на котором произошло событие</param>
      /// <param name="e">Аргументы события</param>
      private void LevelMainSettingsUC_Load(object sender, EventArgs e)
      {
         // Buttons[1] is the Plus button added second in InitializeComponent; reordering the
         // buttons there changes which one gets this tooltip.
         this.TarePropertyComboBoxRegistry.Properties.Buttons[1].ToolTip = StrGroupEditingToolTip;
      }

      /// <summary>
      /// The min and max editors are configured before the type check, so they are set up even when
      /// settings is not a LevelMainSettings; in that case only the caption text is copied at the
      /// end.
      /// </summary>
      public override void RestoreSettings(BasicMainSettings settings)
      {
         ValueOrReestrMinValue.setTypeAndLimits(true, null, null);
         ValueOrReestrMinValue.setAGParams(baseShellProvider, CurrGuid, GarraTix.PropType.String, false);
         ValueOrReestrMaxValue.setTypeAndLimits(true, null, null);
         ValueOrReestrMaxValue.setAGParams(baseShellProvider, CurrGuid, GarraTix.PropType.String, false);
         LevelMainSettings set = settings as LevelMainSettings;
         if (set != null)
         {
            // Builds a selection string of matched item guids, each followed by "||"; two matches
            // give "g1||g2||". Saved guids and fields with no matching item in the current source
            // are dropped.
            string filtrationStr = "";
            foreach (Guid guid in set.FiltrationExpressionGuidList)
            {
               // The data source is rebuilt for every saved guid and matched on ParamGuid.
               var var = global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider, null)
                  .OfType<DesignerParamExpression>()
                  .FirstOrDefault(e => e.ParamGuid == guid);
               if (var != null)
                  filtrationStr += $"{var.ParamGuid}||";
            }

            // Saved base-parameter fields are matched on ParamField but stored by the item's
            // ParamGuid, so field entries end up as guids; a guid and a field that resolve to the
            // same item add it twice.
            foreach (string field in set.FiltrationBaseParamFieldList)
            {
               var var = global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider, null).OfType<DesignerParamExpression>().FirstOrDefault(e=>e.ParamField==field);
               if (var != null)
                  filtrationStr += $"{var.ParamGuid}||";
            }

            chkEditLevelFiltration.SetEditValue(filtrationStr);

            // Same resolution as for filtration, against the nullification source.
            string noizeStr = "";
            foreach (Guid guid in set.NullificationExpressionGuidList)
            {
               var var = global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetLevelsNullificationDS(ParamsList, baseShellProvider, null)
                  .OfType<DesignerParamExpression>()
                  .FirstOrDefault(e => e.ParamGuid == guid);
               if (var != null)
                  noizeStr += $"{var.ParamGuid}||";
            }
            foreach (string field in set.NullificationBaseParamFieldList)
            {
               var var = global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetLevelsNullificationDS(ParamsList, baseShellProvider, null).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == field);
               if (var != null)
                  noizeStr += $"{var.ParamGuid}||";
            }

            groupEditLevelNullification.SetEditValue(noizeStr);

            // Assigning Checked can raise IsSummaryLevelCheckBoxCheckedChanged, which changes the
            // height of this control and of its host.
            this.IsSummaryLevelCheckBox.Checked = set.IsSummaryLevel;
            this.OffUpper.EditValue = set.OffUpperLimit;
            this.OffLower.EditValue = set.OffLowerLimit;
            this.OffLowerSkip.EditValue = set.SkipAfterOn;
            this.UpDownSkipBeforeOff.EditValue = set.SkipBeforeOff;
            this.ValueOrReestrMinValue.EditValue = set.MinValueVoRP;
            this.ValueOrReestrMinValue.Refresh();
            this.ValueOrReestrMaxValue.EditValue = set.MaxValueVoRP;
            this.ValueOrReestrMaxValue.Refresh();
            this.TarePropertyComboBoxRegistry.Text = set.TareRegistryName;
            this.RemoveThrowsCheckEdit.Checked = set.RemoveThrows;
            this.AveragableCheckEdit.Checked = set.Averaging;
            // Both checkboxes are assigned first and the handler is then called directly, so the
            // enabled state matches both values even if neither assignment raised CheckedChanged.
            RemoveThrowsCheckEdit_CheckedChanged(null, EventArgs.Empty);
            this.ReduceNoiseCheckEdit.Checked = set.ReduceNoise;
            // Called directly for the same reason, so the tolerance editors follow the restored
            // ReduceNoise value.
            ReduceNoiseNoiseTollerance_CheckedChanged(this.ReduceNoiseCheckEdit, EventArgs.Empty);
            this.EditMathExpectation.EditValue = set.MathematicalExpectation;
            this.EditAcceptableDeviation.EditValue = set.AcceptableDeviation;
            this.UpDownNoiseTollerance.EditValue = set.NoiseTolerance;
            // Each caption is loaded from its saved description here, but its text reaches the
            // button edits only after the if block.
            UpperCriticalCaption.LoadMultiCaption(set.UpperCriticalDescription);
            this.imgEditUpperCritical.EditValue = set.UpperCriticalImage;
            this.UpDownUpperCritical.EditValue = set.UpperCriticalLimit;
            UpperWarningCaption.LoadMultiCaption(set.UpperWarningDescription);
            this.imgEditUpperWarning.EditValue = set.UpperWarningImage;
            this.UpDownUpperWarning.EditValue = set.UpperWarningLimit;
            LowerWarningCaption.LoadMultiCaption(set.LowerWarningDescription);
            this.imgEditLowerWarning.EditValue = set.LowerWarningImage;
            this.UpDownLowerWarning.EditValue = set.LowerWarningLimit;
            LowerCriticalCaption.LoadMultiCaption(set.LowerCriticalDescription);
            this.imgEditLowerCritical.EditValue = set.LowerCriticalImage;
            this.UpDownLowerCritical.EditValue = set.LowerCriticalLimit;
         }

         // Runs whether or not settings was a LevelMainSettings. Each assignment raises
         // cmpEditUpperCritical_EditValueChanged, which writes the editor text back into the same
         // caption.
         this.cmpEditUpperCritical.EditValue = UpperCriticalCaption.Caption;
         this.cmpEditUpperWarning.EditValue = UpperWarningCaption.Caption;
         this.cmpEditLowerWarning.EditValue = LowerWarningCaption.Caption;
         this.cmpEditLowerCritical.EditValue = LowerCriticalCaption.Caption;
      }


      /// <summary>
      /// Compares by reference against the four caption button edits; any other sender falls
      /// through to LowerCriticalCaption.
      /// </summary>
      MultiCaption GetCaption(object e)
      {

         if (e == cmpEditUpperCritical) return UpperCriticalCaption;
         if (e == cmpEditUpperWarning) return UpperWarningCaption;
         if (e == cmpEditLowerWarning) return LowerWarningCaption;
         return LowerCriticalCaption;
      }

      /// <summary>
      /// Нажатие на влобтон редактирования описания
      /// </summary>
      /// <param name="sender">Объект на котором произошло событие</param>
      /// <param name="e">Аргументы события</param>
      private void cmpEditUpperCritical_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
      {
         // One handler is shared by all four caption button edits, as wired in
         // InitializeComponent; the sender selects the caption.
         MultiCaption caption = GetCaption(sender);

         // The dialog takes this control's RightToLeft setting so that its layout direction
         // matches.
         ConstructorEditCaptionForm captionForm = new ConstructorEditCaptionForm
         {
            RightToLeft = RightToLeft
         };
         // Translated before the caption is attached and the dialog is shown.
         ZennoDor.UI.Extenders.TranslateExtendersUi.TranslateForm(captionForm);
         captionForm.multiCaption = caption;
         captionForm.ShowDialog(this);

         // The editor text is refreshed only when the dialog reports a change; that assignment
         // again goes through EditValueChanged into the caption.
         if (captionForm.modified)
            ((ButtonEdit)sender).Text = caption.Caption;
      }

      /// <summary>
      /// Изменение текста кнопки
      /// </summary>
      /// <param name="sender">Объект над которым происходит действие</param>
      /// <param name="e">Аргументы события</param>
      private void cmpEditUpperCritical_EditValueChanged(object sender, EventArgs e)
      {
         // Typing straight into a button edit stores its text in the matching caption, so the
         // visible text and Caption stay equal.
         MultiCaption cation = GetCaption(sender);
         cation.Caption = ((ButtonEdit)sender).Text;
      }

      /// <summary>
      /// Изменение тары
      /// </summary>
      /// <param name="sender">Объект над которым происходит действие</param>
      /// <param name="e">Аргументы события</param>
      private void TarePropertyComboBoxRegistry_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
      {
         // Cleared and refilled on every popup so that registry properties added since the last
         // popup appear.
         TarePropertyComboBoxRegistry.Properties.Items.Clear();

         if (baseShellProvider != null) //t4531
            this.PropTypes = baseShellProvider.PropertiesRegistry.GetPropTypes(GarraTix.ElementType.DevicesConfig, CurrGuid, true);
         if (this.PropTypes == null) return;
         // Only names of type Tare are listed, sorted with the default string comparer; with no
         // map the list stays empty.
         this.TarePropertyComboBoxRegistry.Properties.Items.AddRange(
            this.PropTypes.Where(p => p.Value == GarraTix.PropType.Tare).Select(p => p.Key).OrderBy(k => k).ToList());
      }

      /// <summary>
      /// Проверка вводимого символа
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void TarePropertyComboBoxRegistry_KeyPress(object sender, KeyPressEventArgs e)
      {
         // Swallows any printable key that is not a letter, digit or underscore ('-' is blocked),
         // while control keys such as Backspace pass.
         e.Handled = !char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != '_';
      }

      /// <summary>
      /// Checks whole values, including pasted or assigned text that KeyPress never saw.
      /// </summary>
      private void TarePropertyComboBoxRegistry_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
      { // globalize(deepcheck)-ok
         string str = e.NewValue as string;
         // Null, empty or whitespace is accepted so the field can be cleared; a non-string
         // NewValue also lands here, because the cast yields null.
         if (string.IsNullOrWhiteSpace(str))
         {
            e.Cancel = false;
            return;
         } // Для сброса ручного
           // Если первый симвой цифра или непустуха - отказ
         e.Cancel = !str.All(c => char.IsControl(c) || char.IsLetterOrDigit(c) || c == '_') || (!char.IsLetter(str[0]) && str[0] != '_');
      }


      /// <summary>
      /// Нажатие на кнопку адреса в редакторе свойств 
      /// </summary>
      /// <param name="sender">Объект над которым происходит действие</param>
      /// <param name="e">Аргументы события</param>
      private void TarePropertyComboBoxRegistry_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
      {
         // Only the Plus button acts; the Combo button opens the list as usual.
         if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
         {
            // The current text becomes the name of a Tare-typed property, which is handed to the
            // registry's group property editor for this device configuration.
            GarraTix.RegistryProperty prop = new GarraTix.RegistryProperty(((ComboBoxEdit)sender).EditValue as string)
            {
               type = GarraTix.PropType.Tare
            };
            ((GarraTix.UI.ModuleProviders.IPropertiesRegistryProvider)baseShellProvider.PropertiesRegistry).ShowGroupPropertyEditor(GarraTix.ElementType.DevicesConfig, CurrGuid, prop, false, false);
         }
      }

      /// <summary>
      /// Изменение активности кнопки редактора свойств
      /// </summary>
      /// <param name="sender">Объект над которым происходит действие</param>
      /// <param name="e">Аргументы события</param>
      private void TarePropertyComboBoxRegistry_EditValueChanged(object sender, EventArgs e)
      { // globalize(deepcheck)-ok
         ComboBoxEdit cbe = (ComboBoxEdit)sender;
         string text = cbe.EditValue as string;
         // The Plus button is enabled only while checkPropertyName accepts the current text, so
         // the editor cannot open for a rejected name.
         cbe.Properties.Buttons[1].Enabled = GarraTix.RegistryProperty.checkPropertyName(text);
      }

      /// <summary>
      /// В зависимости от участия в сводном уровне меняем 
      /// состав блока и высоту основной панели настроек
      /// </summary>
      /// <param name="sender">Объект на котором произошло событие</param>
      /// <param name="e">Аргументы события</param>
      private void IsSummaryLevelCheckBoxCheckedChanged(object sender, EventArgs e)
      {
         // When checked, the filtration and nullification block is hidden and its height removed
         // from this control (547 − 321 = 226 with designer sizes); unchecking adds the height
         // back before the block is shown.
         if (this.IsSummaryLevelCheckBox.Checked) //t18269
         {
            this.panelControlIsSummaryLevel.Visible = false;
            base.Height -= this.panelControlIsSummaryLevel.Height;
            this.panelControlGeneral.Height = base.Height;
         }
         else
         {
            base.Height += this.panelControlIsSummaryLevel.Height;
            this.panelControlGeneral.Height = base.Height;
            this.panelControlIsSummaryLevel.Visible = true;
         }
         // Without a parent only this control is resized; the host panel is updated only when the
         // third ancestor is a LayoutControl and the fourth a DesignerPanel.
         if (base.Parent == null) return; //t10369
         if (!(base.Parent.Parent.Parent is DevExpress.XtraLayout.LayoutControl))
            return;
         // The host panel is made 3 pixels taller than this control.
         if (base.Parent.Parent.Parent.Parent is DesignerPanel)
         {
            ((DesignerPanel)base.Parent.Parent.Parent.Parent).panelMainSettings.Height = base.Height + 3;
         }
      }

      /// <summary>
      /// Изменение доступности настроек фильтрации выбросов и усреднения
      /// </summary>
      /// <param name="sender">Объект на котором произошло событие</param>
      /// <param name="e">Аргументы события</param>
      private void RemoveThrowsCheckEdit_CheckedChanged(object sender, EventArgs e)
      {
         // The reference-search range applies to both averaging and outlier removal, so it is
         // enabled if either box is checked; the acceptable deviation belongs to outlier removal
         // alone. Both checkboxes are wired to this handler.
         this.MathExpectationLabel.Enabled = AveragableCheckEdit.Checked || RemoveThrowsCheckEdit.Checked;
         this.EditMathExpectation.Enabled = AveragableCheckEdit.Checked || RemoveThrowsCheckEdit.Checked;
         this.AcceptableDeviationLabel.Enabled = RemoveThrowsCheckEdit.Checked;
         this.EditAcceptableDeviation.Enabled = RemoveThrowsCheckEdit.Checked;
      }

      /// <summary>
      /// вкл/выкл "Учитывать интервал между значениями напряжений для подавление шумов"
      /// </summary>
      /// <param name="sender">Объект на котором произошло событие</param>
      /// <param name="e">Аргументы события</param>
      private void ReduceNoiseNoiseTollerance_CheckedChanged(object sender, EventArgs e)
      {
         // The tolerance label and editor follow ReduceNoise only; the designer starts them
         // disabled.
         LabelControlNoiseTollerance.Enabled = ReduceNoiseCheckEdit.Checked;
         this.UpDownNoiseTollerance.Enabled = ReduceNoiseCheckEdit.Checked;
      }

      /// <summary>
      /// Освобождение ресурсов
      /// </summary>
      /// <param name="disposing">Признак освобождения</param>
      protected override void Dispose(bool disposing)
      {
         // The components container is released only on explicit disposal, and child controls are
         // left to base.Dispose.
         if (disposing)
         {
            if (this.components != null)
               this.components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Метод инициализации компонентов компонент
      /// </summary>
      private void InitializeComponent()
      {
         DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions14 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
         DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject42 = new DevExpress.Utils.SerializableAppearanceObject();
         DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject43 = new DevExpress.Utils.SerializableAppearanceObject();
         DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject44 = new DevExpress.Utils.SerializableAppearanceObject();
         DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject45 = new DevExpress.Utils.SerializableAppearanceObject();
         this.panelControlGeneral = new DevExpress.XtraEditors.PanelControl();
         this.panelControl6 = new DevExpress.XtraEditors.GroupControl();
         this.imgEditLowerCritical = new DevExpress.XtraEditors.ImageComboBoxEdit();
         this.UpDownLowerCritical = new DevExpress.XtraEditors.SpinEdit();
         this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
         this.cmpEditLowerCritical = new DevExpress.XtraEditors.ButtonEdit();
         this.imgEditLowerWarning = new DevExpress.XtraEditors.ImageComboBoxEdit();
         this.UpDownLowerWarning = new DevExpress.XtraEditors.SpinEdit();
         this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
         this.cmpEditLowerWarning = new DevExpress.XtraEditors.ButtonEdit();
         this.imgEditUpperWarning = new DevExpress.XtraEditors.ImageComboBoxEdit();
         this.UpDownUpperWarning = new DevExpress.XtraEditors.SpinEdit();
         this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
         this.cmpEditUpperWarning = new DevExpress.XtraEditors.ButtonEdit();
         this.imgEditUpperCritical = new DevExpress.XtraEditors.ImageComboBoxEdit();
         this.UpDownUpperCritical = new DevExpress.XtraEditors.SpinEdit();
         this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
         this.cmpEditUpperCritical = new DevExpress.XtraEditors.ButtonEdit();
         this.UnityRadioGroup = new DevExpress.XtraEditors.GroupControl();
         this.labelControlMinValue = new DevExpress.XtraEditors.LabelControl();
         this.labelControlMaxValue = new DevExpress.XtraEditors.LabelControl();
         this.ValueOrReestrMinValue = new ValueOrReestrPopupContainer();
         this.ValueOrReestrMaxValue = new ValueOrReestrPopupContainer();
         this.panelControlIsSummaryLevel = new DevExpress.XtraEditors.PanelControl();
         this.groupControlNullification = new DevExpress.XtraEditors.GroupControl();
         this.groupEditLevelNullification = new DevExpress.XtraEditors.CheckedComboBoxEdit();
         this.labelControlNullification = new DevExpress.XtraEditors.LabelControl();
         this.panelControlFiltration = new DevExpress.XtraEditors.PanelControl();
         this.UpDownNoiseTollerance = new DevExpress.XtraEditors.SpinEdit();
         this.LabelControlNoiseTollerance = new DevExpress.XtraEditors.LabelControl();
         this.ReduceNoiseCheckEdit = new DevExpress.XtraEditors.CheckEdit();
         this.EditAcceptableDeviation = new DevExpress.XtraEditors.SpinEdit();
         this.AcceptableDeviationLabel = new DevExpress.XtraEditors.LabelControl();
         this.RemoveThrowsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
         this.EditMathExpectation = new DevExpress.XtraEditors.SpinEdit();
         this.MathExpectationLabel = new DevExpress.XtraEditors.LabelControl();
         this.AveragableCheckEdit = new DevExpress.XtraEditors.CheckEdit();
         this.TarePropertyComboBoxRegistry = new DevExpress.XtraEditors.ComboBoxEdit();
         this.TarePropertyLabel = new DevExpress.XtraEditors.LabelControl();
         this.groupControlMain = new DevExpress.XtraEditors.GroupControl();
         this.chkEditLevelFiltration = new DevExpress.XtraEditors.CheckedComboBoxEdit();
         this.UpDownSkipBeforeOff = new DevExpress.XtraEditors.SpinEdit();
         this.OffLowerSkip = new DevExpress.XtraEditors.SpinEdit();
         this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
         this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
         this.OffLower = new DevExpress.XtraEditors.SpinEdit();
         this.OffUpper = new DevExpress.XtraEditors.SpinEdit();
         this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
         this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
         this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
         this.panelControlSummaryLevel = new DevExpress.XtraEditors.PanelControl();
         this.IsSummaryLevelCheckBox = new DevExpress.XtraEditors.CheckEdit();
         ((System.ComponentModel.ISupportInitialize)(this.panelControlGeneral)).BeginInit();
         this.panelControlGeneral.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
         this.panelControl6.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.imgEditLowerCritical.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.UpDownLowerCritical.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmpEditLowerCritical.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.imgEditLowerWarning.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.UpDownLowerWarning.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmpEditLowerWarning.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.imgEditUpperWarning.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.UpDownUpperWarning.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmpEditUpperWarning.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.imgEditUpperCritical.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.UpDownUpperCritical.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmpEditUpperCritical.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.UnityRadioGroup)).BeginInit();
         this.UnityRadioGroup.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.ValueOrReestrMinValue.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.ValueOrReestrMaxValue.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.panelControlIsSummaryLevel)).BeginInit();
         this.panelControlIsSummaryLevel.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.groupControlNullification)).BeginInit();
         this.groupControlNullification.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.groupEditLevelNullification.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.panelControlFiltration)).BeginInit();
         this.panelControlFiltration.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.UpDownNoiseTollerance.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.ReduceNoiseCheckEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.EditAcceptableDeviation.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.RemoveThrowsCheckEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.EditMathExpectation.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.AveragableCheckEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.TarePropertyComboBoxRegistry.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.groupControlMain)).BeginInit();
         this.groupControlMain.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.chkEditLevelFiltration.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.UpDownSkipBeforeOff.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.OffLowerSkip.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.OffLower.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.OffUpper.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.panelControlSummaryLevel)).BeginInit();
         this.panelControlSummaryLevel.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.IsSummaryLevelCheckBox.Properties)).BeginInit();
         this.SuspendLayout();
         // 
         // panelControlGeneral
         // 
         this.panelControlGeneral.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.panelControlGeneral.Controls.Add(this.panelControl6);
         this.panelControlGeneral.Controls.Add(this.UnityRadioGroup);
         this.panelControlGeneral.Controls.Add(this.panelControlIsSummaryLevel);
         this.panelControlGeneral.Controls.Add(this.panelControlSummaryLevel);
         this.panelControlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelControlGeneral.Location = new System.Drawing.Point(0, 0);
         this.panelControlGeneral.Name = "panelControlGeneral";
         this.panelControlGeneral.Size = new System.Drawing.Size(470, 547);
         this.panelControlGeneral.TabIndex = 0;
         // 
         // panelControl6
         // 
         this.panelControl6.Controls.Add(this.imgEditLowerCritical);
         this.panelControl6.Controls.Add(this.UpDownLowerCritical);
         this.panelControl6.Controls.Add(this.labelControl10);
         this.panelControl6.Controls.Add(this.cmpEditLowerCritical);
         this.panelControl6.Controls.Add(this.imgEditLowerWarning);
         this.panelControl6.Controls.Add(this.UpDownLowerWarning);
         this.panelControl6.Controls.Add(this.labelControl9);
         this.panelControl6.Controls.Add(this.cmpEditLowerWarning);
         this.panelControl6.Controls.Add(this.imgEditUpperWarning);
         this.panelControl6.Controls.Add(this.UpDownUpperWarning);
         this.panelControl6.Controls.Add(this.labelControl2);
         this.panelControl6.Controls.Add(this.cmpEditUpperWarning);
         this.panelControl6.Controls.Add(this.imgEditUpperCritical);
         this.panelControl6.Controls.Add(this.UpDownUpperCritical);
         this.panelControl6.Controls.Add(this.labelControl1);
         this.panelControl6.Controls.Add(this.cmpEditUpperCritical);
         this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelControl6.Location = new System.Drawing.Point(0, 408);
         this.panelControl6.Name = "panelControl6";
         this.panelControl6.Size = new System.Drawing.Size(470, 139);
         this.panelControl6.TabIndex = 0;
         this.panelControl6.Text = "";
         // 
         // imgEditLowerCritical
         // 
         this.imgEditLowerCritical.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.imgEditLowerCritical.Location = new System.Drawing.Point(345, 111);
         this.imgEditLowerCritical.Name = "imgEditLowerCritical";
         this.imgEditLowerCritical.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
         this.imgEditLowerCritical.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.imgEditLowerCritical.Properties.DropDownRows = 12;
         this.imgEditLowerCritical.Size = new System.Drawing.Size(116, 20);
         this.imgEditLowerCritical.TabIndex = 15;
         // 
         // UpDownLowerCritical
         // 
         this.UpDownLowerCritical.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.UpDownLowerCritical.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
         this.UpDownLowerCritical.Location = new System.Drawing.Point(262, 111);
         this.UpDownLowerCritical.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
         this.UpDownLowerCritical.Name = "UpDownLowerCritical";
         this.UpDownLowerCritical.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
         this.UpDownLowerCritical.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.UpDownLowerCritical.Properties.Mask.UseMaskAsDisplayFormat = true;
         this.UpDownLowerCritical.Size = new System.Drawing.Size(75, 20);
         this.UpDownLowerCritical.TabIndex = 14;
         // 
         // labelControl10
         // 
         this.labelControl10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.labelControl10.Location = new System.Drawing.Point(247, 114);
         this.labelControl10.Name = "labelControl10";
         this.labelControl10.Size = new System.Drawing.Size(8, 13);
         this.labelControl10.TabIndex = 13;
         this.labelControl10.Text = ":: :";
         // 
         // cmpEditLowerCritical
         // 
         this.cmpEditLowerCritical.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.cmpEditLowerCritical.Location = new System.Drawing.Point(10, 111);
         this.cmpEditLowerCritical.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
         this.cmpEditLowerCritical.Name = "cmpEditLowerCritical";
         this.cmpEditLowerCritical.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.cmpEditLowerCritical.Size = new System.Drawing.Size(230, 20);
         this.cmpEditLowerCritical.TabIndex = 12;
         this.cmpEditLowerCritical.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cmpEditUpperCritical_ButtonClick);
         this.cmpEditLowerCritical.EditValueChanged += new System.EventHandler(this.cmpEditUpperCritical_EditValueChanged);
         // 
         // imgEditLowerWarning
         // 
         this.imgEditLowerWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.imgEditLowerWarning.Location = new System.Drawing.Point(345, 83);
         this.imgEditLowerWarning.Name = "imgEditLowerWarning";
         this.imgEditLowerWarning.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
         this.imgEditLowerWarning.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.imgEditLowerWarning.Properties.DropDownRows = 12;
         this.imgEditLowerWarning.Size = new System.Drawing.Size(116, 20);
         this.imgEditLowerWarning.TabIndex = 11;
         // 
         // UpDownLowerWarning
         // 
         this.UpDownLowerWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.UpDownLowerWarning.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
         this.UpDownLowerWarning.Location = new System.Drawing.Point(262, 83);
         this.UpDownLowerWarning.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
         this.UpDownLowerWarning.Name = "UpDownLowerWarning";
         this.UpDownLowerWarning.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
         this.UpDownLowerWarning.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.UpDownLowerWarning.Properties.Mask.UseMaskAsDisplayFormat = true;
         this.UpDownLowerWarning.Size = new System.Drawing.Size(75, 20);
         this.UpDownLowerWarning.TabIndex = 10;
         // 
         // labelControl9
         // 
         this.labelControl9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.labelControl9.Location = new System.Drawing.Point(247, 86);
         this.labelControl9.Name = "labelControl9";
         this.labelControl9.Size = new System.Drawing.Size(8, 13);
         this.labelControl9.TabIndex = 9;
         this.labelControl9.Text = ":: :";
         // 
         // cmpEditLowerWarning
         // 
         this.cmpEditLowerWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.cmpEditLowerWarning.Location = new System.Drawing.Point(10, 83);
         this.cmpEditLowerWarning.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
         this.cmpEditLowerWarning.Name = "cmpEditLowerWarning";
         this.cmpEditLowerWarning.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.cmpEditLowerWarning.Size = new System.Drawing.Size(230, 20);
         this.cmpEditLowerWarning.TabIndex = 8;
         this.cmpEditLowerWarning.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cmpEditUpperCritical_ButtonClick);
         this.cmpEditLowerWarning.EditValueChanged += new System.EventHandler(this.cmpEditUpperCritical_EditValueChanged);
         // 
         // imgEditUpperWarning
         // 
         this.imgEditUpperWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.imgEditUpperWarning.Location = new System.Drawing.Point(345, 55);
         this.imgEditUpperWarning.Name = "imgEditUpperWarning";
         this.imgEditUpperWarning.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
         this.imgEditUpperWarning.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.imgEditUpperWarning.Properties.DropDownRows = 12;
         this.imgEditUpperWarning.Size = new System.Drawing.Size(116, 20);
         this.imgEditUpperWarning.TabIndex = 7;
         // 
         // UpDownUpperWarning
         // 
         this.UpDownUpperWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.UpDownUpperWarning.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
         this.UpDownUpperWarning.Location = new System.Drawing.Point(262, 55);
         this.UpDownUpperWarning.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
         this.UpDownUpperWarning.Name = "UpDownUpperWarning";
         this.UpDownUpperWarning.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
         this.UpDownUpperWarning.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.UpDownUpperWarning.Properties.Mask.UseMaskAsDisplayFormat = true;
         this.UpDownUpperWarning.Size = new System.Drawing.Size(75, 20);
         this.UpDownUpperWarning.TabIndex = 6;
         // 
         // labelControl2
         // 
         this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.labelControl2.Location = new System.Drawing.Point(247, 58);
         this.labelControl2.Name = "labelControl2";
         this.labelControl2.Size = new System.Drawing.Size(8, 13);
         this.labelControl2.TabIndex = 5;
         this.labelControl2.Text = ":: :";
         // 
         // cmpEditUpperWarning
         // 
         this.cmpEditUpperWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.cmpEditUpperWarning.Location = new System.Drawing.Point(10, 55);
         this.cmpEditUpperWarning.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
         this.cmpEditUpperWarning.Name = "cmpEditUpperWarning";
         this.cmpEditUpperWarning.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.cmpEditUpperWarning.Size = new System.Drawing.Size(230, 20);
         this.cmpEditUpperWarning.TabIndex = 4;
         this.cmpEditUpperWarning.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cmpEditUpperCritical_ButtonClick);
         this.cmpEditUpperWarning.EditValueChanged += new System.EventHandler(this.cmpEditUpperCritical_EditValueChanged);
         // 
         // imgEditUpperCritical
         // 
         this.imgEditUpperCritical.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.imgEditUpperCritical.Location = new System.Drawing.Point(345, 27);
         this.imgEditUpperCritical.Name = "imgEditUpperCritical";
         this.imgEditUpperCritical.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
         this.imgEditUpperCritical.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.imgEditUpperCritical.Properties.DropDownRows = 12;
         this.imgEditUpperCritical.Size = new System.Drawing.Size(116, 20);
         this.imgEditUpperCritical.TabIndex = 3;
         // 
         // UpDownUpperCritical
         // 
         this.UpDownUpperCritical.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.UpDownUpperCritical.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
         this.UpDownUpperCritical.Location = new System.Drawing.Point(262, 27);
         this.UpDownUpperCritical.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
         this.UpDownUpperCritical.Name = "UpDownUpperCritical";
         this.UpDownUpperCritical.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
         this.UpDownUpperCritical.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.UpDownUpperCritical.Properties.Mask.UseMaskAsDisplayFormat = true;
         this.UpDownUpperCritical.Size = new System.Drawing.Size(75, 20);
         this.UpDownUpperCritical.TabIndex = 2;
         // 
         // labelControl1
         // 
         this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.labelControl1.Location = new System.Drawing.Point(247, 30);
         this.labelControl1.Name = "labelControl1";
         this.labelControl1.Size = new System.Drawing.Size(8, 13);
         this.labelControl1.TabIndex = 1;
         this.labelControl1.Text = ":: :";
         // 
         // cmpEditUpperCritical
         // 
         this.cmpEditUpperCritical.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.cmpEditUpperCritical.Location = new System.Drawing.Point(10, 27);
         this.cmpEditUpperCritical.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
         this.cmpEditUpperCritical.Name = "cmpEditUpperCritical";
         this.cmpEditUpperCritical.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.cmpEditUpperCritical.Size = new System.Drawing.Size(230, 20);
         this.cmpEditUpperCritical.TabIndex = 0;
         this.cmpEditUpperCritical.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cmpEditUpperCritical_ButtonClick);
         this.cmpEditUpperCritical.EditValueChanged += new System.EventHandler(this.cmpEditUpperCritical_EditValueChanged);
         // 
         // UnityRadioGroup
         // 
         this.UnityRadioGroup.Controls.Add(this.labelControlMinValue);
         this.UnityRadioGroup.Controls.Add(this.labelControlMaxValue);
         this.UnityRadioGroup.Controls.Add(this.ValueOrReestrMinValue);
         this.UnityRadioGroup.Controls.Add(this.ValueOrReestrMaxValue);
         this.UnityRadioGroup.Dock = System.Windows.Forms.DockStyle.Top;
         this.UnityRadioGroup.Location = new System.Drawing.Point(0, 353);
         this.UnityRadioGroup.Name = "UnityRadioGroup";
         this.UnityRadioGroup.Size = new System.Drawing.Size(470, 55);
         this.UnityRadioGroup.TabIndex = 1;
         this.UnityRadioGroup.Text = "Единица измерения";
         // 
         // labelControlMinValue
         // 
         this.labelControlMinValue.Location = new System.Drawing.Point(12, 32);
         this.labelControlMinValue.Name = "labelControlMinValue";
         this.labelControlMinValue.Size = new System.Drawing.Size(44, 13);
         this.labelControlMinValue.TabIndex = 1;
         this.labelControlMinValue.Text = "Привязка";
         // 
         // labelControlMaxValue
         // 
         this.labelControlMaxValue.Location = new System.Drawing.Point(203, 32);
         this.labelControlMaxValue.Name = "labelControlMaxValue";
         this.labelControlMaxValue.Size = new System.Drawing.Size(48, 13);
         this.labelControlMaxValue.TabIndex = 3;
         this.labelControlMaxValue.Text = "";
         // 
         // ValueOrReestrMinValue
         // 
         this.ValueOrReestrMinValue.Location = new System.Drawing.Point(94, 28);
         this.ValueOrReestrMinValue.Name = "ValueOrReestrMinValue";
         this.ValueOrReestrMinValue.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
         this.ValueOrReestrMinValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.ValueOrReestrMinValue.Properties.IsFloat = true;
         this.ValueOrReestrMinValue.Properties.MaxValue = null;
         this.ValueOrReestrMinValue.Properties.MinValue = null;
         this.ValueOrReestrMinValue.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
         this.ValueOrReestrMinValue.Properties.ShowPopupCloseButton = false;
         this.ValueOrReestrMinValue.Size = new System.Drawing.Size(88, 20);
         this.ValueOrReestrMinValue.TabIndex = 2;
         // 
         // ValueOrReestrMaxValue
         // 
         this.ValueOrReestrMaxValue.Location = new System.Drawing.Point(288, 28);
         this.ValueOrReestrMaxValue.Name = "ValueOrReestrMaxValue";
         this.ValueOrReestrMaxValue.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
         this.ValueOrReestrMaxValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.ValueOrReestrMaxValue.Properties.IsFloat = true;
         this.ValueOrReestrMaxValue.Properties.MaxValue = null;
         this.ValueOrReestrMaxValue.Properties.MinValue = null;
         this.ValueOrReestrMaxValue.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
         this.ValueOrReestrMaxValue.Properties.ShowPopupCloseButton = false;
         this.ValueOrReestrMaxValue.Size = new System.Drawing.Size(88, 20);
         this.ValueOrReestrMaxValue.TabIndex = 4;
         // 
         // panelControlIsSummaryLevel
         // 
         this.panelControlIsSummaryLevel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.panelControlIsSummaryLevel.Controls.Add(this.groupControlNullification);
         this.panelControlIsSummaryLevel.Controls.Add(this.panelControlFiltration);
         this.panelControlIsSummaryLevel.Controls.Add(this.groupControlMain);
         this.panelControlIsSummaryLevel.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelControlIsSummaryLevel.Location = new System.Drawing.Point(0, 32);
         this.panelControlIsSummaryLevel.Name = "panelControlIsSummaryLevel";
         this.panelControlIsSummaryLevel.Size = new System.Drawing.Size(470, 321);
         this.panelControlIsSummaryLevel.TabIndex = 2;
         // 
         // groupControlNullification
         // 
         this.groupControlNullification.Controls.Add(this.groupEditLevelNullification);
         this.groupControlNullification.Controls.Add(this.labelControlNullification);
         this.groupControlNullification.Dock = System.Windows.Forms.DockStyle.Fill;
         this.groupControlNullification.Location = new System.Drawing.Point(0, 245);
         this.groupControlNullification.Name = "groupControlNullification";
         this.groupControlNullification.Size = new System.Drawing.Size(470, 76);
         this.groupControlNullification.TabIndex = 4;
         this.groupControlNullification.Text = "Общие настройки";
         // 
         // groupEditLevelNullification
         // 
         this.groupEditLevelNullification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.groupEditLevelNullification.Location = new System.Drawing.Point(10, 46);
         this.groupEditLevelNullification.Name = "groupEditLevelNullification";
         this.groupEditLevelNullification.Properties.DisplayMember = "NAME";
         this.groupEditLevelNullification.Properties.ValueMember = "ID";
         this.groupEditLevelNullification.Size = new System.Drawing.Size(451, 20);
         this.groupEditLevelNullification.TabIndex = 3;
         // 
         // labelControlNullification
         // 
         this.labelControlNullification.Location = new System.Drawing.Point(10, 28);
         this.labelControlNullification.Name = "labelControlNullification";
         this.labelControlNullification.Size = new System.Drawing.Size(157, 13);
         this.labelControlNullification.TabIndex = 2;
         this.labelControlNullification.Text = "Уровень ломает зависимость";
         // 
         // panelControlFiltration
         // 
         this.panelControlFiltration.Controls.Add(this.UpDownNoiseTollerance);
         this.panelControlFiltration.Controls.Add(this.LabelControlNoiseTollerance);
         this.panelControlFiltration.Controls.Add(this.ReduceNoiseCheckEdit);
         this.panelControlFiltration.Controls.Add(this.EditAcceptableDeviation);
         this.panelControlFiltration.Controls.Add(this.AcceptableDeviationLabel);
         this.panelControlFiltration.Controls.Add(this.RemoveThrowsCheckEdit);
         this.panelControlFiltration.Controls.Add(this.EditMathExpectation);
         this.panelControlFiltration.Controls.Add(this.MathExpectationLabel);
         this.panelControlFiltration.Controls.Add(this.AveragableCheckEdit);
         this.panelControlFiltration.Controls.Add(this.TarePropertyComboBoxRegistry);
         this.panelControlFiltration.Controls.Add(this.TarePropertyLabel);
         this.panelControlFiltration.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelControlFiltration.Location = new System.Drawing.Point(0, 129);
         this.panelControlFiltration.Name = "panelControlFiltration";
         this.panelControlFiltration.Size = new System.Drawing.Size(470, 116);
         this.panelControlFiltration.TabIndex = 0;
         // 
         // UpDownNoiseTollerance
         // 
         this.UpDownNoiseTollerance.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.UpDownNoiseTollerance.Enabled = false;
         this.UpDownNoiseTollerance.Location = new System.Drawing.Point(387, 62);
         this.UpDownNoiseTollerance.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
         this.UpDownNoiseTollerance.Name = "UpDownNoiseTollerance";
         this.UpDownNoiseTollerance.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
         this.UpDownNoiseTollerance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.UpDownNoiseTollerance.Properties.Mask.UseMaskAsDisplayFormat = true;
         this.UpDownNoiseTollerance.Properties.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
         this.UpDownNoiseTollerance.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            262144});
         this.UpDownNoiseTollerance.Size = new System.Drawing.Size(74, 20);
         this.UpDownNoiseTollerance.TabIndex = 9;
         // 
         // LabelControlNoiseTollerance
         // 
         this.LabelControlNoiseTollerance.Enabled = false;
         this.LabelControlNoiseTollerance.Location = new System.Drawing.Point(164, 65);
         this.LabelControlNoiseTollerance.Name = "LabelControlNoiseTollerance";
         this.LabelControlNoiseTollerance.Size = new System.Drawing.Size(108, 13);
         this.LabelControlNoiseTollerance.TabIndex = 8;
         this.LabelControlNoiseTollerance.Text = "Интервал подавления:";
         // 
         // ReduceNoiseCheckEdit
         // 
         this.ReduceNoiseCheckEdit.Location = new System.Drawing.Point(10, 62);
         this.ReduceNoiseCheckEdit.Name = "ReduceNoiseCheckEdit";
         this.ReduceNoiseCheckEdit.Properties.Caption = "Подавление шумов(метод Тьюки)";
         this.ReduceNoiseCheckEdit.Size = new System.Drawing.Size(147, 20);
         this.ReduceNoiseCheckEdit.TabIndex = 7;
         this.ReduceNoiseCheckEdit.CheckedChanged += new System.EventHandler(this.ReduceNoiseNoiseTollerance_CheckedChanged);
         // 
         // EditAcceptableDeviation
         // 
         this.EditAcceptableDeviation.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
         this.EditAcceptableDeviation.Enabled = false;
         this.EditAcceptableDeviation.Location = new System.Drawing.Point(387, 35);
         this.EditAcceptableDeviation.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
         this.EditAcceptableDeviation.Name = "EditAcceptableDeviation";
         this.EditAcceptableDeviation.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
         this.EditAcceptableDeviation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.EditAcceptableDeviation.Properties.Mask.UseMaskAsDisplayFormat = true;
         this.EditAcceptableDeviation.Properties.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
         this.EditAcceptableDeviation.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            262144});
         this.EditAcceptableDeviation.Size = new System.Drawing.Size(74, 20);
         this.EditAcceptableDeviation.TabIndex = 6;
         // 
         // AcceptableDeviationLabel
         // 
         this.AcceptableDeviationLabel.Enabled = false;
         this.AcceptableDeviationLabel.Location = new System.Drawing.Point(164, 38);
         this.AcceptableDeviationLabel.Name = "AcceptableDeviationLabel";
         this.AcceptableDeviationLabel.Size = new System.Drawing.Size(117, 13);
         this.AcceptableDeviationLabel.TabIndex = 5;
         this.AcceptableDeviationLabel.Text = "";
         // 
         // RemoveThrowsCheckEdit
         // 
         this.RemoveThrowsCheckEdit.Location = new System.Drawing.Point(10, 35);
         this.RemoveThrowsCheckEdit.Name = "RemoveThrowsCheckEdit";
         this.RemoveThrowsCheckEdit.Properties.Caption = "Фильтрация выбросов";
         this.RemoveThrowsCheckEdit.Size = new System.Drawing.Size(147, 20);
         this.RemoveThrowsCheckEdit.TabIndex = 4;
         this.RemoveThrowsCheckEdit.CheckedChanged += new System.EventHandler(this.RemoveThrowsCheckEdit_CheckedChanged);
         // 
         // EditMathExpectation
         // 
         this.EditMathExpectation.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
         this.EditMathExpectation.Enabled = false;
         this.EditMathExpectation.Location = new System.Drawing.Point(387, 88);
         this.EditMathExpectation.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
         this.EditMathExpectation.Name = "EditMathExpectation";
         this.EditMathExpectation.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
         this.EditMathExpectation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.EditMathExpectation.Properties.Mask.UseMaskAsDisplayFormat = true;
         this.EditMathExpectation.Properties.MaxValue = new decimal(new int[] {
            4320,
            0,
            0,
            0});
         this.EditMathExpectation.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
         this.EditMathExpectation.Size = new System.Drawing.Size(74, 20);
         this.EditMathExpectation.TabIndex = 3;
         // 
         // MathExpectationLabel
         // 
         this.MathExpectationLabel.Enabled = false;
         this.MathExpectationLabel.Location = new System.Drawing.Point(164, 92);
         this.MathExpectationLabel.Name = "MathExpectationLabel";
         this.MathExpectationLabel.Size = new System.Drawing.Size(150, 13);
         this.MathExpectationLabel.TabIndex = 2;
         this.MathExpectationLabel.Text = "Диапаз.поиска эталонов(сек):";
         // 
         // AveragableCheckEdit
         // 
         this.AveragableCheckEdit.Location = new System.Drawing.Point(10, 88);
         this.AveragableCheckEdit.Name = "AveragableCheckEdit";
         this.AveragableCheckEdit.Properties.Caption = "Фильтрация шума скользящим окном";
         this.AveragableCheckEdit.Size = new System.Drawing.Size(147, 20);
         this.AveragableCheckEdit.TabIndex = 1;
         this.AveragableCheckEdit.CheckedChanged += new System.EventHandler(this.RemoveThrowsCheckEdit_CheckedChanged);
         // 
         // TarePropertyComboBoxRegistry
         // 
         this.TarePropertyComboBoxRegistry.Location = new System.Drawing.Point(106, 7);
         this.TarePropertyComboBoxRegistry.Name = "TarePropertyComboBoxRegistry";
         this.TarePropertyComboBoxRegistry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, false, true, false, editorButtonImageOptions14, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject42, serializableAppearanceObject43, serializableAppearanceObject44, serializableAppearanceObject45, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
         this.TarePropertyComboBoxRegistry.Size = new System.Drawing.Size(184, 20);
         this.TarePropertyComboBoxRegistry.TabIndex = 0;
         this.TarePropertyComboBoxRegistry.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.TarePropertyComboBoxRegistry_QueryPopUp);
         this.TarePropertyComboBoxRegistry.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TarePropertyComboBoxRegistry_ButtonPressed);
         this.TarePropertyComboBoxRegistry.EditValueChanged += new System.EventHandler(this.TarePropertyComboBoxRegistry_EditValueChanged);
         this.TarePropertyComboBoxRegistry.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.TarePropertyComboBoxRegistry_EditValueChanging);
         this.TarePropertyComboBoxRegistry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TarePropertyComboBoxRegistry_KeyPress);
         // 
         // TarePropertyLabel
         // 
         this.TarePropertyLabel.Location = new System.Drawing.Point(10, 10);
         this.TarePropertyLabel.Name = "TarePropertyLabel";
         this.TarePropertyLabel.Size = new System.Drawing.Size(26, 13);
         this.TarePropertyLabel.TabIndex = 0;
         this.TarePropertyLabel.Text = "Тара:";
         // 
         // groupControlMain
         // 
         this.groupControlMain.Controls.Add(this.chkEditLevelFiltration);
         this.groupControlMain.Controls.Add(this.UpDownSkipBeforeOff);
         this.groupControlMain.Controls.Add(this.OffLowerSkip);
         this.groupControlMain.Controls.Add(this.labelControl7);
         this.groupControlMain.Controls.Add(this.labelControl6);
         this.groupControlMain.Controls.Add(this.OffLower);
         this.groupControlMain.Controls.Add(this.OffUpper);
         this.groupControlMain.Controls.Add(this.labelControl5);
         this.groupControlMain.Controls.Add(this.labelControl4);
         this.groupControlMain.Controls.Add(this.labelControl3);
         this.groupControlMain.Dock = System.Windows.Forms.DockStyle.Top;
         this.groupControlMain.Location = new System.Drawing.Point(0, 0);
         this.groupControlMain.Name = "groupControlMain";
         this.groupControlMain.Size = new System.Drawing.Size(470, 129);
         this.groupControlMain.TabIndex = 1;
         this.groupControlMain.Text = "Общие настройки";
         // 
         // chkEditLevelFiltration
         // 
         this.chkEditLevelFiltration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.chkEditLevelFiltration.Location = new System.Drawing.Point(10, 47);
         this.chkEditLevelFiltration.Name = "chkEditLevelFiltration";
         this.chkEditLevelFiltration.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.chkEditLevelFiltration.Properties.DisplayMember = "NAME";
         this.chkEditLevelFiltration.Properties.ValueMember = "ID";
         this.chkEditLevelFiltration.Size = new System.Drawing.Size(452, 20);
         this.chkEditLevelFiltration.TabIndex = 1;
         // 
         // UpDownSkipBeforeOff
         // 
         this.UpDownSkipBeforeOff.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
         this.UpDownSkipBeforeOff.Location = new System.Drawing.Point(387, 101);
         this.UpDownSkipBeforeOff.Name = "UpDownSkipBeforeOff";
         this.UpDownSkipBeforeOff.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.UpDownSkipBeforeOff.Properties.IsFloatValue = false;
         this.UpDownSkipBeforeOff.Properties.Mask.EditMask = "N00";
         this.UpDownSkipBeforeOff.Properties.Mask.UseMaskAsDisplayFormat = true;
         this.UpDownSkipBeforeOff.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
         this.UpDownSkipBeforeOff.Size = new System.Drawing.Size(62, 20);
         this.UpDownSkipBeforeOff.TabIndex = 9;
         // 
         // OffLowerSkip
         // 
         this.OffLowerSkip.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
         this.OffLowerSkip.Location = new System.Drawing.Point(387, 74);
         this.OffLowerSkip.Name = "OffLowerSkip";
         this.OffLowerSkip.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.OffLowerSkip.Properties.IsFloatValue = false;
         this.OffLowerSkip.Properties.Mask.EditMask = "N00";
         this.OffLowerSkip.Properties.Mask.UseMaskAsDisplayFormat = true;
         this.OffLowerSkip.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
         this.OffLowerSkip.Size = new System.Drawing.Size(62, 20);
         this.OffLowerSkip.TabIndex = 7;
         // 
         // labelControl7
         // 
         this.labelControl7.Location = new System.Drawing.Point(217, 105);
         this.labelControl7.Name = "labelControl7";
         this.labelControl7.Size = new System.Drawing.Size(130, 13);
         this.labelControl7.TabIndex = 8;
         this.labelControl7.Text = "Время до выкл. зоны(сек):";
         // 
         // labelControl6
         // 
         this.labelControl6.Location = new System.Drawing.Point(217, 78);
         this.labelControl6.Name = "labelControl6";
         this.labelControl6.Size = new System.Drawing.Size(117, 13);
         this.labelControl6.TabIndex = 6;
         this.labelControl6.Text = "";
         // 
         // OffLower
         // 
         this.OffLower.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
         this.OffLower.Location = new System.Drawing.Point(141, 101);
         this.OffLower.Name = "OffLower";
         this.OffLower.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
         this.OffLower.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.OffLower.Properties.IsFloatValue = false;
         this.OffLower.Properties.Mask.EditMask = "N00";
         this.OffLower.Properties.Mask.UseMaskAsDisplayFormat = true;
         this.OffLower.Size = new System.Drawing.Size(62, 20);
         this.OffLower.TabIndex = 5;
         // 
         // OffUpper
         // 
         this.OffUpper.EditValue = new decimal(new int[] {
            4095,
            0,
            0,
            0});
         this.OffUpper.Location = new System.Drawing.Point(141, 74);
         this.OffUpper.Name = "OffUpper";
         this.OffUpper.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
         this.OffUpper.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.OffUpper.Properties.IsFloatValue = false;
         this.OffUpper.Properties.Mask.EditMask = "N00";
         this.OffUpper.Properties.Mask.UseMaskAsDisplayFormat = true;
         this.OffUpper.Size = new System.Drawing.Size(62, 20);
         this.OffUpper.TabIndex = 3;
         // 
         // labelControl5
         // 
         this.labelControl5.Location = new System.Drawing.Point(10, 105);
         this.labelControl5.Name = "labelControl5";
         this.labelControl5.Size = new System.Drawing.Size(94, 13);
         this.labelControl5.TabIndex = 4;
         this.labelControl5.Text = "Нижняя граница:";
         // 
         // labelControl4
         // 
         this.labelControl4.Location = new System.Drawing.Point(10, 78);
         this.labelControl4.Name = "labelControl4";
         this.labelControl4.Size = new System.Drawing.Size(94, 13);
         this.labelControl4.TabIndex = 2;
         this.labelControl4.Text = "Верхняя граница:";
         // 
         // labelControl3
         // 
         this.labelControl3.Location = new System.Drawing.Point(10, 28);
         this.labelControl3.Name = "labelControl3";
         this.labelControl3.Size = new System.Drawing.Size(157, 13);
         this.labelControl3.TabIndex = 0;
         this.labelControl3.Text = "Уровень ломает зависимость";
         // 
         // panelControlSummaryLevel
         // 
         this.panelControlSummaryLevel.Controls.Add(this.IsSummaryLevelCheckBox);
         this.panelControlSummaryLevel.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelControlSummaryLevel.Location = new System.Drawing.Point(0, 0);
         this.panelControlSummaryLevel.Name = "panelControlSummaryLevel";
         this.panelControlSummaryLevel.Size = new System.Drawing.Size(470, 32);
         this.panelControlSummaryLevel.TabIndex = 0;
         // 
         // IsSummaryLevelCheckBox
         // 
         this.IsSummaryLevelCheckBox.Location = new System.Drawing.Point(10, 6);
         this.IsSummaryLevelCheckBox.Name = "IsSummaryLevelCheckBox";
         this.IsSummaryLevelCheckBox.Properties.Caption = "Участвует в сводном уровне";
         this.IsSummaryLevelCheckBox.Size = new System.Drawing.Size(147, 20);
         this.IsSummaryLevelCheckBox.TabIndex = 0;
         this.IsSummaryLevelCheckBox.CheckedChanged += new System.EventHandler(this.IsSummaryLevelCheckBoxCheckedChanged);
         // 
         // LevelMainSettingsUC
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         this.Controls.Add(this.panelControlGeneral);
         this.Name = "LevelMainSettingsUC";
         this.Size = new System.Drawing.Size(470, 547);
         this.Load += new System.EventHandler(this.LevelMainSettingsUC_Load);
         ((System.ComponentModel.ISupportInitialize)(this.panelControlGeneral)).EndInit();
         this.panelControlGeneral.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
         this.panelControl6.ResumeLayout(false);
         this.panelControl6.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.imgEditLowerCritical.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.UpDownLowerCritical.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmpEditLowerCritical.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.imgEditLowerWarning.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.UpDownLowerWarning.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmpEditLowerWarning.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.imgEditUpperWarning.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.UpDownUpperWarning.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmpEditUpperWarning.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.imgEditUpperCritical.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.UpDownUpperCritical.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmpEditUpperCritical.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.UnityRadioGroup)).EndInit();
         this.UnityRadioGroup.ResumeLayout(false);
         this.UnityRadioGroup.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.ValueOrReestrMinValue.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.ValueOrReestrMaxValue.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.panelControlIsSummaryLevel)).EndInit();
         this.panelControlIsSummaryLevel.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.groupControlNullification)).EndInit();
         this.groupControlNullification.ResumeLayout(false);
         this.groupControlNullification.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.groupEditLevelNullification.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.panelControlFiltration)).EndInit();
         this.panelControlFiltration.ResumeLayout(false);
         this.panelControlFiltration.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.UpDownNoiseTollerance.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.ReduceNoiseCheckEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.EditAcceptableDeviation.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.RemoveThrowsCheckEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.EditMathExpectation.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.AveragableCheckEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.TarePropertyComboBoxRegistry.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.groupControlMain)).EndInit();
         this.groupControlMain.ResumeLayout(false);
         this.groupControlMain.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.chkEditLevelFiltration.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.UpDownSkipBeforeOff.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.OffLowerSkip.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.OffLower.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.OffUpper.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.panelControlSummaryLevel)).EndInit();
         this.panelControlSummaryLevel.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.IsSummaryLevelCheckBox.Properties)).EndInit();
         this.ResumeLayout(false);
      }

      #region -------------- Переменные --------------

      // Локальные переменные

      System.ComponentModel.IContainer components;
      /// <summary>
      /// These controls are created and laid out only in InitializeComponent; RestoreSettings and
      /// the handlers address them through these fields.
      /// </summary>
      PanelControl panelControlGeneral;
      LabelControl labelControlMinValue;
      LabelControl labelControlMaxValue;
      LabelControl MathExpectationLabel;
      CheckEdit AveragableCheckEdit;
      CheckEdit RemoveThrowsCheckEdit;
      SpinEdit EditAcceptableDeviation;
      LabelControl AcceptableDeviationLabel;
      SpinEdit EditMathExpectation;
      GroupControl groupControlMain;
      LabelControl labelControl3;
      PanelControl panelControlIsSummaryLevel;
      SpinEdit UpDownSkipBeforeOff;
      SpinEdit OffLowerSkip;
      LabelControl labelControl7;
      LabelControl labelControl6;
      SpinEdit OffLower;
      SpinEdit OffUpper;
      LabelControl labelControl5;
      LabelControl labelControl4;
      CheckedComboBoxEdit chkEditLevelFiltration;
      GroupControl UnityRadioGroup;
      PanelControl panelControlFiltration;
      LabelControl TarePropertyLabel;
      ComboBoxEdit TarePropertyComboBoxRegistry;
      /// <summary>
      /// Each alarm boundary row is a caption ButtonEdit, a limit SpinEdit and an image
      /// ImageComboBoxEdit, placed together in panelControl6.
      /// </summary>
      SpinEdit UpDownUpperCritical;
      ImageComboBoxEdit imgEditUpperCritical;
      GroupControl panelControl6;
      SpinEdit UpDownLowerCritical;
      ImageComboBoxEdit imgEditLowerCritical;
      SpinEdit UpDownLowerWarning;
      ImageComboBoxEdit imgEditLowerWarning;
      SpinEdit UpDownUpperWarning;
      ImageComboBoxEdit imgEditUpperWarning;
      PanelControl panelControlSummaryLevel;
      CheckEdit IsSummaryLevelCheckBox;
      SpinEdit UpDownNoiseTollerance;
      LabelControl LabelControlNoiseTollerance;
      CheckEdit ReduceNoiseCheckEdit;
      /// <summary>
      /// Both editors are set up in RestoreSettings as String-typed registry bindings, with no
      /// numeric limits, on every call.
      /// </summary>
      ValueOrReestrPopupContainer ValueOrReestrMinValue;
      ValueOrReestrPopupContainer ValueOrReestrMaxValue;
      GroupControl groupControlNullification;
      CheckedComboBoxEdit groupEditLevelNullification;
      LabelControl labelControlNullification;
      LabelControl labelControl10;
      LabelControl labelControl9;
      LabelControl labelControl2;
      LabelControl labelControl1;
      /// <summary>
      /// These four editors are the keys GetCaption compares against; adding a boundary row
      /// requires a new branch there and a new caption field.
      /// </summary>
      ButtonEdit cmpEditLowerCritical;
      ButtonEdit cmpEditLowerWarning;
      ButtonEdit cmpEditUpperWarning;
      ButtonEdit cmpEditUpperCritical;
      #endregion
   }
}
