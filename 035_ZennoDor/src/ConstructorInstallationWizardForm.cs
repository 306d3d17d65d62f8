using System;
using System.Windows.Forms;

using GarraTix;

namespace ZennoDor.UI
{
	public partial class ConstructorInstallationWizardForm : DevExpress.XtraEditors.XtraForm
	{
		internal enum							WizardStep
		{
			ClickInstalledElement	= 0,
			ClickAnyElement			= 1
		}

#if ZENNODOR035 // 035's members of this form (an older twin): the program builds 036's, the one ConstructorForm opens
		internal WizardStep						wizardStep;

		public											ConstructorInstallationWizardForm( )
		{
			InitializeComponent( );
		}

		[Translatable]
		public string[]							arr_QuestionLabelText						= { "Выберите элемент для изменения", "Выберите элемент из дерева" };

		#region События формы

		private void									ConstructorInstallationWizardForm_Load( object sender, EventArgs e )
		{
			// wizardStep casts straight to an index into arr_QuestionLabelText, so each enum value
			// must match an array position: 0 for the installed element prompt, 1 for the tree
			// prompt.
			questionLabel.Text														= arr_QuestionLabelText[ (int)wizardStep ];

			dontShowAgain_CheckEdit.Checked											= AppSettings.cWELCOME_EquipAWorkplaceWithElement__Dont_show_again;
		}

		private void									selectFromTreeWizardForm__Save_showWizardToEquipWorkplaceSetting( )
		{
			// The "do not show again" choice is stored only when the dialog closes with OK; Cancel
			// or the close box leaves the saved setting unchanged.
			if( this.DialogResult == DialogResult.OK )
			{
				AppSettings.cWELCOME_EquipAWorkplaceWithElement__Dont_show_again				= dontShowAgain_CheckEdit.Checked;
			}
		}

		private void									selectServerDevicesNodeWizardForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			selectFromTreeWizardForm__Save_showWizardToEquipWorkplaceSetting( );
		}

		private void									plugins_SelectPluginCheckedListBox_ItemCheck( object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e )
		{
			// ItemCheck is handled here before the checked count is refreshed, so this count may
			// not yet include the item being toggled.
			btnOk.Enabled															= plugins_SelectPluginCheckedListBox.CheckedItemsCount > 0;
		}

		#endregion
#endif
	}
}
