/*
 * Displays one scheme as a DevExpress panel with its caption, local and server modification times,
 * a warning icon when the server copy is newer, Download and Cancel buttons, a progress bar and an
 * error row. The buttons do not start work themselves: they raise ActionRequired with the name of
 * Download or Cancel, and the owner calls those methods. Download and DownloadWithMerge each build
 * a fresh worker whose first DoWork handler resets the UI before the SchemesSynchronizer call.
 * Progress reports move the bar, and completion shows the outcome, re-reads the local scheme from
 * the provider and refreshes the labels. The shared cancelEvent is reset at the start and end of
 * every run and is set by Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.Properties;
using ZennoDor.UI.SchemesSynchronization;
using GarraTix;
using GarraTix.UI;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DryIoc;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using LabelAutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode;
using LayoutVisibility = DevExpress.XtraLayout.Utils.LayoutVisibility;
using LayoutPadding = DevExpress.XtraLayout.Utils.Padding;

namespace ZennoDor.UI.StartForm.Controls
{
	/// <summary>
	/// Этот элемент управления отображает информацию о схеме и кнопки для управления загрузкой.
	/// </summary>
	public partial class SchemeControl : UserControl, IXtraResizableControl, ISupportLookAndFeel
	{
		/// <summary>
		/// Shown instead of a timestamp when that time is DateTime.MinValue, meaning there is no
		/// local copy or no server store info.
		/// </summary>
		private const string EmptyText = "---";

		/// <summary>
		/// Информация о подключении, через которое доступна схема.
		/// </summary>
		private readonly RecentConnectionInfo connectionInfo;


		/// <summary>
		/// Объект, отвечающий за загрузку схемы
		/// </summary>
		private readonly ISchemeLoader schemeLoader;


		/// <summary>
		/// Провайдер, через который можно получить список доступных схем 
		/// </summary>
		private readonly LocalSchemesProvider schemesProvider;


		/// <summary>
		/// Если регион найден, то здесь он хранится, иначе ссылка на него равна null.
		/// </summary>
		private AGScheme agScheme;


		/// <summary>
		/// Информация о схеме с сервера.
		/// </summary>
		private SchemeInfo schemeInfo;


		/// <summary>
		/// Название схемы.
		/// </summary>
		private string schemeCaption;


		/// <summary>
		/// Local time of the locally stored scheme's Modified, or DateTime.MinValue when no local
		/// scheme matched; UpdateSchemeInfo compares it with serverModified.
		/// </summary>
		private DateTime localModified;


		/// <summary>
		/// Local time of the server store's Modified, or DateTime.MinValue when SchemeInfo has no
		/// store info.
		/// </summary>
		private DateTime serverModified;


		/// <summary>
		/// Changed only through the IsLoading setter, which ignores writes of the current value.
		/// </summary>
		private bool isLoading;


		/// <summary>
		/// Alias of downloadButton, assigned once in InitializeSynchronizationButtons.
		/// </summary>
		private SimpleButton downloadCommandButton;


		private SimpleButton cancelCommandButton;


		/// <summary>
		/// Worker of the run in progress; replaced by each Download or DownloadWithMerge call and
		/// set to null in OnLoadFinished.
		/// </summary>
		private BackgroundWorkerWithToken backgroundWorker;


		/// <summary>
		/// Count of pointer enters minus leaves, driven by the MouseEnter and MouseLeave handlers.
		/// </summary>
		private volatile int mouseTrapped;


		private EventHandler isLoadingChanged;


		private EventHandler<ActionRequiredEventArgs> actionRequired;

		/// <summary>
		/// Raised through UpdateCommandsAndNotify after the buttons are updated, so on the UI
		/// thread, and only when IsLoading actually changes.
		/// </summary>
		public event EventHandler IsLoadingChanged
		{
			add => isLoadingChanged = (EventHandler)Delegate.Combine(isLoadingChanged, value);
			remove => isLoadingChanged = (EventHandler)Delegate.Remove(isLoadingChanged, value);
		}
		
		/// <summary>
		/// Событие, возникающее при требовании выполнить задачу объектами, находящимися в данном элементе управления.
		/// </summary>
		public event EventHandler<ActionRequiredEventArgs> ActionRequired
		{
			add => actionRequired = (EventHandler<ActionRequiredEventArgs>)Delegate.Combine(actionRequired, value);
			remove => actionRequired = (EventHandler<ActionRequiredEventArgs>)Delegate.Remove(actionRequired, value);
		}


		/// <summary>
		/// Если регион найден, то здесь он хранится, иначе ссылка на него равна null.
		/// </summary>
		public AGScheme AgScheme
		{
			get => agScheme;
			private set {
				agScheme = value;
				// A null scheme gives DateTime.MinValue, so the local label shows EmptyText and
				// any server time counts as newer.
				localModified = value?.Modified.ToLocalTime() ?? DateTime.MinValue;

				// The setter is also reached from OnLoadFinished, so the button update is
				// marshalled to the UI thread when needed.
				if (InvokeRequired)
					Invoke(UpdateCommands);
				else
					UpdateCommands();
			}
		}


		/// <summary>
		/// Информация о схеме с сервера.
		/// </summary>
		public SchemeInfo SchemeInfo
		{
			get => schemeInfo;
			private set {
				schemeInfo = value;

				// With no store info the caption falls back to the scheme Id text and
				// serverModified to DateTime.MinValue.
				var store = SchemeInfoExtenders.GetSchemeStoreInfo(SchemeInfo);
				var multiCaption = store?.Caption;
				var context = (IResolverContext) GlobalSettings.Container;

				// The multilingual caption is read for the locale resolved from the container's
				// current scope; a null caption object yields a null caption.
				schemeCaption = store != null ? multiCaption?.get(null, context.WithCurrentScope(context.CurrentScope).Resolve<ILocale>().Locale) : SchemeInfo.Id.ToString();
				serverModified = store?.Modified.ToLocalTime() ?? DateTime.MinValue;

				if (InvokeRequired)
					Invoke(UpdateCommands);
				else
					UpdateCommands();
			}
		}


		/// <summary>
		/// true если в данный момент производится загрузка
		/// </summary>
		public bool IsLoading {
			get => isLoading;
			private set {
				// The early return keeps repeated writes from raising IsLoadingChanged more than
				// once.
				if (isLoading == value) return;
				isLoading = value;

				// DownloadWithMerge writes this property from the worker thread, so the UI update
				// goes through Invoke there.
				if (InvokeRequired)
					Invoke(UpdateCommandsAndNotify);
				else
					UpdateCommandsAndNotify();
			}
		}


		/// <summary>
		/// true если в данный момент можно запустить загрузку
		/// </summary>
		public bool CanDownload => !IsLoading;


		/// <summary>
		/// Загрузка может начаться только если данный регион и пользователь зарегистрированы на сервере
		/// </summary>
		public bool CanSynchronize => CanDownload && AgScheme != null && CanWriteScheme;

		/// <summary>
		/// Если пользователь имеет право на изменение схемы, то возвращает true
		/// </summary>
		public bool CanWriteScheme => SchemeInfo.May(RightType.SchemeWrite) == RightStateAdvanced.Allow;


		/// <summary>
		/// Максимальное значение индикатора выполнения библиотеки
		/// </summary>
		public int ProgressMax => progressBar.Properties.Maximum;


		/// <summary>
		/// Значение индикатора выполнения библиотеки
		/// </summary>
		public int ProgressValue {
			// Reads EditValue cast to int, while the setter writes Position.
			get => (int) progressBar.EditValue;
			set {
				if (InvokeRequired)
					Invoke((Action) (() => progressBar.Position = value));
				else
					progressBar.Position = value;
			}
		}

		/// <summary>
		/// Счётчик наведения мыши; при значении > 0 подсвечивается рамка группы
		/// </summary>
		public int MouseTrapped {
			get => mouseTrapped;
			set {
				mouseTrapped = value;

				// At zero or below the group border stops using the skin color set by
				// UpdateColors; any positive count turns it on, so nested child enters and leaves
				// keep the highlight until the pointer leaves the last one.
				if (mouseTrapped <= 0)
				{
					controlGroup.BeginUpdate();

					controlGroup.AppearanceGroup.Options.UseBorderColor = false;
					controlGroup.AllowBorderColorBlending = false;

					controlGroup.EndUpdate();
					return;
				}

				controlGroup.BeginUpdate();

				controlGroup.AllowBorderColorBlending = true;
				controlGroup.AppearanceGroup.Options.UseBorderColor = true;

				controlGroup.EndUpdate();
			}
		}

		/// <summary>
		/// Exposes layoutControl through the interface so that MinSize, Changed and
		/// IsCaptionVisible delegate to it; MaxSize keeps width unbounded (0) and height fixed at
		/// the minimum.
		/// </summary>
		private IXtraResizableControl LayoutControl => layoutControl;

		/// <inheritdoc/>
		public Size MinSize => LayoutControl.MinSize;

		/// <inheritdoc/>
		public Size MaxSize => new Size(0, MinSize.Height);

		/// <inheritdoc/>
		public bool IsCaptionVisible => LayoutControl.IsCaptionVisible;

		/// <inheritdoc/>
		public event EventHandler Changed {
			add => LayoutControl.Changed += value;
			remove => LayoutControl.Changed -= value;
		}
		
		/// <inheritdoc/>
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => layoutControl.LookAndFeel;

		/// <inheritdoc/>
		public bool IgnoreChildren => false;


		/// <summary>
		/// Метка для кнопки загрузки
		/// </summary>
		[Translatable]
		public string str_DownloadScheme = "Загрузить схему";

		/// <summary>
		/// Метка для кнопки отмены
		/// </summary>
		[Translatable]
		public string str_Cancel = "Отменить";


		/// <summary>
		/// Passed to the synchronizer as its cancel signal; Cancel sets it, and it is reset both
		/// when a worker is created and after a run finishes so a late Cancel cannot abort the next
		/// run.
		/// </summary>
		private readonly ManualResetEventSlim cancelEvent = new ManualResetEventSlim();


		/// <summary>
		/// Конструктор для дизайнера.
		/// </summary>
		[Obsolete("Используй конструктор с параметрами")]
		public SchemeControl()
		{
			InitializeComponent();

			// Outside the designer the placeholder label texts are cleared.
			if (!DesignMode)
			{
				labelControl_Name.Text = string.Empty;
				labelControl_LocalUpdate.Text = string.Empty;
				labelControl_LastUpdate.Text = string.Empty;
			}
		}

		public SchemeControl(RecentConnectionInfo connectionInfo, ISchemeLoader schemeLoader, LocalSchemesProvider schemesProvider, SchemeInfo schemeInfo)
		{
			// connectionInfo is not checked: null is allowed and only skips saving connection data
			// in OnLoadFinished.
			if (schemeLoader == null)
				throw new ArgumentNullException(nameof(schemeLoader));

			if (schemesProvider == null)
				throw new ArgumentNullException(nameof(schemesProvider));

			if (schemeInfo == null)
				throw new ArgumentNullException(nameof(schemeInfo));

			InitializeComponent();

			UpdateCommandsStyle();

			progressBar.StyleController = styleController;

			InitializeSynchronizationButtons();

			IsLoading = false;

			this.connectionInfo = connectionInfo;
			this.schemeLoader = schemeLoader;
			this.schemesProvider = schemesProvider;
			// SchemeInfo is assigned first because its setter computes the caption and server time
			// and the lookup on the next line needs its Id.
			SchemeInfo = schemeInfo;
			// The local scheme is the provider entry whose GUID equals the server scheme Id; no
			// match leaves AgScheme null.
			AgScheme = schemesProvider.Schemes.FirstOrDefault(e => e.GUID == schemeInfo.Id);

			// The setters above only refresh the buttons, so the labels are filled here.
			UpdateSchemeInfo();
			UpdateCommands();
		}

		private void SchemeControl_Load(object sender, EventArgs e)
		{
			UpdateColors();
		}

		private void SchemeNameControl_StyleChanged(object sender, EventArgs e)
		{
			UpdateColors();
		}


		#region Initialization
		private void UpdateCommandsStyle()
		{
			downloadButton.StyleController = null;
			cancelButton.StyleController = null;

			downloadButton.ButtonStyle = BorderStyles.UltraFlat;
			cancelButton.ButtonStyle = BorderStyles.UltraFlat;
		}


		private void InitializeSynchronizationButtons()
		{
			// Click handlers only raise ActionRequired; the work starts when the owner calls
			// Download or Cancel.
			downloadCommandButton = downloadButton;
			cancelCommandButton = cancelButton;

			downloadCommandButton.Click += DownloadButton_Click;
			cancelCommandButton.Click += CancelButton_Click;
		}


		private void SchemeNameControl_MouseEnter(object sender, EventArgs e)
		{
			MouseTrapped++;
		}


		private void SchemeNameControl_MouseLeave(object sender, EventArgs e)
		{
			MouseTrapped--;
		}
		#endregion


		protected void UpdateSchemeInfo()
		{
			labelControl_Name.Text = schemeCaption;
			// Times are shown as two-digit day, month and year, then 24-hour hours and minutes; a
			// MinValue time shows EmptyText.
			labelControl_LocalUpdate.Text = localModified > DateTime.MinValue ? localModified.ToString("dd.MM.yy") + " " + localModified.ToString("HH:mm") : EmptyText;
			labelControl_LastUpdate.Text = serverModified > DateTime.MinValue ? serverModified.ToString("dd.MM.yy") + " " + serverModified.ToString("HH:mm") : EmptyText;

			// With no local copy (MinValue) any real server time shows the warning; when both are
			// MinValue it stays hidden.
			var serverIsNewer = serverModified > localModified;
			layoutServerWarning.Visibility = serverIsNewer ? LayoutVisibility.Always : LayoutVisibility.Never;
		}

		private void UpdateCommands()
		{
			// Because CanDownload is !IsLoading, exactly one of the Download and Cancel items is
			// visible at any time.
			var canDownload = CanDownload;

			downloadButton.Enabled = canDownload;

			// Отображается только если схему можно загрузить в данный момент
			layoutDownload.Visibility = CanDownload ? LayoutVisibility.Always : LayoutVisibility.Never;


			cancelButton.Enabled = IsLoading;

			// Отображается только если схема загружается в данный момент
			layoutCancel.Visibility = IsLoading ? LayoutVisibility.Always : LayoutVisibility.Never;
		}

		private void ControlGroup_GroupBorders_ColorChanged(int maximum)
		{
			progressBar.Properties.Maximum = maximum;
		}


		private void ProgressBarControl_GroupBorders_ColorChanged(int position)
		{
			progressBar.Position = position;
		}


		private void UpdateColors()
		{
			// Uses the current skin's WindowText color, which becomes visible once MouseTrapped is
			// positive.
			var newColor = CommonSkins.GetSkin(layoutControl.LookAndFeel).Colors[CommonColors.WindowText];
			controlGroup.AppearanceGroup.BorderColor = newColor;
		}


		protected virtual void OnIsLoadingChanged() { isLoadingChanged?.Invoke(this, EventArgs.Empty); }


		/// <summary>
		/// The action is the name of the method the owner is expected to call, such as "Download"
		/// or "Cancel".
		/// </summary>
		protected virtual void OnActionRequired(string action) { actionRequired?.Invoke(this, new ActionRequiredEventArgs(action)); }


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Public methods


		/// <summary>
		/// Скачивает все данные из выбранного региона, полностью перезаписывая все данные ДБ текущими.
		/// </summary>
		public void Download()
		{
			// Returns without doing anything when there is no server info.
			if (SchemeInfo == null) return;

			backgroundWorker = CreateBackgroundWorker();

			// Added after WorkerOnDoWork in CreateBackgroundWorker, so the UI reset runs first.
			// The result is a string or a SchemeAccessResult, which
			// ControlGroupOnAfterFinishProgress interprets.
			backgroundWorker.DoWork += (sender, args) =>
				{
					var loader = new SchemesSynchronizer(SchemeInfo, AppBootstrap.AppSettings, GlobalSettings.Container.Resolve<ISchemeItemsStorage>());
					// The synchronizer's level is forwarded as the progress percentage;
					// WorkerOnProgressChanged puts it on the bar.
					args.Result = loader.DownloadWithoutSynchronization(schemeLoader, (level, s) => backgroundWorker.ReportProgress(level, s), cancelEvent);
				};

			backgroundWorker.RunWorkerAsync();
		}


		/// <summary>
		/// Загружает указанный регион с сохранённым ID и синхронизирует данные с ДБ текущими.
		/// </summary>
		public void DownloadWithMerge()
		{
			if (SchemeInfo == null) return;

			backgroundWorker = CreateBackgroundWorker();

			backgroundWorker.DoWork += (sender, args) =>
				{
					// Set from the worker thread; the setter marshals the button update to the UI
					// thread.
					IsLoading = true;
					var loader = new SchemesSynchronizer(SchemeInfo, AppBootstrap.AppSettings, GlobalSettings.Container.Resolve<ISchemeItemsStorage>());
					args.Result = loader.Synchronize(schemeLoader, false, (level, s) => backgroundWorker.ReportProgress(level, s), null, null, cancelEvent);
				};

			backgroundWorker.RunWorkerAsync();
		}

		public void Cancel()
		{
			// Only signals the event; the run ends when the synchronizer notices it, and an
			// OperationCanceledException result is then shown as a cancel rather than an error.
			cancelEvent.Set();
		}

		private BackgroundWorkerWithToken CreateBackgroundWorker()
		{
			// Clears any earlier cancel request before the new run starts.
			cancelEvent.Reset();

			var worker = new BackgroundWorkerWithToken {WorkerReportsProgress = true, WorkerSupportsCancellation = true};
			// Subscription order matters: this handler must run before the sync handler added by
			// the caller.
			worker.DoWork += WorkerOnDoWork;
			worker.RunWorkerCompleted += WorkerOnRunWorkerCompleted;
			worker.ProgressChanged += WorkerOnProgressChanged;
			return worker;
		}

		private void ControlGroupOnBeforeStartProgress()
		{
			// Invoke is synchronous, so the worker thread waits until the error row is cleared and
			// IsLoading is set.
			if (InvokeRequired)
				Invoke(ControlGroupOnBeforeStartProgress);
			else
			{
				ClearError();

				IsLoading = true;
				ProgressValue = 0;

				// Neutral color during the run; ProgressBarOnLoadComplete later paints it red or
				// green.
				progressBar.Properties.StartColor = SystemColors.Highlight;
				progressBar.Properties.EndColor = SystemColors.Highlight;
			}
		}

		private void ClearError()
		{
			if (InvokeRequired)
			{
				Invoke(ClearError);
				return;
			}

			errorProvider.ClearErrors();
			layoutErrorMsg.Visibility = LayoutVisibility.Never;
		}

		private void OnLoadFinished(RunWorkerCompletedEventArgs args)
		{
			// Swaps the buttons back before the outcome is shown.
			IsLoading = false;

			ControlGroupOnAfterFinishProgress(args);

			// Error is checked first because reading Result after a failed run throws. Connection
			// data is saved for this scheme Id only when a connection exists, the run threw
			// nothing and the result text is blank.
			if (connectionInfo != null && args.Error == null && string.IsNullOrWhiteSpace(args.Result.ToString()))
				SchemeServerInfoCrypt.SaveDataToFile(SchemeInfo.Id, connectionInfo);

			// The provider is refreshed so a newly written local scheme and its Modified time are
			// found.
			schemesProvider.Update();
			AgScheme = schemesProvider.Schemes.FirstOrDefault(e => e.GUID == SchemeInfo.Id);

			if (InvokeRequired)
				Invoke(UpdateView);
			else
				UpdateView();

			// Clears run state so the next Download starts from a clean worker and an unset cancel
			// event.
			backgroundWorker = null;
			cancelEvent.Reset();
		}

		private void ControlGroupOnAfterFinishProgress(RunWorkerCompletedEventArgs args)
		{
			if (InvokeRequired)
			{
				// Hops to the UI thread and returns, so the remaining code always runs there.
				Invoke(() => ControlGroupOnAfterFinishProgress(args));
				return;
			}
			
			string errorMessage = null;
			var canceled = false;

			if (args.Error != null)
			{
				// A cancel produces no message, so only the progress reset in
				// ProgressBarOnLoadComplete is visible.
				if (args.Error is OperationCanceledException)
					canceled = true;
				else
					errorMessage = args.Error.Message;
			}
			else
			{
				// A string result is an error text; a blank string means success.
				if (args.Result is string defect)
				{
					if (!string.IsNullOrWhiteSpace(defect))
						errorMessage = defect;
				}
				else
				{
					// Any non-string result is cast to SchemeAccessResult, and every value other
					// than Successful is shown by its enum name.
					var result = (SchemeAccessResult) args.Result;

					if (result != SchemeAccessResult.Successful)
						errorMessage = result.ToString();
				}
			}

			// Сначала обновление цвета, затем отображение ошибки
			ProgressBarOnLoadComplete(errorMessage != null, canceled);


			if (errorMessage != null)
			{
				errorProvider.SetError(errorEdit, errorMessage, ErrorType.Critical);
				errorEdit.Text = errorMessage;
				layoutErrorMsg.Visibility = LayoutVisibility.Always;
			}
			else
				layoutErrorMsg.Visibility = LayoutVisibility.Never;
		}


		/// <summary>
		/// Error paints red and leaves the position as it is. Cancel resets the position and keeps
		/// the highlight color. Success paints green.
		/// </summary>
		private void ProgressBarOnLoadComplete(bool hasError, bool canceled)
		{
			if (hasError)
			{
				progressBar.Properties.StartColor = Color.Red;
				progressBar.Properties.EndColor = Color.Red;
				return;
			}

			if (canceled)
			{
				// Прогресс операции необходимо сбросить, если операция была отменена
				ProgressValue = 0;
				return;
			}

			progressBar.Properties.StartColor = Color.ForestGreen;
			progressBar.Properties.EndColor = Color.ForestGreen;
		}


		private void UpdateCommandsAndNotify()
		{
			UpdateCommands();
			OnIsLoadingChanged();
		}


		private void UpdateView()
		{
			UpdateSchemeInfo();
			UpdateCommands();
		}


		#endregion
		

		#region Events

		private void DownloadButton_Click(object sender, EventArgs e)
		{
			// Passes "Download" as the action name; DownloadWithMerge has no button of its own
			// here.
			OnActionRequired(nameof(Download));
		}


		private void CancelButton_Click(object sender, EventArgs e)
		{
			OnActionRequired(nameof(Cancel));
		}


		/// <summary>
		/// Runs on the worker thread as the first DoWork handler of every run.
		/// </summary>
		private void WorkerOnDoWork(object sender, DoWorkEventArgs args)
		{
			ControlGroupOnBeforeStartProgress();
		}


		private void WorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
		{
			OnLoadFinished(args);
		}


		/// <summary>
		/// Reached through ProgressChanged; the ProgressValue setter handles thread marshalling.
		/// </summary>
		private void WorkerOnProgressChanged(object sender, ProgressChangedEventArgs args)
		{
			ProgressValue = args.ProgressPercentage;
		}
		#endregion


		#region Component Designer generated code

		/// <summary>
		/// Builds the layout: infoGroup holds the name, warning icon, both date rows and the two
		/// buttons, followed by the progress strip and an error row that starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			layoutControl = new LayoutControl();
			warningIcon = new PictureEdit();
			localIcon = new PictureEdit();
			downloadButton = new SimpleButton();
			errorEdit = new ButtonEdit();
			labelControl_LastUpdate = new LabelControl();
			labelControl_LocalUpdate = new LabelControl();
			progressBar = new ProgressBarControl();
			labelControl_Name = new LabelControl();
			cancelButton = new SimpleButton();
			serverIcon = new PictureEdit();
			layoutRoot = new LayoutControlGroup();
			controlGroup = new LayoutControlGroup();
			layoutProgress = new LayoutControlItem();
			infoGroup = new LayoutControlGroup();
			layoutLastUpdate = new LayoutControlItem();
			layoutLocalUpdate = new LayoutControlItem();
			layoutName = new LayoutControlItem();
			layoutDownload = new LayoutControlItem();
			layoutCancel = new LayoutControlItem();
			layoutLocalIcon = new LayoutControlItem();
			layoutServerIcon = new LayoutControlItem();
			emptySpace = new EmptySpaceItem();
			layoutServerWarning = new LayoutControlItem();
			layoutErrorMsg = new LayoutControlItem();
			styleController = new StyleController(components);
			errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(components);
			((ISupportInitialize) layoutControl).BeginInit();
			layoutControl.SuspendLayout();
			((ISupportInitialize) warningIcon.Properties).BeginInit();
			((ISupportInitialize) localIcon.Properties).BeginInit();
			((ISupportInitialize) errorEdit.Properties).BeginInit();
			((ISupportInitialize) progressBar.Properties).BeginInit();
			((ISupportInitialize) serverIcon.Properties).BeginInit();
			((ISupportInitialize) layoutRoot).BeginInit();
			((ISupportInitialize) controlGroup).BeginInit();
			((ISupportInitialize) layoutProgress).BeginInit();
			((ISupportInitialize) infoGroup).BeginInit();
			((ISupportInitialize) layoutLastUpdate).BeginInit();
			((ISupportInitialize) layoutLocalUpdate).BeginInit();
			((ISupportInitialize) layoutName).BeginInit();
			((ISupportInitialize) layoutDownload).BeginInit();
			((ISupportInitialize) layoutCancel).BeginInit();
			((ISupportInitialize) layoutLocalIcon).BeginInit();
			((ISupportInitialize) layoutServerIcon).BeginInit();
			((ISupportInitialize) emptySpace).BeginInit();
			((ISupportInitialize) layoutServerWarning).BeginInit();
			((ISupportInitialize) layoutErrorMsg).BeginInit();
			((ISupportInitialize) styleController).BeginInit();
			((ISupportInitialize) errorProvider).BeginInit();
			SuspendLayout();
			// 
			// layoutControl
			// 
			layoutControl.AllowCustomization = false;
			layoutControl.AutoScroll = false;
			layoutControl.AutoSize = true;
			layoutControl.AutoSizeMode = AutoSizeMode.GrowOnly;
			layoutControl.BackColor = Color.Transparent;
			layoutControl.Controls.Add(warningIcon);
			layoutControl.Controls.Add(localIcon);
			layoutControl.Controls.Add(downloadButton);
			layoutControl.Controls.Add(errorEdit);
			layoutControl.Controls.Add(labelControl_LastUpdate);
			layoutControl.Controls.Add(labelControl_LocalUpdate);
			layoutControl.Controls.Add(progressBar);
			layoutControl.Controls.Add(labelControl_Name);
			layoutControl.Controls.Add(cancelButton);
			layoutControl.Controls.Add(serverIcon);
			layoutControl.Dock = DockStyle.Fill;
			layoutControl.Location = new Point(0, 0);
			layoutControl.MinimumSize = new Size(150, 0);
			layoutControl.Name = "layoutControl";
			layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(765, 17, 650, 1011);
			layoutControl.Root = layoutRoot;
			layoutControl.Size = new Size(384, 197);
			layoutControl.TabIndex = 7;
			layoutControl.Text = "";
			// 
			// warningIcon
			// 
			warningIcon.EditValue = Resources.xec;
			warningIcon.Enabled = false;
			warningIcon.Location = new Point(96, 3);
			warningIcon.Name = "warningIcon";
			warningIcon.Properties.Appearance.BackColor = Color.Transparent;
			warningIcon.Properties.Appearance.Options.UseBackColor = true;
			warningIcon.Properties.BorderStyle = BorderStyles.NoBorder;
			warningIcon.Properties.ReadOnly = true;
			warningIcon.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
			warningIcon.Properties.ShowMenu = false;
			warningIcon.Properties.ShowZoomSubMenu = DefaultBoolean.False;
			warningIcon.Properties.UseDisabledStatePainter = false;
			warningIcon.Size = new Size(20, 20);
			warningIcon.StyleController = layoutControl;
			warningIcon.TabIndex = 19;
			// 
			// localIcon
			// 
			localIcon.EditValue = Resources.xjb;
			localIcon.Enabled = false;
			localIcon.Location = new Point(3, 23);
			localIcon.Margin = new Padding(0);
			localIcon.Name = "localIcon";
			localIcon.Properties.Appearance.BackColor = Color.Transparent;
			localIcon.Properties.Appearance.Options.UseBackColor = true;
			localIcon.Properties.BorderStyle = BorderStyles.NoBorder;
			localIcon.Properties.ReadOnly = true;
			localIcon.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
			localIcon.Properties.ShowMenu = false;
			localIcon.Properties.ShowZoomSubMenu = DefaultBoolean.False;
			localIcon.Properties.UseDisabledStatePainter = false;
			localIcon.Size = new Size(20, 20);
			localIcon.StyleController = layoutControl;
			localIcon.TabIndex = 18;
			// 
			// downloadButton
			// 
			downloadButton.AutoWidthInLayoutControl = true;
			downloadButton.ImageOptions.SvgImage = Resources.xix;
			downloadButton.Location = new Point(212, 15);
			downloadButton.Name = "downloadButton";
			downloadButton.Size = new Size(89, 36);
			downloadButton.StyleController = layoutControl;
			downloadButton.TabIndex = 17;
			downloadButton.Text = "Загрузить схему";
			// 
			// errorEdit
			// 
			errorEdit.Location = new Point(5, 70);
			errorEdit.Name = "errorEdit";
			errorEdit.Properties.AllowFocused = false;
			errorEdit.Properties.Appearance.BackColor = Color.Transparent;
			errorEdit.Properties.Appearance.Options.UseBackColor = true;
			errorEdit.Properties.BorderStyle = BorderStyles.NoBorder;
			errorEdit.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			errorEdit.Size = new Size(374, 18);
			errorEdit.StyleController = layoutControl;
			errorEdit.TabIndex = 0;
			errorEdit.TabStop = false;
			// 
			// labelControl_LastUpdate
			// 
			labelControl_LastUpdate.AllowGlyphSkinning = DefaultBoolean.True;
			labelControl_LastUpdate.Appearance.Options.UseTextOptions = true;
			labelControl_LastUpdate.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
			labelControl_LastUpdate.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			labelControl_LastUpdate.AutoSizeMode = LabelAutoSizeMode.None;
			labelControl_LastUpdate.Location = new Point(25, 45);
			labelControl_LastUpdate.Name = "labelControl_LastUpdate";
			labelControl_LastUpdate.Size = new Size(183, 13);
			labelControl_LastUpdate.StyleController = layoutControl;
			labelControl_LastUpdate.TabIndex = 16;
			labelControl_LastUpdate.Text = "labelControl_LastUpdate";
			// 
			// labelControl_LocalUpdate
			// 
			labelControl_LocalUpdate.AllowGlyphSkinning = DefaultBoolean.True;
			labelControl_LocalUpdate.Appearance.Options.UseTextOptions = true;
			labelControl_LocalUpdate.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
			labelControl_LocalUpdate.Appearance.TextOptions.VAlignment = VertAlignment.Center;
			labelControl_LocalUpdate.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			labelControl_LocalUpdate.AutoSizeMode = LabelAutoSizeMode.None;
			labelControl_LocalUpdate.Location = new Point(25, 25);
			labelControl_LocalUpdate.Name = "labelControl_LocalUpdate";
			labelControl_LocalUpdate.Size = new Size(183, 13);
			labelControl_LocalUpdate.StyleController = layoutControl;
			labelControl_LocalUpdate.TabIndex = 14;
			labelControl_LocalUpdate.Text = "labelControl_LocalUpdate";
			// 
			// progressBar
			// 
			progressBar.Location = new Point(3, 63);
			progressBar.Margin = new Padding(0);
			progressBar.MaximumSize = new Size(0, 5);
			progressBar.Name = "progressBar";
			progressBar.Properties.Appearance.BackColor = Color.Transparent;
			progressBar.Properties.BorderStyle = BorderStyles.NoBorder;
			progressBar.Properties.PercentView = false;
			progressBar.Properties.ProgressViewStyle = ProgressViewStyle.Broken;
			progressBar.Size = new Size(378, 5);
			progressBar.StyleController = layoutControl;
			progressBar.TabIndex = 9;
			// 
			// labelControl_Name
			// 
			labelControl_Name.Appearance.Font = new Font("Tahoma", 10F, FontStyle.Bold, GraphicsUnit.Point);
			labelControl_Name.Appearance.ImageAlign = ContentAlignment.MiddleRight;
			labelControl_Name.Appearance.Options.UseFont = true;
			labelControl_Name.Appearance.Options.UseImage = true;
			labelControl_Name.Appearance.Options.UseImageAlign = true;
			labelControl_Name.Appearance.Options.UseTextOptions = true;
			labelControl_Name.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			labelControl_Name.AutoEllipsis = true;
			labelControl_Name.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			labelControl_Name.ImageAlignToText = ImageAlignToText.RightCenter;
			labelControl_Name.IndentBetweenImageAndText = 5;
			labelControl_Name.Location = new Point(5, 5);
			labelControl_Name.Name = "labelControl_Name";
			labelControl_Name.Size = new Size(89, 16);
			labelControl_Name.StyleController = layoutControl;
			labelControl_Name.TabIndex = 6;
			labelControl_Name.Text = "labelControl_Name";
			// 
			// cancelButton
			// 
			cancelButton.AutoWidthInLayoutControl = true;
			cancelButton.ImageOptions.SvgImage = Resources.xiw;
			cancelButton.Location = new Point(305, 15);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new Size(74, 36);
			cancelButton.StyleController = layoutControl;
			cancelButton.TabIndex = 17;
			cancelButton.Text = "Отменить";
			// 
			// serverIcon
			// 
			serverIcon.EditValue = Resources.xji;
			serverIcon.Enabled = false;
			serverIcon.Location = new Point(3, 43);
			serverIcon.Margin = new Padding(0);
			serverIcon.Name = "serverIcon";
			serverIcon.Properties.Appearance.BackColor = Color.Transparent;
			serverIcon.Properties.Appearance.Options.UseBackColor = true;
			serverIcon.Properties.BorderStyle = BorderStyles.NoBorder;
			serverIcon.Properties.ReadOnly = true;
			serverIcon.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
			serverIcon.Properties.ShowMenu = false;
			serverIcon.Properties.ShowZoomSubMenu = DefaultBoolean.False;
			serverIcon.Properties.UseDisabledStatePainter = false;
			serverIcon.Size = new Size(20, 20);
			serverIcon.StyleController = layoutControl;
			serverIcon.TabIndex = 18;
			// 
			// layoutRoot
			// 
			layoutRoot.CustomizationFormText = "Root";
			layoutRoot.GroupBordersVisible = false;
			layoutRoot.Items.AddRange(new BaseLayoutItem[] { controlGroup });
			layoutRoot.Name = "Root";
			layoutRoot.Padding = new LayoutPadding(2, 2, 1, 1);
			layoutRoot.Size = new Size(384, 197);
			layoutRoot.Text = "";
			layoutRoot.TextVisible = false;
			// 
			// controlGroup
			// 
			controlGroup.CustomizationFormText = "controlGroup";
			controlGroup.Items.AddRange(new BaseLayoutItem[] { layoutProgress, infoGroup, layoutErrorMsg });
			controlGroup.Location = new Point(0, 0);
			controlGroup.Name = "controlGroup";
			controlGroup.Padding = new LayoutPadding(0, 0, 0, 0);
			controlGroup.Size = new Size(384, 197);
			controlGroup.Text = "";
			controlGroup.TextVisible = false;
			// 
			// layoutProgress
			// 
			layoutProgress.Control = progressBar;
			layoutProgress.ControlAlignment = ContentAlignment.TopCenter;
			layoutProgress.CustomizationFormText = "layoutProgress";
			layoutProgress.Location = new Point(0, 60);
			layoutProgress.MaxSize = new Size(0, 5);
			layoutProgress.MinSize = new Size(1, 5);
			layoutProgress.Name = "layoutProgress";
			layoutProgress.OptionsTableLayoutItem.RowIndex = 1;
			layoutProgress.Padding = new LayoutPadding(0, 0, 0, 0);
			layoutProgress.Size = new Size(378, 5);
			layoutProgress.SizeConstraintsType = SizeConstraintsType.Custom;
			layoutProgress.Text = "";
			layoutProgress.TextSize = new Size(0, 0);
			layoutProgress.TextVisible = false;
			// 
			// infoGroup
			// 
			infoGroup.CustomizationFormText = "infoGroup";
			infoGroup.GroupBordersVisible = false;
			infoGroup.Items.AddRange(new BaseLayoutItem[] { layoutLastUpdate, layoutLocalUpdate, layoutName, layoutDownload, layoutCancel, layoutLocalIcon, layoutServerIcon, emptySpace, layoutServerWarning });
			infoGroup.Location = new Point(0, 0);
			infoGroup.Name = "infoGroup";
			infoGroup.Padding = new LayoutPadding(0, 0, 0, 0);
			infoGroup.Size = new Size(378, 60);
			infoGroup.Spacing = new LayoutPadding(0, 0, 0, 0);
			infoGroup.Text = "";
			// 
			// layoutLastUpdate
			// 
			layoutLastUpdate.Control = labelControl_LastUpdate;
			layoutLastUpdate.Location = new Point(20, 40);
			layoutLastUpdate.Name = "layoutLastUpdate";
			layoutLastUpdate.Size = new Size(187, 20);
			layoutLastUpdate.TextSize = new Size(0, 0);
			layoutLastUpdate.TextVisible = false;
			// 
			// layoutLocalUpdate
			// 
			layoutLocalUpdate.Control = labelControl_LocalUpdate;
			layoutLocalUpdate.Location = new Point(20, 20);
			layoutLocalUpdate.Name = "layoutLocalUpdate";
			layoutLocalUpdate.Size = new Size(187, 20);
			layoutLocalUpdate.TextSize = new Size(0, 0);
			layoutLocalUpdate.TextVisible = false;
			// 
			// layoutName
			// 
			layoutName.Control = labelControl_Name;
			layoutName.ControlAlignment = ContentAlignment.MiddleLeft;
			layoutName.Location = new Point(0, 0);
			layoutName.Name = "layoutName";
			layoutName.Size = new Size(93, 20);
			layoutName.TextSize = new Size(0, 0);
			layoutName.TextVisible = false;
			layoutName.TrimClientAreaToControl = false;
			// 
			// layoutDownload
			// 
			layoutDownload.Control = downloadButton;
			layoutDownload.ControlAlignment = ContentAlignment.MiddleCenter;
			layoutDownload.FillControlToClientArea = false;
			layoutDownload.Location = new Point(207, 0);
			layoutDownload.Name = "layoutDownload";
			layoutDownload.Size = new Size(93, 60);
			layoutDownload.Text = "";
			layoutDownload.TextSize = new Size(0, 0);
			layoutDownload.TextVisible = false;
			layoutDownload.TrimClientAreaToControl = false;
			// 
			// layoutCancel
			// 
			layoutCancel.Control = cancelButton;
			layoutCancel.ControlAlignment = ContentAlignment.MiddleCenter;
			layoutCancel.CustomizationFormText = "";
			layoutCancel.Location = new Point(300, 0);
			layoutCancel.Name = "layoutCancel";
			layoutCancel.Size = new Size(78, 60);
			layoutCancel.Text = "";
			layoutCancel.TextSize = new Size(0, 0);
			layoutCancel.TextVisible = false;
			layoutCancel.TrimClientAreaToControl = false;
			// 
			// layoutLocalIcon
			// 
			layoutLocalIcon.Control = localIcon;
			layoutLocalIcon.Location = new Point(0, 20);
			layoutLocalIcon.MaxSize = new Size(20, 20);
			layoutLocalIcon.MinSize = new Size(20, 20);
			layoutLocalIcon.Name = "layoutLocalIcon";
			layoutLocalIcon.Padding = new LayoutPadding(0, 0, 0, 0);
			layoutLocalIcon.Size = new Size(20, 20);
			layoutLocalIcon.SizeConstraintsType = SizeConstraintsType.Custom;
			layoutLocalIcon.Text = "";
			layoutLocalIcon.TextSize = new Size(0, 0);
			layoutLocalIcon.TextVisible = false;
			// 
			// layoutServerIcon
			// 
			layoutServerIcon.Control = serverIcon;
			layoutServerIcon.CustomizationFormText = "";
			layoutServerIcon.Location = new Point(0, 40);
			layoutServerIcon.MaxSize = new Size(20, 20);
			layoutServerIcon.MinSize = new Size(20, 20);
			layoutServerIcon.Name = "layoutServerIcon";
			layoutServerIcon.Padding = new LayoutPadding(0, 0, 0, 0);
			layoutServerIcon.Size = new Size(20, 20);
			layoutServerIcon.SizeConstraintsType = SizeConstraintsType.Custom;
			layoutServerIcon.Text = "";
			layoutServerIcon.TextSize = new Size(0, 0);
			layoutServerIcon.TextVisible = false;
			// 
			// emptySpace
			// 
			emptySpace.AllowHotTrack = false;
			emptySpace.Location = new Point(113, 0);
			emptySpace.MinSize = new Size(1, 1);
			emptySpace.Name = "emptySpace";
			emptySpace.Padding = new LayoutPadding(0, 0, 0, 0);
			emptySpace.Size = new Size(94, 20);
			emptySpace.SizeConstraintsType = SizeConstraintsType.Custom;
			emptySpace.Text = "";
			emptySpace.TextSize = new Size(0, 0);
			// 
			// layoutServerWarning
			// 
			layoutServerWarning.Control = warningIcon;
			layoutServerWarning.Location = new Point(93, 0);
			layoutServerWarning.MaxSize = new Size(20, 20);
			layoutServerWarning.MinSize = new Size(20, 20);
			layoutServerWarning.Name = "layoutServerWarning";
			layoutServerWarning.Padding = new LayoutPadding(0, 0, 0, 0);
			layoutServerWarning.Size = new Size(20, 20);
			layoutServerWarning.SizeConstraintsType = SizeConstraintsType.Custom;
			layoutServerWarning.Text = "";
			layoutServerWarning.TextSize = new Size(0, 0);
			layoutServerWarning.TextVisible = false;
			// 
			// layoutErrorMsg
			// 
			layoutErrorMsg.Control = errorEdit;
			layoutErrorMsg.CustomizationFormText = "layoutErrorMsg";
			layoutErrorMsg.Location = new Point(0, 65);
			layoutErrorMsg.Name = "layoutErrorMsg";
			layoutErrorMsg.Size = new Size(378, 126);
			layoutErrorMsg.Text = "";
			layoutErrorMsg.TextSize = new Size(0, 0);
			layoutErrorMsg.TextVisible = false;
			layoutErrorMsg.Visibility = LayoutVisibility.Never;
			// 
			// styleController
			// 
			styleController.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
			styleController.LookAndFeel.UseDefaultLookAndFeel = false;
			// 
			// errorProvider
			// 
			errorProvider.ContainerControl = this;
			// 
			// SchemeControl
			// 
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			AutoSize = true;
			Controls.Add(layoutControl);
			MinimumSize = new Size(100, 75);
			Name = "SchemeControl";
			Size = new Size(384, 197);
			Load += SchemeControl_Load;
			StyleChanged += SchemeNameControl_StyleChanged;
			((ISupportInitialize) layoutControl).EndInit();
			layoutControl.ResumeLayout(false);
			((ISupportInitialize) warningIcon.Properties).EndInit();
			((ISupportInitialize) localIcon.Properties).EndInit();
			((ISupportInitialize) errorEdit.Properties).EndInit();
			((ISupportInitialize) progressBar.Properties).EndInit();
			((ISupportInitialize) serverIcon.Properties).EndInit();
			((ISupportInitialize) layoutRoot).EndInit();
			((ISupportInitialize) controlGroup).EndInit();
			((ISupportInitialize) layoutProgress).EndInit();
			((ISupportInitialize) infoGroup).EndInit();
			((ISupportInitialize) layoutLastUpdate).EndInit();
			((ISupportInitialize) layoutLocalUpdate).EndInit();
			((ISupportInitialize) layoutName).EndInit();
			((ISupportInitialize) layoutDownload).EndInit();
			((ISupportInitialize) layoutCancel).EndInit();
			((ISupportInitialize) layoutLocalIcon).EndInit();
			((ISupportInitialize) layoutServerIcon).EndInit();
			((ISupportInitialize) emptySpace).EndInit();
			((ISupportInitialize) layoutServerWarning).EndInit();
			((ISupportInitialize) layoutErrorMsg).EndInit();
			((ISupportInitialize) styleController).EndInit();
			((ISupportInitialize) errorProvider).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		private System.ComponentModel.IContainer components;
		private LayoutControl layoutControl;
		private LayoutControlGroup layoutRoot;
		private ProgressBarControl progressBar;
		private LayoutControlItem layoutProgress;
		private LayoutControlGroup controlGroup;
		private LabelControl labelControl_LastUpdate;
		private LabelControl labelControl_LocalUpdate;
		private LayoutControlGroup infoGroup;
		private LayoutControlItem layoutLastUpdate;
		private LayoutControlItem layoutLocalUpdate;
		private LayoutControlItem layoutName;
		protected LabelControl labelControl_Name;
		private StyleController styleController;
		private ButtonEdit errorEdit;
		/// <summary>
		/// Shown and hidden by ClearError and ControlGroupOnAfterFinishProgress.
		/// </summary>
		private LayoutControlItem layoutErrorMsg;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
		private SimpleButton downloadButton;
		/// <summary>
		/// Its visibility follows CanDownload in UpdateCommands.
		/// </summary>
		private LayoutControlItem layoutDownload;
		private SimpleButton cancelButton;
		/// <summary>
		/// Its visibility follows IsLoading in UpdateCommands.
		/// </summary>
		private LayoutControlItem layoutCancel;
		private PictureEdit localIcon;
		private LayoutControlItem layoutLocalIcon;
		private PictureEdit serverIcon;
		private LayoutControlItem layoutServerIcon;
		private PictureEdit warningIcon;
		private EmptySpaceItem emptySpace;
		/// <summary>
		/// Shown by UpdateSchemeInfo only when serverModified is later than localModified.
		/// </summary>
		private LayoutControlItem layoutServerWarning;
	}
}
