/*
 * Edits one context bar item at a time: assigning CurrentItem fills the caption, note,
 * group-separator and commands editors from the item, and each editor's change event writes its
 * value straight back into that item. While no item is set, the control is disabled and the
 * handlers do nothing. The commands editor is shown only for buttons.
 */
using System;
using System.Windows.Forms;
using ZennoDor.Modules.DeviceCommandSender.Settings;
using DevExpress.XtraLayout.Utils;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls
{
	public partial class CommandSettingsControl : UserControl
	{
		private IContextBarItem _currentItem;

		internal IContextBarItem CurrentItem
		{
			get { return _currentItem; }
			set
			{
				// Cleared first so the change events raised while LoadItem fills the editors see
				// null and write nothing back into either the old or the new item.
				_currentItem = null;
				LoadItem(value);
				_currentItem = value;
			}
		}

		public CommandSettingsControl()
		{
			InitializeComponent();
			// Disables the control and empties the editors until an item is assigned.
			CurrentItem = null;
		}

		public void FocusStart()
		{
			_captionEdit.Focus();
		}

		private void LoadItem(IContextBarItem item)
		{
			ClearEditors();
			Enabled = item != null;
			if (item == null)
				return;

			_captionEdit.Text = item.Caption;
			_descriptionMemo.Text = item.Description;
			beginGroupCheckBox.Checked = item.BeginGroup;

			IContextBarButton button = item as IContextBarButton;
			bool isButton = button != null;
			// Non-button items hide the commands editor and show the empty space item in its
			// place.
			layoutControlItem4.Visibility = isButton ? LayoutVisibility.Always : LayoutVisibility.Never;
			emptySpaceItem1.Visibility = isButton ? LayoutVisibility.Never : LayoutVisibility.Always;
			commandsEditorControl1.Commands = button != null ? button.Commands : null;
		}

		private void ClearEditors()
		{
			_captionEdit.Text = string.Empty;
			_descriptionMemo.Text = string.Empty;
			beginGroupCheckBox.Checked = false;
			commandsEditorControl1.Commands = string.Empty;
		}

		private void _captionEdit_EditValueChanged(object sender, EventArgs e)
		{
			if (_currentItem == null)
				return;
			_currentItem.Caption = (string)_captionEdit.EditValue;
		}

		private void _descriptionMemo_EditValueChanged(object sender, EventArgs e)
		{
			if (_currentItem == null)
				return;
			_currentItem.Description = (string)_descriptionMemo.EditValue;
		}

		private void beginGroupCheckBox_EditValueChanged(object sender, EventArgs e)
		{
			if (_currentItem == null)
				return;
			_currentItem.BeginGroup = beginGroupCheckBox.Checked;
		}

		private void commandsEditorControl1_CommandsChanged(object sender, EventArgs e)
		{
			ContextBarButton button = _currentItem as ContextBarButton;
			if (button == null)
				return;
			button.Commands = commandsEditorControl1.Commands;
		}
	}
}
