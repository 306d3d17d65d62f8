using System.ComponentModel;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
  partial class PhotoLoaderPanel
  {
    /// <summary> 
    /// Обязательная переменная конструктора.
    /// </summary>
    private IContainer components = null;

    /// <summary> 
    /// Освободить все используемые ресурсы.
    /// </summary>
    /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Код, автоматически созданный конструктором компонентов

    /// <summary> 
    /// Требуемый метод для поддержки конструктора — не изменяйте 
    /// содержимое этого метода с помощью редактора кода.
    /// </summary>
    private void InitializeComponent()
    {
      this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
      this.tabServer = new DevExpress.XtraTab.XtraTabPage();
      this.tabDevice = new DevExpress.XtraTab.XtraTabPage();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
      this.xtraTabControl1.SuspendLayout();
      this.SuspendLayout();
      // 
      // xtraTabControl1
      // 
      this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
      this.xtraTabControl1.Name = "xtraTabControl1";
      this.xtraTabControl1.SelectedTabPage = this.tabServer;
      this.xtraTabControl1.Size = new System.Drawing.Size(446, 352);
      this.xtraTabControl1.TabIndex = 0;
      this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabServer,
            this.tabDevice});
      // 
      // tabServer
      // 
      this.tabServer.Name = "tabServer";
      this.tabServer.Size = new System.Drawing.Size(444, 327);
      this.tabServer.Text = "Server";
      // 
      // tabDevice
      // 
      this.tabDevice.Name = "tabDevice";
      this.tabDevice.Size = new System.Drawing.Size(444, 327);
      this.tabDevice.Text = "Device";
      // 
      // PhotoLoaderPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.xtraTabControl1);
      this.DefaultVisible = false;
      this.Name = "PhotoLoaderPanel";
      this.Size = new System.Drawing.Size(446, 352);
      this.Text = "Фотосъемки";
      this.Load += new System.EventHandler(this.PhotoLoaderPanel_Load);
      this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.phoLoaderPanel_SetControlSettings);
      this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.phoLoaderPanel_GetControlSettings);
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
      this.xtraTabControl1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
    private DevExpress.XtraTab.XtraTabPage tabServer;
    private DevExpress.XtraTab.XtraTabPage tabDevice;
  }
}
