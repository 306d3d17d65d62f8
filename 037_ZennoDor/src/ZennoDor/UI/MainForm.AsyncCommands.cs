/*
 * These async void event handlers each call into AppBootstrap, and all but two end by reloading a
 * scheme through LoadSchemeAsync with a SchemeLoadMode chosen for the case. A layout switch saves
 * the current scheme and then reloads only its layouts. Opening a scheme picks its load mode by
 * whether that scheme is already current. Import and recovery reload only after the user confirms
 * a dialog. Resetting loads a freshly generated GUID before opening the constructor.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Classes.Interfaces;
using ZennoDor.UI.AutoGraphLight;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Editors;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Forms;
using ZennoDor.UI.GSWizard;
using ZennoDor.UI.Network.ClientForms;
using ZennoDor.UI.Network.ServerForms;
using ZennoDor.UI.SchemeRecovery;
using ZennoDor.VirtualChannels;
using BINParser;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZennoDor.UI
{
	public partial class MainForm : CustomMainForm, IProgressStatus
	{
		private async void DragAndDrop_Callback(object sender, DragAndDropServiceCallbackArgs data)
		{
			if (sender is BarEditItem barEditItem && barEditItem.EditValue is Layout layout)
			{
				// The save happens before the await, so the reload of the same current GUID
				// follows a completed save.
				AppBootstrap.SaveScheme(AppBootstrap.Settings, SchemeSaveMode.None);
				GlobalSettings.LogInfo($"DragAndDrop_Callback: Switch layout to '{layout.LayoutCaption?.IndividualCaption}'");
				await AppBootstrap.LoadSchemeAsync(AppBootstrap.Settings.CurrentScheme.GUID, SchemeLoadMode.LayoutsOnly, null);
			}
		}

		private async void cmd_Open_ItemClick(object sender, ItemClickEventArgs e)
		{
			AGScheme aGScheme = (AGScheme)e.Item.Tag;
			// Clicking the scheme that is already current reloads only channel layouts. Any other
			// scheme is loaded with None.
			await AppBootstrap.LoadSchemeAsync(aGScheme.GUID, (aGScheme != AppBootstrap.Settings.CurrentScheme) ? SchemeLoadMode.None : SchemeLoadMode.ChannelLayoutsOnly, null);
		}

		private async void cmd_Import_ItemClick(object sender, ItemClickEventArgs e)
		{
			IList<Guid> importedSchemes = ImportSchemeAsync();
			// Only a single imported scheme triggers the open prompt. Zero or several imports end
			// the handler here.
			if (importedSchemes.Count == 1)
			{
				Guid guid = importedSchemes.FirstOrDefault();
				AGScheme aGScheme = AppBootstrap.Settings.includedSchemes.FirstOrDefault((AGScheme a) => a.GUID == guid);
				// The null check covers a returned GUID that matches no entry in includedSchemes,
				// in which case nothing is asked or loaded.
				if (aGScheme != null && DialogResult.Yes == XtraMessageBox.Show(this, str_OpenSchemeQuestion + " \"" + aGScheme.Name + "\"?", str_Import, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					await AppBootstrap.LoadSchemeAsync(aGScheme.GUID, SchemeLoadMode.None, null);
				}
			}
		}

		private async void cmd_ResetScheme_ItemClick(object sender, ItemClickEventArgs e)
		{
			await AppBootstrap.LoadSchemeAsync(Guid.NewGuid(), SchemeLoadMode.None, null);
			// OpenConstructor runs only after the load has finished.
			OpenConstructor();
		}

		private async void cmd_deviceSettings_Click(object sender, ItemClickEventArgs e)
		{
			await ShowShellSettingsAsync();
		}

		private async void ContentEditItemEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			string text = ((ButtonEdit)sender).EditValue?.ToString();
			FilterSchemeItems(text);
			accountEditItem.Links[0].Focus();
			((ButtonEdit)sender).Focus();
			// The continuation runs on the UI synchronization context after about 5 ms and moves
			// focus back to accountEditItem, after the sender took it on the previous line.
			await Task.Delay(5).ContinueWith(delegate
			{
				accountEditItem.Links[0].Focus();
			}, TaskScheduler.FromCurrentSynchronizationContext());
		}

		private async void cmd_Recovery_ItemClick(object sender, ItemClickEventArgs e)
		{
			string[] source = SchemeRecoveryForm.LoadFiles();
			// With no backup files, only a message is shown and no dialog is created.
			if (!source.Any())
			{
				XtraMessageBox.Show(this, str_NoBackups, str_Recovery);
				return;
			}
			using SchemeRecoveryForm schemeRecoveryForm = new SchemeRecoveryForm(source);
			TranslateExtendersUi.TranslateForm(schemeRecoveryForm);
			if (schemeRecoveryForm.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// With the using declaration, the recovery form is disposed only when the method ends,
			// which is after this reload.
			await AppBootstrap.LoadSchemeAsync(AppBootstrap.Settings.CurrentScheme.GUID, SchemeLoadMode.None, null);
		}
	}
}
