namespace ZennoDor.UI.Modules.MainImageSelector
{
    partial class MainImageSelectorGrpComOptSheet
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tlpComOptsHolder;
        private DevExpress.XtraEditors.ColorEdit ceHue;
        private DevExpress.XtraEditors.LabelControl lblHue;
        private DevExpress.XtraEditors.CheckEdit cbTurn;
        private DevExpress.XtraEditors.LabelControl lblImages;
        private System.Windows.Forms.PictureBox picPreview;
        private DevExpress.XtraEditors.PopupGalleryEdit pgeImage;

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

        #region Component Designer generated code

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            tlpComOptsHolder = new System.Windows.Forms.TableLayoutPanel();
            ceHue = new DevExpress.XtraEditors.ColorEdit();
            lblHue = new DevExpress.XtraEditors.LabelControl();
            cbTurn = new DevExpress.XtraEditors.CheckEdit();
            lblImages = new DevExpress.XtraEditors.LabelControl();
            picPreview = new System.Windows.Forms.PictureBox();
            pgeImage = new DevExpress.XtraEditors.PopupGalleryEdit();
            tlpComOptsHolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ceHue.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbTurn.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picPreview).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pgeImage.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pgeImage.Properties.Gallery).BeginInit();
            SuspendLayout();
            // 
            // tlpComOptsHolder
            // 
            tlpComOptsHolder.ColumnCount = 2;
            tlpComOptsHolder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpComOptsHolder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            tlpComOptsHolder.Controls.Add(ceHue, 0, 3);
            tlpComOptsHolder.Controls.Add(lblHue, 0, 2);
            tlpComOptsHolder.Controls.Add(cbTurn, 1, 1);
            tlpComOptsHolder.Controls.Add(lblImages, 0, 0);
            tlpComOptsHolder.Controls.Add(picPreview, 0, 4);
            tlpComOptsHolder.Controls.Add(pgeImage, 0, 1);
            tlpComOptsHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpComOptsHolder.Location = new System.Drawing.Point(0, 0);
            tlpComOptsHolder.Margin = new System.Windows.Forms.Padding(0);
            tlpComOptsHolder.Name = "tlpComOptsHolder";
            tlpComOptsHolder.RowCount = 5;
            tlpComOptsHolder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpComOptsHolder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            tlpComOptsHolder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpComOptsHolder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            tlpComOptsHolder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpComOptsHolder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpComOptsHolder.Size = new System.Drawing.Size(360, 247);
            tlpComOptsHolder.TabIndex = 0;
            // 
            // ceHue
            // 
            ceHue.Dock = System.Windows.Forms.DockStyle.Top;
            ceHue.EditValue = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            ceHue.Location = new System.Drawing.Point(0, 64);
            ceHue.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            ceHue.Name = "ceHue";
            ceHue.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            ceHue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus) });
            ceHue.Properties.ShowSystemColors = false;
            ceHue.Properties.StoreColorAsInteger = true;
            ceHue.Size = new System.Drawing.Size(180, 20);
            ceHue.TabIndex = 4;
            ceHue.ButtonPressed += ceHue_ButtonPressed;
            ceHue.EditValueChanged += ceHue_EditValueChanged;
            // 
            // lblHue
            // 
            lblHue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblHue.Dock = System.Windows.Forms.DockStyle.Top;
            lblHue.Location = new System.Drawing.Point(0, 44);
            lblHue.Margin = new System.Windows.Forms.Padding(0);
            lblHue.Name = "lblHue";
            lblHue.Size = new System.Drawing.Size(180, 20);
            lblHue.TabIndex = 3;
            lblHue.Text = "Цветовой фильтр";
            // 
            // cbTurn
            // 
            cbTurn.Dock = System.Windows.Forms.DockStyle.Top;
            cbTurn.Location = new System.Drawing.Point(189, 20);
            cbTurn.Margin = new System.Windows.Forms.Padding(9, 0, 0, 0);
            cbTurn.Name = "cbTurn";
            cbTurn.Properties.Caption = "Повернуть";
            cbTurn.Size = new System.Drawing.Size(171, 20);
            cbTurn.TabIndex = 2;
            // 
            // lblImages
            // 
            lblImages.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblImages.Dock = System.Windows.Forms.DockStyle.Top;
            lblImages.Location = new System.Drawing.Point(0, 0);
            lblImages.Margin = new System.Windows.Forms.Padding(0);
            lblImages.Name = "lblImages";
            lblImages.Size = new System.Drawing.Size(180, 20);
            lblImages.TabIndex = 0;
            lblImages.Text = "Изображение";
            // 
            // picPreview
            // 
            tlpComOptsHolder.SetColumnSpan(picPreview, 2);
            picPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            picPreview.Location = new System.Drawing.Point(0, 88);
            picPreview.Margin = new System.Windows.Forms.Padding(0);
            picPreview.Name = "picPreview";
            picPreview.Size = new System.Drawing.Size(360, 159);
            picPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            picPreview.TabIndex = 5;
            picPreview.TabStop = false;
            // 
            // pgeImage
            // 
            pgeImage.Dock = System.Windows.Forms.DockStyle.Top;
            pgeImage.Location = new System.Drawing.Point(0, 20);
            pgeImage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            pgeImage.Name = "pgeImage";
            pgeImage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            pgeImage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            pgeImage.Properties.Gallery.AllowAllUp = false;
            pgeImage.Properties.Gallery.CheckDrawMode = DevExpress.XtraBars.Ribbon.Gallery.CheckDrawMode.Check;
            pgeImage.Properties.Gallery.ColumnCount = 4;
            pgeImage.Properties.Gallery.DrawImageBackground = false;
            pgeImage.Properties.Gallery.FixedHoverImageSize = false;
            pgeImage.Properties.Gallery.FixedImageSize = false;
            pgeImage.Properties.Gallery.ItemCheckMode = DevExpress.XtraBars.Ribbon.Gallery.ItemCheckMode.Single;
            pgeImage.Properties.Gallery.RowCount = 4;
            pgeImage.Properties.Gallery.ShowGroupCaption = false;
            pgeImage.Properties.Gallery.ShowItemText = true;
            pgeImage.Properties.Gallery.ItemCheckedChanged += pgeImage_ItemCheckedChanged;
            pgeImage.Properties.PopupFormMinSize = new System.Drawing.Size(20, 20);
            pgeImage.Properties.ShowButtons = false;
            pgeImage.Properties.ShowPopupCloseButton = false;
            pgeImage.Properties.ShowPopupShadow = false;
            pgeImage.Properties.ShowSizeGrip = false;
            pgeImage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            pgeImage.Properties.QueryPopUp += pgeImage_QueryPopUp;
            pgeImage.Properties.CustomDisplayText += pgeImage_CustomDisplayText;
            pgeImage.Size = new System.Drawing.Size(180, 20);
            pgeImage.TabIndex = 1;
            pgeImage.Popup += pgeImage_Popup;
            // 
            // MainImageSelectorGrpComOptSheet
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(tlpComOptsHolder);
            Name = "MainImageSelectorGrpComOptSheet";
            Size = new System.Drawing.Size(360, 247);
            Text = "Общие настройки";
            SetControlSettings += MainImageSelectorGrpComOptSheet_SetControlSettings;
            GetControlSettings += MainImageSelectorGrpComOptSheet_GetControlSettings;
            Load += MainImageSelectorGrpComOptSheet_Load;
            tlpComOptsHolder.ResumeLayout(false);
            tlpComOptsHolder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ceHue.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbTurn.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)picPreview).EndInit();
            ((System.ComponentModel.ISupportInitialize)pgeImage.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pgeImage.Properties.Gallery).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
