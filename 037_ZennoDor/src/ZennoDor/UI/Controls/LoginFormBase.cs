/*
 * Base login dialog that checks for empty editors, removes input masks on a hotkey, focuses itself
 * when shown and leaves form-specific steps to empty virtual hooks. IsValid first calls
 * ClearManualErrors, then ValidateChildren, which raises each child's Validating event. The
 * handlers here are not attached in this class and take effect only once subscribed to editor
 * events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZennoDor.UI.Classes;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using ServerProtocol.Structure;

namespace ZennoDor.UI.Controls
{
    public class LoginFormBase : XtraForm
    {
        protected ReplacingItemError Error;
        [Translatable] public string str_CantBeEmpty = "$Can't be empty";
        protected readonly DXErrorProvider DxErrorProvider = new DXErrorProvider();

        public LoginFormBase()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // LoginFormBase
            // 
            Shown += LoginFormBase_Shown;
            ClientSize = new Size(308, 290);
            Name = "LoginFormBase";
            ResumeLayout(false);
        }

        private static bool IsEmpty(BaseEdit editor)
        {
            // A disabled editor never counts as empty, whatever its value.
            return editor.Enabled && string.IsNullOrEmpty((string)editor.EditValue);
        }

        protected virtual bool IsValid()
        {
            ClearManualErrors();
            // Returns false when any child's Validating handler sets Cancel, such as an empty
            // enabled editor.
            return ValidateChildren();
        }

        protected virtual void BaseEdit_TextChanged(object sender, EventArgs e)
        {
            UpdateButtonsAvailable();
        }

        protected virtual void BaseEdit_IsEmpty_Validating(object sender, CancelEventArgs e)
        {
            var baseEdit = sender as BaseEdit;
            // Disabled or filled editors pass without a new error being set.
            if (baseEdit == null || baseEdit.Enabled == false || IsEmpty(baseEdit) == false) return;

            DxErrorProvider.SetError(baseEdit, str_CantBeEmpty, ErrorType.Critical);
            e.Cancel = true;
        }

        protected virtual void TextEdit_DisableMask_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl+Alt+Shift+M matches, and the mask stays off for that editor afterwards.
            if (e.Control && e.Alt && e.Shift && e.KeyCode == Keys.M)
            {
                var textEdit = sender as TextEdit;
                if (textEdit != null)
                    textEdit.Properties.Mask.MaskType = MaskType.None;
            }
        }

        private void LoginFormBase_Shown(object sender, EventArgs e)
        {
            Focus();
        }

        protected virtual void LoadErrors(ReplacingItemError error)
        {
        }

        /// <summary>
        /// Empty here, and runs before each validation pass.
        /// </summary>
        protected virtual void ClearManualErrors()
        {
        }

        /// <summary>
        /// Empty here, and runs on every text change.
        /// </summary>
        protected virtual void UpdateButtonsAvailable()
        {
        }
    }
}
