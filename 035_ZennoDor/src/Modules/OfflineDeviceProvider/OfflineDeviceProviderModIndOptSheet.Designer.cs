namespace ZennoDor.Modules.OfflineDeviceProvider
{
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using AG;
  using GarraTix;
  using DevExpress.XtraEditors;
  using GlobalResources;

  /// <summary>
  /// Options sheet.
  /// </summary>
  public class OfflineDeviceProviderModIndOptSheet : ModuleControl
  {
#pragma warning disable CS1591 // "Missing XML comment", in Designer-generated code.

    private IContainer components;

    private TableLayoutPanel tlp_Main;
    private CheckEdit cb_DontDelete;
    private CheckEdit cb_Offer;
    private CheckEdit cb_DeleteAlways;
    private LabelControl lbl_DontDeleteAtOnline;
    private CheckEdit cb_ICSReading;
    private CheckEdit cb_USBCableOptimized;
    private CheckEdit cb_ExtClkMode;

#pragma warning restore CS1591

    /// <summary>
    /// Initializes a new instance of the <see cref="OfflineDeviceProviderModIndOptSheet" /> class.
    /// </summary>
    public OfflineDeviceProviderModIndOptSheet()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Handles the <see cref="ControlBase.OnGetControlToSettings" /> event of the <see cref="OfflineDeviceProviderModIndOptSheet" /> control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="ControlSettingsEventArgs" /> instance containing the event data.</param>
    private void OfflineDeviceProviderModIndOptSheet_OnGetControlToSettings(object sender, ControlSettingsEventArgs e)
    {
      var ts = e.Settings as ModIndSettings;
      if (ts == null)
      {
        return;
      }

      if (cb_DontDelete.GetBool())
      {
        UserProperties2.SetDeletingMode(ts, DeletingMode.DontDelete);
      }
      else if (cb_Offer.GetBool())
      {
        UserProperties2.SetDeletingMode(ts, DeletingMode.Offer);
      }
      else if (cb_DeleteAlways.GetBool())
      {
        UserProperties2.SetDeletingMode(ts, DeletingMode.WithoutOffer);
      }
    }

    /// <summary>
    /// Handles the <see cref="ControlBase.OnSettingsToControl" /> event of the <see cref="OfflineDeviceProviderModIndOptSheet" /> control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="ControlSettingsEventArgs" /> instance containing the event data.</param>
    private void OfflineDeviceProviderModIndOptSheet_OnSettingsToControl(object sender, ControlSettingsEventArgs e)
    {
      var ts = e.Settings as ModIndSettings;
      if (ts == null)
      {
        return;
      }

      var dm = UserProperties2.GetDeletingMode(ts);
      switch (dm)
      {
        case DeletingMode.DontDelete:
          cb_DontDelete.SetBool(true);
          break;
        case DeletingMode.Offer:
          cb_Offer.SetBool(true);
          break;
        case DeletingMode.WithoutOffer:
          cb_DeleteAlways.SetBool(true);
          break;
      }
    }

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
      this.tlp_Main = new System.Windows.Forms.TableLayoutPanel();
      this.cb_DeleteAlways = new DevExpress.XtraEditors.CheckEdit();
      this.cb_Offer = new DevExpress.XtraEditors.CheckEdit();
      this.cb_DontDelete = new DevExpress.XtraEditors.CheckEdit();
      this.lbl_DontDeleteAtOnline = new DevExpress.XtraEditors.LabelControl();
      this.cb_ICSReading = new DevExpress.XtraEditors.CheckEdit();
      this.cb_USBCableOptimized = new DevExpress.XtraEditors.CheckEdit();
      this.cb_ExtClkMode = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
      this.tlp_Main.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cb_DeleteAlways.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cb_Offer.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cb_DontDelete.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cb_ICSReading.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cb_USBCableOptimized.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cb_ExtClkMode.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // tlp_Main
      // 
      this.tlp_Main.ColumnCount = 1;
      this.tlp_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlp_Main.Controls.Add(this.cb_DeleteAlways, 0, 6);
      this.tlp_Main.Controls.Add(this.cb_Offer, 0, 5);
      this.tlp_Main.Controls.Add(this.cb_DontDelete, 0, 4);
      this.tlp_Main.Controls.Add(this.lbl_DontDeleteAtOnline, 0, 3);
      this.tlp_Main.Controls.Add(this.cb_ICSReading, 0, 2);
      this.tlp_Main.Controls.Add(this.cb_USBCableOptimized, 0, 1);
      this.tlp_Main.Controls.Add(this.cb_ExtClkMode, 0, 0);
      this.tlp_Main.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlp_Main.Location = new System.Drawing.Point(0, 0);
      this.tlp_Main.Name = "tlp_Main";
      this.tlp_Main.RowCount = 7;
      this.tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
      this.tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlp_Main.Size = new System.Drawing.Size(300, 175);
      this.tlp_Main.TabIndex = 0;
      // 
      // cb_DeleteAlways
      // 
      this.cb_DeleteAlways.Dock = System.Windows.Forms.DockStyle.Top;
      this.cb_DeleteAlways.Location = new System.Drawing.Point(12, 148);
      this.cb_DeleteAlways.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.cb_DeleteAlways.Name = "cb_DeleteAlways";
      this.cb_DeleteAlways.Properties.Caption = LanguageSupport.Strings.trc_DeleteWithoutOffer;
      this.cb_DeleteAlways.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.cb_DeleteAlways.Properties.RadioGroupIndex = 0;
      this.cb_DeleteAlways.Size = new System.Drawing.Size(288, 19);
      this.cb_DeleteAlways.TabIndex = 6;
      this.cb_DeleteAlways.TabStop = false;
      // 
      // cb_Offer
      // 
      this.cb_Offer.Dock = System.Windows.Forms.DockStyle.Top;
      this.cb_Offer.Location = new System.Drawing.Point(12, 124);
      this.cb_Offer.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.cb_Offer.Name = "cb_Offer";
      this.cb_Offer.Properties.Caption = LanguageSupport.Strings.trc_TryOffer;
      this.cb_Offer.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.cb_Offer.Properties.RadioGroupIndex = 0;
      this.cb_Offer.Size = new System.Drawing.Size(288, 19);
      this.cb_Offer.TabIndex = 5;
      this.cb_Offer.TabStop = false;
      // 
      // cb_DontDelete
      // 
      this.cb_DontDelete.Dock = System.Windows.Forms.DockStyle.Top;
      this.cb_DontDelete.Location = new System.Drawing.Point(12, 100);
      this.cb_DontDelete.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.cb_DontDelete.Name = "cb_DontDelete";
      this.cb_DontDelete.Properties.Caption = LanguageSupport.Strings.trc_DontDeleteAtConnect;
      this.cb_DontDelete.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.cb_DontDelete.Properties.RadioGroupIndex = 0;
      this.cb_DontDelete.Size = new System.Drawing.Size(288, 19);
      this.cb_DontDelete.TabIndex = 4;
      this.cb_DontDelete.TabStop = false;
      // 
      // lbl_DontDeleteAtOnline
      // 
      this.lbl_DontDeleteAtOnline.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.lbl_DontDeleteAtOnline.Dock = System.Windows.Forms.DockStyle.Top;
      this.lbl_DontDeleteAtOnline.Location = new System.Drawing.Point(0, 76);
      this.lbl_DontDeleteAtOnline.Margin = new System.Windows.Forms.Padding(0);
      this.lbl_DontDeleteAtOnline.Name = "lbl_DontDeleteAtOnline";
      this.lbl_DontDeleteAtOnline.Size = new System.Drawing.Size(300, 20);
      this.lbl_DontDeleteAtOnline.TabIndex = 3;
      this.lbl_DontDeleteAtOnline.Text = LanguageSupport.Strings.trc_DontDeleteAtOnline;
      // 
      // cb_ICSReading
      // 
      this.cb_ICSReading.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ICSReading", true));
      this.cb_ICSReading.Dock = System.Windows.Forms.DockStyle.Top;
      this.cb_ICSReading.Location = new System.Drawing.Point(0, 48);
      this.cb_ICSReading.Margin = new System.Windows.Forms.Padding(0);
      this.cb_ICSReading.Name = "cb_ICSReading";
      this.cb_ICSReading.Properties.Caption = LanguageSupport.Strings.trc_DataRead;
      this.cb_ICSReading.Size = new System.Drawing.Size(300, 19);
      this.cb_ICSReading.TabIndex = 2;
      // 
      // cb_USBCableOptimized
      // 
      this.cb_USBCableOptimized.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "USBCableOptimized", true));
      this.cb_USBCableOptimized.Dock = System.Windows.Forms.DockStyle.Top;
      this.cb_USBCableOptimized.Location = new System.Drawing.Point(0, 24);
      this.cb_USBCableOptimized.Margin = new System.Windows.Forms.Padding(0);
      this.cb_USBCableOptimized.Name = "cb_USBCableOptimized";
      this.cb_USBCableOptimized.Properties.Caption = LanguageSupport.Strings.trc_CableOptimized;
      this.cb_USBCableOptimized.Size = new System.Drawing.Size(300, 19);
      this.cb_USBCableOptimized.TabIndex = 1;
      // 
      // cb_ExtClkMode
      // 
      this.cb_ExtClkMode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ExtClkMode", true));
      this.cb_ExtClkMode.Dock = System.Windows.Forms.DockStyle.Top;
      this.cb_ExtClkMode.Location = new System.Drawing.Point(0, 0);
      this.cb_ExtClkMode.Margin = new System.Windows.Forms.Padding(0);
      this.cb_ExtClkMode.Name = "cb_ExtClkMode";
      this.cb_ExtClkMode.Properties.Caption = LanguageSupport.Strings.trc_CableOptimized2;
      this.cb_ExtClkMode.Size = new System.Drawing.Size(300, 19);
      this.cb_ExtClkMode.TabIndex = 0;
      // 
      // OfflineDeviceProviderModIndOptSheet
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this.tlp_Main);
      this.Name = "OfflineDeviceProviderModIndOptSheet";
      this.Size = new System.Drawing.Size(300, 175);
      this.Text = "Настройки";
      this.OnGetControlToSettings += new ControlSettingsEventHandler(this.OfflineDeviceProviderModIndOptSheet_OnGetControlToSettings);
      this.OnSettingsToControl += new ControlSettingsEventHandler(this.OfflineDeviceProviderModIndOptSheet_OnSettingsToControl);
      ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
      this.tlp_Main.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.cb_DeleteAlways.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cb_Offer.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cb_DontDelete.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cb_ICSReading.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cb_USBCableOptimized.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cb_ExtClkMode.Properties)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
