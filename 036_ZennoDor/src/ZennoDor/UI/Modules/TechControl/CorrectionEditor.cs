/*
 * Dialog that takes a date-time and a whole-number minute count; OK and Cancel (also Enter and
 * Escape) close it with a DialogResult, after which callers read the entries through GetDate and
 * GetValue.
 */
using System;
using System.ComponentModel;
using System.Security;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;


namespace ZennoDor.UI.Modules.TechControl 

{
public class CorrectionEditor : XtraForm
{
  private IContainer components;
  private LayoutControl layoutControl1;
  private LayoutControlGroup Root;
  private SimpleButton cancelButton;
  private SimpleButton okButton;
  private SpinEdit chambUsageEdit;
  private DateEdit datePicker;
  private LayoutControlItem dateItem;
  private LayoutControlItem chambUsageItem;
  private LayoutControlItem okButtonItem;
  private LayoutControlItem cancelButtonItem;
  private EmptySpaceItem emptySpaceItem;

  public CorrectionEditor()
  {
    InitializeComponent();

    // Both receive the same instant, so the picker starts at construction time and rejects later
    // dates.
    datePicker.Properties.MaxValue = datePicker.DateTime = DateTime.Now;
  }

  
  public DateTime GetDate()
  {
    return datePicker.DateTime;
  }

