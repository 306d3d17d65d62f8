/*
 * A DevExpress user control that edits a sensor's main settings: the fixation time, plus a
 * caption, icon and color for the on state and, optionally, for the off state. RestoreSettings
 * fills the editors from a SensorMainSettings and keeps that object in the settings field.
 * GetSettings builds a new SensorMainSettings from the editors, but takes Description and
 * OffDescription from the field. Only the caption dialogs change those two values, while typing in
 * a caption box changes only the caption text held in the field. The off-state editors are enabled
 * only while the checkbox is checked.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DryIoc;
using System;
using System.ComponentModel;
using IContainer = System.ComponentModel.IContainer;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using ZennoDor.UI.Extenders;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
	public class SensorMainSettingsUC : BasicMainSettingsUC
	{
		private IContainer components = null;
		private PanelControl tableLayoutPanel1;
		private LabelControl label1;
		private SpinEdit fixtime;
		private LabelControl label5;
		private ImageComboBoxEdit image;
		private ButtonEdit description;
		private GroupControl groupControl2;
		private LabelControl label4;
		private ColorEdit color;
		private LabelControl label3;
		private GroupControl groupControl3;
		private CheckEdit enableOffStatus;
		private LabelControl label2;
		private ColorEdit offColor;
		private LabelControl label8;
		private ButtonEdit offDescription;
		private LabelControl label6;
		private ImageComboBoxEdit offImage;

		/// <summary>
		/// Holds the last restored settings, or an empty instance. The caption handlers write into
		/// it, and GetSettings reads the multi-language Description and OffDescription from it.
		/// </summary>
		private SensorMainSettings settings = new SensorMainSettings();

		public SensorMainSettingsUC()
		{
			InitializeComponent();
			// The designer sets Color.Empty, but StoreColorAsInteger is on and GetSettings unboxes
			// EditValue as int. Starting from 0 keeps that cast valid when no color is ever
			// picked.
			color.EditValue = 0;
			offColor.EditValue = 0;
		}

		public SensorMainSettingsUC(IZennoDor _baseShellProvider, Guid _CurrGuid, System.Collections.Generic.List<DesignerParam> _ParamsList, DesignerParamExpression currParam)
			: base(_baseShellProvider, _CurrGuid, _ParamsList)
		{
			InitializeComponent();
			color.EditValue = 0;
			offColor.EditValue = 0;
			image.Properties.SmallImages = DesignerPanel.SmallImages;
			offImage.Properties.SmallImages = DesignerPanel.SmallImages;
			// Builds one item per image in the shared collection: the caption is the key without
			// its extension, the value is the key and the image index is i. For example, the key
			// "alarm.png" shows as "alarm" and stores "alarm.png", so Image in GetSettings holds
			// the key string.
			ImageCollection imCol = DesignerPanel.SmallImages;
			ImageComboBoxItem[] items = new ImageComboBoxItem[imCol.Images.Count];
			for (int i = 0; i < imCol.Images.Count; i++)
				items[i] = new ImageComboBoxItem(Path.ChangeExtension(imCol.Images.Keys[i], null), imCol.Images.Keys[i], i);

			image.Properties.Items.AddRange(items);

			offImage.Properties.Items.AddRange(items);

			// Seeds the on-state color from the parameter being designed; RestoreSettings later
			// overwrites it when it receives SensorMainSettings.
			color.Color = Color.FromArgb(currParam.GraphColor);
		}

		private void SensorMainSettingsUC_Load(object sender, EventArgs e)
		{
		}

		public override BasicMainSettings GetSettings()
		{
			return new SensorMainSettings
			{
				FixationTime = (int)(decimal)fixtime.EditValue,
				Description = settings.Description,
				Image = image.EditValue != null ? image.EditValue.ToString() : null,
				Color = (int)color.EditValue,
				EnableOffStatus = enableOffStatus.Checked,
				OffDescription = settings.OffDescription,
				OffImage = offImage.EditValue != null ? offImage.EditValue.ToString() : null,
				OffColor = (int)offColor.EditValue
			};
		}

		public override void RestoreSettings(BasicMainSettings settings)
		{
			var sensorMainSettings = settings as SensorMainSettings;
			// Any null or non-sensor input is replaced by a fresh instance, so the caption
			// handlers always have an object to write to. In that case the editors keep their
			// current values.
			this.settings = sensorMainSettings ?? new SensorMainSettings();

			var s = sensorMainSettings;
			if (s==null)return;

			fixtime.EditValue = (decimal)s.FixationTime;
			// The caption boxes show the plain caption text, not the multi-language store.
			description.EditValue = s.DescriptionCaption;
			image.EditValue = s.Image;
			color.EditValue = s.Color;
			enableOffStatus.Checked = s.EnableOffStatus;
			// CheckedChanged fires only when the value actually changes, so the handler is called
			// directly to keep the off-state editors' enabled state in line with a restored value
			// equal to the current one.
			enableOffStatus_CheckedChanged(enableOffStatus, EventArgs.Empty);
			offDescription.EditValue = s.OffDescriptionCaption;
			offImage.EditValue = s.OffImage;
			offColor.EditValue = s.OffColor;
		}

        #region Description
        private void description_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
          // The stored multi-language description is loaded for the dialog to edit. It is written
          // back with CreateStore only when the dialog reports a change.
          DeviceMultiCaption multiCaption = new DeviceMultiCaption(string.Empty);
          multiCaption.LoadMultiCaption(settings.Description);
          ConstructorEditCaptionForm f = new ConstructorEditCaptionForm
          {
            RightToLeft = RightToLeft
          };
          TranslateExtendersUi.TranslateForm(f);
          f.multiCaption = multiCaption;
          f.ShowDialog(this);
          if (f.modified)
          {
            settings.Description = multiCaption.CreateStore();
            // Unsubscribing stops the text set below from being copied into DescriptionCaption.
            // The box shows the caption for the locale resolved from the container's current
            // scope.
            description.EditValueChanged -= onEditDescription;
            description.EditValue =
              MultiCaptionExtenders.get(settings.Description, string.Empty,
                Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope))
                  .Locale);
            description.EditValueChanged += onEditDescription;
          }
        }

        private void onEditDescription(object sender, EventArgs e)
        {
          // A null edit value leaves the stored caption text as it was.
          if (description.EditValue != null)
            settings.DescriptionCaption = description.EditValue.ToString();
        }
        #endregion

        #region OffDescription
        /// <summary>
        /// Same flow as the on-state description, working on OffDescription and
        /// OffDescriptionCaption instead.
        /// </summary>
        private void offDescription_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
          DeviceMultiCaption multiCaption = new DeviceMultiCaption(string.Empty);
          multiCaption.LoadMultiCaption(settings.OffDescription);
          ConstructorEditCaptionForm f = new ConstructorEditCaptionForm
          {
            RightToLeft = RightToLeft
          };
          TranslateExtendersUi.TranslateForm(f);
          f.multiCaption = multiCaption;
          f.ShowDialog(this);
          if (f.modified)
          {
            settings.OffDescription = multiCaption.CreateStore();
            offDescription.EditValueChanged -= onEditOffDescription;
            offDescription.EditValue =
              MultiCaptionExtenders.get(settings.OffDescription, string.Empty,
                Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope))
                  .Locale);
            offDescription.EditValueChanged += onEditOffDescription;
          }
        }

        private void onEditOffDescription(object sender, EventArgs e)
        {
          if (offDescription.EditValue != null)
            settings.OffDescriptionCaption = offDescription.EditValue.ToString();
        }
        #endregion

        private void enableOffStatus_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = enableOffStatus.Checked;
            // The designer creates these editors disabled, so this handler is the only place that
            // enables them.
            label2.Enabled = offColor.Enabled = enabled;
            offImage.Enabled = enabled;
            label6.Enabled = enabled;
            offDescription.Enabled = enabled;
            label8.Enabled = enabled;
        }

        protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the child controls are released
			// through the base class.
			if ((disposing) && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tableLayoutPanel1 = new DevExpress.XtraEditors.PanelControl();
            this.fixtime = new DevExpress.XtraEditors.SpinEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.image = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.description = new DevExpress.XtraEditors.ButtonEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.color = new DevExpress.XtraEditors.ColorEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.enableOffStatus = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.offColor = new DevExpress.XtraEditors.ColorEdit();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.offDescription = new DevExpress.XtraEditors.ButtonEdit();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.offImage = new DevExpress.XtraEditors.ImageComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tableLayoutPanel1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fixtime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.image.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.description.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.color.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enableOffStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offImage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Controls.Add(this.label1);
            this.tableLayoutPanel1.Controls.Add(this.fixtime);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(351, 32);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // fixtime
            // 
            this.fixtime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fixtime.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.fixtime.Location = new System.Drawing.Point(261, 7);
            this.fixtime.Name = "fixtime";
            this.fixtime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fixtime.Properties.Mask.EditMask = "([1-9]\\d{0,5}|0)";
            this.fixtime.Properties.MaxValue = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.fixtime.Size = new System.Drawing.Size(80, 20);
            this.fixtime.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(14, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(211, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Время фиксации статуса, 1/10 сек";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(14, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Иконка";
            // 
            // image
            // 
            this.image.Location = new System.Drawing.Point(89, 50);
            this.image.Name = "image";
            this.image.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.image.Properties.DropDownRows = 12;
            this.image.Size = new System.Drawing.Size(80, 20);
            this.image.TabIndex = 1;
            // 
            // description
            // 
            this.description.Location = new System.Drawing.Point(89, 24);
            this.description.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.description.Name = "description";
            this.description.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.description.Size = new System.Drawing.Size(252, 20);
            this.description.TabIndex = 33;
            this.description.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.description_ButtonClick);
            this.description.EditValueChanged += new System.EventHandler(this.onEditDescription);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.label4);
            this.groupControl2.Controls.Add(this.color);
            this.groupControl2.Controls.Add(this.label3);
            this.groupControl2.Controls.Add(this.description);
            this.groupControl2.Controls.Add(this.label5);
            this.groupControl2.Controls.Add(this.image);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl2.Location = new System.Drawing.Point(0, 32);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(351, 75);
            this.groupControl2.TabIndex = 34;
            this.groupControl2.Text = "Включенное состояние";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(181, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Цвет";
            // 
            // color
            // 
            this.color.EditValue = System.Drawing.Color.Empty;
            this.color.Location = new System.Drawing.Point(241, 50);
            this.color.Name = "color";
            this.color.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.color.Properties.ShowSystemColors = false;
            this.color.Properties.StoreColorAsInteger = true;
            this.color.Size = new System.Drawing.Size(100, 20);
            this.color.TabIndex = 35;
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.enableOffStatus);
            this.groupControl3.Controls.Add(this.label2);
            this.groupControl3.Controls.Add(this.offColor);
            this.groupControl3.Controls.Add(this.label8);
            this.groupControl3.Controls.Add(this.offDescription);
            this.groupControl3.Controls.Add(this.label6);
            this.groupControl3.Controls.Add(this.offImage);
            this.groupControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl3.Location = new System.Drawing.Point(0, 107);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(351, 97);
            this.groupControl3.TabIndex = 35;
            this.groupControl3.Text = "Выключенное состояние";
            // 
            // enableOffStatus
            // 
            this.enableOffStatus.Location = new System.Drawing.Point(14, 23);
            this.enableOffStatus.Name = "enableOffStatus";
            this.enableOffStatus.Properties.Caption = "Разрешить выключенное состояние";
            this.enableOffStatus.Size = new System.Drawing.Size(327, 20);
            this.enableOffStatus.TabIndex = 37;
            this.enableOffStatus.CheckedChanged += new System.EventHandler(this.enableOffStatus_CheckedChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(14, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 34;
            this.label3.Text = "Подпись *";
            // 
            // label2
            // 
            this.label2.Enabled = false;
            this.label2.Location = new System.Drawing.Point(181, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 36;
            this.label2.Text = "Цвет";
            // 
            // offColor
            // 
            this.offColor.EditValue = System.Drawing.Color.Empty;
            this.offColor.Enabled = false;
            this.offColor.Location = new System.Drawing.Point(241, 72);
            this.offColor.Name = "offColor";
            this.offColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.offColor.Properties.ShowSystemColors = false;
            this.offColor.Properties.StoreColorAsInteger = true;
            this.offColor.Size = new System.Drawing.Size(100, 20);
            this.offColor.TabIndex = 35;
            // 
            // label8
            // 
            this.label8.Enabled = false;
            this.label8.Location = new System.Drawing.Point(14, 49);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(57, 13);
            this.label8.TabIndex = 34;
            this.label8.Text = "Подпись *";
            // 
            // offDescription
            // 
            this.offDescription.Enabled = false;
            this.offDescription.Location = new System.Drawing.Point(89, 46);
            this.offDescription.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.offDescription.Name = "offDescription";
            this.offDescription.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.offDescription.Size = new System.Drawing.Size(252, 20);
            this.offDescription.TabIndex = 33;
            this.offDescription.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.offDescription_ButtonClick);
            this.offDescription.EditValueChanged += new System.EventHandler(this.onEditOffDescription);
            // 
            // label6
            // 
            this.label6.Enabled = false;
            this.label6.Location = new System.Drawing.Point(14, 75);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Иконка";
            // 
            // offImage
            // 
            this.offImage.Enabled = false;
            this.offImage.Location = new System.Drawing.Point(89, 72);
            this.offImage.Name = "offImage";
            this.offImage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.offImage.Properties.DropDownRows = 12;
            this.offImage.Size = new System.Drawing.Size(80, 20);
            this.offImage.TabIndex = 1;
            // 
            // SensorMainSettingsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SensorMainSettingsUC";
            this.Size = new System.Drawing.Size(351, 204);
            this.Load += new System.EventHandler(this.SensorMainSettingsUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tableLayoutPanel1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fixtime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.image.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.description.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.color.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enableOffStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offImage.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
