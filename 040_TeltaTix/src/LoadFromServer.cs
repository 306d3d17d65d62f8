/*
 * Builds a dialog that shows ENode records in a tree, asks every server loader in the background
 * which serials have files or are registered, and lets the user tick rows for download or request.
 * Init must run first: it binds the records and builds serialPelrimex, the serial-to-ID map that
 * Shown, the two loader callbacks, FindNode, okButton_Click and FinishLoading all go through.
 * Shown resets the nodes, starts two asynchronous file-list requests per loader with one
 * ManualResetEvent each, and starts a task that waits for all events and then calls FinishLoading
 * on the UI thread. Callbacks change node records only inside Invoke, so the tree sees them on the
 * UI thread.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using GarraTix;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using System.IO;
using DevExpress.XtraLayout.Customization;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraTreeList.Nodes;
using Proxy;

namespace TeltaTix
{
	public class LoadFromServer : XtraForm
	{

		#region Константы
		[Translatable]
		public string str_LastFile="последний файл";
		#endregion

		private readonly IZennoDor shell;
		private IServerLoader[] serverLoaders;
		private ENode[] nodes;
		internal Dictionary<IServerLoader, List<ENode>> downloadNodes;
		internal Dictionary<IServerLoader, List<ENode>> requestNodes;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton okButton;
		private DevExpress.XtraEditors.SimpleButton cancelButton;
		private DevExpress.XtraTreeList.Columns.TreeListColumn nameColumn;
		private DevExpress.XtraTreeList.Columns.TreeListColumn stateColumn;
		private DevExpress.XtraTreeList.Columns.TreeListColumn serialColumn;
		private DevExpress.Utils.ImageCollection imageCollection;
		private DevExpress.XtraTreeList.Columns.TreeListColumn downloadColumn;
		public DevExpress.XtraTreeList.TreeList tree;
		private DevExpress.XtraTreeList.Columns.TreeListColumn requestColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox stateImageComboBox;
		private System.Windows.Forms.ImageList imageList;
		private DevExpress.XtraEditors.LabelControl legendLabel1;
		private DevExpress.XtraEditors.LabelControl legendLabel2;
		private DevExpress.XtraEditors.LabelControl legendLabel3;
		private DevExpress.Utils.ToolTipController toolTipController;
		private DevExpress.XtraTreeList.Columns.TreeListColumn lastFileColumn;
		/// <summary>
		/// Holds one ID per serial. When several nodes share a serial, only the first one is ever
		/// found, reset or collected.
		/// </summary>
		private Dictionary<int, Guid> serialPelrimex = new Dictionary<int, Guid>();
		/// <summary>
		/// Holds two events per loader that got a non-null result in Shown. The list is filled on
		/// the UI thread before WaitForLoading copies it.
		/// </summary>
		private readonly List<ManualResetEvent> waitHandles = new List<ManualResetEvent>();

		[Obsolete("Используй конструктор с параметрами. Этот для переводов", true)]
		public LoadFromServer()
		{
			InitializeComponent();
		}

		public LoadFromServer(IZennoDor shellProvider)
		{
			InitializeComponent();
			shell = shellProvider;
		}

		/// <summary>
		/// Must run before the form is shown, because Shown reads nodes, serialPelrimex and
		/// serverLoaders.
		/// </summary>
		internal void Init(ENode[] nodesEnum, IServerLoader[] iServerLoader)
		{
			serverLoaders = iServerLoader;
			nodes = nodesEnum;
			var images = shell.GetModuleImages(ElementType.TeltaTix);
			var smallImages = images[0];
			// Example: nodes A(ID a, serial 7), B(ID b, serial 7) and C(no serial) give {7: a}. B
			// and C are left out of every later lookup.
			serialPelrimex = nodesEnum.Where(n => n.Serial.HasValue).GroupBy(nn => nn.Serial.Value).ToDictionary(k => k.Key, v => v.First().ID);
			// Select(...).ToArray() gives the tree a new array, but it holds the same ENode
			// objects that the callbacks later change.
			tree.DataSource = nodesEnum.Select(n => n).ToArray();
			tree.ExpandToLevel(1);
			tree.SelectImageList = smallImages;
		}

		private void LoadFromServer_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
		{
			// Nodes with no parent can't be collapsed, so the top level stays open.
			e.CanCollapse = e.Node.ParentNode != null;
		}

		private void LoadFromServer_Shown(object sender, EventArgs e)
		{
			if (DesignMode)
			{
				return;
			}
			var serials = nodes.Where(n => n.Serial.HasValue).Select(n => n.Serial.Value).Distinct().ToArray();
			waitHandles.Clear();
			// Every mapped node starts the load as Offline with it cleared. The callbacks only
			// promote Offline nodes, so states from an earlier showing don't carry over.
			foreach (var id in serialPelrimex)
			{
				var node = tree.GetDataRecordByNode(tree.FindNodeByKeyID(id.Value)) as ENode;
				node.State = NodeState.Offline;
				node.it = null;
			}
			tree.RefreshDataSource();
			// The tree stays disabled, and OK/Cancel stay disabled from the designer, until
			// FinishLoading.
			tree.Enabled = false;
			foreach (var loader in serverLoaders)
			{
				var bl = A.c.cd(loader.GetServerInfo(), shell.ProxyProvider);

				// A skipped loader adds no events. If every loader is skipped, WaitForLoading goes
				// straight to FinishLoading.
				if (bl == null)
				{
					continue;
				}
				var finishGetFileList = new ManualResetEvent(false);
				finishGetFileList.Reset();
				waitHandles.Add(finishGetFileList);
				var finishGetDeviceList = new ManualResetEvent(false);
				finishGetDeviceList.Reset();
				waitHandles.Add(finishGetDeviceList);

				// Both requests send the same serials, and their continuations can finish in
				// either order. If the ServerFolder result promotes a node first, the
				// JalvoNorFolder result for it takes the Online branch and fills iu instead of
				// LastTachoMessage.
				bl.GetFileListAsync(serials, FileSource.JalvoNorFolder).ContinueWith((t) => OnFileListLoaded(loader, t, finishGetFileList));
				var pwt = bl.GetFileListAsync(serials, FileSource.ServerFolder).ContinueWith((t) => OnServerFileListLoaded(loader, t, finishGetDeviceList));
			}
			// The wait runs on a pool task because the callbacks block in Invoke until the UI
			// thread runs them. Waiting on the UI thread would therefore deadlock.
			var rrr = Task.Factory.StartNew(() => WaitForLoading());
		}

		#region Функция онлайн

		/// <summary>
		/// Handles the JalvoNorFolder list. Only results with state OK for a serial that FindNode
		/// resolves change anything, and the event is set on both the error and the success path.
		/// </summary>
		private void OnFileListLoaded(IServerLoader loader, Task<Dictionary<int, GetFileListResult>> t, ManualResetEvent wh)
		{
			if (t.IsFaulted || t.IsCanceled)
			{
				LogLoadError(t.Exception);
				wh.Set();
				return;
			}
			// Invoke is synchronous, so wh is set only after the node changes are applied.
			Invoke(new Action(() => ///Закачка завершена
			 {
				 foreach (var fileResult in t.Result.ToArray())
				 {
					 if (fileResult.Value.State == FileRequestState.OK)
					 {
						 ENode node;

						 node = FindNode(fileResult.Key);

						 if (node != null)
						 {
							 // Offline becomes Online and records this loader. Online keeps its
							 // loader and replaces iu with the files whose extension matches
							 // MainPanel.dh. Any other state is left unchanged.
							 switch (node.State)
							 {
								 case NodeState.Offline:

									 node.LastTachoMessage = fileResult.Value.Data;
									 node.State = NodeState.Online;
									 node.it = loader;
									 break;
								 case NodeState.Online:
									 if (node.iu == null)
									 {
										 node.iu = new HashSet<ResponseFileItem>();
									 }
									 // Path.GetExtension keeps the leading dot, and the true
									 // argument makes the comparison case-insensitive.
									 var f = fileResult.Value.Files.Where(ff => string.Compare(Path.GetExtension(ff.FileName), MainPanel.dh, true) == 0);
									 node.iu.Clear();
									 node.iu.UnionWith(f);
									 break;
							 }
						 }
					 }
				 }

			 }));
			bool s2 = wh.Set();
		}

		/// <summary>
		/// Handles the ServerFolder list. It also fetches this loader's device list synchronously
		/// on the callback thread, before switching to the UI thread.
		/// </summary>
		private void OnServerFileListLoaded(IServerLoader loader, Task<Dictionary<int, GetFileListResult>> t, ManualResetEvent wh)
		{
			if (t.IsFaulted || t.IsCanceled)
			{
				LogLoadError(t.Exception);
				wh.Set();
				return;
			}
			var devices = new HashSet<int>();
			// Any exception from building the proxy or from GetDeviceList leaves devices empty.
			// Only the file results then count for this loader.
			try
			{
				var proxy = A.c.cd(loader.GetServerInfo(), shell.ProxyProvider);
				devices = proxy.GetDeviceList(null).Items ?? new HashSet<int>();
			}
			catch
			{
			}
			Invoke(new Action(() =>
			{
				foreach (var fileResult in t.Result.ToArray())
				{
					if (fileResult.Value.State == FileRequestState.OK)
					{
						ENode node;
						switch (fileResult.Key)
						{
							default:
								node = FindNode(fileResult.Key);
								if (node != null)
								{
									// Data is stored only if the other request hasn't already set
									// it. A node that is already Online keeps the loader that
									// promoted it first.
									if (node.LastTachoMessage ==
										null)
									{
										node.LastTachoMessage = fileResult.Value.Data;
										if (node.State == NodeState.Offline) //а онлайна не было
										{
											node.State = NodeState.Online;
											node.it = loader;
										}
									}
								}
								break;
						}
					}
				}

				// A serial in the device list promotes an Offline node to Online with this loader,
				// even without file data.
				if (devices != null) //Основа - те устройства, что были зарегистрированы/передавали информацию в конце сессии
				{
					foreach (int serial in devices) //Сканирование по ID=серийник
					{
						if (!serialPelrimex.ContainsKey(serial))
						{
							continue; //нет устройства по такому серийнику в таблице
						}
						var node = FindNode(serial);
						if (node == null)
						{
							continue;
						}
						switch (node.State)
						{
							case NodeState.Online:
								break;
							case NodeState.Offline:
								node.State = NodeState.Online;
								node.it = loader;
								break;
						}
					}
				}
			}));
			bool s3 = wh.Set();
		}

		private void LogLoadError(AggregateException t)
		{
			if (shell == null)
			{
				return;
			}
			// Canceled tasks carry no exception, so the error is logged without one.
			var ex = t == null ? null : t.InnerExceptions.FirstOrDefault();
			if (ex != null)
			{
				shell.Logger.LogError(A.d.ja(860), ex);
			}
			else
			{
				shell.Logger.LogError(A.d.ja(860));
			}
		}
		#endregion

		/// <summary>
		/// Serves both display and editing. Download gets a checkbox only for Online nodes. Request
		/// gets one only when there is no unsent command and a loader is recorded. Otherwise a
		/// disabled hyperlink editor with empty text leaves the cell blank and not editable.
		/// </summary>
		private void tree_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
		{
			if (e.Node == null) { return; };
			ENode node = (tree.GetDataRecordByNode(e.Node) as ENode) as ENode;
			if (node == null) { return; }
			if (e.Column == downloadColumn)
			{

				if (node.State == NodeState.Online)
				{
					e.RepositoryItem = new RepositoryItemCheckEdit();
				}
				else
				{
					var edit = new RepositoryItemHyperLinkEdit { Enabled = false };
					edit.CustomDisplayText += (o, args) => { args.DisplayText = ""; };
					e.RepositoryItem = edit;
				}
				return;
			}
			if (e.Column == requestColumn)
			{
				if (node.LastUnsentCommand == null && node.it != null)
				{
					e.RepositoryItem = new RepositoryItemCheckEdit();
				}
				else
				{
					var edit = new RepositoryItemHyperLinkEdit { Enabled = false };
					edit.CustomDisplayText += (o, args) => { args.DisplayText = ""; };
					e.RepositoryItem = edit;
				}
			}
		}

		/// <summary>
		/// For nodes with an unsent command, the request cell shows imageCollection image 2,
		/// centred horizontally at the cell top, instead of the default painting.
		/// </summary>
		private void tree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			if (e.Column != requestColumn || e.Node == null)
			{
				return;
			}
			ENode node = (tree.GetDataRecordByNode(e.Node) as ENode) as ENode;
			if (node == null)
			{
				return;
			}
			if (node.LastUnsentCommand != null)
			{
				Image img = imageCollection.Images[2];

				e.Graphics.DrawImageUnscaled(img, e.Bounds.Left + (e.Bounds.Width - img.Width) / 2, e.Bounds.Top);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Runs before the dialog closes with OK. Nodes need a serial and a recorded loader.
		/// Download also needs Online and IsDownload, while request needs only IsRequest, whatever
		/// the state. Example: an Unknown node with IsRequest and loader L goes only to
		/// requestNodes[L].
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			downloadNodes = new Dictionary<IServerLoader, List<ENode>>();
			requestNodes = new Dictionary<IServerLoader, List<ENode>>();
			foreach (var id in serialPelrimex)
			{
				var node = tree.GetDataRecordByNode(tree.FindNodeByKeyID(id.Value)) as ENode;
				if (node != null)
				{
					if (node.Serial != null && node.it != null)
					{
						switch (node.State)
						{
							case NodeState.Online:
								if (node.IsDownload)
								{
									if (!downloadNodes.ContainsKey(node.it))
									{
										downloadNodes.Add(node.it, new List<ENode>());
									}
									downloadNodes[node.it].Add(node);
								}
								break;
						}
						if (node.IsRequest)
						{
							if (!requestNodes.ContainsKey(node.it))
							{
								requestNodes.Add(node.it, new List<ENode>());
							}
							requestNodes[node.it].Add(node);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns null for serials that are not in serialPelrimex or have no tree node.
		/// </summary>
		private ENode FindNode(int serial)
		{
			if (!serialPelrimex.ContainsKey(serial))
			{
				return null;
			}
			var tag = serialPelrimex[serial];
			var dRow = tree.FindNodeByKeyID(tag);
			if (dRow == null)
			{
				return null;
			}
			return tree.GetDataRecordByNode(dRow) as ENode;
		}

		/// <summary>
		/// Shows the newest file by Modified, as a local dd.MM.yyyy date. The state column uses
		/// files with the MainPanel.di extension and the request column uses MainPanel.dh; with no
		/// match the hint is hidden.
		/// </summary>
		private void tree_MouseMove(object sender, MouseEventArgs e)
		{
			string tip = "";
			TreeListHitInfo hitInfo = tree.CalcHitInfo(e.Location);
			if (hitInfo == null || hitInfo.Node == null)
			{
				toolTipController.HideHint();
				return;
			}
			ENode node = (tree.GetDataRecordByNode(hitInfo.Node) as ENode) as ENode;
			if (node == null)
			{
				toolTipController.HideHint();
				return;
			}
			if (hitInfo.Column == stateColumn)
			{
				if (node.iu != null)
				{
					var filItem = node.iu
						.Where(fi => string.Compare(Path.GetExtension(fi.FileName), MainPanel.di, true) == 0)
						.OrderByDescending(fi => fi.Modified)
						.FirstOrDefault();

					if (filItem != null)
					{
						tip = str_LastFile +": " + filItem.FileName + " " + filItem.Modified.ToLocalTime().ToString("dd.MM.yyyy") + "\r\n";
					}
				}
			}
			else if (hitInfo.Column == requestColumn)
			{

				if (node.iu != null)
				{
					var filItem = node.iu
						.Where(fi => string.Compare(Path.GetExtension(fi.FileName), MainPanel.dh, true) == 0)
						.OrderByDescending(fi => fi.Modified)
						.FirstOrDefault();

					if (filItem != null)
					{
						tip = str_LastFile + ": " + filItem.FileName + " " + filItem.Modified.ToLocalTime().ToString("dd.MM.yyyy") + "\r\n";
					}
				}
			}
			if (!string.IsNullOrEmpty(tip))
			{
				toolTipController.ShowHint(tip, node.Name, this.PointToScreen(e.Location));
			}
			else
			{
				toolTipController.HideHint();
			}
		}

		private void WaitForLoading()
		{
			// WaitAll throws on an empty array, hence the length check. It also accepts at most 64
			// handles, which is 32 loaders.
			WaitHandle[] handles = waitHandles.ToArray();
			if (handles.Length > 0)
			{
				WaitHandle.WaitAll(handles);
			}
			Invoke(new Action(FinishLoading));
		}

		private void FinishLoading()
		{
			// Nodes still Offline after every answer become Unknown. Resetting DataSource to null
			// and back makes the tree rebuild from the changed records before the controls are
			// enabled.
			var dataSource = tree.DataSource;
			foreach (var id in serialPelrimex)
			{
				var node = tree.GetDataRecordByNode(tree.FindNodeByKeyID(id.Value)) as ENode;
				if (node != null)
				{
					if (node.State == NodeState.Offline)
					{
						node.State = NodeState.Unknown;
					}
				}
			}
			tree.DataSource = null;
			tree.DataSource = dataSource;
			tree.ExpandToLevel(1);
			tree.InvalidateNodes();
			okButton.Enabled = cancelButton.Enabled = true;
			tree.Enabled = true;
			tree.Refresh();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// In stateImageComboBox, value 0 shows image 1, value 1 shows image 3 and value 2 shows no
		/// image. The legend labels use images 1, 3 and 2, and image 2 is also the marker drawn in
		/// the request column.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadFromServer));
			this.stateImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
			this.okButton = new DevExpress.XtraEditors.SimpleButton();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.tree = new DevExpress.XtraTreeList.TreeList();
			this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.stateColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.serialColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.downloadColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.requestColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.legendLabel1 = new DevExpress.XtraEditors.LabelControl();
			this.legendLabel2 = new DevExpress.XtraEditors.LabelControl();
			this.legendLabel3 = new DevExpress.XtraEditors.LabelControl();
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.lastFileColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			((System.ComponentModel.ISupportInitialize)(this.stateImageComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
			this.SuspendLayout();
			// 
			// stateImageComboBox
			// 
			this.stateImageComboBox.AutoHeight = false;
			this.stateImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.stateImageComboBox.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.stateImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 1),
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 3),
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, -1)});
			this.stateImageComboBox.LargeImages = this.imageCollection;
			this.stateImageComboBox.Name = A.d.ja(991);
			// 
			// imageCollection
			// 
			this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(A.d.ja(1048))));
			this.imageCollection.InsertGalleryImage(A.d.ja(1105), A.d.ja(1136), DevExpress.Images.ImageResourceCache.Default.GetImage(A.d.ja(1136)), 0);
			this.imageCollection.Images.SetKeyName(0, A.d.ja(1105));
			this.imageCollection.InsertGalleryImage(A.d.ja(1197), A.d.ja(1226), DevExpress.Images.ImageResourceCache.Default.GetImage(A.d.ja(1226)), 1);
			this.imageCollection.Images.SetKeyName(1, A.d.ja(1197));
			this.imageCollection.InsertGalleryImage(A.d.ja(1291), A.d.ja(1320), DevExpress.Images.ImageResourceCache.Default.GetImage(A.d.ja(1320)), 2);
			this.imageCollection.Images.SetKeyName(2, A.d.ja(1291));
			this.imageCollection.InsertGalleryImage(A.d.ja(1379), A.d.ja(1420), DevExpress.Images.ImageResourceCache.Default.GetImage(A.d.ja(1420)), 3);
			this.imageCollection.Images.SetKeyName(3, A.d.ja(1379));
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Enabled = false;
			this.okButton.Location = new System.Drawing.Point(671, 396);
			this.okButton.Name = A.d.ja(222);
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = A.d.ja(233);
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Enabled = false;
			this.cancelButton.Location = new System.Drawing.Point(752, 396);
			this.cancelButton.Name = A.d.ja(190);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = A.d.ja(209);
			// 
			// tree
			// 
			this.tree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
				this.nameColumn,
				this.stateColumn,
				this.serialColumn,
				this.lastFileColumn,
				this.downloadColumn,
				this.requestColumn});
			this.tree.Location = new System.Drawing.Point(0, 0);
			this.tree.Name = A.d.ja(1491);
			this.tree.OptionsBehavior.EnableFiltering = true;
			this.tree.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;
			this.tree.OptionsView.ShowAutoFilterRow = true;
			this.tree.OptionsView.ShowHorzLines = false;
			this.tree.OptionsView.ShowIndicator = false;
			this.tree.OptionsView.ShowRoot = false;
			this.tree.OptionsView.ShowVertLines = false;
			this.tree.Size = new System.Drawing.Size(834, 388);
			this.tree.TabIndex = 2;
			this.tree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.tree_CustomNodeCellEdit);
			this.tree.CustomNodeCellEditForEditing += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.tree_CustomNodeCellEdit);
			this.tree.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.LoadFromServer_BeforeCollapse);
			this.tree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tree_CustomDrawNodeCell);
			this.tree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tree_MouseMove);
			// 
			// nameColumn
			// 
			this.nameColumn.Caption = A.d.ja(1500);
			this.nameColumn.FieldName = A.d.ja(1500);
			this.nameColumn.Name = A.d.ja(1509);
			this.nameColumn.OptionsColumn.AllowEdit = false;
			this.nameColumn.OptionsColumn.ReadOnly = true;
			this.nameColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraTreeList.Columns.AutoFilterCondition.Contains;
			this.nameColumn.Visible = true;
			this.nameColumn.VisibleIndex = 0;
			// 
			// stateColumn
			// 
			this.stateColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.stateColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.stateColumn.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.stateColumn.Caption = A.d.ja(1524);
			this.stateColumn.ColumnEdit = this.stateImageComboBox;
			this.stateColumn.FieldName = A.d.ja(1524);
			this.stateColumn.Name = A.d.ja(1535);
			this.stateColumn.OptionsColumn.AllowEdit = false;
			this.stateColumn.OptionsColumn.FixedWidth = true;
			this.stateColumn.OptionsColumn.ReadOnly = true;
			this.stateColumn.OptionsFilter.AllowAutoFilter = false;
			this.stateColumn.OptionsFilter.AllowFilter = false;
			this.stateColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowOnlyInEditor;
			this.stateColumn.Visible = true;
			this.stateColumn.VisibleIndex = 3;
			this.stateColumn.Width = 55;
			// 
			// serialColumn
			// 
			this.serialColumn.AppearanceCell.Options.UseTextOptions = true;
			this.serialColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.serialColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.serialColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.serialColumn.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.serialColumn.Caption = A.d.ja(1560);
			this.serialColumn.FieldName = A.d.ja(1577);
			this.serialColumn.Name = A.d.ja(1590);
			this.serialColumn.OptionsColumn.AllowEdit = false;
			this.serialColumn.OptionsColumn.FixedWidth = true;
			this.serialColumn.OptionsColumn.ReadOnly = true;
			this.serialColumn.Visible = true;
			this.serialColumn.VisibleIndex = 1;
			this.serialColumn.Width = 70;
			// 
			// downloadColumn
			// 
			this.downloadColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.downloadColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.downloadColumn.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.downloadColumn.Caption = A.d.ja(1609);
			this.downloadColumn.FieldName = A.d.ja(1626);
			this.downloadColumn.Name = A.d.ja(1647);
			this.downloadColumn.OptionsColumn.FixedWidth = true;
			this.downloadColumn.OptionsFilter.AllowAutoFilter = false;
			this.downloadColumn.OptionsFilter.AllowFilter = false;
			this.downloadColumn.Visible = true;
			this.downloadColumn.VisibleIndex = 4;
			this.downloadColumn.Width = 64;
			// 
			// requestColumn
			// 
			this.requestColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.requestColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.requestColumn.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.requestColumn.Caption = A.d.ja(1670);
			this.requestColumn.FieldName = A.d.ja(1685);
			this.requestColumn.Name = A.d.ja(1704);
			this.requestColumn.OptionsColumn.FixedWidth = true;
			this.requestColumn.OptionsFilter.AllowAutoFilter = false;
			this.requestColumn.OptionsFilter.AllowFilter = false;
			this.requestColumn.Visible = true;
			this.requestColumn.VisibleIndex = 5;
			this.requestColumn.Width = 64;
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// legendLabel1
			// 
			this.legendLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.legendLabel1.Appearance.ImageIndex = 1;
			this.legendLabel1.Appearance.ImageList = this.imageCollection;
			this.legendLabel1.HtmlImages = this.imageCollection;
			this.legendLabel1.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.legendLabel1.Location = new System.Drawing.Point(10, 400);
			this.legendLabel1.Name = A.d.ja(1725);
			this.legendLabel1.Size = new System.Drawing.Size(121, 20);
			this.legendLabel1.TabIndex = 3;
			this.legendLabel1.Text = A.d.ja(1756);
			// 
			// legendLabel2
			// 
			this.legendLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.legendLabel2.Appearance.ImageIndex = 3;
			this.legendLabel2.Appearance.ImageList = this.imageCollection;
			this.legendLabel2.HtmlImages = this.imageCollection;
			this.legendLabel2.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.legendLabel2.Location = new System.Drawing.Point(327, 400);
			this.legendLabel2.Name = A.d.ja(1797);
			this.legendLabel2.Size = new System.Drawing.Size(95, 20);
			this.legendLabel2.TabIndex = 4;
			this.legendLabel2.Text = A.d.ja(1830);
			// 
			// legendLabel3
			// 
			this.legendLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.legendLabel3.Appearance.ImageIndex = 2;
			this.legendLabel3.Appearance.ImageList = this.imageCollection;
			this.legendLabel3.HtmlImages = this.imageCollection;
			this.legendLabel3.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.legendLabel3.Location = new System.Drawing.Point(173, 400);
			this.legendLabel3.Name = A.d.ja(1863);
			this.legendLabel3.Size = new System.Drawing.Size(108, 20);
			this.legendLabel3.TabIndex = 5;
			this.legendLabel3.Text = A.d.ja(1908);
			// 
			// lastFileColumn
			// 
			this.lastFileColumn.Caption = A.d.ja(1939);
			this.lastFileColumn.FieldName = A.d.ja(1958);
			this.lastFileColumn.Name = A.d.ja(1975);
			this.lastFileColumn.OptionsColumn.FixedWidth = true;
			this.lastFileColumn.Visible = true;
			this.lastFileColumn.VisibleIndex = 2;
			this.lastFileColumn.Width = 120;
			// 
			// LoadFromServer
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(835, 433);
			this.ControlBox = false;
			this.Controls.Add(this.legendLabel3);
			this.Controls.Add(this.legendLabel2);
			this.Controls.Add(this.legendLabel1);
			this.Controls.Add(this.tree);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Name = A.d.ja(1998);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = A.d.ja(2027);
			this.Shown += new System.EventHandler(this.LoadFromServer_Shown);
			((System.ComponentModel.ISupportInitialize)(this.stateImageComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
