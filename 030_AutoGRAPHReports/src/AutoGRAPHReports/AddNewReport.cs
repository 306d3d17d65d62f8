/*
 * Modal dialog that takes a report name in one of three modes, add, edit or clone, chosen by
 * FormTypesEnum. The Load handler fills the captions and the name box for that mode, reading the
 * passed ReportItem in edit and clone modes. On confirm, only edit mode checks ReportsList for a
 * clash and saves the rename itself. Add and clone just set IsOK and close, leaving the caller to
 * read _Name. Characters that are invalid in file names are dropped as they are typed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using GarraTix;

namespace AutoGraphReports
{
    /// <summary>
    /// Add/Edit report
    /// </summary>
    public class AddNewReport : XtraForm
    {
        /// <summary>
        /// Source report; edit and clone modes need it non-null, since Load reads its ReportName.
        /// </summary>
        private readonly ReportItem m_reportItem;
        /// <summary>
        /// Fixed at construction; it decides the captions in Load and whether confirming saves
        /// anything.
        /// </summary>
        private readonly FormTypesEnum m_formType;
        /// <summary>
        /// True only after a confirm that passed validation; false when the dialog is cancelled.
        /// </summary>
        public bool IsOK;

        private IContainer components = null;
        private LabelControl labelControl_Name;
        private TextEdit textEdit_Name;
        private SimpleButton btnAdd;
        private SimpleButton btn_Cancel;
        private OpenFileDialog openFileDialog1;

        #region Translatable

        [Translatable]
        public string str_EditReportsParam = "Edit report properties";
        [Translatable]
        public string str_AddNewReport = "Add new report";
        [Translatable]
        public string str_Add = "Add";
        [Translatable]
        public string str_Save = "Save";
        [Translatable]
        public string str_Cancel = "Cancel";
        [Translatable]
        public string str_CloneReport = "Clone report";
        [Translatable]
        public string str_user = "user";
        [Translatable]
        public string str_NameCannotBeEmpty = "Name cannot be empty";
        [Translatable]
        public string str_ReportAlreadyExists = "Report with entered name already exists. Name was not changed.";

        #endregion


        /// <summary>
        /// constructor is default (for adding new group)
        /// </summary>
        public AddNewReport()
        {
            // Using the parameterless constructor always means add mode, so no ReportItem is
            // needed.
            m_formType = FormTypesEnum.AddType;
            InitializeComponent();
        }


        /// <summary>
        /// constructor with parameters (for edit, adding or cloning)
        /// </summary>
        /// <param name="reportItem">report properties</param>
        /// <param name="_formType">add or change</param>
        public AddNewReport(ReportItem reportItem, FormTypesEnum _formType)
        {
            InitializeComponent();
            // The mode is stored even when reportItem is null; EditType and ClonType still require
            // an item.
            m_formType = _formType;

            //меняем существующий объект, поэтому пришел уже заполненный reportItem
            if (reportItem != null)
            {
                m_reportItem = reportItem;
            }
        }

        /// <summary>
        /// main proc for add and edit
        /// </summary>
        private void AddNewReport_Load(object sender, EventArgs e)
        {
            // Each of the three enum values has its own branch, and each branch also sets the
            // Cancel caption.
            switch (m_formType)
            {
                //добавление
                case FormTypesEnum.AddType:
                    Text = str_AddNewReport;
                    btnAdd.Text = str_Add;
                    btn_Cancel.Text = str_Cancel;
                    break;
                //изменение
                case FormTypesEnum.EditType:
                    Text = str_EditReportsParam + @": " + m_reportItem.ReportName;
                    textEdit_Name.Text = m_reportItem.ReportName;
                    btnAdd.Text = str_Save;
                    btn_Cancel.Text = str_Cancel;
                    break;
                //клонирование
                case FormTypesEnum.ClonType:
                    Text = str_CloneReport + @": " + m_reportItem.ReportName;
                    // Suggests a distinct name by appending a suffix, e.g. report Fuel becomes
                    // "Fuel-user" with the untranslated text.
                    textEdit_Name.Text = m_reportItem.ReportName + @"-" + str_user;
                    btnAdd.Text = str_Add;
                    btn_Cancel.Text = str_Cancel;
                    break;
            }
        }

        /// <summary>
        /// report name from TextEdit
        /// </summary>
        public string _Name
        {
            get
            {
                return textEdit_Name.Text;
            }
        }

        /// <summary>
        /// main proc for add and edit
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // An empty name is refused in every mode, and the dialog stays open.
            if (string.IsNullOrEmpty(_Name))
            {
                DialogResult result = XtraMessageBox.Show(str_NameCannotBeEmpty);
                return;
            }

            // Only an edit of an existing item saves here; a clone's new name goes back to the
            // caller unsaved.
            if (m_reportItem != null && m_formType == FormTypesEnum.EditType)
            {
                //проверяем есть ли репорт с таким именем в базе (желательно имя репорта сделать уникальным, но вариант с дубликатом тоже заложен)
                if (ReportsList.IsReportAlreadyExists(_Name, m_reportItem))
                {
                    // On a clash the message says the name was not changed, and the dialog stays
                    // open for another name.
                    XtraMessageBox.Show(str_ReportAlreadyExists);
                    return;
                }

                ReportsList.UpdateReports(m_reportItem, _Name);
            }
            // Signals success; in add and clone modes, _Name is the dialog's only output.
            IsOK = true;
            Close();
        }

        /// <summary>
        /// main proc for add and edit
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        ///disable the entry of prohibited characters
        /// </summary>
        private void textEdit_Name_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace (character 8) is let through before the invalid-character test, so
            // deleting still works.
            if (e.KeyChar == 8)
            {
                e.Handled = false;
                return;
            }

            // Each keystroke is matched against the platform's invalid file-name characters, e.g.
            // a slash, and dropped when found.
            if (Path.GetInvalidFileNameChars().Any(invalidChar => e.KeyChar == invalidChar))
            {
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Enter triggers Add through AcceptButton and Escape triggers Cancel through CancelButton;
        /// ControlBox is off, so the title bar has no close box.
        /// </summary>
        private void InitializeComponent()
        {
            labelControl_Name = new LabelControl();
            textEdit_Name = new TextEdit();
            btnAdd = new SimpleButton();
            btn_Cancel = new SimpleButton();
            openFileDialog1 = new OpenFileDialog();
            ((ISupportInitialize)textEdit_Name.Properties).BeginInit();
            SuspendLayout();
            // 
            // labelControl_Name
            // 
            labelControl_Name.Location = new Point(12, 21);
            labelControl_Name.Name = "labelControl_Name";
            labelControl_Name.Size = new Size(67, 13);
            labelControl_Name.TabIndex = 6;
            labelControl_Name.Text = "Report name:";
            // 
            // textEdit_Name
            // 
            textEdit_Name.Location = new Point(126, 18);
            textEdit_Name.Name = "textEdit_Name";
            textEdit_Name.Size = new Size(234, 20);
            textEdit_Name.TabIndex = 10;
            textEdit_Name.KeyPress += new KeyPressEventHandler(textEdit_Name_KeyPress);
            // 
            // btnAdd
            // 
            btnAdd.Location = new Point(93, 54);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(75, 23);
            btnAdd.TabIndex = 12;
            btnAdd.Text = "Add";
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // btn_Cancel
            // 
            btn_Cancel.DialogResult = DialogResult.Cancel;
            btn_Cancel.Location = new Point(214, 54);
            btn_Cancel.Name = "btn_Cancel";
            btn_Cancel.Size = new Size(75, 23);
            btn_Cancel.TabIndex = 13;
            btn_Cancel.Text = "Cancel";
            btn_Cancel.Click += new EventHandler(btn_Cancel_Click);
            // 
            // openFileDialog1
            // 
            openFileDialog1.DefaultExt = "frx";
            openFileDialog1.Filter = "FastReport report (*.frx)|*.frx";
            // 
            // AddNewReport
            // 
            AcceptButton = btnAdd;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btn_Cancel;
            ClientSize = new Size(383, 91);
            ControlBox = false;
            Controls.Add(btn_Cancel);
            Controls.Add(btnAdd);
            Controls.Add(textEdit_Name);
            Controls.Add(labelControl_Name);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "AddNewReport";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add new report";
            Load += new EventHandler(AddNewReport_Load);
            ((ISupportInitialize)textEdit_Name.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region Nested type: FormTypesEnum

        /// <summary>
        /// form add or change
        /// </summary>
        public enum FormTypesEnum
        {
            /// <summary>
            /// Add: the name box starts empty, and the dialog saves nothing.
            /// </summary>
            AddType,
            /// <summary>
            /// Edit: the name is pre-filled and is renamed through ReportsList on confirm.
            /// </summary>
            EditType,
            /// <summary>
            /// Clone: the name is pre-filled with a suffix and returned to the caller unsaved.
            /// </summary>
            ClonType
        }

        #endregion
    }
}
