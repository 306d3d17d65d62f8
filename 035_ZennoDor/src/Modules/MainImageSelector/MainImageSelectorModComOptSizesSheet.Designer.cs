using GarraTix;

namespace ZennoDor.Modules.MainImageSelector
{
	partial class MainImageSelectorModComOptSizesSheet
	{
		/// <summary>
		/// Обязательная переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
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

		#region Код, автоматически созданный конструктором компонентов

		/// <summary>
		///  Требуемый метод для поддержки конструктора — не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.listSmall = new DevExpress.XtraEditors.LookUpEdit();
			this.listMedium = new DevExpress.XtraEditors.LookUpEdit();
			this.groupItemSizesSheet = new DevExpress.XtraEditors.GroupControl();
			this.labelMediumItemSizes = new DevExpress.XtraEditors.LabelControl();
			this.listLarge = new DevExpress.XtraEditors.LookUpEdit();
			this.labelLargeItemSizes = new DevExpress.XtraEditors.LabelControl();
			this.labelSmallItemSizes = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.listLarge.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.listSmall.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupItemSizesSheet)).BeginInit();
			this.groupItemSizesSheet.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.listMedium.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// listSmall
			// 
			this.listSmall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.listSmall.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SmallImagesSize", true));
			this.listSmall.Location = new System.Drawing.Point(230, 29);
			this.listSmall.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.listSmall.Name = "listSmall";
			this.listSmall.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.listSmall.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value")});
			this.listSmall.Properties.DisplayMember = "Value";
			this.listSmall.Properties.NullText = "";
			this.listSmall.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.listSmall.Properties.ShowFooter = false;
			this.listSmall.Properties.ShowHeader = false;
			this.listSmall.Properties.ValueMember = "Object";
			this.listSmall.Size = new System.Drawing.Size(120, 20);
			this.listSmall.TabIndex = 1;
			// 
			// listMedium
			// 
			this.listMedium.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.listMedium.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "MediumImagesSize", true));
			this.listMedium.Location = new System.Drawing.Point(230, 53);
			this.listMedium.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.listMedium.Name = "listMedium";
			this.listMedium.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.listMedium.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value")});
			this.listMedium.Properties.DisplayMember = "Value";
			this.listMedium.Properties.NullText = "";
			this.listMedium.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.listMedium.Properties.ShowFooter = false;
			this.listMedium.Properties.ShowHeader = false;
			this.listMedium.Properties.ValueMember = "Object";
			this.listMedium.Size = new System.Drawing.Size(120, 20);
			this.listMedium.TabIndex = 3;
			// 
			// groupItemSizesSheet
			// 
			this.groupItemSizesSheet.Controls.Add(this.listLarge);
			this.groupItemSizesSheet.Controls.Add(this.labelLargeItemSizes);
			this.groupItemSizesSheet.Controls.Add(this.listMedium);
			this.groupItemSizesSheet.Controls.Add(this.labelMediumItemSizes);
			this.groupItemSizesSheet.Controls.Add(this.listSmall);
			this.groupItemSizesSheet.Controls.Add(this.labelSmallItemSizes);
			this.groupItemSizesSheet.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupItemSizesSheet.Location = new System.Drawing.Point(0, 0);
			this.groupItemSizesSheet.Name = "groupItemSizesSheet";
			this.groupItemSizesSheet.Size = new System.Drawing.Size(360, 107);
			this.groupItemSizesSheet.TabIndex = 0;
			this.groupItemSizesSheet.Text = "Размеры значков";
			// 
			// labelMediumItemSizes
			// 
			this.labelMediumItemSizes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelMediumItemSizes.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelMediumItemSizes.Location = new System.Drawing.Point(10, 53);
			this.labelMediumItemSizes.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelMediumItemSizes.Name = "labelMediumItemSizes";
			this.labelMediumItemSizes.Size = new System.Drawing.Size(220, 20);
			this.labelMediumItemSizes.TabIndex = 2;
			this.labelMediumItemSizes.Text = "Средние значки:";
			// 
			// listLarge
			// 
			this.listLarge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.listLarge.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "LargeImagesSize", true));
			this.listLarge.Location = new System.Drawing.Point(230, 77);
			this.listLarge.Margin = new System.Windows.Forms.Padding(0);
			this.listLarge.Name = "listLarge";
			this.listLarge.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.listLarge.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value")});
			this.listLarge.Properties.DisplayMember = "Value";
			this.listLarge.Properties.NullText = "";
			this.listLarge.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.listLarge.Properties.ShowFooter = false;
			this.listLarge.Properties.ShowHeader = false;
			this.listLarge.Properties.ValueMember = "Object";
			this.listLarge.Size = new System.Drawing.Size(120, 20);
			this.listLarge.TabIndex = 5;
			// 
			// labelLargeItemSizes
			// 
			this.labelLargeItemSizes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelLargeItemSizes.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelLargeItemSizes.Location = new System.Drawing.Point(10, 77);
			this.labelLargeItemSizes.Margin = new System.Windows.Forms.Padding(0);
			this.labelLargeItemSizes.Name = "labelLargeItemSizes";
			this.labelLargeItemSizes.Size = new System.Drawing.Size(220, 20);
			this.labelLargeItemSizes.TabIndex = 4;
			this.labelLargeItemSizes.Text = "Крупные значки:";
			// 
			// labelSmallItemSizes
			// 
			this.labelSmallItemSizes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelSmallItemSizes.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelSmallItemSizes.Location = new System.Drawing.Point(10, 29);
			this.labelSmallItemSizes.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelSmallItemSizes.Name = "labelSmallItemSizes";
			this.labelSmallItemSizes.Size = new System.Drawing.Size(220, 20);
			this.labelSmallItemSizes.TabIndex = 0;
			this.labelSmallItemSizes.Text = "Мелкие значки:";
			// 
			// MainImageSelectorModComOptSizesSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.groupItemSizesSheet);
			this.Name = "MainImageSelectorModComOptSizesSheet";
			this.Size = new System.Drawing.Size(360, 124);
			this.Text = "Значки";
			this.Load += new System.EventHandler(this.LoadEvent);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.listLarge.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.listSmall.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupItemSizesSheet)).EndInit();
			this.groupItemSizesSheet.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.listMedium.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.LookUpEdit listSmall;
		private DevExpress.XtraEditors.LookUpEdit listMedium;
		private DevExpress.XtraEditors.GroupControl groupItemSizesSheet;
		private DevExpress.XtraEditors.LabelControl labelMediumItemSizes;
		private DevExpress.XtraEditors.LookUpEdit listLarge;
		private DevExpress.XtraEditors.LabelControl labelLargeItemSizes;
		private DevExpress.XtraEditors.LabelControl labelSmallItemSizes;

		/// <summary>
		/// Массив значений размеров значков для ComboBox, кодирующих вышеуказанные размеры
		/// </summary>
		public LookUpEditItem[] smallImagesSizeComboBoxItems = new LookUpEditItem[]
			{
				new LookUpEditItem(new System.Drawing.Size(16, 16),"16×16 (фактически нативное)"),
				new LookUpEditItem(new System.Drawing.Size(24, 16),"24×16 (умеренное расширение, горизонтально)"),
				new LookUpEditItem(new System.Drawing.Size(24, 24),"24×24 (умеренное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(32, 16),"32×16 (значительное расширение, горизонтально)"),
				new LookUpEditItem(new System.Drawing.Size(32, 24),"32×24 (значительное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(32, 32),"32×32 (значительное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(40, 20),"40×20 (чрезмерное расширение, горизонтально)"),
				new LookUpEditItem(new System.Drawing.Size(40, 32),"40×32 (чрезмерное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(40, 40),"40×40 (чрезмерное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(48, 24),"48×24 (сильное расширение, горизонтально)"),
				new LookUpEditItem(new System.Drawing.Size(48, 36),"48×36 (сильное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(48, 48),"48×48 (сильное расширение)"),
			};
		/// <summary>
		/// Массив значений размеров значков для ComboBox, кодирующих вышеуказанные размеры
		/// </summary>
		public LookUpEditItem[] mediumImagesSizeComboBoxItems = new LookUpEditItem[]
			{
				new LookUpEditItem(new System.Drawing.Size(16, 16),"16×16 (фактически нативное)"),
				new LookUpEditItem(new System.Drawing.Size(24, 16),"24×16 (умеренное расширение, горизонтально)"),
				new LookUpEditItem(new System.Drawing.Size(24, 24),"24×24 (умеренное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(36, 18),"36×18 (умеренное расширение, горизонтально)"),
				new LookUpEditItem(new System.Drawing.Size(36, 28),"36×28 (умеренное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(36, 36),"36×36 (умеренное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(56, 28),"56×28 (чрезмерное расширение, горизонтально)"),
				new LookUpEditItem(new System.Drawing.Size(56, 40),"56×40 (чрезмерное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(56, 56),"56×56 (чрезмерное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(76, 38),"76×38 (сильное расширение, горизонтально)"),
				new LookUpEditItem(new System.Drawing.Size(76, 56),"76×56 (сильное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(76, 76),"76×76 (сильное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(96, 48),"96×48 (сильное расширение, горизонтально)"),
				new LookUpEditItem(new System.Drawing.Size(96, 72),"96×72 (сильное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(96, 96),"96×96 (сильное расширение)"),
			};
		/// <summary>
		/// Массив значений размеров значков для ComboBox, кодирующих вышеуказанные размеры
		/// </summary>
		public LookUpEditItem[] largeImagesSizeComboBoxItems = new LookUpEditItem[]
			{
				new LookUpEditItem(new System.Drawing.Size(32, 16),"32×16 (значительное расширение, горизонтально)"),
				new LookUpEditItem(new System.Drawing.Size(32, 32),"32×32 (значительное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(48, 24),"48×24 (сильное расширение, горизонтально)"),
				new LookUpEditItem(new System.Drawing.Size(48, 36),"48×36 (сильное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(48, 48),"48×48 (сильное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(64, 32),"64×32 (сильное расширение, горизонтально)"),
				new LookUpEditItem(new System.Drawing.Size(64, 48),"64×48 (сильное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(64, 64),"64×64 (сильное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(80, 40),"80×40 (сильное расширение, горизонтально)"),
				new LookUpEditItem(new System.Drawing.Size(80, 60),"80×60 (сильное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(80, 80),"80×80 (сильное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(96, 48),"96×48 (сильное расширение, горизонтально)"),
				new LookUpEditItem(new System.Drawing.Size(96, 72),"96×72 (сильное расширение)"),
				new LookUpEditItem(new System.Drawing.Size(96, 96),"96×96 (сильное расширение)"),
			};
	}
}
