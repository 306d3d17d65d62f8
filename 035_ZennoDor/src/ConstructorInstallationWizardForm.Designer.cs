using DevExpress.Utils;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

namespace ZennoDor
{
	public partial class ConstructorInstallationWizardForm
	{
		protected override void							Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose( );
			}

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void								InitializeComponent( )
		{
			this.btnCancel							= new SimpleButton( );
			this.btnOk								= new SimpleButton( );
			this.dontShowAgain_CheckEdit			= new CheckEdit( );
			this.questionLabel						= new LabelControl( );
			this.plugins_SelectPluginCheckedListBox	= new CheckedListBoxControl( );
			((ISupportInitialize)(this.dontShowAgain_CheckEdit.Properties)).BeginInit( );
			((ISupportInitialize)(this.plugins_SelectPluginCheckedListBox)).BeginInit( );
			this.SuspendLayout( );
			//
			// btnCancel
			//
			this.btnCancel.Anchor					= AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult				= DialogResult.Cancel;
			this.btnCancel.Location					= new Point( 305, 170 );
			this.btnCancel.Margin					= new Padding( 0 );
			this.btnCancel.Name						= "btnCancel";
			this.btnCancel.Size						= new Size( 80, 23 );
			this.btnCancel.TabIndex					= 4;
			this.btnCancel.Text						= Environment.TranslateWord( 4109 );
			//
			// btnOk
			//
			this.btnOk.Anchor						= AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOk.DialogResult					= DialogResult.OK;
			this.btnOk.Location						= new Point( 221, 170 );
			this.btnOk.Margin						= new Padding( 0, 0, 4, 0 );
			this.btnOk.Name							= "btnOk";
			this.btnOk.Size							= new Size( 80, 23 );
			this.btnOk.TabIndex						= 3;
			this.btnOk.Text							= Environment.TranslateWord( 4104 );
			//
			// dontShowAgain_CheckEdit
			//
			this.dontShowAgain_CheckEdit.EditValue = true;
			this.dontShowAgain_CheckEdit.Location	= new Point( 9, 142 );
			this.dontShowAgain_CheckEdit.Margin		= new Padding( 0, 0, 0, 9 );
			this.dontShowAgain_CheckEdit.Name		= "dontShowAgain_CheckEdit";
			this.dontShowAgain_CheckEdit.Properties.Caption = "Do not show again";
			this.dontShowAgain_CheckEdit.Size		= new Size( 376, 19 );
			this.dontShowAgain_CheckEdit.TabIndex	= 2;
			//
			// questionLabel
			//
			this.questionLabel.AutoSizeMode			= LabelAutoSizeMode.None;
			this.questionLabel.Location				= new Point( 9, 9 );
			this.questionLabel.Margin				= new Padding( 0, 0, 0, 4 );
			this.questionLabel.Name					= "questionLabel";
			this.questionLabel.Size					= new Size( 376, 21 );
			this.questionLabel.TabIndex 			= 0;
			//
			// plugins_SelectPluginCheckedListBox
			//
			this.plugins_SelectPluginCheckedListBox.Location = new Point( 9, 34 );
			this.plugins_SelectPluginCheckedListBox.Margin	= new Padding( 0, 0, 0, 4 );
			this.plugins_SelectPluginCheckedListBox.Name = "plugins_SelectPluginCheckedListBox";
			this.plugins_SelectPluginCheckedListBox.Size	= new Size( 376, 104 );
			this.plugins_SelectPluginCheckedListBox.TabIndex = 1;
			this.plugins_SelectPluginCheckedListBox.ItemCheck += this.plugins_SelectPluginCheckedListBox_ItemCheck;
			//
			// ConstructorInstallationWizardForm
			//
			this.AcceptButton						= this.btnOk;
			this.AutoScaleDimensions				= new SizeF(6, 13);
			this.AutoScaleMode						= AutoScaleMode.Font;
			this.CancelButton						= this.btnCancel;
			this.ClientSize							= new Size(394, 202);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.dontShowAgain_CheckEdit);
			this.Controls.Add(this.plugins_SelectPluginCheckedListBox);
			this.Controls.Add(this.questionLabel);
			this.FormBorderStyle					= FormBorderStyle.FixedDialog;
			this.MaximizeBox						= false;
			this.MinimizeBox						= false;
			this.Name								= "ConstructorInstallationWizardForm";
			this.ShowIcon							= false;
			this.ShowInTaskbar						= false;
			this.StartPosition						= FormStartPosition.CenterParent;
			this.Text								= "showExpertWizardSetEquipedElements";
			this.FormClosing					   += this.selectServerDevicesNodeWizardForm_FormClosing;
			this.Load							   += this.ConstructorInstallationWizardForm_Load;
			((ISupportInitialize)(this.dontShowAgain_CheckEdit.Properties)).EndInit( );
			((ISupportInitialize)(this.plugins_SelectPluginCheckedListBox)).EndInit( );
			this.ResumeLayout( false );
		}

		#endregion

		private IContainer							components;
		private SimpleButton						btnCancel;
		private SimpleButton						btnOk;
		private CheckEdit							dontShowAgain_CheckEdit;
		private LabelControl						questionLabel;
		internal CheckedListBoxControl				plugins_SelectPluginCheckedListBox;
	}
}
