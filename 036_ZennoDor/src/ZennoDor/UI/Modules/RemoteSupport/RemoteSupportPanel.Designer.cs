using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using GarraTix;

namespace ZennoDor.UI.Modules.RemoteSupport
{
#pragma warning disable CS1591

	public partial class RemoteSupportPanel
	{
		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components is not null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteSupportPanel));
			grGrid = new DevExpress.XtraGrid.Columns.GridColumn();
			gcInformation = new DevExpress.XtraGrid.Columns.GridColumn();
			gcLink = new DevExpress.XtraGrid.Columns.GridColumn();
			rpeImage = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			escLink = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
			remWorkTime = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			escRecord = new DevExpress.XtraLayout.EmptySpaceItem();
			lblLoading = new DevExpress.XtraEditors.LabelControl();
			cmdTeamViewer = new DevExpress.XtraEditors.SimpleButton();
			cmdAnyDesk = new DevExpress.XtraEditors.SimpleButton();
			pcbLogo = new PictureBox();
			pnlControls = new PanelControl();
			gridControl = new DevExpress.XtraGrid.GridControl();
			grivView = new DevExpress.XtraGrid.Views.Grid.GridView();
			((System.ComponentModel.ISupportInitialize)escRecord).BeginInit();
			((System.ComponentModel.ISupportInitialize)pcbLogo).BeginInit();
			((System.ComponentModel.ISupportInitialize)pnlControls).BeginInit();
			pnlControls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)grivView).BeginInit();
			((System.ComponentModel.ISupportInitialize)rpeImage).BeginInit();
			((System.ComponentModel.ISupportInitialize)escLink).BeginInit();
			((System.ComponentModel.ISupportInitialize)remWorkTime).BeginInit();
			SuspendLayout();
			//
			// lblLoading
			//
			
			lblLoading.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			lblLoading.Appearance.ForeColor = System.Drawing.Color.White;
			lblLoading.Appearance.Options.UseFont = true;
			lblLoading.Appearance.Options.UseForeColor = true;
			lblLoading.Appearance.Options.UseTextOptions = true;
			lblLoading.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			lblLoading.AutoSizeMode = LabelAutoSizeMode.None;
			lblLoading.Dock = DockStyle.Top;
			lblLoading.Location = new System.Drawing.Point(0, 310);
			lblLoading.Name = "lblLoading";
			lblLoading.Size = new System.Drawing.Size(350, 20);
			lblLoading.TabIndex = 5;
			lblLoading.Text = "lblLoading";
			//
			// cmdTeamViewer
			//
			
			cmdTeamViewer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			cmdTeamViewer.Appearance.BackColor = System.Drawing.Color.Black;
			cmdTeamViewer.Appearance.Options.UseBackColor = true;
			cmdTeamViewer.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			cmdTeamViewer.ImageOptions.Image = ZennoDor.UI.Properties.Resources.xjq;
			cmdTeamViewer.Location = new System.Drawing.Point(7, 7);
			cmdTeamViewer.Margin = new Padding(0);
			cmdTeamViewer.Name = "cmdTeamViewer";
			cmdTeamViewer.Size = new System.Drawing.Size(160, 54);
			cmdTeamViewer.TabIndex = 1;
			cmdTeamViewer.Click += new System.EventHandler(CmdTeamViewer_Click);
			//
			// cmdAnyDesk
			//
			
			cmdAnyDesk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			cmdAnyDesk.AutoSize = true;
			cmdAnyDesk.Appearance.BackColor = System.Drawing.Color.Black;
			cmdAnyDesk.Appearance.Options.UseBackColor = true;
			cmdAnyDesk.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			cmdAnyDesk.ImageOptions.Image = ZennoDor.UI.Properties.Resources.wyd;
			cmdAnyDesk.Location = new System.Drawing.Point(181, 8);
			cmdAnyDesk.Margin = new Padding(0);
			cmdAnyDesk.Name = "cmdAnyDesk";
			cmdAnyDesk.Size = new System.Drawing.Size(158, 54);
			cmdAnyDesk.TabIndex = 4;
			cmdAnyDesk.Click += new System.EventHandler(CmdAnyDesk_OnClick);
			//
			// pcbLogo
			//
			
			pcbLogo.Dock = DockStyle.Top;
			pcbLogo.Location = new System.Drawing.Point(0, 0);
			pcbLogo.Margin = new Padding(0);
			pcbLogo.Name = "pcbLogo";
			pcbLogo.Size = new System.Drawing.Size(350, 110);
			pcbLogo.TabIndex = 8;
			pcbLogo.TabStop = false;
			//
			// pnlControls
			//
			
			pnlControls.Appearance.BackColor = System.Drawing.Color.Black;
			pnlControls.Appearance.Options.UseBackColor = true;
			pnlControls.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			pnlControls.Controls.Add(cmdTeamViewer);
			pnlControls.Controls.Add(cmdAnyDesk);
			pnlControls.Dock = DockStyle.Top;
			pnlControls.Location = new System.Drawing.Point(0, 330);
			pnlControls.Name = "pnlControls";
			pnlControls.Size = new System.Drawing.Size(350, 68);
			pnlControls.TabIndex = 13;
			//
			// gridControl
			//
			
			gridControl.Dock = DockStyle.Top;
			gridControl.Location = new System.Drawing.Point(0, 110);
			gridControl.MainView = grivView;
			gridControl.Name = "gridControl";
			gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
			{
				rpeImage,
				escLink,
				remWorkTime
			});
			gridControl.Size = new System.Drawing.Size(350, 200);
			gridControl.TabIndex = 14;
			gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { grivView });
			//
			// grivView
			//
			
			grivView.Appearance.Empty.BackColor = System.Drawing.Color.Black;
			grivView.Appearance.Empty.Options.UseBackColor = true;
			grivView.Appearance.GroupRow.BackColor = System.Drawing.Color.Black;
			grivView.Appearance.GroupRow.Options.UseBackColor = true;
			grivView.Appearance.Row.BackColor = System.Drawing.Color.Black;
			grivView.Appearance.Row.Options.UseBackColor = true;
			grivView.AppearancePrint.Row.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			grivView.AppearancePrint.Row.Options.UseFont = true;
			grivView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			grivView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[]
			{
				grGrid,
				gcInformation,
				gcLink
			});
			grivView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			grivView.GridControl = gridControl;
			grivView.GroupCount = 1;
			grivView.GroupFormat = ";";
			grivView.GroupRowHeight = 20;
			grivView.LevelIndent = 0;
			grivView.Name = "grivView";
			grivView.OptionsBehavior.AutoExpandAllGroups = true;
			grivView.OptionsBehavior.ReadOnly = true;
			grivView.OptionsSelection.EnableAppearanceFocusedCell = false;
			grivView.OptionsSelection.EnableAppearanceFocusedRow = false;
			grivView.OptionsSelection.EnableAppearanceHideSelection = false;
			grivView.OptionsSelection.UseIndicatorForSelection = false;
			grivView.OptionsView.RowAutoHeight = true;
			grivView.OptionsView.ShowColumnHeaders = false;
			grivView.OptionsView.ShowGroupedColumns = true;
			grivView.OptionsView.ShowGroupExpandCollapseButtons = false;
			grivView.OptionsView.ShowGroupPanel = false;
			grivView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			grivView.OptionsView.ShowIndicator = false;
			grivView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			grivView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[]
			{
				new DevExpress.XtraGrid.Columns.GridColumnSortInfo(grGrid, DevExpress.Data.ColumnSortOrder.Ascending)
			});
			grivView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
			grivView.GroupRowCollapsing += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(GriVew_GroupRowCollapsing);
			grivView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(GriVew_CustomDrawCell);
			grivView.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(GriVew_CustomDrawGroupRow);
			grivView.CustomColumnGroup += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(GriVew_CustomColumnGroup);
			grivView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(GriVew_RowStyle);
			grivView.ShowingEditor += new System.ComponentModel.CancelEventHandler(GriVew_ShowingEditor);
			grivView.RowCountChanged += new System.EventHandler(GriVew_RowCountChanged);
			grivView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(GriVew_CustomRowCellEdit);
			//
			// grGrid
			//
			
			grGrid.FieldName = "Group";
			grGrid.Name = "grGrid";
			//
			// gcInformation
			//
			
			gcInformation.AppearanceCell.BackColor = System.Drawing.Color.Black;
			gcInformation.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			gcInformation.AppearanceCell.Options.UseBackColor = true;
			gcInformation.AppearanceCell.Options.UseFont = true;
			gcInformation.AppearanceCell.Options.UseTextOptions = true;
			gcInformation.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			gcInformation.FieldName = "Information";
			gcInformation.Name = "gcInformation";
			gcInformation.OptionsColumn.AllowEdit = false;
			gcInformation.OptionsColumn.FixedWidth = true;
			gcInformation.Visible = true;
			gcInformation.VisibleIndex = 0;
			gcInformation.Width = 110;
			//
			// gcLink
			//
			
			gcLink.AppearanceCell.BackColor = System.Drawing.Color.Black;
			gcLink.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			gcLink.AppearanceCell.Options.UseBackColor = true;
			gcLink.AppearanceCell.Options.UseFont = true;
			gcLink.AppearanceCell.Options.UseTextOptions = true;
			gcLink.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			gcLink.FieldName = "Link";
			gcLink.Name = "gcLink";
			gcLink.Visible = true;
			gcLink.VisibleIndex = 1;
			//
			// rpeImage
			//
			
			rpeImage.Name = "rpeImage";
			//
			// escLink
			//
			
			escLink.AutoHeight = false;
			escLink.LinkColorUseParentAppearance = true;
			escLink.Name = "escLink";
			escLink.SingleClick = true;
			escLink.StartLinkOnClickingEmptySpace = false;
			escLink.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(EscLink_CustomDisplayText);
			//
			// remWorkTime
			//
			
			remWorkTime.Name = "remWorkTime";
			//
			// escRecord
			//
			
			escRecord.AllowHotTrack = false;
			escRecord.CustomizationFormText = "escRecord";
			escRecord.Location = new System.Drawing.Point(135, 289);
			escRecord.Name = "escRecord";
			escRecord.Size = new System.Drawing.Size(356, 26);
			escRecord.TextSize = new System.Drawing.Size(0, 0);
			//
			// RemoteSupportPanel
			//
			
			Appearance.BackColor = System.Drawing.Color.Black;
			Appearance.Options.UseBackColor = true;
			AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			ClientSize = new System.Drawing.Size(350, 400);
			Controls.Add(pnlControls);
			Controls.Add(lblLoading);
			Controls.Add(gridControl);
			Controls.Add(pcbLogo);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("")));
			MaximizeBox = false;
			Name = "RemoteSupportPanel";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Техническая поддержка AutoGRAPH";
			((System.ComponentModel.ISupportInitialize)escRecord).EndInit();
			((System.ComponentModel.ISupportInitialize)pcbLogo).EndInit();
			((System.ComponentModel.ISupportInitialize)pnlControls).EndInit();
			pnlControls.ResumeLayout(false);
			pnlControls.PerformLayout();
			((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
			((System.ComponentModel.ISupportInitialize)grivView).EndInit();
			((System.ComponentModel.ISupportInitialize)rpeImage).EndInit();
			((System.ComponentModel.ISupportInitialize)escLink).EndInit();
			((System.ComponentModel.ISupportInitialize)remWorkTime).EndInit();
			ResumeLayout(false);
		}

		private LabelControl lblLoading;
		private PictureBox pcbLogo;
		private PanelControl pnlControls;
		private DevExpress.XtraGrid.GridControl gridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView grivView;
		private DevExpress.XtraGrid.Columns.GridColumn grGrid;
		private DevExpress.XtraGrid.Columns.GridColumn gcInformation;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit rpeImage;
		private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit escLink;
		private SimpleButton cmdTeamViewer;
		private SimpleButton cmdAnyDesk;
		private DevExpress.XtraGrid.Columns.GridColumn gcLink;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit remWorkTime;
		private EmptySpaceItem escRecord;
	}
#pragma warning restore CS1591
}
