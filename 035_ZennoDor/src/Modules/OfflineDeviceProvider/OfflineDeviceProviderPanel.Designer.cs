namespace ZennoDor.Modules.OfflineDeviceProvider
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Text;
  using System.Windows.Forms;
  using AG;
  using GarraTix;
  using DevExpress.XtraBars;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Repository;
  using GlobalResources;
  using ServerProtocol;

  /// <summary>
  /// Панель провайдера автономного устройства.
  /// </summary>
  public partial class OfflineDeviceProviderPanel : ModuleControl, IProviderView
  {
#pragma warning disable CS1591 // "Missing XML comment", in Designer-generated code.

    private IContainer components;
    private BarManager barManager;
    private Bar bar_Tools;
    private Bar bar_Status;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private BarStaticItem barstat_SizeCaption;
    private BarStaticItem barstat_Size;
    private BarStaticItem barstat_RecordsCaption;
    private BarStaticItem barstat_StateCaption;
    private BarStaticItem barstat_Message;
    private BarEditItem baredit_Progress;
    private RepositoryItemProgressBar repositoryItemProgressBar;
    private BarButtonItem barbtn_Stop;
    private ListBoxControl lb_Log;
    private BarStaticItem barstat_Records;
    internal BarButtonItem barbtn_StartStop;
    internal BarButtonItem barbtn_Erase;

    [Translatable]
    public string str_Connected = "Соединено";
    [Translatable]
    public string str_Disconnected = "Выполнено отсоединение";
    [Translatable]
    public string str_Init = "Начало обмена";
    [Translatable]
    public string str_InitInfo = "Состояние\r\nПодключение к регистратору.\r\nНемного терпения.\r\nРегистратор готовится к работе :)";
    [Translatable]
    public string str_Reading = "Обмен";
    [Translatable]
    public string str_StateStopped = "Обмен не производится";
    [Translatable]
    public string str_StateReading = "Выполняется обмен";
    [Translatable]
    public string str_StateErasing = "Выполняется очистка";
    [Translatable]
    public string str_StateDisconnected = "Отключено";
    [Translatable]
    public string str_EraseConfirm = "Вы уверены, что хотите выполнить очистку памяти устройства?";

#pragma warning restore CS1591


    /// <summary>
    /// Presenter.
    /// </summary>
    private IOfflinePresenter presenter;

    public OfflineDeviceProviderPanel()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Handles the Disposed event of the OfflineDeviceProviderPanel control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void OfflineDeviceProviderPanel_Disposed(object sender, EventArgs e)
    {
      Disposed -= OfflineDeviceProviderPanel_Disposed;
    }

    #region Реализация IProviderView

    /// <summary>
    /// Устанавливает интерфейс контроллера. Проброс события из интерфейса активного устройства.
    /// </summary>
    /// <param name="presenter">Интерфейс контроллера.</param>
    void IProviderView.Init(IOfflinePresenter presenter)
    {
      this.presenter = presenter;
    }

    /// <summary>
    /// Установлено соединение.
    /// </summary>
    /// <param name="action">Выполняемое действие.</param>
    void IProviderView.Connected(int action)
    {
    }

    /// <summary>
    /// Изменение состояние провайдера соединения.
    /// </summary>
    /// <param name="state">Индикатор состояния соединения.</param>
    /// <param name="message">Сообщение.</param>
    void IProviderView.StateChanged(USB.DeviceInfo state, string message)
    {
      if (!this.IsHandleCreated)
      {
        return;
      }

      try
      {
        BeginInvoke((Action)(() =>
        {
          if (state != null && (state.DeviceSigns & USB.DeviceSigns.Connected) != 0)
          {
            barstat_Message.Caption = str_Connected;
            barstat_Message.Appearance.ForeColor = Color.FromName("WindowText");
            return;
          }

          barstat_Message.Caption = str_Disconnected;
          barstat_Message.Appearance.ForeColor = Color.FromName("WindowText");
        }));
      }
      catch
      {
      }
    }

    /// <summary>
    /// Обновить выполняемую операцию в активном устройстве.
    /// </summary>
    /// <param name="fileinfo">Информация активного файла.</param>
    void IProviderView.FileChanged(USB.DeviceInfo fileinfo)
    {
      if (!this.IsHandleCreated)
      {
        return;
      }

      BeginInvoke((Action)(() =>
      {
        if (!this.IsHandleCreated)
        {
          return;
        }

        if (fileinfo == null ||
          (fileinfo.DeviceSigns & (USB.DeviceSigns.Disconnecting | USB.DeviceSigns.Connecting | USB.DeviceSigns.Prepared)) != 0 ||
          ((fileinfo.DeviceSigns & USB.DeviceSigns.Connected) != 0 &&
          (fileinfo.DeviceSigns & USB.DeviceSigns.KeepConnected) == 0 &&
          (fileinfo.DeviceSigns & (USB.DeviceSigns.Receiving | USB.DeviceSigns.Sending | USB.DeviceSigns.EraseState)) == 0) ||
          (fileinfo.RecordsError != 0))
        {
          if (fileinfo == null || (fileinfo.DeviceSigns & USB.DeviceSigns.Connecting) != 0)
          {
            barbtn_StartStop.Glyph = Properties.Resources.start2_16x16;
            barbtn_StartStop.Tag = 1;
            barbtn_StartStop.Caption = str_Reading;
          }

          if (fileinfo == null)
          {
            barstat_Message.Caption = str_Disconnected;
            barstat_Message.Appearance.ForeColor = Color.FromName("WindowText");
          }
          else
          {
            if (fileinfo.RecordsError != 0)
            {
              barstat_Message.Caption = fileinfo.ErrorMessage;
              barstat_Message.Appearance.ForeColor = Color.FromArgb(255, 0, 0);
              barbtn_StartStop.Glyph = Properties.Resources.start2_16x16;
              barbtn_StartStop.Tag = 1;
              barbtn_StartStop.Caption = str_Reading;
            }
            else
            {
              if ((fileinfo.DeviceSigns & USB.DeviceSigns.Connecting) != 0)
              {
                barstat_Message.Caption = str_Init;
              }
              else
              {
                barstat_Message.Caption = str_Disconnected;
              }
            }
            barstat_Message.Appearance.ForeColor = Color.FromName("ControlText");
          }
          barbtn_StartStop.Enabled = (fileinfo != null &&
                             ((fileinfo.DeviceSigns & USB.DeviceSigns.Connected) != 0
                             || (fileinfo.RecordsError != 0)));
          barbtn_Erase.SetBool(fileinfo != null && (fileinfo.RecordsError == 0) && (fileinfo.DeviceSigns & USB.DeviceSigns.Connected) != 0);

          barstat_Size.Caption = string.Empty;
          return;
        }
        else
        {
          if ((fileinfo.DeviceSigns & USB.DeviceSigns.EraseState) != 0)
          {
            barstat_Message.Caption = str_StateErasing;
            barstat_Message.Appearance.ForeColor = Color.FromName("ControlText");
            barbtn_StartStop.Enabled = (fileinfo != null &&
                           ((fileinfo.DeviceSigns & USB.DeviceSigns.Connected) != 0));
            barbtn_StartStop.Glyph = Properties.Resources.start2_16x16;
            barbtn_StartStop.Tag = 1;
          }
          else if ((fileinfo.DeviceSigns & USB.DeviceSigns.Receiving) != 0)
          {
            barbtn_StartStop.Enabled = true;
            barstat_Message.Caption = str_StateReading;
            barstat_Message.Appearance.ForeColor = Color.FromName("ControlText");
            barbtn_StartStop.Glyph = Properties.Resources.stop2_16x16;
            barbtn_StartStop.Tag = 2;
          }
          else if ((fileinfo.DeviceSigns & USB.DeviceSigns.KeepConnected) != 0 ||
            (fileinfo.DeviceSigns & (USB.DeviceSigns.Receiving | USB.DeviceSigns.Sending)) == 0)
          {
            barstat_Message.Caption = str_StateStopped;
            barstat_Message.Appearance.ForeColor = Color.FromName("ControlText");
            barbtn_StartStop.Glyph = Properties.Resources.start2_16x16;
            barbtn_StartStop.Tag = 1;
            if ((fileinfo.DeviceSigns & USB.DeviceSigns.KeepConnected) == 0)
            {
              barbtn_StartStop.Enabled = false;
            }
            else
            {
              barbtn_StartStop.Enabled = true;
            }
          }
        }


        barbtn_Erase.SetBool(fileinfo != null &&
                           ((fileinfo.DeviceSigns & USB.DeviceSigns.Connected) != 0
                           && fileinfo.ReadByteCount != 0));

        barstat_Size.Caption = Utils.Units.SByte.Convert(
          fileinfo.WriteByteCount);
      }));
    }

    /// <summary>
    /// Обновить сведения об устройстве.
    /// </summary>
    /// <param name="deviceInfo">Информация об устройстве.</param>
    void IProviderView.DeviceChanged(USB.DeviceInfo deviceInfo)
    {
      if (!this.IsHandleCreated)
      {
        return;
      }

      BeginInvoke((Action)(() => UpdateDeviceInfo(deviceInfo)));
    }

    private void barbtn_StartStop_ItemClick(object sender, ItemClickEventArgs e)
    {
      var exchangeType = Equals(barbtn_StartStop.Tag, 2) ? ExchangeType.Stop : ExchangeType.Read;
      presenter.ToggleExchangeDevice();
      ((IProviderView)this).ToggleExchangeDevice(exchangeType);
    }

    private void barbtn_Stop_ItemClick(object sender, ItemClickEventArgs e)
    {
      presenter.StopExchangeDevice();
      ((IProviderView)this).ToggleExchangeDevice(ExchangeType.Stop);
    }

    void IProviderView.ToggleExchangeDevice(ExchangeType exchangeType)
    {
      BeginInvoke((Action)(() =>
      {
        if (exchangeType == ExchangeType.Stop)
        {
          barstat_Message.Caption = str_StateStopped;
          barstat_Message.Appearance.ForeColor = Color.FromName("WindowText");
          barbtn_StartStop.Caption = str_Reading;
          barbtn_StartStop.Glyph = Properties.Resources.start2_16x16;
          barbtn_StartStop.Tag = 1;
          barbtn_Erase.SetBool(false);
        }
        else
        {
          barstat_Message.Caption = str_StateReading;
          barstat_Message.Appearance.ForeColor = Color.FromName("WindowText");
          barbtn_StartStop.Caption = str_StateReading;
          barbtn_StartStop.Glyph = Properties.Resources.stop2_16x16;
          barbtn_StartStop.Tag = 2;
          barbtn_Erase.SetBool(false);
        }
      }));
    }

    /// <summary>
    /// Set bar chart and table amounts.
    /// </summary>
    /// <param name="segmentsCount">Count of record segments.</param>
    /// <param name="recordsCount">Count of records.</param>
    void IProviderView.SetInfo(int segmentsCount, int recordsCount)
    {
      if (!this.IsHandleCreated || IsDisposed)
      {
        return;
      }

      try
      {
        BeginInvoke((Action)(() =>
        {
          if (!this.IsHandleCreated)
          {
            return;
          }
        }));
      }
      catch
      {
      }
    }

    private void barbtn_Erase_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (MessageBox.Show(str_EraseConfirm, Application.ProductName,
        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
      {
        return;
      }

      presenter.EraseDeviceDataBase();
    }

    #endregion

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources.
    /// </summary>
    /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    #region Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.barManager = new DevExpress.XtraBars.BarManager(this.components);
      this.bar_Tools = new DevExpress.XtraBars.Bar();
      this.barbtn_StartStop = new DevExpress.XtraBars.BarButtonItem();
      this.barbtn_Stop = new DevExpress.XtraBars.BarButtonItem();
      this.barbtn_Erase = new DevExpress.XtraBars.BarButtonItem();
      this.barstat_StateCaption = new DevExpress.XtraBars.BarStaticItem();
      this.barstat_Message = new DevExpress.XtraBars.BarStaticItem();
      this.baredit_Progress = new DevExpress.XtraBars.BarEditItem();
      this.repositoryItemProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
      this.bar_Status = new DevExpress.XtraBars.Bar();
      this.barstat_SizeCaption = new DevExpress.XtraBars.BarStaticItem();
      this.barstat_Size = new DevExpress.XtraBars.BarStaticItem();
      this.barstat_RecordsCaption = new DevExpress.XtraBars.BarStaticItem();
      this.barstat_Records = new DevExpress.XtraBars.BarStaticItem();
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.lb_Log = new DevExpress.XtraEditors.ListBoxControl();
      ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lb_Log)).BeginInit();
      this.SuspendLayout();
      // 
      // barManager
      // 
      this.barManager.AllowCustomization = false;
      this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar_Tools,
            this.bar_Status});
      this.barManager.DockControls.Add(this.barDockControlTop);
      this.barManager.DockControls.Add(this.barDockControlBottom);
      this.barManager.DockControls.Add(this.barDockControlLeft);
      this.barManager.DockControls.Add(this.barDockControlRight);
      this.barManager.Form = this;
      this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barstat_SizeCaption,
            this.barstat_Size,
            this.barstat_RecordsCaption,
            this.barstat_StateCaption,
            this.barstat_Message,
            this.baredit_Progress,
            this.barbtn_Stop,
            this.barbtn_StartStop,
            this.barstat_Records,
            this.barbtn_Erase});
      this.barManager.MaxItemId = 15;
      this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar});
      // 
      // bar_Tools
      // 
      this.bar_Tools.BarName = "Tools";
      this.bar_Tools.DockCol = 0;
      this.bar_Tools.DockRow = 0;
      this.bar_Tools.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
      this.bar_Tools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtn_StartStop),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtn_Stop),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtn_Erase, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barstat_StateCaption, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barstat_Message),
            new DevExpress.XtraBars.LinkPersistInfo(this.baredit_Progress)});
      this.bar_Tools.OptionsBar.AllowQuickCustomization = false;
      this.bar_Tools.OptionsBar.DisableClose = true;
      this.bar_Tools.OptionsBar.DisableCustomization = true;
      this.bar_Tools.OptionsBar.DrawDragBorder = false;
      this.bar_Tools.OptionsBar.UseWholeRow = true;
      this.bar_Tools.Text = "Tools";
      // 
      // barbtn_StartStop
      // 
      this.barbtn_StartStop.Caption = "Старт";
      this.barbtn_StartStop.Enabled = false;
      this.barbtn_StartStop.Glyph = Properties.Resources.start2_16x16;
      this.barbtn_StartStop.Id = 12;
      this.barbtn_StartStop.Name = "barbtn_StartStop";
      this.barbtn_StartStop.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      this.barbtn_StartStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtn_StartStop_ItemClick);
      // 
      // barbtn_Stop
      // 
      this.barbtn_Stop.Caption = "Стоп";
      this.barbtn_Stop.Enabled = false;
      this.barbtn_Stop.Glyph = Properties.Resources.stop2_16x16;
      this.barbtn_Stop.Id = 11;
      this.barbtn_Stop.Name = "barbtn_Stop";
      this.barbtn_Stop.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      this.barbtn_Stop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtn_Stop_ItemClick);
      // 
      // barbtn_Erase
      // 
      this.barbtn_Erase.Caption = "Очистить";
      this.barbtn_Erase.Enabled = false;
      this.barbtn_Erase.Glyph = Properties.Resources.erase_16x16;
      this.barbtn_Erase.Id = 14;
      this.barbtn_Erase.Name = "barbtn_Erase";
      this.barbtn_Erase.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      this.barbtn_Erase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtn_Erase_ItemClick);
      // 
      // barstat_StateCaption
      // 
      this.barstat_StateCaption.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.barstat_StateCaption.Caption = "Состояние:";
      this.barstat_StateCaption.Id = 6;
      this.barstat_StateCaption.Name = "barstat_StateCaption";
      this.barstat_StateCaption.TextAlignment = System.Drawing.StringAlignment.Near;
      // 
      // barstat_Message
      // 
      this.barstat_Message.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.barstat_Message.Caption = "Отключено";
      this.barstat_Message.Id = 7;
      this.barstat_Message.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.barstat_Message.ItemAppearance.Normal.Options.UseFont = true;
      this.barstat_Message.Name = "barstat_Message";
      this.barstat_Message.TextAlignment = System.Drawing.StringAlignment.Near;
      // 
      // baredit_Progress
      // 
      this.baredit_Progress.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      this.baredit_Progress.Edit = this.repositoryItemProgressBar;
      this.baredit_Progress.EditValue = 0;
      this.baredit_Progress.Width = 99;
      this.baredit_Progress.Id = 8;
      this.baredit_Progress.Name = "baredit_Progress";
      // 
      // repositoryItemProgressBar
      // 
      this.repositoryItemProgressBar.Name = "repositoryItemProgressBar";
      this.repositoryItemProgressBar.ShowTitle = true;
      // 
      // bar_Status
      // 
      this.bar_Status.BarName = "Status bar";
      this.bar_Status.DockCol = 0;
      this.bar_Status.DockRow = 0;
      this.bar_Status.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      this.bar_Status.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barstat_SizeCaption),
            new DevExpress.XtraBars.LinkPersistInfo(this.barstat_Size),
            new DevExpress.XtraBars.LinkPersistInfo(this.barstat_RecordsCaption),
            new DevExpress.XtraBars.LinkPersistInfo(this.barstat_Records)});
      this.bar_Status.OptionsBar.AllowQuickCustomization = false;
      this.bar_Status.OptionsBar.DisableCustomization = true;
      this.bar_Status.OptionsBar.DrawDragBorder = false;
      this.bar_Status.OptionsBar.UseWholeRow = true;
      this.bar_Status.Text = "Status bar";
      // 
      // barstat_SizeCaption
      // 
      this.barstat_SizeCaption.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.barstat_SizeCaption.Caption = "Размер:";
      this.barstat_SizeCaption.Id = 1;
      this.barstat_SizeCaption.Name = "barstat_SizeCaption";
      this.barstat_SizeCaption.TextAlignment = System.Drawing.StringAlignment.Near;
      // 
      // barstat_Size
      // 
      this.barstat_Size.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
      this.barstat_Size.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.barstat_Size.Caption = "0";
      this.barstat_Size.Id = 2;
      this.barstat_Size.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.barstat_Size.ItemAppearance.Normal.Options.UseFont = true;
      this.barstat_Size.Name = "barstat_Size";
      this.barstat_Size.Size = new System.Drawing.Size(75, 0);
      this.barstat_Size.TextAlignment = System.Drawing.StringAlignment.Near;
      this.barstat_Size.Width = 75;
      // 
      // barstat_RecordsCaption
      // 
      this.barstat_RecordsCaption.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.barstat_RecordsCaption.Caption = "Записей:";
      this.barstat_RecordsCaption.Id = 4;
      this.barstat_RecordsCaption.Name = "barstat_RecordsCaption";
      this.barstat_RecordsCaption.TextAlignment = System.Drawing.StringAlignment.Near;
      // 
      // barstat_Records
      // 
      this.barstat_Records.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
      this.barstat_Records.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.barstat_Records.Caption = "0";
      this.barstat_Records.Id = 13;
      this.barstat_Records.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.barstat_Records.ItemAppearance.Normal.Options.UseFont = true;
      this.barstat_Records.Name = "barstat_Records";
      this.barstat_Records.Size = new System.Drawing.Size(100, 0);
      this.barstat_Records.TextAlignment = System.Drawing.StringAlignment.Near;
      this.barstat_Records.Width = 100;
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
      this.barDockControlTop.Size = new System.Drawing.Size(536, 29);
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barDockControlBottom.Location = new System.Drawing.Point(0, 156);
      this.barDockControlBottom.Size = new System.Drawing.Size(536, 31);
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
      this.barDockControlLeft.Size = new System.Drawing.Size(0, 127);
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.barDockControlRight.Location = new System.Drawing.Point(536, 29);
      this.barDockControlRight.Size = new System.Drawing.Size(0, 127);
      // 
      // lb_Log
      // 
      this.lb_Log.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.lb_Log.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lb_Log.Location = new System.Drawing.Point(0, 29);
      this.lb_Log.Name = "lb_Log";
      this.lb_Log.Size = new System.Drawing.Size(536, 127);
      this.lb_Log.TabIndex = 14;
      // 
      // OfflineDeviceProviderPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lb_Log);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "OfflineDeviceProviderPanel";
      this.Size = new System.Drawing.Size(536, 187);
      this.Text = "Автономное устройство";
      this.Disposed += new System.EventHandler(this.OfflineDeviceProviderPanel_Disposed);
      ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lb_Log)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
