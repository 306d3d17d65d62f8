/*
 * Shows the given nodes in a tree and asks each server loader which files it holds for the nodes'
 * serials, marking every node's state and the loader it can be reached through. BindNodes must run
 * before the form is shown, because the Shown handler reads the nodes, loaders and serial map it
 * fills. On Shown, two requests start per server, each with its own ManualResetEvent; a background
 * task waits for all events, then CompleteLoading runs on the UI thread and enables the tree and
 * buttons. When OK is pressed, the checked nodes are grouped by loader into downloadNodesByLoader
 * and requestNodesByLoader for the caller to read.
 */
using GarraTix;
using DataLoader;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TeltaTix.UI
	{
	public class LoadFromServer : XtraForm
		{
		/// <summary>
		/// Supplies images, the proxy provider and the logger; the parameterless constructor leaves
		/// it null, which LogLoadError checks for.
		/// </summary>
		readonly GarraTix.IZennoDor shell;
		IServerLoader[] loaders;
		ENode[] nodes;
		/// <summary>
		/// Null until okButton_Click fills it; keyed by the loader that last answered for each
		/// node.
		/// </summary>
		internal Dictionary<IServerLoader, List<ENode>> downloadNodesByLoader;
		internal Dictionary<IServerLoader, List<ENode>> requestNodesByLoader;
		private IContainer components;
		private SimpleButton okButton;
		private SimpleButton cancelButton;
		private TreeListColumn nameColumn;
		private TreeListColumn stateColumn;
		private TreeListColumn serialColumn;
		private DevExpress.Utils.ImageCollection imageCollection;
		private TreeListColumn downloadColumn;
		public TreeList tree;
		private TreeListColumn requestColumn;
		private RepositoryItemImageComboBox stateImageComboBox;
		private ImageList imageList;
		private LabelControl loadingLegendLabel;
		private LabelControl filesLegendLabel;
		private LabelControl commandLegendLabel;
		private ToolTipController toolTipController;
		private TreeListColumn infoColumn;
		/// <summary>
		/// Maps each serial to the ID of the first node carrying it, so with two nodes of serial 5
		/// only the first one receives server results.
		/// </summary>
		Dictionary<int, Guid> serialToNodeId = new();
		/// <summary>
		/// Holds two events per server whose data loader could be created, and is cleared on every
		/// Shown.
		/// </summary>
		readonly List<ManualResetEvent> waitEvents = new();
		// Output-suffix files per node, kept apart from node.Files (the data files to download).
		readonly Dictionary<ENode, ResponseFileItem[]> outputFilesByNode = new();
		[TranslatableAttribute]
		public string str_LastFile = StringResources.GetString(31298);

		/// <summary>
		/// Marked obsolete with error set, so compiled calls to it fail; it leaves shell null.
		/// </summary>
		[
			Obsolete("Используй конструктор с параметрами. Этот для переводов", true)
		]
		public LoadFromServer()
			{
			InitializeComponent();
			}

		public LoadFromServer(GarraTix.IZennoDor shellProvider)
			{
			serialToNodeId = new();
			waitEvents = new();
			str_LastFile = StringResources.GetString(31348);
			InitializeComponent();
			shell = shellProvider;
			}

		internal void BindNodes(ENode[] nodeList, IServerLoader[] serverLoaders)
			{
			loaders = serverLoaders;
			nodes = nodeList;
			GarraTix.Extenders.ImageCollection images = ((GarraTix.UI.IZennoDor)shell).GetModuleImages(ElementType.Tacho)[0];
			// GroupBy followed by First is what drops the later nodes that share a serial.
			serialToNodeId = nodeList.Where(n => n.Serial.HasValue).GroupBy(n => n.Serial.Value).ToDictionary(g => g.Key, g => g.First().ID);
			tree.DataSource = nodeList.Select(n =>
				{
				// Nodes with an empty ID get no image props and look up the empty string as their
				// image key.
				MainImageProps props = n.ID != Guid.Empty ? shell.GetImageProps(ElementType.Tacho, n.ID) : null;
				n.ImageIndex = images.Images.IndexOf(props != null ? props.image : string.Empty);
				return n;
				}).ToArray();
			tree.ExpandToLevel(1);
			tree.SelectImageList = images;
			}

		void tree_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
			{
			// Only nodes with a parent may collapse, so top-level nodes stay expanded.
			e.CanCollapse = e.Node.ParentNode != null;
			}

		void LoadFromServer_Shown(object sender, EventArgs e)
			{
			if (DesignMode)
				{
				return;
				}
			// The same distinct serial list goes to every server, so one node may get answers from
			// several.
			int[] serials = nodes.Where(n => n.Serial.HasValue).Select(n => n.Serial.Value).Distinct().ToArray();
			waitEvents.Clear();
			outputFilesByNode.Clear();
			// State 0 shows the same image as the loading legend label, index 1 in
			// imageCollection.
			foreach (KeyValuePair<int, Guid> pair in serialToNodeId)
				{
				ENode node = tree.GetDataRecordByNode(tree.FindNodeByKeyID(pair.Value)) as ENode;
				node.State = 0;
				node.viaLoader = null;
				}
			tree.RefreshDataSource();
			// The tree stays disabled until CompleteLoading, so no checkbox can change while
			// handlers write to nodes.
			tree.Enabled = false;
			foreach (IServerLoader loader in loaders)
				{
				IDataLoader dataLoader = LoaderHelper.CreateDataLoader(loader.GetServerInfo(), ((GarraTix.UI.IZennoDor)shell).ProxyProvider);
				// A server without a data loader adds no events, so its nodes get no answer and
				// end as state 2.
				if (dataLoader == null)
					{
					continue;
					}
				ManualResetEvent devicesReady = new ManualResetEvent(initialState: false);
				devicesReady.Reset();
				waitEvents.Add(devicesReady);
				ManualResetEvent filesReady = new ManualResetEvent(initialState: false);
				filesReady.Reset();
				waitEvents.Add(filesReady);
				// Both requests run at once for each server. Their handlers may finish in any
				// order; node.Files gets the data files and outputFilesByNode the output files,
				// and both write viaLoader, so whichever runs last wins.
				dataLoader.GetFileListAsync(serials, FileSource.AllFiles).ContinueWith(task => OnDeviceFilesLoaded(loader, task, devicesReady));
				dataLoader.GetFileListAsync(serials, FileSource.File).ContinueWith(task => OnFileListLoaded(loader, task, filesReady));
				}
			// Waiting runs off the UI thread because both handlers use Invoke, which would
			// deadlock if the UI thread were blocked.
			Task.Factory.StartNew(new Action(WaitForLoaders));
			}

		/// <summary>
		/// Runs on a continuation thread. On fault or cancel it only sets the event; otherwise it
		/// updates nodes through a blocking Invoke, and the event is set only after that returns.
		/// </summary>
		void OnFileListLoaded(IServerLoader loader, Task<Dictionary<int, GetFileListResult>> task, ManualResetEvent readyEvent)
			{
			if (task.IsFaulted)
				{
				LogLoadError(task.Exception);
				readyEvent.Set();
				return;
				}
			if (task.IsCanceled)
				{
				readyEvent.Set();
				return;
				}
			Invoke(new Action(() =>
				{
				foreach (KeyValuePair<int, GetFileListResult> pair in task.Result)
					{
					ENode node = FindNodeBySerial(pair.Key);
					if (node == null)
						{
						continue;
						}
					ResponseFileItem[] items = pair.Value.Items ?? new ResponseFileItem[0];
					// Path.GetExtension includes the dot and the match ignores case, so only files
					// whose extension equals OutputSuffix are kept.
					ResponseFileItem[] outputFiles = items.Where(f => string.Compare(Path.GetExtension(f.FileName), MainPanel.OutputSuffix, ignoreCase: true) == 0).ToArray();
					outputFilesByNode[node] = outputFiles;
					// A value here makes the request column draw image 2 and withhold its
					// checkbox; null means no output file was found.
					node.LastUnsentCommand = outputFiles.Any()
						? outputFiles.OrderByDescending(f => f.Modified).First().Modified.ToLocalTime()
						: null;
					node.viaLoader = loader;
					}
				}));
			readyEvent.Set();
			}

		/// <summary>
		/// Like OnFileListLoaded, but it also fetches the device list synchronously on this thread
		/// before the cancel check; any failure there leaves the set empty.
		/// </summary>
		void OnDeviceFilesLoaded(IServerLoader loader, Task<Dictionary<int, GetFileListResult>> task, ManualResetEvent readyEvent)
			{
			if (task.IsFaulted)
				{
				LogLoadError(task.Exception);
				readyEvent.Set();
				return;
				}
			HashSet<int> deviceSerials = new HashSet<int>();
			try
				{
				IDataLoader dataLoader = LoaderHelper.CreateDataLoader(loader.GetServerInfo(), ((GarraTix.UI.IZennoDor)shell).ProxyProvider);
				deviceSerials = dataLoader.GetDeviceList(null).Items ?? new HashSet<int>();
				}
			catch
				{
				}
			if (task.IsCanceled)
				{
				readyEvent.Set();
				return;
				}
			Invoke(new Action(() =>
				{
				foreach (KeyValuePair<int, GetFileListResult> pair in task.Result)
					{
					ENode node = FindNodeBySerial(pair.Key);
					if (node == null)
						{
						continue;
						}
					ResponseFileItem[] items = pair.Value.Items ?? new ResponseFileItem[0];
					ResponseFileItem[] dataFiles = items.Where(f => string.Compare(Path.GetExtension(f.FileName), MainPanel.DataFileExtension, ignoreCase: true) == 0).ToArray();
					// Keeps the 30 names that sort last, then restores ascending order; with 35
					// files the five earliest names are dropped.
					dataFiles = dataFiles.OrderByDescending(f => f.FileName).Take(30).OrderBy(f => f.FileName).ToArray();
					node.Files = dataFiles;
					// State 1 shows the files legend image (index 3); state 2 shows no image.
					node.State = dataFiles.Any() ? 1 : 2;
					node.viaLoader = loader;
					}
				// Devices the server lists with no file entry still get this loader if none is set
				// yet, which can enable their request checkbox; their state is unchanged.
				foreach (int serial in deviceSerials)
					{
					ENode node = FindNodeBySerial(serial);
					if (node != null && node.viaLoader == null && deviceSerials.Contains(node.Serial.Value))
						{
						node.viaLoader = loader;
						}
					}
				}));
			readyEvent.Set();
			}

		/// <summary>
		/// Logs the first inner exception if there is one, otherwise only the message.
		/// </summary>
		void LogLoadError(AggregateException exception)
			{
			if (shell == null)
				{
				return;
				}
			Exception inner = exception.InnerExceptions.FirstOrDefault();
			if (inner != null)
				{
				shell.Logger.LogError(StringResources.GetString(31342), inner, Array.Empty<object>());
				return;
				}
			shell.Logger.LogError(StringResources.GetString(31342), Array.Empty<object>());
			}

		/// <summary>
		/// Also wired to CustomNodeCellEditForEditing, so display and editing use the same editor.
		/// A disabled hyperlink with blank text makes the cell look empty and unclickable.
		/// </summary>
		void tree_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
			{
			if (e.Node == null)
				{
				return;
				}
			ENode node = tree.GetDataRecordByNode(e.Node) as ENode;
			if (node == null)
				{
				return;
				}
			if (e.Column == downloadColumn)
				{
				if (node.State == 1)
					{
					e.RepositoryItem = new RepositoryItemCheckEdit();
					return;
					}
				RepositoryItemHyperLinkEdit blankDownload = new RepositoryItemHyperLinkEdit();
				blankDownload.Enabled = false;
				blankDownload.CustomDisplayText += (s, args) => args.DisplayText = "";
				e.RepositoryItem = blankDownload;
				return;
				}
			if (e.Column != requestColumn)
				{
				return;
				}
			// A request checkbox appears only when some server answered for the node and no output
			// file is pending.
			if (!node.LastUnsentCommand.HasValue && node.viaLoader != null)
				{
				e.RepositoryItem = new RepositoryItemCheckEdit();
				return;
				}
			RepositoryItemHyperLinkEdit blankRequest = new RepositoryItemHyperLinkEdit();
			blankRequest.Enabled = false;
			blankRequest.CustomDisplayText += (s, args) => args.DisplayText = "";
			e.RepositoryItem = blankRequest;
			}

		void tree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
			{
			if (e.Column != requestColumn || e.Node == null)
				{
				return;
				}
			ENode node = tree.GetDataRecordByNode(e.Node) as ENode;
			if (node == null || !node.LastUnsentCommand.HasValue)
				{
				return;
				}
			Image image = imageCollection.Images[2];
			// Centres the image horizontally: in a 64-pixel cell a 16-pixel image starts 24 pixels
			// from the left edge. Handled stops the default drawing.
			e.Graphics.DrawImageUnscaled(image, e.Bounds.Left + (e.Bounds.Width - image.Width) / 2, e.Bounds.Top);
			e.Handled = true;
			}

		/// <summary>
		/// A node can land in both dictionaries. Nodes without a loader are skipped entirely, and
		/// downloads also need state 1.
		/// </summary>
		void okButton_Click(object sender, EventArgs e)
			{
			downloadNodesByLoader = new Dictionary<IServerLoader, List<ENode>>();
			requestNodesByLoader = new Dictionary<IServerLoader, List<ENode>>();
			foreach (KeyValuePair<int, Guid> pair in serialToNodeId)
				{
				ENode node = tree.GetDataRecordByNode(tree.FindNodeByKeyID(pair.Value)) as ENode;
				if (node == null || !node.Serial.HasValue || node.viaLoader == null)
					{
					continue;
					}
				if (node.State == 1 && node.IsDownload)
					{
					if (!downloadNodesByLoader.ContainsKey(node.viaLoader))
						{
						downloadNodesByLoader.Add(node.viaLoader, new List<ENode>());
						}
					downloadNodesByLoader[node.viaLoader].Add(node);
					}
				if (!node.IsRequest)
					{
					continue;
					}
				if (!requestNodesByLoader.ContainsKey(node.viaLoader))
					{
					requestNodesByLoader.Add(node.viaLoader, new List<ENode>());
					}
				requestNodesByLoader[node.viaLoader].Add(node);
				}
			}

		/// <summary>
		/// Returns null when the serial is unknown or its node is no longer in the tree.
		/// </summary>
		ENode FindNodeBySerial(int serial)
			{
			if (!serialToNodeId.ContainsKey(serial))
				{
				return null;
				}
			TreeListNode treeNode = tree.FindNodeByKeyID(serialToNodeId[serial]);
			if (treeNode == null)
				{
				return null;
				}
			return tree.GetDataRecordByNode(treeNode) as ENode;
			}

		private void tree_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
			string hint = "";
			TreeListHitInfo hitInfo = tree.CalcHitInfo(e.Location);
			if (hitInfo == null || hitInfo.Node == null)
				{
				toolTipController.HideHint();
				return;
				}
			ENode node = tree.GetDataRecordByNode(hitInfo.Node) as ENode;
			if (node == null)
				{
				toolTipController.HideHint();
				return;
				}
			if (hitInfo.Column == stateColumn)
				{
				// Files is sorted by name, but the hint picks the newest file by modification
				// time.
				if (node.Files != null)
					{
					// Only data-file entries count for the state hint. Files holds the data files.
					ResponseFileItem lastFile = node.Files
						.Where(f => string.Compare(Path.GetExtension(f.FileName), MainPanel.DataFileExtension, ignoreCase: true) == 0)
						.OrderByDescending(f => f.Modified)
						.FirstOrDefault();
					if (lastFile != null)
						{
						hint = string.Concat(str_LastFile, StringResources.GetString(31235), lastFile.FileName, StringResources.GetString(31292), lastFile.Modified.ToLocalTime().ToString(StringResources.GetString(31289)), StringResources.GetString(31272));
						}
					}
				}
			else if (hitInfo.Column == requestColumn)
				{
				// Nodes with no entry here got no output-file answer, so no hint is shown.
				if (outputFilesByNode.TryGetValue(node, out ResponseFileItem[] outputFiles))
					{
					ResponseFileItem lastFile = outputFiles
						.Where(f => string.Compare(Path.GetExtension(f.FileName), MainPanel.OutputSuffix, ignoreCase: true) == 0)
						.OrderByDescending(f => f.Modified)
						.FirstOrDefault();
					if (lastFile != null)
						{
						hint = string.Concat(str_LastFile, StringResources.GetString(31235), lastFile.FileName, StringResources.GetString(31292), lastFile.Modified.ToLocalTime().ToString(StringResources.GetString(31289)), StringResources.GetString(31272));
						}
					}
				}
			// An empty hint means nothing matched, and any visible hint is hidden.
			if (!string.IsNullOrEmpty(hint))
				{
				toolTipController.ShowHint(hint, node.Name, PointToScreen(e.Location));
				return;
				}
			toolTipController.HideHint();
			}

		protected override void Dispose(bool disposing)
			{
			if (disposing && components != null)
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		/// <summary>
		/// Both buttons start disabled and ControlBox is off, so the form can't close before
		/// loading finishes. State combo values 0, 1 and 2 map to images 1, 3 and none, matching
		/// the legend labels.
		/// </summary>
		private void InitializeComponent()
			{
			components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(LoadFromServer));
			stateImageComboBox = new RepositoryItemImageComboBox();
			imageCollection = new DevExpress.Utils.ImageCollection(components);
			okButton = new SimpleButton();
			cancelButton = new SimpleButton();
			tree = new TreeList();
			nameColumn = new TreeListColumn();
			stateColumn = new TreeListColumn();
			serialColumn = new TreeListColumn();
			infoColumn = new TreeListColumn();
			downloadColumn = new TreeListColumn();
			requestColumn = new TreeListColumn();
			imageList = new ImageList(components);
			loadingLegendLabel = new LabelControl();
			filesLegendLabel = new LabelControl();
			commandLegendLabel = new LabelControl();
			toolTipController = new ToolTipController(components);
			((ISupportInitialize)stateImageComboBox).BeginInit();
			((ISupportInitialize)imageCollection).BeginInit();
			((ISupportInitialize)tree).BeginInit();
			SuspendLayout();
			// 
			// stateImageComboBox
			// 
			stateImageComboBox.AutoHeight = false;
			stateImageComboBox.Buttons.AddRange(new EditorButton[]
				{
				new EditorButton(ButtonPredefines.Combo)
				});
			stateImageComboBox.GlyphAlignment = HorzAlignment.Center;
			stateImageComboBox.Items.AddRange(new ImageComboBoxItem[]
				{
				new ImageComboBoxItem(string.Empty, 0, 1),
				new ImageComboBoxItem(string.Empty, 1, 3),
				new ImageComboBoxItem(string.Empty, 2, -1)
				});
			stateImageComboBox.LargeImages = imageCollection;
			stateImageComboBox.Name = StringResources.GetString(31694);
			// 
			// imageCollection
			// 
			imageCollection.ImageStream = (ImageCollectionStreamer)resources.GetObject(StringResources.GetString(31453));
			imageCollection.InsertGalleryImage(StringResources.GetString(31362), StringResources.GetString(31410), DevExpress.Images.ImageResourceCache.Default.GetImage(StringResources.GetString(31410)), 0);
			imageCollection.Images.SetKeyName(0, StringResources.GetString(31362));
			imageCollection.InsertGalleryImage(StringResources.GetString(31599), StringResources.GetString(31516), DevExpress.Images.ImageResourceCache.Default.GetImage(StringResources.GetString(31516)), 1);
			imageCollection.Images.SetKeyName(1, StringResources.GetString(31599));
			imageCollection.InsertGalleryImage(StringResources.GetString(31471), StringResources.GetString(31388), DevExpress.Images.ImageResourceCache.Default.GetImage(StringResources.GetString(31388)), 2);
			imageCollection.Images.SetKeyName(2, StringResources.GetString(31471));
			imageCollection.InsertGalleryImage(StringResources.GetString(31424), StringResources.GetString(31571), DevExpress.Images.ImageResourceCache.Default.GetImage(StringResources.GetString(31571)), 3);
			imageCollection.Images.SetKeyName(3, StringResources.GetString(31424));
			// 
			// okButton
			// 
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			okButton.Enabled = false;
			okButton.Location = new System.Drawing.Point(671, 396);
			okButton.Name = StringResources.GetString(31274);
			okButton.Size = new System.Drawing.Size(75, 23);
			okButton.TabIndex = 0;
			okButton.Text = StringResources.GetString(31264);
			okButton.Click += new EventHandler(okButton_Click);
			// 
			// cancelButton
			// 
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cancelButton.Enabled = false;
			cancelButton.Location = new System.Drawing.Point(752, 396);
			cancelButton.Name = StringResources.GetString(31711);
			cancelButton.Size = new System.Drawing.Size(75, 23);
			cancelButton.TabIndex = 1;
			cancelButton.Text = StringResources.GetString(31697);
			// 
			// tree
			// 
			tree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			tree.Columns.AddRange(new TreeListColumn[]
				{
				nameColumn,
				stateColumn,
				serialColumn,
				infoColumn,
				downloadColumn,
				requestColumn
				});
			tree.Location = new System.Drawing.Point(0, 0);
			tree.Name = StringResources.GetString(31901);
			tree.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.ParentBranch;
			tree.OptionsMenu.ShowExpandCollapseItems = false;
			tree.OptionsView.ShowAutoFilterRow = true;
			tree.OptionsView.ShowHorzLines = false;
			tree.OptionsView.ShowIndicator = false;
			tree.OptionsView.ShowRoot = false;
			tree.OptionsView.ShowVertLines = false;
			tree.Size = new System.Drawing.Size(834, 388);
			tree.TabIndex = 2;
			tree.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(tree_CustomNodeCellEdit);
			tree.CustomNodeCellEditForEditing += new GetCustomNodeCellEditEventHandler(tree_CustomNodeCellEdit);
			tree.BeforeCollapse += new BeforeCollapseEventHandler(tree_BeforeCollapse);
			tree.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(tree_CustomDrawNodeCell);
			tree.MouseMove += new MouseEventHandler(tree_MouseMove);
			// 
			// nameColumn
			// 
			nameColumn.Caption = StringResources.GetString(31836);
			nameColumn.FieldName = StringResources.GetString(31836);
			nameColumn.Name = StringResources.GetString(31835);
			nameColumn.OptionsColumn.AllowEdit = false;
			nameColumn.OptionsColumn.ReadOnly = true;
			nameColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraTreeList.Columns.AutoFilterCondition.Contains;
			nameColumn.Visible = true;
			nameColumn.VisibleIndex = 0;
			// 
			// stateColumn
			// 
			stateColumn.AppearanceHeader.Options.UseTextOptions = true;
			stateColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			stateColumn.AppearanceHeader.TextOptions.Trimming = Trimming.None;
			stateColumn.Caption = StringResources.GetString(31760);
			stateColumn.ColumnEdit = stateImageComboBox;
			stateColumn.FieldName = StringResources.GetString(31760);
			stateColumn.Name = StringResources.GetString(31758);
			stateColumn.OptionsColumn.AllowEdit = false;
			stateColumn.OptionsColumn.FixedWidth = true;
			stateColumn.OptionsColumn.ReadOnly = true;
			stateColumn.OptionsFilter.AllowAutoFilter = false;
			stateColumn.OptionsFilter.AllowFilter = false;
			stateColumn.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
			stateColumn.Visible = true;
			stateColumn.VisibleIndex = 3;
			stateColumn.Width = 55;
			// 
			// serialColumn
			// 
			serialColumn.AppearanceCell.Options.UseTextOptions = true;
			serialColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
			serialColumn.AppearanceHeader.Options.UseTextOptions = true;
			serialColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			serialColumn.AppearanceHeader.TextOptions.Trimming = Trimming.None;
			serialColumn.Caption = StringResources.GetString(31993);
			serialColumn.FieldName = StringResources.GetString(31986);
			serialColumn.Name = StringResources.GetString(31979);
			serialColumn.OptionsColumn.AllowEdit = false;
			serialColumn.OptionsColumn.FixedWidth = true;
			serialColumn.OptionsColumn.ReadOnly = true;
			serialColumn.Visible = true;
			serialColumn.VisibleIndex = 1;
			serialColumn.Width = 70;
			// 
			// infoColumn
			// 
			infoColumn.Caption = StringResources.GetString(31784);
			infoColumn.FieldName = StringResources.GetString(31778);
			infoColumn.Name = StringResources.GetString(31957);
			infoColumn.OptionsColumn.FixedWidth = true;
			infoColumn.Visible = true;
			infoColumn.VisibleIndex = 2;
			infoColumn.Width = 120;
			// 
			// downloadColumn
			// 
			downloadColumn.AppearanceHeader.Options.UseTextOptions = true;
			downloadColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			downloadColumn.AppearanceHeader.TextOptions.Trimming = Trimming.None;
			downloadColumn.Caption = StringResources.GetString(31551);
			downloadColumn.FieldName = StringResources.GetString(31542);
			downloadColumn.Name = StringResources.GetString(31531);
			downloadColumn.OptionsColumn.FixedWidth = true;
			downloadColumn.OptionsFilter.AllowAutoFilter = false;
			downloadColumn.OptionsFilter.AllowFilter = false;
			downloadColumn.Visible = true;
			downloadColumn.VisibleIndex = 4;
			downloadColumn.Width = 64;
			// 
			// requestColumn
			// 
			requestColumn.AppearanceHeader.Options.UseTextOptions = true;
			requestColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			requestColumn.AppearanceHeader.TextOptions.Trimming = Trimming.None;
			requestColumn.Caption = StringResources.GetString(31827);
			requestColumn.FieldName = StringResources.GetString(31819);
			requestColumn.Name = StringResources.GetString(31869);
			requestColumn.OptionsColumn.FixedWidth = true;
			requestColumn.OptionsFilter.AllowAutoFilter = false;
			requestColumn.OptionsFilter.AllowFilter = false;
			requestColumn.Visible = true;
			requestColumn.VisibleIndex = 5;
			requestColumn.Width = 64;
			// 
			// imageList
			// 
			imageList.ColorDepth = ColorDepth.Depth8Bit;
			imageList.ImageSize = new System.Drawing.Size(16, 16);
			imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// loadingLegendLabel
			// 
			loadingLegendLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			loadingLegendLabel.Appearance.ImageIndex = 1;
			loadingLegendLabel.Appearance.ImageList = imageCollection;
			loadingLegendLabel.Appearance.Options.UseImageIndex = true;
			loadingLegendLabel.Appearance.Options.UseImageList = true;
			loadingLegendLabel.HtmlImages = imageCollection;
			loadingLegendLabel.ImageAlignToText = ImageAlignToText.LeftCenter;
			loadingLegendLabel.Location = new System.Drawing.Point(10, 400);
			loadingLegendLabel.Name = StringResources.GetString(31945);
			loadingLegendLabel.Size = new System.Drawing.Size(121, 20);
			loadingLegendLabel.TabIndex = 3;
			loadingLegendLabel.Text = StringResources.GetString(31805);
			// 
			// filesLegendLabel
			// 
			filesLegendLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			filesLegendLabel.Appearance.ImageIndex = 3;
			filesLegendLabel.Appearance.ImageList = imageCollection;
			filesLegendLabel.Appearance.Options.UseImageIndex = true;
			filesLegendLabel.Appearance.Options.UseImageList = true;
			filesLegendLabel.HtmlImages = imageCollection;
			filesLegendLabel.ImageAlignToText = ImageAlignToText.LeftCenter;
			filesLegendLabel.Location = new System.Drawing.Point(327, 400);
			filesLegendLabel.Name = StringResources.GetString(31862);
			filesLegendLabel.Size = new System.Drawing.Size(95, 20);
			filesLegendLabel.TabIndex = 4;
			filesLegendLabel.Text = StringResources.GetString(31841);
			// 
			// commandLegendLabel
			// 
			commandLegendLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			commandLegendLabel.Appearance.ImageIndex = 2;
			commandLegendLabel.Appearance.ImageList = imageCollection;
			commandLegendLabel.Appearance.Options.UseImageIndex = true;
			commandLegendLabel.Appearance.Options.UseImageList = true;
			commandLegendLabel.HtmlImages = imageCollection;
			commandLegendLabel.ImageAlignToText = ImageAlignToText.LeftCenter;
			commandLegendLabel.Location = new System.Drawing.Point(173, 400);
			commandLegendLabel.Name = StringResources.GetString(31623);
			commandLegendLabel.Size = new System.Drawing.Size(108, 20);
			commandLegendLabel.TabIndex = 5;
			commandLegendLabel.Text = StringResources.GetString(31660);
			// 
			// LoadFromServer
			// 
			AcceptButton = okButton;
			AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			CancelButton = cancelButton;
			ClientSize = new System.Drawing.Size(835, 433);
			ControlBox = false;
			Controls.Add(commandLegendLabel);
			Controls.Add(filesLegendLabel);
			Controls.Add(loadingLegendLabel);
			Controls.Add(tree);
			Controls.Add(cancelButton);
			Controls.Add(okButton);
			Name = StringResources.GetString(31725);
			StartPosition = FormStartPosition.CenterScreen;
			Text = StringResources.GetString(31714);
			Shown += new EventHandler(LoadFromServer_Shown);
			((ISupportInitialize)stateImageComboBox).EndInit();
			((ISupportInitialize)imageCollection).EndInit();
			((ISupportInitialize)tree).EndInit();
			ResumeLayout(false);
			PerformLayout();
			}

		/// <summary>
		/// With no events, it goes straight to CompleteLoading.
		/// </summary>
		void WaitForLoaders()
			{
			WaitHandle[] events = waitEvents.ToArray();
			if (events.Length > 0)
				{
				WaitHandle.WaitAll(events);
				}
			// Invoke blocks this worker until CompleteLoading has run on the UI thread.
			Invoke(new Action(CompleteLoading));
			}

		/// <summary>
		/// Nodes still at state 0 got no successful answer from any server, so they become 2.
		/// </summary>
		void CompleteLoading()
			{
			object dataSource = tree.DataSource;
			foreach (KeyValuePair<int, Guid> pair in serialToNodeId)
				{
				ENode node = tree.GetDataRecordByNode(tree.FindNodeByKeyID(pair.Value)) as ENode;
				if (node == null || node.State != 0)
					{
					continue;
					}
				node.State = 2;
				}
			// Setting the data source to null and back rebuilds the tree nodes so new states and
			// cell editors appear; expansion is reset, hence the ExpandToLevel call.
			tree.DataSource = null;
			tree.DataSource = dataSource;
			tree.ExpandToLevel(1);
			tree.InvalidateNodes();
			cancelButton.Enabled = okButton.Enabled = true;
			tree.Enabled = true;
			tree.Refresh();
			}
		}
	}
