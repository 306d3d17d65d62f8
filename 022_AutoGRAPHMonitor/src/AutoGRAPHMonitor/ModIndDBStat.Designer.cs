using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHMonitor
	{
	partial class ModIndDBStat
		{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
			{
			if(disposing)
				{
				if(components != null) components.Dispose();
				}
			base.Dispose(disposing);
			}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModIndDBStat));
			LayoutControl = new DevExpress.XtraLayout.LayoutControl();
			GridEvents = new DevExpress.XtraGrid.GridControl();
			BandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			DAY = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			CARS = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			COUNT = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			ImageD0 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			ImageD1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			ImageD2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			layoutGridEvents = new DevExpress.XtraLayout.LayoutControlItem();
			ImageControl = new DevExpress.Utils.ImageCollection(this.components);
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.LayoutControl).BeginInit();
			this.LayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.GridEvents).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.BandedGridView).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.layoutGridEvents).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.ImageControl).BeginInit();
			this.SuspendLayout();
			// 
			// LayoutControl
			// 
			this.LayoutControl.Controls.Add(this.GridEvents);
			this.LayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LayoutControl.Location = new System.Drawing.Point(0, 0);
			this.LayoutControl.Name = "LayoutControl";
			this.LayoutControl.Root = this.layoutControlGroup1;
			this.LayoutControl.Size = new System.Drawing.Size(607, 484);
			this.LayoutControl.TabIndex = 1;
			this.LayoutControl.Text = "LayoutControl";
			// 
			// GridEvents
			// 
			this.GridEvents.Location = new System.Drawing.Point(2, 2);
			this.GridEvents.MainView = this.BandedGridView;
			this.GridEvents.Name = "GridEvents";
			this.GridEvents.Size = new System.Drawing.Size(603, 480);
			this.GridEvents.TabIndex = 48;
			this.GridEvents.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.BandedGridView});
			// 
			// BandedGridView
			// 
			this.BandedGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand2,
            this.gridBand1});
			this.BandedGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.DAY,
            this.COUNT,
            this.CARS,
            this.ImageD0,
            this.ImageD1,
            this.ImageD2});
			this.BandedGridView.GridControl = this.GridEvents;
			this.BandedGridView.Images = this.ImageControl;
			this.BandedGridView.Name = "BandedGridView";
			this.BandedGridView.OptionsBehavior.Editable = false;
			this.BandedGridView.OptionsBehavior.ReadOnly = true;
			this.BandedGridView.OptionsView.ColumnAutoWidth = true;
			this.BandedGridView.OptionsView.ShowFooter = true;
			this.BandedGridView.OptionsView.ShowGroupPanel = false;
			this.BandedGridView.OptionsView.ShowIndicator = false;
			// 
			// gridBand2
			// 
			this.gridBand2.Caption = "Статистика";
			this.gridBand2.Columns.Add(this.DAY);
			this.gridBand2.Columns.Add(this.CARS);
			this.gridBand2.Columns.Add(this.COUNT);
			this.gridBand2.Name = "gridBand2";
			this.gridBand2.VisibleIndex = 0;
			this.gridBand2.Width = 307;
			// 
			// DAY
			// 
			this.DAY.Caption = "Day";
			this.DAY.FieldName = "Day";
			this.DAY.Name = "DAY";
			this.DAY.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Day", "{0}")});
			this.DAY.Visible = true;
			this.DAY.Width = 107;
			// 
			// CARS
			// 
			this.CARS.AppearanceCell.Options.UseTextOptions = true;
			this.CARS.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.CARS.AppearanceHeader.Options.UseTextOptions = true;
			this.CARS.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.CARS.Caption = "Cars";
			this.CARS.FieldName = "Cars";
			this.CARS.Name = "CARS";
			this.CARS.OptionsColumn.FixedWidth = true;
			this.CARS.Visible = true;
			this.CARS.Width = 100;
			// 
			// COUNT
			// 
			this.COUNT.AppearanceCell.Options.UseTextOptions = true;
			this.COUNT.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.COUNT.AppearanceHeader.Options.UseTextOptions = true;
			this.COUNT.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.COUNT.Caption = "Всего";
			this.COUNT.FieldName = "Count";
			this.COUNT.Name = "COUNT";
			this.COUNT.OptionsColumn.FixedWidth = true;
			this.COUNT.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Count", "{0}")});
			this.COUNT.Visible = true;
			this.COUNT.Width = 100;
			// 
			// gridBand1
			// 
			this.gridBand1.Caption = "События";
			this.gridBand1.Columns.Add(this.ImageD0);
			this.gridBand1.Columns.Add(this.ImageD1);
			this.gridBand1.Columns.Add(this.ImageD2);
			this.gridBand1.Name = "gridBand1";
			this.gridBand1.OptionsBand.FixedWidth = true;
			this.gridBand1.VisibleIndex = 1;
			this.gridBand1.Width = 220;
			// 
			// ImageD0
			// 
			this.ImageD0.AppearanceCell.Options.UseTextOptions = true;
			this.ImageD0.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.ImageD0.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.ImageD0.AppearanceHeader.Options.UseTextOptions = true;
			this.ImageD0.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.ImageD0.Caption = "{4}";
			this.ImageD0.FieldName = "S0";
			this.ImageD0.ImageAlignment = System.Drawing.StringAlignment.Center;
			this.ImageD0.ImageIndex = 0;
			this.ImageD0.Name = "ImageD0";
			this.ImageD0.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "S0", "{0}")});
			this.ImageD0.ToolTip = "Зафиксированные сообщения";
			this.ImageD0.Visible = true;
			this.ImageD0.Width = 72;
			// 
			// ImageD1
			// 
			this.ImageD1.AppearanceCell.Options.UseTextOptions = true;
			this.ImageD1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.ImageD1.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.ImageD1.AppearanceHeader.Options.UseTextOptions = true;
			this.ImageD1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.ImageD1.Caption = "{4}";
			this.ImageD1.FieldName = "S1";
			this.ImageD1.ImageAlignment = System.Drawing.StringAlignment.Center;
			this.ImageD1.ImageIndex = 1;
			this.ImageD1.Name = "ImageD1";
			this.ImageD1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "S1", "{0}")});
			this.ImageD1.ToolTip = "Предупреждения";
			this.ImageD1.Visible = true;
			this.ImageD1.Width = 72;
			// 
			// ImageD2
			// 
			this.ImageD2.AppearanceCell.Options.UseTextOptions = true;
			this.ImageD2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.ImageD2.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.ImageD2.AppearanceHeader.Options.UseTextOptions = true;
			this.ImageD2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.ImageD2.Caption = "{4}";
			this.ImageD2.FieldName = "S2";
			this.ImageD2.ImageAlignment = System.Drawing.StringAlignment.Center;
			this.ImageD2.ImageIndex = 2;
			this.ImageD2.Name = "ImageD2";
			this.ImageD2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "S2", "{0}")});
			this.ImageD2.ToolTip = "Ошибки";
			this.ImageD2.Visible = true;
			this.ImageD2.Width = 76;
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutGridEvents});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup1.Size = new System.Drawing.Size(607, 484);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutGridEvents
			// 
			this.layoutGridEvents.Control = this.GridEvents;
			this.layoutGridEvents.Location = new System.Drawing.Point(0, 0);
			this.layoutGridEvents.Name = "layoutGridEvents";
			this.layoutGridEvents.Size = new System.Drawing.Size(607, 484);
			this.layoutGridEvents.TextSize = new System.Drawing.Size(0, 0);
			this.layoutGridEvents.TextVisible = false;
			// 
			// ImageControl
			// 
			this.ImageControl.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImageControl.ImageStream")));
			this.ImageControl.InsertImage(global::AutoGRAPHMonitor.Properties.Resources.popup_info, "info", typeof(global::AutoGRAPHMonitor.Properties.Resources), 0);
			this.ImageControl.Images.SetKeyName(0, "info");
			this.ImageControl.InsertImage(global::AutoGRAPHMonitor.Properties.Resources.popup_warning, "warning", typeof(global::AutoGRAPHMonitor.Properties.Resources), 1);
			this.ImageControl.Images.SetKeyName(1, "warning");
			this.ImageControl.InsertImage(global::AutoGRAPHMonitor.Properties.Resources.popup_error, "error", typeof(global::AutoGRAPHMonitor.Properties.Resources), 2);
			this.ImageControl.Images.SetKeyName(2, "error");
			// 
			// ModJournalDevice
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.LayoutControl);
			this.Name = "ModJournalDevice";
			this.Size = new System.Drawing.Size(607, 484);
			this.Text = "Статистика БД IND";
			this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.SaveState);
			this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.LoadState);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			((System.ComponentModel.ISupportInitialize)this.LayoutControl).EndInit();
			this.LayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.GridEvents).EndInit();
			((System.ComponentModel.ISupportInitialize)this.BandedGridView).EndInit();
			((System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.layoutGridEvents).EndInit();
			((System.ComponentModel.ISupportInitialize)this.ImageControl).EndInit();
			this.ResumeLayout(false);

			}

		#endregion

		#region Поля и свойства
		private DevExpress.XtraLayout.LayoutControl LayoutControl;
		private DevExpress.XtraGrid.GridControl GridEvents;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView BandedGridView;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn DAY;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn CARS;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn COUNT;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn ImageD0;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn ImageD1;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn ImageD2;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutGridEvents;

		private DevExpress.Utils.ImageCollection ImageControl;
		#endregion
		}
	}
