/*
 * Options sheet for the online device provider. It has two halves. The left group holds connection
 * editors that Windows Forms data binding ties to named properties. The right grid lists saved
 * host logins. On Load, the saved logins are read from the module's view settings into the
 * hostSettings list. After every row edit, single deletion or clear-all, the whole list is written
 * back into those settings by SaveHostSettings.
 */
namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using GarraTix;
  using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
  using ZennoDor.Modules.OnlineDeviceProvider;
  using DevExpress.Data;
  using DevExpress.XtraEditors;
  using DevExpress.XtraGrid.Columns;
  using DevExpress.XtraGrid.Views.Base;
  using DevExpress.XtraGrid.Views.Grid;

  public class OnlineDeviceProviderModIndOptSheet : ModuleControl
  {
    /// <summary>
    /// Must be assigned before the sheet loads, because Load and SaveHostSettings both ask it for
    /// the module view settings.
    /// </summary>
    internal IZennoDor Shell;
    /// <summary>
    /// Working copy of the grid rows, shared by every handler; SaveHostSettings rebuilds the stored
    /// dictionary entirely from this list.
    /// </summary>
    private List<HostSetting> hostSettings;

    public OnlineDeviceProviderModIndOptSheet()
    {
      this.InitializeComponent();
    }

    private void OnlineDeviceProviderModIndOptSheet_Load(object sender, EventArgs e)
    {
      // The designer surface has no Shell, so settings lookup is skipped there.
      if (this.DesignMode)
        return;
      this.lookUpRequestPeriod.Properties.DataSource = this.requestPeriodComboBoxItems;
      // Showing as many rows as there are items (13) lets the whole list open without scrolling.
      this.lookUpRequestPeriod.Properties.DropDownRows = this.requestPeriodComboBoxItems.Length;
      IAutoGRAPHSettings[] autoGraphSettingsArray = this.Shell.GetMySettings(SettingsType.ViewSettings, ElementType.Module, new Guid(), InheritType.ConfigOnly);
      // Only the first returned settings object is used; if none exists or it is another type, the
      // grid stays unbound and empty.
      ModIndViewSettings modIndViewSettings = autoGraphSettingsArray == null || autoGraphSettingsArray.Length < 1 ? null : autoGraphSettingsArray[0] as ModIndViewSettings;
      if (modIndViewSettings == null)
        return;
      // Each saved entry becomes one row: its key is the host, its value supplies login and
      // password.
      this.bindingSourceUsers.DataSource = (this.hostSettings = modIndViewSettings.Saved.Select<KeyValuePair<string, ModIndSettingUserPass>, HostSetting>(pair => new HostSetting()
      {
        Host = pair.Key,
        Login = pair.Value.User,
        Password = pair.Value.Pass
      }).ToList<HostSetting>());
    }

    /// <summary>
    /// The numeric editor beside the checkbox can be changed only while the checkbox is checked.
    /// </summary>
    private void checkAutomatic_CheckedChanged(object sender, EventArgs e) => this.spinAutomatic.Enabled = this.checkAutomatic.Checked;

    private void SaveHostSettings()
    {
      IAutoGRAPHSettings[] autoGraphSettingsArray = this.Shell.GetMySettings(SettingsType.ViewSettings, ElementType.Module, new Guid(), InheritType.ConfigOnly);
      ModIndViewSettings modIndViewSettings = autoGraphSettingsArray == null || autoGraphSettingsArray.Length < 1 ? null : autoGraphSettingsArray[0] as ModIndViewSettings;
      if (modIndViewSettings == null)
        return;
      // Replaces the stored dictionary wholesale and marks every entry as having a saved password.
      // Hosts must be unique, since ToDictionary throws on a repeated key, e.g. two rows both with
      // host "a".
      modIndViewSettings.Saved = new SortedDictionary<string, ModIndSettingUserPass>(this.hostSettings.ToDictionary<HostSetting, string, ModIndSettingUserPass>(e => e.Host, e => new ModIndSettingUserPass()
      {
        Pass = e.Password,
        SavedPass = true,
        User = e.Login
      }));
    }

    /// <summary>
    /// Fires once an edited row is committed, so login and password edits are stored at once; the
    /// Host column is read-only.
    /// </summary>
    private void gridViewUsers_RowUpdated(object sender, RowObjectEventArgs e) => this.SaveHostSettings();

    /// <summary>
    /// Clicking the Delete button shown in the password cell removes the focused row.
    /// </summary>
    private void repositoryItemPassword_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      HostSetting curHost = this.gridViewUsers.GetFocusedRow() as HostSetting;
      if (curHost == null)
        return;
      this.hostSettings.Remove(curHost);
      // A List<T> raises no change events, so the binding source is detached and reattached to
      // make the grid re-read the list.
      this.bindingSourceUsers.DataSource = null;
      this.bindingSourceUsers.DataSource = this.hostSettings;
      this.SaveHostSettings();
    }

    private void btnSAVED_CLEAR_ALL_Click(object sender, EventArgs e)
    {
      // Detach, replace with an empty list, reattach and save, leaving the stored dictionary
      // empty.
      this.bindingSourceUsers.DataSource = null;
      this.hostSettings = new List<HostSetting>();
      this.bindingSourceUsers.DataSource = this.hostSettings;
      this.SaveHostSettings();
    }

    /// <summary>
    /// Editor ranges set here: attempts 1–16, reconnect timeout and the automatic value 1–100,
    /// regular poll delay 10–1000, poll delay 1–65535. Bindings refer to properties by string name,
    /// so a property rename must be matched here.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.spinPollDelay = new SpinEdit();
      this.labelPollDelay = new LabelControl();
      this.labelReconnectTimeout = new LabelControl();
      this.checkAutomatic = new CheckEdit();
      this.lookUpRequestPeriod = new LookUpEdit();
      this.labelActivityPeriod = new LabelControl();
      this.groupConnection = new GroupControl();
      this.spinRegularPollDelay = new SpinEdit();
      this.labelRegularPollDelay = new LabelControl();
      this.spinAttempts = new SpinEdit();
      this.labelAttempts = new LabelControl();
      this.spinAutomatic = new SpinEdit();
      this.spinReconnectTimeout = new SpinEdit();
      this.gridUsers = new DevExpress.XtraGrid.GridControl();
      this.bindingSourceUsers = new BindingSource(this.components);
      this.gridViewUsers = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gcSAVED_HOST = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gcSAVED_LOGIN = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gcSAVED_PASS = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemPassword = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
      this.btnSAVED_CLEAR_ALL = new SimpleButton();
      ((ISupportInitialize) this.bs).BeginInit();
      ((ISupportInitialize) this.spinPollDelay.Properties).BeginInit();
      ((ISupportInitialize) this.checkAutomatic.Properties).BeginInit();
      ((ISupportInitialize) this.lookUpRequestPeriod.Properties).BeginInit();
      ((ISupportInitialize) this.groupConnection).BeginInit();
      this.groupConnection.SuspendLayout();
      ((ISupportInitialize) this.spinRegularPollDelay.Properties).BeginInit();
      ((ISupportInitialize) this.spinAttempts.Properties).BeginInit();
      ((ISupportInitialize) this.spinAutomatic.Properties).BeginInit();
      ((ISupportInitialize) this.spinReconnectTimeout.Properties).BeginInit();
      ((ISupportInitialize) this.gridUsers).BeginInit();
      ((ISupportInitialize) this.bindingSourceUsers).BeginInit();
      ((ISupportInitialize) this.gridViewUsers).BeginInit();
      ((ISupportInitialize) this.repositoryItemPassword).BeginInit();
      this.SuspendLayout();
      this.spinPollDelay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.spinPollDelay.DataBindings.Add(new Binding("EditValue", this.bs, "HighPollingTime", true));
      this.spinPollDelay.EditValue = new Decimal(new int[4]
      {
        2230,
        0,
        0,
        0
      });
      this.spinPollDelay.Location = new Point(224, 97);
      this.spinPollDelay.Margin = new Padding(0);
      this.spinPollDelay.Name = "spinHorPol";
      this.spinPollDelay.Properties.Mask.EditMask = "D";
      this.spinPollDelay.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.spinPollDelay.Properties.MaxValue = new Decimal(new int[4]
      {
        65535,
        0,
        0,
        0
      });
      this.spinPollDelay.Properties.MinValue = new Decimal(new int[4]
      {
        1,
        0,
        0,
        0
      });
      this.spinPollDelay.Size = new Size(46, 20);
      this.spinPollDelay.TabIndex = 4;
      this.labelPollDelay.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.labelPollDelay.AutoSizeMode = LabelAutoSizeMode.None;
      this.labelPollDelay.Location = new Point(6, 97);
      this.labelPollDelay.Margin = new Padding(0);
      this.labelPollDelay.Name = "labelControl4";
      this.labelPollDelay.Size = new Size(215, 20);
      this.labelPollDelay.TabIndex = 7;
      this.labelPollDelay.Text = "Задержка при опросе устройства, мс";
      this.labelReconnectTimeout.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.labelReconnectTimeout.AutoSizeMode = LabelAutoSizeMode.None;
      this.labelReconnectTimeout.Location = new Point(6, 73);
      this.labelReconnectTimeout.Margin = new Padding(0);
      this.labelReconnectTimeout.Name = "label10";
      this.labelReconnectTimeout.Size = new Size(215, 20);
      this.labelReconnectTimeout.TabIndex = 5;
      this.labelReconnectTimeout.Text = "Таймаут переподключения, мс";
      this.checkAutomatic.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.checkAutomatic.DataBindings.Add(new Binding("EditValue", this.bs, "SignatureAutomatic", true));
      this.checkAutomatic.Location = new Point(4, 49);
      this.checkAutomatic.Margin = new Padding(0);
      this.checkAutomatic.Name = "checkBox1";
      this.checkAutomatic.Properties.Caption = "Автоматическое";
      this.checkAutomatic.Size = new Size(218, 20);
      this.checkAutomatic.TabIndex = 1;
      this.checkAutomatic.CheckedChanged += new System.EventHandler(this.checkAutomatic_CheckedChanged);
      this.lookUpRequestPeriod.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.lookUpRequestPeriod.DataBindings.Add(new Binding("EditValue", this.bs, ResourceStrings.DecryptString("", 61125), true));
      this.lookUpRequestPeriod.Location = new Point(159, 25);
      this.lookUpRequestPeriod.Margin = new Padding(0);
      this.lookUpRequestPeriod.Name = ResourceStrings.DecryptString("", 62313);
      this.lookUpRequestPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
      {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
      });
      this.lookUpRequestPeriod.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[1]
      {
        new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", ResourceStrings.DecryptString("", 58140))
      });
      this.lookUpRequestPeriod.Properties.DisplayMember = "Name";
      this.lookUpRequestPeriod.Properties.NullText = "";
      this.lookUpRequestPeriod.Properties.PopupFormMinSize = new Size(20, 0);
      this.lookUpRequestPeriod.Properties.ShowFooter = false;
      this.lookUpRequestPeriod.Properties.ShowHeader = false;
      this.lookUpRequestPeriod.Properties.ValueMember = "Code";
      this.lookUpRequestPeriod.Size = new Size(111, 20);
      this.lookUpRequestPeriod.TabIndex = 0;
      this.labelActivityPeriod.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.labelActivityPeriod.AutoSizeMode = LabelAutoSizeMode.None;
      this.labelActivityPeriod.Location = new Point(6, 25);
      this.labelActivityPeriod.Margin = new Padding(0);
      this.labelActivityPeriod.Name = "labelControl2";
      this.labelActivityPeriod.Size = new Size(153, 20);
      this.labelActivityPeriod.TabIndex = 1;
      this.labelActivityPeriod.Text = "Период активности";
      this.groupConnection.Controls.Add(this.spinRegularPollDelay);
      this.groupConnection.Controls.Add(this.labelRegularPollDelay);
      this.groupConnection.Controls.Add(this.spinAttempts);
      this.groupConnection.Controls.Add(this.labelAttempts);
      this.groupConnection.Controls.Add(this.spinAutomatic);
      this.groupConnection.Controls.Add(this.spinReconnectTimeout);
      this.groupConnection.Controls.Add(this.spinPollDelay);
      this.groupConnection.Controls.Add(this.labelActivityPeriod);
      this.groupConnection.Controls.Add(this.labelPollDelay);
      this.groupConnection.Controls.Add(this.lookUpRequestPeriod);
      this.groupConnection.Controls.Add(this.checkAutomatic);
      this.groupConnection.Controls.Add(this.labelReconnectTimeout);
      this.groupConnection.Location = new Point(2, 2);
      this.groupConnection.Name = "groupRVOpt";
      this.groupConnection.Size = new Size(275, 171);
      this.groupConnection.TabIndex = 0;
      this.groupConnection.Text = "Настройки соединения с RV";
      this.spinRegularPollDelay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.spinRegularPollDelay.DataBindings.Add(new Binding("EditValue", this.bs, "RegularPollingTime", true));
      this.spinRegularPollDelay.EditValue = new Decimal(new int[4]
      {
        10,
        0,
        0,
        0
      });
      this.spinRegularPollDelay.Location = new Point(224, 145);
      this.spinRegularPollDelay.Name = "spinPolDelay";
      this.spinRegularPollDelay.Properties.IsFloatValue = false;
      this.spinRegularPollDelay.Properties.Mask.EditMask = "N00";
      this.spinRegularPollDelay.Properties.MaxValue = new Decimal(new int[4]
      {
        1000,
        0,
        0,
        0
      });
      this.spinRegularPollDelay.Properties.MinValue = new Decimal(new int[4]
      {
        10,
        0,
        0,
        0
      });
      this.spinRegularPollDelay.Size = new Size(46, 20);
      this.spinRegularPollDelay.TabIndex = 10;
      this.labelRegularPollDelay.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.labelRegularPollDelay.AutoSizeMode = LabelAutoSizeMode.None;
      this.labelRegularPollDelay.Location = new Point(6, 145);
      this.labelRegularPollDelay.Margin = new Padding(0);
      this.labelRegularPollDelay.Name = "labelControl6";
      this.labelRegularPollDelay.Size = new Size(215, 20);
      this.labelRegularPollDelay.TabIndex = 11;
      this.labelRegularPollDelay.Text = "Задержка между опросами, мс";
      this.spinAttempts.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.spinAttempts.DataBindings.Add(new Binding("EditValue", this.bs, "InitializationAttempts", true));
      this.spinAttempts.EditValue = new Decimal(new int[4]
      {
        1,
        0,
        0,
        0
      });
      this.spinAttempts.Location = new Point(224, 121);
      this.spinAttempts.Name = "spinAttPol";
      this.spinAttempts.Properties.IsFloatValue = false;
      this.spinAttempts.Properties.Mask.EditMask = "N00";
      this.spinAttempts.Properties.MaxValue = new Decimal(new int[4]
      {
        16,
        0,
        0,
        0
      });
      this.spinAttempts.Properties.MinValue = new Decimal(new int[4]
      {
        1,
        0,
        0,
        0
      });
      this.spinAttempts.Size = new Size(46, 20);
      this.spinAttempts.TabIndex = 8;
      this.labelAttempts.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.labelAttempts.AutoSizeMode = LabelAutoSizeMode.None;
      this.labelAttempts.Location = new Point(6, 121);
      this.labelAttempts.Margin = new Padding(0);
      this.labelAttempts.Name = "labelControl5";
      this.labelAttempts.Size = new Size(215, 20);
      this.labelAttempts.TabIndex = 9;
      this.labelAttempts.Text = "Попытки открыть COM/TCP порт";
      this.spinAutomatic.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.spinAutomatic.DataBindings.Add(new Binding("EditValue", this.bs, ResourceStrings.DecryptString("", 60945), true));
      this.spinAutomatic.EditValue = new Decimal(new int[4]
      {
        1,
        0,
        0,
        0
      });
      this.spinAutomatic.Location = new Point(224, 49);
      this.spinAutomatic.Name = ResourceStrings.DecryptString("", 61859);
      this.spinAutomatic.Properties.IsFloatValue = false;
      this.spinAutomatic.Properties.Mask.EditMask = "N00";
      this.spinAutomatic.Properties.MaxValue = new Decimal(new int[4]
      {
        100,
        0,
        0,
        0
      });
      this.spinAutomatic.Properties.MinValue = new Decimal(new int[4]
      {
        1,
        0,
        0,
        0
      });
      this.spinAutomatic.Size = new Size(46, 20);
      this.spinAutomatic.TabIndex = 2;
      this.spinReconnectTimeout.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.spinReconnectTimeout.DataBindings.Add(new Binding("EditValue", this.bs, "InitializationTimeout", true));
      this.spinReconnectTimeout.EditValue = new Decimal(new int[4]
      {
        1,
        0,
        0,
        0
      });
      this.spinReconnectTimeout.Location = new Point(224, 73);
      this.spinReconnectTimeout.Name = "spinInitTout";
      this.spinReconnectTimeout.Properties.IsFloatValue = false;
      this.spinReconnectTimeout.Properties.Mask.EditMask = "N00";
      this.spinReconnectTimeout.Properties.MaxValue = new Decimal(new int[4]
      {
        100,
        0,
        0,
        0
      });
      this.spinReconnectTimeout.Properties.MinValue = new Decimal(new int[4]
      {
        1,
        0,
        0,
        0
      });
      this.spinReconnectTimeout.Size = new Size(46, 20);
      this.spinReconnectTimeout.TabIndex = 3;
      this.gridUsers.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
      this.gridUsers.DataSource = this.bindingSourceUsers;
      this.gridUsers.Location = new Point(280, 2);
      this.gridUsers.MainView = this.gridViewUsers;
      this.gridUsers.Name = "gridRVUsers";
      this.gridUsers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[1]
      {
        this.repositoryItemPassword
      });
      this.gridUsers.Size = new Size(355, 424);
      this.gridUsers.TabIndex = 1;
      this.gridUsers.ViewCollection.AddRange(new BaseView[1]
      {
        this.gridViewUsers
      });
      this.gridViewUsers.Columns.AddRange(new GridColumn[3]
      {
        this.gcSAVED_HOST,
        this.gcSAVED_LOGIN,
        this.gcSAVED_PASS
      });
      this.gridViewUsers.GridControl = this.gridUsers;
      this.gridViewUsers.Name = "gridView2";
      this.gridViewUsers.OptionsView.ShowDetailButtons = false;
      this.gridViewUsers.OptionsView.ShowGroupPanel = false;
      this.gridViewUsers.OptionsView.ShowIndicator = false;
      this.gridViewUsers.OptionsView.ShowViewCaption = true;
      this.gridViewUsers.ViewCaption = "Сохраненные пользователи";
      this.gridViewUsers.RowUpdated += new RowObjectEventHandler(this.gridViewUsers_RowUpdated);
      this.gcSAVED_HOST.Caption = "Host";
      this.gcSAVED_HOST.FieldName = "Host";
      this.gcSAVED_HOST.Name = "gcSAVED_HOST";
      this.gcSAVED_HOST.OptionsColumn.AllowEdit = false;
      this.gcSAVED_HOST.OptionsColumn.AllowFocus = false;
      this.gcSAVED_HOST.OptionsColumn.ReadOnly = true;
      this.gcSAVED_HOST.Visible = true;
      this.gcSAVED_HOST.VisibleIndex = 0;
      this.gcSAVED_LOGIN.Caption = "Login";
      this.gcSAVED_LOGIN.FieldName = "Login";
      this.gcSAVED_LOGIN.Name = "gcSAVED_LOGIN";
      this.gcSAVED_LOGIN.Visible = true;
      this.gcSAVED_LOGIN.VisibleIndex = 1;
      this.gcSAVED_PASS.Caption = "Password";
      this.gcSAVED_PASS.ColumnEdit = this.repositoryItemPassword;
      this.gcSAVED_PASS.FieldName = "Password";
      this.gcSAVED_PASS.Name = "gcSAVED_PASS";
      this.gcSAVED_PASS.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
      this.gcSAVED_PASS.Visible = true;
      this.gcSAVED_PASS.VisibleIndex = 2;
      this.repositoryItemPassword.AutoHeight = false;
      this.repositoryItemPassword.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
      {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
      });
      this.repositoryItemPassword.Name = "repositoryItemButtonEdit1";
      this.repositoryItemPassword.PasswordChar = '*';
      this.repositoryItemPassword.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemPassword_ButtonClick);
      this.btnSAVED_CLEAR_ALL.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.btnSAVED_CLEAR_ALL.Location = new Point(536, 4);
      this.btnSAVED_CLEAR_ALL.Name = "buttonNew1";
      this.btnSAVED_CLEAR_ALL.Size = new Size(97, 20);
      this.btnSAVED_CLEAR_ALL.TabIndex = 2;
      this.btnSAVED_CLEAR_ALL.Text = "Очистить всех";
      this.btnSAVED_CLEAR_ALL.Click += new System.EventHandler(this.btnSAVED_CLEAR_ALL_Click);
      this.AutoScaleDimensions = new SizeF(96f, 96f);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.Controls.Add(this.btnSAVED_CLEAR_ALL);
      this.Controls.Add(this.gridUsers);
      this.Controls.Add(this.groupConnection);
      this.Name = "OnlineDeviceProviderModOptSheet";
      this.Size = new Size(638, 429);
      this.Text = ResourceStrings.DecryptString("", 59389);
      this.Load += new System.EventHandler(this.OnlineDeviceProviderModIndOptSheet_Load);
      ((ISupportInitialize) this.bs).EndInit();
      ((ISupportInitialize) this.spinPollDelay.Properties).EndInit();
      ((ISupportInitialize) this.checkAutomatic.Properties).EndInit();
      ((ISupportInitialize) this.lookUpRequestPeriod.Properties).EndInit();
      ((ISupportInitialize) this.groupConnection).EndInit();
      this.groupConnection.ResumeLayout(false);
      ((ISupportInitialize) this.spinRegularPollDelay.Properties).EndInit();
      ((ISupportInitialize) this.spinAttempts.Properties).EndInit();
      ((ISupportInitialize) this.spinAutomatic.Properties).EndInit();
      ((ISupportInitialize) this.spinReconnectTimeout.Properties).EndInit();
      ((ISupportInitialize) this.gridUsers).EndInit();
      ((ISupportInitialize) this.bindingSourceUsers).EndInit();
      ((ISupportInitialize) this.gridViewUsers).EndInit();
      ((ISupportInitialize) this.repositoryItemPassword).EndInit();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Each item pairs a RefreshIntervals value (the lookup's Code member) with its display text
    /// (Name), so entry i's label must describe RefreshIntervals[i].
    /// </summary>
    [TranslatableAttribute]
    public LookUpEditItem[] requestPeriodComboBoxItems = new LookUpEditItem[13]
    {
      new LookUpEditItem(OnlineDeviceProvider.RefreshIntervals[0], "..."),
      new LookUpEditItem(OnlineDeviceProvider.RefreshIntervals[1], "1 s"),
      new LookUpEditItem(OnlineDeviceProvider.RefreshIntervals[2], "0.5 s"),
      new LookUpEditItem(OnlineDeviceProvider.RefreshIntervals[3], "0.4 s"),
      new LookUpEditItem(OnlineDeviceProvider.RefreshIntervals[4], "0.3 s"),
      new LookUpEditItem(OnlineDeviceProvider.RefreshIntervals[5], "0.2 s"),
      new LookUpEditItem(OnlineDeviceProvider.RefreshIntervals[6], "10 ms"),
      new LookUpEditItem(OnlineDeviceProvider.RefreshIntervals[7], "20 ms"),
      new LookUpEditItem(OnlineDeviceProvider.RefreshIntervals[8], "30 ms"),
      new LookUpEditItem(OnlineDeviceProvider.RefreshIntervals[9], "40 ms"),
      new LookUpEditItem(OnlineDeviceProvider.RefreshIntervals[10], "50 ms"),
      new LookUpEditItem(OnlineDeviceProvider.RefreshIntervals[11], "90 ms"),
      new LookUpEditItem(OnlineDeviceProvider.RefreshIntervals[12], "100 ms")
    };
    private System.ComponentModel.IContainer components;
    private LabelControl labelActivityPeriod;
    private CheckEdit checkAutomatic;
    private LookUpEdit lookUpRequestPeriod;
    private LabelControl labelReconnectTimeout;
    private LabelControl labelPollDelay;
    private SpinEdit spinPollDelay;
    private GroupControl groupConnection;
    private DevExpress.XtraGrid.GridControl gridUsers;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewUsers;
    private BindingSource bindingSourceUsers;
    public DevExpress.XtraGrid.Columns.GridColumn gcSAVED_HOST;
    public DevExpress.XtraGrid.Columns.GridColumn gcSAVED_LOGIN;
    public DevExpress.XtraGrid.Columns.GridColumn gcSAVED_PASS;
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemPassword;
    public SimpleButton btnSAVED_CLEAR_ALL;
    private SpinEdit spinReconnectTimeout;
    private SpinEdit spinAutomatic;
    private SpinEdit spinAttempts;
    private LabelControl labelAttempts;
    private SpinEdit spinRegularPollDelay;
    private LabelControl labelRegularPollDelay;

    /// <summary>
    /// Disposing the container releases components registered with it, such as bindingSourceUsers.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }
  }
}
