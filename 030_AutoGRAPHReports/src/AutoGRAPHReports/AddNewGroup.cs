/*
 * Modal dialog that takes a group name, either for a new group or to rename an existing one. A
 * null ReportItem selects add mode and a non-null one selects edit mode; the Load handler sets the
 * captions to match. On confirm, edit mode checks ReportsList for a name clash and updates the
 * group itself. Add mode only records success, so the caller reads IsOK and _Name after the dialog
 * closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO;
using System.Linq;
using System.Drawing;

using GarraTix;

namespace AutoGraphReports
{
    /// <summary>
    /// Add new Group
    /// </summary>
    public class AddNewGroup : XtraForm
    {
        /// <summary>
        /// Group being renamed. It stays null in add mode, and every handler uses that to tell the
        /// two modes apart.
        /// </summary>
        private readonly ReportItem m_reportItem;
        /// <summary>
        /// Set true only after a confirm that passed validation; Cancel or Escape close the form
        /// with it still false.
        /// </summary>
        public bool IsOK;

        private IContainer components = null;
        private SimpleButton btn_Cancel;
        private SimpleButton btnAdd;
        private TextEdit textEdit_Name;
        private LabelControl labelControl_Name;

        #region Translatable

        [Translatable]
        public string str_EditGroupParam = "Edit group properties";
        [Translatable]
        public string str_AddGroup = "Add group";
        [Translatable]
        public string str_Add = "Add";
        [Translatable]
        public string str_Save = "Save";
        [Translatable]
        public string str_Cancel = "Cancel";
        [Translatable]
        public string str_NameCannotBeEmpty = "Name cannot be empty";
        [Translatable]
        public string str_GroupAlreadyExists = "Group with entered name already exists.";

        #endregion


        /// <summary>
        /// constructor is default
        /// </summary>
        public AddNewGroup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// constructor with parameters
        /// </summary>
        /// <param name="reportItem">report properties</param>
        public AddNewGroup(ReportItem reportItem)
        {
            InitializeComponent();

            //изменяем существующий объект, поэтому пришел уже заполненный reportItem
            if (reportItem != null)
            {
                m_reportItem = reportItem;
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
        private void AddNewReport_Load(object sender, EventArgs e)
        {
            // Add mode changes only the captions, and the name box starts empty.
            if (m_reportItem == null)
            {
                Text = str_AddGroup;
                btnAdd.Text = str_Add;
                btn_Cancel.Text = str_Cancel;
                return;
            }

            // Edit mode shows and pre-fills the current name, e.g. a group named Trucks gets the
            // caption "Edit group properties: Trucks".
            Text = str_EditGroupParam + @": " + m_reportItem.ReportName;
            textEdit_Name.Text = m_reportItem.ReportName;
            btnAdd.Text = str_Save;
        }

        /// <summary>
        /// main proc for add and edit
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Rejects an empty name and leaves the dialog open for another try.
            if (string.IsNullOrEmpty(textEdit_Name.Text))
            {
                XtraMessageBox.Show(str_NameCannotBeEmpty);
                return;
            }

            //нажата кнопка "Change"
            if (m_reportItem != null)
            {
                //проверяем есть ли в базе группа с таким именем (желательно имя группы сделать уникальным, но вариант с дубликатом тоже заложен)
                if (ReportsList.IsGroupAlreadyExists(_Name,m_reportItem))
                {
                    DialogResult result = XtraMessageBox.Show(str_GroupAlreadyExists);
                    return;
                }
                ReportsList.UpdateGroup(m_reportItem, _Name);
            }
            // Reached in add mode without saving anything, or in edit mode after UpdateGroup.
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
        /// disable the entry of prohibited characters (from GetInvalidFileNameChars method)
        /// </summary>
        private void textEdit_name_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is Backspace; it is let through first so the user can still delete.
            if (e.KeyChar == 8)
            {
                e.Handled = false;
                return;
            }

            // Marking the key handled keeps the character out of the text box, e.g. a slash.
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
        /// AcceptButton makes Enter trigger Add and CancelButton makes Escape trigger Cancel; with
        /// ControlBox off the title bar has no close box.
        /// </summary>
        private void InitializeComponent()
        {
            btn_Cancel = new SimpleButton();
            btnAdd = new SimpleButton();
            textEdit_Name = new TextEdit();
            labelControl_Name = new LabelControl();
            ((ISupportInitialize)textEdit_Name.Properties).BeginInit();
            SuspendLayout();
            // 
            // btn_Cancel
            // 
            btn_Cancel.DialogResult = DialogResult.Cancel;
            btn_Cancel.Location = new Point(196, 42);
            btn_Cancel.Name = "btn_Cancel";
            btn_Cancel.Size = new Size(75, 23);
            btn_Cancel.TabIndex = 21;
            btn_Cancel.Text = "Cancel";
            btn_Cancel.Click += new EventHandler(btn_Cancel_Click);
            // 
            // btnAdd
            // 
            btnAdd.Location = new Point(93, 42);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(75, 23);
            btnAdd.TabIndex = 20;
            btnAdd.Text = "Add";
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // textEdit_Name
            // 
            textEdit_Name.Location = new Point(113, 10);
            textEdit_Name.Name = "textEdit_Name";
            textEdit_Name.Size = new Size(247, 20);
            textEdit_Name.TabIndex = 18;
            textEdit_Name.KeyPress += new KeyPressEventHandler(textEdit_name_KeyPress);
            // 
            // labelControl_Name
            // 
            labelControl_Name.Location = new Point(12, 13);
            labelControl_Name.Name = "labelControl_Name";
            labelControl_Name.Size = new Size(63, 13);
            labelControl_Name.TabIndex = 16;
            labelControl_Name.Text = "Group name:";
            // 
            // AddNewGroup
            // 
            AcceptButton = btnAdd;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btn_Cancel;
            ClientSize = new Size(373, 77);
            ControlBox = false;
            Controls.Add(btn_Cancel);
            Controls.Add(btnAdd);
            Controls.Add(textEdit_Name);
            Controls.Add(labelControl_Name);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "AddNewGroup";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Add group";
            Load += new EventHandler(AddNewReport_Load);
            ((ISupportInitialize)textEdit_Name.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
