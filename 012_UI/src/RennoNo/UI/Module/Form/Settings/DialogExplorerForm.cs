namespace RennoNo.UI.Module.Form.Settings {
	using GarraTix.UI;
	using ServerProtocol;
	using ServerProtocol.Structure;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using RennoNo.UI.Module.Loading;
	using RennoNo.UI.Module.Loading.LoadingTask;
	using RennoNo.Module;
	using RennoNo.Module.Settings;

	/// <summary>
	/// the explorer is in the form
	/// </summary>
	public class DialogExplorerForm : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// the autoGRAPH shell
		/// </summary>
		private readonly IZennoDor DialogExplorerForm_ShellProvider;

		/// <summary>
		/// the components
		/// </summary>
		private IContainer components;

		/// <summary>
		/// the accept button
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton DialogExplorerForm_AcceptButton;

		/// <summary>
		/// the cancel button
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton DialogExplorerForm_CancelButton;

		/// <summary>
		/// the explorer form
		/// </summary>
		private ExplorerForm DialogExplorerForm_ExplorerForm;

		/// <summary>
		/// initializes a new instance of the <see cref="DialogExplorerForm"/> class for the visual designer
		/// </summary>
		public DialogExplorerForm() {
			// This constructor exists for the visual designer; no shell is set, so the load
			// handler's settings calls would fail if the form were shown.
			this.InitializeComponent();
		}

		/// <summary>
		/// initializes a new instance of the <see cref="DialogExplorerForm"/> class
		/// </summary>
		/// <param name="shellProvider">the autoGRAPH shell</param>
		/// <param name="fileLoadingTaskNameFormats">the file loading task name formats</param>
		/// <param name="fileLoadingTaskProvider">the file loading task provider</param>
		/// <param name="fileProvider">the file provider</param>
		/// <param name="fileHandler">the file handler</param>
		/// <param name="directoryLocker">the directory locker</param>
		/// <param name="photoProvider">the photo provider</param>
		/// <param name="photoDirectoryLocker">the photo directory locker</param>
		/// <param name="serverDeviceProvider">the server device provider</param>
		/// <param name="servers">the active servers</param>
		/// <param name="dataLoaderCreator">the proxy data loader creator</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="shellProvider"/> is <c>null</c></exception>
		public DialogExplorerForm(IZennoDor shellProvider, FileLoadingTaskNameFormats fileLoadingTaskNameFormats, IFileLoadingTaskProvider fileLoadingTaskProvider, IFileProvider fileProvider, ILoadedFileHandler fileHandler, IDirectoryLocker directoryLocker, IPhotoProvider photoProvider, IPhotoDirectoryLocker photoDirectoryLocker, ServerDeviceProvider serverDeviceProvider, List<Server> servers, IProxyDataLoaderCreator dataLoaderCreator) {
			// Only the shell is checked here; the other dependencies are passed on to the explorer
			// unchecked.
			if (shellProvider == null) {
				throw new ArgumentNullException("shellProvider");
			}
			this.DialogExplorerForm_ShellProvider = shellProvider;
			this.InitializeComponent();
			// Init must run after InitializeComponent, because the explorer control exists only
			// after that call; the null argument is passed on to Init unchanged.
			this.DialogExplorerForm_ExplorerForm.Init(this.DialogExplorerForm_ShellProvider, fileLoadingTaskNameFormats, fileLoadingTaskProvider, fileProvider, fileHandler, directoryLocker, photoProvider, photoDirectoryLocker, serverDeviceProvider, servers, null, dataLoaderCreator);
			// Translation runs after Init so that it also covers any controls that Init creates.
			this.DialogExplorerForm_ShellProvider.TranslateContainerControl(this.DialogExplorerForm_ExplorerForm);
		}

		/// <summary>
		/// on load shown
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">the event arguments</param>
		private void DialogExplorerForm_OnLoadShown(object sender, EventArgs e) {
			this.DialogExplorerForm_SetControlSettings();
			GarraTix.IZennoDor shell = this.DialogExplorerForm_ShellProvider;
			// Guid.Empty and ElementType.Module make the explorer read module-wide explorer
			// settings, the same scope that the closed handler writes back to.
			this.DialogExplorerForm_ExplorerForm.GetSettings(shell, SettingsArrayExtensions.FirstOrDefaultSetting<ModIndSettings>(shell.GetMySettings(GarraTix.SettingsType.LoadingIndSettings, GarraTix.ElementType.Module, default(Guid), GarraTix.InheritType.Inherit)), GarraTix.ElementType.Module, Guid.Empty, null);
		}

		/// <summary>
		/// on closed
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">the event arguments</param>
		private void DialogExplorerForm_OnClosed(object sender, FormClosedEventArgs e) {
			// View settings are captured on every close, including cancel, so the window size and
			// state are kept even when the explorer settings are not.
			this.DialogExplorerForm_GetViewSettings();
			if (this.DialogResult != DialogResult.OK) {
				return;
			}
			GarraTix.IZennoDor shell = this.DialogExplorerForm_ShellProvider;
			var settings = shell.GetMySettings(GarraTix.SettingsType.LoadingIndSettings, GarraTix.ElementType.Module, default(Guid), GarraTix.InheritType.Inherit);
			var explorerSettings = SettingsArrayExtensions.FirstOrDefaultSetting<ModIndSettings>(settings);
			// Capture the current server list before SetSettings can change explorerSettings, so
			// there is something to compare against afterwards.
			var oldServers = explorerSettings.ServersOnly;
			this.DialogExplorerForm_ExplorerForm.SetSettings(shell, explorerSettings, GarraTix.ElementType.Module, Guid.Empty);
			// Persist only when the server list differs from the one read before SetSettings; any
			// other explorer changes made in this dialog are written to the shell only together
			// with a server change.
			if (!oldServers.ListEquals(explorerSettings.ServersOnly, new ServerEqualityComparer())) {
				shell.SetMySettings(settings, GarraTix.SettingsType.LoadingIndSettings, GarraTix.ElementType.Module, default(Guid));
			}
		}

		/// <summary>
		/// sets the control settings
		/// </summary>
		private void DialogExplorerForm_SetControlSettings() {
			try {
				GarraTix.IZennoDor shell = this.DialogExplorerForm_ShellProvider;
				var settings = SettingsArrayExtensions.FirstOrDefaultSetting<ViewSettings>(shell.GetMySettings(GarraTix.SettingsType.ViewSettings, GarraTix.ElementType.Module, default(Guid), GarraTix.InheritType.Inherit)).ExplorerViewSettings;
				this.Size = settings.Size;
				if (!settings.Size.IsEmpty) {
					this.Size = settings.Size;
				}
				// Centering runs after the size is applied so the centered position fits the
				// restored size, not the designer size.
				this.CenterToParent();
				var size = settings.Size;
				// An empty size means no size was ever saved, so the default window state is kept
				// rather than a state read from empty settings.
				if (!size.IsEmpty) {
					this.WindowState = settings.FormState;
				}
			} catch (Exception) {
			}
		}

		/// <summary>
		/// gets the view settings
		/// </summary>
		private void DialogExplorerForm_GetViewSettings() {
			try {
				GarraTix.IZennoDor shell = this.DialogExplorerForm_ShellProvider;
				var viewSettings = SettingsArrayExtensions.FirstOrDefaultSetting<ViewSettings>(shell.GetMySettings(GarraTix.SettingsType.ViewSettings, GarraTix.ElementType.Module, default(Guid), GarraTix.InheritType.Inherit)).ExplorerViewSettings;
				viewSettings.Size = this.Size;
				// When maximized, Size is the screen-filling size, so RestoreBounds is stored
				// instead; reopening then restores to the normal size and applies Maximized
				// through FormState.
				viewSettings.Size = this.WindowState == FormWindowState.Maximized ? this.RestoreBounds.Size : this.Size;
				viewSettings.FormState = this.WindowState;
			} catch (Exception) {
			}
		}

		/// <summary>
		/// clean up any resources being used
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// initializes the component
		/// </summary>		
		private void InitializeComponent() {
			this.DialogExplorerForm_AcceptButton = new DevExpress.XtraEditors.SimpleButton();
			this.DialogExplorerForm_CancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.DialogExplorerForm_ExplorerForm = new RennoNo.UI.Module.Form.Settings.ExplorerForm();
			this.SuspendLayout();
			// 
			// DialogExplorerForm_AcceptButton
			// 
			this.DialogExplorerForm_AcceptButton.Text = "DialogExplorerForm_AcceptButton";
			this.DialogExplorerForm_AcceptButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.DialogExplorerForm_AcceptButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.DialogExplorerForm_AcceptButton.Location = new System.Drawing.Point(363, 293);
			this.DialogExplorerForm_AcceptButton.Name = "DialogExplorerForm_AcceptButton"; this.DialogExplorerForm_AcceptButton.Size = new System.Drawing.Size(75, 23);
			this.DialogExplorerForm_AcceptButton.TabIndex = 9;
			// 
			// DialogExplorerForm_CancelButton
			// 
			this.DialogExplorerForm_CancelButton.Text = "DialogExplorerForm_CancelButton";
			this.DialogExplorerForm_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.DialogExplorerForm_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.DialogExplorerForm_CancelButton.Location = new System.Drawing.Point(444, 293);
			this.DialogExplorerForm_CancelButton.Name = "DialogExplorerForm_CancelButton"; this.DialogExplorerForm_CancelButton.Size = new System.Drawing.Size(75, 23);
			this.DialogExplorerForm_CancelButton.TabIndex = 10;
			// 
			// DialogExplorerForm_ExplorerForm
			// 
			this.DialogExplorerForm_ExplorerForm.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.DialogExplorerForm_ExplorerForm.DefaultVisible = true;
			this.DialogExplorerForm_ExplorerForm.FullScreenShortcutKeys = System.Windows.Forms.Keys.None;
			this.DialogExplorerForm_ExplorerForm.Location = new System.Drawing.Point(5, 5);
			this.DialogExplorerForm_ExplorerForm.MinimumSize = new System.Drawing.Size(1, 1);
			this.DialogExplorerForm_ExplorerForm.Name = "ExplorerForm";
			this.DialogExplorerForm_ExplorerForm.SettingsGroupIndex = 0;
			this.DialogExplorerForm_ExplorerForm.ShowHideShortcutKeys = System.Windows.Forms.Keys.None;
			this.DialogExplorerForm_ExplorerForm.ShowInFullScreen = false;
			this.DialogExplorerForm_ExplorerForm.Size = new System.Drawing.Size(514, 286);
			this.DialogExplorerForm_ExplorerForm.TabIndex = 1;
			this.DialogExplorerForm_ExplorerForm.Text = "ExplorerForm";
			this.DialogExplorerForm_ExplorerForm.TranslatedModuleName = null;
			// 
			// DialogExplorerForm
			// 
			this.AcceptButton = this.DialogExplorerForm_AcceptButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.DialogExplorerForm_CancelButton;
			this.ClientSize = new System.Drawing.Size(524, 321);
			this.Controls.Add(this.DialogExplorerForm_CancelButton);
			this.Controls.Add(this.DialogExplorerForm_AcceptButton);
			this.Controls.Add(this.DialogExplorerForm_ExplorerForm);
			this.IconOptions.ShowIcon = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(422, 237);
			this.Name = "DialogExplorerForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DialogExplorerForm";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DialogExplorerForm_OnClosed);
			this.Load += new System.EventHandler(this.DialogExplorerForm_OnLoadShown);
			this.ResumeLayout(false);
		}

		#endregion Windows Form Designer generated code

		/// <summary>
		/// compares servers by their base values
		/// </summary>
		private class ServerEqualityComparer : IEqualityComparer<Server> {
			/// <summary>
			/// determines whether the servers are equal
			/// </summary>
			/// <param name="x">the first server</param>
			/// <param name="y">the second server</param>
			/// <returns>true if the servers are equal; otherwise, false</returns>
			public bool Equals(Server x, Server y) {
				return x.BaseEquals(y);
			}

			/// <summary>
			/// gets the hash code of the server
			/// </summary>
			/// <param name="obj">the server</param>
			/// <returns>the hash code</returns>
			public int GetHashCode(Server obj) {
				// Hash codes come from the server's own GetHashCode, while Equals uses BaseEquals;
				// the list comparison above only needs Equals.
				return obj.GetHashCode();
			}
		}
	}
}
