/*
 * Edits the RuleAction bound as the DataSource of actionBindingSource. Each channel check box
 * handler writes its flag into the action, enables the matching editor and adds or removes a
 * validation rule for it. InitializeShell must run before the sound-file button is used, because
 * that button converts paths through Shell. The ignore period is kept as a DateTime whose time of
 * day counts seconds, and DataSourceChanged copies it back into the spinner. Double-clicking the
 * global table inserts the focused item's text into the message at the caret.
 */
#region using

using GarraTix;
using GarraTix.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

#endregion using

namespace AutoGRAPHMonitor.UI
{
	public partial class ActionEditorControl : UserControl
	{
		internal IZennoDor Shell;

		/// <summary>
		/// Yields null when the DataSource is not a RuleAction, so the handlers that write through
		/// it need an action bound first.
		/// </summary>
		RuleAction AIRuleAction { get => actionBindingSource.DataSource as RuleAction; }


		#region NE localization

		[Translatable] public string TooltipSMS = "Example, 1234567890";

		[Translatable] public string TooltipJabber = "Example, user[1 space]apassword[1 space]user1@domain.ru,user2@server.com[1 space]or[1 space]conference@room.ru:_Room";

		[Translatable] public string TooltipMail = "Example, user1@domain.ru;user2@server.com";

		[Translatable] public string TooltipOther = "You may use Environment variables";

		[Translatable] public string LinkStateEnable = "Enable configuration";

		[Translatable] public string LinkStateDisable = "Disable configuration";

		#endregion


		public ActionEditorControl() => InitializeComponent();

		internal void InitializeShell(IZennoDor shell, Dictionary<string, LookUpEditItem[]> dictionaryTable)
		{
			this.Shell = shell;

			lueGlobalTable.AddActionLookupItem(dictionaryTable);
		}


		internal void SetTooltip(string hint, string icon)
		{
			meMessage.ToolTip = hint;
		}

		#region Validation

		void cbMail_EditValueChanging(object sender, ChangingEventArgs e)
		{
			// Writes the incoming check state straight into the action and reuses it to enable the
			// address editor and set its rule.
			var IsChecked = AIRuleAction.IsMail = (bool)e.NewValue;

			ValidateControlString(IsChecked, teMail, (value) => value.IsValidEmail());
		}

		void cbJabber_EditValueChanging(object sender, ChangingEventArgs e)
		{
			var IsChecked = AIRuleAction.IsJabber = (bool)e.NewValue;

			ValidateControlString(IsChecked, teJabber, (value) => value.IsValidJabber());
		}

		void cbSMS_EditValueChanging(object sender, ChangingEventArgs e)
		{
			var IsChecked = AIRuleAction.IsSMS = (bool)e.NewValue;

			ValidateControlString(IsChecked, teSMS, (value) => value.IsValidPhone());
		}

		void cbSkype_EditValueChanging(object sender, ChangingEventArgs e)
		{
			var IsChecked = AIRuleAction.IsSkype = (bool)e.NewValue;

			ValidateControlString(IsChecked, teSkype, (value) => value.IsValidSkype());
		}

		void cbTelegram_EditValueChanging(object sender, ChangingEventArgs e)
		{
			var IsChecked = AIRuleAction.IsTelegram = (bool)e.NewValue;

			ValidateControlString(IsChecked, teTelegram, (value) => value.IsValidTelegram());
		}

		void cbViber_EditValueChanging(object sender, ChangingEventArgs e)
		{
			var IsChecked = AIRuleAction.IsViber = (bool)e.NewValue;

			ValidateControlString(IsChecked, teViber, (value) => value.IsValidPhone());
		}

		void cbViberBot_EditValueChanging(object sender, ChangingEventArgs e)
		{
			var IsChecked = AIRuleAction.IsViberBot = (bool)e.NewValue;

			ValidateControlString(IsChecked, teViberBot, (value) => value.IsValidViberBot());
		}

		void cbFile_EditValueChanging(object sender, ChangingEventArgs e)
		{
			var IsChecked = AIRuleAction.IsFile = (bool)e.NewValue;

			// A file entry only has to be non-empty; no format is checked.
			ValidateControlString(IsChecked, cbeFile, (value) => !string.IsNullOrEmpty(value));
		}


