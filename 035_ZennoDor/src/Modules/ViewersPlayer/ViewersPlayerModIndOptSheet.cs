/*
 * Option sheet with one check box bound through bs to an EnableDemo property. The Tag carries the
 * sheet's description text.
 */
using GarraTix;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;


namespace ZennoDor.Modules.ViewersPlayer
{
	public class ViewersPlayerModIndOptSheet : ModuleControl
	{
		private System.ComponentModel.IContainer components;

		private CheckEdit cbEnableDemo;

		public ViewersPlayerModIndOptSheet()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}



		private void InitializeComponent()
		{
			this.cbEnableDemo = new CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEnableDemo.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// cbEnableDemo
			// 
			this.cbEnableDemo.DataBindings.Add(new Binding("EditValue", this.bs, "EnableDemo", true));
			this.cbEnableDemo.Dock = DockStyle.Top;
			this.cbEnableDemo.Location = new Point(0, 0);
			this.cbEnableDemo.Name = "cbEnableDemo";
			this.cbEnableDemo.Properties.Caption = "Неординарный Игрок";
			this.cbEnableDemo.Size = new Size(360, 19);
			this.cbEnableDemo.TabIndex = 0;
			// 
			// ViewersPlayerModIndOptSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.cbEnableDemo);
			this.Name = "ViewersPlayerModIndOptSheet";
			this.Size = new Size(360, 75);
			this.Tag = "Параметры для неординарного проигрывателя (лиц. приз-\nер)";
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEnableDemo.Properties)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
