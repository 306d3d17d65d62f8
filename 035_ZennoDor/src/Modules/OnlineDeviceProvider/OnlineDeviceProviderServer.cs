/*
 * Shows live device transfer status in a DevExpress grid, with a rolling timestamped message log
 * below it. Other threads push whole device sets, single-device updates and status messages
 * through the IDeviceDataSourceOnline members. Each of these runs its work on the UI thread
 * through a synchronous Invoke, swallows any exception, and does nothing while the control is
 * disposed or has no handle. A device set rebinds the grid and rebuilds the serial-to-row-handle
 * map, and single-device updates look rows up in that map, so an update only has an effect after a
 * set containing that serial. Custom-draw handlers paint a progress bar, state icons and footer
 * totals from each bound PDeviceItem.
 */
using GarraTix;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
namespace ZennoDor.Modules.OnlineDeviceProvider
{
	public class OnlineDeviceProviderServer : UserControl, IDeviceDataSourceOnline
	{
		/// <summary>
		/// Cap on log lines. Once msgCounter reaches it, each new message drops the oldest line
		/// instead of growing the text.
		/// </summary>
		const int MaxMessageCounts = 500;
		int msgCounter;
		string _Host;
		int _Progress;

		internal IZennoDor zennoDor;

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn col_serial;
		private DevExpress.XtraGrid.Columns.GridColumn col_tkb;
		private DevExpress.XtraGrid.Columns.GridColumn col_p;
		private DevExpress.XtraGrid.Columns.GridColumn col_rkb;
		private DevExpress.XtraGrid.Columns.GridColumn col_s;
		private DevExpress.XtraEditors.MemoEdit messageTextBox;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Columns.GridColumn col_name;
		private DevExpress.XtraGrid.Columns.GridColumn col_group;
		private DevExpress.XtraEditors.SplitterControl splitterControl1;

		/// <summary>
		/// Devices keyed by serial. Each _OnSetDevices replaces this dictionary rather than merging
		/// into it, and the indexer, Values() and footer totals all read it.
		/// </summary>
		Dictionary<int, PDeviceItem> _Data = new Dictionary<int, PDeviceItem>();
		/// <summary>
		/// Maps serial to grid row handle and is rebuilt after every rebind. An update for a serial
		/// missing here is ignored.
		/// </summary>
		readonly Dictionary<int, int> _ID2RowHandle = new Dictionary<int,int>();
		/// <summary>
		/// Alpha 90 of 255, so the progress bar stays translucent over the cell.
		/// </summary>
		private readonly System.Drawing.Brush _Brush = new SolidBrush(Color.FromArgb(90, Color.OrangeRed));

		public OnlineDeviceProviderServer()
		{
			InitializeComponent();
			// In the designer, only the layout is built; no data binding or localization runs.
			if (DesignMode) return;

			// Binds an empty array so the grid has a source before the first device set arrives.
			gridControl1.DataSource = _Data.Values.ToArray();
			Localization.LocalizationHelper.TranslateAutomatic(this);
		}
		public string Host
		{
			get
			{
				return _Host;
			}
			set
			{
				_Host = value;
			}
		}
		public int Progress
		{
			get
			{
				return _Progress;
			}
			set
			{
				_Progress = value;
			}
		}
		/// <summary>
		/// An unknown serial gives a fresh placeholder with serial 0, no name or group and an empty
		/// file name, never null.
		/// </summary>
		PDeviceItem IDeviceDataSourceOnline.this[int serial]
		{
			get
			{
				PDeviceItem o;
				if (!_Data.TryGetValue(serial, out o)) return new PDeviceItem(0, null, "", 0);
				return o;
			}
		}
		PDeviceItem[] IDeviceDataSourceOnline.Values()
		{
			return _Data.Values.ToArray();
		}

		IOnlineDataProvider _DataProvider;
		IOnlineDataProvider IDeviceDataSourceOnline.DataProvider {
			get {
				return _DataProvider;
			} set {
				_DataProvider = value;
			}
		}

