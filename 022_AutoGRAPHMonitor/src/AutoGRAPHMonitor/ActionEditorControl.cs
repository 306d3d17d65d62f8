/*
 * Handles the editor's events. Each channel check box writes its new state straight into the bound
 * RuleAction and enables or disables that channel's recipient editor, adding or removing a
 * validation rule. The ignore period is kept as a DateTime whose time of day carries the seconds,
 * and is converted both ways between the spin editor and the action. Initialize must run before
 * the file button is used, since the file picker resolves paths through the shell.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using A;
using GarraTix;
using GarraTix.Extenders;
using System.IO;

namespace AutoGRAPHMonitor {
	public partial class ActionEditorControl {
		/// <summary>
		/// Reads the binding source on every access, so handlers act on whichever object is
		/// currently bound.
		/// </summary>
		RuleAction Action { get { return actionBindingSource.DataSource as RuleAction; } }
		internal IZennoDor shell;
		internal void Initialize(IZennoDor shell, Dictionary<string, LookUpEditItem[]> lookupItems) {
			this.shell = shell;
			tagList.AddActionLookupItem(lookupItems);
		}
		internal void SetPopupToolTip(string toolTip, string title) { popupPatternEdit.ToolTip = toolTip; }
		#region [#HasEvent]
		void OnEmailChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			// The flag is written during EditValueChanging, before the check box commits its
			// value, so the action already holds the new state when the editor is toggled.
			this.SetRecipientEditor(Action.IsMail = (bool)e.NewValue, emailEdit, k => k.IsValidEmail());
		}
		void OnXmppChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			this.SetRecipientEditor(Action.IsJabber = (bool)e.NewValue, xmppIdEdit, k => k.IsValidJabber());
		}
		void OnSmsChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			this.SetRecipientEditor(Action.IsSMS = (bool)e.NewValue, smsNumbersEdit, k => k.IsValidPhone());
		}
		void OnSkypeChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			this.SetRecipientEditor(Action.IsSkype = (bool)e.NewValue, skypeEdit, k => k.IsValidSkype());
		}
		void OnTelegramChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			this.SetRecipientEditor(Action.IsTelegram = (bool)e.NewValue, telegramEdit, k => k.IsValidTelegram());
		}
		void OnViberChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			this.SetRecipientEditor(Action.IsViber = (bool)e.NewValue, viberEdit, k => k.IsValidPhone());
		}
		void OnFileChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			this.SetRecipientEditor(Action.IsFile = (bool)e.NewValue, fileEdit, k => !string.IsNullOrEmpty(k));
		}
		void OnIncludeCommentChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			// Both the pattern lookup and the recipients lookup follow the include-comment box
			// together.
			smsPatternLookUp.Enabled = recipientPhonesLookUp.Enabled = (bool)e.NewValue;
		}
		/// <summary>
		/// Enabling focuses the editor and installs a rule that wraps the validator; disabling
		/// clears the rule, so a switched-off channel's recipient is no longer checked.
		/// </summary>
		void SetRecipientEditor(bool enabled, DevExpress.XtraEditors.TextEdit edit, Func<string, bool> validator) {
			edit.Enabled = enabled;
			if (edit.Enabled) {
				edit.Focus();
				validationProvider.SetValidationRule(edit, new LambdaValidationRule(k => validator(k)));
			} else validationProvider.SetValidationRule(edit, null);
		}
		void OnShowPopupChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			popupVariantGroup.Enabled = Action.IsPopup = (bool)e.NewValue;
		}
		void OnIgnorePeriodChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			// Example: 90 seconds gives the minimum date plus 00:01:30; the spin maximum of 3600
			// gives 01:00:00.
			Action.IgnorePeriod = DateTime.MinValue.Date.Add(TimeSpan.FromSeconds(Convert.ToInt32(e.NewValue)));
		}
		/// <summary>
		/// Reverse of the conversion above: a time of day of 00:01:30 shows as 90 when a new action
		/// is bound.
		/// </summary>
		void OnDataSourceChanged(object sender, EventArgs e) { ignorePeriodEdit.Value = (int)Action.IgnorePeriod.TimeOfDay.TotalSeconds; }
		void OnFileButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
			if (!string.IsNullOrEmpty(fileEdit.Text)) {
				// The stored name is relative to the shell folder; it is made absolute to seed the
				// dialog's file name and directory.
				var fileName = shell.GetAbsoluteFileName(shell.ShellFolder, fileEdit.Text, false);
				openFileDialog.FileName = Path.GetFileName(fileName);
				openFileDialog.InitialDirectory = Path.GetDirectoryName(fileName);
			} else openFileDialog.FileName = "";
			// The chosen file is stored back relative to the shell folder.
			if (openFileDialog.ShowDialog() == DialogResult.OK) fileEdit.Text = shell.GetRelativeFileName(shell.ShellFolder, openFileDialog.FileName, true);
		}
		/// <summary>
		/// Width 405 minus the 180 tag column minus 20 leaves 205 for values.
		/// </summary>
		void OnTagListSizeChanged(object sender, EventArgs e) { valueColumn.Width = tagList.Width - tagColumn.Width - 20; }
		void OnTagListDoubleClick(object sender, EventArgs e) {
			if (tagList.FocusedItem == null || popupPatternEdit.SelectionStart < 0) return;
			var position = popupPatternEdit.SelectionStart;
			popupPatternEdit.Text = popupPatternEdit.Text.Insert(position, tagList.FocusedItem.Text);
			popupPatternEdit.Focus();
			// Moves the caret past the inserted tag: a caret at 4 and a tag of length 6 leave it
			// at 10.
			popupPatternEdit.SelectionStart = position + tagList.FocusedItem.Text.Length;
			popupPatternEdit.SelectionLength = 0;
		}
		#endregion
	}
}
