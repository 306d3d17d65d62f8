/*
 * Provides a modal DevExpress dialog for adding or editing a grid column: it collects the
 * parameter name (plain or bracketed alias), a header caption or an image, and a horizontal
 * alignment. The constructors prepare a working StoreMultiCaption, sMultiCaption, and _OnLoad then
 * pushes the stored state into the controls once their items exist. Caption edits go into that
 * working store for the current locale, resolved from the DryIoc container on each access. OK
 * copies the working store into MultiCaption and sets IsOK, and callers read the result from IsOK
 * and the public properties after the form closes.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Windows.Forms;
using ZennoDor.Classes;
using ZennoDor.UI.Modules.StagesViewer;
using ZennoDor.UI.Modules.TripsSelector;
using ZennoDor.UI.Extenders;
using GarraTix;
using System.IO;
using DryIoc;
using GarraTix.UI.Extenders;
using FormType = ZennoDor.Modules.TripsSelector.FormType;
using StagesMultiCaption = ZennoDor.Modules.StagesViewer.StagesMultiCaption;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public class ESAddNewColumn : XtraForm
    {
        #region fields
            /// <summary>
            /// str_Add and str_Save become the start button's text, and str_AddColumn and
            /// str_EditColumn the window title, through the DialogType setter called in _OnLoad.
            /// </summary>
            [Translatable]
            public string str_AddColumn = "Add column";
            [Translatable]
            public string str_EditColumn = "Edit column";
            [Translatable]
            public string str_Add = "Add";
            [Translatable]
            public string str_Save = "Save";
            [Translatable]
            public string str_ParameterNameCannotBeEmpty = "Name parameter cannot be empty";
            [Translatable]
            public string[] arr_AlignmentType = { "Left", "Center", "Right" };

            /// <summary>
            /// Признаок того, что нажата кнопка "старт"
            /// </summary>
            public bool IsOK;
            /// <summary>
            /// Выравнивание текста в колонке
            /// </summary>
            HAlignment m_AlignmentType;
            /// <summary>
            /// Новый заголовок
            /// </summary>
            public StoreMultiCaption MultiCaption;
            /// <summary>
            /// Working caption store: the caption box and the caption editor change it, and OK
            /// publishes it through MultiCaption.
            /// </summary>
            StoreMultiCaption sMultiCaption = null;
            /// <summary>
            /// Заголовок по умолчанию
            /// </summary>
            public string defCaption = string.Empty;
            /// <summary>
            /// defCaption and defSubCaption are passed to every get and set on the caption stores
            /// as the default caption pair.
            /// </summary>
            public string defSubCaption = string.Empty;

            /// <summary>
            /// Имя столбца
            /// </summary>
            public string columnText
            {
                // Only reading adds brackets in alias mode and only where they are missing, e.g.
                // "Price" or "[Price" gives "[Price]"; the setter stores the text as given.
                get
                {
                    string text = tComboBox_Parameter.Text;
                    if (byAlias)
                    {
                        if (!text.StartsWith("["))
                            text = "[" + text;
                        if (!text.EndsWith("]"))
                            text = text + "]";
                    }
                    return text;
                }
                set
                {
                    tComboBox_Parameter.Text = value;
                }
            }
            /// <summary>
            /// Assigned only by the editing constructor; the other constructors leave the enum's
            /// default value.
            /// </summary>
            readonly FormType formType;

            private System.ComponentModel.IContainer components;
            private SimpleButton btn_Cancel;
            private SimpleButton btn_Start;
            private DXValidationProvider dxValidationProvider;
            private CheckEdit radioButton_byAlias;
            private CheckEdit radioButton_byName;
            private TextEdit tComboBox_Parameter;
            private LabelControl lbl_Parameter;
            private GroupControl groupControl;
            private CheckEdit radioButton_ByImage;
            private CheckEdit radioButton_ByCaption;
            private ButtonEdit ceTitle;
            private ImageComboBoxEdit cmb_Image;
            private LabelControl lbl_AlignmentType;
            private ComboBoxEdit cmb_AlignmentType;

        #endregion

        #region public properties
            /// <summary>
            /// Возвращает и задает тип выразивания колонки
            /// </summary>
            public HAlignment AlignmentType
            {
                // Combo indexes 0..2 map to HAlignment values one higher, so index 0 gives
                // (HAlignment)1.
                get { return (HAlignment)cmb_AlignmentType.SelectedIndex + 1; }
                set
                {
                    // middle has no entry of its own in the three-item list, so it is stored and
                    // shown as center.
                    if (value == HAlignment.middle)
                        value = HAlignment.center;
                    cmb_AlignmentType.SelectedIndex = (int)value - 1;
                    m_AlignmentType = value;
                }
            }
            /// <summary>
            /// Текст на форме
            /// </summary>
            public sealed override string Text { get { return base.Text; } set { base.Text = value; } }
            /// <summary>
            /// Новый заголовок
            /// </summary>
            public string Caption
            {
                get
                {
                    // The locale is resolved from the container's current scope on every read, so
                    // the caption follows the locale active at that moment.
                    var localizator = Classes.GlobalSettings.Container.WithCurrentScope(Classes.GlobalSettings.Container.CurrentScope).Resolve<ILocale>();
                    return sMultiCaption.get(defCaption, defSubCaption, localizator.Locale);
                }
                set
                {
                    var localizator = Classes.GlobalSettings.Container.WithCurrentScope(Classes.GlobalSettings.Container.CurrentScope).Resolve<ILocale>();
                    sMultiCaption.@set(defCaption, defSubCaption, value, localizator.Locale);
                }
            }
            /// <summary>
            /// Имя параметра по псевдониму или по имени
            /// </summary>
            public bool byAlias { get { return radioButton_byAlias.Checked; } set { radioButton_byAlias.Checked = value; radioButton_byName.Checked = !value; } }
            /// <summary>
            /// Тип диалога
            /// </summary>
            FormType DialogType { set { btn_Start.Text = value == FormType.ft_NewColumn ? str_Add : str_Save; Text = value == FormType.ft_NewColumn ? str_AddColumn : str_EditColumn; } }
            /// <summary>
            /// Column draw by image.
            /// </summary>
            public bool ByImage
            {
                get
                {
                    return radioButton_ByImage.Checked;
                }
                set
                {
                    radioButton_ByImage.Checked = value;
                    radioButton_ByCaption.Checked = !value;
                }
            }
            /// <summary>
            /// Column image.
            /// </summary>
            public string Image
            {
                get
                {
                    return (cmb_Image.EditValue == null) ? null : cmb_Image.EditValue.ToString();
                }
                set
                {
                    cmb_Image.EditValue = value;
                }
            }
        #endregion


        #region constructors

            /// <summary>
            /// Builds a default "Column header" caption with a text for each supported language;
            /// the image combo stays empty and no image or parameter is preset.
            /// </summary>
            public ESAddNewColumn()
            {
                InitializeComponent();
                if (sMultiCaption == null)
                {
                    sMultiCaption = new StoreMultiCaption();
                    sMultiCaption.IndividualCaption = "Column header";
                    sMultiCaption.UseIndividualCaption = true;
                    sMultiCaption.@set(string.Empty, "Column header", "Заголовок столбца", "列标题", "Hlavička sloupce", "Sütun başlığı", ResourceStrings.DecryptString("", 57821), ResourceStrings.DecryptString("", 57775), ResourceStrings.DecryptString("", 62055));
                }
            }

            /// <summary>
            /// Like the parameterless constructor, but first fills the image combo and then presets
            /// the caption or image mode and the selected image.
            /// </summary>
            public ESAddNewColumn(ImageCollection images, bool _ByImage, string _Image)
            {
                InitializeComponent();
                InitCmbImage(images);
                if (sMultiCaption == null)
                {
                    sMultiCaption = new StoreMultiCaption();
                    sMultiCaption.IndividualCaption = "Column header";
                    sMultiCaption.UseIndividualCaption = true;
                    sMultiCaption.@set(string.Empty, "Column header", "Заголовок столбца", "列标题", "Hlavička sloupce", "Sütun başlığı", ResourceStrings.DecryptString("", 57928), ResourceStrings.DecryptString("", 58343), ResourceStrings.DecryptString("", 60866));
                }
                ByImage = _ByImage;
                Image = _Image;
            }

            /// <summary>
            /// Editing constructor: fills the images, takes the default caption pair and the
            /// existing caption, and picks alias mode when an alias is given.
            /// </summary>
            public ESAddNewColumn(string paramAlias, string paramName, StoreMultiCaption MultiCaption, string DefaultCaption, string DefaultSubCaption, ImageCollection images, bool _ByImage, string _Image)
            {
                InitializeComponent();
                InitCmbImage(images);

                defCaption = DefaultCaption;
                defSubCaption = DefaultSubCaption;

                // A null caption is replaced by an empty store, so MultiCaption is never null
                // after this constructor.
                this.MultiCaption = (MultiCaption == null) ? new StoreMultiCaption() : MultiCaption;
                // The dialog edits this separate store; MultiCaption receives it only when OK is
                // pressed.
                sMultiCaption = new StoreMultiCaption(this.MultiCaption);
                this.byAlias = !string.IsNullOrEmpty(paramAlias);
                // Set after byAlias, so the text shown matches the selected radio button: the
                // alias when it is non-empty, otherwise the name.
                this.columnText = (byAlias) ? paramAlias : paramName;
                ByImage = _ByImage;
                Image = _Image;
                formType = FormType.ft_Edit;
            }

        #endregion

        /// <summary>
        /// Shows one combo item for each image key: the key without its extension as the text, e.g.
        /// "arrow.png" shown as "arrow", the full key as the value and i as the image index. A null
        /// collection leaves the combo empty and the form height unchanged.
        /// </summary>
        private void InitCmbImage(ImageCollection sourceImages)
        {
            if (sourceImages == null)
                return;
            // Records the combo height before the items are added, so the form can grow by exactly
            // the height the combo gains.
            var imageList = cmb_Image.Height;
            ImageCollection images;
            ImageComboBoxItem[] items;
            /// converting images
            {
                images = sourceImages.createCopy();
                /// setting images to button edit
                items = new ImageComboBoxItem[images.Images.Count];
                for (int i = 0; i < images.Images.Count; i++)
                {

                    // Item i uses image i of the copy for its picture and key i of the source for
                    // its value, so the two collections must list their keys in the same order.
                    items[i] = new ImageComboBoxItem(Path.ChangeExtension(images.Images.Keys[i], null), sourceImages.Images.Keys[i], i);
                }
                cmb_Image.Properties.SmallImages = images;
            }
            /// adding it!
            cmb_Image.Properties.Items.AddRange(items);
            /// setting height for form
            Height += cmb_Image.Height - imageList;
        }

        /// <summary>
        /// Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _OnLoad(object sender, EventArgs e)
        {
            // Title and button text follow formType, so the editing constructor gives "Edit
            // column" / "Save" and the others use the default value of the enum.
            DialogType = formType;
            cmb_AlignmentType.Properties.DropDownRows = arr_AlignmentType.Length;
            // Called directly so the caption box and the image combo match the radio buttons'
            // starting state before the user changes anything.
            _OnRadioButtonOnByImageCheckedChanged(null, EventArgs.Empty);
            cmb_AlignmentType.Properties.Items.AddRange(arr_AlignmentType);
            cmb_AlignmentType.SelectedIndex = 0;
            // Shows the working store's caption for the current locale; this raises
            // EditValueChanged, which writes the same text back through Caption.
            ceTitle.Text = sMultiCaption.get(defCaption, defSubCaption, Classes.GlobalSettings.Container.WithCurrentScope(Classes.GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
            // Re-applies the alignment set before Load, now that the combo has items; it replaces
            // the index 0 chosen just above.
            AlignmentType = m_AlignmentType;
        }
        /// <summary>
        /// OKButton.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _OnOKButtonClick(object sender, EventArgs e)
        {
            // An empty parameter keeps the dialog open and shows the error text; IsOK and
            // MultiCaption stay unchanged.
            if (string.IsNullOrEmpty(tComboBox_Parameter.Text))
                tComboBox_Parameter.ErrorText = str_ParameterNameCannotBeEmpty;
            else
            {
                // Hands the working store to the caller, and only on this path.
                MultiCaption = sMultiCaption;
                IsOK = true;
                Close();
            }
        }
        /// <summary>
        /// Cancel button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _OnCancelButtonClick(object sender, EventArgs e)
        {
            // Closes with IsOK still false, so the caller keeps its own MultiCaption.
            Close();
        }
        /// <summary>
        /// On change parameter name.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _OnChangeParameterName(object sender, EventArgs e)
        {
            // Writes the raw box text back, so radio button changes add no brackets to the box;
            // brackets appear only when columnText is read.
            columnText = tComboBox_Parameter.Text;
        }
        /// <summary>
        /// title OnButtonClick.
        /// On Edit caption run form for create caption.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _OnButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The caption editor works on a StagesMultiCaption loaded from the working store, not
            // on the store itself.
            StagesMultiCaption smc = new StagesMultiCaption(defCaption, defSubCaption);
            smc.LoadMultiCaption(sMultiCaption);

            var frm = new ConstructorEditCaptionForm()
            {
                headerDesignMode = true,
                RightToLeft = this.RightToLeft
            };
            frm.TranslateForm();
            frm.multiCaption = smc;
            frm.ShowDialog(this);

            // Only a modified result replaces the working store; closing the editor without
            // changes leaves sMultiCaption and the caption box as they were.
            if (frm.modified)
            {
                sMultiCaption = smc.CreateStore();
                // Setting the text raises EditValueChanged, so _OnChangeCaptionText writes this
                // caption into the new store for the current locale.
                ceTitle.Text = smc.Caption;
            }
        }
        /// <summary>
        /// On change title text.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _OnChangeCaptionText(object sender, EventArgs e)
        {
            // Each edit of the caption box stores the text for the current locale in the working
            // store.
            Caption = ceTitle.Text;
        }
        /// <summary>
        /// Radio button parameter caption on changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _OnRadioButtonOnByImageCheckedChanged(object sender, EventArgs e)
        {
            // Caption and image modes exclude each other: only the editor for the chosen mode is
            // enabled.
            ceTitle.Enabled = radioButton_ByCaption.Checked;
            cmb_Image.Enabled = !radioButton_ByCaption.Checked;
        }
        void cmb_AlignmentType_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            var a = cmb_AlignmentType.SelectedIndex;
        }
        void _OnCmb_ImageButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the Delete button is handled: it clears the selection, so Image then returns
            // null; the Combo button opens the list on its own.
            switch (e.Button.Kind)
            {
                case (ButtonPredefines.Delete):
                    cmb_Image.EditValue = null;
                    break;
            }
        }
        protected override void Dispose(bool disposing)
        {
            // components holds only the designer-created container, and the validation provider is
            // registered in it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout: captions and images share radio group 0, name and alias share group
        /// 1, and byName and ByCaption start checked. Enter triggers the start button and Escape
        /// the cancel button. Success is reported through IsOK, not through a DialogResult on the
        /// start button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btn_Cancel = new SimpleButton();
            this.btn_Start = new SimpleButton();
            this.dxValidationProvider = new DXValidationProvider(this.components);
            this.lbl_Parameter = new LabelControl();
            this.tComboBox_Parameter = new TextEdit();
            this.radioButton_byAlias = new CheckEdit();
            this.radioButton_byName = new CheckEdit();
            this.groupControl = new GroupControl();
            this.lbl_AlignmentType = new LabelControl();
            this.cmb_AlignmentType = new ComboBoxEdit();
            this.cmb_Image = new ImageComboBoxEdit();
            this.ceTitle = new ButtonEdit();
            this.radioButton_ByImage = new CheckEdit();
            this.radioButton_ByCaption = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tComboBox_Parameter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton_byAlias.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton_byName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_AlignmentType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_Image.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton_ByImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton_ByCaption.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = AnchorStyles.Bottom;
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(223, 181);
            this.btn_Cancel.Name = ResourceStrings.DecryptString("", 58286);
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = ResourceStrings.DecryptString("", 62254);
            this.btn_Cancel.Click += new EventHandler(this._OnCancelButtonClick);
            // 
            // btn_Start
            // 
            this.btn_Start.Anchor = AnchorStyles.Bottom;
            this.btn_Start.Location = new System.Drawing.Point(120, 181);
            this.btn_Start.Name = ResourceStrings.DecryptString("", 63183);
            this.btn_Start.Size = new System.Drawing.Size(75, 23);
            this.btn_Start.TabIndex = 1;
            this.btn_Start.Text = ResourceStrings.DecryptString("", 61807);
            this.btn_Start.Click += new EventHandler(this._OnOKButtonClick);
            // 
            // dxValidationProvider
            // 
            this.dxValidationProvider.ValidationMode = ValidationMode.Auto;
            // 
            // lbl_Parameter
            // 
            this.lbl_Parameter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbl_Parameter.Location = new System.Drawing.Point(12, 114);
            this.lbl_Parameter.Name = ResourceStrings.DecryptString("", 60528);
            this.lbl_Parameter.Size = new System.Drawing.Size(120, 13);
            this.lbl_Parameter.TabIndex = 6;
            this.lbl_Parameter.Text = ResourceStrings.DecryptString("", 59266);
            // 
            // tComboBox_Parameter
            // 
            this.tComboBox_Parameter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.tComboBox_Parameter.Location = new System.Drawing.Point(146, 111);
            this.tComboBox_Parameter.Name = ResourceStrings.DecryptString("", 60344);
            this.tComboBox_Parameter.Size = new System.Drawing.Size(259, 20);
            this.tComboBox_Parameter.TabIndex = 7;
            // 
            // radioButton_byAlias
            // 
            this.radioButton_byAlias.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.radioButton_byAlias.Location = new System.Drawing.Point(162, 86);
            this.radioButton_byAlias.Name = ResourceStrings.DecryptString("", 61969);
            this.radioButton_byAlias.Properties.Caption = ResourceStrings.DecryptString("", 58712);
            this.radioButton_byAlias.Properties.CheckStyle = CheckStyles.Radio;
            this.radioButton_byAlias.Properties.RadioGroupIndex = 1;
            this.radioButton_byAlias.Size = new System.Drawing.Size(144, 20);
            this.radioButton_byAlias.TabIndex = 5;
            this.radioButton_byAlias.TabStop = false;
            this.radioButton_byAlias.CheckedChanged += new EventHandler(this._OnChangeParameterName);
            // 
            // radioButton_byName
            // 
            this.radioButton_byName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.radioButton_byName.EditValue = true;
            this.radioButton_byName.Location = new System.Drawing.Point(12, 86);
            this.radioButton_byName.Name = ResourceStrings.DecryptString("", 58512);
            this.radioButton_byName.Properties.Caption = ResourceStrings.DecryptString("", 62967);
            this.radioButton_byName.Properties.CheckStyle = CheckStyles.Radio;
            this.radioButton_byName.Properties.RadioGroupIndex = 1;
            this.radioButton_byName.Size = new System.Drawing.Size(144, 20);
            this.radioButton_byName.TabIndex = 4;
            this.radioButton_byName.CheckedChanged += new EventHandler(this._OnChangeParameterName);
            // 
            // groupControl
            // 
            this.groupControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupControl.Controls.Add(this.lbl_AlignmentType);
            this.groupControl.Controls.Add(this.cmb_AlignmentType);
            this.groupControl.Controls.Add(this.tComboBox_Parameter);
            this.groupControl.Controls.Add(this.lbl_Parameter);
            this.groupControl.Controls.Add(this.cmb_Image);
            this.groupControl.Controls.Add(this.ceTitle);
            this.groupControl.Controls.Add(this.radioButton_byAlias);
            this.groupControl.Controls.Add(this.radioButton_ByImage);
            this.groupControl.Controls.Add(this.radioButton_byName);
            this.groupControl.Controls.Add(this.radioButton_ByCaption);
            this.groupControl.Location = new System.Drawing.Point(0, 0);
            this.groupControl.Name = ResourceStrings.DecryptString("", 59359);
            this.groupControl.Size = new System.Drawing.Size(417, 171);
            this.groupControl.TabIndex = 0;
            this.groupControl.Text = ResourceStrings.DecryptString("", 60457);
            // 
            // lbl_AlignmentType
            // 
            this.lbl_AlignmentType.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbl_AlignmentType.Location = new System.Drawing.Point(12, 140);
            this.lbl_AlignmentType.Name = ResourceStrings.DecryptString("", 59152);
            this.lbl_AlignmentType.Size = new System.Drawing.Size(51, 13);
            this.lbl_AlignmentType.TabIndex = 9;
            this.lbl_AlignmentType.Text = ResourceStrings.DecryptString("", 63249);
            // 
            // cmb_AlignmentType
            // 
            this.cmb_AlignmentType.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmb_AlignmentType.Location = new System.Drawing.Point(146, 137);
            this.cmb_AlignmentType.Name = ResourceStrings.DecryptString("", 63196);
            this.cmb_AlignmentType.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.cmb_AlignmentType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cmb_AlignmentType.Size = new System.Drawing.Size(259, 20);
            this.cmb_AlignmentType.TabIndex = 8;
            this.cmb_AlignmentType.SelectedIndexChanged += new EventHandler(this.cmb_AlignmentType_OnSelectedIndexChanged);
            // 
            // cmb_Image
            // 
            this.cmb_Image.Location = new System.Drawing.Point(146, 50);
            this.cmb_Image.Name = ResourceStrings.DecryptString("", 58078);
            this.cmb_Image.Properties.ActionButtonIndex = 1;
            this.cmb_Image.Properties.AllowNullInput = DefaultBoolean.True;
            this.cmb_Image.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Delete),
                new EditorButton(ButtonPredefines.Combo)});
            this.cmb_Image.Properties.ButtonClick += new ButtonPressedEventHandler(this._OnCmb_ImageButtonClick);
            this.cmb_Image.Size = new System.Drawing.Size(259, 20);
            this.cmb_Image.TabIndex = 3;
            // 
            // ceTitle
            // 
            this.ceTitle.Location = new System.Drawing.Point(146, 24);
            this.ceTitle.Name = ResourceStrings.DecryptString("", 61281);
            this.ceTitle.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.ceTitle.Size = new System.Drawing.Size(259, 20);
            this.ceTitle.TabIndex = 1;
            this.ceTitle.ButtonClick += new ButtonPressedEventHandler(this._OnButtonClick);
            this.ceTitle.EditValueChanged += new EventHandler(this._OnChangeCaptionText);
            // 
            // radioButton_ByImage
            // 
            this.radioButton_ByImage.Location = new System.Drawing.Point(12, 50);
            this.radioButton_ByImage.Name = ResourceStrings.DecryptString("", 63729);
            this.radioButton_ByImage.Properties.Caption = ResourceStrings.DecryptString("", 58497);
            this.radioButton_ByImage.Properties.CheckStyle = CheckStyles.Radio;
            this.radioButton_ByImage.Properties.RadioGroupIndex = 0;
            this.radioButton_ByImage.Size = new System.Drawing.Size(120, 20);
            this.radioButton_ByImage.TabIndex = 2;
            this.radioButton_ByImage.TabStop = false;
            this.radioButton_ByImage.CheckedChanged += new EventHandler(this._OnRadioButtonOnByImageCheckedChanged);
            // 
            // radioButton_ByCaption
            // 
            this.radioButton_ByCaption.EditValue = true;
            this.radioButton_ByCaption.Location = new System.Drawing.Point(12, 24);
            this.radioButton_ByCaption.Name = ResourceStrings.DecryptString("", 59690);
            this.radioButton_ByCaption.Properties.Caption = ResourceStrings.DecryptString("", 60550);
            this.radioButton_ByCaption.Properties.CheckStyle = CheckStyles.Radio;
            this.radioButton_ByCaption.Properties.RadioGroupIndex = 0;
            this.radioButton_ByCaption.Size = new System.Drawing.Size(120, 20);
            this.radioButton_ByCaption.TabIndex = 0;
            this.radioButton_ByCaption.CheckedChanged += new EventHandler(this._OnRadioButtonOnByImageCheckedChanged);
            // 
            // ESAddNewColumn
            // 
            this.AcceptButton = this.btn_Start;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(417, 211);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Start);
            this.Controls.Add(this.groupControl);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = ResourceStrings.DecryptString("", 63323);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = ResourceStrings.DecryptString("", 60831);
            this.TopMost = true;
            this.Load += new EventHandler(this._OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tComboBox_Parameter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton_byAlias.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton_byName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            this.groupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_AlignmentType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_Image.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton_ByImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton_ByCaption.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
