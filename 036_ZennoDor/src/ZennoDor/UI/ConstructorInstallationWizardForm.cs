/*
 * Lets the user turn automatic launch of a configuration wizard on or off in a small modal dialog.
 * The constructor takes its settings object from AppBootstrap.ConstructorOptions. On load, the
 * dialog shows the question chosen by QuestionIndex and sets the checkbox from ShowWizardAfterAdd.
 * On closing with OK, the checkbox state is written back to that settings object. The Apply button
 * is enabled or disabled by whether any item in the options list is checked.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using GarraTix;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.Classes;
using System.Windows.Forms;

namespace ZennoDor.UI
{
    /// <summary>
    /// Форма "Мастер установки конфигуратора"
    /// </summary>
    public partial class ConstructorInstallationWizardForm : XtraForm
    {
        #region ===== Fields =====

        /// <summary>
        /// Picks which of the two question strings the Load handler shows, so it must be set before
        /// the form is shown; if it is never set, it is FirstQuestion (value 0).
        /// </summary>
        internal WizardQuestion QuestionIndex;
        private ConstructorSettings _currentSettings;
        private IContainer components;
        private SimpleButton btn_Cancel;
        private SimpleButton btn_ApplayCaptionsWidth;
        private CheckEdit chkEdit_ShowWizardAfterAdd;
        private LabelControl lbl_Question;
        internal CheckedListBoxControl OptionsList;

        #endregion

        #region ===== Properties =====

        /// <summary>
        /// Передает/принимает текущие настройки конфигуратора прибора<br/>
        /// <see cref="ConstructorSettings"/>
        /// </summary>
        public ConstructorSettings ConstructorSettings
        {
            get { return _currentSettings; }
            set { _currentSettings = value; }
        }

        #endregion

        #region ===== Methods =====

        /// <summary>
        /// ctor
        /// </summary>
        public ConstructorInstallationWizardForm()
        {
            InitializeComponent();

            // присваиваем текущие функциональные настройки конфигуратора устройств единым настройкам
            // т.е. при изменениях какая-либо внешняя форма прочтает изменения, они переустановятся уже во внешней форме
            ConstructorSettings = AppBootstrap.ConstructorOptions;
        }

        /// <summary>
        /// The order of these strings must match WizardQuestion: value 0 shows the first string and
        /// value 1 the second, and any other value makes the Load handler throw
        /// IndexOutOfRangeException.
        /// </summary>
        [Translatable]
        public string[] arr_QuestionLabelText = { "Запуск мастера при добавлении ПРИБОРА",
                                                  "Запуск мастера при добавлении КНОПКИ" };

        /// <summary>
        /// Обработчик события загрузки формы
        /// </summary>
        private void ConstructorInstallationWizardForm_Load(object sender, EventArgs e)
        {
            // For example, QuestionIndex = SecondQuestion casts to 1 and shows the second array
            // entry.
            lbl_Question.Text = arr_QuestionLabelText[(int)QuestionIndex];
            
            // Runs after InitializeComponent, so the stored setting replaces the designer default
            // EditValue = true.
            chkEdit_ShowWizardAfterAdd.Checked = ConstructorSettings.ShowWizardAfterAdd;
        }

        /// <summary>
        /// Обработчик события закрытия формы
        /// </summary>
        private void Form_ConstructorInstallationWizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK saves the checkbox; the Close button returns DialogResult.Cancel, and that
            // or any other result leaves ShowWizardAfterAdd unchanged.
            switch (DialogResult)
            {
                // сохраняем настройки формы конфигуратора при подтверждении
                case DialogResult.OK:
                    {
                        ConstructorSettings.ShowWizardAfterAdd = chkEdit_ShowWizardAfterAdd.Checked;

                        break;
                    }
            }
        }

        /// <summary>
        /// Обработчик события изменения состояния элемента списка.
        /// Активирует кнопку "ПРИМЕНИТЬ", если отмечен хотя бы один элемент списка.
        /// </summary>
        private void checkedList_Wizards_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // Unchecking the last checked item makes CheckedItemsCount 0, which disables Apply;
            // checking any item enables it again.
            btn_ApplayCaptionsWidth.Enabled = (OptionsList.CheckedItemsCount > 0);
        }


        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, not from the
            // finalizer path where disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_Cancel = new SimpleButton();
            this.btn_ApplayCaptionsWidth = new SimpleButton();
            this.chkEdit_ShowWizardAfterAdd = new CheckEdit();
            this.lbl_Question = new LabelControl();
            this.OptionsList = new CheckedListBoxControl();
            ((ISupportInitialize)this.chkEdit_ShowWizardAfterAdd.Properties).BeginInit();
            ((ISupportInitialize)this.OptionsList).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(305, 170);
            this.btn_Cancel.Margin = new Padding(0);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(80, 23);
            this.btn_Cancel.TabIndex = 4;
            this.btn_Cancel.Text = "Закрыть";
            // 
            // btn_ApplayCaptionsWidth
            // 
            this.btn_ApplayCaptionsWidth.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_ApplayCaptionsWidth.DialogResult = DialogResult.OK;
            this.btn_ApplayCaptionsWidth.Location = new System.Drawing.Point(221, 170);
            this.btn_ApplayCaptionsWidth.Margin = new Padding(0, 0, 4, 0);
            this.btn_ApplayCaptionsWidth.Name = "btn_ApplayCaptionsWidth";
            this.btn_ApplayCaptionsWidth.Size = new System.Drawing.Size(80, 23);
            this.btn_ApplayCaptionsWidth.TabIndex = 3;
            this.btn_ApplayCaptionsWidth.Text = "Применить";
            // 
            // chkEdit_ShowWizardAfterAdd
            // 
            this.chkEdit_ShowWizardAfterAdd.Location = new System.Drawing.Point(9, 142);
            this.chkEdit_ShowWizardAfterAdd.Margin = new Padding(0, 0, 0, 9);
            this.chkEdit_ShowWizardAfterAdd.Name = "chkEdit_ShowWizardAfterAdd";
            this.chkEdit_ShowWizardAfterAdd.Properties.Caption = "Запускать мастер после добавления";
            this.chkEdit_ShowWizardAfterAdd.Size = new System.Drawing.Size(376, 20);
            this.chkEdit_ShowWizardAfterAdd.TabIndex = 2;
            this.chkEdit_ShowWizardAfterAdd.EditValue = true;
            // 
            // OptionsList
            // 
            this.OptionsList.Location = new System.Drawing.Point(9, 34);
            this.OptionsList.Margin = new Padding(0, 0, 0, 4);
            this.OptionsList.Name = "checkedList_Wizards";
            this.OptionsList.Size = new System.Drawing.Size(376, 104);
            this.OptionsList.TabIndex = 1;
            this.OptionsList.ItemCheck += checkedList_Wizards_ItemCheck;
            // 
            // lbl_Question
            // 
            this.lbl_Question.AutoSizeMode = LabelAutoSizeMode.None;
            this.lbl_Question.Location = new System.Drawing.Point(9, 9);
            this.lbl_Question.Margin = new Padding(0, 0, 0, 4);
            this.lbl_Question.Name = "lbl_Question";
            this.lbl_Question.Size = new System.Drawing.Size(376, 21);
            this.lbl_Question.TabIndex = 0;
            // 
            // ConstructorInstallationWizardForm
            // 
            this.AcceptButton = this.btn_ApplayCaptionsWidth;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(394, 202);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_ApplayCaptionsWidth);
            this.Controls.Add(this.chkEdit_ShowWizardAfterAdd);
            this.Controls.Add(this.OptionsList);
            this.Controls.Add(this.lbl_Question);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConstructorInstallationWizardForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Активация мастеров с проверкой подключения прибора";
            this.FormClosing += Form_ConstructorInstallationWizardForm_FormClosing;
            this.Load += ConstructorInstallationWizardForm_Load;
            ((ISupportInitialize)this.chkEdit_ShowWizardAfterAdd.Properties).EndInit();
            ((ISupportInitialize)this.OptionsList).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Only two underlying values exist, 0 and 1; the lower-case members are aliases, so
        /// move_modules_to_prepared_configuration equals FirstQuestion and link_modules_masses
        /// equals SecondQuestion.
        /// </summary>
        internal enum WizardQuestion
        {
            FirstQuestion,
            SecondQuestion,
            // the constructor's names of the two questions (the helper modules to link, the properties to link)
            move_modules_to_prepared_configuration = FirstQuestion,
            link_modules_masses = SecondQuestion
        }
    }
}
