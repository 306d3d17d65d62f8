/*
 * Dialog that adds or edits a preset's multilingual name held in a StoreMultiCaption. The form
 * edits a working object, _PresetMultiCaption. Only when OK passes the emptiness check does it
 * hand that object to the public PresetMultiCaption field and set IsOK. Typing in the name box
 * writes the alias for the current language through PresetText. The box's button opens a separate
 * editor for the whole caption and replaces the working object with its result. Callers set
 * defCaption and defSubCaption before showing, since Load and every alias lookup use them as keys.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraTix;
using ZennoDor.Modules.StagesViewer;

#endregion

namespace ZennoDor.Modules.TripsSelector
{
    public partial class AddPresetForm : XtraForm
    {
        #region Конструирование

        public AddPresetForm()
        {
            InitializeComponent();
            // In the designer the caption setup is skipped.
            if (DesignMode) return;
            ft = FormType.ft_Add;
            // Add mode starts from a default name with the English, Russian and Chinese aliases
            // filled; PresetMultiCaption stays null until OK.
            if (_PresetMultiCaption == null)
            {
                _PresetMultiCaption = new StoreMultiCaption();
                _PresetMultiCaption.SetCaption(PresetRussian);
                _PresetMultiCaption.setCaptionOfLanguage(true);
                _PresetMultiCaption.SetAlias(String.Empty, String.Empty, PresetEnglish,
                                            PresetRussian, PresetChinese);
            }
        }

        public AddPresetForm(StoreMultiCaption PresetMultiCaption)
        {
            InitializeComponent();
            if (DesignMode) return;
            // A null argument falls back to a new StoreMultiCaption; the working object is built
            // from it, so the public field is replaced only on OK.
            this.PresetMultiCaption = PresetMultiCaption ?? new StoreMultiCaption();
            this._PresetMultiCaption = new StoreMultiCaption(this.PresetMultiCaption);
            ft = FormType.ft_Edit;
        }

        #endregion
        #region Создание класса

        public StoreMultiCaption PresetMultiCaption;
        StoreMultiCaption _PresetMultiCaption;

        private const string PresetEnglish = "Preset";
        private const string PresetRussian = "Предустановка";
        private const string PresetChinese = "默认";

        public bool IsOK;
        private readonly FormType ft;

        #endregion
        #region Свойства

        public String PresetText
        { 
            get { return _PresetMultiCaption.GetAlias(defCaption, defSubCaption, Translator.vjr.lang); } 
            set { _PresetMultiCaption.setAlias(defCaption,defSubCaption, value, Translator.vjr.lang); }
        }

        public sealed override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        #endregion
        #region Свойства

        public String defCaption = String.Empty;
        public String defSubCaption = String.Empty;

        #endregion
        #region Языковые тексты
        [Translatable]
        public string str_AddPreset = "Добавить предустановку";
        [Translatable]
        public string str_EditPreset = "Редактировать предустановку";
        [Translatable]
        public string str_Add = "Добавить";
        [Translatable]
        public string str_Save = "Сохранить";
        [Translatable]
        public string str_NameCannotBeEmpty = "Имя не может быть пустым.";
        #endregion
        #region Обработчики событий

        private void reInitControl(FormType form_type)
        {
            btnOk.Text = (form_type == FormType.ft_Add) ? str_Add : str_Save;
            this.Text = (form_type == FormType.ft_Add) ? str_AddPreset : str_EditPreset;
        }

        private void AddPresetFormForm_Load(object sender, EventArgs e)
        {
            reInitControl(ft);
            // Shows the alias for the current language under the caller's keys.
            peName.Text = _PresetMultiCaption.GetAlias(defCaption, defSubCaption, Translator.vjr.lang);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // On failure a message is shown and the dialog stays open with IsOK false.
            if (_PresetMultiCaption.IsEmpty())
                {
                MessageBox.Show(str_NameCannotBeEmpty);
                return;
                }
            this.PresetMultiCaption = _PresetMultiCaption;
            IsOK = true;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            this.PresetText = peName.Text;
        }

        /// <summary>
        /// Handles the editor button click: the working caption is loaded into a StagesMultiCaption
        /// under the current keys and edited modally. Only when the editor reports IsOK is the
        /// result cloned into a new working object and its caption shown.
        /// </summary>
        private void peName_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            StagesMultiCaption smc = new StagesMultiCaption(defCaption, defSubCaption);
            smc.instanceOf(_PresetMultiCaption, Translator.vjr);
            ConstructorEditCaptionForm cecf = new ConstructorEditCaptionForm();
            cecf.StartPosition = FormStartPosition.CenterParent;
            Utilities.PrepareForm(cecf);
            cecf.flmc = smc;
            DialogResult dr = cecf.ShowDialog(this);
            if (cecf.IsOK)
            {
                _PresetMultiCaption = smc.CloneTo(new StoreMultiCaption());
                peName.Text = smc.caption;
            }
        }
        #endregion
    }
}
