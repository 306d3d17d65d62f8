using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor
{
	public partial class DevicesImportAccessibleForm
	{
		protected override void								Dispose( bool disposing )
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
		private void										InitializeComponent( )
		{
			this.cancelButton									= new SimpleButton( );
			this.importButton									= new SimpleButton( );
			this.progressBar									= new ProgressBarControl( );
			this.blockTypesTreeList								= new TreeList( );
			this.nameColumn										= new TreeListColumn( );
			this.descriptionColumn								= new TreeListColumn( );
			((System.ComponentModel.ISupportInitialize)this.progressBar.Properties).BeginInit( );
			((System.ComponentModel.ISupportInitialize)(this.blockTypesTreeList)).BeginInit( );
			this.SuspendLayout( );
			//
			// cancelButton
			//
			this.cancelButton.Anchor							= AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.DialogResult						= System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location							= new System.Drawing.Point(305, 234);
			this.cancelButton.Margin							= new System.Windows.Forms.Padding(0);
			this.cancelButton.Name								= "cancelButton";
			this.cancelButton.Size								= new System.Drawing.Size(80, 23);
			this.cancelButton.TabIndex							= 3;
			this.cancelButton.Text								= Environment.TranslateWord(4109);
			//
			// importButton
			//
			this.importButton.Anchor							= AnchorStyles.Bottom | AnchorStyles.Right;
			this.importButton.Location							= new System.Drawing.Point(221, 234);
			this.importButton.Margin							= new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.importButton.Name								= "importButton";
			this.importButton.Size								= new System.Drawing.Size(80, 23);
			this.importButton.TabIndex							= 2;
			this.importButton.Text								= Environment.TranslateWord(4104);
			this.importButton.Click							   += this.importButton_Click;
			//
			// progressBar
			//
			this.progressBar.Anchor							= AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.progressBar.Location							= new System.Drawing.Point(9, 207);
			this.progressBar.Margin							= new System.Windows.Forms.Padding(0, 0, 0, 9);
			this.progressBar.Name								= "progressBar";
			this.progressBar.Properties.ShowTitle				= true;
			this.progressBar.Size								= new System.Drawing.Size(376, 18);
			this.progressBar.TabIndex							= 1;
			this.progressBar.Visible							= false;
			//
			// blockTypesTreeList
			//
			this.blockTypesTreeList.AllowDrop					= true;
			this.blockTypesTreeList.Anchor						= AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.blockTypesTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[]{nameColumn, descriptionColumn});
			this.blockTypesTreeList.DragNodesMode				= DevExpress.XtraTreeList.TreeListDragNodesMode.Advanced;
			this.blockTypesTreeList.Location					= new System.Drawing.Point(9, 9);
			this.blockTypesTreeList.Margin						= new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.blockTypesTreeList.Name						= "blockTypesTreeList";
			this.blockTypesTreeList.OptionsBehavior.DragNodes	= true;
			this.blockTypesTreeList.OptionsBehavior.Editable	= false;
			this.blockTypesTreeList.OptionsBehavior.EnableFiltering = true;
			this.blockTypesTreeList.OptionsFilter.FilterMode	= DevExpress.XtraTreeList.FilterMode.Smart;
			this.blockTypesTreeList.OptionsFind.AllowFindPanel	= true;
			this.blockTypesTreeList.OptionsFind.AlwaysVisible	= true;
			this.blockTypesTreeList.OptionsFind.FindDelay		= 100;
			this.blockTypesTreeList.OptionsFind.HighlightFindResults = false;
			this.blockTypesTreeList.OptionsFind.ShowCloseButton = false;
			this.blockTypesTreeList.OptionsFind.ShowFindButton	= false;
			this.blockTypesTreeList.OptionsMenu.EnableColumnMenu = false;
			this.blockTypesTreeList.OptionsMenu.ShowAutoFilterRowItem = false;
			this.blockTypesTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.blockTypesTreeList.OptionsSelection.MultiSelect = true;
			this.blockTypesTreeList.OptionsView.FocusRectStyle	= DevExpress.XtraTreeList.DrawFocusRectStyle.None;
			this.blockTypesTreeList.OptionsView.ShowCheckBoxes	= true;
			this.blockTypesTreeList.OptionsView.ShowColumns		= false;
			this.blockTypesTreeList.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
			this.blockTypesTreeList.OptionsView.ShowHorzLines	= false;
			this.blockTypesTreeList.OptionsView.ShowIndicator	= false;
			this.blockTypesTreeList.OptionsView.ShowVertLines	= false;
			this.blockTypesTreeList.Size						= new System.Drawing.Size(376, 194);
			this.blockTypesTreeList.TabIndex					= 0;
			this.blockTypesTreeList.AfterCheckNode			   += new DevExpress.XtraTreeList.NodeEventHandler(this.noTypesQueryParamClicked);
			this.blockTypesTreeList.CustomDrawColumnHeader	   += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.blockTypesTreeList_CustomDrawColumnHeader);
			this.blockTypesTreeList.FilterNode				   += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.blockTypesTreeList_FilterNode);
			//
			// nameColumn
			//
			this.nameColumn.Caption								= Environment.TranslateWord(91532);
			this.nameColumn.FieldName							= Environment.TranslateWord(47887);
			this.nameColumn.MinWidth							= 32;
			this.nameColumn.Name								= "NameColumn";
			this.nameColumn.Visible								= true;
			this.nameColumn.VisibleIndex						= 0;
			this.nameColumn.Width								= 91;
			//
			// descriptionColumn
			//
			this.descriptionColumn.AppearanceCell.Options.UseTextOptions = true;
			this.descriptionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.descriptionColumn.Caption						= Environment.TranslateWord(1657);
			this.descriptionColumn.FieldName					= Environment.TranslateWord(1657);
			this.descriptionColumn.Name							= "DescriptionColumn";
			this.descriptionColumn.Visible						= true;
			this.descriptionColumn.VisibleIndex					= 1;
			//
			// DevicesImportAccessibleForm
			//
			this.AcceptButton									= this.importButton;
			this.AutoScaleDimensions							= new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode									= System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton									= this.cancelButton;
			this.ClientSize										= new System.Drawing.Size(394, 266);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.importButton);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.blockTypesTreeList);
			this.MaximizeBox									= false;
			this.MinimizeBox									= false;
			this.Name											= "DevicesImportAccessibleForm";
			this.ShowIcon										= false;
			this.ShowInTaskbar									= false;
			this.StartPosition									= System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text											= "showLoadAccessibleElements";
			this.FormClosing								   += this.DevicesImportAccessibleForm_FormClosing;
			this.Load										   += this.DevicesImportAccessibleForm_Load;
			this.Shown										   += this.DevicesImportAccessibleForm_Shown;
			((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit( );
			((System.ComponentModel.ISupportInitialize)(this.blockTypesTreeList)).EndInit( );
			this.ResumeLayout(false);
		}

		#endregion

		private System.ComponentModel.IContainer			components;
		private SimpleButton								cancelButton;
		private SimpleButton								importButton;
		private ProgressBarControl							progressBar;
		private TreeList									blockTypesTreeList;
		private TreeListColumn								nameColumn;
		private TreeListColumn								descriptionColumn;
	}
}
