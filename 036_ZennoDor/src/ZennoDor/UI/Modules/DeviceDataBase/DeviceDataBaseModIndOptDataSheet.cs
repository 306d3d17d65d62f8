/*
 * Lets the user choose a data folder for ModIndSettings, using the shell's path helpers.
 * GetSettings caches the shell and its user data folder, shows the stored folder as an absolute
 * path and names the base folder in the label. UpdateSettings stores the edited text back as a
 * path relative to that base. The button opens a folder dialog, and text changes toggle the
 * label's visibility.
 */
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using ZennoDor.Modules.DeviceDataBase;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Windows.Forms;
namespace ZennoDor.UI.Modules.DeviceDataBase
	{
	/// <summary>
	/// 数据目录设置页面用户控件
	/// </summary>
	public partial class DeviceDataBaseModIndOptDataSheet : ModuleControl
		{
		#region 变量
		/// <summary>
		/// 软件操作接口
		/// </summary>
		private IZennoDor shell;
		/// <summary>
		/// 数据库根目录
		/// </summary>
		private string userDataFolder;
		/// <summary>
		/// 关于路径的标签文本。
		/// </summary>
		[Translatable]
		public string str_RelativeTo = ResourceStrings.DecryptString("秒", 59475);
		#endregion
		#region 构造函数
		/// <summary>
		/// 实例化对象
		/// </summary>
		public DeviceDataBaseModIndOptDataSheet()
			{
			InitializeComponent();
			}
		#endregion
		#region 方法
		/// <summary>
		/// 将用户控件中的目录写入设置对象
		/// </summary>
		private void UpdateSettings(object sender, ControlSettingsEventArgs e)
			{
			// Settings objects of any other type are ignored, so nothing is written.
			if (e.SettingsObject is ModIndSettings sp)
				sp.dataFolder = ((IZennoDor)(e.ShellProvider)).GetRelativeFileName(userDataFolder, btnDataFolder.Text, true);
			}
		#endregion

		#region 界面事件
		/// <summary>
		/// 从设置对象获取设置至用户控件
		/// </summary>
		private void GetSettings(object sender, ControlSettingsEventArgs e)
			{
			if (e.SettingsObject is ModIndSettings sp)
				{
				// Both fields must be set before the text is assigned, because that assignment
				// raises EditValueChanged, whose handler uses them.
				shell = (IZennoDor)e.ShellProvider;
				userDataFolder = ((IZennoDor)(e.ShellProvider)).UserDataFolder;
				btnDataFolder.Text = ((IZennoDor)(e.ShellProvider)).GetAbsoluteFileName(userDataFolder, sp.dataFolder, false);
				lblRelativeTo.Text = $"{str_RelativeTo}{ResourceStrings.DecryptString(":", 59800)}{userDataFolder}";
				}
			}
		/// <summary>
		/// 初始化当前路径并打开目录选择对话框
		/// </summary>
		private void InitSelectPath(object sender, ButtonPressedEventArgs e)
			{
			// Environment variables are expanded first; an empty or whitespace result makes the
			// dialog start at the base data folder.
			var sx = Environment.ExpandEnvironmentVariables(((ButtonEdit)sender).Text);
			folderBrowserDialog.SelectedPath = sx;
			if (string.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath))
				folderBrowserDialog.SelectedPath = userDataFolder;
			try
				{
				// The text changes only when the chosen path differs, ignoring case, from the
				// expanded text; dialog exceptions are swallowed.
				if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
					if (string.Compare(sx, folderBrowserDialog.SelectedPath, true) != 0)
						((ButtonEdit)sender).Text = folderBrowserDialog.SelectedPath;
				}
			catch
				{
				}
			}
		private void btnDataFolder_EditValueChanged(object sender, EventArgs e)
			{
			UpdateDataLabel();
			}
		private void UpdateDataLabel()
			{
			var sx = shell.GetRelativeFileName(userDataFolder, btnDataFolder.Text, true);
			// The label is shown only when the relative path is not null and starts with the
			// decrypted prefix.
			lblRelativeTo.Visible = sx is not null && sx.StartsWith($"{ResourceStrings.DecryptString("相对于", 63487)}");
			}
		#endregion
		}
	}