		IAutoGRAPHToolStripTabGroup _GroupContainer;
		IAutoGRAPHToolStripTabGroup IDeviceDataSourceOnline.GroupContainer {
			get {
				return _GroupContainer;
			} set {
				_GroupContainer = value;
				// Before the handle exists, the value is stored but no icon is set here.
				try
				{
					if (!IsDisposed)
					{
						if (IsHandleCreated)
						{
							if (this.InvokeRequired)
							{
								this.Invoke(new Action<IAutoGRAPHToolStripTabGroup>(UpdateGroupImage), value);
							}
							else
							{
								UpdateGroupImage(value);
							}
						}
					}
				}
				catch { }
			}
		}
		/// <summary>
		/// The Server group gets the server icon; any other value sets null, clearing it. The icon
		/// goes on the parent tab page when hosted in one, otherwise on the group caption.
		/// </summary>
		private void UpdateGroupImage(IAutoGRAPHToolStripTabGroup value)
		{
			Image img = null;
			if (value == IAutoGRAPHToolStripTabGroup.Server)
				img = global::ZennoDor.Properties.Resources.internet_server_16;

			if (this.Parent is DevExpress.XtraTab.XtraTabPage) {
				(this.Parent as DevExpress.XtraTab.XtraTabPage).Image = img;
			} else {
				groupControl1.CaptionImage = img;
			}
		}
		public bool ShowCaption {
			get {
				return groupControl1.ShowCaption;
			} set {
				groupControl1.ShowCaption = value;
			}
		}

		private void OnlineDeviceProviderServer_TextChanged(object sender, EventArgs e)
		{
			groupControl1.Text = this.Text;
		}

		void IDeviceDataSourceOnline.OnDeviceChanged(PDeviceItem devItem) {
			try
			{
				if (!IsDisposed)
				{
					if (IsHandleCreated)
					{
						if (this.InvokeRequired)
						{
							this.Invoke(new Action<PDeviceItem>(_OnDeviceChanged), devItem);
						}
						else
						{
							_OnDeviceChanged(devItem);
						}
					}
				}
			}
			catch { }
		}

		void IDeviceDataSourceOnline.OnSetDevices(Dictionary<int, PDeviceItem> devices) {
			try
			{
				if (!IsDisposed)
				{
					if (IsHandleCreated)
					{
						if (this.InvokeRequired)
						{
							this.Invoke(new Action<Dictionary<int, PDeviceItem>>(_OnSetDevices), devices);
						}
						else
						{
							_OnSetDevices(devices);
						}
					}
				}
			}
			catch { }
		}
		void _OnSetDevices(
			Dictionary<int, PDeviceItem> devices)
		{
			// Keeps the caller's dictionary itself. The grid rows are the values array taken here,
			// so entries the caller adds later appear only after the next call.
			_Data = devices;
			var values = _Data.Values.ToArray();
			int fIRV, y;
			try
			{
				gridControl1.BeginUpdate();
				// Saves focus and scroll position, then sets DataSource to null before the new
				// array so the grid drops the old list; the saved positions are restored
				// afterwards.
				fIRV = gridView1.FocusedRowHandle;
				y = gridView1.TopRowIndex;
				gridControl1.DataSource = null;
				gridControl1.DataSource = values;
				gridView1.FocusedRowHandle = fIRV;
				gridView1.TopRowIndex = y;
			}
			catch {
			}
			finally
			{
				gridControl1.EndUpdate();
			}
			{
				Dictionary<int, int> t = _ID2RowHandle; bool lockTaken = false;
				try {
					Monitor.Enter(t, ref lockTaken);
					_ID2RowHandle.Clear();
					for (int i = 0; i < values.Length; i++) {
						// Array index i maps to the view's handle for row i. A repeated Serial
						// makes Add throw and stops the rebuild partway.
						_ID2RowHandle.Add(values[i].Serial, gridView1.GetRowHandle(i));
					}
				}
				finally {
					if (lockTaken) Monitor.Exit(t);
				}
			}
		}
		void _OnDeviceChanged(PDeviceItem a)
		{
			if (a == null) return;
			int rowhandle;
			try
			{
				if (!IsDisposed && IsHandleCreated)
				{
					// Off the UI thread, this hands off to RefreshDeviceRow, which does the same
					// lookup and refresh.
					if (this.InvokeRequired)
					{
						this.Invoke(new Action<PDeviceItem>(RefreshDeviceRow), a);
					}
					else
					{
						if (!_ID2RowHandle.TryGetValue(a.Serial, out rowhandle)) return;
						try
						{
							gridView1.BeginDataUpdate();
							// Both refreshes sit inside Begin/EndDataUpdate so the view updates
							// once.
							gridView1.GridControl.RefreshRow(rowhandle);
							gridView1.RefreshData();
						}
						finally
						{
							gridView1.EndDataUpdate();
						}
					}
				}
			}
			catch { }
		}