  public int GetValue()
  {
      // The editor starts at 0 and is capped at 10000000, so the conversion stays within int
      // range.
      return Convert.ToInt32(chambUsageEdit.EditValue);
  }

  
  private void chambUsageEdit_EditValueChanged(object sender, EventArgs e)
  {
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
      components.Dispose();

    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    layoutControl1 = new LayoutControl();
    cancelButton = new SimpleButton();
    okButton = new SimpleButton();
    chambUsageEdit = new SpinEdit();
    datePicker = new DateEdit();
    Root = new LayoutControlGroup();
    dateItem = new LayoutControlItem();
    chambUsageItem = new LayoutControlItem();
    okButtonItem = new LayoutControlItem();
    cancelButtonItem = new LayoutControlItem();
    emptySpaceItem = new EmptySpaceItem();
    ((ISupportInitialize) layoutControl1).BeginInit();
    layoutControl1.SuspendLayout();
    ((ISupportInitialize) chambUsageEdit.Properties).BeginInit();
    ((ISupportInitialize) datePicker.Properties.CalendarTimeProperties).BeginInit();
    ((ISupportInitialize) datePicker.Properties).BeginInit();
    ((ISupportInitialize) Root).BeginInit();
    ((ISupportInitialize) dateItem).BeginInit();
    ((ISupportInitialize) chambUsageItem).BeginInit();
    ((ISupportInitialize) okButtonItem).BeginInit();
    ((ISupportInitialize) cancelButtonItem).BeginInit();
    ((ISupportInitialize) emptySpaceItem).BeginInit();
    SuspendLayout();
    layoutControl1.AllowCustomization = false;
    layoutControl1.Controls.Add(cancelButton);
    layoutControl1.Controls.Add(okButton);
    layoutControl1.Controls.Add(chambUsageEdit);
    layoutControl1.Controls.Add(datePicker);
    layoutControl1.Dock = DockStyle.Fill;
    layoutControl1.Location = new System.Drawing.Point(0, 0);
    layoutControl1.Name = "kctLayoutControl1";
    layoutControl1.Root = Root;
    layoutControl1.Size = new System.Drawing.Size(260, 74);
    layoutControl1.TabIndex = 0;
    cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    cancelButton.Location = new System.Drawing.Point(169, 50);
    cancelButton.Name = "kctCancelBtn";
    cancelButton.Size = new System.Drawing.Size(89, 22);
    cancelButton.StyleController = layoutControl1;
    cancelButton.TabIndex = 7;
    cancelButton.Text = "Отмена";
    okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
    okButton.Location = new System.Drawing.Point(80, 50);
    okButton.Name = "kctOkBtn";
    okButton.Size = new System.Drawing.Size(85, 22);
    okButton.StyleController = layoutControl1;
    okButton.TabIndex = 6;
    okButton.Text = "Ок";
    chambUsageEdit.EditValue = new decimal(new int[4]);
    chambUsageEdit.Location = new System.Drawing.Point(85, 26);
    chambUsageEdit.Name = "kctChambUsage";
    chambUsageEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
    {
      new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
    });
    chambUsageEdit.Properties.DisplayFormat.FormatString = "0.##";
    chambUsageEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    chambUsageEdit.Properties.EditFormat.FormatString = "0.##";
    chambUsageEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    chambUsageEdit.Properties.IsFloatValue = false;
    chambUsageEdit.Properties.Mask.EditMask = "0.##";
    chambUsageEdit.Properties.MaxValue = new decimal(new int[4]
    {
      10000000,
      0,
      0,
      0
    });
    chambUsageEdit.Size = new System.Drawing.Size(173, 20);
    chambUsageEdit.StyleController = layoutControl1;
    chambUsageEdit.TabIndex = 5;
    chambUsageEdit.EditValueChanged += chambUsageEdit_EditValueChanged;
    datePicker.EditValue = null;
    datePicker.Location = new System.Drawing.Point(85, 2);
    datePicker.Name = "kctDatePicker";
    datePicker.Properties.Appearance.Options.UseTextOptions = true;
    datePicker.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    datePicker.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
    {
      new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
    });
    datePicker.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
    datePicker.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
    {
      new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
    });
    datePicker.Properties.DisplayFormat.FormatString = "MM/dd/yyyy hh:mm";
    datePicker.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
    datePicker.Properties.EditFormat.FormatString = "MM/dd/yyyy hh:mm";
    datePicker.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
    datePicker.Properties.Mask.EditMask = "MM/dd/yyyy hh:mm";
    datePicker.Size = new System.Drawing.Size(173, 20);
    datePicker.StyleController = layoutControl1;
    datePicker.TabIndex = 4;
    Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
    Root.GroupBordersVisible = false;
    Root.Items.AddRange(new BaseLayoutItem[5]
    {
      dateItem,
      chambUsageItem,
      okButtonItem,
      cancelButtonItem,
      emptySpaceItem
    });
    Root.Name = "Root";
    Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
    Root.Size = new System.Drawing.Size(260, 74);
    Root.TextVisible = false;
    dateItem.Control = datePicker;
    dateItem.Location = new System.Drawing.Point(0, 0);
    dateItem.Name = "kctDate";
    dateItem.Size = new System.Drawing.Size(260, 24);
    dateItem.Text = "Дата";
    dateItem.TextSize = new System.Drawing.Size(71, 13);
    chambUsageItem.Control = chambUsageEdit;
    chambUsageItem.Location = new System.Drawing.Point(0, 24);
    chambUsageItem.Name = "kctChambUsageItem";
    chambUsageItem.Size = new System.Drawing.Size(260, 24);
    chambUsageItem.Text = "Время (мин)";
    chambUsageItem.TextSize = new System.Drawing.Size(71, 13);
    okButtonItem.Control = okButton;
    okButtonItem.Location = new System.Drawing.Point(78, 48);
    okButtonItem.Name = "kctOkBtnItem";
    okButtonItem.Size = new System.Drawing.Size(89, 26);
    okButtonItem.TextSize = new System.Drawing.Size(0, 0);
    okButtonItem.TextVisible = false;
    cancelButtonItem.Control = cancelButton;
    cancelButtonItem.Location = new System.Drawing.Point(167, 48);
    cancelButtonItem.Name = "kctCancelBtnItem";
    cancelButtonItem.Size = new System.Drawing.Size(93, 26);
    cancelButtonItem.TextSize = new System.Drawing.Size(0, 0);
    cancelButtonItem.TextVisible = false;
    emptySpaceItem.AllowHotTrack = false;
    emptySpaceItem.Location = new System.Drawing.Point(0, 48);
    emptySpaceItem.Name = "kctEmptySpaceItem";
    emptySpaceItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
    emptySpaceItem.Size = new System.Drawing.Size(78, 26);
    emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
    emptySpaceItem.TextVisible = false;
    AcceptButton = okButton;
    AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
    AutoScaleMode = AutoScaleMode.Dpi;
    CancelButton = cancelButton;
    ClientSize = new System.Drawing.Size(260, 74);
    Controls.Add(layoutControl1);
    FormBorderStyle = FormBorderStyle.FixedToolWindow;
    MaximizeBox = false;
    MinimizeBox = false;
    Name = "CorrectionEditor";
    ShowInTaskbar = false;
    StartPosition = FormStartPosition.CenterParent;
    Text = "Редактор коррекции";
    ((ISupportInitialize) layoutControl1).EndInit();
    layoutControl1.ResumeLayout(false);
    ((ISupportInitialize) chambUsageEdit.Properties).EndInit();
    ((ISupportInitialize) datePicker.Properties.CalendarTimeProperties).EndInit();
    ((ISupportInitialize) datePicker.Properties).EndInit();
    ((ISupportInitialize) Root).EndInit();
    ((ISupportInitialize) dateItem).EndInit();
    ((ISupportInitialize) chambUsageItem).EndInit();
    ((ISupportInitialize) okButtonItem).EndInit();
    ((ISupportInitialize) cancelButtonItem).EndInit();
    ((ISupportInitialize) emptySpaceItem).EndInit();
    ResumeLayout(false);
  }
}
}
