/*
 * Shows a modal dialog in which the user picks a date interval, a loading mode and whether photos
 * are wanted for a fixed, non-empty list of objects, and turns that choice into one loading task.
 * When the form loads, presets and modes are filled in and the last saved choices are restored
 * from the shell's view settings; every close writes them back. Pressing OK builds a data loader,
 * splits the per-period file requests for each file type into balanced parts and, when allowed,
 * adds a photo task, all wrapped in one pool that callers read from LoadingTask after the dialog
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;

using Polenter.SharpSerializer;

using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;
using ServerProtocol.Universal.Version3;

using RennoNo.Controls;
using RennoNo.Helpers;
using RennoNo.Module.Loading;
using RennoNo.Module.Loading.LoadingTask;
using RennoNo.Module.Settings;

using GarraTix;

namespace RennoNo.Module.Form
{
	public class DownloadSettingsForm : XtraForm
	{
		#region Fields

		/// <summary>
		/// Captions for the presets and loading modes; they are public and writable, and are read
		/// only when the form loads, so they must be changed before the form is shown.
		/// </summary>
		[Translatable]
		public string str_UserDefinedPreset = "Пользовательский";

		[Translatable]
		public string str_CurrentWeek = "Текущая неделя";

		[Translatable]
		public string str_CurrentMonth = "Текущий месяц";

		[Translatable]
		public string str_CurrentYear = "Текущий год";

		[Translatable]
		public string str_LastWeek = "Последние 7 дней";

		[Translatable]
		public string str_LastMonth = "Последние 30 дней";

		[Translatable]
		public string str_LastYear = "Последние 365 дней";

		[Translatable]
		public string str_PreviousWeek = "Предыдущая неделя";

		[Translatable]
		public string str_PreviousMonth = "Предыдущий месяц";

		[Translatable]
		public string str_PreviousYear = "Предыдущий год";

		[Translatable]
		public string str_DeltaLoading = "Дельта-загрузка";

		[Translatable]
		public string str_FullLoading = "Полная загрузка";

		/// <summary>
		/// The shell supplies the interface language, stored settings, the proxy provider, the
		/// device tree and device serial numbers.
		/// </summary>
		private readonly IZennoDor mMainProgramShell;

		private readonly FileLoadingTaskNameFormats mFileLoadingTaskNameFormats;

		private readonly IServer mServer;

		/// <summary>
		/// The only dependency the constructor does not null-check; it is passed unchanged to
		/// CreateDataLoader.
		/// </summary>
		private readonly IUserCredentials mUserCredentials;

		/// <summary>
		/// Copied once, so the caller's sequence is enumerated a single time; the list feeds the
		/// list box, device selection, photo serial filtering and the task name count.
		/// </summary>
		private readonly List<BaseObject> mListBaseObject;

		private readonly IFileProvider mFileProvider;

		private readonly ILoadedFileHandler mLoadedFileHandler;

		private readonly IDirectoryLocker mDirectoryLocker;

		private readonly IPhotoProvider mPhotoProvider;

		private readonly IPhotoDirectoryLocker mPhotoDirectoryLocker;

		/// <summary>
		/// Stays null unless OK is pressed.
		/// </summary>
		private IFileLoadingTask mLoadingTask;

		private IContainer components;

		private ListBoxControl listBoxObjects;

		private SimpleButton buttonOk;

		private RadioGroup radioGroupLoadingMode;

		private LayoutControl layoutControl;

		private LayoutControlGroup layoutControlGroupRoot;

		private LayoutControlItem layoutItemObjects;

		private LayoutControlItem layoutItemLoadingMode;

		private EmptySpaceItem emptySpaceItemRight;

		private EmptySpaceItem emptySpaceItemBottom;

		private LayoutControlItem layoutItemOk;

		private SimpleButton buttonCancel;

		private LayoutControlItem layoutItemCancel;

		private DateTimeIntervalSelector dateTimeIntervalSelector;

		private LayoutControlItem layoutItemDateTimeInterval;

		private CheckEdit checkEditDownloadPhoto;

		private LayoutControlItem layoutItemDownloadPhoto;

		#endregion

		/// <summary>
		/// Only builds the designer layout; every dependency stays null and no objects are bound.
		/// </summary>
		public DownloadSettingsForm()
		{
			InitializeComponent();
		}

		//! Если не задавать в конструкторе некоторые параметры, то можно получить APE.
		internal DownloadSettingsForm(IZennoDor lMainProgramShell, FileLoadingTaskNameFormats lFileLoadingTaskNameFormats, IServer lServer, IUserCredentials lIUserCredentials, IEnumerable<BaseObject> lIEnumerableBaseObject, IFileProvider lIFileProvider, ILoadedFileHandler lILoadedFileHandler, IDirectoryLocker lIDirectoryLocker, IPhotoProvider lIPhotoProvider, IPhotoDirectoryLocker lIPhotoDirectoryLocker)
		{
			// Arguments are checked before InitializeComponent, so bad input throws before any
			// control is created.
			if (lMainProgramShell == null) throw new ArgumentNullException(nameof(lMainProgramShell));
			if (lFileLoadingTaskNameFormats == null) throw new ArgumentNullException(nameof(lFileLoadingTaskNameFormats));
			if (lServer == null) throw new ArgumentNullException(nameof(lServer));
			if (lIEnumerableBaseObject == null) throw new ArgumentNullException(nameof(lIEnumerableBaseObject));
			if (lIFileProvider == null) throw new ArgumentNullException(nameof(lIFileProvider));
			if (lILoadedFileHandler == null) throw new ArgumentNullException(nameof(lILoadedFileHandler));
			if (lIDirectoryLocker == null) throw new ArgumentNullException(nameof(lIDirectoryLocker));
			if (lIPhotoProvider == null) throw new ArgumentNullException(nameof(lIPhotoProvider));
			if (lIPhotoDirectoryLocker == null) throw new ArgumentNullException(nameof(lIPhotoDirectoryLocker));

			InitializeComponent();

			mMainProgramShell = lMainProgramShell;
			mFileLoadingTaskNameFormats = lFileLoadingTaskNameFormats;
			mServer = lServer;
			mUserCredentials = lIUserCredentials;
			mListBaseObject = lIEnumerableBaseObject.ToList();
			mFileProvider = lIFileProvider;
			mLoadedFileHandler = lILoadedFileHandler;
			mDirectoryLocker = lIDirectoryLocker;
			mPhotoProvider = lIPhotoProvider;
			mPhotoDirectoryLocker = lIPhotoDirectoryLocker;

			// Checked after copying, because a lazy sequence can only be known to be empty once it
			// has been enumerated; an empty list throws ArgumentException.
			if (!mListBaseObject.Any()) throw new ArgumentException("Параметр не содержит объектов.", nameof(lIEnumerableBaseObject));

			// Must run after mListBaseObject is assigned; the list box shows each object's Name,
			// as set in the designer.
			BindObjects();
		}

		#region Properties

		/// <summary>
		/// Callers tell OK from Cancel by this being non-null, because OK closes the form without
		/// setting a DialogResult of its own.
		/// </summary>
		public IFileLoadingTask LoadingTask
		{
			get { return mLoadingTask; }
			private set { mLoadingTask = value; }
		}

		#endregion

		private void InitializePresets()
		{
			// Falls back to "ru" when there is no shell or it reports no language; the culture
			// decides only the first day of the week.
			string lCultureName = (mMainProgramShell == null) ? null : mMainProgramShell.TwoLetterLang;
			if (lCultureName == null) lCultureName = "ru";

			DayOfWeek lColumnStyleFirstDayOfWeek = WeekDateTimeIntervalPresetBase.GetCultureInfo(lCultureName).DateTimeFormat.FirstDayOfWeek;

			// The order of AddPreset calls fixes each preset's index, and SelectedPresetIndex is
			// saved and restored as a plain number, so inserting or reordering presets makes saved
			// indexes point to different presets.
			dateTimeIntervalSelector.AddPreset(str_UserDefinedPreset, new UserDefinedDateTimeIntervalPreset());
			dateTimeIntervalSelector.AddPreset(str_CurrentWeek, new CurrWeekDateTimeIntervalPreset(lColumnStyleFirstDayOfWeek));
			dateTimeIntervalSelector.AddPreset(str_CurrentMonth, new CurrMonthDateTimeIntervalPreset());
			dateTimeIntervalSelector.AddPreset(str_CurrentYear, new CurrYearDateTimeIntervalPreset());
			dateTimeIntervalSelector.AddPreset(str_LastWeek, new LastWeekDateTimeIntervalPreset());
			dateTimeIntervalSelector.AddPreset(str_LastMonth, new LastMonthDateTimeIntervalPreset());
			dateTimeIntervalSelector.AddPreset(str_LastYear, new LastYearDateTimeIntervalPreset());
			dateTimeIntervalSelector.AddPreset(str_PreviousWeek, new PrevWeekDateTimeIntervalPreset(lColumnStyleFirstDayOfWeek));
			dateTimeIntervalSelector.AddPreset(str_PreviousMonth, new PrevMonthDateTimeIntervalPreset());
			dateTimeIntervalSelector.AddPreset(str_PreviousYear, new PrevYearDateTimeIntervalPreset());
		}

		private void InitializeLoadingModes()
		{
			// Each item carries a LoadingMode value, which OnOkButtonClick casts back from
			// EditValue; Delta is preselected and is not replaced by saved settings.
			radioGroupLoadingMode.Properties.Items.AddRange(new RadioGroupItem[]
			{
				new RadioGroupItem(LoadingMode.Delta, str_DeltaLoading),
				new RadioGroupItem(LoadingMode.Full, str_FullLoading),
			});
			radioGroupLoadingMode.EditValue = LoadingMode.Delta;
		}

		private void BindObjects()
		{
			listBoxObjects.DataSource = mListBaseObject;
		}

		/// <summary>
		/// Загружаются последние сохраненные настройки при открытии формы
		/// </summary>
		private void OnFormLoad(object lSender, EventArgs lEvent)
		{
			// Presets must exist before CurrentPresetIndex is restored below, or the saved index
			// would refer to an empty preset list.
			InitializePresets();
			InitializeLoadingModes();

			// SafeCast yields null when the stored object is not a ViewSettings; then the designer
			// defaults (UTC, fixed dates, index -1) stay in place.
			ViewSettings lViewSettings = mMainProgramShell.GetMySettings (SettingsType.Module, ElementType.Common).SafeCast<ViewSettings>();
			DownloadSettingsFormSettings lDownloadSettingsFormSettings = (lViewSettings == null) ? null : lViewSettings.DownloadSettingsFormSettings;
			if (lDownloadSettingsFormSettings != null)
			{
				Size = lDownloadSettingsFormSettings.WindowSize;
				dateTimeIntervalSelector.DateTimeFrom = lDownloadSettingsFormSettings.SelectedStartDateTime;
				dateTimeIntervalSelector.DateTimeTo = lDownloadSettingsFormSettings.SelectedEndDateTime;
				// Set after both dates, so the restored preset is applied last.
				dateTimeIntervalSelector.CurrentPresetIndex = lDownloadSettingsFormSettings.SelectedPresetIndex;
				checkEditDownloadPhoto.Checked = lDownloadSettingsFormSettings.DownloadPhoto;
			}
		}

		/// <summary>
		/// Окно настроек опроса уничтожается при закрытии формы, мы сохраняем данные настройки
		/// </summary>
		private void OnFormClosing(object lSender, FormClosingEventArgs lEvent)
		{
			// Runs on every close, including Cancel, and writes into the object returned by the
			// shell; nothing in this form saves it further.
			ViewSettings lViewSettings = mMainProgramShell.GetMySettings(SettingsType.Module, ElementType.Common).SafeCast<ViewSettings>();
			DownloadSettingsFormSettings lDownloadSettingsFormSettings = (lViewSettings == null) ? null : lViewSettings.DownloadSettingsFormSettings;
			if (lDownloadSettingsFormSettings != null)
			{
				lDownloadSettingsFormSettings.WindowSize = Size;
				lDownloadSettingsFormSettings.SelectedStartDateTime = dateTimeIntervalSelector.DateTimeFrom;
				lDownloadSettingsFormSettings.SelectedEndDateTime = dateTimeIntervalSelector.DateTimeTo;
				lDownloadSettingsFormSettings.SelectedPresetIndex = dateTimeIntervalSelector.CurrentPresetIndex;
				lDownloadSettingsFormSettings.DownloadPhoto = checkEditDownloadPhoto.Checked;
			}
		}

		private void OnOkButtonClick(object lSender, EventArgs lEvent)
		{
			// The task is built before Close, so LoadingTask is already set when the FormClosing
			// handler and the caller run.
			LoadingTask = CreateLoadingTask(dateTimeIntervalSelector.DateTimeFrom, dateTimeIntervalSelector.DateTimeTo, (LoadingMode)radioGroupLoadingMode.EditValue);
			Close();
		}

		private IFileLoadingTask CreateLoadingTask(DateTime lDateTimeLoadingStart, DateTime lDateTimeLoadingEnd, LoadingMode lLoadingMode)
		{
			// Two device password providers are passed in this order: one backed by the shell and
			// one with a fixed password.
			IDataLoader lIDataLoader = mServer.CreateDataLoader(mMainProgramShell.ProxyProvider.CreateProxyClient(ProxyTarget.Server), mUserCredentials, new IDevicePasswordProvider[]
			{
				new ZennoDorDevicePasswordProvider(mMainProgramShell),
				new AtgDevicePasswordProvider("nopass"),
			});

			// Built once for all devices and the whole period, then shared by the CD, LD and HD
			// tasks.
			List<FilesRequestForPeriod> lFilesRequests = lIDataLoader.GetFilesRequestsForPeriods(mListBaseObject.Select(x => x.Device), lDateTimeLoadingStart, lDateTimeLoadingEnd).ToList();

			ModIndSettings lModIndSettingsMainSettings = mMainProgramShell.GetMySettings(SettingsType.ModInd, ElementType.Common).SafeCast<ModIndSettings>();
			int lMaxLoadingThreadCount = lModIndSettingsMainSettings.MaxLoadingThreadCount;
			int lMinDeviceBlockSize = lModIndSettingsMainSettings.MinDeviceBlockSize;

			// Three file-type tasks are always created, in CD, LD, HD order, whatever the other
			// options are.
			List<IFileLoadingTask> lListIFileLoadingTask = new List<IFileLoadingTask>
			{
				CreateFileLoadingTask(RequestFileType.CD, lLoadingMode, lIDataLoader, lFilesRequests, lMaxLoadingThreadCount, lMinDeviceBlockSize),
				CreateFileLoadingTask(RequestFileType.LD, lLoadingMode, lIDataLoader, lFilesRequests, lMaxLoadingThreadCount, lMinDeviceBlockSize),
				CreateFileLoadingTask(RequestFileType.HD, lLoadingMode, lIDataLoader, lFilesRequests, lMaxLoadingThreadCount, lMinDeviceBlockSize),
			};

			// A photo task is added only when the box is checked, the loader supports photos, some
			// device has photo-from-server enabled and at least one selected object is among them;
			// for example, enabled serials {5, 7} and selected serials {7, 9} give [7].
			if (checkEditDownloadPhoto.Checked)
			{
				if (lIDataLoader.SupportPhotoLoading)
				{
					int[] lArrayInt32SerialNumbersDevicesWithGrantedPhotoViewingPermission = GetDevicesWithPhotoFromServer();
					if (lArrayInt32SerialNumbersDevicesWithGrantedPhotoViewingPermission.Any())
					{
						int[] lArrayInt32SerialNumbersAvailableDevices = mListBaseObject.Where(x => lArrayInt32SerialNumbersDevicesWithGrantedPhotoViewingPermission.Contains(x.SerialNumber)).Select(x => x.SerialNumber).ToArray();
						if (lArrayInt32SerialNumbersAvailableDevices.Any())
						{
							lListIFileLoadingTask.Add(CreatePhotoLoadingTask(lLoadingMode, lIDataLoader.GetPhotoLoader(), lArrayInt32SerialNumbersAvailableDevices, lDateTimeLoadingStart, lDateTimeLoadingEnd, lMaxLoadingThreadCount, lMinDeviceBlockSize));
						}
					}
				}
			}

			// The name format receives the object count, the start and the end as arguments 0, 1
			// and 2.
			return new FileLoadingTaskPool(10, lListIFileLoadingTask)
			{
				Name = String.Format(mFileLoadingTaskNameFormats.str_LoadingForPeriodTaskName, mListBaseObject.Count, lDateTimeLoadingStart, lDateTimeLoadingEnd),
			};
		}

		/// <summary>
		/// Splits the requests for one file type by thread count and minimum block size; when that
		/// yields three parts, a pool limited to lMaxLoadingThreadCount runs three period tasks,
		/// one per part.
		/// </summary>
		private IFileLoadingTask CreateFileLoadingTask(RequestFileType lRequestFileType, LoadingMode lLoadingMode, IDataLoader lIDataLoader, List<FilesRequestForPeriod> lFilesRequests, int lMaxLoadingThreadCount, int lMinDeviceBlockSize)
		{
			IList<IEnumerable<FilesRequestForPeriod>> lIListIEnumerableFilesRequestForPeriod = lFilesRequests.DivideIntoBalancedParts(lRequestFileType, lMaxLoadingThreadCount, lMinDeviceBlockSize);
			// With a single part, the task receives the full lFilesRequests list, not the part
			// produced by the split.
			if (lIListIEnumerableFilesRequestForPeriod.Count == 1)
			{
				return new FileLoadingPeriodTask(lLoadingMode, lRequestFileType, lIDataLoader, lFilesRequests, mFileProvider, mLoadedFileHandler, mDirectoryLocker);
			}

			return new CombiningLogMessagesFileLoadingTaskPool(lMaxLoadingThreadCount, lIListIEnumerableFilesRequestForPeriod.Select(x => new FileLoadingPeriodTask(lLoadingMode, lRequestFileType, lIDataLoader, x, mFileProvider, mLoadedFileHandler, mDirectoryLocker)).ToList<IFileLoadingTask>());
		}

		/// <summary>
		/// Same split-or-pool scheme as CreateFileLoadingTask, applied to device serial numbers;
		/// each part is copied to its own array.
		/// </summary>
		private IFileLoadingTask CreatePhotoLoadingTask(LoadingMode lLoadingMode, IPhotoLoader lIPhotoLoader, int[] lArrayInt32AvailableDeviceSerialNumber, DateTime lDateTimePhotoLoadingStart, DateTime lDateTimePhotoLoadingEnd, int lMaxLoadingThreadCount, int lMinDeviceBlockSize)
		{
			IList<IEnumerable<int>> lIListIEnumerableInt32 = lArrayInt32AvailableDeviceSerialNumber.DivideIntoBalancedParts(lMaxLoadingThreadCount, lMinDeviceBlockSize);
			if (lIListIEnumerableInt32.Count == 1)
			{
				return new PhotoLoadingPeriodTask(lIPhotoLoader, mPhotoProvider, mPhotoDirectoryLocker, lArrayInt32AvailableDeviceSerialNumber, lDateTimePhotoLoadingStart, lDateTimePhotoLoadingEnd, lLoadingMode);
			}

			return new CombiningLogMessagesFileLoadingTaskPool(lMaxLoadingThreadCount, lIListIEnumerableInt32.Select(x => new PhotoLoadingPeriodTask(lIPhotoLoader, mPhotoProvider, mPhotoDirectoryLocker, x.ToArray(), lDateTimePhotoLoadingStart, lDateTimePhotoLoadingEnd, lLoadingMode)).ToList<IFileLoadingTask>());
		}

		private int[] GetDevicesWithPhotoFromServer()
		{
			// Without a shell no device qualifies, so the photo branch adds nothing.
			if (mMainProgramShell == null) return new int[0];

			GroupOrElementInfo[] lArrayGroupOrElementInfo = mMainProgramShell.GetElementNodes(ElementType.Device, Guid.Empty, true);
			IEnumerable<int> lIEnumerableInt32 = null;
			// The query is lazy; the shell lookups for serials and per-device settings run only
			// when ToArray executes at the return.
			if (lArrayGroupOrElementInfo != null) lIEnumerableInt32 = lArrayGroupOrElementInfo.Where(x => x.Type == GroupNodeType.Element).Select(GetSerialNumberAndGuid).Where(IsPhotoFromServerEnabled).Select(x => x.Item1);
			if (lIEnumerableInt32 == null) lIEnumerableInt32 = new int[0];
			return lIEnumerableInt32.ToArray();
		}

		/// <summary>
		/// Returns null for a node without a serial number; IsPhotoFromServerEnabled treats null as
		/// false, so such nodes drop out.
		/// </summary>
		private Tuple<int, Guid> GetSerialNumberAndGuid(GroupOrElementInfo r)
		{
			int? lNullableSerialNumber = mMainProgramShell.GetSerialNumber(r.GUID);

			if (!lNullableSerialNumber.HasValue) return null;

			return new Tuple<int, Guid>(lNullableSerialNumber.Value, r.GUID);
		}

		/// <summary>
		/// A device counts only when its stored settings are of type AdditionalLoadingDevSettings
		/// and PhotoFromServer is true.
		/// </summary>
		private bool IsPhotoFromServerEnabled(Tuple<int, Guid> t)
		{
			if (t != null)
			{
				AdditionalLoadingDevSettings lAdditionalLoadingDevSettings = mMainProgramShell.GetMySettings(SettingsType.ModDev, ElementType.Device, t.Item2).SafeCast<AdditionalLoadingDevSettings>();
				if (lAdditionalLoadingDevSettings == null) return false;
				return lAdditionalLoadingDevSettings.PhotoFromServer;
			}
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: OK is the accept button, Cancel the cancel button with
		/// DialogResult.Cancel, and the Load and FormClosing handlers that restore and save
		/// settings are attached here.
		/// </summary>
		private void InitializeComponent()
		{
			this.listBoxObjects = new DevExpress.XtraEditors.ListBoxControl();
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
			this.radioGroupLoadingMode = new DevExpress.XtraEditors.RadioGroup();
			this.layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutItemOk = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutItemObjects = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItemBottom = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutItemCancel = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutItemLoadingMode = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItemRight = new DevExpress.XtraLayout.EmptySpaceItem();
			this.checkEditDownloadPhoto = new DevExpress.XtraEditors.CheckEdit();
			this.layoutItemDownloadPhoto = new DevExpress.XtraLayout.LayoutControlItem();
			this.dateTimeIntervalSelector = new RennoNo.Controls.DateTimeIntervalSelector();
			this.layoutItemDateTimeInterval = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.listBoxObjects)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupLoadingMode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemOk)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemObjects)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemLoadingMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDownloadPhoto.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemDownloadPhoto)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTimeIntervalSelector.PropertiesDate.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTimeIntervalSelector.PropertiesDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTimeIntervalSelector.PropertiesTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemDateTimeInterval)).BeginInit();
			this.SuspendLayout();
			// 
			// listBoxObjects
			// 
			this.listBoxObjects.Cursor = System.Windows.Forms.Cursors.Default;
			this.listBoxObjects.DisplayMember = "Name";
			this.listBoxObjects.Location = new System.Drawing.Point(2, 18);
			this.listBoxObjects.MaximumSize = new System.Drawing.Size(215, 0);
			this.listBoxObjects.MinimumSize = new System.Drawing.Size(100, 0);
			this.listBoxObjects.Name = "listBoxObjects";
			this.listBoxObjects.Size = new System.Drawing.Size(124, 206);
			this.listBoxObjects.StyleController = this.layoutControl;
			this.listBoxObjects.TabIndex = 0;
			// 
			// layoutControl
			// 
			this.layoutControl.AllowCustomization = false;
			this.layoutControl.Controls.Add(this.checkEditDownloadPhoto);
			this.layoutControl.Controls.Add(this.dateTimeIntervalSelector);
			this.layoutControl.Controls.Add(this.buttonCancel);
			this.layoutControl.Controls.Add(this.buttonOk);
			this.layoutControl.Controls.Add(this.radioGroupLoadingMode);
			this.layoutControl.Controls.Add(this.listBoxObjects);
			this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl.Location = new System.Drawing.Point(5, 5);
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-1048, 217, 635, 350);
			this.layoutControl.Root = this.layoutControlGroupRoot;
			this.layoutControl.Size = new System.Drawing.Size(312, 226);
			this.layoutControl.TabIndex = 8;
			this.layoutControl.Text = "";
			// 
			// buttonCancel
			// 
			this.buttonCancel.AutoWidthInLayoutControl = true;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(269, 202);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(41, 22);
			this.buttonCancel.StyleController = this.layoutControl;
			this.buttonCancel.TabIndex = 9;
			this.buttonCancel.Text = "Отмена";
			// 
			// buttonOk
			// 
			this.buttonOk.AutoWidthInLayoutControl = true;
			this.buttonOk.Location = new System.Drawing.Point(195, 202);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(70, 22);
			this.buttonOk.StyleController = this.layoutControl;
			this.buttonOk.TabIndex = 5;
			this.buttonOk.Text = "ОК";
			this.buttonOk.Click += new System.EventHandler(this.OnOkButtonClick);
			// 
			// radioGroupLoadingMode
			// 
			this.radioGroupLoadingMode.AutoSizeInLayoutControl = true;
			this.radioGroupLoadingMode.Location = new System.Drawing.Point(130, 118);
			this.radioGroupLoadingMode.Name = "radioGroupLoadingMode";
			this.radioGroupLoadingMode.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.radioGroupLoadingMode.Properties.Appearance.Options.UseBackColor = true;
			this.radioGroupLoadingMode.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radioGroupLoadingMode.Size = new System.Drawing.Size(180, 8);
			this.radioGroupLoadingMode.StyleController = this.layoutControl;
			this.radioGroupLoadingMode.TabIndex = 7;
			// 
			// layoutControlGroupRoot
			// 
			this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroupRoot.GroupBordersVisible = false;
			this.layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutItemDateTimeInterval,
			this.layoutItemOk,
			this.layoutItemObjects,
			this.emptySpaceItemBottom,
			this.layoutItemCancel,
			this.layoutItemLoadingMode,
			this.emptySpaceItemRight,
			this.layoutItemDownloadPhoto});
			this.layoutControlGroupRoot.Name = "layoutControlGroupRoot";
			this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroupRoot.Size = new System.Drawing.Size(312, 226);
			this.layoutControlGroupRoot.TextVisible = false;
			// 
			// layoutItemOk
			// 
			this.layoutItemOk.Control = this.buttonOk;
			this.layoutItemOk.Location = new System.Drawing.Point(193, 200);
			this.layoutItemOk.Name = "layoutItemOk";
			this.layoutItemOk.Size = new System.Drawing.Size(74, 26);
			this.layoutItemOk.Text = "";
			this.layoutItemOk.TextSize = new System.Drawing.Size(0, 0);
			this.layoutItemOk.TextVisible = false;
			// 
			// layoutItemObjects
			// 
			this.layoutItemObjects.Control = this.listBoxObjects;
			this.layoutItemObjects.Location = new System.Drawing.Point(0, 0);
			this.layoutItemObjects.Name = "layoutItemObjects";
			this.layoutItemObjects.Size = new System.Drawing.Size(128, 226);
			this.layoutItemObjects.Text = "Объекты:";
			this.layoutItemObjects.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutItemObjects.TextSize = new System.Drawing.Size(84, 13);
			// 
			// emptySpaceItemBottom
			// 
			this.emptySpaceItemBottom.AllowHotTrack = false;
			this.emptySpaceItemBottom.Location = new System.Drawing.Point(128, 200);
			this.emptySpaceItemBottom.MinSize = new System.Drawing.Size(1, 1);
			this.emptySpaceItemBottom.Name = "emptySpaceItemBottom";
			this.emptySpaceItemBottom.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.emptySpaceItemBottom.Size = new System.Drawing.Size(65, 26);
			this.emptySpaceItemBottom.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItemBottom.Text = "";
			this.emptySpaceItemBottom.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutItemCancel
			// 
			this.layoutItemCancel.Control = this.buttonCancel;
			this.layoutItemCancel.Location = new System.Drawing.Point(267, 200);
			this.layoutItemCancel.Name = "layoutItemCancel";
			this.layoutItemCancel.Size = new System.Drawing.Size(45, 26);
			this.layoutItemCancel.Text = "";
			this.layoutItemCancel.TextSize = new System.Drawing.Size(0, 0);
			this.layoutItemCancel.TextVisible = false;
			// 
			// layoutItemLoadingMode
			// 
			this.layoutItemLoadingMode.Control = this.radioGroupLoadingMode;
			this.layoutItemLoadingMode.Location = new System.Drawing.Point(128, 100);
			this.layoutItemLoadingMode.Name = "layoutItemLoadingMode";
			this.layoutItemLoadingMode.Size = new System.Drawing.Size(184, 30);
			this.layoutItemLoadingMode.Text = "Режим загрузки:";
			this.layoutItemLoadingMode.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutItemLoadingMode.TextSize = new System.Drawing.Size(84, 13);
			// 
			// emptySpaceItemRight
			// 
			this.emptySpaceItemRight.AllowHotTrack = false;
			this.emptySpaceItemRight.Location = new System.Drawing.Point(128, 153);
			this.emptySpaceItemRight.MinSize = new System.Drawing.Size(1, 1);
			this.emptySpaceItemRight.Name = "emptySpaceItemRight";
			this.emptySpaceItemRight.Size = new System.Drawing.Size(184, 47);
			this.emptySpaceItemRight.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItemRight.Text = "";
			this.emptySpaceItemRight.TextSize = new System.Drawing.Size(0, 0);
			// 
			// checkEditDownloadPhoto
			// 
			this.checkEditDownloadPhoto.Location = new System.Drawing.Point(130, 132);
			this.checkEditDownloadPhoto.Name = "checkEditDownloadPhoto";
			this.checkEditDownloadPhoto.Properties.Caption = "Загружать фотографии";
			this.checkEditDownloadPhoto.Size = new System.Drawing.Size(180, 19);
			this.checkEditDownloadPhoto.StyleController = this.layoutControl;
			this.checkEditDownloadPhoto.TabIndex = 11;
			// 
			// layoutItemDownloadPhoto
			// 
			this.layoutItemDownloadPhoto.Control = this.checkEditDownloadPhoto;
			this.layoutItemDownloadPhoto.Location = new System.Drawing.Point(128, 130);
			this.layoutItemDownloadPhoto.Name = "layoutItemDownloadPhoto";
			this.layoutItemDownloadPhoto.Size = new System.Drawing.Size(184, 23);
			this.layoutItemDownloadPhoto.Text = "";
			this.layoutItemDownloadPhoto.TextSize = new System.Drawing.Size(0, 0);
			this.layoutItemDownloadPhoto.TextVisible = false;
			// 
			// dateTimeIntervalSelector
			// 
			this.dateTimeIntervalSelector.CurrentPresetIndex = -1;
			this.dateTimeIntervalSelector.DateTimeFrom = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.dateTimeIntervalSelector.DateTimeKind = System.DateTimeKind.Utc;
			this.dateTimeIntervalSelector.DateTimeTo = new System.DateTime(2010, 12, 31, 23, 59, 59, 998);
			this.dateTimeIntervalSelector.ExcludePeriodEnd = false;
			this.dateTimeIntervalSelector.GroupTextVisible = true;
			this.dateTimeIntervalSelector.Location = new System.Drawing.Point(130, 2);
			this.dateTimeIntervalSelector.Name = "dateTimeIntervalSelector";
			this.dateTimeIntervalSelector.PresetSelectorEnabled = true;
			this.dateTimeIntervalSelector.PresetSelectorVisible = true;
			this.dateTimeIntervalSelector.PropertiesDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateTimeIntervalSelector.PropertiesDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateTimeIntervalSelector.PropertiesTime.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateTimeIntervalSelector.Size = new System.Drawing.Size(180, 96);
			this.dateTimeIntervalSelector.TabIndex = 10;
			this.dateTimeIntervalSelector.WithTime = false;
			// 
			// layoutItemDateTimeInterval
			// 
			this.layoutItemDateTimeInterval.Control = this.dateTimeIntervalSelector;
			this.layoutItemDateTimeInterval.Location = new System.Drawing.Point(128, 0);
			this.layoutItemDateTimeInterval.Name = "layoutItemDateTimeInterval";
			this.layoutItemDateTimeInterval.Size = new System.Drawing.Size(184, 100);
			this.layoutItemDateTimeInterval.Text = "";
			this.layoutItemDateTimeInterval.TextSize = new System.Drawing.Size(0, 0);
			this.layoutItemDateTimeInterval.TextVisible = false;
			// 
			// DownloadSettingsForm
			// 
			this.AcceptButton = this.buttonOk;
			this.Appearance.ForeColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(322, 236);
			this.Controls.Add(this.layoutControl);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(338, 275);
			this.Name = "DownloadSettingsForm";
			this.Padding = new System.Windows.Forms.Padding(5);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Параметры загрузки";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.Load += new System.EventHandler(this.OnFormLoad);
			((System.ComponentModel.ISupportInitialize)(this.listBoxObjects)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radioGroupLoadingMode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemOk)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemObjects)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemLoadingMode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDownloadPhoto.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemDownloadPhoto)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTimeIntervalSelector.PropertiesDate.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTimeIntervalSelector.PropertiesDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTimeIntervalSelector.PropertiesTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemDateTimeInterval)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