		void IDeviceDataSourceOnline.OnReceiveStateChanged(string message, string details)
		{
			try
			{
				if (!IsDisposed)
				{
					if (IsHandleCreated)
					{
						if (this.InvokeRequired)
						{
							this.Invoke(new Action<string, string>(_OnReceiveStateChanged), message, details);
						}
						else
						{
							_OnReceiveStateChanged(message, details);
						}
					}
				}
			}
			catch { }
		}
		void _OnReceiveStateChanged(string message, string details)
		{
			// A null message is dropped; details is never written to the log.
			if (message == null) return;
			var prefix = messageTextBox.Text.Any() ? Environment.NewLine : string.Empty;
			//datetime
			DateTime dt;
			// Time is joined to the message with no separator, e.g. "14:05:09Connected".
			string ms = prefix + (dt = DateTime.Now).ToString("HH:mm:ss") + message;
			if (msgCounter < MaxMessageCounts)
			{
				messageTextBox.Text += ms;
				msgCounter++;
			}
			else
			{
				// At the cap, cuts the text up to and including the first newline and appends the
				// new line. msgCounter stays at 500, so the line count holds steady.
				messageTextBox.Text = messageTextBox.Text.Substring(messageTextBox.Text.IndexOf(Environment.NewLine, StringComparison.Ordinal) + Environment.NewLine.Length) + ms;
			}
			// Moves the caret to the end so the newest line scrolls into view.
			messageTextBox.SelectionStart = messageTextBox.Text.Length;
			messageTextBox.ScrollToCaret();
		}
		void gridView1_RowCellCustomDrawEventHandler(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			// Negative handles have no device row behind them.
			if (e.RowHandle < 0) return;
			PDeviceItem a = gridView1.GetRow(e.RowHandle) as PDeviceItem;
			if (a == null) return;
			try
			{
				if (e.Column == col_p)
				{
					// A bar is drawn only for partial progress. For example, a 65 px cell at
					// Percent 40 gives 26 px from the left edge, while Percent 1 rounds to 0 px
					// and draws nothing.
					if (a.Percent == 0 || a.Percent == 100) return;
					Rectangle bounds = e.Bounds;
					int lngth = (int)((double)bounds.Width * a.Percent / 100d);
					if (lngth == 0) return;
					Graphics g = e.Graphics;
					Brush brush = _Brush;
					bounds = e.Bounds;
					int x = bounds.Left;
					bounds = e.Bounds;
					int y = bounds.Y;
					int width = lngth;
					bounds = e.Bounds;
					int height = bounds.Height;
					g.FillRectangle(brush, x, y, width, height);

				}
				else if (e.Column == col_s)
				{
					Image img = null;
					// Only Waiting, BillingDisabled and OK get an icon; any other state draws
					// nothing here.
					DeviceItemState deviceItemState = (DeviceItemState)a.State;
					switch (deviceItemState)
					{
						case DeviceItemState.Waiting:
							img = global::ZennoDor.Properties.Resources.clock_16;
							break;
						case DeviceItemState.BillingDisabled:
							img = global::ZennoDor.Properties.Resources.error;
							break;
						case DeviceItemState.OK:
							img = global::ZennoDor.Properties.Resources.ok;
							break;
					}
					if (img == null) return;
					lock (img)
					{
						Graphics g = e.Graphics;
						Image drawImage = img;
						Rectangle bounds = e.Bounds;
						// Centers the icon horizontally, e.g. a 16 px icon in a 22 px cell is
						// offset 3 px, aligned to the cell top.
						int num2 = (bounds.Width - img.Width) / 2;
						bounds = e.Bounds;
						int x = bounds.Left + num2;
						bounds = e.Bounds;
						int y = bounds.Y;
						g.DrawImage(drawImage, x, y);
					}
				}
			}
			catch { }
		}
		void gridView1_FooterCellCustomDrawEventHandler(object sender, DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventArgs e)
		{
			// With no devices, every footer cell is blank.
			if (_Data == null || !_Data.Any()) { e.Info.DisplayText = ""; return; }
			try
			{
				if (e.Column == col_p)
				{
					int total = _Data.Sum(a => a.Value.LengthLocal);
					if (total>0)
					{
						// Footer percent is total Recv over total LengthLocal, e.g. 512+1536 over
						// 2048+2048 gives "50.000%". A zero total shows blank.
						double perc = (double)_Data.Sum(a => a.Value.Recv) / (double)total * 100d;
						e.Info.DisplayText = perc.ToString("F3") + "%";
					}
					else
					{
						e.Info.DisplayText = "";
					}

				}
				else if (e.Column == col_rkb)
				{
					var info = e.Info;
					double sum = _Data.Sum(a => a.Value.RecvKB);
					info.DisplayText = sum.ToString("F3");
				}
			}
			catch { }
		}
		void gridView1_MouseDoubleClick(object sender, EventArgs e)
		{
			PDeviceItem a = gridView1.GetFocusedRow() as PDeviceItem;
			if (a == null) return;
			// Invokes every module implementing IDeviceSelector with the focused device, not the
			// row under the pointer. zennoDor must be assigned beforehand, as it is used
			// unchecked.
			foreach (var item in zennoDor.FindModules(u => u is IDeviceSelector)
				.Select(g => zennoDor.NormalModules[g])
				) {
				zennoDor.InvokeModule(shell => a, item.GUID);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// UI-thread body that _OnDeviceChanged calls when it is invoked from another thread.
		/// </summary>
		private void RefreshDeviceRow(PDeviceItem devItem)
		{
			if (devItem == null) return;
			int rowHandle;
			if (!_ID2RowHandle.TryGetValue(devItem.Serial, out rowHandle)) return;
			try
			{
				gridView1.BeginDataUpdate();
				gridView1.GridControl.RefreshRow(rowHandle);
				gridView1.RefreshData();
			}
			finally
			{
				gridView1.EndDataUpdate();
			}
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
			this.col_tkb = new DevExpress.XtraGrid.Columns.GridColumn();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.col_group = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col_name = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col_serial = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col_p = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col_rkb = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col_s = new DevExpress.XtraGrid.Columns.GridColumn();
			this.messageTextBox = new DevExpress.XtraEditors.MemoEdit();
			this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.messageTextBox.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// col_tkb
			// 
			this.col_tkb.AppearanceCell.Options.UseTextOptions = true;
			this.col_tkb.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.col_tkb.AppearanceHeader.Options.UseTextOptions = true;
			this.col_tkb.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.col_tkb.Caption = "Total, KB";
			this.col_tkb.DisplayFormat.FormatString = "F3";
			this.col_tkb.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col_tkb.FieldName = "RecvTotalKB";
			this.col_tkb.Name = "col_tkb";
			this.col_tkb.OptionsColumn.ReadOnly = true;
			this.col_tkb.Visible = true;
			this.col_tkb.VisibleIndex = 1;
			this.col_tkb.Width = 60;
			// 
			// groupControl1
			// 
			this.groupControl1.Padding = new System.Windows.Forms.Padding(-8, 0, 0, 0);
			this.groupControl1.Controls.Add(this.gridControl1);
			this.groupControl1.Controls.Add(this.splitterControl1);
			this.groupControl1.Controls.Add(this.messageTextBox);
			this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl1.Location = new System.Drawing.Point(0, 0);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(494, 373);
			this.groupControl1.TabIndex = 0;
			// 
			// gridControl1
			// 
			this.gridControl1.Cursor = System.Windows.Forms.Cursors.Default;
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.Location = new System.Drawing.Point(2, 20);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(490, 272);
			this.gridControl1.TabIndex = 0;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.col_group,
			this.col_name,
			this.col_serial,
			this.col_tkb,
			this.col_p,
			this.col_rkb,
			this.col_s});
			styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.OrangeRed;
			styleFormatCondition1.Appearance.Options.UseForeColor = true;
			styleFormatCondition1.Column = this.col_tkb;
			styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
			styleFormatCondition1.Value1 = 0;
			this.gridView1.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
			styleFormatCondition1});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsBehavior.ReadOnly = true;
			this.gridView1.OptionsView.ColumnAutoWidth = false;
			this.gridView1.OptionsView.ShowFooter = true;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowIndicator = false;
			this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_RowCellCustomDrawEventHandler);
			this.gridView1.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.gridView1_FooterCellCustomDrawEventHandler);
			this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_MouseDoubleClick);
			// 
			// col_group
			// 
			this.col_group.Caption = "Group";
			this.col_group.FieldName = "GroupName";
			this.col_group.Name = "col_group";
			this.col_group.Visible = true;
			this.col_group.VisibleIndex = 6;
			this.col_group.Width = 98;
			// 
			// col_name
			// 
			this.col_name.Caption = "Name";
			this.col_name.FieldName = "Name";
			this.col_name.Name = "col_name";
			this.col_name.Visible = true;
			this.col_name.VisibleIndex = 5;
			this.col_name.Width = 95;
			// 
			// col_serial
			// 
			this.col_serial.Caption = "Serial";
			this.col_serial.FieldName = "Serial";
			this.col_serial.Name = "col_serial";
			this.col_serial.OptionsColumn.ReadOnly = true;
			this.col_serial.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count)});
			this.col_serial.Visible = true;
			this.col_serial.VisibleIndex = 0;
			this.col_serial.Width = 80;
			// 
			// col_p
			// 
			this.col_p.AppearanceCell.Options.UseTextOptions = true;
			this.col_p.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.col_p.AppearanceHeader.Options.UseTextOptions = true;
			this.col_p.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.col_p.Caption = "Date";
			this.col_p.FieldName = "LastFileName";
			this.col_p.Name = "col_p";
			this.col_p.OptionsColumn.ReadOnly = true;
			this.col_p.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom)});
			this.col_p.Visible = true;
			this.col_p.VisibleIndex = 2;
			this.col_p.Width = 65;
			// 
			// col_rkb
			// 
			this.col_rkb.AppearanceCell.Options.UseTextOptions = true;
			this.col_rkb.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.col_rkb.AppearanceHeader.Options.UseTextOptions = true;
			this.col_rkb.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.col_rkb.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.col_rkb.Caption = "Received, KB";
			this.col_rkb.DisplayFormat.FormatString = "F3";
			this.col_rkb.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col_rkb.FieldName = "RecvKB";
			this.col_rkb.Name = "col_rkb";
			this.col_rkb.OptionsColumn.ReadOnly = true;
			this.col_rkb.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "RecvKB", "{0:F3}")});
			this.col_rkb.Visible = true;
			this.col_rkb.VisibleIndex = 3;
			this.col_rkb.Width = 70;
			// 
			// col_s
			// 
			this.col_s.AppearanceCell.Options.UseTextOptions = true;
			this.col_s.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.col_s.Caption = "State";
			this.col_s.Name = "col_s";
			this.col_s.OptionsColumn.ReadOnly = true;
			this.col_s.Visible = true;
			this.col_s.VisibleIndex = 4;
			this.col_s.Width = 22;
			// 
			// messageTextBox
			// 
			this.messageTextBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.messageTextBox.Location = new System.Drawing.Point(2, 297);
			this.messageTextBox.Name = "messageTextBox";
			this.messageTextBox.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.messageTextBox.Properties.Appearance.Options.UseFont = true;
			this.messageTextBox.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.messageTextBox.Properties.ReadOnly = true;
			this.messageTextBox.Properties.UseReadOnlyAppearance = false;
			this.messageTextBox.Size = new System.Drawing.Size(490, 74);
			this.messageTextBox.TabIndex = 1;
			// 
			// splitterControl1
			// 
			this.splitterControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterControl1.Location = new System.Drawing.Point(2, 292);
			this.splitterControl1.MinExtra = 40;
			this.splitterControl1.MinSize = 40;
			this.splitterControl1.Name = "splitterControl1";
			this.splitterControl1.Size = new System.Drawing.Size(490, 5);
			this.splitterControl1.TabIndex = 15;
			this.splitterControl1.TabStop = false;
			// 
			// OnlineDeviceProviderServer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupControl1);
			this.Name = "OnlineDeviceProviderServer";
			this.Size = new System.Drawing.Size(494, 373);
			this.TextChanged += new System.EventHandler(this.OnlineDeviceProviderServer_TextChanged);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.messageTextBox.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

	}
}