		void cbLink_EditValueChanging(object sender, ChangingEventArgs e)
		{
			// Toggles only the two link lookups; no action flag is written here.
			lueLink.Enabled = lueLinkState.Enabled = (bool)e.NewValue;
		}

		void cbPopup_EditValueChanging(object sender, ChangingEventArgs e)
		{
			rgPopup.Enabled = AIRuleAction.IsPopup = (bool)e.NewValue;
		}

		void spIgnorePeriod_EditValueChanging(object sender, ChangingEventArgs e)
		{
			// Seconds become a time of day on DateTime.MinValue, e.g. 90 gives 00:01:30; the
			// designer caps the spinner at 3600, so the value stays within one day.
			AIRuleAction.IgnorePeriod = DateTime.MinValue.Date.Add(TimeSpan.FromSeconds(Convert.ToInt32(e.NewValue)));
		}


		private void ActionEditorControl_DataSourceChanged(object sender, EventArgs e)
		{
			// Reverses the handler's mapping, e.g. a time of day of 00:01:30 shows as 90.
			spIgnorePeriod.Value = (int)AIRuleAction.IgnorePeriod.TimeOfDay.TotalSeconds;
		}


		/// <summary>
		/// Enabling the editor focuses it and installs a rule; disabling removes the rule so the
		/// disabled field is not flagged.
		/// </summary>
		void ValidateControlString(bool Enabled, TextEdit edit, Func<string, bool> predicate)
		{
			edit.Enabled = Enabled;

			if (edit.Enabled)
			{
				edit.Focus();

				dxErrorProvider.SetValidationRule(edit, new TextEditPredicateRule((value) =>
				{
					var text = value ?? "";

					// Empty or null text counts as valid, so a checked channel with no address
					// passes validation.
					if (string.IsNullOrEmpty(text))
						return true;

					// Splits on ExtendersCommon.SEPARATORS, trims each piece and requires every
					// piece to satisfy the channel's predicate.
					return text.Split(ExtendersCommon.SEPARATORS, StringSplitOptions.RemoveEmptyEntries).Select((item) => item.Trim()).All(predicate);
				}));
			}
			else
				dxErrorProvider.SetValidationRule(edit, null);
		}

		#endregion Validation


		void cbeFile_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			var soundFile = cbeFile.Text;
			if (string.IsNullOrEmpty(soundFile))
				ofdSoundFile.FileName = "";
			else
			{
				// The stored path is relative to Shell.ShellFolder; it is resolved to preset the
				// dialog, and the chosen file is stored relative again.
				var soundFileName = Shell.GetAbsoluteFileName(Shell.ShellFolder, soundFile, false);

				ofdSoundFile.InitialDirectory = Path.GetDirectoryName(soundFileName);
				ofdSoundFile.FileName = Path.GetFileName(soundFileName);
			}

			if (ofdSoundFile.ShowDialog() == DialogResult.OK)
				cbeFile.Text = Shell.GetRelativeFileName(Shell.ShellFolder, ofdSoundFile.FileName, true);
		}

		void lueGlobalTable_SizeChanged(object sender, EventArgs e)
		{
			// The caption column takes the remaining width less 20, e.g. 434 - 180 - 20 = 234.
			colCaption.Width = lueGlobalTable.Width - colValue.Width - 20;
		}

		void lueGlobalTable_DoubleClick(object sender, EventArgs e)
		{
			var selected = lueGlobalTable.FocusedItem;

			// Returns without changes when no item is focused or the memo reports no caret.
			if (selected == default || meMessage.SelectionStart < 0)
				return;

			var SelectionStart = meMessage.SelectionStart;

			meMessage.Focus();

			meMessage.SelectionLength = 0;


			meMessage.Text = meMessage.Text.Insert(SelectionStart, lueGlobalTable.FocusedItem.Text);

			// Places the caret after the inserted text, e.g. caret 5 plus an 8-character item
			// leaves it at 13.
			meMessage.SelectionStart = SelectionStart + lueGlobalTable.FocusedItem.Text.Length;
		}
	}
}
