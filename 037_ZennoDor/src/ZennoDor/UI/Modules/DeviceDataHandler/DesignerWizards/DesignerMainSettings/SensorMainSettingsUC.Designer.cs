using System;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using ZennoDor.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DryIoc;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
	public class SensorMainSettingsUC : BasicMainSettingsUC
	{
		private System.ComponentModel.IContainer components = null;
		private PanelControl pnlItemFixationTime;
		private LabelControl lblFixationTime;
		private SpinEdit fpSpinEdit1;
		private LabelControl lblImage;
		private ImageComboBoxEdit cmbItemImage;
		private ButtonEdit btnItemDescription;
		private GroupControl grpOnStatus;
		private LabelControl lblColor;
		private ColorEdit txtColor;
		private LabelControl lblDescription;
		private GroupControl grpOffStatus;
		private CheckEdit chkEnableOffStatus;
		private LabelControl label1;
		private ColorEdit txtOffColor;
		private LabelControl label4;
		private ButtonEdit btnItemOffDescription;
		private LabelControl label3;
		private ImageComboBoxEdit cmbItemOffImage;

		private SensorMainSettings settings = new SensorMainSettings();

		public SensorMainSettingsUC()
		{
			InitializeComponent();
			txtColor.EditValue = 0;
			txtOffColor.EditValue = 0;
		}

		public SensorMainSettingsUC(
			IZennoDor _baseShellProvider,
			Guid _CurrGuid,
			System.Collections.Generic.List<ZennoDor.Modules.DeviceDataHandler.DesignerParam> _ParamsList,
			ZennoDor.Modules.DeviceDataHandler.DesignerParamExpression currParam)
			: base(_baseShellProvider, _CurrGuid, _ParamsList)
		{
			InitializeComponent();
			txtColor.EditValue = 0;
			txtOffColor.EditValue = 0;
			ImageCollection smallImages = DesignerPanel.SmallImages;
			ImageComboBoxItem[] items = new ImageComboBoxItem[smallImages.Images.Count];
			for (int index = 0; index < smallImages.Images.Count; ++index)
				items[index] = new ImageComboBoxItem(System.IO.Path.ChangeExtension(smallImages.Images.Keys[index], null), smallImages.Images.Keys[index], index);
			cmbItemImage.Properties.SmallImages = DesignerPanel.SmallImages;
			cmbItemImage.Properties.Items.AddRange(items);
			txtColor.Color = System.Drawing.Color.FromArgb(currParam.GraphColor);
			cmbItemOffImage.Properties.SmallImages = DesignerPanel.SmallImages;
			cmbItemOffImage.Properties.Items.AddRange(items);
		}

		private void SensorMainSettingsUC_Load(object sender, EventArgs e)
		{
		}

		public override BasicMainSettings GetSettings() => new SensorMainSettings
		{
			FixationTime = (int)(decimal)fpSpinEdit1.EditValue,
			Description = settings.Description,
			Image = cmbItemImage.EditValue != null ? cmbItemImage.EditValue.ToString() : null,
			Color = (int)txtColor.EditValue,
			EnableOffStatus = chkEnableOffStatus.Checked,
			OffDescription = settings.OffDescription,
			OffImage = cmbItemOffImage.EditValue != null ? cmbItemOffImage.EditValue.ToString() : null,
			OffColor = (int)txtOffColor.EditValue
		};

		public override void RestoreSettings(BasicMainSettings settings)
		{
			SensorMainSettings sensorMainSettings = settings as SensorMainSettings;
			this.settings = sensorMainSettings ?? new SensorMainSettings();
			if (sensorMainSettings == null)
				return;
			fpSpinEdit1.EditValue = sensorMainSettings.FixationTime;
			btnItemDescription.EditValue = sensorMainSettings.DescriptionCaption;
			cmbItemImage.EditValue = sensorMainSettings.Image;
			txtColor.EditValue = sensorMainSettings.Color;
			chkEnableOffStatus.Checked = sensorMainSettings.EnableOffStatus;
			btnItemOffDescription.EditValue = sensorMainSettings.OffDescriptionCaption;
			cmbItemOffImage.EditValue = sensorMainSettings.OffImage;
			txtOffColor.EditValue = sensorMainSettings.OffColor;
			ChkEnableOffStatusCheckedChanged(chkEnableOffStatus, EventArgs.Empty);
		}

		private void ChkEnableOffStatusCheckedChanged(object sender, EventArgs e)
		{
			bool enabled = chkEnableOffStatus.Checked;
			txtOffColor.Enabled = enabled;
			label1.Enabled = enabled;
			cmbItemOffImage.Enabled = enabled;
			label3.Enabled = enabled;
			btnItemOffDescription.Enabled = enabled;
			label4.Enabled = enabled;
		}

		private void BtnItemDescription_ButtonClick(
			object sender,
			ButtonPressedEventArgs e)
		{
			DeviceMultiCaption deviceMultiCaption = new DeviceMultiCaption(string.Empty);
			deviceMultiCaption.LoadMultiCaption(settings.Description);
			ConstructorEditCaptionForm editCaptionForm = new ConstructorEditCaptionForm()
			{
				RightToLeft = RightToLeft
			};
			TranslateExtendersUi.TranslateForm(editCaptionForm);
			editCaptionForm.multiCaption = deviceMultiCaption;
			editCaptionForm.ShowDialog(this);
			if (editCaptionForm.modified)
			{
				settings.Description = deviceMultiCaption.CreateStore();
				btnItemDescription.EditValueChanged -= new EventHandler(BtnItemDescriptionEditValueChanged);
				btnItemDescription.EditValue = MultiCaptionExtenders.get(settings.Description, string.Empty, Resolver.Resolve<ILocale>(((IResolverContext)GlobalSettings.Container).WithCurrentScope(((IResolverContext)GlobalSettings.Container).CurrentScope)).Locale);
				btnItemDescription.EditValueChanged += new EventHandler(BtnItemDescriptionEditValueChanged);
			}
		}

		private void BtnItemDescriptionEditValueChanged(object sender, EventArgs e)
		{
			if (btnItemDescription.EditValue == null)
				return;
			settings.DescriptionCaption = btnItemDescription.EditValue.ToString();
		}

		private void BtnItemOffDescription_ButtonClick(
			object sender,
			ButtonPressedEventArgs e)
		{
			DeviceMultiCaption deviceMultiCaption = new DeviceMultiCaption(string.Empty);
			deviceMultiCaption.LoadMultiCaption(settings.OffDescription);
			ConstructorEditCaptionForm editCaptionForm = new ConstructorEditCaptionForm()
			{
				RightToLeft = RightToLeft
			};
			TranslateExtendersUi.TranslateForm(editCaptionForm);
			editCaptionForm.multiCaption = deviceMultiCaption;
			editCaptionForm.ShowDialog(this);
			if (editCaptionForm.modified)
			{
				settings.OffDescription = deviceMultiCaption.CreateStore();
				btnItemOffDescription.EditValueChanged -= new EventHandler(BtnItemOffDescriptionEditValueChanged);
				btnItemOffDescription.EditValue = MultiCaptionExtenders.get(settings.OffDescription, string.Empty, Resolver.Resolve<ILocale>(((IResolverContext)GlobalSettings.Container).WithCurrentScope(((IResolverContext)GlobalSettings.Container).CurrentScope)).Locale);
				btnItemOffDescription.EditValueChanged += new EventHandler(BtnItemOffDescriptionEditValueChanged);
			}
		}

		private void BtnItemOffDescriptionEditValueChanged(object sender, EventArgs e)
		{
			if (btnItemOffDescription.EditValue == null)
				return;
			settings.OffDescriptionCaption = btnItemOffDescription.EditValue.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			pnlItemFixationTime = new PanelControl();
			lblFixationTime = new LabelControl();
			fpSpinEdit1 = new SpinEdit();
			lblImage = new LabelControl();
			cmbItemImage = new ImageComboBoxEdit();
			btnItemDescription = new ButtonEdit();
			grpOnStatus = new GroupControl();
			lblColor = new LabelControl();
			txtColor = new ColorEdit();
			lblDescription = new LabelControl();
			grpOffStatus = new GroupControl();
			chkEnableOffStatus = new CheckEdit();
			label1 = new LabelControl();
			txtOffColor = new ColorEdit();
			label4 = new LabelControl();
			btnItemOffDescription = new ButtonEdit();
			label3 = new LabelControl();
			cmbItemOffImage = new ImageComboBoxEdit();
			((System.ComponentModel.ISupportInitialize)pnlItemFixationTime).BeginInit();
			pnlItemFixationTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)fpSpinEdit1.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cmbItemImage.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)btnItemDescription.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)grpOnStatus).BeginInit();
			grpOnStatus.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)txtColor.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)grpOffStatus).BeginInit();
			grpOffStatus.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)chkEnableOffStatus.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)txtOffColor.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)btnItemOffDescription.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cmbItemOffImage.Properties).BeginInit();
			SuspendLayout();
			pnlItemFixationTime.Controls.Add(lblFixationTime);
			pnlItemFixationTime.Controls.Add(fpSpinEdit1);
			pnlItemFixationTime.Dock = DockStyle.Top;
			pnlItemFixationTime.Location = new Point(0, 0);
			pnlItemFixationTime.Name = ResourceStrings.Decrypt("", 58819);
			pnlItemFixationTime.Size = new Size(351, 32);
			pnlItemFixationTime.TabIndex = 0;
			lblFixationTime.Location = new Point(14, 10);
			lblFixationTime.Name = ResourceStrings.Decrypt("", 63450);
			lblFixationTime.Size = new Size(211, 13);
			lblFixationTime.TabIndex = 2;
			lblFixationTime.Text = ResourceStrings.Decrypt("", 62034);
			fpSpinEdit1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			fpSpinEdit1.EditValue = new decimal(new int[4] { 0, 0, 0, 0 });
			fpSpinEdit1.Location = new Point(261, 7);
			fpSpinEdit1.Name = ResourceStrings.Decrypt("", 59654);
			fpSpinEdit1.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			fpSpinEdit1.Properties.Mask.EditMask = ResourceStrings.Decrypt("", 59746);
			fpSpinEdit1.Properties.MaxValue = new decimal(new int[4] { 86400, 0, 0, 0 });
			fpSpinEdit1.Size = new Size(80, 20);
			fpSpinEdit1.TabIndex = 3;
			lblImage.Location = new Point(14, 53);
			lblImage.Name = ResourceStrings.Decrypt("", 58582);
			lblImage.Size = new Size(34, 13);
			lblImage.TabIndex = 0;
			lblImage.Text = "Рисунок";
			cmbItemImage.Location = new Point(89, 50);
			cmbItemImage.Name = "cmbItemImage";
			cmbItemImage.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			cmbItemImage.Properties.DropDownRows = 12;
			cmbItemImage.Size = new Size(80, 20);
			cmbItemImage.TabIndex = 1;
			btnItemDescription.Location = new Point(89, 24);
			btnItemDescription.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			btnItemDescription.Name = ResourceStrings.Decrypt("", 59991);
			btnItemDescription.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton()
			});
			btnItemDescription.Size = new Size(252, 20);
			btnItemDescription.TabIndex = 33;
			btnItemDescription.ButtonClick += new ButtonPressedEventHandler(BtnItemDescription_ButtonClick);
			btnItemDescription.EditValueChanged += new EventHandler(BtnItemDescriptionEditValueChanged);
			grpOnStatus.Controls.Add(lblColor);
			grpOnStatus.Controls.Add(txtColor);
			grpOnStatus.Controls.Add(lblDescription);
			grpOnStatus.Controls.Add(btnItemDescription);
			grpOnStatus.Controls.Add(lblImage);
			grpOnStatus.Controls.Add(cmbItemImage);
			grpOnStatus.Dock = DockStyle.Top;
			grpOnStatus.Location = new Point(0, 32);
			grpOnStatus.Name = ResourceStrings.Decrypt("", 61809);
			grpOnStatus.Size = new Size(351, 75);
			grpOnStatus.TabIndex = 34;
			grpOnStatus.Text = ResourceStrings.Decrypt("", 59725);
			lblColor.Location = new Point(181, 53);
			lblColor.Name = ResourceStrings.Decrypt("", 59766);
			lblColor.Size = new Size(29, 13);
			lblColor.TabIndex = 36;
			lblColor.Text = "Цвет";
			txtColor.EditValue = Color.Empty;
			txtColor.Location = new Point(241, 50);
			txtColor.Name = "txtColor";
			txtColor.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			txtColor.Properties.ShowSystemColors = false;
			txtColor.Properties.StoreColorAsInteger = true;
			txtColor.Size = new Size(100, 20);
			txtColor.TabIndex = 35;
			lblDescription.Location = new Point(14, 27);
			lblDescription.Name = ResourceStrings.Decrypt("", 62464);
			lblDescription.Size = new Size(57, 13);
			lblDescription.TabIndex = 34;
			lblDescription.Text = ResourceStrings.Decrypt("", 62768);
			grpOffStatus.Controls.Add(chkEnableOffStatus);
			grpOffStatus.Controls.Add(label1);
			grpOffStatus.Controls.Add(txtOffColor);
			grpOffStatus.Controls.Add(label4);
			grpOffStatus.Controls.Add(btnItemOffDescription);
			grpOffStatus.Controls.Add(label3);
			grpOffStatus.Controls.Add(cmbItemOffImage);
			grpOffStatus.Dock = DockStyle.Fill;
			grpOffStatus.Location = new Point(0, 107);
			grpOffStatus.Name = ResourceStrings.Decrypt("", 58551);
			grpOffStatus.Size = new Size(351, 97);
			grpOffStatus.TabIndex = 35;
			grpOffStatus.Text = ResourceStrings.Decrypt("", 57503);
			chkEnableOffStatus.Location = new Point(14, 23);
			chkEnableOffStatus.Name = ResourceStrings.Decrypt("", 61632);
			chkEnableOffStatus.Properties.Caption = ResourceStrings.Decrypt("", 62763);
			chkEnableOffStatus.Size = new Size(327, 20);
			chkEnableOffStatus.TabIndex = 37;
			chkEnableOffStatus.CheckedChanged += new EventHandler(ChkEnableOffStatusCheckedChanged);
			label1.Enabled = false;
			label1.Location = new Point(181, 75);
			label1.Name = "label1";
			label1.Size = new Size(29, 13);
			label1.TabIndex = 36;
			label1.Text = "Цвет";
			txtOffColor.EditValue = Color.Empty;
			txtOffColor.Enabled = false;
			txtOffColor.Location = new Point(241, 72);
			txtOffColor.Name = "txtOffColor";
			txtOffColor.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			txtOffColor.Properties.ShowSystemColors = false;
			txtOffColor.Properties.StoreColorAsInteger = true;
			txtOffColor.Size = new Size(100, 20);
			txtOffColor.TabIndex = 35;
			label4.Enabled = false;
			label4.Location = new Point(14, 49);
			label4.Name = ResourceStrings.Decrypt("", 59577);
			label4.Size = new Size(57, 13);
			label4.TabIndex = 34;
			label4.Text = ResourceStrings.Decrypt("", 62768);
			btnItemOffDescription.Enabled = false;
			btnItemOffDescription.Location = new Point(89, 46);
			btnItemOffDescription.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			btnItemOffDescription.Name = ResourceStrings.Decrypt("", 59191);
			btnItemOffDescription.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton()
			});
			btnItemOffDescription.Size = new Size(252, 20);
			btnItemOffDescription.TabIndex = 33;
			btnItemOffDescription.ButtonClick += new ButtonPressedEventHandler(BtnItemOffDescription_ButtonClick);
			btnItemOffDescription.EditValueChanged += new EventHandler(BtnItemOffDescriptionEditValueChanged);
			label3.Enabled = false;
			label3.Location = new Point(14, 75);
			label3.Name = "label3";
			label3.Size = new Size(34, 13);
			label3.TabIndex = 0;
			label3.Text = "Рисунок";
			cmbItemOffImage.Enabled = false;
			cmbItemOffImage.Location = new Point(89, 72);
			cmbItemOffImage.Name = ResourceStrings.Decrypt("", 62355);
			cmbItemOffImage.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			cmbItemOffImage.Properties.DropDownRows = 12;
			cmbItemOffImage.Size = new Size(80, 20);
			cmbItemOffImage.TabIndex = 1;
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			Controls.Add(grpOffStatus);
			Controls.Add(grpOnStatus);
			Controls.Add(pnlItemFixationTime);
			Name = ResourceStrings.Decrypt("", 62935);
			Size = new Size(351, 204);
			Load += new EventHandler(SensorMainSettingsUC_Load);
			((System.ComponentModel.ISupportInitialize)pnlItemFixationTime).EndInit();
			pnlItemFixationTime.ResumeLayout(false);
			pnlItemFixationTime.PerformLayout();
			((System.ComponentModel.ISupportInitialize)fpSpinEdit1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cmbItemImage.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)btnItemDescription.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)grpOnStatus).EndInit();
			grpOnStatus.ResumeLayout(false);
			grpOnStatus.PerformLayout();
			((System.ComponentModel.ISupportInitialize)txtColor.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)grpOffStatus).EndInit();
			grpOffStatus.ResumeLayout(false);
			grpOffStatus.PerformLayout();
			((System.ComponentModel.ISupportInitialize)chkEnableOffStatus.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)txtOffColor.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)btnItemOffDescription.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cmbItemOffImage.Properties).EndInit();
			ResumeLayout(false);
		}
	}
}
