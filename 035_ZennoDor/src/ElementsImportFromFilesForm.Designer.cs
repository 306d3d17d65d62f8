using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace ZennoDor
{
	public partial class ElementsImportFromFilesForm
	{
		protected override void						Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose( );
				}
			}

			base.Dispose( disposing );
		}

		#region Код, автоматически созданный конструктором форм Windows

		/// <summary>
		/// Обязательный метод для поддержки конструктора - не изменяйте
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void								InitializeComponent( )
		{
			this.cancelButton						= new SimpleButton( );
			this.progressBar						= new ProgressBarControl( );
			((System.ComponentModel.ISupportInitialize)this.progressBar.Properties).BeginInit( );
			this.SuspendLayout( );
			
			//
			// cancelButton
			//
			this.cancelButton.DialogResult			= System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location				= new System.Drawing.Point(153, 36);
			this.cancelButton.Margin				= new System.Windows.Forms.Padding(0);
			this.cancelButton.Name					= "cancelButton";
			this.cancelButton.Size					= new System.Drawing.Size(80, 23);
			this.cancelButton.TabIndex				= 5;
			this.cancelButton.Text					= Environment.TranslateWord(4109);
			//
			// progressBar
			//
			this.progressBar.Location				= new System.Drawing.Point(9, 9);
			this.progressBar.Margin					= new System.Windows.Forms.Padding(0, 0, 0, 9);
			this.progressBar.Name					= "progressBar";
			this.progressBar.Properties.ShowTitle	= true;
			this.progressBar.Size					= new System.Drawing.Size(376, 18);
			this.progressBar.TabIndex				= 3;
			//
			// ElementsImportFromFilesForm
			//
			this.AutoScaleDimensions				= new SizeF(6, 13);
			this.AutoScaleMode						= AutoScaleMode.Font;
			this.CancelButton						= this.cancelButton;
			this.ClientSize							= new Size(394, 67);
			this.ControlBox							= false;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.progressBar);
			this.FormBorderStyle					= FormBorderStyle.FixedToolWindow;
			this.MaximizeBox						= false;
			this.MinimizeBox						= false;
			this.Name								= "ElementsImportFromFilesForm";
			this.ShowIcon							= false;
			this.ShowInTaskbar						= false;
			this.StartPosition						= FormStartPosition.CenterParent;
			this.Text								= "showLoadElements";
			this.FormClosing					   += this.ElementsImportFromFilesForm_FormClosing;
			this.Shown							   += this.showForm_Shown;
			((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit( );
			this.ResumeLayout( false );
		}

		#endregion

		private IContainer							components;
		private SimpleButton						cancelButton;
		private ProgressBarControl					progressBar;
	}
}
