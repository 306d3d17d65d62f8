/*
 * A settings sheet whose editors are bound to the inherited bs source, plus a grid of saved host,
 * login and pass rows kept in the savedHosts list. On load it fills the period lookup from
 * requestPeriodComboBoxItems and builds savedHosts from the view settings found for the module.
 * Editing a row, pressing the delete button in the pass column, or Clear All each write the whole
 * list back into the same settings object through SaveHostsToSettings. The background check box
 * turns the min period editor on and off.
 */
namespace ZennoDor.Modules.OnlineDeviceProvider
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;

	using GarraTix;

	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;

	using A;

	/// <summary>The online device provider mod ind opt sheet.</summary>
	public class OnlineDeviceProviderModIndOptSheet : ModuleControl
	{
		/// <summary>The parent system.</summary>
		internal IZennoDor parentSystem;

		/// <summary>The saved host lists.</summary>
		private List<HostSetting> savedHosts;

		/// <summary>Required designer variable.</summary>
		private IContainer components = null;

		/// <summary>The receive periods label.</summary>
		private LabelControl labelReceivePeriods;

		/// <summary>The receive units in background check edit.</summary>
		private CheckEdit checkReceiveUnitsInBackground;

		/// <summary>The receive periods look up edit.</summary>
		private LookUpEdit lookUpReceivePeriods;

		/// <summary>The length of list label.</summary>
		private LabelControl labelLengthOfList;

		/// <summary>The number of periods label.</summary>
		private LabelControl labelNumberOfPeriods;

		/// <summary>The max size of project spin edit.</summary>
		private SpinEdit spinMaxSizeOfProject;

		/// <summary>The main settings group control.</summary>
		private GroupControl groupMainSettings;

		/// <summary>The saved host and login and pass list.</summary>
		private GridControl gridSavedHosts;

		/// <summary>The saved host and login and pass list view.</summary>
		private GridView viewSavedHosts;

		/// <summary>The saved host and login and pass list data binding source.</summary>
		private System.Windows.Forms.BindingSource bindingSavedHosts;

		/// <summary>The grid column 1 - SAVED_HOST</summary>
		public GridColumn gcSAVED_HOST;

		/// <summary>The grid column 2 - SAVED_LOGIN</summary>
		public GridColumn gcSAVED_LOGIN;

		/// <summary>The grid column 3 - SAVED_PASS</summary>
		public GridColumn gcSAVED_PASS;

		/// <summary>The password column button edit.</summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEditPass;

		/// <summary>The simple button 1 - SAVED_CLEAR_ALL</summary>
		public SimpleButton btnSAVED_CLEAR_ALL;

		/// <summary>The days to update spin edit.</summary>
		private SpinEdit spinDaysToUpdate;

		/// <summary>The min period spin edit.</summary>
		private SpinEdit spinMinPeriod;

		/// <summary>The min interval spin edit.</summary>
		private SpinEdit spinMinInterval;

		/// <summary>The min interval label.</summary>
		private LabelControl labelMinInterval;

		/// <summary>The GPS loss boundary distance spin edit.</summary>
		private SpinEdit spinGpsLossBoundaryDistance;

		/// <summary>The GPS loss boundary distance label.</summary>
		private LabelControl labelGpsLossBoundaryDistance;

		/// <summary>The request period combo box default items.</summary>
		[Translatable]
		public LookUpEditItem[] requestPeriodComboBoxItems =
			{
				new LookUpEditItem(TimeIntervalSetting.requestRelativePeriodStrings[0], ac.ulg(223604)),
				new LookUpEditItem(TimeIntervalSetting.requestRelativePeriodStrings[1], ac.ulg(223617)),
				new LookUpEditItem(TimeIntervalSetting.requestRelativePeriodStrings[2], ac.ulg(223636)),
				new LookUpEditItem(TimeIntervalSetting.requestRelativePeriodStrings[3], ac.ulg(223657)),
				new LookUpEditItem(TimeIntervalSetting.requestRelativePeriodStrings[4], ac.ulg(223678)),
				new LookUpEditItem(TimeIntervalSetting.requestRelativePeriodStrings[5], ac.ulg(223699)),
				new LookUpEditItem(TimeIntervalSetting.requestRelativePeriodStrings[6], ac.ulg(223716)),
				new LookUpEditItem(TimeIntervalSetting.requestRelativePeriodStrings[7], ac.ulg(223735)),
				new LookUpEditItem(TimeIntervalSetting.requestRelativePeriodStrings[8], ac.ulg(223754)),
				new LookUpEditItem(TimeIntervalSetting.requestRelativePeriodStrings[9], ac.ulg(223773)),
				new LookUpEditItem(TimeIntervalSetting.requestRelativePeriodStrings[10], ac.ulg(223794)),
				new LookUpEditItem(TimeIntervalSetting.requestRelativePeriodStrings[11], ac.ulg(223815)),
				new LookUpEditItem(TimeIntervalSetting.requestRelativePeriodStrings[12], ac.ulg(223836))
			};

		/// <summary>Initializes a new instance of the <see cref="OnlineDeviceProviderModIndOptSheet"/> class.</summary>
		public OnlineDeviceProviderModIndOptSheet()
		{
			// Creates the controls and attaches OnSheetLoad, the row-updated handler, the delete
			// button handler and the clear-all handler, so none of them run before this call.
			InitializeComponent();

			if (isInDesignMode())
			{
				return;
			}
		}

		/// <summary>The on load callback function.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The argument.</param>
		private void OnSheetLoad(object sender, System.EventArgs e)
		{
			// The designer also runs Load, and reading settings through parentSystem is skipped
			// there.
			if (isInDesignMode())
			{
				return;
			}

			lookUpReceivePeriods.Properties.DataSource = requestPeriodComboBoxItems;
			// One drop-down row per item, so all 13 periods show without a scroll bar.
			lookUpReceivePeriods.Properties.DropDownRows = requestPeriodComboBoxItems.Length;
			// The same query as in SaveHostsToSettings, so the rows shown here come from the
			// settings object that the save path later writes to.
			IAutoGRAPHSettings[] settings = tqr.cdsm(parentSystem, SettingsType.ModInd_ViewOptions, ElementType.ModInd, default(System.Guid), InheritType.NoRelation);
			// A null array, an empty array, or a first element of another type all give null, and
			// the grid is then left without rows.
			ModIndViewSettings viewSettings = settings != null && settings.Length >= 1 ? settings[0] as ModIndViewSettings : null;
			if (viewSettings != null)
			{
				// Each map entry becomes one row: the key becomes host, and pass takes the stored
				// hash string rather than a plain password. For example, an entry with key "h1"
				// and login "u" gives a row with host "h1", login "u" and that entry's
				// pasHashString.
				bindingSavedHosts.DataSource = savedHosts = mlb.bnzy(viewSettings).Select(pair => new HostSetting { host = pair.Key, login = pair.Value.login, pass = pair.Value.pasHashString }).ToList();
			}
		}

		/// <summary>The receive units in background changed callback function.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The argument.</param>
		private void OnReceiveInBackgroundChanged(object sender, System.EventArgs e)
		{
			// Runs on CheckedChanged, including when binding sets the value, so the min period
			// editor is editable only while background receiving is checked.
			spinMinPeriod.Enabled = checkReceiveUnitsInBackground.Checked;
		}

		/// <summary>Sets the saved host list to settings.</summary>
		private void SaveHostsToSettings()
		{
			// The settings object is fetched again on each save instead of being kept from load.
			IAutoGRAPHSettings[] settings = tqr.cdsm(parentSystem, SettingsType.ModInd_ViewOptions, ElementType.ModInd, default(System.Guid), InheritType.NoRelation);
			ModIndViewSettings viewSettings = settings != null && settings.Length >= 1 ? settings[0] as ModIndViewSettings : null;
			if (viewSettings != null)
			{
				// The whole list replaces the stored map on each call. Host is the key, so two
				// rows with the same host, or a row with a null host, make ToDictionary throw and
				// nothing is written.
				mvd.bovj(viewSettings, new Dictionary<string, ModIndSettingUserPass>(savedHosts.ToDictionary(hostSetting => hostSetting.host, hostSetting =>
				{
					ModIndSettingUserPass userPass = new ModIndSettingUserPass { login = hostSetting.login };
					mkb.bnxw(userPass, true);
					// pass is assigned after the preceding call, so the value held in the grid row
					// is what ends up in pasHashString.
					userPass.pasHashString = hostSetting.pass;
					return userPass;
				})));
			}
		}

		/// <summary>The on saved host changed callback function.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The argument.</param>
		private void OnSavedHostRowUpdated(object sender, RowObjectEventArgs e)
		{
			// Fires once an edited row is committed in the grid view, so every row edit is written
			// to settings at once.
			SaveHostsToSettings();
		}

		/// <summary>The on saved host button clicked callback function.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The argument.</param>
		private void OnSavedHostButtonClick(
			object sender,
			DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// Uses the focused row, because the delete button sits inside the pass cell of that
			// row.
			HostSetting focusedHost = viewSavedHosts.GetFocusedRow() as HostSetting;
			// There is no focused row object, for example in an empty grid, so there is nothing to
			// remove.
			if (focusedHost == null)
			{
				return;
			}

			savedHosts.Remove(focusedHost);
			// List<T> raises no change events, so the source is cleared and set again to make the
			// grid drop the removed row.
			bindingSavedHosts.DataSource = null;
			bindingSavedHosts.DataSource = savedHosts;
			// Saves the shortened list, so the removed host is gone from settings too.
			SaveHostsToSettings();
		}

		/// <summary>On reset button clicked.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnClearAllClick(object sender, System.EventArgs e)
		{
			// Detached first so the grid lets go of the old list before the new one is bound.
			bindingSavedHosts.DataSource = null;
			// A new empty list replaces the old one, and the next save writes an empty map.
			bindingSavedHosts.DataSource = savedHosts = new List<HostSetting>();
			SaveHostsToSettings();
		}

		/// <summary>Clean up any resources being used.</summary>
		/// <param name="disposing">TRUE if managed resources should be disposed; otherwise, FALSE.</param>
		protected override void Dispose(bool disposing)
		{
			// The components container owns bindingSavedHosts, so disposing it frees that source
			// as well.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>The component designer generated code.</summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.spinMaxSizeOfProject = new SpinEdit();
			this.labelNumberOfPeriods = new LabelControl();
			this.labelLengthOfList = new LabelControl();
			this.checkReceiveUnitsInBackground = new CheckEdit();
			this.lookUpReceivePeriods = new LookUpEdit();
			this.labelReceivePeriods = new LabelControl();
			this.groupMainSettings = new GroupControl();
			this.spinGpsLossBoundaryDistance = new SpinEdit();
			this.labelGpsLossBoundaryDistance = new LabelControl();
			this.spinMinInterval = new SpinEdit();
			this.labelMinInterval = new LabelControl();
			this.spinMinPeriod = new SpinEdit();
			this.spinDaysToUpdate = new SpinEdit();
			this.gridSavedHosts = new GridControl();
			this.bindingSavedHosts = new System.Windows.Forms.BindingSource(this.components);
			this.viewSavedHosts = new GridView();
			this.gcSAVED_HOST = new GridColumn();
			this.gcSAVED_LOGIN = new GridColumn();
			this.gcSAVED_PASS = new GridColumn();
			this.buttonEditPass = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.btnSAVED_CLEAR_ALL = new SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinMaxSizeOfProject.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkReceiveUnitsInBackground.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpReceivePeriods.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupMainSettings)).BeginInit();
			this.groupMainSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinGpsLossBoundaryDistance.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinMinInterval.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinMinPeriod.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinDaysToUpdate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSavedHosts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSavedHosts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.viewSavedHosts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditPass)).BeginInit();
			this.SuspendLayout();
			//
			// MODIND_RECEIVE_MAX_SIZE_OF_PROJECT_IN_KB
			//
			this.spinMaxSizeOfProject.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.spinMaxSizeOfProject.DataBindings.Add(new System.Windows.Forms.Binding(ac.ulg(145450), this.bs, ac.ulg(222327), true));
			this.spinMaxSizeOfProject.EditValue = new decimal(new int[]{
			2230,
			0,
			0,
			0});
			this.spinMaxSizeOfProject.Location = new System.Drawing.Point(224, 97);
			this.spinMaxSizeOfProject.Margin = new System.Windows.Forms.Padding(0);
			this.spinMaxSizeOfProject.Name = ac.ulg(222350);
			this.spinMaxSizeOfProject.Properties.Mask.EditMask = ac.ulg(162950);
			this.spinMaxSizeOfProject.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinMaxSizeOfProject.Properties.MaxValue = new decimal(new int[]{
			65535,
			0,
			0,
			0});
			this.spinMaxSizeOfProject.Properties.MinValue = new decimal(new int[]{
			1,
			0,
			0,
			0});
			this.spinMaxSizeOfProject.Size = new System.Drawing.Size(46, 20);
			this.spinMaxSizeOfProject.TabIndex = 4;
			//
			// MODIND_RECEIVE_NUMBER_OF_PERIODS_LABEL
			//
			this.labelNumberOfPeriods.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelNumberOfPeriods.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelNumberOfPeriods.Location = new System.Drawing.Point(6, 97);
			this.labelNumberOfPeriods.Margin = new System.Windows.Forms.Padding(0);
			this.labelNumberOfPeriods.Name = ac.ulg(222389);
			this.labelNumberOfPeriods.Size = new System.Drawing.Size(215, 20);
			this.labelNumberOfPeriods.TabIndex = 7;
			this.labelNumberOfPeriods.Text = ac.ulg(222422);
			//
			// MODIND_RECEIVE_LENGTH_OF_LIST_LABEL
			//
			this.labelLengthOfList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelLengthOfList.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelLengthOfList.Location = new System.Drawing.Point(6, 73);
			this.labelLengthOfList.Margin = new System.Windows.Forms.Padding(0);
			this.labelLengthOfList.Name = ac.ulg(222495);
			this.labelLengthOfList.Size = new System.Drawing.Size(215, 20);
			this.labelLengthOfList.TabIndex = 5;
			this.labelLengthOfList.Text = ac.ulg(222548);
			//
			// MODIND_RECEIVE_UNITS_IN_BACKGROUND
			//
			this.checkReceiveUnitsInBackground.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.checkReceiveUnitsInBackground.DataBindings.Add(new System.Windows.Forms.Binding(ac.ulg(145450), this.bs, ac.ulg(222597), true));
			this.checkReceiveUnitsInBackground.Location = new System.Drawing.Point(4, 49);
			this.checkReceiveUnitsInBackground.Margin = new System.Windows.Forms.Padding(0);
			this.checkReceiveUnitsInBackground.Name = ac.ulg(222638);
			this.checkReceiveUnitsInBackground.Properties.Caption = ac.ulg(222695);
			this.checkReceiveUnitsInBackground.Size = new System.Drawing.Size(218, 19);
			this.checkReceiveUnitsInBackground.TabIndex = 1;
			this.checkReceiveUnitsInBackground.CheckedChanged += this.OnReceiveInBackgroundChanged;
			//
			// MODIND_RECEIVE_PERIODS_COMBOBOX
			//
			this.lookUpReceivePeriods.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lookUpReceivePeriods.DataBindings.Add(new System.Windows.Forms.Binding(ac.ulg(145450), this.bs, ac.ulg(222776), true));
			this.lookUpReceivePeriods.Location = new System.Drawing.Point(159, 25);
			this.lookUpReceivePeriods.Margin = new System.Windows.Forms.Padding(0);
			this.lookUpReceivePeriods.Name = ac.ulg(222803);
			this.lookUpReceivePeriods.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			this.lookUpReceivePeriods.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ac.ulg(53977), ac.ulg(11322)) });
			this.lookUpReceivePeriods.Properties.DisplayMember = ac.ulg(53977);
			this.lookUpReceivePeriods.Properties.NullText = "Name";
			rey.bynm(this.lookUpReceivePeriods.Properties, new System.Drawing.Size(20, 0));
			this.lookUpReceivePeriods.Properties.ShowFooter = false;
			this.lookUpReceivePeriods.Properties.ShowHeader = false;
			this.lookUpReceivePeriods.Properties.ValueMember = ac.ulg(39379);
			this.lookUpReceivePeriods.Size = new System.Drawing.Size(111, 20);
			this.lookUpReceivePeriods.TabIndex = 0;
			//
			// MODIND_RECEIVE_PERIODS_LABEL
			//
			this.labelReceivePeriods.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelReceivePeriods.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelReceivePeriods.Location = new System.Drawing.Point(6, 25);
			this.labelReceivePeriods.Margin = new System.Windows.Forms.Padding(0);
			this.labelReceivePeriods.Name = ac.ulg(222846);
			this.labelReceivePeriods.Size = new System.Drawing.Size(153, 20);
			this.labelReceivePeriods.TabIndex = 1;
			this.labelReceivePeriods.Text = ac.ulg(222883);
			//
			// MODIND_MAIN_SETTINGS_GROUPCONTROL
			//
			this.groupMainSettings.Controls.Add(this.spinGpsLossBoundaryDistance);
			this.groupMainSettings.Controls.Add(this.labelGpsLossBoundaryDistance);
			this.groupMainSettings.Controls.Add(this.spinMinInterval);
			this.groupMainSettings.Controls.Add(this.labelMinInterval);
			this.groupMainSettings.Controls.Add(this.spinMinPeriod);
			this.groupMainSettings.Controls.Add(this.spinDaysToUpdate);
			this.groupMainSettings.Controls.Add(this.spinMaxSizeOfProject);
			this.groupMainSettings.Controls.Add(this.labelReceivePeriods);
			this.groupMainSettings.Controls.Add(this.labelNumberOfPeriods);
			this.groupMainSettings.Controls.Add(this.lookUpReceivePeriods);
			this.groupMainSettings.Controls.Add(this.checkReceiveUnitsInBackground);
			this.groupMainSettings.Controls.Add(this.labelLengthOfList);
			this.groupMainSettings.Location = new System.Drawing.Point(2, 2);
			this.groupMainSettings.Name = ac.ulg(154318);
			this.groupMainSettings.Size = new System.Drawing.Size(275, 171);
			this.groupMainSettings.TabIndex = 0;
			this.groupMainSettings.Text = ac.ulg(75728);
			//
			// MODIND_RECEIVE_GPS_LOSS_DEFINED_BOUNDARY_DISTANCE
			//
			this.spinGpsLossBoundaryDistance.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.spinGpsLossBoundaryDistance.DataBindings.Add(new System.Windows.Forms.Binding(ac.ulg(145450), this.bs, ac.ulg(222914), true));
			this.spinGpsLossBoundaryDistance.EditValue = new decimal(new int[]{
			10,
			0,
			0,
			0});
			this.spinGpsLossBoundaryDistance.Location = new System.Drawing.Point(224, 145);
			this.spinGpsLossBoundaryDistance.Name = ac.ulg(222933);
			this.spinGpsLossBoundaryDistance.Properties.IsFloatValue = false;
			this.spinGpsLossBoundaryDistance.Properties.Mask.EditMask = ac.ulg(65399);
			this.spinGpsLossBoundaryDistance.Properties.MaxValue = new decimal(new int[]{
			1000,
			0,
			0,
			0});
			this.spinGpsLossBoundaryDistance.Properties.MinValue = new decimal(new int[]{
			10,
			0,
			0,
			0});
			this.spinGpsLossBoundaryDistance.Size = new System.Drawing.Size(46, 20);
			this.spinGpsLossBoundaryDistance.TabIndex = 10;
			//
			// MODIND_RECEIVE_GPS_LOSS_DEFINED_BOUNDARY_DISTANCE_LABEL
			//
			this.labelGpsLossBoundaryDistance.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelGpsLossBoundaryDistance.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelGpsLossBoundaryDistance.Location = new System.Drawing.Point(6, 145);
			this.labelGpsLossBoundaryDistance.Margin = new System.Windows.Forms.Padding(0);
			this.labelGpsLossBoundaryDistance.Name = ac.ulg(123710);
			this.labelGpsLossBoundaryDistance.Size = new System.Drawing.Size(215, 20);
			this.labelGpsLossBoundaryDistance.TabIndex = 11;
			this.labelGpsLossBoundaryDistance.Text = ac.ulg(222952);
			//
			// MODIND_RECEIVE_MIN_INTERVAL
			//
			this.spinMinInterval.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.spinMinInterval.DataBindings.Add(new System.Windows.Forms.Binding(ac.ulg(145450), this.bs, ac.ulg(222973), true));
			this.spinMinInterval.EditValue = new decimal(new int[]{
			1,
			0,
			0,
			0});
			this.spinMinInterval.Location = new System.Drawing.Point(224, 121);
			this.spinMinInterval.Name = ac.ulg(223004);
			this.spinMinInterval.Properties.IsFloatValue = false;
			this.spinMinInterval.Properties.Mask.EditMask = ac.ulg(65399);
			this.spinMinInterval.Properties.MaxValue = new decimal(new int[]{
			16,
			0,
			0,
			0});
			this.spinMinInterval.Properties.MinValue = new decimal(new int[]{
			1,
			0,
			0,
			0});
			this.spinMinInterval.Size = new System.Drawing.Size(46, 20);
			this.spinMinInterval.TabIndex = 8;
			//
			// MODIND_RECEIVE_MIN_INTERVAL_LABEL
			//
			this.labelMinInterval.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelMinInterval.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelMinInterval.Location = new System.Drawing.Point(6, 121);
			this.labelMinInterval.Margin = new System.Windows.Forms.Padding(0);
			this.labelMinInterval.Name = ac.ulg(121672);
			this.labelMinInterval.Size = new System.Drawing.Size(215, 20);
			this.labelMinInterval.TabIndex = 9;
			this.labelMinInterval.Text = ac.ulg(223039);
			//
			// MODIND_RECEIVE_MIN_PERIOD
			//
			this.spinMinPeriod.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.spinMinPeriod.DataBindings.Add(new System.Windows.Forms.Binding(ac.ulg(145450), this.bs, ac.ulg(223104), true));
			this.spinMinPeriod.EditValue = new decimal(new int[]{
			1,
			0,
			0,
			0});
			this.spinMinPeriod.Location = new System.Drawing.Point(224, 49);
			this.spinMinPeriod.Name = ac.ulg(223153);
			this.spinMinPeriod.Properties.IsFloatValue = false;
			this.spinMinPeriod.Properties.Mask.EditMask = ac.ulg(65399);
			this.spinMinPeriod.Properties.MaxValue = new decimal(new int[]{
			100,
			0,
			0,
			0});
			this.spinMinPeriod.Properties.MinValue = new decimal(new int[]{
			1,
			0,
			0,
			0});
			this.spinMinPeriod.Size = new System.Drawing.Size(46, 20);
			this.spinMinPeriod.TabIndex = 2;
			//
			// MODIND_RECEIVE_DAYS_TO_UPDATE
			//
			this.spinDaysToUpdate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.spinDaysToUpdate.DataBindings.Add(new System.Windows.Forms.Binding(ac.ulg(145450), this.bs, ac.ulg(223210), true));
			this.spinDaysToUpdate.EditValue = new decimal(new int[]{
			1,
			0,
			0,
			0});
			this.spinDaysToUpdate.Location = new System.Drawing.Point(224, 73);
			this.spinDaysToUpdate.Name = ac.ulg(223241);
			this.spinDaysToUpdate.Properties.IsFloatValue = false;
			this.spinDaysToUpdate.Properties.Mask.EditMask = ac.ulg(65399);
			this.spinDaysToUpdate.Properties.MaxValue = new decimal(new int[]{
			100,
			0,
			0,
			0});
			this.spinDaysToUpdate.Properties.MinValue = new decimal(new int[]{
			1,
			0,
			0,
			0});
			this.spinDaysToUpdate.Size = new System.Drawing.Size(46, 20);
			this.spinDaysToUpdate.TabIndex = 3;
			//
			// SAVED_HOST_LOGIN_TWIG
			//
			this.gridSavedHosts.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.gridSavedHosts.DataSource = this.bindingSavedHosts;
			this.gridSavedHosts.Location = new System.Drawing.Point(280, 2);
			this.gridSavedHosts.MainView = this.viewSavedHosts;
			this.gridSavedHosts.Name = ac.ulg(223300);
			this.gridSavedHosts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.buttonEditPass });
			this.gridSavedHosts.Size = new System.Drawing.Size(355, 424);
			this.gridSavedHosts.TabIndex = 1;
			//
			// SAVED_HOST_LOGIN_TWIG_VIEW
			//
			this.viewSavedHosts.Columns.AddRange(new GridColumn[] { this.gcSAVED_HOST, this.gcSAVED_LOGIN, this.gcSAVED_PASS });
			this.viewSavedHosts.GridControl = this.gridSavedHosts;
			this.viewSavedHosts.Name = ac.ulg(223319);
			ndb.bplr(dao.aueg(this.viewSavedHosts), false);
			ivk.bgje(dao.aueg(this.viewSavedHosts), false);
			fzi.bajk(dao.aueg(this.viewSavedHosts), false);
			iuw.bgia(dao.aueg(this.viewSavedHosts), true);
			this.gridSavedHosts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.viewSavedHosts });
			inj.bfsk(this.viewSavedHosts, ac.ulg(223334));
			this.viewSavedHosts.RowUpdated += this.OnSavedHostRowUpdated;
			//
			// gcSAVED_HOST
			//
			this.gcSAVED_HOST.Caption = ac.ulg(67855);
			evh.axxy(gms.bbma(this.gcSAVED_HOST), false);
			fkh.azdw(gms.bbma(this.gcSAVED_HOST), false);
			fsc.azua(gms.bbma(this.gcSAVED_HOST), true);
			this.gcSAVED_HOST.FieldName = ac.ulg(67855);
			this.gcSAVED_HOST.Visible = true;
			this.gcSAVED_HOST.VisibleIndex = 0;
			this.gcSAVED_HOST.Name = ac.ulg(223365);
			//
			// gcSAVED_LOGIN
			//
			this.gcSAVED_LOGIN.Caption = ac.ulg(16377);
			this.gcSAVED_LOGIN.FieldName = ac.ulg(16377);
			this.gcSAVED_LOGIN.Visible = true;
			this.gcSAVED_LOGIN.VisibleIndex = 1;
			this.gcSAVED_LOGIN.Name = ac.ulg(223390);
			//
			// gcSAVED_PASS
			//
			this.gcSAVED_PASS.Caption = ac.ulg(18296);
			this.gcSAVED_PASS.ColumnEdit = this.buttonEditPass;
			this.gcSAVED_PASS.FieldName = ac.ulg(18296);
			this.gcSAVED_PASS.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.gcSAVED_PASS.Visible = true;
			this.gcSAVED_PASS.VisibleIndex = 2;
			this.gcSAVED_PASS.Name = ac.ulg(223417);
			//
			// BUTTONEDIT
			//
			this.buttonEditPass.AutoHeight = false;
			this.buttonEditPass.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete) });
			this.buttonEditPass.Name = ac.ulg(223442);
			this.buttonEditPass.PasswordChar = '*';
			this.buttonEditPass.ButtonClick += this.OnSavedHostButtonClick;
			//
			// SAVED_CLEAR_ALL
			//
			this.btnSAVED_CLEAR_ALL.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnSAVED_CLEAR_ALL.Location = new System.Drawing.Point(536, 4);
			this.btnSAVED_CLEAR_ALL.Name = ac.ulg(223479);
			this.btnSAVED_CLEAR_ALL.Size = new System.Drawing.Size(97, 20);
			this.btnSAVED_CLEAR_ALL.TabIndex = 2;
			this.btnSAVED_CLEAR_ALL.Text = ac.ulg(223516);
			this.btnSAVED_CLEAR_ALL.Click += this.OnClearAllClick;
			//
			// OnlineDeviceProviderModIndOptSheet
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.btnSAVED_CLEAR_ALL);
			this.Controls.Add(this.gridSavedHosts);
			this.Controls.Add(this.groupMainSettings);
			this.Name = ac.ulg(223535);
			this.Size = new System.Drawing.Size(638, 429);
			this.Text = ac.ulg(13809);
			this.Load += this.OnSheetLoad;
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinMaxSizeOfProject.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkReceiveUnitsInBackground.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpReceivePeriods.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupMainSettings)).EndInit();
			this.groupMainSettings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinGpsLossBoundaryDistance.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinMinInterval.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinMinPeriod.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinDaysToUpdate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSavedHosts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSavedHosts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.viewSavedHosts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditPass)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
