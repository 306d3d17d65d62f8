/*
 * Provides the temperature page of a designer wizard's main settings. It holds parameter filters,
 * shutdown limits, skip counts, two threshold popups and four state rows (upper critical, upper
 * warning, lower warning, lower critical), and each row has a limit, an image and an editable
 * multi-language caption. The parameterized constructor fills the image and filter lists,
 * RestoreSettings loads a TemperatureMainSettings object into the editors, and GetSettings reads
 * the editors back into a new one. Filter choices round-trip through parameter Guids: expression
 * parameters are stored by Guid and URSPO base parameters by field name, both resolved against the
 * list built from ParamsList and the shell provider. The four caption objects are shared between
 * the text boxes, the caption dialog and the stored settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Extenders;
using System.IO;
using DevExpress.XtraEditors;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
	/// <summary>
	/// Gets ParamsList, baseShellProvider and CurrGuid from BasicMainSettingsUC, and overrides its
	/// GetSettings and RestoreSettings pair.
	/// </summary>
	public class TemperatureMainSettingsUC : BasicMainSettingsUC
	{
        /// <summary>
        /// Each of these four caption holders belongs to one state row and starts with default text
        /// in several languages. Users edit it through the matching ButtonEdit, RestoreSettings may
        /// replace it, and GetSettings serializes it with CreateStore.
        /// </summary>
        DeviceMultiCaption UpperCriticalDescription = new DeviceMultiCaption("TMSUC_RU_Для текущего монитора выбранного устройства введены значения границ состояний по температуре.", "TMSUC_EN_For the current monitor of the selected device, temperature state limits are entered.", "TMSUC_RO_Pentru monitorul curent al dispozitivului selectat, au fost introduse valori pentru limitele de stare ale temperaturii.", "TMSUC_KZ_Температура монитор үшін таңдалған құрылғы, мониторинг күйі шегі температурасы мәндері нақтыланды.", "TMSUC_TG_Для монитор интихобшудаи муҳофизаткунанда. Ба магнит мавқеъҳои лимит харорат дохил шуданд.", "TMSUC_UZ_Танланган қурилма назоратчи учун ҳарорат ҳолатлари қиймати киритиллар.");
        DeviceMultiCaption UpperWarningDescription = new DeviceMultiCaption("TMSUC_RU_Заданы границы температуры для выбранного монитора:", "TMSUC_EN_The temperature limits are set for the selected monitor:", "TMSUC_RO_Au fost stabilite limitele de temperatură pentru monitorul selectat:", "TMSUC_KZ_Таңдалған монитор үшін температура шектері белгіленеді:", "TMSUC_TG_Барои монитор интихобшуда ҳудудҳо ҳарорат муқаррар карданд:", "TMSUC_UZ_Танланган монитор учун ҳудудлар ҳарорат ўрнатилади:");
        DeviceMultiCaption LowerCriticalDescription = new DeviceMultiCaption("TMSUC_RU_Граница определения недогрева по температуре, ниже которой устройство отключится.", "TMSUC_EN_The lower temperature limit is used to determine the undercooling below which it will turn off.", "TMSUC_RO_Valoarea temperaturii de subîncălzire este utilizată pentru a determina temperatura sub care dispozitivul se va opri.", "TMSUC_KZ_Төменгі температура өзекбұрымы құрылғысын анықтау үшін қолданылады, өшірулі болады.", "TMSUC_TG_Ба муайян кардани харорати поён аст, ки пойинтар аз он ҷамъоварӣ мешавад вайрон.", "TMSUC_UZ_Паст ҳарорат чегараси паст аниқлаш учун фойдаланилади, ўчирилган бўлади.");
        DeviceMultiCaption LowerWarningDescription = new DeviceMultiCaption("TMSUC_RU_Граница определения перегрева по температуре, ниже которой устройство отключится.", "TMSUC_EN_The upper temperature limit is used to determine the overheating below which it will turn off.", "TMSUC_RO_Valoarea temperaturii superioare este utilizată pentru a determina temperatura scăzută sub care dispozitivul se va opri.", "TMSUC_KZ_Жоғарғы температура шегі өшірілгеннен төмен температурамен асып кетуді анықтау үшін қолданылады.", "TMSUC_TG_Ба муайян кардани ҳарорати поёнтарин бештар аз он дастгоҳ ба кор намеравад баланд.", "TMSUC_UZ_Юқори ҳарорат чегараси ўчирилган пастроқ ҳарорат чегараси бор қурилмасы ёқилади аниқлаш учун ишлатилади.");

        /// <summary>
        /// Only Dispose touches this container, and only when it is non-null.
        /// </summary>
        System.ComponentModel.IContainer components = null;
        PanelControl MainPanelControl;
        PanelControl TemperatureGroup1PanelControl;
        LabelControl CheckCountLabelControl;
        ValueOrReestrPopupContainer MinValueVoRP;
        ValueOrReestrPopupContainer MaxValueVoRP;
        LabelControl MaxValueVoRPLabelControl;
        LabelControl MinValueVoRPLabelControl;
        GroupControl TemperatureGroup2GrpoupControl;
        SpinEdit LowerCriticalLimitSpinEdit;
        ImageComboBoxEdit LowerCriticalImageSelectionComboBox;
        SpinEdit LowerWarningLimitSpinEdit;
        ImageComboBoxEdit LowerWarningImageSelectionComboBox;
        SpinEdit UpperWarningLimitSpinEdit;
        ImageComboBoxEdit UpperWarningImageSelectionComboBox;
        SpinEdit UpperCriticalLimitSpinEdit;
        ImageComboBoxEdit UpperCriticalImageSelectionComboBox;
        GroupControl TemperatureGroup3GrpoupControl;
        CheckedComboBoxEdit FilterParametersCheckedComboBoxEdit;
        SpinEdit SkipAfterOnSpinEdit;
        SpinEdit SkipBeforeOffSpinEdit;
        LabelControl SkipBeforeOffLabelControl;
        LabelControl SkipAfterOnLabelControl;
        SpinEdit OffLowerLimitSpinEdit;
        SpinEdit OffUpperLimitSpinEdit;
        LabelControl OffUpperLimitLabelControl;
        LabelControl LowerLabelControl;
        LabelControl UpperLimitLabelControl;
        ButtonEdit UpperCriticalButtonEdit;
        LabelControl UpperWarningCoLabelControl;
        ButtonEdit UpperWarningButtonEdit;
        LabelControl LowerWarningLabelControl2;
        ButtonEdit LowerWarningButtonEdit;
        LabelControl LowerCriticalLabelControl2;
        ButtonEdit LowerCriticalButtonEdit;
        LabelControl UpperCriticalLabelControl;
        /// <summary>
        /// Builds the layout only, without image items, a filter data source or cleared limits. On
        /// such an instance GetSettings iterates an empty filter list and returns limits of 0 from
        /// the designer defaults.
        /// </summary>
        public TemperatureMainSettingsUC()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Attached to Load in InitializeComponent; its body is empty, so loading adds no
        /// behaviour.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// InitializeComponent must run before any editor is touched, because every field below is
        /// created there.
        /// </summary>
        public TemperatureMainSettingsUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> _ParamsList) : base(_baseShellProvider, _CurrGuid, _ParamsList)
        {
            InitializeComponent();
            // Clears the designer default of 0 on the four state limits so that an untouched limit
            // reads back as null in GetSettings rather than 0. The two threshold popups also start
            // empty.
            MinValueVoRP.EditValue = null;
            MaxValueVoRP.EditValue = null;
            UpperCriticalLimitSpinEdit.EditValue = null;
            UpperWarningLimitSpinEdit.EditValue = null;
            LowerWarningLimitSpinEdit.EditValue = null;
            LowerCriticalLimitSpinEdit.EditValue = null;
            // Alpha 40 of 255 gives each image picker a faint tint of its state's colour behind
            // the selection.
            UpperCriticalImageSelectionComboBox.BackColor = System.Drawing.Color.FromArgb(40, System.Drawing.Color.Red);
            UpperWarningImageSelectionComboBox.BackColor = System.Drawing.Color.FromArgb(40, System.Drawing.Color.Orange);
            LowerWarningImageSelectionComboBox.BackColor = System.Drawing.Color.FromArgb(40, System.Drawing.Color.DeepSkyBlue);
            LowerCriticalImageSelectionComboBox.BackColor = System.Drawing.Color.FromArgb(40, System.Drawing.Color.Blue);
            // Builds one item per image in the shared collection. The description is the key
            // without its extension, the value is the full key and the image index is i. For
            // example, a third image keyed "hot.png" gives description "hot", value "hot.png" and
            // index 2.
            DevExpress.Utils.ImageCollection imageCollection = DesignerPanel.SmallImages;
            DevExpress.XtraEditors.Controls.ImageComboBoxItem[] imageComboBoxItems = new DevExpress.XtraEditors.Controls.ImageComboBoxItem[imageCollection.Images.Count];
            for (int i = 0; i < imageCollection.Images.Count; i++)
            {
                imageComboBoxItems[i] = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Path.ChangeExtension(imageCollection.Images.Keys[i], null), imageCollection.Images.Keys[i], i);
            }
            // All four pickers get the same image collection and the same item array, so their
            // EditValue is an image key string that GetSettings stores through ToString.
            LowerCriticalImageSelectionComboBox.Properties.SmallImages = DesignerPanel.SmallImages;
            LowerCriticalImageSelectionComboBox.Properties.Items.AddRange(imageComboBoxItems);
            LowerWarningImageSelectionComboBox.Properties.SmallImages = DesignerPanel.SmallImages;
            LowerWarningImageSelectionComboBox.Properties.Items.AddRange(imageComboBoxItems);
            UpperWarningImageSelectionComboBox.Properties.SmallImages = DesignerPanel.SmallImages;
            UpperWarningImageSelectionComboBox.Properties.Items.AddRange(imageComboBoxItems);
            UpperCriticalImageSelectionComboBox.Properties.SmallImages = DesignerPanel.SmallImages;
            UpperCriticalImageSelectionComboBox.Properties.Items.AddRange(imageComboBoxItems);
            // Filter items come from this data source using the DisplayMember and ValueMember
            // names set in InitializeComponent. GetSettings casts each item value to Guid, so
            // ValueMember must yield parameter Guids.
            FilterParametersCheckedComboBoxEdit.Properties.DataSource = ZennoDor.Modules.DeviceDataHandler.Extenders.GetLevelsFiltrationDS(base.ParamsList, base.baseShellProvider);
            FilterParametersCheckedComboBoxEdit.Properties.DropDownRows = 12;
        }

        /// <summary>
        /// Creates a fresh TemperatureMainSettings on every call and copies editor values into it
        /// without validating ranges or ordering between limits.
        /// </summary>
        public override BasicMainSettings GetSettings()
        {
            TemperatureMainSettings m = new TemperatureMainSettings();
            // Handles only checked items. For each one it rebuilds the filtration list and takes
            // the first DesignerParamExpression with the same Guid, skipping the item when none
            // matches.
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in FilterParametersCheckedComboBoxEdit.Properties.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    DesignerParamExpression desparamexpr = ((from dparam in ZennoDor.Modules.DeviceDataHandler.Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider).OfType<DesignerParamExpression>()
                                                             where dparam.ParamGuid == (Guid)item.Value
                                                             select dparam).FirstOrDefault());
                    if (desparamexpr != null)
                        switch (desparamexpr.paramType)
                        {
                            case ParamType.BaseParamExpression:
                                m.FiltrationExpressionGuidList.Add(desparamexpr.ParamGuid);
                                break;
                            case ParamType.BaseParamURSPO:
                                m.FiltrationBaseParamFieldList.Add(desparamexpr.ParamField);
                                break;
                        }
                }
            }
            // Nullable casts return null when an editor allowing null input is empty. The two skip
            // counts use non-nullable casts, so both skip editors must hold a value; they default
            // to 3 and allow no null input.
            m.OffUpperLimit = (decimal?)(OffUpperLimitSpinEdit.EditValue);
            m.MaxValueVoRP = (ValueOrReestrParam)MaxValueVoRP.EditValue;
            m.UpperCriticalDescription = UpperCriticalDescription.CreateStore();
            m.OffLowerLimit = (decimal?)(OffLowerLimitSpinEdit.EditValue);
            m.MinValueVoRP = (ValueOrReestrParam)MinValueVoRP.EditValue;
            m.SkipBeforeOff = (decimal)SkipBeforeOffSpinEdit.EditValue;
            m.SkipAfterOn = (decimal)SkipAfterOnSpinEdit.EditValue;
            // The null-conditional operator yields null when no image is chosen in a picker.
            m.UpperCriticalImage = UpperCriticalImageSelectionComboBox.EditValue?.ToString();
            m.UpperCriticalLimit = (decimal?)(UpperCriticalLimitSpinEdit.EditValue);
            m.UpperWarningDescription = UpperWarningDescription.CreateStore();
            m.UpperWarningImage = UpperWarningImageSelectionComboBox.EditValue?.ToString();
            m.UpperWarningLimit = (decimal?)(UpperWarningLimitSpinEdit.EditValue);
            m.LowerWarningDescription = LowerWarningDescription.CreateStore();
            m.LowerWarningImage = LowerWarningImageSelectionComboBox.EditValue?.ToString();
            m.LowerWarningLimit = (decimal?)(LowerWarningLimitSpinEdit.EditValue);
            m.LowerCriticalDescription = LowerCriticalDescription.CreateStore();
            m.LowerCriticalImage = LowerCriticalImageSelectionComboBox.EditValue?.ToString();
            m.LowerCriticalLimit = (decimal?)(LowerCriticalLimitSpinEdit.EditValue);
            return (m);
        }

        /// <summary>
        /// Sets up the two popups before the type check, so they are configured even when settings
        /// is null or of another type. The button captions are pushed at the end in every case.
        /// </summary>
        public override void RestoreSettings(BasicMainSettings settings)
        {
            TemperatureMainSettings mainSettings;

            // Both popups are configured the same way, against the current shell provider and
            // CurrGuid, before any value is assigned to them.
            MinValueVoRP.setTypeAndLimits(true);
            MinValueVoRP.setAGParams(baseShellProvider, CurrGuid, GarraTix.PropType.UInt32, false);
            MaxValueVoRP.setTypeAndLimits(true);
            MaxValueVoRP.setAGParams(baseShellProvider, CurrGuid, GarraTix.PropType.UInt32, false);

            // When settings is null or not a TemperatureMainSettings, the editors keep their
            // current values and only the caption boxes are refreshed below.
            if ((mainSettings = settings as TemperatureMainSettings) != null)
            {
                // Collects the Guids to check as one ";"-terminated string. Two matches give
                // "guidA;guidB;", which SetEditValue receives in a single call. Stored Guids that
                // no longer resolve are skipped.
                string ExprGuidList = "";
                foreach (Guid item in mainSettings.FiltrationExpressionGuidList)
                {
                    DesignerParamExpression desparamexpr = ((from dparam in ZennoDor.Modules.DeviceDataHandler.Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider).OfType<DesignerParamExpression>()
                                                             where dparam.ParamGuid == item
                                                             select dparam).FirstOrDefault());
                    if (desparamexpr != null)
                        ExprGuidList += (desparamexpr.ParamGuid.ToString() + ";");
                }
                // Base parameters are matched back by ParamField and then written as their Guid,
                // because the combo's values are Guids. The first match wins when several entries
                // share a field.
                foreach (string item in mainSettings.FiltrationBaseParamFieldList)
                {
                    DesignerParamExpression desparamexpr = ((from dparam in ZennoDor.Modules.DeviceDataHandler.Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider).OfType<DesignerParamExpression>()
                                                             where dparam.ParamField == item
                                                             select dparam).FirstOrDefault());
                    if (desparamexpr != null)
                        ExprGuidList += (desparamexpr.ParamGuid.ToString() + ";");
                }

                FilterParametersCheckedComboBoxEdit.SetEditValue(ExprGuidList);

                OffUpperLimitSpinEdit.EditValue = mainSettings.OffUpperLimit;
                // Each popup gets its stored value and is refreshed immediately after the
                // assignment.
                MaxValueVoRP.EditValue = mainSettings.MaxValueVoRP;
                MaxValueVoRP.Refresh();
                // Replaces the caption holder's contents with the stored caption before the box
                // text is set from it.
                UpperCriticalDescription.LoadMultiCaption(mainSettings.UpperCriticalDescription);
                OffLowerLimitSpinEdit.EditValue = mainSettings.OffLowerLimit;
                MinValueVoRP.EditValue = mainSettings.MinValueVoRP;
                MinValueVoRP.Refresh();
                // Plain decimal values are boxed into the skip editors. GetSettings later unboxes
                // them with non-nullable casts.
                SkipBeforeOffSpinEdit.EditValue = mainSettings.SkipBeforeOff;
                SkipAfterOnSpinEdit.EditValue = mainSettings.SkipAfterOn;
                UpperCriticalImageSelectionComboBox.EditValue = mainSettings.UpperCriticalImage;
                UpperCriticalLimitSpinEdit.EditValue = mainSettings.UpperCriticalLimit;
                UpperWarningDescription.LoadMultiCaption(mainSettings.UpperWarningDescription);
                UpperWarningImageSelectionComboBox.EditValue = mainSettings.UpperWarningImage;
                UpperWarningLimitSpinEdit.EditValue = mainSettings.UpperWarningLimit;
                LowerWarningDescription.LoadMultiCaption(mainSettings.LowerWarningDescription);
                LowerWarningImageSelectionComboBox.EditValue = mainSettings.LowerWarningImage;
                LowerWarningLimitSpinEdit.EditValue = mainSettings.LowerWarningLimit;
                LowerCriticalDescription.LoadMultiCaption(mainSettings.LowerCriticalDescription);
                LowerCriticalImageSelectionComboBox.EditValue = mainSettings.LowerCriticalImage;
                LowerCriticalLimitSpinEdit.EditValue = mainSettings.LowerCriticalLimit;
            }

            // Runs after loading so the boxes show the loaded captions, or the default ones when
            // nothing was loaded. ExpressionButtonEdit_EditValueChanged copies the same text back
            // into the caption.
            UpperCriticalButtonEdit.EditValue = UpperCriticalDescription.Caption;
            UpperWarningButtonEdit.EditValue = UpperWarningDescription.Caption;
            LowerWarningButtonEdit.EditValue = LowerWarningDescription.Caption;
            LowerCriticalButtonEdit.EditValue = LowerCriticalDescription.Caption;

        }



        /// <summary>
        /// Matches the sender by reference against the first three ButtonEdits. Anything else,
        /// including null or the lower critical box, returns LowerCriticalDescription.
        /// </summary>
        private MultiCaption GetMulticaption(object sender)
        {
            switch (sender)
            {
                case DevExpress.XtraEditors.ButtonEdit A when A == UpperCriticalButtonEdit: return (UpperCriticalDescription);
                case DevExpress.XtraEditors.ButtonEdit A when A == UpperWarningButtonEdit: return (UpperWarningDescription);
                case DevExpress.XtraEditors.ButtonEdit A when A == LowerWarningButtonEdit: return (LowerWarningDescription);
                default: return (LowerCriticalDescription);
            }

        }

        /// <summary>
        /// Opens a modal editor on the shared MultiCaption object. Because the dialog works on that
        /// same object, only the box text needs updating afterwards, and only when the dialog
        /// reports modified as true.
        /// </summary>
        private void ExpressionButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            MultiCaption multiCaption = GetMulticaption(sender);
            // The dialog copies the control's RightToLeft setting and is translated before
            // ShowDialog, so it opens in the same direction and language.
            ConstructorEditCaptionForm captionForm = new ConstructorEditCaptionForm() { RightToLeft = this.RightToLeft };
            captionForm.TranslateForm();
            captionForm.multiCaption = multiCaption;
            captionForm.ShowDialog(this);
            if (captionForm.modified == true)
            {
                (sender as ButtonEdit).Text = multiCaption.Caption;
            }
        }

        /// <summary>
        /// Keeps the caption in sync with text typed directly into a box, so a later CreateStore in
        /// GetSettings includes those edits.
        /// </summary>
        private void ExpressionButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            MultiCaption multiCaption = GetMulticaption(sender);
            multiCaption.Caption = (sender as ButtonEdit).Text;
        }




        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only when disposing is true, meaning a call from
            // Dispose() rather than from a finalizer. The base class is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainPanelControl = new DevExpress.XtraEditors.PanelControl();
            TemperatureGroup2GrpoupControl = new DevExpress.XtraEditors.GroupControl();
            LowerCriticalImageSelectionComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            LowerCriticalLimitSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            LowerCriticalLabelControl2 = new DevExpress.XtraEditors.LabelControl();
            LowerCriticalButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            LowerWarningImageSelectionComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            LowerWarningLimitSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            LowerWarningLabelControl2 = new DevExpress.XtraEditors.LabelControl();
            LowerWarningButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            UpperWarningImageSelectionComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            UpperWarningLimitSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            UpperWarningCoLabelControl = new DevExpress.XtraEditors.LabelControl();
            UpperWarningButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            UpperCriticalImageSelectionComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            UpperCriticalLimitSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            UpperCriticalLabelControl = new DevExpress.XtraEditors.LabelControl();
            UpperCriticalButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            TemperatureGroup1PanelControl = new DevExpress.XtraEditors.PanelControl();
            MaxValueVoRPLabelControl = new DevExpress.XtraEditors.LabelControl();
            MinValueVoRP = new ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings.ValueOrReestrPopupContainer();
            MaxValueVoRP = new ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings.ValueOrReestrPopupContainer();
            LowerLabelControl = new DevExpress.XtraEditors.LabelControl();
            MinValueVoRPLabelControl = new DevExpress.XtraEditors.LabelControl();
            TemperatureGroup3GrpoupControl = new DevExpress.XtraEditors.GroupControl();
            FilterParametersCheckedComboBoxEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            SkipBeforeOffSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            SkipAfterOnSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            SkipAfterOnLabelControl = new DevExpress.XtraEditors.LabelControl();
            SkipBeforeOffLabelControl = new DevExpress.XtraEditors.LabelControl();
            OffLowerLimitSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            OffUpperLimitSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            OffUpperLimitLabelControl = new DevExpress.XtraEditors.LabelControl();
            UpperLimitLabelControl = new DevExpress.XtraEditors.LabelControl();
            CheckCountLabelControl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.MainPanelControl)).BeginInit();
            MainPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(TemperatureGroup2GrpoupControl)).BeginInit();
            TemperatureGroup2GrpoupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(LowerCriticalImageSelectionComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(LowerCriticalLimitSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(LowerCriticalButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(LowerWarningImageSelectionComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(LowerWarningLimitSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(LowerWarningButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(UpperWarningImageSelectionComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(UpperWarningLimitSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(UpperWarningButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(UpperCriticalImageSelectionComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(UpperCriticalLimitSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(UpperCriticalButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(TemperatureGroup1PanelControl)).BeginInit();
            TemperatureGroup1PanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(MinValueVoRP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(MaxValueVoRP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(TemperatureGroup3GrpoupControl)).BeginInit();
            TemperatureGroup3GrpoupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(FilterParametersCheckedComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SkipBeforeOffSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SkipAfterOnSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(OffLowerLimitSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(OffUpperLimitSpinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // MainPanelControl
            // 
            MainPanelControl.Controls.Add(TemperatureGroup2GrpoupControl);
            MainPanelControl.Controls.Add(TemperatureGroup1PanelControl);
            MainPanelControl.Controls.Add(TemperatureGroup3GrpoupControl);
            MainPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            MainPanelControl.Location = new System.Drawing.Point(0, 0);
            MainPanelControl.Name = "MainPanelControl";
            MainPanelControl.Size = new System.Drawing.Size(412, 339);
            MainPanelControl.TabIndex = 28;
            // 
            // TemperatureGroup2GrpoupControl
            // 
            TemperatureGroup2GrpoupControl.Controls.Add(LowerCriticalImageSelectionComboBox);
            TemperatureGroup2GrpoupControl.Controls.Add(LowerCriticalLimitSpinEdit);
            TemperatureGroup2GrpoupControl.Controls.Add(LowerCriticalLabelControl2);
            TemperatureGroup2GrpoupControl.Controls.Add(LowerCriticalButtonEdit);
            TemperatureGroup2GrpoupControl.Controls.Add(LowerWarningImageSelectionComboBox);
            TemperatureGroup2GrpoupControl.Controls.Add(LowerWarningLimitSpinEdit);
            TemperatureGroup2GrpoupControl.Controls.Add(LowerWarningLabelControl2);
            TemperatureGroup2GrpoupControl.Controls.Add(LowerWarningButtonEdit);
            TemperatureGroup2GrpoupControl.Controls.Add(UpperWarningImageSelectionComboBox);
            TemperatureGroup2GrpoupControl.Controls.Add(UpperWarningLimitSpinEdit);
            TemperatureGroup2GrpoupControl.Controls.Add(UpperWarningCoLabelControl);
            TemperatureGroup2GrpoupControl.Controls.Add(UpperWarningButtonEdit);
            TemperatureGroup2GrpoupControl.Controls.Add(UpperCriticalImageSelectionComboBox);
            TemperatureGroup2GrpoupControl.Controls.Add(UpperCriticalLimitSpinEdit);
            TemperatureGroup2GrpoupControl.Controls.Add(UpperCriticalLabelControl);
            TemperatureGroup2GrpoupControl.Controls.Add(UpperCriticalButtonEdit);
            TemperatureGroup2GrpoupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            TemperatureGroup2GrpoupControl.Location = new System.Drawing.Point(2, 198);
            TemperatureGroup2GrpoupControl.Name = "TemperatureGroup2GrpoupControl";
            TemperatureGroup2GrpoupControl.Size = new System.Drawing.Size(408, 139);
            TemperatureGroup2GrpoupControl.TabIndex = 2;
            TemperatureGroup2GrpoupControl.Text = "Границы состояния по температуре";
            // 
            // LowerCriticalImageSelectionComboBox
            // 
            LowerCriticalImageSelectionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            LowerCriticalImageSelectionComboBox.Location = new System.Drawing.Point(286, 111);
            LowerCriticalImageSelectionComboBox.Name = "LowerCriticalImageSelectionComboBox";
            LowerCriticalImageSelectionComboBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            LowerCriticalImageSelectionComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            LowerCriticalImageSelectionComboBox.Properties.DropDownRows = 12;
            LowerCriticalImageSelectionComboBox.Size = new System.Drawing.Size(116, 20);
            LowerCriticalImageSelectionComboBox.TabIndex = 15;
            // 
            // LowerCriticalLimitSpinEdit
            // 
            LowerCriticalLimitSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            LowerCriticalLimitSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            LowerCriticalLimitSpinEdit.Location = new System.Drawing.Point(204, 111);
            LowerCriticalLimitSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            LowerCriticalLimitSpinEdit.Name = "LowerCriticalLimitSpinEdit";
            LowerCriticalLimitSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            LowerCriticalLimitSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            LowerCriticalLimitSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            LowerCriticalLimitSpinEdit.Size = new System.Drawing.Size(75, 20);
            LowerCriticalLimitSpinEdit.TabIndex = 14;
            // 
            // LowerCriticalLabelControl2
            // 
            LowerCriticalLabelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            LowerCriticalLabelControl2.Location = new System.Drawing.Point(192, 114);
            LowerCriticalLabelControl2.Name = "LowerCriticalLabelControl2";
            LowerCriticalLabelControl2.Size = new System.Drawing.Size(8, 13);
            LowerCriticalLabelControl2.TabIndex = 13;
            LowerCriticalLabelControl2.Text = "x";
            // 
            // LowerCriticalButtonEdit
            // 
            LowerCriticalButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            LowerCriticalButtonEdit.Location = new System.Drawing.Point(10, 111);
            LowerCriticalButtonEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            LowerCriticalButtonEdit.Name = "LowerCriticalButtonEdit";
            LowerCriticalButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            LowerCriticalButtonEdit.Size = new System.Drawing.Size(178, 20);
            LowerCriticalButtonEdit.TabIndex = 12;
            LowerCriticalButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(ExpressionButtonEdit_ButtonClick);
            LowerCriticalButtonEdit.EditValueChanged += new EventHandler(ExpressionButtonEdit_EditValueChanged);
            // 
            // LowerWarningImageSelectionComboBox
            // 
            LowerWarningImageSelectionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            LowerWarningImageSelectionComboBox.Location = new System.Drawing.Point(286, 83);
            LowerWarningImageSelectionComboBox.Name = "LowerWarningImageSelectionComboBox";
            LowerWarningImageSelectionComboBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            LowerWarningImageSelectionComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            LowerWarningImageSelectionComboBox.Properties.DropDownRows = 12;
            LowerWarningImageSelectionComboBox.Size = new System.Drawing.Size(116, 20);
            LowerWarningImageSelectionComboBox.TabIndex = 11;
            // 
            // LowerWarningLimitSpinEdit
            // 
            LowerWarningLimitSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            LowerWarningLimitSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            LowerWarningLimitSpinEdit.Location = new System.Drawing.Point(204, 83);
            LowerWarningLimitSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            LowerWarningLimitSpinEdit.Name = "LowerWarningLimitSpinEdit";
            LowerWarningLimitSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            LowerWarningLimitSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            LowerWarningLimitSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            LowerWarningLimitSpinEdit.Size = new System.Drawing.Size(75, 20);
            LowerWarningLimitSpinEdit.TabIndex = 10;
            // 
            // LowerWarningLabelControl2
            // 
            LowerWarningLabelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            LowerWarningLabelControl2.Location = new System.Drawing.Point(192, 86);
            LowerWarningLabelControl2.Name = "LowerWarningLabelControl2";
            LowerWarningLabelControl2.Size = new System.Drawing.Size(8, 13);
            LowerWarningLabelControl2.TabIndex = 9;
            LowerWarningLabelControl2.Text = "x";
            // 
            // LowerWarningButtonEdit
            // 
            LowerWarningButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            LowerWarningButtonEdit.Location = new System.Drawing.Point(10, 83);
            LowerWarningButtonEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            LowerWarningButtonEdit.Name = "LowerWarningButtonEdit";
            LowerWarningButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            LowerWarningButtonEdit.Size = new System.Drawing.Size(178, 20);
            LowerWarningButtonEdit.TabIndex = 8;
            LowerWarningButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(ExpressionButtonEdit_ButtonClick);
            LowerWarningButtonEdit.EditValueChanged += new EventHandler(ExpressionButtonEdit_EditValueChanged);
            // 
            // UpperWarningImageSelectionComboBox
            // 
            UpperWarningImageSelectionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            UpperWarningImageSelectionComboBox.Location = new System.Drawing.Point(286, 55);
            UpperWarningImageSelectionComboBox.Name = "UpperWarningImageSelectionComboBox";
            UpperWarningImageSelectionComboBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            UpperWarningImageSelectionComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            UpperWarningImageSelectionComboBox.Properties.DropDownRows = 12;
            UpperWarningImageSelectionComboBox.Size = new System.Drawing.Size(116, 20);
            UpperWarningImageSelectionComboBox.TabIndex = 7;
            // 
            // UpperWarningLimitSpinEdit
            // 
            UpperWarningLimitSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            UpperWarningLimitSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            UpperWarningLimitSpinEdit.Location = new System.Drawing.Point(204, 55);
            UpperWarningLimitSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            UpperWarningLimitSpinEdit.Name = "UpperWarningLimitSpinEdit";
            UpperWarningLimitSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            UpperWarningLimitSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            UpperWarningLimitSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            UpperWarningLimitSpinEdit.Size = new System.Drawing.Size(75, 20);
            UpperWarningLimitSpinEdit.TabIndex = 6;
            // 
            // UpperWarningCoLabelControl
            // 
            UpperWarningCoLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            UpperWarningCoLabelControl.Location = new System.Drawing.Point(192, 58);
            UpperWarningCoLabelControl.Name = "UpperWarningCoLabelControl";
            UpperWarningCoLabelControl.Size = new System.Drawing.Size(8, 13);
            UpperWarningCoLabelControl.TabIndex = 5;
            UpperWarningCoLabelControl.Text = "x";
            // 
            // UpperWarningButtonEdit
            // 
            UpperWarningButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            UpperWarningButtonEdit.Location = new System.Drawing.Point(10, 55);
            UpperWarningButtonEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            UpperWarningButtonEdit.Name = "UpperWarningButtonEdit";
            UpperWarningButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            UpperWarningButtonEdit.Size = new System.Drawing.Size(178, 20);
            UpperWarningButtonEdit.TabIndex = 4;
            UpperWarningButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(ExpressionButtonEdit_ButtonClick);
            UpperWarningButtonEdit.EditValueChanged += new EventHandler(ExpressionButtonEdit_EditValueChanged);
            // 
            // UpperCriticalImageSelectionComboBox
            // 
            UpperCriticalImageSelectionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            UpperCriticalImageSelectionComboBox.Location = new System.Drawing.Point(286, 27);
            UpperCriticalImageSelectionComboBox.Name = "UpperCriticalImageSelectionComboBox";
            UpperCriticalImageSelectionComboBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            UpperCriticalImageSelectionComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            UpperCriticalImageSelectionComboBox.Properties.DropDownRows = 12;
            UpperCriticalImageSelectionComboBox.Size = new System.Drawing.Size(116, 20);
            UpperCriticalImageSelectionComboBox.TabIndex = 3;
            // 
            // UpperCriticalLimitSpinEdit
            // 
            UpperCriticalLimitSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            UpperCriticalLimitSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            UpperCriticalLimitSpinEdit.Location = new System.Drawing.Point(204, 27);
            UpperCriticalLimitSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            UpperCriticalLimitSpinEdit.Name = "UpperCriticalLimitSpinEdit";
            UpperCriticalLimitSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            UpperCriticalLimitSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            UpperCriticalLimitSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            UpperCriticalLimitSpinEdit.Size = new System.Drawing.Size(75, 20);
            UpperCriticalLimitSpinEdit.TabIndex = 2;
            // 
            // UpperCriticalLabelControl
            // 
            UpperCriticalLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            UpperCriticalLabelControl.Location = new System.Drawing.Point(192, 30);
            UpperCriticalLabelControl.Name = "UpperCriticalLabelControl";
            UpperCriticalLabelControl.Size = new System.Drawing.Size(8, 13);
            UpperCriticalLabelControl.TabIndex = 1;
            UpperCriticalLabelControl.Text = "x";
            // 
            // UpperCriticalButtonEdit
            // 
            UpperCriticalButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            UpperCriticalButtonEdit.Location = new System.Drawing.Point(10, 27);
            UpperCriticalButtonEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            UpperCriticalButtonEdit.Name = "UpperCriticalButtonEdit";
            UpperCriticalButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            UpperCriticalButtonEdit.Size = new System.Drawing.Size(178, 20);
            UpperCriticalButtonEdit.TabIndex = 0;
            UpperCriticalButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(ExpressionButtonEdit_ButtonClick);
            UpperCriticalButtonEdit.EditValueChanged += new EventHandler(ExpressionButtonEdit_EditValueChanged);
            // 
            // TemperatureGroup1PanelControl
            // 
            TemperatureGroup1PanelControl.Controls.Add(MaxValueVoRPLabelControl);
            TemperatureGroup1PanelControl.Controls.Add(MinValueVoRP);
            TemperatureGroup1PanelControl.Controls.Add(MaxValueVoRP);
            TemperatureGroup1PanelControl.Controls.Add(LowerLabelControl);
            TemperatureGroup1PanelControl.Controls.Add(MinValueVoRPLabelControl);
            TemperatureGroup1PanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            TemperatureGroup1PanelControl.Location = new System.Drawing.Point(2, 125);
            TemperatureGroup1PanelControl.Name = "TemperatureGroup1PanelControl";
            TemperatureGroup1PanelControl.Size = new System.Drawing.Size(408, 73);
            TemperatureGroup1PanelControl.TabIndex = 1;
            // 
            // MaxValueVoRPLabelControl
            // 
            MaxValueVoRPLabelControl.Location = new System.Drawing.Point(11, 5);
            MaxValueVoRPLabelControl.Name = "MaxValueVoRPLabelControl";
            MaxValueVoRPLabelControl.Size = new System.Drawing.Size(69, 13);
            MaxValueVoRPLabelControl.TabIndex = 0;
            MaxValueVoRPLabelControl.Text = "Верхний порог";
            // 
            // MinValueVoRP
            // 
            MinValueVoRP.Location = new System.Drawing.Point(87, 21);
            MinValueVoRP.Name = "MinValueVoRP";
            MinValueVoRP.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            MinValueVoRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            MinValueVoRP.Properties.IsFloat = true;
            MinValueVoRP.Properties.MaxValue = null;
            MinValueVoRP.Properties.MinValue = null;
            MinValueVoRP.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
            MinValueVoRP.Properties.ShowPopupCloseButton = false;
            MinValueVoRP.Size = new System.Drawing.Size(75, 20);
            MinValueVoRP.TabIndex = 2;
            // 
            // MaxValueVoRP
            // 
            MaxValueVoRP.Location = new System.Drawing.Point(87, 43);
            MaxValueVoRP.Name = "MaxValueVoRP";
            MaxValueVoRP.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            MaxValueVoRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            MaxValueVoRP.Properties.IsFloat = true;
            MaxValueVoRP.Properties.MaxValue = null;
            MaxValueVoRP.Properties.MinValue = null;
            MaxValueVoRP.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
            MaxValueVoRP.Properties.ShowPopupCloseButton = false;
            MaxValueVoRP.Size = new System.Drawing.Size(75, 20);
            MaxValueVoRP.TabIndex = 4;
            // 
            // LowerLabelControl
            // 
            LowerLabelControl.Location = new System.Drawing.Point(16, 24);
            LowerLabelControl.Name = "LowerLabelControl";
            LowerLabelControl.Size = new System.Drawing.Size(44, 13);
            LowerLabelControl.TabIndex = 1;
            LowerLabelControl.Text = "Нижний";
            // 
            // MinValueVoRPLabelControl
            // 
            MinValueVoRPLabelControl.Location = new System.Drawing.Point(16, 46);
            MinValueVoRPLabelControl.Name = "MinValueVoRPLabelControl";
            MinValueVoRPLabelControl.Size = new System.Drawing.Size(48, 13);
            MinValueVoRPLabelControl.TabIndex = 3;
            MinValueVoRPLabelControl.Text = "Нижний порог";
            // 
            // TemperatureGroup3GrpoupControl
            // 
            TemperatureGroup3GrpoupControl.Controls.Add(this.FilterParametersCheckedComboBoxEdit);
            TemperatureGroup3GrpoupControl.Controls.Add(SkipBeforeOffSpinEdit);
            TemperatureGroup3GrpoupControl.Controls.Add(SkipAfterOnSpinEdit);
            TemperatureGroup3GrpoupControl.Controls.Add(SkipAfterOnLabelControl);
            TemperatureGroup3GrpoupControl.Controls.Add(SkipBeforeOffLabelControl);
            TemperatureGroup3GrpoupControl.Controls.Add(OffLowerLimitSpinEdit);
            TemperatureGroup3GrpoupControl.Controls.Add(OffUpperLimitSpinEdit);
            TemperatureGroup3GrpoupControl.Controls.Add(OffUpperLimitLabelControl);
            TemperatureGroup3GrpoupControl.Controls.Add(UpperLimitLabelControl);
            TemperatureGroup3GrpoupControl.Controls.Add(CheckCountLabelControl);
            TemperatureGroup3GrpoupControl.Dock = System.Windows.Forms.DockStyle.Top;
            TemperatureGroup3GrpoupControl.Location = new System.Drawing.Point(2, 2);
            TemperatureGroup3GrpoupControl.Name = "TemperatureGroup3GrpoupControl";
            TemperatureGroup3GrpoupControl.Size = new System.Drawing.Size(408, 123);
            TemperatureGroup3GrpoupControl.TabIndex = 0;
            TemperatureGroup3GrpoupControl.Text = "Фильтрация значений мониторинга по параметрам";
            // 
            // FilterParametersCheckedComboBoxEdit
            // 
            FilterParametersCheckedComboBoxEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            FilterParametersCheckedComboBoxEdit.Location = new System.Drawing.Point(9, 43);
            FilterParametersCheckedComboBoxEdit.Name = "FilterParametersCheckedComboBoxEdit";
            FilterParametersCheckedComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            FilterParametersCheckedComboBoxEdit.Properties.DisplayMember = "DisplayMember";
            FilterParametersCheckedComboBoxEdit.Properties.ValueMember = "ValueMember";
            FilterParametersCheckedComboBoxEdit.Size = new System.Drawing.Size(394, 20);
            FilterParametersCheckedComboBoxEdit.TabIndex = 1;
            // 
            // SkipBeforeOffSpinEdit
            // 
            SkipBeforeOffSpinEdit.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            SkipBeforeOffSpinEdit.Location = new System.Drawing.Point(332, 93);
            SkipBeforeOffSpinEdit.Name = "SkipBeforeOffSpinEdit";
            SkipBeforeOffSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            SkipBeforeOffSpinEdit.Properties.IsFloatValue = false;
            SkipBeforeOffSpinEdit.Properties.Mask.EditMask = "[0-9]{3}";
            SkipBeforeOffSpinEdit.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            SkipBeforeOffSpinEdit.Size = new System.Drawing.Size(53, 20);
            SkipBeforeOffSpinEdit.TabIndex = 9;
            // 
            // SkipAfterOnSpinEdit
            // 
            SkipAfterOnSpinEdit.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            SkipAfterOnSpinEdit.Location = new System.Drawing.Point(332, 67);
            SkipAfterOnSpinEdit.Name = "SkipAfterOnSpinEdit";
            SkipAfterOnSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            SkipAfterOnSpinEdit.Properties.IsFloatValue = false;
            SkipAfterOnSpinEdit.Properties.Mask.EditMask = "[0-9]{3}";
            SkipAfterOnSpinEdit.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            SkipAfterOnSpinEdit.Size = new System.Drawing.Size(53, 20);
            SkipAfterOnSpinEdit.TabIndex = 7;
            // 
            // SkipAfterOnLabelControl
            // 
            SkipAfterOnLabelControl.Location = new System.Drawing.Point(186, 96);
            SkipAfterOnLabelControl.Name = "SkipAfterOnLabelControl";
            SkipAfterOnLabelControl.Size = new System.Drawing.Size(130, 13);
            SkipAfterOnLabelControl.TabIndex = 8;
            SkipAfterOnLabelControl.Text = "Пропуск после включения";
            // 
            // SkipBeforeOffLabelControl
            // 
            SkipBeforeOffLabelControl.Location = new System.Drawing.Point(186, 70);
            SkipBeforeOffLabelControl.Name = "SkipBeforeOffLabelControl";
            SkipBeforeOffLabelControl.Size = new System.Drawing.Size(117, 13);
            SkipBeforeOffLabelControl.TabIndex = 6;
            SkipBeforeOffLabelControl.Text = "Пропуск до выключения";
            // 
            // OffLowerLimitSpinEdit
            // 
            OffLowerLimitSpinEdit.EditValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            OffLowerLimitSpinEdit.Location = new System.Drawing.Point(121, 93);
            OffLowerLimitSpinEdit.Name = "OffLowerLimitSpinEdit";
            OffLowerLimitSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            OffLowerLimitSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            OffLowerLimitSpinEdit.Properties.IsFloatValue = false;
            OffLowerLimitSpinEdit.Properties.Mask.EditMask = "[0-9]{3}";
            OffLowerLimitSpinEdit.Size = new System.Drawing.Size(53, 20);
            OffLowerLimitSpinEdit.TabIndex = 5;
            // 
            // OffUpperLimitSpinEdit
            // 
            OffUpperLimitSpinEdit.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            OffUpperLimitSpinEdit.Location = new System.Drawing.Point(121, 67);
            OffUpperLimitSpinEdit.Name = "OffUpperLimitSpinEdit";
            OffUpperLimitSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            OffUpperLimitSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            OffUpperLimitSpinEdit.Properties.IsFloatValue = false;
            OffUpperLimitSpinEdit.Properties.Mask.EditMask = "[0-9]{3}";
            OffUpperLimitSpinEdit.Size = new System.Drawing.Size(53, 20);
            OffUpperLimitSpinEdit.TabIndex = 3;
            // 
            // OffUpperLimitLabelControl
            // 
            OffUpperLimitLabelControl.Location = new System.Drawing.Point(9, 96);
            OffUpperLimitLabelControl.Name = "OffUpperLimitLabelControl";
            OffUpperLimitLabelControl.Size = new System.Drawing.Size(94, 13);
            OffUpperLimitLabelControl.TabIndex = 4;
            OffUpperLimitLabelControl.Text = "Нижний предел, °С";
            // 
            // UpperLimitLabelControl
            // 
            UpperLimitLabelControl.Location = new System.Drawing.Point(9, 70);
            UpperLimitLabelControl.Name = "UpperLimitLabelControl";
            UpperLimitLabelControl.Size = new System.Drawing.Size(94, 13);
            UpperLimitLabelControl.TabIndex = 2;
            UpperLimitLabelControl.Text = "Верхний";
            // 
            // CheckCountLabelControl
            // 
            CheckCountLabelControl.Location = new System.Drawing.Point(13, 24);
            CheckCountLabelControl.Name = "CheckCountLabelControl";
            CheckCountLabelControl.Size = new System.Drawing.Size(157, 13);
            CheckCountLabelControl.TabIndex = 0;
            CheckCountLabelControl.Text = "Верхний";
            // 
            // TemperatureMainSettingsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(MainPanelControl);
            this.Name = "TemperatureMainSettingsUC";
            this.Size = new System.Drawing.Size(412, 339);
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(MainPanelControl)).EndInit();
            MainPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(TemperatureGroup2GrpoupControl)).EndInit();
            TemperatureGroup2GrpoupControl.ResumeLayout(false);
            TemperatureGroup2GrpoupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(LowerCriticalImageSelectionComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(LowerCriticalLimitSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(LowerCriticalButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(LowerWarningImageSelectionComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(LowerWarningLimitSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(LowerWarningButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(UpperWarningImageSelectionComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(UpperWarningLimitSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(UpperWarningButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(UpperCriticalImageSelectionComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(UpperCriticalLimitSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(UpperCriticalButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(TemperatureGroup1PanelControl)).EndInit();
            TemperatureGroup1PanelControl.ResumeLayout(false);
            TemperatureGroup1PanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(MinValueVoRP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(MaxValueVoRP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(TemperatureGroup3GrpoupControl)).EndInit();
            TemperatureGroup3GrpoupControl.ResumeLayout(false);
            TemperatureGroup3GrpoupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(FilterParametersCheckedComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SkipBeforeOffSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SkipAfterOnSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(OffLowerLimitSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(OffUpperLimitSpinEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
