/*
 * Shows an array of InternetServiceMapParam objects in a DevExpress grid with a read-only service
 * column, drawn with an icon, and a key column. When the module base raises GetControlSettings,
 * the array and the InetServParamsStore.xml path in the user data folder go to ReadFromFile, and
 * the array is then bound to the grid. SetControlSettings runs UpdateCore on the same array and
 * then saves it to that file. A failed read or save shows a translatable message box.
 */
namespace JallaDex.UI
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using GarraTix;
	using GarraTix.UI;
	using IZennoDor = GarraTix.UI.IZennoDor;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;

	/// <summary>
	/// Module to make setting internet routing keys more user friendly
	/// </summary>
	public class ucModuleCommonRoutingKeys : ModuleControl
	{
		/// <summary>
		/// Keeps service text on one line, shortening it with an ellipsis when it does not fit.
		/// </summary>
		private readonly static StringFormat drawStringFormat = new StringFormat()
		{
			FormatFlags = StringFormatFlags.NoWrap,
			Trimming = StringTrimming.EllipsisPath
		};

		internal InternetServiceMapParam[] ServiceMapParams;

		[Translatable]
		public string strSaveError = "**Failed to save module data**";
		[Translatable]
		public string strReadError = "**Failed to read module data**";

		private const int GridRowPadding = 5;

		private IContainer components;
		private GridControl grdMapKeys;
		private GridView gvKeys;
		private GridColumn colIcon;
		private GridColumn colKey;

		/// <summary>
		/// Initializes a new instance of the <see cref="ucModuleCommonRoutingKeys" /> class.
		/// </summary>
		public ucModuleCommonRoutingKeys()
		{
			InitializeComponent();
		}

		private void ControlSettings(object sender, ControlSettingsEventArgs e)
		{
			// UpdateCore runs on the array before it is written to the file.
			InternetServiceMapParam.UpdateCore(ServiceMapParams);

			bool success = InternetServiceMapParam.SaveToFile(Path.Combine(((IZennoDor)e.ShellProvider).UserDataFolder, "InetServParamsStore.xml"), ServiceMapParams, (IZennoDor)e.ShellProvider);
			if (!success)
			{
				XtraMessageBox.Show(strSaveError);
			}
		}

		private void GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			bool success = InternetServiceMapParam.ReadFromFile(Path.Combine(((IZennoDor)e.ShellProvider).UserDataFolder, "InetServParamsStore.xml"), ServiceMapParams, (IZennoDor)e.ShellProvider);
			if (!success)
			{
				XtraMessageBox.Show(strReadError);
			}

			// The grid is bound even after a failed read, so it shows the array as it stands.
			grdMapKeys.DataSource = ServiceMapParams;
		}

		private void gvKeys_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			// Negative handles are not data rows, so they keep the grid's default drawing.
			if (e.RowHandle < 0)
				return;

			var param = gvKeys.GetRow(e.RowHandle) as InternetServiceMapParam;

			if (param == null)
				return;
			if (e.Column != colIcon)
				return;

			// The rectangle grows by one pixel on every side, so bounds (10,20,210,22) become
			// (9,19,212,24) for the background and focus frame.
			Rectangle rect = e.Bounds;
			rect.X -= 1;
			rect.Y -= 1;
			rect.Width += 2;
			rect.Height += 2;
			e.Appearance.DrawBackground(e.Cache, rect);

			// correct focus the rectangle - -1
			if (gvKeys.FocusRectStyle == DrawFocusRectStyle.CellFocus)
			{
				if (gvKeys.FocusedRowHandle == e.RowHandle && gvKeys.FocusedColumn == e.Column)
					e.Cache.Paint.DrawFocusRectangle(e.Cache.Graphics, rect, e.Appearance.GetForeColor(), e.Appearance.GetBackColor());
			}
			// The icon is a square sized by the cell height. With a height of 22, the text starts
			// 27 pixels in and loses 27 pixels of width.
			Image image = param.image;
			var r = e.Bounds;
			var height = r.Height;
			var size = height;
			e.Graphics.DrawImage(image, r.X, r.Y, size, height);
			var x = size + 5;
			var rect2 = new Rectangle(r.X + x, r.Y, r.Width - x, r.Height);
			e.Appearance.DrawString(e.Cache, e.DisplayText, rect2, drawStringFormat);
			// Marking the event handled stops the grid from drawing the cell again over this
			// output.
			e.Handled = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.grdMapKeys = new GridControl();
			this.gvKeys = new GridView();
			this.colIcon = new GridColumn();
			this.colKey = new GridColumn();
			((ISupportInitialize)(this.bs)).BeginInit();
			((ISupportInitialize)(this.grdMapKeys)).BeginInit();
			((ISupportInitialize)(this.gvKeys)).BeginInit();
			this.SuspendLayout();
			// 
			// grdMapKeys
			// 
			this.grdMapKeys.Dock = DockStyle.Fill;
			this.grdMapKeys.Location = new Point(0, 0);
			this.grdMapKeys.MainView = this.gvKeys;
			this.grdMapKeys.Name = "grdMapKeys";
			this.grdMapKeys.Size = new Size(665, 374);
			this.grdMapKeys.TabIndex = 0;
			this.grdMapKeys.ViewCollection.AddRange(new BaseView[] {
			this.gvKeys});
			// 
			// gvKeys
			// 
			this.gvKeys.Columns.AddRange(new GridColumn[] {
			this.colIcon,
			this.colKey});
			this.gvKeys.GridControl = this.grdMapKeys;
			this.gvKeys.Name = "gvKeys";
			this.gvKeys.OptionsView.ShowGroupPanel = false;
			this.gvKeys.OptionsView.ShowIndicator = false;
			this.gvKeys.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gvKeys_CustomDrawCell);
			// 
			// colIcon
			// 
			this.colIcon.Caption = "Service";
			this.colIcon.FieldName = "Name";
			this.colIcon.Name = "colIcon";
			this.colIcon.OptionsColumn.AllowEdit = false;
			this.colIcon.OptionsColumn.AllowMove = false;
			this.colIcon.OptionsColumn.AllowSize = false;
			this.colIcon.OptionsColumn.FixedWidth = true;
			this.colIcon.OptionsFilter.AllowFilter = false;
			this.colIcon.Visible = true;
			this.colIcon.VisibleIndex = 0;
			this.colIcon.Width = 210;
			// 
			// colKey
			// 
			this.colKey.Caption = "Key";
			this.colKey.FieldName = "Key";
			this.colKey.Name = "colKey";
			this.colKey.OptionsColumn.AllowMove = false;
			this.colKey.OptionsFilter.AllowFilter = false;
			this.colKey.Visible = true;
			this.colKey.VisibleIndex = 1;
			// 
			// ucModuleCommonRoutingKeys
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.grdMapKeys);
			this.Name = "ucModuleCommonRoutingKeys";
			this.Size = new Size(665, 374);
			this.Text = "Routing keys";
			base.SetControlSettings += new ControlSettingsEventHandler(this.ControlSettings);
			base.GetControlSettings += new ControlSettingsEventHandler(this.GetControlSettings);
			((ISupportInitialize)(this.bs)).EndInit();
			((ISupportInitialize)(this.grdMapKeys)).EndInit();
			((ISupportInitialize)(this.gvKeys)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
