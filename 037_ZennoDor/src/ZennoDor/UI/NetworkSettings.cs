/*
 * Shows a dialog that edits the application's proxy settings and the proxy login, loading both
 * through GlobalSettings when the form loads and writing back only the parts that changed when the
 * user accepts. Three mutually exclusive radio buttons select the proxy mode. Checkbox and
 * edit-value handlers enable or disable the address, port, version, target and credential controls
 * to match that mode and the chosen protocol version. Accepting validates the proxy fields only in
 * the explicit-proxy mode. It then serializes each changed object, encrypts it, writes it to its
 * own file, logs the change and raises the settings-changed notification.
 */
namespace ZennoDor.UI;

using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using Polenter.Serialization;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;

/// <summary>
/// Форма настроек сетевых подключений.
/// </summary>
public class NetworkSettings: XtraForm
{
  /// <summary>
  /// Settings as read in Load; compared with the form's values on accept to decide whether the
  /// per-system file is rewritten.
  /// </summary>
  private NetworkSetting networkSetting;
  /// <summary>
  /// Credential as read in Load; compared on accept to decide whether the per-user file is
  /// rewritten.
  /// </summary>
  private NetworkLoginPasswordCredential networkLoginPasswordCredential;

  private System.ComponentModel.IContainer components = null;
  private LayoutControl layoutControl;
  private LayoutControlGroup layoutControlGroupRoot;
  private SimpleButton acceptButton;
  private SimpleButton cancelButton;
  private CheckedListBoxControl proxyTargetsCheckedListBoxControl;
  private LookUpEdit proxyVersionComboBox;
  private TextEdit proxyPasswordTextEdit;
  private CheckEdit useProxyRadioButton;
  private CheckEdit manualRadioButton;
  private TextEdit proxyLoginTextEdit;
  private SpinEdit proxyPortSpinEdit;
  private TextEdit proxyAdressTextEdit;
  private LayoutControlGroup proxyLayoutControlGroup;
  private LayoutControlItem manualRadioButtonLayoutItem;
  private LayoutControlItem useProxyRadioButtonLayoutItem;
  private LayoutControlItem proxyAdressLayoutItem;
  private LayoutControlItem proxyPortLayoutItem;
  private LayoutControlItem proxyLoginLayoutItem;
  private LayoutControlItem proxyVersionLayoutItem;
  private LayoutControlItem proxyPasswordLayoutItem;
  private LayoutControlItem proxyTargetsLayoutItem;
  private DXValidationProvider dXValidationProvider;
  private CheckEdit dontUseProxyRadioButton;
  private LayoutControlItem dontUseProxyLayoutItem;
  private CheckEdit proxyWinAuthCheckEdit;
  private LayoutControlItem proxyWinAuthLayoutItem;

  /// <summary>
  /// Версия протокола прокси-сервера.
  /// </summary>
  [Translatable]
  public LookUpEditItem[] proxyVersionComboBoxItems =
  {
    new(ProxyVersion.Socks, "Socks"),
    new(ProxyVersion.Socks4, "Socks4"),
    new(ProxyVersion.Socks5, "Socks5"),
  };

  /// <summary>
  /// Границы действия прокси-сервера.
  /// </summary>
  [Translatable]
  public LookUpEditItem[] proxyTargetItems =
  {
    new(ProxyTarget.AutoupdateService, "Службы и системные компоненты"),
    new(ProxyTarget.InternetUpdater, "Автономное обновление ПО"),
    new(ProxyTarget.PluginsUpdater, "Обновление плагинов"),
    new(ProxyTarget.ReferenceBooksUpdater, "Справочники"),
    new(ProxyTarget.TaskExecutionLogDetailedSendingToServiceAMA, "Детализированный журнал выполнения задач"),
    new(ProxyTarget.DefaultTarget, "Другие"),
  };

  /// <summary>
  /// Версия протокола прокси-сервера на форме выбрана по умолчанию.
  /// </summary>
  private ProxyVersion formProxyVersion => (ProxyVersion)(proxyVersionComboBox.EditValue ?? ProxyVersion.Socks5);

  /// <summary>
  /// Использование прокси-сервера для заданных целей на форме выбрано по умолчанию.
  /// </summary>
  private bool useProxy => useProxyRadioButton.Checked;

  /// <summary>
  /// Конструктор формы с целями сетевого трафика.
  /// </summary>
  public NetworkSettings()
  {
    InitializeComponent();
  }

