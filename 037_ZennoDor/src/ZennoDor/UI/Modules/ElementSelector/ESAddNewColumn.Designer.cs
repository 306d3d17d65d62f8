using GarraTix;
using GarraTix.UI.Extenders;
using ZennoDor.Classes;
using ZennoDor.correlation;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.StagesViewer;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.ElementSelector
{
  public partial class ESAddNewColumn : XtraForm
  {
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new Container();
      this.groupParameters = new GroupControl();
      this.labelName = new LabelControl();
      this.edImage = new ImageComboBoxEdit();
      this.edCaption = new ButtonEdit();
      this.checkByAlias = new CheckEdit();
      this.checkByImage = new CheckEdit();
      this.checkByName = new CheckEdit();
      this.checkByCaption = new CheckEdit();
      this.buttonCancel = new SimpleButton();
      this.buttonOK = new SimpleButton();
      this.validationProvider = new DXValidationProvider(this.components);
      this.edName = new TextEdit();
      this.labelAlignment = new LabelControl();
      this.edAlignment = new ComboBoxEdit();
      ((ISupportInitialize) edImage.Properties).BeginInit();
      ((ISupportInitialize) edCaption.Properties).BeginInit();
      ((ISupportInitialize) checkByAlias.Properties).BeginInit();
      ((ISupportInitialize) checkByImage.Properties).BeginInit();
      ((ISupportInitialize) checkByName.Properties).BeginInit();
      ((ISupportInitialize) checkByCaption.Properties).BeginInit();
      ((ISupportInitialize) validationProvider).BeginInit();
      ((ISupportInitialize) edName.Properties).BeginInit();
      ((ISupportInitialize) groupParameters).BeginInit();
      this.groupParameters.SuspendLayout();
      ((ISupportInitialize) edAlignment.Properties).BeginInit();
      this.SuspendLayout();
      this.groupParameters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.groupParameters.Controls.Add((Control) this.labelAlignment);
      this.groupParameters.Controls.Add((Control) this.edAlignment);
      this.groupParameters.Controls.Add((Control) this.edName);
      this.groupParameters.Controls.Add((Control) this.labelName);
      this.groupParameters.Controls.Add((Control) this.edImage);
      this.groupParameters.Controls.Add((Control) this.edCaption);
      this.groupParameters.Controls.Add((Control) this.checkByAlias);
      this.groupParameters.Controls.Add((Control) this.checkByImage);
      this.groupParameters.Controls.Add((Control) this.checkByName);
      this.groupParameters.Controls.Add((Control) this.checkByCaption);
      this.groupParameters.Location = new Point(0, 0);
      this.groupParameters.Name = "container";
      this.groupParameters.Size = new Size(417, 171);
      this.groupParameters.TabIndex = 0;
      this.groupParameters.Text = "Параметры";
      this.labelName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.labelName.Location = new Point(12, 114);
      this.labelName.Name = "label2";
      this.labelName.Size = new Size(120, 13);
      this.labelName.TabIndex = 6;
      this.labelName.Text = "Имя параметра:";
      this.edImage.Location = new Point(146, 50);
      this.edImage.Name = "edImage";
      this.edImage.Properties.ActionButtonIndex = 1;
      this.edImage.Properties.AllowNullInput = DefaultBoolean.True;
      this.edImage.Properties.Buttons.AddRange(new EditorButton[2]
      {
        new EditorButton(ButtonPredefines.Delete),
        new EditorButton(ButtonPredefines.Combo)
      });
      this.edImage.Properties.ButtonClick += new ButtonPressedEventHandler(this.edImage_ButtonClick);
      this.edImage.Size = new Size(259, 20);
      this.edImage.TabIndex = 3;
      this.edCaption.Location = new Point(146, 24);
      this.edCaption.Name = "edCaption";
      this.edCaption.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton()
      });
      this.edCaption.Size = new Size(259, 20);
      this.edCaption.TabIndex = 1;
      this.edCaption.ButtonClick += new ButtonPressedEventHandler(this.edCaption_ButtonClick);
      this.edCaption.EditValueChanged += new EventHandler(this.edCaption_EditValueChanged);
      this.checkByAlias.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.checkByAlias.Location = new Point(162, 86);
      this.checkByAlias.Name = "checkByAlias";
      this.checkByAlias.Properties.Caption = "По псевдониму";
      this.checkByAlias.Properties.CheckStyle = CheckStyles.Radio;
      this.checkByAlias.Properties.RadioGroupIndex = 1;
      this.checkByAlias.Size = new Size(144, 20);
      this.checkByAlias.TabIndex = 5;
      this.checkByAlias.TabStop = false;
      this.checkByAlias.CheckedChanged += new EventHandler(this.aliasMode_CheckedChanged);
      this.checkByImage.Location = new Point(12, 50);
      this.checkByImage.Name = "checkByImage";
      this.checkByImage.Properties.Caption = "По изображению";
      this.checkByImage.Properties.CheckStyle = CheckStyles.Radio;
      this.checkByImage.Properties.RadioGroupIndex = 0;
      this.checkByImage.Size = new Size(120, 20);
      this.checkByImage.TabIndex = 2;
      this.checkByImage.TabStop = false;
      this.checkByImage.CheckedChanged += new EventHandler(this.captionMode_CheckedChanged);
      this.checkByName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.checkByName.EditValue = (object) true;
      this.checkByName.Location = new Point(12, 86);
      this.checkByName.Name = "checkByName";
      this.checkByName.Properties.Caption = "По имени";
      this.checkByName.Properties.CheckStyle = CheckStyles.Radio;
      this.checkByName.Properties.RadioGroupIndex = 1;
      this.checkByName.Size = new Size(144, 20);
      this.checkByName.TabIndex = 4;
      this.checkByName.CheckedChanged += new EventHandler(this.aliasMode_CheckedChanged);
      this.checkByCaption.EditValue = (object) true;
      this.checkByCaption.Location = new Point(12, 24);
      this.checkByCaption.Name = "checkByCaption";
      this.checkByCaption.Properties.Caption = "По отображаемому заголовку";
      this.checkByCaption.Properties.CheckStyle = CheckStyles.Radio;
      this.checkByCaption.Properties.RadioGroupIndex = 0;
      this.checkByCaption.Size = new Size(120, 20);
      this.checkByCaption.TabIndex = 0;
      this.checkByCaption.CheckedChanged += new EventHandler(this.captionMode_CheckedChanged);
      this.buttonCancel.Anchor = AnchorStyles.Bottom;
      this.buttonCancel.DialogResult = DialogResult.Cancel;
      this.buttonCancel.Location = new Point(223, 181);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new Size(75, 23);
      this.buttonCancel.TabIndex = 2;
      this.buttonCancel.Text = "Отмена";
      this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
      this.buttonOK.Anchor = AnchorStyles.Bottom;
      this.buttonOK.Location = new Point(120, 181);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new Size(75, 23);
      this.buttonOK.TabIndex = 1;
      this.buttonOK.Text = "ОК";
      this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
      this.validationProvider.ValidationMode = ValidationMode.Auto;
      this.edName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.edName.Location = new Point(146, 111);
      this.edName.Name = "edName";
      this.edName.Size = new Size(259, 20);
      this.edName.TabIndex = 7;
      this.labelAlignment.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.labelAlignment.Location = new Point(12, 140);
      this.labelAlignment.Name = "labelControl1";
      this.labelAlignment.Size = new Size(51, 13);
      this.labelAlignment.TabIndex = 9;
      this.labelAlignment.Text = "Выравнивание:";
      this.edAlignment.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.edAlignment.Location = new Point(146, 137);
      this.edAlignment.Name = "comboBoxEdit1";
      this.edAlignment.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Combo)
      });
      this.edAlignment.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
      this.edAlignment.Size = new Size(259, 20);
      this.edAlignment.TabIndex = 8;
      this.edAlignment.SelectedIndexChanged += new EventHandler(this.edAlignment_SelectedIndexChanged);
      this.AcceptButton = (IButtonControl) this.buttonOK;
      this.AutoScaleDimensions = new SizeF(96f, 96f);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.CancelButton = (IButtonControl) this.buttonCancel;
      this.ClientSize = new Size(417, 211);
      this.Controls.Add((Control) this.buttonCancel);
      this.Controls.Add((Control) this.buttonOK);
      this.Controls.Add((Control) this.groupParameters);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.Name = nameof (ESAddNewColumn);
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Добавление нового столбца";
      this.TopMost = true;
      this.Load += new EventHandler(this.tth);
      ((ISupportInitialize) validationProvider).EndInit();
      ((ISupportInitialize) edName.Properties).EndInit();
      ((ISupportInitialize) checkByAlias.Properties).EndInit();
      ((ISupportInitialize) checkByName.Properties).EndInit();
      ((ISupportInitialize) groupParameters).EndInit();
      this.groupParameters.ResumeLayout(false);
      this.groupParameters.PerformLayout();
      ((ISupportInitialize) edAlignment.Properties).EndInit();
      ((ISupportInitialize) edImage.Properties).EndInit();
      ((ISupportInitialize) edCaption.Properties).EndInit();
      ((ISupportInitialize) checkByImage.Properties).EndInit();
      ((ISupportInitialize) checkByCaption.Properties).EndInit();
      this.ResumeLayout(false);
    }

    private void LoadImages(DevExpress.Utils.ImageCollection images)
    {
      if (images == null)
        return;
      int height = this.edImage.Height;
      ImageCollection copy = images.createCopy();
      this.edImage.Properties.SmallImages = (object) copy;
      DevExpress.XtraEditors.Controls.ImageComboBoxItem[] comboBoxItemArray = new DevExpress.XtraEditors.Controls.ImageComboBoxItem[copy.Images.Count];
      for (int index = 0; index < copy.Images.Count; ++index)
        comboBoxItemArray[index] = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Path.ChangeExtension(copy.Images.Keys[index], (string) null), (object) images.Images.Keys[index], index);
      this.edImage.Properties.Items.AddRange(comboBoxItemArray);
      this.Height += this.edImage.Height - height;
    }
  }
}
