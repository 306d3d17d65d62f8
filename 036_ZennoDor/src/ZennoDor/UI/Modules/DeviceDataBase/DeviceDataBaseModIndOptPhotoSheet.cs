/*
 * Keeps a module's photo folder setting stored relative to the shell's user data folder while
 * showing it as an absolute path. Loading settings caches the shell and that folder, fills the
 * editor with the absolute path and names the base folder in the hint label; saving converts the
 * edited path back to a relative one. Loading must run first, because browsing, saving and the
 * label update all use the cached values.
 */
using System;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using ZennoDor.Modules.DeviceDataBase;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.DeviceDataBase
{
	public partial class DeviceDataBaseModIndOptPhotoSheet : ModuleControl
	{
		private IZennoDor	Shell;
		private string			shelldir;

		[Translatable]
		public string str_RelativeTo = "Относительно ";

		public DeviceDataBaseModIndOptPhotoSheet()
		{
			InitializeComponent();
		}


		#region ----------- Установка и получение параметров ---------------
		private void DeviceDataBaseModIndOptPhotoSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			if (!(e.SettingsObject is ModIndSettings ModSetings))
				return;

			// Shell must be assigned before the editor text is set below, because that change
			// raises EditValueChanged, which calls UpdateRelativeLabel through Shell.
			Shell = (IZennoDor)e.ShellProvider;

			shelldir	= Shell.UserDataFolder;
			photoFolder.Text = e.ShellProvider.GetAbsoluteFileName(
				shelldir, ModSetings.photoFolder, /*isFolder =*/ false);

			label_RELTO.Text = str_RelativeTo + " " + shelldir;
		}

		private void DeviceDataBaseModIndOptPhotoSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			if (!(e.SettingsObject is ModIndSettings ModSetings))
				return;

			ModSetings.photoFolder = e.ShellProvider.GetRelativeFileName(shelldir, photoFolder.Text, /*mustBeInProgramFolderOrBelow =*/ true);
		}
		#endregion
		#region ----------- операции со строками ---------------
		private void photoFolder_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			string prevFolder = Environment.ExpandEnvironmentVariables(((ButtonEdit)sender).Text);
			folderBrowserDialog1.SelectedPath = prevFolder;
			// An empty or whitespace-only current path opens the dialog at the user data folder
			// instead.
			if (string.IsNullOrWhiteSpace(folderBrowserDialog1.SelectedPath)) folderBrowserDialog1.SelectedPath = shelldir;
			try
			{
				if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
				{
					// The comparison ignores case, so choosing the same folder again leaves the
					// text unchanged and triggers no label update.
					if (string.Compare(prevFolder, folderBrowserDialog1.SelectedPath, true) != 0)
					{
						((ButtonEdit)sender).Text = folderBrowserDialog1.SelectedPath;
					}
				}
			}
			catch { }
		}

		private void photoFolder_EditValueChanged(object sender, System.EventArgs e)
		{
			UpdateRelativeLabel();
		}

		void UpdateRelativeLabel()
		{
			var rel = Shell.GetRelativeFileName(shelldir, photoFolder.Text,
				/*mustBeInProgramFolderOrBelow =*/ true);
			// The hint is shown only when the relative form is non-null and begins with a
			// backslash.
			label_RELTO.Visible = rel != null && rel.StartsWith(@"\");
		}
		#endregion
	}
}
