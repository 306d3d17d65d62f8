/*
 * Modal dialog for picking a column's horizontal cell alignment from a three-item combo box. The
 * caller sets AlignmentType before showing the dialog, and the setter also stores the value in a
 * field. The Load handler fills the combo items and then reapplies that stored value. After the
 * dialog closes, AlignmentType converts the selected index back to an HAlignment, shifted by one.
 */
using System;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraEditors;

namespace ZennoDor.Modules.ElementSelector
{
	/// <summary>
	/// Модальное окно редактирования выравнивания ячеек в колонке
	/// </summary>
	public class ESEditAlignColumn : DevExpress.XtraEditors.XtraForm
	{
		#region private fields
		HAlignment alignmentType;

		System.ComponentModel.IContainer components = null;
		DevExpress.XtraEditors.SimpleButton cancelButton;
		DevExpress.XtraEditors.SimpleButton okButton;
		DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;
		DevExpress.XtraEditors.GroupControl groupAlign;
		DevExpress.XtraEditors.LabelControl labelAlign;
		DevExpress.XtraEditors.ComboBoxEdit comboAlign;
		#endregion
		
		#region public fields
		
		[Translatable]
		public string[] arr_AlignmentType = new string[] { "По левому краю", "По центру", "По правому краю" };
		
		#endregion

		#region constructors
		/// <summary>
		/// Возвращает к жизни окно редактирования выравнивания ячеек в колонке
		/// </summary>
		public ESEditAlignColumn()
		{
			InitializeComponent();
		}

		#endregion

		#region public properties
        /// <summary>
        /// Горизонтальное выравнивание текста ячеек в колонке
        /// </summary>
        public HAlignment AlignmentType
		{
			get
			{
				// Index 0 becomes enum value 1 and index 2 becomes 3, so the combo order must
				// match the enum order from value 1 on.
				return (HAlignment)(comboAlign.SelectedIndex + 1);
			}
			set
			{
				// Default has no combo entry, so it is shown and returned as Center.
				if (value == HAlignment.Default)
					value = HAlignment.Center;

				comboAlign.SelectedIndex = (int)value - 1;
				// Kept so the Load handler can reapply it once the combo has items.
				alignmentType = value;
			}
		}
		#endregion
		
		#region handle блок
		void FormEditAlignColumn_Load(object sender, System.EventArgs e)
		{
			comboAlign.Properties.Items.AddRange(arr_AlignmentType);
			// The drop-down height matches the item count, so all three entries show without
			// scrolling.
			comboAlign.Properties.DropDownRows = arr_AlignmentType.Length;
			comboAlign.SelectedIndex = 0;

			// Reapplies the alignment the caller set before the dialog loaded.
			AlignmentType = alignmentType;
		}
		#endregion

		#region designer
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

		void InitializeComponent()
		{
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.okButton = new DevExpress.XtraEditors.SimpleButton();
			this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider();
			this.groupAlign = new DevExpress.XtraEditors.GroupControl();
			this.labelAlign = new DevExpress.XtraEditors.LabelControl();
			this.comboAlign = new DevExpress.XtraEditors.ComboBoxEdit();
			((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupAlign)).BeginInit();
			this.groupAlign.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboAlign.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(223, 58);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Отмена";
			// 
			// okButton
			// 
			this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(120, 58);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "ОК";
			// 
			// validationProvider
			// 
			this.validationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
			// 
			// groupAlign
			// 
			this.groupAlign.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupAlign.Controls.Add(this.labelAlign);
			this.groupAlign.Controls.Add(this.comboAlign);
			this.groupAlign.Location = new System.Drawing.Point(0, 0);
			this.groupAlign.Name = "groupAlign";
			this.groupAlign.Size = new System.Drawing.Size(417, 50);
			this.groupAlign.TabIndex = 0;
			this.groupAlign.Text = "Выравнивание ячеек";
			// 
			// labelAlign
			// 
			this.labelAlign.Location = new System.Drawing.Point(12, 26);
			this.labelAlign.Name = "labelAlign";
			this.labelAlign.Size = new System.Drawing.Size(51, 13);
			this.labelAlign.TabIndex = 9;
			this.labelAlign.Text = "Выравнивание:";
			// 
			// comboAlign
			// 
			this.comboAlign.Location = new System.Drawing.Point(153, 23);
			this.comboAlign.Name = "comboAlign";
			this.comboAlign.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboAlign.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboAlign.Size = new System.Drawing.Size(259, 20);
			this.comboAlign.TabIndex = 8;
			// 
			// ESEditAlignColumn
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(417, 90);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.groupAlign);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "ESEditAlignColumn";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Выравнивание ячеек в колонке";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FormEditAlignColumn_Load);
			((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupAlign)).EndInit();
			this.groupAlign.ResumeLayout(false);
			this.groupAlign.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboAlign.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
