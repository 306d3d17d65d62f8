/*
 * Hosts a schedule editor: a tree list with one row per vehicle container, whose rules column is
 * drawn by a painter the user can swap, plus a toolbar, a status bar and a context menu. The host
 * shell supplies settings, vehicle and geofence nodes and images. LoadDeviceNodes and
 * LoadGroupNodes fill two ID maps, and Traverse attaches those nodes to every container and rule.
 * The current SCFile is shared state: menu handlers change its containers in place, call
 * ResortRules, refresh the row and set _modified together with the Save button. Files pass through
 * XmlSerializer as bytes, and RuleChecker runs analysis asynchronously, marshalling progress back
 * onto the UI thread.
 */
#pragma warning disable CA1416

using GarraTix;
using GarraTix.UI.Extenders;
using DevExpress.Images;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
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
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AutoGRAPHScheduleControl.UI
{
	/// <summary>
	/// User Control
	/// </summary>
	public class MainPanel : ModuleControl
	{
		#region Properties
		/// <summary>
		/// IAutoGRAPH Interface
		/// </summary>
		internal GarraTix.IZennoDor shell;

		/// <summary>
		/// Observe settings
		/// </summary>
		internal ModIndSettings indicatorSettings = new ModIndSettings();

		/// <summary>
		/// Current schedule rule file
		/// </summary>
		string _fileName = "";

		/// <summary>
		/// Serializer for schedule rule file
		/// </summary>
		readonly XmlSerializer _serializer = new XmlSerializer(typeof(SCFile), new Type[] { typeof(List<SCContainer>), typeof(SCRuleSimple), typeof(SCRuleBase), typeof(SCRuleBatch) });
		#endregion

		#region Fields
		/// <summary>
		/// Rule painter
		/// </summary>
		public RulePainterBase painter;

		/// <summary>
		/// Rule source in the view
		/// </summary>
		RuleSourceBase _ruleSourceFile = new RuleSourceFile();

		/// <summary>
		/// Image collections and ID-keyed node maps for vehicles and geofences, filled by
		/// LoadDeviceNodes and LoadGroupNodes. Traverse looks nodes up here, and ProcContainer
		/// indexes _vehicles directly, so it needs the device ID to be present.
		/// </summary>
		private GarraTix.Extenders.ImageCollection _vehicleImages;
		private Dictionary<Guid, ENode> _vehicles;
		private GarraTix.Extenders.ImageCollection _ruleImages;
		private Dictionary<Guid, ENode> _rules;

		/// <summary>
		/// The contents were changed since they were last saved
		/// </summary>
		private bool _modified;

		/// <summary>
		/// Schedule rule contents
		/// </summary>
		private SCFile _currentFile;

		/// <summary>
		/// Rule checker
		/// </summary>
		public RuleChecker checker;

		/// <summary>
		/// Last mouse location on the content grid
		/// </summary>
		private Point _lastLocation;

		/// <summary>
		/// Prefix of the rule list in the clipboard
		/// </summary>
		private const string RulesPrefix = "RULES: ";

		/// <summary>
		/// StringFormat to measure string
		/// </summary>
		private readonly StringFormat _stringFormat = new StringFormat();

		/// <summary>
		/// Information string format
		/// </summary>
		private readonly string format = "{0}: {1}" + Environment.NewLine;

		/// <summary>
		/// Selected rules by mouse
		/// </summary>
		private readonly HashSet<Guid> _selectedRulePelriMex = new HashSet<Guid>();

		/// <summary>
		/// Designer-created components, all constructed and wired to the handlers below in
		/// InitializeComponent.
		/// </summary>
		private IContainer components;
		private BarManager barManager;
		private Bar barTools;
		private Bar barStatus;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarButtonItem btnSave;
		private BarButtonItem btnOpen;
		private BarButtonItem btnAnalysis;
		private BarButtonItem btnNew;
		private TreeList _ruleContent;
		private TreeListColumn _colVehicle;
		private TreeListColumn _colRuleStrings;
		private ToolTipController toolTipController1;
		private BarCheckItem dlsViewStyleDef;
		private BarCheckItem dlsViewStyleStd;
		private BarEditItem progressItem;
		private RepositoryItemProgressBar repositoryItemProgressBar;
		private BarCheckItem dlsViewStyleNrw;
		private PopupMenu popupMenu;
		private BarButtonItem editRuleMenu;
		private BarButtonItem appendMenu;
		private BarButtonItem appendSimpleMenu;
		private BarButtonItem ungroupBatchMenu;
		private BarButtonItem groupSelectedMenu;
		private BarButtonItem deleteMenu;
		private BarStaticItem lblViewStyle;
		private BarButtonItem btnSettings;
		private BarStaticItem _file_Name;
		private DevExpress.Utils.ImageCollection imageCollection;
		private BarButtonItem btnStop;
		private BarStaticItem _timeSpan;
		private BarButtonItem copyMenu;
		private BarButtonItem pasteMenu;

		/// <summary>
		/// Public text fields marked Translatable; they supply the dialog messages, captions and
		/// tooltip labels used by the handlers below.
		/// </summary>
		[Translatable]
		public string str_FileModifiedConfirm = "The file edited but never saved. If you continue, your changes will be lost. Do you want to continue?";
		[Translatable]
		public string str_DeleteSimpleRule = "Do you want to delete selected this simple rule?";
		[Translatable]
		public string str_DeleteBatchRule = "Do you want to delete this batch rule?";
		[Translatable]
		public string str_FileModifiedCaption = "Question";
		[Translatable]
		public string str_NoName = "<No Name>";
		[Translatable]
		public string str_FileNeverSaved = "(File Never Saved)";
		[Translatable]
		public string str_ParameterNotSet = "The output parameter is not set. Please check the observe settings.";
		[Translatable]
		public string str_WarningCaption = "Warning";
		[Translatable]
		public string str_Name = "Name";
		[Translatable]
		public string str_State = "State";
		[Translatable]
		public string str_RuleType = "Rule Type";
		[Translatable]
		public string str_RuleState = "Rule State";
		[Translatable]
		public string str_PlannedSD = "Planned Start";
		[Translatable]
		public string str_PlannedED = "Planned End";
		[Translatable]
		public string str_ActualSD = "Actual Start";
		[Translatable]
		public string str_ActualED = "Actual End";
		[Translatable]
		public string str_NoData = "No Data";
		#endregion

		#region Constructor
		public MainPanel()
		{
			// Must run first: NewFile writes btnSave, _timeSpan and _file_Name, and getPainter
			// reads the view-style check items, so all of them must already exist.
			InitializeComponent();

			// In the designer the panel stops here, with no painter and no current file.
			if (DesignMode)
			{
				return;
			}

			// The designer leaves the Standard item checked, so the first painter is
			// RulePainterStandard.
			painter = getPainter();

			NewFile();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Container under the last mouse location
		/// </summary>
		private SCContainer _containerByMouse
		{
			get
			{
				// Same hit test as the menu handlers: anything other than a cell in the rules
				// column yields null.
				var hitInfo = _ruleContent.CalcHitInfo(_lastLocation);
				if (hitInfo.HitInfoType != HitInfoType.Cell || hitInfo.Node == null || hitInfo.Column != _colRuleStrings)
					return null;
				return _ruleContent.GetDataRecordByNode(hitInfo.Node) as SCContainer;
			}
		}

		/// <summary>
		/// Rule under the last mouse location
		/// </summary>
		private SCRuleSimple _ruleByMouse
		{
			get
			{
				var hitInfo = _ruleContent.CalcHitInfo(_lastLocation);
				if (hitInfo.HitInfoType != HitInfoType.Cell || hitInfo.Node == null || hitInfo.Column != _colRuleStrings)
					return null;
				// The rule is found by pixel inside the container's row, using the point stored by
				// the last MouseMove rather than the current cursor.
				return painter.GetRuleByPixel(_ruleContent.GetDataRecordByNode(hitInfo.Node) as SCContainer, hitInfo.MousePoint);
			}
		}
		#endregion

		#region Subroutines
		/// <summary>
		/// Create a new file
		/// </summary>
		private void NewFile()
		{
			// Resets the document but not the grid binding; MainPanel_Load, SetObserveSettings or
			// a later NewContents rebinds the grid.
			_fileName = "";
			_modified = btnSave.Enabled = false;

			// A fresh file gets a new ID, an empty container list and a one-day range on today's
			// date.
			_currentFile = new SCFile() { ID = Guid.NewGuid(), Containers = new List<SCContainer>() };
			_currentFile.StartDate = DateTime.Now.Date;
			_currentFile.EndDate = DateTime.Now.Date;

			// Status caption shows the range as two yyyy-MM-dd dates joined by an en dash with
			// thin spaces on both sides.
			_timeSpan.Caption = $"{_currentFile.StartDate:yyyy-MM-dd}\u2009–\u2009{_currentFile.EndDate:yyyy-MM-dd}";
			_file_Name.Caption = this.str_NoName;
			_file_Name.Hint = this.str_FileNeverSaved;
		}

		/// <summary>
		/// View new contents
		/// </summary>
		private void NewContents()
		{
			// ToList gives a new list that becomes both the file's container list and the grid
			// source, so edits to one show in the other.
			_ruleContent.DataSource = _currentFile.Containers = Traverse(_currentFile.Containers).ToList();
			_ruleContent.RefreshDataSource();
		}

		/// <summary>
		/// Traverse the contents for U/I view
		/// </summary>
		/// <param name="containers"></param>
		private List<SCContainer> Traverse(List<SCContainer> containers)
		{
			// Containers and rules whose PelriMex are not in the loaded node maps get a null Item
			// rather than failing, so a file that names removed vehicles or geofences still opens.
			foreach (var container in containers)
			{
				// For every container present, Traverse reads _vehicles and _rules, so both maps
				// must already be loaded whenever the file has containers.
				container.Item = _vehicles.ContainsKey(container.IDDevice) ? _vehicles[container.IDDevice] : null;
				foreach (var item in container.Rules.OfType<SCRuleSimple>())
				{
					item.Item = _rules.ContainsKey(item.RuleGuid) ? _rules[item.RuleGuid] : null;
				}
				foreach (var batch in container.Rules.OfType<SCRuleBatch>())
				{
					// Rules nested inside a batch are resolved as well, so batch members also get
					// their geofence node.
					foreach (var rul in batch.Rules)
					{
						rul.Item = _rules.ContainsKey(rul.RuleGuid) ? _rules[rul.RuleGuid] : null;
					}
				}
				// Sorts only after every Item is set, in case the ordering depends on the attached
				// nodes.
				container.ResortRules();
			}
			// The same list object is returned, with its items updated in place.
			return containers;
		}
		#endregion

		#region Utilities
		internal void LoadSettings()
		{
			var settings = shell.GetMySettings(SettingsType.Observe, ElementType.Observe, Guid.Empty, InheritType.MyElements);
			// Uses the first entry only if it is a ModIndSettings; an empty or mismatched result
			// falls back to default settings.
			this.indicatorSettings = (settings != null && settings.Length >= 1 ? settings[0] as ModIndSettings : null) ?? new ModIndSettings();
		}

		internal void LoadDeviceNodes()
		{
			// Takes the first image collection the shell returns for vehicles; CreateVehicleNode
			// looks icons up in it by key.
			var src = ((GarraTix.UI.IZennoDor)shell).GetModuleImages(ElementType.Vehicle)[0];
			{
				_vehicleImages = src;
				// ToDictionary throws if two nodes share an ID.
				_vehicles = shell.GetElementNodes(ElementType.Vehicle, Guid.Empty, true).Select(CreateVehicleNode).ToDictionary(i => i.ID);
			}

			// Re-runs Traverse so containers already in the file pick up the newly loaded vehicle
			// nodes.
			NewContents();
		}

		internal void LoadGroupNodes()
		{
			var src = ((GarraTix.UI.IZennoDor)shell).GetModuleImages(ElementType.Geofence)[0];
			{
				_ruleImages = src;
				_rules = shell.GetElementNodes(ElementType.Geofence, Guid.Empty, true).Select(CreateGeofenceNode).ToDictionary(i => i.ID);
			}
			// Re-runs Traverse so rules already in the file pick up the newly loaded geofence
			// nodes.
			NewContents();
		}

		private ENode CreateVehicleNode(GroupOrElementInfo info)
		{
			// Entries with an empty GUID get no image properties and fall back to the empty-string
			// image key.
			var props = info.GUID != Guid.Empty ? shell.GetImageProps(ElementType.Vehicle, info.GUID) : null;
			var key = props != null ? props.image : string.Empty;
			// ImageIndex is the key's position in the collection, found separately from the image
			// itself.
			return new ENode(info, _vehicleImages.Images[key]) { ImageIndex = _vehicleImages.Images.IndexOf(key) };
		}

		private ENode CreateGeofenceNode(GroupOrElementInfo info)
		{
			var props = info.GUID != Guid.Empty ? shell.GetImageProps(ElementType.Geofence, info.GUID) : null;
			// Geofence nodes get only the image; no ImageIndex is set.
			return new ENode(info, props != null ? _ruleImages.Images[props.image] : _ruleImages.Images[string.Empty]);
		}

		/// <summary>
		/// Raised by RuleChecker during analysis. Invoke runs the update synchronously on the UI
		/// thread, and the method always returns true.
		/// </summary>
		private bool RuleChecker_OnUpdateStateProgress(SCContainer container, int value, int maximum)
		{
			Invoke(new Action(UpdateProgress));
			return true;

			void UpdateProgress()
			{
				// Zero starts a run: it sets the bar's maximum and shows the bar and the Stop
				// button. With maximum 5, value 0 shows the bar, 1 to 4 move it, and 5 hides both
				// again.
				if (value == 0)
				{
					repositoryItemProgressBar.Maximum = maximum;
					progressItem.EditValue = value;
					btnStop.Visibility = progressItem.Visibility = BarItemVisibility.Always;
					return;
				}

				if (value == maximum)
				{
					progressItem.Visibility = btnStop.Visibility = BarItemVisibility.Never;
					return;
				}

				progressItem.EditValue = value;
			}
		}

		SCContainer ProcContainer(Guid id)
		{
			// Throws if the ID is not in _vehicles, because the dictionary indexer is used.
			return new SCContainer(_vehicles[id]);
		}

		private bool IsSimpleRuleHead(Guid id)
		{
			// True only for a rule that sits directly in a container, not inside a batch; Group
			// Selected requires every selected rule to be like this.
			var found = RuleExtenders.FindRule(_currentFile.Containers, id);
			return found != null && found.batch == null;
		}

		private RuleFindResult NewSimRul(string guid)
		{
			// Guid.Parse throws on text that is not a GUID. A parsed ID absent from the file
			// returns null and is filtered out by Paste_Click.
			return RuleExtenders.FindRule(_currentFile.Containers, Guid.Parse(guid));
		}

		private bool IsNewDevice(Guid id)
		{
			return !_currentFile.Containers.Any(container => container.IDDevice == id);
		}

		/// <summary>
		/// A pasted copy drops its actual start and end times and its state, and gets a new ID.
		/// Selection and FindRule key on ID, so the copy must not share its source's ID.
		/// </summary>
		private static SCRuleSimple CloneRuleForCopy(RuleFindResult found)
		{
			var rule = found.rule.Clone() as SCRuleSimple;
			rule.LocalEnd = rule.LocalStart = null;
			rule.ClearState();
			rule.ID = Guid.NewGuid();
			return rule;
		}

		private static int CountRules(SCContainer container)
		{
			// Timed and untimed rules are counted separately, with each batch counting as its
			// member rules, and the larger count wins. Example: two untimed simple rules plus an
			// untimed batch of three give 5; four timed rules give 4; the result is 5.
			var untimed = container.Rules.Where(i => !i.IsTimedRule).ToArray();
			var untimedCount = untimed.OfType<SCRuleSimple>().Count() + untimed.OfType<SCRuleBatch>().SelectMany(i => i.Rules).Count();

			var timed = container.Rules.Where(i => i.IsTimedRule).ToArray();
			var timedCount = timed.OfType<SCRuleSimple>().Count() + timed.OfType<SCRuleBatch>().SelectMany(i => i.Rules).Count();

			return Math.Max(untimedCount, timedCount);
		}
		#endregion

		#region Events
		private void MainPanel_Load(object sender, EventArgs e)
		{
			if (DesignMode)
				return;

			// Unsubscribes so the grid is bound only on the first Load.
			Load -= MainPanel_Load;

			_ruleContent.DataSource = new List<SCContainer>();
			NewContents();
		}

		/// <summary>
		/// User Event Handle for <b>[Save]</b> button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Save_Button_Handler(object sender, ItemClickEventArgs e)
		{
			RSFileResult dialogResult;
			// A file that was saved or opened before is saved again under its own path with false
			// as the third argument.
			if (!string.IsNullOrEmpty(_fileName))
			{
				dialogResult = _ruleSourceFile.Save(_fileName, GetContent(), false);
			}
			else
			{
				// A never-saved file suggests a name of the form start-end-SCFile.xml, with both
				// dates as yyyyMMdd, and passes true as the third argument.
				dialogResult = _ruleSourceFile.Save($"{_currentFile.StartDate:yyyyMMdd}-{_currentFile.EndDate:yyyyMMdd}-SCFile.xml", GetContent(), true);
			}

			// A null result leaves the modified flag and the file name unchanged.
			if (dialogResult != null)
			{
				_modified = btnSave.Enabled = false;
				_fileName = dialogResult.FileName;
				_file_Name.Caption = Path.GetFileName(_fileName);
				_file_Name.Hint = _fileName;
			}
		}

		/// <summary>
		/// User Event Handle for <b>[Open]</b> button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Open_Click(object sender, ItemClickEventArgs e)
		{
			// With unsaved edits the user must answer Yes before they are discarded.
			if (_modified)
			{
				if (DevExpress.XtraEditors.XtraMessageBox.Show(UserLookAndFeel.Default, str_FileModifiedConfirm, str_FileModifiedCaption, MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
				{
					return;
				}
			}

			// A null result leaves the current file as it is.
			var dialogResult = _ruleSourceFile.Load();
			if (dialogResult != null)
			{
				OpenFile(dialogResult);
			}
		}

		/// <summary>
		/// User Event Handle for <b>[New]</b> button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NewFile(object sender, ItemClickEventArgs e)
		{
			if (_modified)
			{
				if (DevExpress.XtraEditors.XtraMessageBox.Show(UserLookAndFeel.Default, str_FileModifiedConfirm, str_FileModifiedCaption, MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
				{
					return;
				}
			}

			NewFile();
			// Opens the settings dialog at once so the user picks vehicles and a date range for
			// the new file.
			btnSettings.PerformClick();
		}

		private byte[] GetContent()
		{
			using (var memStream = new MemoryStream())
			{
				// Serializes the whole current file, using the extra rule and container types
				// registered on _serializer.
				_serializer.Serialize(memStream, _currentFile);
				return memStream.ToArray();
			}
		}

		/// <summary>
		/// Open file
		/// </summary>
		/// <param name="result"></param>
		private void OpenFile(RSFileResult result)
		{
			// The stream holds the bytes returned by the rule source. The result replaces the
			// current file, and its dates, name and clean state go into the status bar before
			// Traverse attaches nodes.
			_currentFile = _serializer.Deserialize(new MemoryStream(result.Content)) as SCFile;
			_timeSpan.Caption = $"{_currentFile.StartDate:yyyy-MM-dd}\u2009–\u2009{_currentFile.EndDate:yyyy-MM-dd}";
			_file_Name.Caption = Path.GetFileName(result.FileName);
			_modified = btnSave.Enabled = false;
			_fileName= result.FileName;
			_file_Name.Hint = _fileName;

			_ruleContent.DataSource = _currentFile.Containers = Traverse(_currentFile.Containers);
		}

		private void RuleContainer_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			TreeListNode node = e.Node;

			if (node == null)
				return;

			// Only rows backed by an SCContainer are custom drawn; other rows keep default drawing
			// because Handled stays false.
			if (!(_ruleContent.GetDataRecordByNode(e.Node) is SCContainer container))
				return;

			if (container == null || container.Rules == null)
				return;

			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

			// switch on true with when guards picks the branch by which column is being drawn.
			switch (true)
			{
				case true when e.Column == _colRuleStrings:
					// The painter draws every rule of the container and uses the selected IDs to
					// mark selected rules.
					painter.DrawRules(e.Graphics, e.Bounds, container, _selectedRulePelriMex);
					break;

				case true when e.Column == _colVehicle:
					// A container whose vehicle was not found in _vehicles returns early, so the
					// cell falls back to default drawing.
					if (container.Item == null)
						return;

					//draw Vehicle Icon
					var rect = e.Bounds;

					//adjust the rect so the text is drawn at the right distance fromt the icon
					rect.Inflate(-2, -2);
					// Inflate(-2,-2) followed by Offset(2,2) moves the left and top edges in by 4
					// pixels and leaves the right and bottom edges where they were.
					rect.Offset(2, 2);

					var height = 0;
					if (container.Item.Image != null)
					{
						e.Graphics.DrawImageUnscaled(container.Item.Image, rect.Left, rect.Top);
						// The caption starts just right of the icon, and the row's used height
						// starts at the icon height.
						rect.Offset(container.Item.Image.Width, 0);
						height = container.Item.Image.Height;

					}

					//draw vehicle caption
					var size = e.Graphics.MeasureString(container.Item.Name, e.Appearance.GetFont());
					e.Graphics.DrawString(container.Item.Name, e.Appearance.GetFont(), e.Appearance.GetForeBrush(e.Cache), rect);

					// The used height becomes the taller of the icon and the caption.
					if (height < size.Height)
						height = (int)size.Height;

					if (string.IsNullOrEmpty(container.LastAddress))
						break;

					//draw Supplemental Information
					size = e.Graphics.MeasureString(container.LastAddress, e.Appearance.GetFont(), e.Bounds.Size, _stringFormat);
					// Clamps the address width to the cell so the right-aligned rectangle does not
					// start left of the cell.
					if (size.Width > e.Bounds.Width)
						size.Width = e.Bounds.Width;

					rect = e.Bounds;
					
					// The address is drawn only if it fits below the icon and caption. Example: a
					// 60-pixel cell with 32 pixels used leaves 28, which is enough for a 14-pixel
					// address.
					if (rect.Height - height < size.Height)
						break;

					// Right-aligned at the bottom of the cell, 1 pixel above the bottom edge, in
					// silver.
					e.Graphics.DrawString(container.LastAddress, e.Appearance.GetFont(), Brushes.Silver, new RectangleF(rect.Left + (rect.Width - size.Width), rect.Bottom - size.Height - 1, size.Width, size.Height), _stringFormat);
					break;

				default:
					break;
			};

			// Marks the cell as handled, so built-in drawing is skipped for both columns and for
			// any other column.
			e.Handled = true;
		}

		/// <summary>
		/// Event handles user to analyse the rules with the observe settings of the project
		/// </summary>
		private void Analysis_Click(object sender, ItemClickEventArgs e)
		{
			//reload settings
			var _settings = shell.GetMySettings(SettingsType.Observe, ElementType.Observe, Guid.Empty, InheritType.MyElements);

			// Reads the settings afresh rather than using indicatorSettings, so analysis uses the
			// shell's current parameter name.
			var s = _settings != null && _settings.Length >= 1 ? _settings[0] as ModIndSettings : null;
			if (s == null)
				s = new ModIndSettings();

			if (string.IsNullOrEmpty(s.parameterName))
			{
				XtraMessageBox.Show(UserLookAndFeel.Default, str_ParameterNotSet, str_WarningCaption, MessageBoxButtons.OK);
				return;
			}

			// Stays disabled until the continuation re-enables it, which happens whatever the
			// outcome of the task.
			btnAnalysis.Enabled = false;
			try
			{
				if (checker == null)
				{
					checker = new RuleChecker(shell);
					checker.OnUpdateStateProgress += RuleChecker_OnUpdateStateProgress;
				}
				// The end bound is the last second of EndDate's day; a midnight EndDate becomes
				// 23:59:59 of that same day. The catch handles only exceptions thrown while
				// starting the run, not failures inside the task.
				checker.UpdateStatesAsync(_currentFile.Containers, _currentFile.StartDate, _currentFile.EndDate.AddDays(1).AddSeconds(-1), s.parameterName).ContinueWith(ToggleButton);
			}
			catch (Exception err)
			{
				XtraMessageBox.Show(err.Message);
			}

			// Runs as a task continuation off the UI thread, so the button and grid are updated
			// through Invoke.
			void ToggleButton(Task<bool> task)
			{
				Invoke(new Action(ChangeState));

				void ChangeState()
				{
					btnAnalysis.Enabled = true;
					_ruleContent.Invalidate();
				}
			}
		}

		/// <summary>
		/// Event handles to update mouse manipulation status
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RuleContainer_MouseMove(object sender, MouseEventArgs e)
		{
			// Every menu handler hit-tests this stored point, so menu actions apply to where the
			// mouse last moved.
			_lastLocation = e.Location;
			var hitInfo = _ruleContent.CalcHitInfo(e.Location);
			if (hitInfo.HitInfoType == HitInfoType.Cell && hitInfo.Node != null && hitInfo.Column == _colRuleStrings)
			{
				var container = _ruleContent.GetDataRecordByNode(hitInfo.Node) as SCContainer;
				if (container == null)
					return;

				// The painter keeps the hovered rule, presumably so its next draw can mark it; the
				// grid is invalidated at the end for this reason.
				painter.hoverRule = painter.GetRuleByPixel(container, hitInfo.MousePoint);
				if (painter.hoverRule != null)
				{
				    var infoBuilder = new StringBuilder();

					// Each enabled setting adds one "label: value" line to the tooltip.
					if (indicatorSettings.showGeofenceName)
						infoBuilder.AppendFormat(format, str_Name, painter.hoverRule.Name);

					if (indicatorSettings.showRuleState)
						infoBuilder.AppendFormat(format, str_RuleState, painter.hoverRule.State);

					if (indicatorSettings.showRuleType)
						infoBuilder.AppendFormat(format, str_RuleType, painter.hoverRule.RuleType);

					if (indicatorSettings.showPlannedDateTime)
					{
						// Planned times appear only when set, while actual times always appear,
						// with the No Data text when missing.
						if (painter.hoverRule.StartDate != null)
							infoBuilder.AppendFormat(format, str_PlannedSD, painter.hoverRule.StartDate.Value.ToString(indicatorSettings.dateTimeFormat));

						if (painter.hoverRule.EndDate != null)
							infoBuilder.AppendFormat(format, str_PlannedED, painter.hoverRule.EndDate.Value.ToString(indicatorSettings.dateTimeFormat));
					}

					if (indicatorSettings.showActualDateTime)
					{
						infoBuilder.AppendFormat(format, str_ActualSD, painter.hoverRule.LocalStart != null ? painter.hoverRule.LocalStart.Value.ToString(indicatorSettings.dateTimeFormat) : str_NoData);
						infoBuilder.AppendFormat(format, str_ActualED, painter.hoverRule.LocalEnd != null ? painter.hoverRule.LocalEnd.Value.ToString(indicatorSettings.dateTimeFormat) : str_NoData);
					}

					toolTipController1.ShowHint(infoBuilder.ToString(), _ruleContent.PointToScreen(e.Location));
					this.Cursor = Cursors.Hand;
				}
				else
				{
					toolTipController1.HideHint();
					this.Cursor = Cursors.Default;
				}
			}
			else
			{
				toolTipController1.HideHint();
				this.Cursor = Cursors.Default;
			}
			// Redraws on every move so the hover state in the painter is shown.
			_ruleContent.Invalidate();
		}

		private void RuleContainer_CalcNodeHeight(object sender, CalcNodeHeightEventArgs e)
		{
			var container = _ruleContent.GetDataRecordByNode(e.Node) as SCContainer;
			if (container is not SCContainer)
				return;
			// Row height comes from the painter, because the designer turns automatic node height
			// off.
			e.NodeHeight = painter.GetRowHeight(container);
		}

		/// <summary>
		/// Acts when user <b>double mouse clicks</b> the rule on the view
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RuleContainer_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Double-click goes through the Edit menu item, so it uses the position stored by the
			// last MouseMove.
			editRuleMenu.PerformClick();
		}

		/// <summary>
		/// Edits the rule under the mouse
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EditRule_Click(object sender, ItemClickEventArgs e)
		{
			var hitInfo = _ruleContent.CalcHitInfo(_lastLocation);
			if (hitInfo.HitInfoType != HitInfoType.Cell || hitInfo.Node == null || hitInfo.Column != _colRuleStrings)
				return;

			var container = _containerByMouse;
			var rule = _ruleByMouse;
			if (container == null || rule == null)
				return;
			toolTipController1.HideHint();

			// A rule that belongs to a batch opens the batch editor for the whole batch, not the
			// single-rule editor.
			var batch = container.GetBatch(rule);
			if (batch != null)
			{
				EditBatchRule(container, hitInfo, rule, batch);
			}
			else
			{
				EditSimpleRule(container, hitInfo, rule);
			}
		}

		private void EditBatchRule(SCContainer container, TreeListHitInfo hitInfo, SCRuleSimple rule, SCRuleBatch batch)
		{
			// The editor's date pickers are limited to the file's date range.
			using var func = new RuleEditBatch() { MinDate = _currentFile.StartDate, MaxDate = _currentFile.EndDate };
			SCRuleBatch newBatch;
			// The editor works on a clone, so a cancelled edit (null) leaves the original batch
			// untouched.
			if ((newBatch = func.EditBatch(batch.Clone() as SCRuleBatch, _rules)) is not SCRuleBatch)
				return;

			var index = container.Rules.IndexOf(batch);
			// The edited batch replaces the old one at the same index before resorting.
			container.Rules[index] = newBatch;
			container.ResortRules();

			_ruleContent.RefreshNode(hitInfo.Node);

			_modified = btnSave.Enabled = true;
		}

		private void EditSimpleRule(SCContainer container, TreeListHitInfo hitInfo, SCRuleSimple rule)
		{
			// Uses the same limits and node map as adding a rule; the editor receives a clone, so
			// cancelling changes nothing.
			using var fm = new RuleEditSimple() { Shell = shell, ItemsById = _rules, MinDate = _currentFile.StartDate, MaxDate = _currentFile.EndDate };
			SCRuleSimple newRule;
			if ((newRule = fm.EditRule(rule.Clone() as SCRuleSimple)) is not SCRuleSimple)
				return;

			var index = container.Rules.IndexOf(rule);
			container.Rules[index] = newRule;
			container.ResortRules();

			_ruleContent.RefreshNode(hitInfo.Node);

			_modified = btnSave.Enabled = true;
		}

		private void Append_Click(object sender, ItemClickEventArgs e)
		{
			var hitInfo = _ruleContent.CalcHitInfo(_lastLocation);
			if (hitInfo.HitInfoType != HitInfoType.Cell || hitInfo.Node == null || hitInfo.Column != _colRuleStrings)
				return;

			var container = _containerByMouse;
			if(container == null) return;
			toolTipController1.HideHint();

			using var fn = new RuleEditBatch() { MinDate = _currentFile.StartDate, MaxDate = _currentFile.EndDate };
			// Passing null asks the editor for a new batch; a null result means the user
			// cancelled.
			var batch = fn.EditBatch(null, _rules);
			if (batch == null)
				return;
			else
				container.Rules.Add(batch);

			container.ResortRules();
			_ruleContent.RefreshNode(hitInfo.Node);
			// LayoutChanged lets the row height and column width follow the new rule count.
			_ruleContent.LayoutChanged();
			_modified = btnSave.Enabled = true;
		}

		private void AppendSimple_Click(object sender, ItemClickEventArgs e)
		{
			var hitInfo = _ruleContent.CalcHitInfo(_lastLocation);
			if (hitInfo.HitInfoType != HitInfoType.Cell || hitInfo.Node == null || hitInfo.Column != _colRuleStrings)
				return;

			var container = _containerByMouse;
			if (container == null) return;
			toolTipController1.HideHint();

			using var fm = new RuleEditSimple() { Shell = shell, ItemsById = _rules, MinDate = _currentFile.StartDate, MaxDate = _currentFile.EndDate };
			// Passing null asks the editor for a new rule; a null result means the user cancelled.
			var rule = fm.EditRule(null);
			if (rule == null)
				return;
			else
				container.Rules.Add(rule);

			container.ResortRules();
			_ruleContent.RefreshNode(hitInfo.Node);
			_ruleContent.LayoutChanged();
			_modified = btnSave.Enabled = true;
		}

		private void DeleteSimple_Click(object sender, ItemClickEventArgs e)
		{
			var hitInfo = _ruleContent.CalcHitInfo(_lastLocation);
			if (hitInfo.HitInfoType != HitInfoType.Cell || hitInfo.Node == null || hitInfo.Column != _colRuleStrings)
				return;

			var container = _containerByMouse;
			var rule = _ruleByMouse;
			if (container == null || rule == null)
				return;

			// A rule inside a batch deletes the whole batch after its own confirmation.
			var batch = container.GetBatch(rule);

			toolTipController1.HideHint();
			if (batch != null)
			{
				if (XtraMessageBox.Show(UserLookAndFeel.Default, str_DeleteBatchRule, str_FileModifiedCaption, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
				{
					container.Rules.Remove(batch);
				}
				else
					return;
			}
			else
			{
				if (XtraMessageBox.Show(UserLookAndFeel.Default, str_DeleteSimpleRule, str_FileModifiedCaption, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
				{
					container.Rules.Remove(rule);
				}
				else
					return;
			}

			container.ResortRules();
			_ruleContent.RefreshNode(hitInfo.Node);
			_modified = btnSave.Enabled = true;
		}

		private void RuleContainer_MouseClick(object sender, MouseEventArgs e)
		{
			// Any click closes an open context menu first.
			popupMenu.HidePopup();

			if (e.Button.HasFlag(MouseButtons.Right)) // the right button is handled on mouse up
				return;

			var hitInfo = _ruleContent.CalcHitInfo(_lastLocation);
			if (hitInfo.HitInfoType != HitInfoType.Cell || hitInfo.Node == null || hitInfo.Column != _colRuleStrings)
			{
				// A click outside the rules column clears the selection.
				_selectedRulePelriMex.Clear();
				_ruleContent.Invalidate();
				return;
			}

			var container = _ruleContent.GetDataRecordByNode(hitInfo.Node) as SCContainer;
			if (container == null)
			{
				_selectedRulePelriMex.Clear();
				_ruleContent.Invalidate();
			}

			var rule = painter.GetRuleByPixel(container, hitInfo.MousePoint);
			if (rule == null)
				return;

			// Ctrl+click toggles a rule in the selection, while a plain click on a rule clears it,
			// so selections are built only with Ctrl held.
			if (ModifierKeys.HasFlag(Keys.Control))
			{
				if (_selectedRulePelriMex.Contains(rule.ID))
				{
					_selectedRulePelriMex.Remove(rule.ID);
				}
				else
				{
					_selectedRulePelriMex.Add(rule.ID);
				}
			}
			else
			{
				_selectedRulePelriMex.Clear();
			}
			_ruleContent.Invalidate();
		}

		private void RuleContainer_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right) // right click will popup a menu to manipulate a ruleset
				return;

			toolTipController1.HideHint();

			// Every item starts disabled and is re-enabled below from the hit position, the
			// selection and the clipboard.
			editRuleMenu.Enabled = deleteMenu.Enabled = ungroupBatchMenu.Enabled = appendSimpleMenu.Enabled = appendMenu.Enabled = copyMenu.Enabled = pasteMenu.Enabled = false;
			groupSelectedMenu.Enabled = _selectedRulePelriMex.Any() && (checker == null || !checker.InProgress);

			// During analysis the menu shows its "Analysis in progress" caption with every item
			// disabled.
			if (checker != null && checker.InProgress)
			{
				popupMenu.ShowCaption = true;
				popupMenu.ShowPopup(_ruleContent.PointToScreen(e.Location));
				return;
			}
			popupMenu.ShowCaption = false;

			// Determine the currently hovered TreeList cell
			var hitInfo = _ruleContent.CalcHitInfo(_lastLocation);
			// Outside a rules-column cell no menu appears at all.
			if (hitInfo.HitInfoType != HitInfoType.Cell || hitInfo.Node == null || hitInfo.Column != _colRuleStrings)
				return;

			var container = _containerByMouse;
			var selectedRule = _ruleByMouse;

			deleteMenu.Enabled = editRuleMenu.Enabled = selectedRule != null;
			appendSimpleMenu.Enabled = appendMenu.Enabled = container != null;

			if (container != null)
			{
				// Grouping needs at least one selected rule, and every selected rule must sit
				// directly in a container.
				groupSelectedMenu.Enabled = _selectedRulePelriMex.Any() && _selectedRulePelriMex.All(IsSimpleRuleHead);
				ungroupBatchMenu.Enabled = container.GetBatch(selectedRule) != null;
			}

			copyMenu.Enabled = _selectedRulePelriMex.Any();
			// Paste is offered only when the clipboard text starts with the rules prefix written
			// by Copy.
			pasteMenu.Enabled = container != null && Clipboard.ContainsText() && Clipboard.GetText().StartsWith(RulesPrefix);

			popupMenu.ShowPopup(_ruleContent.PointToScreen(e.Location));
		}

		private void RuleContentToSelectedBatch_Click(object sender, ItemClickEventArgs e)
		{
			var hitInfo = _ruleContent.CalcHitInfo(_lastLocation);
			if (hitInfo.HitInfoType != HitInfoType.Cell || hitInfo.Node == null || hitInfo.Column != _colRuleStrings)
				return;

			var container = _containerByMouse;
			if (container == null)
				return;

			var batch = new SCRuleBatch() { ID = Guid.NewGuid(), Rules = new List<SCRuleSimple>() };
			// Selected rules may come from any container; each is removed from its batch or
			// container and moved into the new batch under the mouse.
			foreach (var id in _selectedRulePelriMex)
			{
				var found = RuleExtenders.FindRule(_currentFile.Containers, id);
				// IDs that are no longer found are skipped.
				if (found == null)
					continue;

				if (found.batch != null)
					found.batch.Rules.Remove(found.rule);
				else
					found.container.Rules.Remove(found.rule);

				batch.Rules.Add(found.rule);
			}
			// The selected PelriMex are cleared because the moved rules now belong to the new batch.
			_selectedRulePelriMex.Clear();

			container.Rules.Add(batch);
			_modified = btnSave.Enabled = true;
			container.ResortRules();
			_ruleContent.RefreshNode(hitInfo.Node);
			_ruleContent.LayoutChanged();
		}

		private void RuleContentToCopy_Click(object sender, ItemClickEventArgs e)
		{
			if (!_selectedRulePelriMex.Any())
				return;

			// Writes the prefix followed by comma-separated rule IDs. The Any check above keeps
			// Aggregate from running on an empty sequence, which would throw.
			Clipboard.SetText(RulesPrefix + _selectedRulePelriMex.Select(i => i.ToString()).Aggregate((a, b) => a + "," + b));
			// Copying ends the selection; the rules stay in place.
			_selectedRulePelriMex.Clear();
			_ruleContent.Refresh();
		}

		private void Paste_Click(object sender, ItemClickEventArgs e)
		{
			var hitInfo = _ruleContent.CalcHitInfo(_lastLocation);
			if (hitInfo.HitInfoType != HitInfoType.Cell || hitInfo.Node == null || hitInfo.Column != _colRuleStrings)
				return;

			var container = _containerByMouse;
			if (container == null || !Clipboard.ContainsText())
				return;

			var content = Clipboard.GetText();
			if (!content.StartsWith(RulesPrefix))
				return;

			// Rule PelriMex no longer found in the current file are dropped; if none are left, nothing
			// changes.
			content = content.Substring(RulesPrefix.Length);

			// Example: "RULES: a,b", where b is no longer in the file, pastes only a copy of a.
			var ruleStrings = content.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			var found = ruleStrings.Where(i => !string.IsNullOrEmpty(i)).Select(NewSimRul);

			var found2 = found.Where(item => item != null).ToArray();
			if (!found2.Any())
				return;
			// Each source rule is cloned with a new ID and cleared state, so pasting twice gives
			// two separate copies.
			container.Rules.AddRange(from item in found2 select CloneRuleForCopy(item));

			container.ResortRules();
			_ruleContent.LayoutChanged();
			_ruleContent.RefreshNode(hitInfo.Node);
			_modified = btnSave.Enabled = true;
		}

		private void RuleContentToOpenBatch_Click(object sender, ItemClickEventArgs e)
		{
			var hitInfo = _ruleContent.CalcHitInfo(_lastLocation);
			if (hitInfo.HitInfoType != HitInfoType.Cell || hitInfo.Node == null || hitInfo.Column != _colRuleStrings)
				return;

			var container = _containerByMouse;
			if (container == null)
				return;

			var rule = painter.GetRuleByPixel(container, hitInfo.MousePoint);
			var batch = container.GetBatch(rule);
			if (rule == null && batch == null)
				return;

			// Ungrouping removes the batch and adds its member rules directly to the container,
			// and ResortRules then restores the order.
			container.Rules.Remove(batch);
			container.Rules.AddRange(batch.Rules);

			container.ResortRules();
			_ruleContent.RefreshNode(hitInfo.Node);
			_ruleContent.LayoutChanged();
			_modified = btnSave.Enabled = true;
		}

		public RulePainterBase getPainter()
		{
			// The check order sets priority: Compact, then Standard, then Narrow when neither of
			// the first two is checked.
			if (dlsViewStyleDef.Checked)
			{
				return new RulePainterCompact();
			}

			if (dlsViewStyleStd.Checked)
			{
				return new RulePainterStandard();
			}

			return new RulePainterNarrow();
		}

		private void ChangeViewStyle(object sender, ItemClickEventArgs e)
		{
			// Bound to CheckedChanged of all three radio items, so it can run for both the item
			// turning off and the item turning on.
			painter = getPainter();
			_ruleContent.Refresh();
		}

		private void RuleContent_NodesReloaded(object sender, EventArgs e)
		{
			var _containers = _ruleContent.DataSource as List<SCContainer>;
			var _painter = painter;
			if (_painter == null || _containers == null)
				return;

			// Uses the per-container count from CountRules, so the widest row sets the column
			// width.
			var numSimRuls = _containers.Select(CountRules).ToArray();
			var maxSimRuls = numSimRuls.Any() ? numSimRuls.Max() : 0;

			// With no rules the column keeps its current width.
			if (maxSimRuls <= 0)
				return;
			// Width is the rule count times the rule width plus separator, but never below 1200.
			// Example: 10 rules at 100 plus 10 gives 1100, so 1200 is used.
			this._colRuleStrings.Width = Math.Max(maxSimRuls * (_painter.RULE_SIZE.Width + _painter.RULE_SEPARATOR), 1200);
		}

		private void SetObserveSettings(object sender, ItemClickEventArgs e)
		{
			using var func = new DocSettings() { Shell = shell, Entries = _vehicles, Images = _vehicleImages.ToDEImageCollection(), SelectedKeys = _currentFile.Containers.Select(i => i.IDDevice).ToArray(), StartDate = _currentFile.StartDate, EndDate = _currentFile.EndDate };
			if (func.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return;

			// New devices are found before any removal; IsNewDevice checks against the containers
			// as they stood before the dialog.
			var containerPelrimex = func.SelectedKeys.Where(IsNewDevice).ToArray();

			// Containers for devices that were deselected are dropped together with their rules,
			// while devices kept keep their containers and rules.
			var containers = _currentFile.Containers.Where(container => !func.SelectedKeys.Contains(container.IDDevice)).ToArray();
			for (var i = 0; i < containers.Length; i++)
			{
				var container = containers[i];
				_currentFile.Containers.Remove(container);
			}

			// New containers are built through ProcContainer, so every selected key must exist in
			// _vehicles.
			_currentFile.Containers.AddRange(from id in containerPelrimex select ProcContainer(id));

			_currentFile.StartDate = func.StartDate;
			_currentFile.EndDate = func.EndDate;

			_timeSpan.Caption = $"{_currentFile.StartDate:yyyy-MM-dd}\u2009–\u2009{_currentFile.EndDate:yyyy-MM-dd}";
			_modified = btnSave.Enabled = true;
			// The same list is bound again and refreshed so added and removed rows appear.
			_ruleContent.DataSource = _currentFile.Containers;
			_ruleContent.RefreshDataSource();
		}

		private void StopAnalysis_Click(object sender, ItemClickEventArgs e)
		{
			// A local copy keeps the null check and the cancel call on the same checker object.
			var checker = this.checker;
			if (checker != null && checker.InProgress)
			{
				checker.CancelAsync();
			}
		}

		internal void StopChecker()
		{
			// Same cancellation as the Stop button, reachable from outside the class.
			var checker = this.checker;
			if (checker != null && checker.InProgress)
			{
				checker.CancelAsync();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Designer layout. Image indices 0 to 5 on the toolbar buttons match the key order added
		/// to imageCollection. Save starts disabled, Standard starts checked, and the progress bar
		/// and Stop button start hidden. Although RowHeight is set, node height comes from the
		/// CalcNodeHeight handler because AutoNodeHeight is off.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainPanel));
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.barTools = new DevExpress.XtraBars.Bar();
			this.btnNew = new DevExpress.XtraBars.BarButtonItem();
			this.btnOpen = new DevExpress.XtraBars.BarButtonItem();
			this.btnSave = new DevExpress.XtraBars.BarButtonItem();
			this.btnSettings = new DevExpress.XtraBars.BarButtonItem();
			this.btnAnalysis = new DevExpress.XtraBars.BarButtonItem();
			this.lblViewStyle = new DevExpress.XtraBars.BarStaticItem();
			this.dlsViewStyleStd = new DevExpress.XtraBars.BarCheckItem();
			this.dlsViewStyleDef = new DevExpress.XtraBars.BarCheckItem();
			this.dlsViewStyleNrw = new DevExpress.XtraBars.BarCheckItem();
			this.barStatus = new DevExpress.XtraBars.Bar();
			this._file_Name = new DevExpress.XtraBars.BarStaticItem();
			this._timeSpan = new DevExpress.XtraBars.BarStaticItem();
			this.progressItem = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.btnStop = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
			this.editRuleMenu = new DevExpress.XtraBars.BarButtonItem();
			this.appendMenu = new DevExpress.XtraBars.BarButtonItem();
			this.appendSimpleMenu = new DevExpress.XtraBars.BarButtonItem();
			this.ungroupBatchMenu = new DevExpress.XtraBars.BarButtonItem();
			this.groupSelectedMenu = new DevExpress.XtraBars.BarButtonItem();
			this.deleteMenu = new DevExpress.XtraBars.BarButtonItem();
			this.copyMenu = new DevExpress.XtraBars.BarButtonItem();
			this.pasteMenu = new DevExpress.XtraBars.BarButtonItem();
			this._ruleContent = new DevExpress.XtraTreeList.TreeList();
			this._colVehicle = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this._colRuleStrings = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
			this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._ruleContent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
			this.SuspendLayout();
			// 
			// barManager
			// 
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.barTools,
			this.barStatus});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Images = this.imageCollection;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.btnSave,
			this.btnOpen,
			this.btnAnalysis,
			this.btnNew,
			this.dlsViewStyleDef,
			this.dlsViewStyleStd,
			this.progressItem,
			this.dlsViewStyleNrw,
			this.editRuleMenu,
			this.appendMenu,
			this.appendSimpleMenu,
			this.ungroupBatchMenu,
			this.groupSelectedMenu,
			this.deleteMenu,
			this.lblViewStyle,
			this.btnSettings,
			this._file_Name,
			this.btnStop,
			this._timeSpan,
			this.copyMenu,
			this.pasteMenu});
			this.barManager.MaxItemId = 40;
			this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemProgressBar});
			this.barManager.StatusBar = this.barStatus;
			// 
			// barTools
			// 
			this.barTools.BarName = "Tools";
			this.barTools.DockCol = 0;
			this.barTools.DockRow = 0;
			this.barTools.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.barTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.btnNew),
			new DevExpress.XtraBars.LinkPersistInfo(this.btnOpen, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.btnSave),
			new DevExpress.XtraBars.LinkPersistInfo(this.btnSettings, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.btnAnalysis, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.lblViewStyle, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.dlsViewStyleStd),
			new DevExpress.XtraBars.LinkPersistInfo(this.dlsViewStyleDef),
			new DevExpress.XtraBars.LinkPersistInfo(this.dlsViewStyleNrw)});
			this.barTools.OptionsBar.AllowQuickCustomization = false;
			this.barTools.OptionsBar.DrawDragBorder = false;
			this.barTools.OptionsBar.UseWholeRow = true;
			this.barTools.Text = "Tools";
			// 
			// btnNew
			// 
			this.btnNew.Hint = "New";
			this.btnNew.Id = 10;
			this.btnNew.ImageOptions.ImageIndex = 0;
			this.btnNew.Name = "btnNew";
			this.btnNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewFile);
			// 
			// btnOpen
			// 
			this.btnOpen.Hint = "Open";
			this.btnOpen.Id = 3;
			this.btnOpen.ImageOptions.ImageIndex = 3;
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Open_Click);
			// 
			// btnSave
			// 
			this.btnSave.Enabled = false;
			this.btnSave.Hint = "Save";
			this.btnSave.Id = 2;
			this.btnSave.ImageOptions.ImageIndex = 4;
			this.btnSave.Name = "btnSave";
			this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Save_Button_Handler);
			// 
			// btnSettings
			// 
			this.btnSettings.Hint = "Settings";
			this.btnSettings.Id = 31;
			this.btnSettings.ImageOptions.ImageIndex = 5;
			this.btnSettings.Name = "btnSettings";
			this.btnSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SetObserveSettings);
			// 
			// btnAnalysis
			// 
			this.btnAnalysis.Caption = "Analysis";
			this.btnAnalysis.Id = 4;
			this.btnAnalysis.Name = "btnAnalysis";
			this.btnAnalysis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Analysis_Click);
			// 
			// lblViewStyle
			// 
			this.lblViewStyle.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.lblViewStyle.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.lblViewStyle.Caption = "View:";
			this.lblViewStyle.Id = 28;
			this.lblViewStyle.Name = "lblViewStyle";
			// 
			// dlsViewStyleStd
			// 
			this.dlsViewStyleStd.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.dlsViewStyleStd.BindableChecked = true;
			this.dlsViewStyleStd.Caption = "Standard";
			this.dlsViewStyleStd.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.dlsViewStyleStd.Checked = true;
			this.dlsViewStyleStd.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
			this.dlsViewStyleStd.GroupIndex = 1;
			this.dlsViewStyleStd.Id = 18;
			this.dlsViewStyleStd.Name = "dlsViewStyleStd";
			this.dlsViewStyleStd.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangeViewStyle);
			// 
			// dlsViewStyleDef
			// 
			this.dlsViewStyleDef.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.dlsViewStyleDef.Caption = "Compact";
			this.dlsViewStyleDef.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.dlsViewStyleDef.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
			this.dlsViewStyleDef.GroupIndex = 1;
			this.dlsViewStyleDef.Id = 17;
			this.dlsViewStyleDef.Name = "dlsViewStyleDef";
			this.dlsViewStyleDef.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangeViewStyle);
			// 
			// dlsViewStyleNrw
			// 
			this.dlsViewStyleNrw.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.dlsViewStyleNrw.Caption = "Narrow";
			this.dlsViewStyleNrw.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.dlsViewStyleNrw.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
			this.dlsViewStyleNrw.GroupIndex = 1;
			this.dlsViewStyleNrw.Id = 20;
			this.dlsViewStyleNrw.Name = "dlsViewStyleNrw";
			this.dlsViewStyleNrw.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangeViewStyle);
			// 
			// barStatus
			// 
			this.barStatus.BarName = "Status bar";
			this.barStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.barStatus.DockCol = 0;
			this.barStatus.DockRow = 0;
			this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this._file_Name),
			new DevExpress.XtraBars.LinkPersistInfo(this._timeSpan),
			new DevExpress.XtraBars.LinkPersistInfo(this.progressItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.btnStop)});
			this.barStatus.OptionsBar.AllowQuickCustomization = false;
			this.barStatus.OptionsBar.DrawDragBorder = false;
			this.barStatus.OptionsBar.UseWholeRow = true;
			this.barStatus.Text = "Status bar";
			// 
			// _file_Name
			// 
			this._file_Name.Caption = "File";
			this._file_Name.Id = 35;
			this._file_Name.Name = "_file_Name";
			// 
			// _timeSpan
			// 
			this._timeSpan.Id = 37;
			this._timeSpan.Name = "_timeSpan";
			// 
			// progressItem
			// 
			this.progressItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.progressItem.Caption = "Progress";
			this.progressItem.Edit = this.repositoryItemProgressBar;
			this.progressItem.EditWidth = 349;
			this.progressItem.Id = 19;
			this.progressItem.Name = "progressItem";
			this.progressItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// repositoryItemProgressBar
			// 
			this.repositoryItemProgressBar.AutoHeight = true;
			this.repositoryItemProgressBar.Name = "repositoryItemProgressBar";
			// 
			// btnStop
			// 
			this.btnStop.Caption = "Stop";
			this.btnStop.Id = 36;
			this.btnStop.Name = "btnStop";
			this.btnStop.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.btnStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.StopAnalysis_Click);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager;
			this.barDockControlTop.Size = new System.Drawing.Size(788, 24);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 417);
			this.barDockControlBottom.Manager = this.barManager;
			this.barDockControlBottom.Size = new System.Drawing.Size(788, 24);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
			this.barDockControlLeft.Manager = this.barManager;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 393);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(788, 24);
			this.barDockControlRight.Manager = this.barManager;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 393);
			// 
			// imageCollection
			// 
			this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
			this.imageCollection.InsertGalleryImage("new_16x16.png", "images/actions/new_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/new_16x16.png"), 0);
			this.imageCollection.Images.SetKeyName(0, "new_16x16.png");
			this.imageCollection.InsertGalleryImage("add_16x16.png", "images/actions/add_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/add_16x16.png"), 1);
			this.imageCollection.Images.SetKeyName(1, "add_16x16.png");
			this.imageCollection.InsertGalleryImage("remove_16x16.png", "images/actions/remove_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/remove_16x16.png"), 2);
			this.imageCollection.Images.SetKeyName(2, "remove_16x16.png");
			this.imageCollection.InsertGalleryImage("open_16x16.png", "images/actions/open_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/open_16x16.png"), 3);
			this.imageCollection.Images.SetKeyName(3, "open_16x16.png");
			this.imageCollection.InsertGalleryImage("save_16x16.png", "images/save/save_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/save/save_16x16.png"), 4);
			this.imageCollection.Images.SetKeyName(4, "save_16x16.png");
			this.imageCollection.InsertGalleryImage("properties_16x16.png", "images/setup/properties_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/setup/properties_16x16.png"), 5);
			this.imageCollection.Images.SetKeyName(5, "properties_16x16.png");
			// 
			// editRuleMenu
			// 
			this.editRuleMenu.Caption = "Edit";
			this.editRuleMenu.Id = 22;
			this.editRuleMenu.Name = "editRuleMenu";
			this.editRuleMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditRule_Click);
			// 
			// appendMenu
			// 
			this.appendMenu.Caption = "Add Batch Rule";
			this.appendMenu.Id = 23;
			this.appendMenu.Name = "appendMenu";
			this.appendMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Append_Click);
			// 
			// appendSimpleMenu
			// 
			this.appendSimpleMenu.Caption = "Add Rule";
			this.appendSimpleMenu.Id = 24;
			this.appendSimpleMenu.Name = "appendSimpleMenu";
			this.appendSimpleMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AppendSimple_Click);
			// 
			// ungroupBatchMenu
			// 
			this.ungroupBatchMenu.Caption = "Ungroup Batch";
			this.ungroupBatchMenu.Id = 25;
			this.ungroupBatchMenu.Name = "ungroupBatchMenu";
			this.ungroupBatchMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RuleContentToOpenBatch_Click);
			// 
			// groupSelectedMenu
			// 
			this.groupSelectedMenu.Caption = "Group Selected";
			this.groupSelectedMenu.Id = 26;
			this.groupSelectedMenu.Name = "groupSelectedMenu";
			this.groupSelectedMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RuleContentToSelectedBatch_Click);
			// 
			// deleteMenu
			// 
			this.deleteMenu.Caption = "Delete";
			this.deleteMenu.Id = 27;
			this.deleteMenu.Name = "deleteMenu";
			this.deleteMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeleteSimple_Click);
			// 
			// copyMenu
			// 
			this.copyMenu.Caption = "Copy";
			this.copyMenu.Id = 38;
			this.copyMenu.Name = "copyMenu";
			this.copyMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RuleContentToCopy_Click);
			// 
			// pasteMenu
			// 
			this.pasteMenu.Caption = "Paste";
			this.pasteMenu.Id = 39;
			this.pasteMenu.Name = "pasteMenu";
			this.pasteMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Paste_Click);
			// 
			// _ruleContent
			// 
			this._ruleContent.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this._colVehicle,
			this._colRuleStrings});
			this._ruleContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this._ruleContent.Location = new System.Drawing.Point(0, 24);
			this._ruleContent.Name = "_ruleContent";
			this._ruleContent.OptionsBehavior.AutoNodeHeight = false;
			this._ruleContent.OptionsBehavior.Editable = false;
			this._ruleContent.OptionsMenu.ShowExpandCollapseItems = false;
			this._ruleContent.OptionsView.AutoWidth = false;
			this._ruleContent.OptionsView.ShowIndicator = false;
			this._ruleContent.OptionsView.ShowRoot = false;
			this._ruleContent.RowHeight = 60;
			this._ruleContent.Size = new System.Drawing.Size(788, 393);
			this._ruleContent.TabIndex = 10;
			this._ruleContent.CalcNodeHeight += new DevExpress.XtraTreeList.CalcNodeHeightEventHandler(this.RuleContainer_CalcNodeHeight);
			this._ruleContent.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.RuleContainer_CustomDrawNodeCell);
			this._ruleContent.NodesReloaded += new System.EventHandler(this.RuleContent_NodesReloaded);
			this._ruleContent.MouseClick += new System.Windows.Forms.MouseEventHandler(this.RuleContainer_MouseClick);
			this._ruleContent.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.RuleContainer_MouseDoubleClick);
			this._ruleContent.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RuleContainer_MouseMove);
			this._ruleContent.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RuleContainer_MouseUp);
			// 
			// _colVehicle
			// 
			this._colVehicle.Caption = "Vehicle";
			this._colVehicle.FieldName = "Vehicle";
			this._colVehicle.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
			this._colVehicle.Name = "_colVehicle";
			this._colVehicle.OptionsColumn.AllowEdit = false;
			this._colVehicle.OptionsColumn.FixedWidth = true;
			this._colVehicle.Visible = true;
			this._colVehicle.VisibleIndex = 0;
			this._colVehicle.Width = 186;
			// 
			// _colRuleStrings
			// 
			this._colRuleStrings.Caption = "Rules";
			this._colRuleStrings.FieldName = "Rules";
			this._colRuleStrings.Name = "_colRuleStrings";
			this._colRuleStrings.OptionsColumn.AllowEdit = false;
			this._colRuleStrings.Visible = true;
			this._colRuleStrings.VisibleIndex = 1;
			this._colRuleStrings.Width = 1920;
			// 
			// popupMenu
			// 
			this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.editRuleMenu),
			new DevExpress.XtraBars.LinkPersistInfo(this.appendSimpleMenu, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.appendMenu),
			new DevExpress.XtraBars.LinkPersistInfo(this.groupSelectedMenu, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.ungroupBatchMenu),
			new DevExpress.XtraBars.LinkPersistInfo(this.copyMenu, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.pasteMenu),
			new DevExpress.XtraBars.LinkPersistInfo(this.deleteMenu, true)});
			this.popupMenu.Manager = this.barManager;
			this.popupMenu.MenuCaption = "Analysis in progress";
			this.popupMenu.Name = "popupMenu";
			// 
			// MainPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this._ruleContent);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "MainPanel";
			this.Size = new System.Drawing.Size(788, 441);
			this.Text = "Schedule";
			this.Load += new System.EventHandler(this.MainPanel_Load);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._ruleContent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