  /// <summary>
  /// Fills the controls from the stored settings and credential; nothing is read in design mode.
  /// </summary>
  private void networkSettingsForm_Load(object? sender, EventArgs e)
  {
    if (DesignMode)
      return;

    networkSetting = Classes.GlobalSettings.LoadNetworkSetting();

    proxyVersionComboBox.Properties.DataSource = proxyVersionComboBoxItems;

    proxyVersionComboBox.Properties.DropDownRows = proxyVersionComboBoxItems.Length;

    // Maps the stored flags onto the radio group. UseProxy with UseSystemProxy selects
    // manualRadioButton, UseProxy alone selects useProxyRadioButton, and UseProxy not true selects
    // dontUseProxyRadioButton. Accept reverses this mapping.
    if (networkSetting.UseProxy == true)
    {
      if (networkSetting.UseSystemProxy == true)
        manualRadioButton.Checked = true;
      else
        useProxyRadioButton.Checked = true;
    }
    else
      dontUseProxyRadioButton.Checked = true;

    proxyAdressTextEdit.Text = networkSetting.ProxyHost;
    proxyPortSpinEdit.Value = networkSetting.ProxyPort;

    proxyVersionComboBox.EditValue = networkSetting.ProxyVersion;

    // Replaces the items added in InitializeComponent with one item per proxyTargetItems entry.
    proxyTargetsCheckedListBoxControl.Items.Clear();
    foreach (var item in proxyTargetItems)
    {
      // An item starts checked when all of its flag bits are present in UseProxyFor; for example,
      // UseProxyFor = PluginsUpdater | DefaultTarget checks those two items.
      var newItem = new CheckedListBoxItem(item.Value, item.Display)
      {
        CheckState = ((networkSetting.UseProxyFor & (ProxyTarget)item.Value) == (ProxyTarget)item.Value)
          ? CheckState.Checked
          : CheckState.Unchecked
      };
      proxyTargetsCheckedListBoxControl.Items.Add(newItem);
    }

    // Credentials are loaded separately from the network settings and saved to a different file on
    // accept.
    networkLoginPasswordCredential = Classes.GlobalSettings.LoadUserCredential();
    proxyWinAuthCheckEdit.Checked = networkLoginPasswordCredential.WinAuth;
    proxyLoginTextEdit.Text = networkLoginPasswordCredential.Login;
    proxyPasswordTextEdit.Text = networkLoginPasswordCredential.Password;
  }

  /// <summary>
  /// Shared by all three radio buttons. Address, port, version and targets are editable only in the
  /// explicit-proxy mode, and login and password also need Windows authentication to be off.
  /// </summary>
  private void networkSettingsForm_updateEnables(object? sender, EventArgs e)
  {
    proxyVersionComboBox.Enabled = useProxy;
    proxyPortSpinEdit.Enabled = useProxy;
    proxyTargetsCheckedListBoxControl.Enabled = useProxy;
    proxyAdressTextEdit.Enabled = useProxy;
    // Runs first because it may uncheck Windows authentication, and the login/password line below
    // reads that state.
    networkSettingsForm_updateWinAuth();

    proxyPasswordTextEdit.Enabled = proxyLoginTextEdit.Enabled = useProxy && !proxyWinAuthCheckEdit.Checked;
    // Focuses the address whenever it is editable.
    if (proxyAdressTextEdit.Enabled)
      proxyAdressTextEdit.Focus();
  }

  /// <summary>
  /// Wired to the version lookup's EditValueChanged, so switching away from Socks5 clears and
  /// disables Windows authentication.
  /// </summary>
  private void networkSettingsForm_networkCategoryChanged(object? sender, EventArgs e)
  {
    networkSettingsForm_updateWinAuth();
  }

  /// <summary>
  /// Wired to the Windows-auth checkbox. Checking it disables login and password; unchecking
  /// re-enables them only in the explicit-proxy mode.
  /// </summary>
  private void networkSettingsForm_useProxyRadioButton_CheckedChanged(object? sender, EventArgs e)
  {
    var b = useProxyRadioButton.Checked;
    proxyPasswordTextEdit.Enabled = proxyLoginTextEdit.Enabled = b && !proxyWinAuthCheckEdit.Checked;
  }

  private void networkSettingsForm_updateWinAuth()
  {
    // Windows authentication is offered only for Socks5 in the explicit-proxy mode, and a null
    // version counts as Socks5. Any other version also clears the check, while leaving the mode
    // with Socks5 keeps it checked but disabled.
    proxyWinAuthCheckEdit.Enabled = useProxy && formProxyVersion == ProxyVersion.Socks5;
    if (formProxyVersion != ProxyVersion.Socks5)
      proxyWinAuthCheckEdit.Checked = false;
  }

  /// <summary>
  /// Перед закрытием формы проверяет достоверность введенных значений.
  /// </summary>
  /// <param name="sender">Объект, возбудивший событие.</param>
  /// <param name="e">Аргументы, специфичные для события.</param>
  private void networkSettingsForm_FormClosing(object? sender, FormClosingEventArgs e)
  {
    // The accept button carries DialogResult.OK, so this handler keeps the dialog open on invalid
    // input. Validation runs only in the explicit-proxy mode, and a failure cancels the close and
    // returns focus to the address.
    if (DialogResult == DialogResult.OK)
    {
      if (!(useProxyRadioButton.Checked
        ? dXValidationProvider.Validate()
        : true))
      {
        e.Cancel = true;
        proxyAdressTextEdit.Focus();
      }
    }
  }

