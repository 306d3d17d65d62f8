/*
 * Dialog that edits the application-level module-individual settings through a
 * StagesViewerModIndOptTabsSheet placed in groupControl1. On load it fetches the settings, clones
 * them, fills the sheet from the clone and sets visibility and enablement from the security level.
 * When the dialog closes with OK, it writes the sheet back into the clone and stores the array
 * through Shell. Shell must be assigned before the form loads.
 */
using System;
using ZennoDor.Classes;
using ZennoDor.Modules.StagesViewer;

using System.ComponentModel;
using System.Windows.Forms;
using ZennoDor.UI.Classes;
using GlobalSettings = ZennoDor.UI.Classes.GlobalSettings;
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.StagesViewer
{
	public partial class StageTabsOptionsForm : DevExpress.XtraEditors.XtraForm
	{

		/// <summary>
		/// Must be set by whoever creates the form before Load runs. Every settings read, write,
		/// clone and translation goes through it.
		/// </summary>
		internal GarraTix.UI.IZennoDor Shell;

		StagesViewerModIndOptTabsSheet StagesViewerModIndOptTabsSheet;

		/// <summary>
		/// After Load this holds the cloned array. FormClosing writes the sheet into element 0 and
		/// stores the whole array.
		/// </summary>
		IAutoGRAPHSettings[] settingsObject;

		private IContainer components;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.LabelControl lblConfigTipNotAllowedForGrp;

		public StageTabsOptionsForm()
		{
			InitializeComponent();
		}

		private void StageTabsOptionsForm_Load(object sender, EventArgs e)
		{
			lblConfigTipNotAllowedForGrp.Text = GlobalSettings.CommonFields.str_NotAllowed;

			//------------------------------------------------------------
			// Find settings object ------------------------------------

			settingsObject = Shell.GetMySettings(SettingsType.ModuleIndividual, ElementType.Application, Guid.Empty,
				InheritType.Individual);

			// Returning early leaves the sheet field null, which makes FormClosing skip saving.
			if (settingsObject == null ||
				settingsObject.Length == 0 ||
				!(settingsObject[0] is ModIndSettings))
			{
				return;
			}

			// Denied hides the sheet and shows the not-allowed label. Allowed enables both the
			// sheet and OK. Any other level shows the sheet read-only with OK disabled.
			SecurityLevel indSecLevel = Shell.GetMinimumSecurityLevel(ElementType.Other, SettingsType.Individual,
				typeof(StagesViewerModIndOptTabsSheet));

			//------------------------------------------------------------
			// Clone settings object ----------------------------------

			settingsObject = Shell.CloneObject(settingsObject) as IAutoGRAPHSettings[];
			//------------------------------------------------------------

			StagesViewerModIndOptTabsSheet = new StagesViewerModIndOptTabsSheet();
			Shell.TranslateContainerControl(StagesViewerModIndOptTabsSheet);
			// The sheet edits the clone, so closing without OK leaves the shell's stored settings
			// as they were.
			StagesViewerModIndOptTabsSheet.GetSettings(Shell, settingsObject[0], ElementType.Other, Guid.Empty, null);
			StagesViewerModIndOptTabsSheet.Dock = DockStyle.Fill;

			groupControl1.Controls.Add(StagesViewerModIndOptTabsSheet);

			StagesViewerModIndOptTabsSheet.Visible = indSecLevel != SecurityLevel.Denied;
			StagesViewerModIndOptTabsSheet.Enabled = indSecLevel == SecurityLevel.Allowed;

			lblConfigTipNotAllowedForGrp.Visible = indSecLevel == SecurityLevel.Denied;
			btnOK.Enabled = indSecLevel == SecurityLevel.Allowed;
		}

		private void StageOptionsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Any result other than OK discards the edits.
			if (this.DialogResult != DialogResult.OK) return;
			if (StagesViewerModIndOptTabsSheet == null) return;

			// The sheet's values must be copied into the clone before the array is handed to the
			// shell; otherwise the unchanged clone would be saved.
			StagesViewerModIndOptTabsSheet.SetSettings(Shell, settingsObject[0], ElementType.Other, Guid.Empty);
			Shell.SetMySettings(settingsObject, SettingsType.ModuleIndividual, ElementType.Application, Guid.Empty);
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
