/*
 * Serves as a base XtraForm for setup dialogs. It wires its own Load, Shown and FormClosing events
 * so that window layout is read from and written to the module's ViewSettings through
 * ShellProvider, while subclasses do the actual restore and save. It also supplies handlers that
 * subclasses can attach to their editors: one flags enabled empty editors during validation, one
 * refreshes button availability on text changes, and one drops an editor's input mask on a key
 * chord. IsValid clears subclass-managed errors, then runs ValidateChildren, so the attached
 * Validating handlers decide the result.
 */
using GarraTix;
using RennoNo.Module.Settings;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType;
using DevExpress.XtraEditors.Mask;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using ServerProtocol.Structure;

namespace RennoNo.UI.Module.Form
{
    public class SetupFormBase : XtraForm
    {
        [Translatable] 
        public string str_Apply = "Apply";
        [Translatable] 
        public string str_Ok = "OK";
        [Translatable] 
        public string str_CantBeEmpty = "Can not be empty";

        protected AddButtonType AddButtonType;
        protected ReplacingItemError Error;

        private IZennoDor shellProvider;
        public IZennoDor ShellProvider { get => shellProvider; set => shellProvider = value; }
        protected readonly DXErrorProvider DxErrorProvider = new DXErrorProvider();

        public SetupFormBase() => InitializeComponent();
        /// <summary>
        /// Chains to the parameterless constructor, so the event wiring is in place before the
        /// button type is stored.
        /// </summary>
        public SetupFormBase(AddButtonType addButtonType = AddButtonType.Add) : this() => AddButtonType = addButtonType;

        private void InitializeComponent()
        {
            SuspendLayout();
            ClientSize = new System.Drawing.Size(308, 290);
            FormClosing += SetupFormBase_FormClosing;
            Load += OnLoad;
            Shown += OnShown;
            ResumeLayout(false);
            Name = "Add/Edit Replacing or Discarding rule";
        }

        private static bool TestForNull(BaseEdit e)
        {
            // The cast expects EditValue to be a string or null. An enabled editor holding null or
            // "" counts as empty, and a disabled editor never does.
            return e.Enabled && string.IsNullOrEmpty((string)e.EditValue);
        }

        protected virtual bool IsValid()
        {
            ClearManualErrors();
            return ValidateChildren();
        }

        protected virtual void BaseEdit_TextChanged(object sender, EventArgs e)
        {
            UpdateButtonsAvailable();
        }

        protected virtual void BaseEdit_IsEmpty_Validating(object sender, CancelEventArgs e)
        {
            // Senders that are not BaseEdit, disabled editors and non-empty editors all pass
            // without an error being set.
            if (sender is not BaseEdit edit || !edit.Enabled || !TestForNull(edit)) return;
            DxErrorProvider.SetError(edit, str_CantBeEmpty, ErrorType.Critical);
            // Cancelling keeps focus on the editor and makes ValidateChildren, and so IsValid,
            // return false.
            e.Cancel = true;
        }

        protected virtual void TextEdit_DisableMask_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl+Alt+Shift+M switches the mask off. Any other key returns at once and
            // leaves the mask unchanged.
            if (!e.Control || !e.Alt || !e.Shift || e.KeyCode != Keys.M) return;
            if (sender is not TextEdit edit) return;
            edit.Properties.Mask.MaskType = MaskType.None;
        }

        private void OnLoad(object sender, EventArgs e) => RestoreMyWindow();
        private void OnShown(object sender, EventArgs e) => Focus();
        private void SetupFormBase_FormClosing(object sender, FormClosingEventArgs e) => SaveMyWindow();

        private void RestoreMyWindow()
        {
            // With no provider assigned, no settings are read, so the form keeps its default size.
            if (shellProvider == null) return;
            // Takes the first ViewSettings entry for the module, with inherited values included,
            // and hands its SetupWindowsSettings to the subclass hook.
            var module = SettingsArrayExtensions.FirstOrDefaultSetting<ViewSettings>(shellProvider.GetMySettings(SettingsType.ViewSettings, ElementType.Module, default, InheritType.Inherit));
            var setupWindowsSettings = module.SetupWindowsSettings;
            RestoreViewSettings(setupWindowsSettings);
        }

        private void SaveMyWindow()
        {
            // Without a provider, closing saves nothing.
            if (shellProvider == null) return;
            var module = SettingsArrayExtensions.FirstOrDefaultSetting<ViewSettings>(shellProvider.GetMySettings(SettingsType.ViewSettings, ElementType.Module, default, InheritType.Inherit));
            var setupWindowsSettings = module.SetupWindowsSettings;
            SaveViewSettings(setupWindowsSettings);
        }

        /// <summary>
        /// Empty by default. Subclasses override it to apply the stored layout when the form loads.
        /// </summary>
        protected virtual void RestoreViewSettings(SetupWindowsSettings setupWindowsSettings)
        {
        }

        /// <summary>
        /// Called on every FormClosing, so any layout a subclass records here is saved each time
        /// the form closes.
        /// </summary>
        protected virtual void SaveViewSettings(SetupWindowsSettings setupWindowsSettings)
        {
        }

        protected virtual void LoadErrors(ReplacingItemError error)
        {
        }

        /// <summary>
        /// IsValid calls this first, so errors from a previous pass do not remain when validation
        /// runs again.
        /// </summary>
        protected virtual void ClearManualErrors()
        {
        }

        protected virtual void UpdateButtonsAvailable()
        {
        }
    }
}