  /// <summary>
  /// Сохраняет введенные настройки сетевых подключений.
  /// </summary>
  /// <param name="sender">Объект, возбудивший событие.</param>
  /// <param name="e">Аргументы, специфичные для события.</param>
  private void networkSettingsForm_acceptButton_Click(object? sender, EventArgs e)
  {
    // Same validation as FormClosing; on failure nothing is saved. UseProxyFor is rebuilt by
    // OR-ing checked item values from zero: PluginsUpdater and DefaultTarget checked give
    // PluginsUpdater | DefaultTarget, and none checked gives 0.
    if (useProxyRadioButton.Checked && !dXValidationProvider.Validate())
      return;

    // настройки сетевых подключений формы
    var newNetSettings = new NetworkSetting()
    {
      ProxyHost = proxyAdressTextEdit.Text,
      ProxyPort = (int)proxyPortSpinEdit.Value,
      ProxyVersion = formProxyVersion,
      UseProxyFor = proxyTargetsCheckedListBoxControl.Items.Cast<CheckedListBoxItem>().Where(e => e.CheckState == CheckState.Checked).Aggregate((ProxyTarget)0, (e, f) => e | (ProxyTarget)f.Value),
      UseSystemProxy = manualRadioButton.Checked,
      UseProxy = !dontUseProxyRadioButton.Checked
    };
    // Login and password are read as typed even while their edits are disabled.
    var newCredential = new NetworkLoginPasswordCredential()
    {
      WinAuth = proxyWinAuthCheckEdit.Checked,
      Login = proxyLoginTextEdit.Text,
      Password = proxyPasswordTextEdit.Text,
    };

    // Each object is compared with what Load read, so an unchanged object's file is not rewritten.
    var isSettingsChanged = !InstalledModuleExtenders.settingsEquals(newNetSettings, networkSetting);
    var isCredentialChanged = !InstalledModuleExtenders.settingsEquals(newCredential, networkLoginPasswordCredential);

    if (isSettingsChanged)
    {
      // сохранение настроек в файл
      using MemoryStream stream = new();
      // Serializes with the shared XML settings into memory, encrypts the bytes and writes them to
      // the per-system settings file.
      new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(newNetSettings, stream);
      Classes.EncryptHandler.Encrypt(stream.ToArray()).WriteAsync(GlobalSettings.settingsFilePerSystem, null, true);
    }

    if (isCredentialChanged)
    {
      using MemoryStream stream = new();
      // The credential goes to the per-user file, separate from the per-system network settings.
      new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(newCredential, stream);

      Classes.EncryptHandler.Encrypt(stream.ToArray()).WriteAsync(GlobalSettings.settingsFilePerUser, null, true);
    }

    if (isSettingsChanged || isCredentialChanged)
    {
      // Only the credential's login is appended to the log message.
      GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 61456) + newNetSettings + ResourceStrings.Decrypt("", 59794) + newCredential.Login, Array.Empty<object>());
      // Listeners receive the new settings together with a newly created NetworkCredential.
      AppBootstrap.AppSettings.NetworkSettingsChangedInvoke(newNetSettings, new NetworkCredential());
    }
  }

  /// <summary>
  /// Disposes the components container, which owns dXValidationProvider, before the base form
  /// disposes its controls.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
      components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// The three radio buttons share RadioGroupIndex 1, so checking one unchecks the others, and
  /// manualRadioButton starts checked until Load applies stored values. The validation provider
  /// runs in Manual mode, so its rules (non-blank address, port greater than 0, version) are
  /// checked only when Validate is called.
  /// </summary>
  private void InitializeComponent()
  {
    components = new System.ComponentModel.Container();
    ConditionValidationRule proxyVersionValidationRule = new ConditionValidationRule();
    ConditionValidationRule proxyPortValidationRule = new ConditionValidationRule();
    ConditionValidationRule proxyAdressValidationRule = new ConditionValidationRule();
    layoutControl = new LayoutControl();
    proxyWinAuthCheckEdit = new CheckEdit();
    dontUseProxyRadioButton = new CheckEdit();
    proxyTargetsCheckedListBoxControl = new CheckedListBoxControl();
    proxyVersionComboBox = new LookUpEdit();
    proxyPasswordTextEdit = new TextEdit();
    useProxyRadioButton = new CheckEdit();
    manualRadioButton = new CheckEdit();
    proxyLoginTextEdit = new TextEdit();
    proxyPortSpinEdit = new SpinEdit();
    proxyAdressTextEdit = new TextEdit();
    layoutControlGroupRoot = new LayoutControlGroup();
    proxyLayoutControlGroup = new LayoutControlGroup();
    manualRadioButtonLayoutItem = new LayoutControlItem();
    useProxyRadioButtonLayoutItem = new LayoutControlItem();
    proxyAdressLayoutItem = new LayoutControlItem();
    proxyPortLayoutItem = new LayoutControlItem();
    proxyLoginLayoutItem = new LayoutControlItem();
    proxyPasswordLayoutItem = new LayoutControlItem();
    proxyTargetsLayoutItem = new LayoutControlItem();
    dontUseProxyLayoutItem = new LayoutControlItem();
    proxyWinAuthLayoutItem = new LayoutControlItem();
    proxyVersionLayoutItem = new LayoutControlItem();
    acceptButton = new SimpleButton();
    cancelButton = new SimpleButton();
    dXValidationProvider = new DXValidationProvider(components);
    ((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
    layoutControl.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)proxyWinAuthCheckEdit.Properties).BeginInit();
    ((System.ComponentModel.ISupportInitialize)dontUseProxyRadioButton.Properties).BeginInit();
    ((System.ComponentModel.ISupportInitialize)proxyTargetsCheckedListBoxControl).BeginInit();
    ((System.ComponentModel.ISupportInitialize)proxyVersionComboBox.Properties).BeginInit();
    ((System.ComponentModel.ISupportInitialize)proxyPasswordTextEdit.Properties).BeginInit();
    ((System.ComponentModel.ISupportInitialize)useProxyRadioButton.Properties).BeginInit();
    ((System.ComponentModel.ISupportInitialize)manualRadioButton.Properties).BeginInit();
    ((System.ComponentModel.ISupportInitialize)proxyLoginTextEdit.Properties).BeginInit();
    ((System.ComponentModel.ISupportInitialize)proxyPortSpinEdit.Properties).BeginInit();
    ((System.ComponentModel.ISupportInitialize)proxyAdressTextEdit.Properties).BeginInit();
    ((System.ComponentModel.ISupportInitialize)layoutControlGroupRoot).BeginInit();
    ((System.ComponentModel.ISupportInitialize)proxyLayoutControlGroup).BeginInit();
    ((System.ComponentModel.ISupportInitialize)manualRadioButtonLayoutItem).BeginInit();
    ((System.ComponentModel.ISupportInitialize)useProxyRadioButtonLayoutItem).BeginInit();
    ((System.ComponentModel.ISupportInitialize)proxyAdressLayoutItem).BeginInit();
    ((System.ComponentModel.ISupportInitialize)proxyPortLayoutItem).BeginInit();
    ((System.ComponentModel.ISupportInitialize)proxyLoginLayoutItem).BeginInit();
    ((System.ComponentModel.ISupportInitialize)proxyPasswordLayoutItem).BeginInit();
    ((System.ComponentModel.ISupportInitialize)proxyTargetsLayoutItem).BeginInit();
    ((System.ComponentModel.ISupportInitialize)dontUseProxyLayoutItem).BeginInit();
    ((System.ComponentModel.ISupportInitialize)proxyWinAuthLayoutItem).BeginInit();
    ((System.ComponentModel.ISupportInitialize)proxyVersionLayoutItem).BeginInit();
    ((System.ComponentModel.ISupportInitialize)dXValidationProvider).BeginInit();
    SuspendLayout();
    //
    // layoutControl
    //
    layoutControl.AllowCustomization = false;
    layoutControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    layoutControl.Controls.Add(proxyWinAuthCheckEdit);
    layoutControl.Controls.Add(dontUseProxyRadioButton);
    layoutControl.Controls.Add(proxyTargetsCheckedListBoxControl);
    layoutControl.Controls.Add(proxyVersionComboBox);
    layoutControl.Controls.Add(proxyPasswordTextEdit);
    layoutControl.Controls.Add(useProxyRadioButton);
    layoutControl.Controls.Add(manualRadioButton);
    layoutControl.Controls.Add(proxyLoginTextEdit);
    layoutControl.Controls.Add(proxyPortSpinEdit);
    layoutControl.Controls.Add(proxyAdressTextEdit);
    layoutControl.Location = new Point(0, 0);
    layoutControl.Name = ResourceStrings.Decrypt("", 58155);
    layoutControl.Root = layoutControlGroupRoot;
    layoutControl.Size = new Size(483, 317);
    layoutControl.TabIndex = 0;
    //
    // proxyWinAuthCheckEdit
    //
    proxyWinAuthCheckEdit.Location = new Point(15, 156);
    proxyWinAuthCheckEdit.Name = ResourceStrings.Decrypt("", 61310);
    proxyWinAuthCheckEdit.Properties.Caption = ResourceStrings.Decrypt("", 59563);
    proxyWinAuthCheckEdit.Size = new Size(453, 20);
    proxyWinAuthCheckEdit.StyleController = layoutControl;
    proxyWinAuthCheckEdit.TabIndex = 6;
    proxyWinAuthCheckEdit.CheckedChanged += networkSettingsForm_useProxyRadioButton_CheckedChanged;
    //
    // dontUseProxyRadioButton
    //
    dontUseProxyRadioButton.Location = new Point(15, 36);
    dontUseProxyRadioButton.Name = ResourceStrings.Decrypt("", 61460);
    dontUseProxyRadioButton.Properties.Caption = ResourceStrings.Decrypt("", 61637);
    dontUseProxyRadioButton.Properties.CheckStyle = CheckStyles.Radio;
    dontUseProxyRadioButton.Properties.RadioGroupIndex = 1;
    dontUseProxyRadioButton.Size = new Size(453, 20);
    dontUseProxyRadioButton.StyleController = layoutControl;
    dontUseProxyRadioButton.TabIndex = 0;
    dontUseProxyRadioButton.TabStop = false;
    dontUseProxyRadioButton.CheckedChanged += networkSettingsForm_updateEnables;
    //
    // proxyTargetsCheckedListBoxControl
    //
    proxyTargetsCheckedListBoxControl.Enabled = false;
    proxyTargetsCheckedListBoxControl.Items.AddRange(new CheckedListBoxItem[]
    {
      new CheckedListBoxItem(1, ResourceStrings.Decrypt("", 62095)),
      new CheckedListBoxItem(2, ResourceStrings.Decrypt("", 62976)),
      new CheckedListBoxItem(4, ResourceStrings.Decrypt("", 62066))
    });
    proxyTargetsCheckedListBoxControl.Location = new Point(15, 222);
    proxyTargetsCheckedListBoxControl.Name = ResourceStrings.Decrypt("", 59877);
    proxyTargetsCheckedListBoxControl.Size = new Size(453, 80);
    proxyTargetsCheckedListBoxControl.StyleController = layoutControl;
    proxyTargetsCheckedListBoxControl.TabIndex = 9;
    //
    // proxyVersionComboBox
    //
    proxyVersionComboBox.Enabled = false;
    proxyVersionComboBox.Location = new Point(52, 132);
    proxyVersionComboBox.Name = ResourceStrings.Decrypt("", 63234);
    proxyVersionComboBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
    proxyVersionComboBox.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(ResourceStrings.Decrypt("", 58308), ResourceStrings.Decrypt("", 58257)) });
    proxyVersionComboBox.Properties.DisplayMember = ResourceStrings.Decrypt("", 58308);
    proxyVersionComboBox.Properties.ShowFooter = false;
    proxyVersionComboBox.Properties.ShowHeader = false;
    proxyVersionComboBox.Properties.ShowLines = false;
    proxyVersionComboBox.Properties.ValueMember = ResourceStrings.Decrypt("", 60259);
    proxyVersionComboBox.Size = new Size(416, 20);
    proxyVersionComboBox.StyleController = layoutControl;
    proxyVersionComboBox.TabIndex = 5;
    proxyVersionValidationRule.ConditionOperator = ConditionOperator.NotEquals;
    proxyVersionValidationRule.ErrorText = ResourceStrings.Decrypt("", 58362);
    dXValidationProvider.SetValidationRule(proxyVersionComboBox, proxyVersionValidationRule);
    proxyVersionComboBox.EditValueChanged += networkSettingsForm_networkCategoryChanged;
    //
    // proxyPasswordTextEdit
    //
    proxyPasswordTextEdit.Enabled = false;
    proxyPasswordTextEdit.Location = new Point(316, 180);
    proxyPasswordTextEdit.Name = ResourceStrings.Decrypt("", 61373);
    proxyPasswordTextEdit.Properties.PasswordChar = '*';
    proxyPasswordTextEdit.Size = new Size(152, 20);
    proxyPasswordTextEdit.StyleController = layoutControl;
    proxyPasswordTextEdit.TabIndex = 8;
    //
    // useProxyRadioButton
    //
    useProxyRadioButton.Location = new Point(15, 84);
    useProxyRadioButton.Name = ResourceStrings.Decrypt("", 59497);
    useProxyRadioButton.Properties.Caption = ResourceStrings.Decrypt("", 60464);
    useProxyRadioButton.Properties.CheckStyle = CheckStyles.Radio;
    useProxyRadioButton.Properties.RadioGroupIndex = 1;
    useProxyRadioButton.Size = new Size(453, 20);
    useProxyRadioButton.StyleController = layoutControl;
    useProxyRadioButton.TabIndex = 2;
    useProxyRadioButton.TabStop = false;
    useProxyRadioButton.CheckedChanged += networkSettingsForm_updateEnables;
    //
    // manualRadioButton
    //
    manualRadioButton.EditValue = true;
    manualRadioButton.Location = new Point(15, 60);
    manualRadioButton.Name = ResourceStrings.Decrypt("", 60848);
    manualRadioButton.Properties.Caption = ResourceStrings.Decrypt("", 58210);
    manualRadioButton.Properties.CheckStyle = CheckStyles.Radio;
    manualRadioButton.Properties.RadioGroupIndex = 1;
    manualRadioButton.Size = new Size(453, 20);
    manualRadioButton.StyleController = layoutControl;
    manualRadioButton.TabIndex = 1;
    manualRadioButton.CheckedChanged += networkSettingsForm_updateEnables;
    //
    // proxyLoginTextEdit
    //
    proxyLoginTextEdit.Enabled = false;
    proxyLoginTextEdit.Location = new Point(52, 180);
    proxyLoginTextEdit.Name = ResourceStrings.Decrypt("", 58144);
    proxyLoginTextEdit.Size = new Size(199, 20);
    proxyLoginTextEdit.StyleController = layoutControl;
    proxyLoginTextEdit.TabIndex = 7;
    //
    // proxyPortSpinEdit
    //
    proxyPortSpinEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
    proxyPortSpinEdit.Enabled = false;
    proxyPortSpinEdit.Location = new Point(385, 108);
    proxyPortSpinEdit.Name = ResourceStrings.Decrypt("", 58581);
    proxyPortSpinEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
    proxyPortSpinEdit.Properties.IsFloatValue = false;
    proxyPortSpinEdit.Properties.Mask.EditMask = ResourceStrings.Decrypt("", 60130);
    proxyPortSpinEdit.Size = new Size(83, 20);
    proxyPortSpinEdit.StyleController = layoutControl;
    proxyPortSpinEdit.TabIndex = 4;
    proxyPortValidationRule.ConditionOperator = ConditionOperator.Greater;
    proxyPortValidationRule.ErrorText = ResourceStrings.Decrypt("", 58362);
    proxyPortValidationRule.Value1 = 0;
    dXValidationProvider.SetValidationRule(proxyPortSpinEdit, proxyPortValidationRule);
    //
    // proxyAdressTextEdit
    //
    proxyAdressTextEdit.Enabled = false;
    proxyAdressTextEdit.Location = new Point(52, 108);
    proxyAdressTextEdit.Name = ResourceStrings.Decrypt("", 62237);
    proxyAdressTextEdit.Size = new Size(294, 20);
    proxyAdressTextEdit.StyleController = layoutControl;
    proxyAdressTextEdit.TabIndex = 3;
    proxyAdressValidationRule.ConditionOperator = ConditionOperator.IsNotBlank;
    proxyAdressValidationRule.ErrorText = ResourceStrings.Decrypt("", 58362);
    dXValidationProvider.SetValidationRule(proxyAdressTextEdit, proxyAdressValidationRule);
    //
    // layoutControlGroupRoot
    //
    layoutControlGroupRoot.CustomizationFormText = ResourceStrings.Decrypt("", 58486);
    layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
    layoutControlGroupRoot.GroupBordersVisible = false;
    layoutControlGroupRoot.Items.AddRange(new BaseLayoutItem[] { proxyLayoutControlGroup });
    layoutControlGroupRoot.Name = ResourceStrings.Decrypt("", 58486);
    layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
    layoutControlGroupRoot.Size = new Size(483, 317);
    layoutControlGroupRoot.TextVisible = false;
    //
    // proxyLayoutControlGroup
    //
    proxyLayoutControlGroup.CustomizationFormText = ResourceStrings.Decrypt("", 58339);
    proxyLayoutControlGroup.Items.AddRange(new BaseLayoutItem[]
    {
      manualRadioButtonLayoutItem,
      useProxyRadioButtonLayoutItem,
      proxyAdressLayoutItem,
      proxyPortLayoutItem,
      proxyLoginLayoutItem,
      proxyPasswordLayoutItem,
      proxyTargetsLayoutItem,
      dontUseProxyLayoutItem,
      proxyWinAuthLayoutItem,
      proxyVersionLayoutItem
    });
    proxyLayoutControlGroup.Location = new Point(0, 0);
    proxyLayoutControlGroup.Name = ResourceStrings.Decrypt("", 62377);
    proxyLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
    proxyLayoutControlGroup.Size = new Size(471, 305);
    proxyLayoutControlGroup.Text = ResourceStrings.Decrypt("", 58339);
    //
    // manualRadioButtonLayoutItem
    //
    manualRadioButtonLayoutItem.Control = manualRadioButton;
    manualRadioButtonLayoutItem.CustomizationFormText = ResourceStrings.Decrypt("", 63432);
    manualRadioButtonLayoutItem.Location = new Point(0, 24);
    manualRadioButtonLayoutItem.Name = ResourceStrings.Decrypt("", 63432);
    manualRadioButtonLayoutItem.Size = new Size(457, 24);
    manualRadioButtonLayoutItem.TextSize = new Size(0, 0);
    manualRadioButtonLayoutItem.TextVisible = false;
    //
    // useProxyRadioButtonLayoutItem
    //
    useProxyRadioButtonLayoutItem.Control = useProxyRadioButton;
    useProxyRadioButtonLayoutItem.CustomizationFormText = ResourceStrings.Decrypt("", 57386);
    useProxyRadioButtonLayoutItem.Location = new Point(0, 48);
    useProxyRadioButtonLayoutItem.Name = ResourceStrings.Decrypt("", 57386);
    useProxyRadioButtonLayoutItem.Size = new Size(457, 24);
    useProxyRadioButtonLayoutItem.TextSize = new Size(0, 0);
    useProxyRadioButtonLayoutItem.TextVisible = false;
    //
    // proxyAdressLayoutItem
    //
    proxyAdressLayoutItem.Control = proxyAdressTextEdit;
    proxyAdressLayoutItem.CustomizationFormText = ResourceStrings.Decrypt("", 57447);
    proxyAdressLayoutItem.Location = new Point(0, 72);
    proxyAdressLayoutItem.Name = ResourceStrings.Decrypt("", 58274);
    proxyAdressLayoutItem.Size = new Size(335, 24);
    proxyAdressLayoutItem.Text = ResourceStrings.Decrypt("", 57447);
    proxyAdressLayoutItem.TextSize = new Size(25, 13);
    //
    // proxyPortLayoutItem
    //
    proxyPortLayoutItem.Control = proxyPortSpinEdit;
    proxyPortLayoutItem.CustomizationFormText = ResourceStrings.Decrypt("", 59974);
    proxyPortLayoutItem.Location = new Point(335, 72);
    proxyPortLayoutItem.MaxSize = new Size(122, 0);
    proxyPortLayoutItem.MinSize = new Size(122, 24);
    proxyPortLayoutItem.Name = ResourceStrings.Decrypt("", 62123);
    proxyPortLayoutItem.Size = new Size(122, 24);
    proxyPortLayoutItem.SizeConstraintsType = SizeConstraintsType.Custom;
    proxyPortLayoutItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(10, 0, 0, 0);
    proxyPortLayoutItem.Text = ResourceStrings.Decrypt("", 59974);
    proxyPortLayoutItem.TextAlignMode = TextAlignModeItem.CustomSize;
    proxyPortLayoutItem.TextSize = new Size(20, 13);
    proxyPortLayoutItem.TextToControlDistance = 5;
    //
    // proxyLoginLayoutItem
    //
    proxyLoginLayoutItem.Control = proxyLoginTextEdit;
    proxyLoginLayoutItem.CustomizationFormText = ResourceStrings.Decrypt("", 62197);
    proxyLoginLayoutItem.Location = new Point(0, 144);
    proxyLoginLayoutItem.Name = ResourceStrings.Decrypt("", 58106);
    proxyLoginLayoutItem.Size = new Size(240, 24);
    proxyLoginLayoutItem.Text = ResourceStrings.Decrypt("", 62197);
    proxyLoginLayoutItem.TextSize = new Size(25, 13);
    //
    // proxyPasswordLayoutItem
    //
    proxyPasswordLayoutItem.Control = proxyPasswordTextEdit;
    proxyPasswordLayoutItem.CustomizationFormText = ResourceStrings.Decrypt("", 60377);
    proxyPasswordLayoutItem.Location = new Point(240, 144);
    proxyPasswordLayoutItem.Name = ResourceStrings.Decrypt("", 57468);
    proxyPasswordLayoutItem.Size = new Size(217, 24);
    proxyPasswordLayoutItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(10, 0, 0, 0);
    proxyPasswordLayoutItem.Text = ResourceStrings.Decrypt("", 60377);
    proxyPasswordLayoutItem.TextAlignMode = TextAlignModeItem.CustomSize;
    proxyPasswordLayoutItem.TextSize = new Size(46, 13);
    proxyPasswordLayoutItem.TextToControlDistance = 5;
    //
    // proxyTargetsLayoutItem
    //
    proxyTargetsLayoutItem.Control = proxyTargetsCheckedListBoxControl;
    proxyTargetsLayoutItem.CustomizationFormText = ResourceStrings.Decrypt("", 62768);
    proxyTargetsLayoutItem.Location = new Point(0, 168);
    proxyTargetsLayoutItem.Name = ResourceStrings.Decrypt("", 59394);
    proxyTargetsLayoutItem.Size = new Size(457, 102);
    proxyTargetsLayoutItem.Text = ResourceStrings.Decrypt("", 62768);
    proxyTargetsLayoutItem.TextAlignMode = TextAlignModeItem.CustomSize;
    proxyTargetsLayoutItem.TextLocation = DevExpress.Utils.Locations.Top;
    proxyTargetsLayoutItem.TextSize = new Size(70, 13);
    proxyTargetsLayoutItem.TextToControlDistance = 5;
    //
    // dontUseProxyLayoutItem
    //
    dontUseProxyLayoutItem.Control = dontUseProxyRadioButton;
    dontUseProxyLayoutItem.CustomizationFormText = ResourceStrings.Decrypt("", 59369);
    dontUseProxyLayoutItem.Location = new Point(0, 0);
    dontUseProxyLayoutItem.Name = ResourceStrings.Decrypt("", 59369);
    dontUseProxyLayoutItem.Size = new Size(457, 24);
    dontUseProxyLayoutItem.TextSize = new Size(0, 0);
    dontUseProxyLayoutItem.TextVisible = false;
    //
    // proxyWinAuthLayoutItem
    //
    proxyWinAuthLayoutItem.Control = proxyWinAuthCheckEdit;
    proxyWinAuthLayoutItem.Location = new Point(0, 120);
    proxyWinAuthLayoutItem.Name = ResourceStrings.Decrypt("", 61982);
    proxyWinAuthLayoutItem.Size = new Size(457, 24);
    proxyWinAuthLayoutItem.TextSize = new Size(0, 0);
    proxyWinAuthLayoutItem.TextVisible = false;
    //
    // proxyVersionLayoutItem
    //
    proxyVersionLayoutItem.Control = proxyVersionComboBox;
    proxyVersionLayoutItem.CustomizationFormText = ResourceStrings.Decrypt("", 58833);
    proxyVersionLayoutItem.Location = new Point(0, 96);
    proxyVersionLayoutItem.Name = ResourceStrings.Decrypt("", 59600);
    proxyVersionLayoutItem.Size = new Size(457, 24);
    proxyVersionLayoutItem.Text = ResourceStrings.Decrypt("", 58833);
    proxyVersionLayoutItem.TextSize = new Size(25, 13);
    //
    // acceptButton
    //
    acceptButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    acceptButton.DialogResult = DialogResult.OK;
    acceptButton.Location = new Point(317, 319);
    acceptButton.Name = ResourceStrings.Decrypt("", 59265);
    acceptButton.Size = new Size(75, 23);
    acceptButton.TabIndex = 100;
    acceptButton.Text = ResourceStrings.Decrypt("", 63585);
    acceptButton.Click += networkSettingsForm_acceptButton_Click;
    //
    // cancelButton
    //
    cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    cancelButton.DialogResult = DialogResult.Cancel;
    cancelButton.Location = new Point(401, 319);
    cancelButton.Name = ResourceStrings.Decrypt("", 58769);
    cancelButton.Size = new Size(75, 23);
    cancelButton.TabIndex = 101;
    cancelButton.Text = ResourceStrings.Decrypt("", 63365);
    //
    // dXValidationProvider
    //
    dXValidationProvider.ValidationMode = ValidationMode.Manual;
    //
    // NetworkSettings
    //
    AcceptButton = acceptButton;
    AutoScaleDimensions = new SizeF(96f, 96f);
    AutoScaleMode = AutoScaleMode.Dpi;
    CancelButton = cancelButton;
    ClientSize = new Size(484, 351);
    Controls.Add(cancelButton);
    Controls.Add(acceptButton);
    Controls.Add(layoutControl);
    FormBorderStyle = FormBorderStyle.FixedDialog;
    MaximizeBox = false;
    MinimizeBox = false;
    MinimumSize = new Size(486, 383);
    Name = ResourceStrings.Decrypt("", 63635);
    ShowInTaskbar = false;
    StartPosition = FormStartPosition.CenterParent;
    Text = ResourceStrings.Decrypt("", 57386);
    FormClosing += networkSettingsForm_FormClosing;
    Load += networkSettingsForm_Load;
    ((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
    layoutControl.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)proxyWinAuthCheckEdit.Properties).EndInit();
    ((System.ComponentModel.ISupportInitialize)dontUseProxyRadioButton.Properties).EndInit();
    ((System.ComponentModel.ISupportInitialize)proxyTargetsCheckedListBoxControl).EndInit();
    ((System.ComponentModel.ISupportInitialize)proxyVersionComboBox.Properties).EndInit();
    ((System.ComponentModel.ISupportInitialize)proxyPasswordTextEdit.Properties).EndInit();
    ((System.ComponentModel.ISupportInitialize)useProxyRadioButton.Properties).EndInit();
    ((System.ComponentModel.ISupportInitialize)manualRadioButton.Properties).EndInit();
    ((System.ComponentModel.ISupportInitialize)proxyLoginTextEdit.Properties).EndInit();
    ((System.ComponentModel.ISupportInitialize)proxyPortSpinEdit.Properties).EndInit();
    ((System.ComponentModel.ISupportInitialize)proxyAdressTextEdit.Properties).EndInit();
    ((System.ComponentModel.ISupportInitialize)layoutControlGroupRoot).EndInit();
    ((System.ComponentModel.ISupportInitialize)proxyLayoutControlGroup).EndInit();
    ((System.ComponentModel.ISupportInitialize)manualRadioButtonLayoutItem).EndInit();
    ((System.ComponentModel.ISupportInitialize)useProxyRadioButtonLayoutItem).EndInit();
    ((System.ComponentModel.ISupportInitialize)proxyAdressLayoutItem).EndInit();
    ((System.ComponentModel.ISupportInitialize)proxyPortLayoutItem).EndInit();
    ((System.ComponentModel.ISupportInitialize)proxyLoginLayoutItem).EndInit();
    ((System.ComponentModel.ISupportInitialize)proxyPasswordLayoutItem).EndInit();
    ((System.ComponentModel.ISupportInitialize)proxyTargetsLayoutItem).EndInit();
    ((System.ComponentModel.ISupportInitialize)dontUseProxyLayoutItem).EndInit();
    ((System.ComponentModel.ISupportInitialize)proxyWinAuthLayoutItem).EndInit();
    ((System.ComponentModel.ISupportInitialize)proxyVersionLayoutItem).EndInit();
    ((System.ComponentModel.ISupportInitialize)dXValidationProvider).EndInit();
    ResumeLayout(false);
  }
}
