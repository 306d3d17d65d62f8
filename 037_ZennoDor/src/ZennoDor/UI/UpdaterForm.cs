/*
 * A dialog that checks a package source for newer application packages, reports the result and
 * lets the user download them. When the form is shown, StartUpdateCheck runs the source's
 * CheckVersion on a long-running task and passes the result back on the UI thread. The
 * ManualResetEvent _stopWork is shared with the source: once it is set, progress callbacks ask to
 * stop and completion callbacks exit early. Two check boxes store the startup-check and beta flags
 * in AppConfig, and a change is kept only if the stored value reads back changed. SetPackageSource
 * must be called before the form loads, because Load writes the stop event into the source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Classes.AutoUpdater;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Properties;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraWaitForm;

namespace ZennoDor.UI
{
	public partial class UpdaterForm : XtraForm
	{
		[Translatable]
		public string str_PartNameUpdater = "Updater";

		[Translatable]
		public string str_PartNameAg = "AutoGRAPH";

		[Translatable]
		public string str_PartNameDx = "DevExpress";

		[Translatable]
		public string str_SomeFilesDownloadedWithError = "Some files downloaded with error:";

		[Translatable]
		public string str_Warning = "Warning";

		[Translatable]
		public string str_UpdateNow = "Update Now?";

		[Translatable]
		public string CheckForUpdates = "Checking for updates...";

		[Translatable]
		public string UpdatesAvailable = "updates available. Click <b>Update Now</b> to upgrade RalviLio.";

		[Translatable]
		public string UpdatesWarning = "Note: all version files will be overwritten. Please save your data before updating.";

		[Translatable]
		public string UpdatesNotFound = "No updates available at this time.";

		[Translatable]
		public string DownloadingUpdate = "Downloading update";

		[Translatable]
		public string Of = "of";

		[Translatable]
		public string UpdatesAreDowmloaded = "Updates are downloaded:";

		[Translatable]
		public string RequiredAdmin = "Administrator rights required for this operation. \r\nPlease restart application as Administator or contact Administrator to perform changes.";

		[Translatable]
		public string ConnectionFiled = "Cannot connect to update server.";

		[Translatable]
		public string CorruptedFile = "Update file is corrupted or bad.";

		[Translatable]
		public string UserCanceled = "Canceled by user.";

		/// <summary>
		/// AppConfig key for the startup-check flag; the getters and designer handlers repeat the
		/// same text as literals.
		/// </summary>
		private const string CheckAtStartupKey = "CheckAtStartup";

		private const string CheckBetaKey = "CheckBeta";

		private ShellProviderHost _updater;

		/// <summary>
		/// Packages for which VersionComparison.IsNewerThan(p, p.remotePackage) holds, with no
		/// error and Hidden equal to 0; this list is what gets downloaded, summed for progress and
		/// listed after download.
		/// </summary>
		private readonly List<VersionApplicationPackage> _conflictingUpdates = new List<VersionApplicationPackage>();

		/// <summary>
		/// Reset at the start of each check; once set, OnDownloadProgress returns false and
		/// OnDownloadCompleted returns without touching the UI.
		/// </summary>
		private readonly ManualResetEvent _stopWork = new ManualResetEvent(false);

		private const int FormWidth = 390;

		/// <summary>
		/// Once true, StartUpdateCheck returns at once; this form only ever sets it to true.
		/// </summary>
		private bool _isActualized;

		/// <summary>
		/// 1024 × 1024 bytes per megabyte, so 5242880 bytes divide to 5.0.
		/// </summary>
		private const float ByteToMByteConvertor = 1048576f;

		private IContainer components;

		private SimpleButton btnUpdate;

		private LabelControl lblInfo;

		private ProgressPanel _waitPanel;

		private CheckEdit chkAutoUpdateStartup;

		private CheckEdit chkBeta;

		private HyperlinkLabelControl lblShowOptions;

		private LayoutControl layoutControl1;

		private LayoutControlGroup layout_control_group;

		private LayoutControlGroup layout_control_group_details;

		private LayoutControlItem item_AutoUpdateStartup;

		private LayoutControlItem item_Beta;

		private LayoutControlItem item_btnUpdate;

		private LayoutControlItem item_ShowOptions;

		private EmptySpaceItem empty_item_icon;

		private EmptySpaceItem layoutControlItem7;

		private LayoutControlItem item_status;

		private LayoutControlItem item_information;

		public static bool CheckAtStartup
		{
			get
			{
				bool value;
				// A missing or unparsable value defaults to true and is written back, so later
				// reads find a stored value.
				if (!bool.TryParse(AppConfig.GetValue("CheckAtStartup"), out value))
				{
					value = true;
					AppConfig.AddOrChange("CheckAtStartup", "true");
				}
				return value;
			}
		}

		private static bool CheckBeta
		{
			get
			{
				bool value;
				// Same fallback as CheckAtStartup, but the default is false.
				if (!bool.TryParse(AppConfig.GetValue("CheckBeta"), out value))
				{
					value = false;
					AppConfig.AddOrChange("CheckBeta", "false");
				}
				return value;
			}
		}

		public UpdaterForm()
		{
			InitializeComponent();
			DeleteTempFilesFromUpdaterFolder();
			chkAutoUpdateStartup.Checked = CheckAtStartup;
			chkBeta.Checked = CheckBeta;
			// Attached only after Checked is set from config, so loading the stored value does not
			// start a check.
			chkBeta.CheckedChanged += chkBeta_CheckedChanged;
		}

		private void UpdaterForm_Load(object sender, EventArgs e)
		{
			if (DesignMode)
			{
				return;
			}
			this.TranslateForm();
			// Throws if SetPackageSource was not called first; gives the source the same event
			// this form sets and polls.
			_updater._StopWork = _stopWork;
			UpdateForm();
		}

		private void UpdaterForm_VisibleChanged(object sender, EventArgs e)
		{
			// Collapses the options group whenever visibility changes while it is shown, so the
			// dialog reopens compact.
			if (layout_control_group_details.Visible)
			{
				ShowConflictWarning(show: false);
			}
		}

		private void UpdaterForm_Shown(object sender, EventArgs e)
		{
			StartUpdateCheck();
		}

		private void UpdaterForm_KeyDown(object sender, KeyEventArgs f)
		{
			// KeyPreview is on, so Enter reaches the form before the focused control and acts as
			// Update Now.
			if (f.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				btnUpdate.PerformClick();
			}
		}

		private void chkBeta_CheckedChanged(object sender, EventArgs e)
		{
			StartUpdateCheck();
		}

		private static void DeleteTempFilesFromUpdaterFolder()
		{
			string logFile = Path.Combine(Path.GetTempPath(), "AutoGRAPH_AutoUpdater.log");
			if (File.Exists(logFile))
			{
				File.Delete(logFile);
			}
		}

		private void PopulateConflictList(UpdateContext updates)
		{
			_conflictingUpdates.Clear();
			// A null context or null Application leaves the list empty.
			if (updates?.Application == null)
			{
				return;
			}
			_conflictingUpdates.AddRange(updates.Application.Items.Where((VersionApplicationPackage p) => VersionComparison.IsNewerThan(p, p.remotePackage) && !p.HasError && p.Hidden == 0));
		}

		internal void SetPackageSource(ShellProviderHost userController)
		{
			_updater = userController;
		}

		internal void StartUpdateCheck()
		{
			if (_isActualized)
			{
				return;
			}
			btnUpdate.Enabled = false;
			chkAutoUpdateStartup.Enabled = false;
			chkBeta.Enabled = false;
			item_information.Visibility = LayoutVisibilityConvertor.FromBoolean(false);
			_waitPanel.Description = CheckForUpdates;
			item_status.Visibility = LayoutVisibilityConvertor.FromBoolean(true);
			_isActualized = true;
			UpdateForm();
			_stopWork.Reset();
			// CheckVersion runs on its own thread; the continuation is scheduled on the UI
			// synchronization context so ShowUpdateCheckResult can touch controls, and t.Result
			// rethrows if CheckVersion failed.
			Task.Factory.StartNew<UpdateContext>(_updater.CheckVersion, TaskCreationOptions.LongRunning).ContinueWith(delegate(Task<UpdateContext> t)
			{
				ShowUpdateCheckResult(t.Result);
			}, TaskScheduler.FromCurrentSynchronizationContext());
		}

		internal bool HasCompletedPackages()
		{
			// The ToArray snapshot is scanned for any package whose progress has reached 100.
			return _conflictingUpdates.ToArray().Where((VersionApplicationPackage p) => p.Progress == 100).Any();
		}

		internal void InstallPackages()
		{
			_updater?.DownloadUpdates(_conflictingUpdates.ToArray());
		}

		private void UpdateButton()
		{
			// With a modified current scheme the user must confirm; answering No skips the
			// download but still sets the stop event below.
			if (AppBootstrap.Settings.CurrentScheme != null && AppBootstrap.Settings.CurrentScheme.WasModified)
			{
				if (XtraMessageBox.Show(LookAndFeel, str_UpdateNow, str_Warning, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
				{
					_updater.DownloadUpdates(_conflictingUpdates.ToArray());
				}
			}
			else
			{
				_updater.DownloadUpdates(_conflictingUpdates.ToArray());
			}
			// Setting the event makes later progress callbacks return false and completion
			// callbacks exit.
			_stopWork.Set();
		}

		private void OnDownloadCompleted(bool succeeded, Exception error)
		{
			// WaitOne(0) only polls the event and never blocks.
			if (_stopWork.WaitOne(0))
			{
				return;
			}
			// Invoke runs the UI work on the form's thread, because this callback can arrive from
			// the download thread.
			Invoke(new Action(() =>
			{
				item_status.Visibility = LayoutVisibilityConvertor.FromBoolean(false);
				lblInfo.Appearance.Image = Resources.UpdatesDownloadedImage;
				lblInfo.Text = UpdatesAreDowmloaded + Environment.NewLine + FormatPackageList(_conflictingUpdates);
				item_information.Visibility = LayoutVisibilityConvertor.FromBoolean(true);
				btnUpdate.Enabled = true;
				chkAutoUpdateStartup.Enabled = true;
				chkBeta.Enabled = true;
				UpdateForm();
				// error.Message is read here, so a failing call must supply a non-null error.
				if (!succeeded)
				{
					XtraMessageBox.Show(LookAndFeel, str_SomeFilesDownloadedWithError + Environment.NewLine + error.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK);
					return;
				}
				// Success hides the form, then UpdateButton sets the stop event, then the form
				// closes.
				Visible = false;
				UpdateButton();
				Close();
			}));
		}

		/// <summary>
		/// Returns false to ask the caller to stop downloading.
		/// </summary>
		private bool OnDownloadProgress(VersionApplicationPackage package, int downloadedBytes, int fileLength, int progress)
		{
			if (_stopWork.WaitOne(0))
			{
				return false;
			}
			package.Progress = progress;
			float totalMb = _conflictingUpdates.Sum((VersionApplicationPackage p) => p.Length) / ByteToMByteConvertor;
			float previousBytes = 0f;
			foreach (VersionApplicationPackage item in _conflictingUpdates)
			{
				if (ReferenceEquals(item, package))
				{
					break;
				}
				// Bytes of all packages listed before the current one, in list order; if the
				// package is not in the list, every length is added.
				previousBytes += item.Length;
			}
			// Example: lengths 2097152 and 3145728, second package at 1048576 bytes gives (2097152
			// + 1048576) / 1048576 = 3.0 of a 5.0 MB total.
			float downloadedMb = (previousBytes + downloadedBytes) / ByteToMByteConvertor;
			// Skipped before the panel has a handle, since Invoke would throw then.
			if (_waitPanel.IsHandleCreated)
			{
				_waitPanel.Invoke(new Action(() =>
				{
					_waitPanel.Description = DownloadingUpdate + ResourceStrings.Decrypt("", 61734) + downloadedMb.ToString(ResourceStrings.Decrypt("", 60108)) + ResourceStrings.Decrypt("", 59416) + Of + ResourceStrings.Decrypt("", 59416) + totalMb.ToString(ResourceStrings.Decrypt("", 60108)) + ResourceStrings.Decrypt("", 58883);
					_waitPanel.Refresh();
				}));
			}
			return !_stopWork.WaitOne(0);
		}

		private string FormatPackageList(List<VersionApplicationPackage> packages)
		{
			// One formatted line per package, joined with Environment.NewLine.
			return string.Join(Environment.NewLine, packages.Select(FormatPackage));
		}

		private string FormatPackage(VersionApplicationPackage package)
		{
			return string.Format(ResourceStrings.Decrypt("", 62550), GetPartName(package), package.Version);
		}

		private string GetPartName(VersionApplicationPackage package)
		{
			// Known href values map to translatable part names; any other href is shown as it is.
			string href = package.href;
			if (href == ResourceStrings.Decrypt("", 63508))
			{
				return str_PartNameAg;
			}
			if (href == ResourceStrings.Decrypt("", 62879))
			{
				return str_PartNameDx;
			}
			if (href == ResourceStrings.Decrypt("", 59940))
			{
				return str_PartNameUpdater;
			}
			return package.href;
		}

		private void ShowConflictWarning(bool show)
		{
			layout_control_group_details.Visibility = LayoutVisibilityConvertor.FromBoolean(show);
			UpdateForm();
		}

		private void UpdateForm()
		{
			// Width stays at FormWidth while height follows the layout root's minimum, so hiding
			// groups shrinks the dialog.
			base.ClientSize = new System.Drawing.Size(390, layoutControl1.Root.MinSize.Height);
		}

		private void ValidateAdminAccess(string key, ChangingEventArgs e)
		{
			// Ignores changes before the handle exists, such as the constructor setting Checked
			// from config.
			if (!IsHandleCreated)
			{
				return;
			}
			bool newValue = (bool)e.NewValue;
			AppConfig.AddOrChange(key, newValue.ToString());
			string currentConfig = AppConfig.GetValue(key);
			// The change stands only if the stored value reads back as a bool different from the
			// old one; for example, old false, new true and a read-back of "True" is accepted,
			// while "False", empty or unparsable text warns about admin rights and cancels the
			// edit.
			if (!string.IsNullOrWhiteSpace(currentConfig) && bool.TryParse(currentConfig, out var rez) && rez != (bool)e.OldValue)
			{
				return;
			}
			XtraMessageBox.Show(this, RequiredAdmin, str_Warning);
			e.Cancel = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout and wires handlers: the button calls UpdateButton, both check boxes
		/// validate through ValidateAdminAccess on EditValueChanging, and the Options link toggles
		/// the details group.
		/// </summary>
		private void InitializeComponent()
		{
			btnUpdate = new DevExpress.XtraEditors.SimpleButton();
			lblInfo = new DevExpress.XtraEditors.LabelControl();
			_waitPanel = new DevExpress.XtraWaitForm.ProgressPanel();
			chkAutoUpdateStartup = new DevExpress.XtraEditors.CheckEdit();
			lblShowOptions = new DevExpress.XtraEditors.HyperlinkLabelControl();
			chkBeta = new DevExpress.XtraEditors.CheckEdit();
			layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			layout_control_group = new DevExpress.XtraLayout.LayoutControlGroup();
			layout_control_group_details = new DevExpress.XtraLayout.LayoutControlGroup();
			item_AutoUpdateStartup = new DevExpress.XtraLayout.LayoutControlItem();
			item_Beta = new DevExpress.XtraLayout.LayoutControlItem();
			item_btnUpdate = new DevExpress.XtraLayout.LayoutControlItem();
			item_ShowOptions = new DevExpress.XtraLayout.LayoutControlItem();
			empty_item_icon = new DevExpress.XtraLayout.EmptySpaceItem();
			layoutControlItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
			item_status = new DevExpress.XtraLayout.LayoutControlItem();
			item_information = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)chkAutoUpdateStartup.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)chkBeta.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
			layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)layout_control_group).BeginInit();
			((System.ComponentModel.ISupportInitialize)layout_control_group_details).BeginInit();
			((System.ComponentModel.ISupportInitialize)item_AutoUpdateStartup).BeginInit();
			((System.ComponentModel.ISupportInitialize)item_Beta).BeginInit();
			((System.ComponentModel.ISupportInitialize)item_btnUpdate).BeginInit();
			((System.ComponentModel.ISupportInitialize)item_ShowOptions).BeginInit();
			((System.ComponentModel.ISupportInitialize)empty_item_icon).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
			((System.ComponentModel.ISupportInitialize)item_status).BeginInit();
			((System.ComponentModel.ISupportInitialize)item_information).BeginInit();
			SuspendLayout();
			btnUpdate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			btnUpdate.AutoWidthInLayoutControl = true;
			btnUpdate.Location = new System.Drawing.Point(154, 32);
			btnUpdate.Name = "btnUpdate";
			btnUpdate.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			btnUpdate.Size = new System.Drawing.Size(62, 22);
			btnUpdate.StyleController = layoutControl1;
			btnUpdate.TabIndex = 2;
			btnUpdate.Text = "Update Now";
			btnUpdate.Click += (object sender, EventArgs e) =>
			{
				UpdateButton();
			};
			lblInfo.AllowHtmlString = true;
			lblInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			lblInfo.Appearance.Options.UseTextOptions = true;
			lblInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			lblInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			lblInfo.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			lblInfo.Location = new System.Drawing.Point(7, 7);
			lblInfo.Name = "lblInfo";
			lblInfo.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			lblInfo.Size = new System.Drawing.Size(365, 1);
			lblInfo.StyleController = layoutControl1;
			lblInfo.TabIndex = 3;
			_waitPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			_waitPanel.AnimationToTextDistance = 0;
			_waitPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
			_waitPanel.Appearance.Options.UseBackColor = true;
			_waitPanel.Appearance.Options.UseTextOptions = true;
			_waitPanel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			_waitPanel.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12f);
			_waitPanel.AppearanceCaption.Options.UseFont = true;
			_waitPanel.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25f);
			_waitPanel.AppearanceDescription.Options.UseFont = true;
			_waitPanel.Caption = "";
			_waitPanel.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			_waitPanel.Description = "";
			_waitPanel.Location = new System.Drawing.Point(7, 12);
			_waitPanel.Name = "_waitPanel";
			_waitPanel.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
			_waitPanel.ShowCaption = false;
			_waitPanel.Size = new System.Drawing.Size(365, 16);
			_waitPanel.StyleController = layoutControl1;
			_waitPanel.TabIndex = 4;
			chkAutoUpdateStartup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			chkAutoUpdateStartup.AutoSizeInLayoutControl = true;
			chkAutoUpdateStartup.Location = new System.Drawing.Point(13, 64);
			chkAutoUpdateStartup.Name = "chkAutoUpdateStartup";
			chkAutoUpdateStartup.Properties.Caption = "Check for updates at startup";
			chkAutoUpdateStartup.Size = new System.Drawing.Size(103, 20);
			chkAutoUpdateStartup.StyleController = layoutControl1;
			chkAutoUpdateStartup.TabIndex = 5;
			chkAutoUpdateStartup.EditValueChanging += (object sender, ChangingEventArgs f) =>
			{
				ValidateAdminAccess("CheckAtStartup", f);
			};
			lblShowOptions.Appearance.Options.UseTextOptions = true;
			lblShowOptions.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			lblShowOptions.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			lblShowOptions.Cursor = System.Windows.Forms.Cursors.Hand;
			lblShowOptions.Location = new System.Drawing.Point(333, 36);
			lblShowOptions.Name = "lblShowOptions";
			lblShowOptions.Size = new System.Drawing.Size(39, 13);
			lblShowOptions.StyleController = layoutControl1;
			lblShowOptions.TabIndex = 8;
			lblShowOptions.Text = "Options";
			lblShowOptions.Click += (object sender, EventArgs f) =>
			{
				ShowConflictWarning(layout_control_group_details.Visibility != LayoutVisibility.Always);
			};
			chkBeta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			chkBeta.AutoSizeInLayoutControl = true;
			chkBeta.Location = new System.Drawing.Point(13, 88);
			chkBeta.Name = "chkBeta";
			chkBeta.Properties.Caption = "Check for betas";
			chkBeta.Size = new System.Drawing.Size(77, 20);
			chkBeta.StyleController = layoutControl1;
			chkBeta.TabIndex = 6;
			chkBeta.EditValueChanging += (object sender, ChangingEventArgs f) =>
			{
				ValidateAdminAccess("CheckBeta", f);
			};
			layoutControl1.AutoScroll = false;
			layoutControl1.Controls.Add(lblInfo);
			layoutControl1.Controls.Add(_waitPanel);
			layoutControl1.Controls.Add(chkAutoUpdateStartup);
			layoutControl1.Controls.Add(lblShowOptions);
			layoutControl1.Controls.Add(btnUpdate);
			layoutControl1.Controls.Add(chkBeta);
			layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			layoutControl1.Location = new System.Drawing.Point(0, 0);
			layoutControl1.Name = "layoutControl1";
			layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
			layoutControl1.Root = layout_control_group;
			layoutControl1.Size = new System.Drawing.Size(379, 177);
			layoutControl1.TabIndex = 9;
			layout_control_group.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			layout_control_group.GroupBordersVisible = false;
			layout_control_group.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
			{
				layout_control_group_details,
				item_btnUpdate,
				item_ShowOptions,
				item_status,
				item_information,
				empty_item_icon,
				layoutControlItem7
			});
			layout_control_group.Name = "Root";
			layout_control_group.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
			layout_control_group.Size = new System.Drawing.Size(379, 177);
			layout_control_group.TextVisible = false;
			layout_control_group_details.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
			{
				item_AutoUpdateStartup,
				item_Beta
			});
			layout_control_group_details.Location = new System.Drawing.Point(0, 51);
			layout_control_group_details.Name = "layout_control_group_details";
			layout_control_group_details.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
			layout_control_group_details.Size = new System.Drawing.Size(369, 116);
			layout_control_group_details.Text = "layout_control_group_details";
			layout_control_group_details.TextVisible = false;
			item_AutoUpdateStartup.Control = chkAutoUpdateStartup;
			item_AutoUpdateStartup.Location = new System.Drawing.Point(0, 0);
			item_AutoUpdateStartup.Name = "item_AutoUpdateStartup";
			item_AutoUpdateStartup.Size = new System.Drawing.Size(357, 24);
			item_AutoUpdateStartup.TextSize = new System.Drawing.Size(0, 0);
			item_AutoUpdateStartup.TextVisible = false;
			item_Beta.Control = chkBeta;
			item_Beta.Location = new System.Drawing.Point(0, 24);
			item_Beta.Name = "item_Beta";
			item_Beta.Size = new System.Drawing.Size(357, 80);
			item_Beta.TextSize = new System.Drawing.Size(0, 0);
			item_Beta.TextVisible = false;
			item_btnUpdate.Control = btnUpdate;
			item_btnUpdate.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			item_btnUpdate.Location = new System.Drawing.Point(147, 25);
			item_btnUpdate.Name = "item_btnUpdate";
			item_btnUpdate.Size = new System.Drawing.Size(66, 26);
			item_btnUpdate.TextSize = new System.Drawing.Size(0, 0);
			item_btnUpdate.TextVisible = false;
			item_btnUpdate.TrimClientAreaToControl = false;
			item_ShowOptions.Control = lblShowOptions;
			item_ShowOptions.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
			item_ShowOptions.Location = new System.Drawing.Point(326, 25);
			item_ShowOptions.Name = "item_ShowOptions";
			item_ShowOptions.Size = new System.Drawing.Size(43, 26);
			item_ShowOptions.TextSize = new System.Drawing.Size(0, 0);
			item_ShowOptions.TextVisible = false;
			item_ShowOptions.TrimClientAreaToControl = false;
			empty_item_icon.AllowHotTrack = false;
			empty_item_icon.Location = new System.Drawing.Point(213, 25);
			empty_item_icon.Name = "empty_item_icon";
			empty_item_icon.Size = new System.Drawing.Size(113, 26);
			empty_item_icon.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem7.AllowHotTrack = false;
			layoutControlItem7.Location = new System.Drawing.Point(0, 25);
			layoutControlItem7.Name = "layoutControlItem7";
			layoutControlItem7.Size = new System.Drawing.Size(147, 26);
			layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
			item_status.Control = _waitPanel;
			item_status.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			item_status.Location = new System.Drawing.Point(0, 5);
			item_status.Name = "item_status";
			item_status.Size = new System.Drawing.Size(369, 20);
			item_status.TextSize = new System.Drawing.Size(0, 0);
			item_status.TextVisible = false;
			item_information.Control = lblInfo;
			item_information.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			item_information.Location = new System.Drawing.Point(0, 0);
			item_information.Name = "item_information";
			item_information.Size = new System.Drawing.Size(369, 5);
			item_information.TextSize = new System.Drawing.Size(0, 0);
			item_information.TextVisible = false;
			item_information.TrimClientAreaToControl = false;
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			base.ClientSize = new System.Drawing.Size(379, 177);
			base.Controls.Add(layoutControl1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.IconOptions.ShowIcon = false;
			base.KeyPreview = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "AutoUpdaterForm";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "RalviLio Update";
			base.Load += new System.EventHandler(UpdaterForm_Load);
			base.Shown += new System.EventHandler(UpdaterForm_Shown);
			base.VisibleChanged += new System.EventHandler(UpdaterForm_VisibleChanged);
			base.KeyDown += new System.Windows.Forms.KeyEventHandler(UpdaterForm_KeyDown);
			((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
			layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)chkAutoUpdateStartup.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)chkBeta.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)layout_control_group).EndInit();
			((System.ComponentModel.ISupportInitialize)layout_control_group_details).EndInit();
			((System.ComponentModel.ISupportInitialize)item_AutoUpdateStartup).EndInit();
			((System.ComponentModel.ISupportInitialize)item_Beta).EndInit();
			((System.ComponentModel.ISupportInitialize)item_btnUpdate).EndInit();
			((System.ComponentModel.ISupportInitialize)item_ShowOptions).EndInit();
			((System.ComponentModel.ISupportInitialize)item_status).EndInit();
			((System.ComponentModel.ISupportInitialize)item_information).EndInit();
			((System.ComponentModel.ISupportInitialize)empty_item_icon).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem7).EndInit();
			ResumeLayout(false);
		}
	}
}
