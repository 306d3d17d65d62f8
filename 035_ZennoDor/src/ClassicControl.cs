/*
 * Arranges module host panels in two nested DevExpress layout controls and lets the user rearrange
 * them: the groups panel moves between top and left, the map control moves between above and
 * right, and the data and events panels can be shown or hidden. Each move hides one layout item
 * and its splitter, reparents the hosted content into the other panel, shows the other item and
 * carries the size across. SaveState reads the arrangement, sizes and checked toolbar items into a
 * ClassicControlStore. OpenState replays them by clicking the same buttons, then writing sizes and
 * checks. FindControl and GetControlType map modules to host panels and host panels back to a
 * ControlType.
 */
namespace ZennoDor {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using GarraTix;
	using DevExpress.Utils;
	using DevExpress.XtraBars;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraLayout;
	using DevExpress.XtraLayout.Utils;

	public class ClassicControl : UserControl {

		private IContainer components;
		private LayoutControlGroup rootGroup;
		private PanelControl dotPlayerPanel;
		private LayoutControlItem dotPlayerItem;
		private RepositoryItemProgressBar repositoryItemProgressBar1;
		private RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
		private RepositoryItemProgressBar repositoryItemProgressBar2;
		private RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
		private ImageCollection imageCollection;
		private PanelControl groupsPanel;
		private BarDockControl groupsDockLeft;
		private BarDockControl groupsDockRight;
		private BarDockControl groupsDockBottom;
		private BarDockControl groupsDockTop;
		private SplitterItem groupsSplitter;
		private LayoutControlItem groupsItem;
		private BarManager groupsBarManager;
		private Bar groupsBar;
		private BarStaticItem groupsCaptionItem;
		private BarButtonItem groupsLeftButton;
		private PanelControl tcPanel;
		private BarManager tcBarManager;
		private Bar tcBar;
		private BarDockControl tcDockTop;
		private BarDockControl tcDockBottom;
		private BarDockControl tcDockLeft;
		private BarDockControl tcDockRight;
		private BarCheckItem receivingCheckItem;
		private BarCheckItem stagesCheckItem;
		private BarCheckItem otherCheckItem;
		private PanelControl mpAbovePanel;
		private SplitterItem topSplitter;
		private PanelControl mpRightPanel;
		private SplitterItem leftSplitter;
		private PanelControl leftPanel;
		private BarDockControl leftDockLeft;
		private BarDockControl leftDockRight;
		private BarDockControl leftDockBottom;
		private BarDockControl leftDockTop;
		private LayoutControlItem leftItem;
		private BarManager leftBarManager;
		private Bar leftBar;
		private BarStaticItem leftCaptionItem;
		private BarButtonItem groupsTopButton;
		private GroupControl groupControl;
		private PanelControl tripsControl;
		private BarDockControl tripsDockLeft;
		private BarDockControl tripsDockRight;
		private BarDockControl tripsDockBottom;
		private BarDockControl tripsDockTop;
		private LayoutControlItem tripsItem;
		private BarManager tripsBarManager;
		private Bar tripsBar;
		private BarStaticItem tripsCaptionItem;
		private BarButtonItem optionsButton1;
		private BarButtonItem optionsButton2;
		private BarButtonItem optionsButton3;
		private BarButtonItem optionsButton4;
		private PanelControl dataPanel;
		private SplitterItem dataSplitter;
		private LayoutControlItem dataItem;
		private BarButtonItem showDataButton;
		private BarDockControl dataDockLeft;
		private BarDockControl dataDockRight;
		private BarDockControl dataDockBottom;
		private BarDockControl dataDockTop;
		private BarManager dataBarManager;
		private Bar dataBar;
		private BarCheckItem repoterItem;
		private BarCheckItem datapntListItem;
		private BarButtonItem hideDataButton;
		private PanelControl eventsPanel;
		private SplitterItem eventsSplitter;
		private LayoutControlItem eventsItem;
		private BarDockControl eventsDockLeft;
		private BarDockControl eventsDockRight;
		private BarDockControl eventsDockBottom;
		private BarDockControl eventsDockTop;
		private BarManager eventsBarManager;
		private Bar eventsBar;
		private BarStaticItem eventsCaptionItem;
		private LayoutControl mpLayoutControl;
		private LayoutControlGroup mpRootGroup;
		private LayoutControlItem tcItem;
		private LayoutControlItem mpLayoutItem;
		private SplitterItem mpAboveSplitter;
		private SplitterItem mpRightSplitter;
		private LayoutControl layoutControl;
		private PanelControl groupsInfo;
		private PanelControl otherTCPanel;
		private PanelControl tcReceivingPanel;
		private PanelControl tcStagesPanel;
		private PanelControl datapointsPanel;
		private PanelControl repoterPanel;
		/// <summary>
		/// Created in InitializeComponent and parented to either mpRightPanel or mpAbovePanel; the
		/// layout handlers here and the state methods reach into its toolbar items and layout items
		/// directly.
		/// </summary>
		internal ClassicMapControl mpByZones;
		internal LayoutControlItem mpRightItem;
		internal LayoutControlItem mpAboveItem;

		/// <summary>
		/// Hint put on the map's position button while the map sits above, since clicking it then
		/// moves the map to the right.
		/// </summary>
		[Translatable]
		public string str_mpRight = "MP right";
		[Translatable]
		public string str_mpAbove = "MP above";
		/// <summary>
		/// Last tcItem width recorded while the map was on the right; -1 means not yet recorded,
		/// and the toggle then leaves the layout's own width in place.
		/// </summary>
		private int mpRightWidth = -1;
		/// <summary>
		/// Last mpAboveItem height recorded while the map was above; -1 means not recorded, with
		/// the same skip on restore.
		/// </summary>
		private int mpAboveHeight = -1;

		/// <summary>
		/// The handler is attached after InitializeComponent because mpByZones and its
		/// positionButton only exist once that has run.
		/// </summary>
		public ClassicControl() { 
			InitializeComponent();
			this.mpByZones.positionButton.ItemClick += this.positionButton_ItemClick;
		}

		/// <summary>
		/// Toggles the map between the above and right positions by hiding one item/splitter pair,
		/// moving the same map instance into the other panel and showing the other pair. The size
		/// of the position being left is saved first so a later toggle back can restore it: with
		/// tcItem at 594 wide, moving above records 594, and moving right again sets tcItem back to
		/// 594.
		/// </summary>
		private void positionButton_ItemClick(object sender, ItemClickEventArgs e) { 
			if (this.mpAboveItem.IsVisible) { 
				this.mpAboveHeight = this.mpAboveItem.Height;
				// Batches the visibility and parent changes so the layout is recalculated once at
				// EndUpdate rather than after each step.
				this.mpLayoutControl.BeginUpdate();
				this.mpByZones.positionButton.ImageIndex = 19;
				this.mpByZones.positionButton.Hint = this.str_mpAbove;
				this.mpAboveItem.Visibility = LayoutVisibility.Never;
				this.mpAboveSplitter.Visibility = LayoutVisibility.Never;
				this.mpByZones.Parent = this.mpRightPanel;
				this.mpRightItem.Visibility = LayoutVisibility.Always;
				this.mpRightSplitter.Visibility = LayoutVisibility.Always;
				this.mpLayoutControl.EndUpdate();
				// Applied after EndUpdate so the restored width is not overwritten by the
				// relayout; skipped on the first move right because the field is still -1.
				if (this.mpRightWidth >= 0) { 
					this.tcItem.Width = this.mpRightWidth;
				}
			} else { 
				this.mpRightWidth = this.tcItem.Width;
				this.mpLayoutControl.BeginUpdate();
				this.mpByZones.positionButton.ImageIndex = 20;
				this.mpByZones.positionButton.Hint = this.str_mpRight;
				this.mpRightItem.Visibility = LayoutVisibility.Never;
				this.mpRightSplitter.Visibility = LayoutVisibility.Never;
				this.mpByZones.Parent = this.mpAbovePanel;
				this.mpAboveItem.Visibility = LayoutVisibility.Always;
				this.mpAboveSplitter.Visibility = LayoutVisibility.Always;
				this.mpLayoutControl.EndUpdate();
				if (this.mpAboveHeight >= 0) { 
					this.mpAboveItem.Height = this.mpAboveHeight;
				}
			}
		}

		/// <summary>
		/// Moves the groups content from the top item to the full-height left item, keeping its
		/// width. Both layout controls are suspended because mpLayoutControl sits inside
		/// layoutControl and its size changes too; they are resumed innermost first.
		/// </summary>
		private void groupsLeftButton_ItemClick(object sender, ItemClickEventArgs e) { 
			int x = this.groupsItem.Width;
			this.layoutControl.BeginUpdate();
			this.mpLayoutControl.BeginUpdate();
			this.groupsItem.Visibility = LayoutVisibility.Never;
			this.groupsSplitter.Visibility = LayoutVisibility.Never;
			this.groupsInfo.Parent = this.leftPanel;
			this.leftItem.Visibility = LayoutVisibility.Always;
			this.leftSplitter.Visibility = LayoutVisibility.Always;
			this.mpLayoutControl.EndUpdate();
			this.layoutControl.EndUpdate();
			// Set after both EndUpdate calls so the width survives the relayout.
			this.leftItem.Width = x;
		}
		/// <summary>
		/// Mirror of groupsLeftButton_ItemClick: moves the groups content back into the top item
		/// and carries the left item's width over.
		/// </summary>
		private void groupsTopButton_ItemClick(object sender, ItemClickEventArgs e) { 
			int x = this.leftItem.Width;
			this.layoutControl.BeginUpdate();
			this.mpLayoutControl.BeginUpdate();
			this.leftItem.Visibility = LayoutVisibility.Never;
			this.leftSplitter.Visibility = LayoutVisibility.Never;
			this.groupsInfo.Parent = this.groupsPanel;
			this.groupsItem.Visibility = LayoutVisibility.Always;
			this.groupsSplitter.Visibility = LayoutVisibility.Always;
			this.mpLayoutControl.EndUpdate();
			this.layoutControl.EndUpdate();
			this.groupsItem.Width = x;
		}

		/// <summary>
		/// Shows the data panel and hides its own button; the hide button on the data panel's bar
		/// restores the button, so exactly one of the two is reachable at a time.
		/// </summary>
		private void showDataButton_ItemClick(object sender, ItemClickEventArgs e) {
			this.layoutControl.BeginUpdate();
			this.mpLayoutControl.BeginUpdate();
			this.showDataButton.Visibility = BarItemVisibility.Never;
			this.dataSplitter.Visibility = LayoutVisibility.Always;
			this.dataItem.Visibility = LayoutVisibility.Always;
			this.mpLayoutControl.EndUpdate();
			this.layoutControl.EndUpdate();
		}
		private void hideDataButton_ItemClick(object sender, ItemClickEventArgs e) {
			this.layoutControl.BeginUpdate();
			this.mpLayoutControl.BeginUpdate();
			this.dataSplitter.Visibility = LayoutVisibility.Never;
			this.dataItem.Visibility = LayoutVisibility.Never;
			this.showDataButton.Visibility = BarItemVisibility.Always;
			this.mpLayoutControl.EndUpdate();
			this.layoutControl.EndUpdate();
		}

		/// <summary>
		/// When store.Minimized is set, the map area's sizes are not read from the layout and the
		/// previously remembered values are written instead.
		/// </summary>
		internal void SaveState(ClassicControlStore store) {
			store.Caption = Translator.GetString("i_Classic");
			if (!store.Minimized) {
				// Only the size of the visible map position is live; the other field keeps
				// whatever was recorded when that position was last left.
				if (this.mpAboveItem.IsVisible) {
					this.mpAboveHeight = this.mpAboveItem.Height;
				} else {
					this.mpRightWidth = this.tcItem.Width;
				}
				// Horizontal here means the map is above, Vertical that it is on the right;
				// OpenState compares against the same mapping.
				store.RMOrientation = this.mpAboveItem.IsVisible 
					? ControlOrientation.Horizontal
					: ControlOrientation.Vertical;
				store.MPPosition = this.mpByZones.belowCheckItem.Checked
					? ControlOrientation.Horizontal
					: ControlOrientation.Vertical;
				// Item sizes are only read while the item is visible, because a hidden item does
				// not report a usable size.
				if (this.mpByZones.ihControlItem.IsVisible) this.mpByZones.mpHeight = this.mpByZones.mControlItem.Height;
				if (this.mpByZones.ivControlItem.IsVisible) this.mpByZones.indWidth = this.mpByZones.ivControlItem.Width;
			}
			store.BPOrientation = this.groupsItem.IsVisible
					? ControlOrientation.Horizontal
					: ControlOrientation.Vertical;
			store.DPPanelVisible = this.dataItem.IsVisible;
			store.ShowIndicators = this.mpByZones.showIndicatorsButton.Checked;
			store.ShowCharts = this.mpByZones.showChartsButton.Checked;
			store.ElVisible = this.eventsItem.IsVisible;
			// Whichever groups item is visible supplies the width; OpenState writes it to both.
			store.TSPanelWidth = this.groupsItem.IsVisible
				? this.groupsItem.Width
				: this.leftItem.Width;
			store.GSelectorWidth = this.tripsItem.Width;
			store.GSelectorHeight = this.tripsItem.Height;
			store.MPSplitterW = this.mpRightWidth;
			store.MPPanelHeight = this.mpLayoutItem.Height;
			store.MPSplitterH = this.mpAboveHeight;
			store.MPControlH = this.mpByZones.mapControlItem.Height;
			store.MPIndicatorsW = this.mpByZones.indWidth;
			store.MPMapH = this.mpByZones.mpHeight;
			// Records the Tag of the first checked check item; hideDataButton is a plain button
			// and is skipped. If nothing is checked, MPLeftPanel keeps its previous value.
			foreach (LinkPersistInfo link in dataBar.LinksPersistInfo) {
				if (link.Item is BarCheckItem i) {
					if (i.Checked) { 
						store.MPLeftPanel = (link.Item.Tag) as string;
						break;
					}
				}
			}
			foreach (LinkPersistInfo link in tcBar.LinksPersistInfo) {
				if (link.Item is BarCheckItem i) {
					if (i.Checked) { 
						store.MPRightPanel = (link.Item.Tag) as string;
						break;
					}
				}
			}
		}
		/// <summary>
		/// Orientations are applied first by clicking the same buttons a user would, so the
		/// handlers do the reparenting. Sizes and checks follow, and the remembered-size fields are
		/// overwritten last because those clicks record current sizes into them.
		/// </summary>
		internal void OpenState(ClassicControlStore store) {
			// A missing store leaves the current layout untouched.
			if (store == null) return;
			if (store.BPOrientation != (this.groupsItem.IsVisible 
					? ControlOrientation.Horizontal
					: ControlOrientation.Vertical)) {
				switch(store.BPOrientation) {
				case ControlOrientation.Horizontal:
					this.groupsTopButton.PerformClick();
					break;
				case ControlOrientation.Vertical:
					this.groupsLeftButton.PerformClick();
					break;
				}
			}
			// The position button only toggles between two states, so one click is enough whenever
			// the stored orientation differs.
			if (store.RMOrientation != (this.mpAboveItem.IsVisible 
					? ControlOrientation.Horizontal
					: ControlOrientation.Vertical)) {
				this.mpByZones.positionButton.PerformClick();
			}
			if (store.MPPosition != (this.mpByZones.belowCheckItem.Checked 
					? ControlOrientation.Horizontal
					: ControlOrientation.Vertical)) {
				// The check item matching the stored position is clicked, so the map moves there.
				if (store.MPPosition == ControlOrientation.Horizontal) {
					this.mpByZones.belowCheckItem.PerformClick();
				} else {
					this.mpByZones.leftCheckItem.PerformClick();
				}
			}
			// Show or hide is chosen from the stored flag, so clicking again after a match cannot
			// flip the panel the wrong way.
			if (store.DPPanelVisible != this.dataItem.IsVisible) {
				(store.DPPanelVisible ? this.showDataButton : this.hideDataButton).PerformClick();
			}
			if (store.ShowIndicators != this.mpByZones.showIndicatorsButton.Checked) {
				this.mpByZones.showIndicatorsButton.PerformClick();
			}
			if (store.ShowCharts != this.mpByZones.showChartsButton.Checked) {
				this.mpByZones.showChartsButton.PerformClick();
			}
			// elVisChanged flips the state, so it is only called when the stored flag differs from
			// the current one.
			if (store.ElVisible != this.eventsItem.IsVisible) {
				this.elVisChanged();
			}
			// Both groups items get the width so either position starts at it after a later move.
			this.groupsItem.Width = store.TSPanelWidth;
			this.leftItem.Width = store.TSPanelWidth;
			this.tripsItem.Width = store.GSelectorWidth;
			this.tripsItem.Height = store.GSelectorHeight;
			// Sizes are written even to hidden items; the remembered fields set at the end make
			// them apply when those items are shown by a toggle.
			this.tcItem.Width = store.MPSplitterW;
			this.mpLayoutItem.Height = store.MPPanelHeight;
			this.mpAboveItem.Height = store.MPSplitterH;
			this.mpByZones.mapControlItem.Height = store.MPControlH;
			this.mpByZones.ivControlItem.Width = store.MPIndicatorsW;
			this.mpByZones.mControlItem.Height = store.MPMapH;
			// Tags are compared without regard to case. Setting Checked on a grouped item runs its
			// CheckedChanged handler, which switches the visible panel. A null or unknown stored
			// tag matches no item, and the current check stays.
			foreach (LinkPersistInfo link in dataBar.LinksPersistInfo) {
				if (link.Item is BarCheckItem i) {
					if (0 == String.Compare(store.MPLeftPanel, (link.Item.Tag) as string, true)) { 
						i.Checked = true;
						break;
					}
				}
			}
			foreach (LinkPersistInfo link in tcBar.LinksPersistInfo) {
				if (link.Item is BarCheckItem i) {
					if (0 == String.Compare(store.MPRightPanel, (link.Item.Tag) as string, true)) { 
						i.Checked = true;
						break;
					}
				}
			}
			// Written last so the next toggle restores the stored sizes rather than those recorded
			// by the PerformClick calls above.
			this.mpRightWidth = store.MPSplitterW;
			this.mpAboveHeight = store.MPSplitterH;
			this.mpByZones.mpHeight = store.MPMapH;
			this.mpByZones.indWidth = store.MPIndicatorsW;
		}
		/// <summary>
		/// Flips the events item and its splitter together: Never becomes Always, and any other
		/// visibility becomes Never.
		/// </summary>
		public void elVisChanged() {
			var visibility = this.eventsItem.Visibility == LayoutVisibility.Never 
				? LayoutVisibility.Always
				: LayoutVisibility.Never;
			this.eventsSplitter.Visibility = visibility;
			this.eventsItem.Visibility = visibility;
		}
		/// <summary>
		/// Passes the map control to VisualFlyerInterface.ApplyFont whenever this control's font
		/// changes.
		/// </summary>
		private void ClassicControl_FontChanged(object sender, EventArgs e) {
			VisualFlyerInterface.ApplyFont(this.mpByZones);
		}

		/// <summary>
		/// Picks the host panel for a module by testing interfaces in a fixed order, so a module
		/// implementing several gets the first matching panel. Viewers are routed by their
		/// attribute string, for example "RPM_Visual" goes to the map control's iPanel. An unknown
		/// attribute, or a module matching none of the tests, falls back to otherTCPanel.
		/// </summary>
		internal Control FindControl(InstalledModule m) {
			if (m.Module is IDeviceSelector) {
				return groupsInfo;
			} else if (m.Module is ITimeSpanSelector) { 
				return dotPlayerPanel;
			} else if (m.Module is ITripsSelector) { 
				return tripsControl;
			} else if (m.Module is IDeviceProvider) { 
				return tcReceivingPanel;
			} else if (m.Module is IViewersPlayer) { 
				return this.mpByZones.playerPanel;
			} else if (m.Module is IViewer) {
				switch ((m.ModuleInfo.Attribute)) {
				case "DataPointsREpoRt":
					return repoterPanel;
				case "DataPoints_Visual": case "DataPointsList_Visual":
					return this.datapointsPanel;
				case "TCStages_Visual":
					return this.tcStagesPanel;
				case "ACCELERATION_Visual": case "RPM_Visual":
					return this.mpByZones.iPanel;
				case "GPS.LAT-LONG.MAP_Visual":
					return this.mpByZones.mPanel;
				case "SPEED_Visual":
					return this.mpByZones.graphPanel;
				case "Events_Visual":
					return this.eventsPanel;
				}
			}
			return this.otherTCPanel;
		}
		/// <summary>
		/// Reverses the panel mapping of FindControl by testing each host panel in turn; a control
		/// that is none of them yields ControlType.None.
		/// </summary>
		internal ControlType GetControlType(ModuleControl c) {
			if (this.groupsInfo.Equals(c)) {
				return ControlType.GroupsList;
			} else if (this.dotPlayerPanel.Equals(c)) { 
				return ControlType.TimeSpanSelector;
			} else if (this.tripsControl.Equals(c)) { 
				return ControlType.TripsList;
			} else if (this.repoterPanel.Equals(c)) { 
				return ControlType.DPRepoter;
			} else if (this.datapointsPanel.Equals(c)) { 
				return ControlType.DPCard;
			} else if (this.tcStagesPanel.Equals(c)) { 
				return ControlType.TCStages;
			} else if (this.tcReceivingPanel.Equals(c)) { 
				return ControlType.TCReceiving;
			} else if (this.otherTCPanel.Equals(c)) { 
				return ControlType.TCOther;
			} else if (this.mpByZones.iPanel.Equals(c)) { 
				return ControlType.MPIndicators;
			} else if (this.mpByZones.mPanel.Equals(c)) { 
				return ControlType.MPMap;
			} else if (this.mpByZones.graphPanel.Equals(c)) { 
				return ControlType.MPGraphs;
			} else if (this.mpByZones.playerPanel.Equals(c)) { 
				return ControlType.MPPlayer;
			} else if (this.eventsPanel.Equals(c)) { 
				return ControlType.EntriesList;
			}
			return ControlType.None;
		}

		/// <summary>
		/// The three check items share one group, and whichever one raised the event becomes the
		/// only visible panel of the three.
		/// </summary>
		private void groupTypeItem_CheckedChanged(object sender, ItemClickEventArgs e) {
			if (e.Item == this.stagesCheckItem) {
				this.tcStagesPanel.Visible = true;
				this.tcReceivingPanel.Visible = false;
				this.otherTCPanel.Visible = false;
			} else if (e.Item == this.receivingCheckItem) {
				this.tcReceivingPanel.Visible = true;
				this.tcStagesPanel.Visible = false;
				this.otherTCPanel.Visible = false;
			} else if (e.Item == this.otherCheckItem) {
				this.otherTCPanel.Visible = true;
				this.tcStagesPanel.Visible = false;
				this.tcReceivingPanel.Visible = false;
			}
		}

		/// <summary>
		/// Uses the sender's Checked value, so checking either item shows its panel and hides the
		/// other one, and unchecking it does the reverse.
		/// </summary>
		private void eventViewTypeItem_CheckedChanged(object sender, ItemClickEventArgs e) {
			if (e.Item == this.repoterItem) {
				this.repoterPanel.Visible = this.repoterItem.Checked;
				this.datapointsPanel.Visible = !this.repoterItem.Checked;
			} else if (e.Item == this.datapntListItem) {
				this.datapointsPanel.Visible = this.datapntListItem.Checked;
				this.repoterPanel.Visible = !this.datapntListItem.Checked;
			}
		}

		/// <summary>
		/// Opens the options dialog on the page named by the clicked button's Tag; all four option
		/// buttons share this handler. Nothing happens if the control is not hosted on a MainForm.
		/// </summary>
		private void basicItem_ItemClick_1(object sender, ItemClickEventArgs e) {
			var mainForm = this.FindForm() as MainForm;
			if (mainForm == null) return;
			mainForm.EditOptions(mainForm, ElementType.CommonPins, Translator.GetString("i_Options"), store => store.SelectedPage = e.Item.Tag as string);
		}

		/// <summary>
		/// Disposes the components container, which owns the image collection and the bar managers
		/// created with it.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (this.components != null) {
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds both layout trees and all toolbars. It starts with the map on the right, the
		/// groups panel on top, the data and events panels hidden, the stages panel showing and the
		/// report panel selected in the data panel. All components are wrapped in BeginInit/EndInit
		/// and SuspendLayout/ResumeLayout, so layout runs only after every property is set.
		/// </summary>
		private void InitializeComponent() {
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ClassicControl));
			this.layoutControl = new LayoutControl();
			this.mpLayoutControl = new LayoutControl();
			this.tcPanel = new PanelControl();
			this.otherTCPanel = new PanelControl();
			this.tcReceivingPanel = new PanelControl();
			this.tcStagesPanel = new PanelControl();
			this.tcDockLeft = new BarDockControl();
			this.tcDockRight = new BarDockControl();
			this.tcDockBottom = new BarDockControl();
			this.tcDockTop = new BarDockControl();
			this.mpRightPanel = new PanelControl();
			this.mpByZones = new ClassicMapControl();
			this.mpAbovePanel = new PanelControl();
			this.mpRootGroup = new LayoutControlGroup();
			this.tcItem = new LayoutControlItem();
			this.mpAboveItem = new LayoutControlItem();
			this.mpRightItem = new LayoutControlItem();
			this.mpAboveSplitter = new SplitterItem();
			this.mpRightSplitter = new SplitterItem();
			this.eventsPanel = new PanelControl();
			this.eventsDockLeft = new BarDockControl();
			this.eventsDockRight = new BarDockControl();
			this.eventsDockBottom = new BarDockControl();
			this.eventsDockTop = new BarDockControl();
			this.dataPanel = new PanelControl();
			this.datapointsPanel = new PanelControl();
			this.repoterPanel = new PanelControl();
			this.dataDockLeft = new BarDockControl();
			this.dataDockRight = new BarDockControl();
			this.dataDockBottom = new BarDockControl();
			this.dataDockTop = new BarDockControl();
			this.tripsControl = new PanelControl();
			this.tripsDockLeft = new BarDockControl();
			this.tripsDockRight = new BarDockControl();
			this.tripsDockBottom = new BarDockControl();
			this.tripsDockTop = new BarDockControl();
			this.leftPanel = new PanelControl();
			this.leftDockLeft = new BarDockControl();
			this.leftDockRight = new BarDockControl();
			this.leftDockBottom = new BarDockControl();
			this.leftDockTop = new BarDockControl();
			this.groupsPanel = new PanelControl();
			this.groupsInfo = new PanelControl();
			this.groupsDockLeft = new BarDockControl();
			this.groupsDockRight = new BarDockControl();
			this.groupsDockBottom = new BarDockControl();
			this.groupsDockTop = new BarDockControl();
			this.dotPlayerPanel = new PanelControl();
			this.rootGroup = new LayoutControlGroup();
			this.groupsSplitter = new SplitterItem();
			this.dotPlayerItem = new LayoutControlItem();
			this.groupsItem = new LayoutControlItem();
			this.topSplitter = new SplitterItem();
			this.leftSplitter = new SplitterItem();
			this.leftItem = new LayoutControlItem();
			this.tripsItem = new LayoutControlItem();
			this.dataSplitter = new SplitterItem();
			this.dataItem = new LayoutControlItem();
			this.eventsSplitter = new SplitterItem();
			this.eventsItem = new LayoutControlItem();
			this.mpLayoutItem = new LayoutControlItem();
			this.imageCollection = new ImageCollection(this.components);
			this.repositoryItemProgressBar1 = new RepositoryItemProgressBar();
			this.repositoryItemLookUpEdit1 = new RepositoryItemLookUpEdit();
			this.repositoryItemProgressBar2 = new RepositoryItemProgressBar();
			this.repositoryItemLookUpEdit2 = new RepositoryItemLookUpEdit();
			this.groupsBarManager = new BarManager(this.components);
			this.groupsBar = new Bar();
			this.groupsCaptionItem = new BarStaticItem();
			this.groupsLeftButton = new BarButtonItem();
			this.tcBarManager = new BarManager(this.components);
			this.tcBar = new Bar();
			this.stagesCheckItem = new BarCheckItem();
			this.receivingCheckItem = new BarCheckItem();
			this.otherCheckItem = new BarCheckItem();
			this.leftBarManager = new BarManager(this.components);
			this.leftBar = new Bar();
			this.leftCaptionItem = new BarStaticItem();
			this.groupsTopButton = new BarButtonItem();
			this.groupControl = new GroupControl();
			this.tripsBarManager = new BarManager(this.components);
			this.tripsBar = new Bar();
			this.tripsCaptionItem = new BarStaticItem();
			this.optionsButton1 = new BarButtonItem();
			this.optionsButton2 = new BarButtonItem();
			this.optionsButton3 = new BarButtonItem();
			this.optionsButton4 = new BarButtonItem();
			this.showDataButton = new BarButtonItem();
			this.dataBarManager = new BarManager(this.components);
			this.dataBar = new Bar();
			this.repoterItem = new BarCheckItem();
			this.datapntListItem = new BarCheckItem();
			this.hideDataButton = new BarButtonItem();
			this.eventsBarManager = new BarManager(this.components);
			this.eventsBar = new Bar();
			this.eventsCaptionItem = new BarStaticItem();
			((ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((ISupportInitialize)(this.mpLayoutControl)).BeginInit();
			this.mpLayoutControl.SuspendLayout();
			((ISupportInitialize)(this.tcPanel)).BeginInit();
			this.tcPanel.SuspendLayout();
			((ISupportInitialize)(this.otherTCPanel)).BeginInit();
			((ISupportInitialize)(this.tcReceivingPanel)).BeginInit();
			((ISupportInitialize)(this.tcStagesPanel)).BeginInit();
			((ISupportInitialize)(this.mpRightPanel)).BeginInit();
			this.mpRightPanel.SuspendLayout();
			((ISupportInitialize)(this.mpAbovePanel)).BeginInit();
			((ISupportInitialize)(this.mpRootGroup)).BeginInit();
			((ISupportInitialize)(this.tcItem)).BeginInit();
			((ISupportInitialize)(this.mpAboveItem)).BeginInit();
			((ISupportInitialize)(this.mpRightItem)).BeginInit();
			((ISupportInitialize)(this.mpAboveSplitter)).BeginInit();
			((ISupportInitialize)(this.mpRightSplitter)).BeginInit();
			((ISupportInitialize)(this.eventsPanel)).BeginInit();
			this.eventsPanel.SuspendLayout();
			((ISupportInitialize)(this.dataPanel)).BeginInit();
			this.dataPanel.SuspendLayout();
			((ISupportInitialize)(this.datapointsPanel)).BeginInit();
			((ISupportInitialize)(this.repoterPanel)).BeginInit();
			((ISupportInitialize)(this.tripsControl)).BeginInit();
			this.tripsControl.SuspendLayout();
			((ISupportInitialize)(this.leftPanel)).BeginInit();
			this.leftPanel.SuspendLayout();
			((ISupportInitialize)(this.groupsPanel)).BeginInit();
			this.groupsPanel.SuspendLayout();
			((ISupportInitialize)(this.groupsInfo)).BeginInit();
			((ISupportInitialize)(this.dotPlayerPanel)).BeginInit();
			((ISupportInitialize)(this.rootGroup)).BeginInit();
			((ISupportInitialize)(this.groupsSplitter)).BeginInit();
			((ISupportInitialize)(this.dotPlayerItem)).BeginInit();
			((ISupportInitialize)(this.groupsItem)).BeginInit();
			((ISupportInitialize)(this.topSplitter)).BeginInit();
			((ISupportInitialize)(this.leftSplitter)).BeginInit();
			((ISupportInitialize)(this.leftItem)).BeginInit();
			((ISupportInitialize)(this.tripsItem)).BeginInit();
			((ISupportInitialize)(this.dataSplitter)).BeginInit();
			((ISupportInitialize)(this.dataItem)).BeginInit();
			((ISupportInitialize)(this.eventsSplitter)).BeginInit();
			((ISupportInitialize)(this.eventsItem)).BeginInit();
			((ISupportInitialize)(this.mpLayoutItem)).BeginInit();
			((ISupportInitialize)(this.imageCollection)).BeginInit();
			((ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
			((ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
			((ISupportInitialize)(this.repositoryItemProgressBar2)).BeginInit();
			((ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
			((ISupportInitialize)(this.groupsBarManager)).BeginInit();
			((ISupportInitialize)(this.tcBarManager)).BeginInit();
			((ISupportInitialize)(this.leftBarManager)).BeginInit();
			((ISupportInitialize)(this.groupControl)).BeginInit();
			((ISupportInitialize)(this.tripsBarManager)).BeginInit();
			((ISupportInitialize)(this.dataBarManager)).BeginInit();
			((ISupportInitialize)(this.eventsBarManager)).BeginInit();
			this.SuspendLayout();
			// layoutControl
			this.layoutControl.Controls.Add(this.mpLayoutControl);
			this.layoutControl.Controls.Add(this.eventsPanel);
			this.layoutControl.Controls.Add(this.dataPanel);
			this.layoutControl.Controls.Add(this.tripsControl);
			this.layoutControl.Controls.Add(this.leftPanel);
			this.layoutControl.Controls.Add(this.groupsPanel);
			this.layoutControl.Controls.Add(this.dotPlayerPanel);
			this.layoutControl.Dock = DockStyle.Fill;
			this.layoutControl.Location = new Point(0, 0);
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1571, 544, 250, 350);
			this.layoutControl.Root = this.rootGroup;
			this.layoutControl.Size = new Size(1116, 622);
			this.layoutControl.TabIndex = 0;
			// mpLayoutControl
			this.mpLayoutControl.Controls.Add(this.tcPanel);
			this.mpLayoutControl.Controls.Add(this.mpRightPanel);
			this.mpLayoutControl.Controls.Add(this.mpAbovePanel);
			this.mpLayoutControl.Location = new Point(205, 128);
			this.mpLayoutControl.Margin = new System.Windows.Forms.Padding(0);
			this.mpLayoutControl.Name = "mpLayoutControl";
			this.mpLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(962, 610, 250, 350);
			this.mpLayoutControl.Root = this.mpRootGroup;
			this.mpLayoutControl.Size = new Size(911, 409);
			this.mpLayoutControl.TabIndex = 0;
			// tcPanel
			this.tcPanel.Controls.Add(this.otherTCPanel);
			this.tcPanel.Controls.Add(this.tcReceivingPanel);
			this.tcPanel.Controls.Add(this.tcStagesPanel);
			this.tcPanel.Controls.Add(this.tcDockLeft);
			this.tcPanel.Controls.Add(this.tcDockRight);
			this.tcPanel.Controls.Add(this.tcDockBottom);
			this.tcPanel.Controls.Add(this.tcDockTop);
			this.tcPanel.Location = new Point(0, 198);
			this.tcPanel.MinimumSize = new Size(200, 80);
			this.tcPanel.Name = "tcPanel";
			this.tcPanel.Size = new Size(594, 211);
			this.tcPanel.TabIndex = 1;
			// otherTCPanel
			this.otherTCPanel.BorderStyle = BorderStyles.NoBorder;
			this.otherTCPanel.Dock = DockStyle.Fill;
			this.otherTCPanel.Location = new Point(2, 31);
			this.otherTCPanel.Name = "otherTCPanel";
			this.otherTCPanel.Size = new Size(590, 178);
			this.otherTCPanel.TabIndex = 2;
			this.otherTCPanel.Visible = false;
			// tcReceivingPanel
			this.tcReceivingPanel.BorderStyle = BorderStyles.NoBorder;
			this.tcReceivingPanel.Dock = DockStyle.Fill;
			this.tcReceivingPanel.Location = new Point(2, 31);
			this.tcReceivingPanel.Name = "tcReceivingPanel";
			this.tcReceivingPanel.Size = new Size(590, 178);
			this.tcReceivingPanel.TabIndex = 1;
			this.tcReceivingPanel.Visible = false;
			// tcStagesPanel
			this.tcStagesPanel.BorderStyle = BorderStyles.NoBorder;
			this.tcStagesPanel.Dock = DockStyle.Fill;
			this.tcStagesPanel.Location = new Point(2, 31);
			this.tcStagesPanel.Name = "tcStagesPanel";
			this.tcStagesPanel.Size = new Size(590, 178);
			this.tcStagesPanel.TabIndex = 0;
			// tcDockLeft
			this.tcDockLeft.CausesValidation = false;
			this.tcDockLeft.Dock = DockStyle.Left;
			this.tcDockLeft.Location = new Point(2, 31);
			this.tcDockLeft.Size = new Size(0, 178);
			// tcDockRight
			this.tcDockRight.CausesValidation = false;
			this.tcDockRight.Dock = DockStyle.Right;
			this.tcDockRight.Location = new Point(592, 31);
			this.tcDockRight.Size = new Size(0, 178);
			// tcDockBottom
			this.tcDockBottom.CausesValidation = false;
			this.tcDockBottom.Dock = DockStyle.Bottom;
			this.tcDockBottom.Location = new Point(2, 209);
			this.tcDockBottom.Size = new Size(590, 0);
			// tcDockTop
			this.tcDockTop.CausesValidation = false;
			this.tcDockTop.Dock = DockStyle.Top;
			this.tcDockTop.Location = new Point(2, 2);
			this.tcDockTop.Size = new Size(590, 29);
			// mpRightPanel
			this.mpRightPanel.Controls.Add(this.mpByZones);
			this.mpRightPanel.Location = new Point(599, 198);
			this.mpRightPanel.MinimumSize = new Size(200, 193);
			this.mpRightPanel.Name = "mpRightPanel";
			this.mpRightPanel.Size = new Size(312, 211);
			this.mpRightPanel.TabIndex = 2;
			// mpByZones
			this.mpByZones.Dock = DockStyle.Fill;
			this.mpByZones.Location = new Point(2, 2);
			this.mpByZones.Name = "mpByZones";
			this.mpByZones.Size = new Size(308, 207);
			this.mpByZones.TabIndex = 0;
			// mpAbovePanel
			this.mpAbovePanel.BorderStyle = BorderStyles.NoBorder;
			this.mpAbovePanel.Location = new Point(0, 0);
			this.mpAbovePanel.MinimumSize = new Size(200, 193);
			this.mpAbovePanel.Name = "mpAbovePanel";
			this.mpAbovePanel.Size = new Size(911, 193);
			this.mpAbovePanel.TabIndex = 0;
			// mpRootGroup
			this.mpRootGroup.CustomizationFormText = "Root";
			this.mpRootGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.mpRootGroup.GroupBordersVisible = false;
			this.mpRootGroup.Items.AddRange(new BaseLayoutItem[] {
				this.tcItem,
				this.mpAboveItem,
				this.mpRightItem,
				this.mpAboveSplitter,
				this.mpRightSplitter});
			this.mpRootGroup.Location = new Point(0, 0);
			this.mpRootGroup.Name = "Root";
			this.mpRootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.mpRootGroup.Size = new Size(911, 409);
			this.mpRootGroup.TextVisible = false;
			// tcItem
			this.tcItem.Control = this.tcPanel;
			this.tcItem.CustomizationFormText = "tcItem";
			this.tcItem.Location = new Point(0, 198);
			this.tcItem.Name = "tcItem";
			this.tcItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.tcItem.Size = new Size(594, 211);
			this.tcItem.TextSize = new Size(0, 0);
			this.tcItem.TextVisible = false;
			// mpAboveItem
			this.mpAboveItem.Control = this.mpAbovePanel;
			this.mpAboveItem.CustomizationFormText = "mpAboveItem";
			this.mpAboveItem.Location = new Point(0, 0);
			this.mpAboveItem.Name = "mpAboveItem";
			this.mpAboveItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.mpAboveItem.Size = new Size(911, 193);
			this.mpAboveItem.TextSize = new Size(0, 0);
			this.mpAboveItem.TextVisible = false;
			this.mpAboveItem.Visibility = LayoutVisibility.Never;
			// mpRightItem
			this.mpRightItem.Control = this.mpRightPanel;
			this.mpRightItem.CustomizationFormText = "mpRightItem";
			this.mpRightItem.Location = new Point(599, 198);
			this.mpRightItem.Name = "mpRightItem";
			this.mpRightItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.mpRightItem.Size = new Size(312, 211);
			this.mpRightItem.TextSize = new Size(0, 0);
			this.mpRightItem.TextVisible = false;
			// mpAboveSplitter
			this.mpAboveSplitter.AllowHotTrack = true;
			this.mpAboveSplitter.CustomizationFormText = "mpAboveSplitter";
			this.mpAboveSplitter.Location = new Point(0, 193);
			this.mpAboveSplitter.Name = "mpAboveSplitter";
			this.mpAboveSplitter.ResizeMode = SplitterItemResizeMode.AllItems;
			this.mpAboveSplitter.Size = new Size(911, 5);
			this.mpAboveSplitter.Visibility = LayoutVisibility.Never;
			// mpRightSplitter
			this.mpRightSplitter.AllowHotTrack = true;
			this.mpRightSplitter.CustomizationFormText = "mpRightSplitter";
			this.mpRightSplitter.Location = new Point(594, 198);
			this.mpRightSplitter.Name = "mpRightSplitter";
			this.mpRightSplitter.ResizeMode = SplitterItemResizeMode.AllItems;
			this.mpRightSplitter.Size = new Size(5, 211);
			// eventsPanel
			this.eventsPanel.Controls.Add(this.eventsDockLeft);
			this.eventsPanel.Controls.Add(this.eventsDockRight);
			this.eventsPanel.Controls.Add(this.eventsDockBottom);
			this.eventsPanel.Controls.Add(this.eventsDockTop);
			this.eventsPanel.Location = new Point(205, 542);
			this.eventsPanel.MinimumSize = new Size(200, 80);
			this.eventsPanel.Name = "eventsPanel";
			this.eventsPanel.Size = new Size(911, 80);
			this.eventsPanel.TabIndex = 5;
			// eventsDockLeft
			this.eventsDockLeft.CausesValidation = false;
			this.eventsDockLeft.Dock = DockStyle.Left;
			this.eventsDockLeft.Location = new Point(2, 31);
			this.eventsDockLeft.Size = new Size(0, 47);
			// eventsDockRight
			this.eventsDockRight.CausesValidation = false;
			this.eventsDockRight.Dock = DockStyle.Right;
			this.eventsDockRight.Location = new Point(909, 31);
			this.eventsDockRight.Size = new Size(0, 47);
			// eventsDockBottom
			this.eventsDockBottom.CausesValidation = false;
			this.eventsDockBottom.Dock = DockStyle.Bottom;
			this.eventsDockBottom.Location = new Point(2, 78);
			this.eventsDockBottom.Size = new Size(907, 0);
			// eventsDockTop
			this.eventsDockTop.CausesValidation = false;
			this.eventsDockTop.Dock = DockStyle.Top;
			this.eventsDockTop.Location = new Point(2, 2);
			this.eventsDockTop.Size = new Size(907, 29);
			// dataPanel
			this.dataPanel.Controls.Add(this.datapointsPanel);
			this.dataPanel.Controls.Add(this.repoterPanel);
			this.dataPanel.Controls.Add(this.dataDockLeft);
			this.dataPanel.Controls.Add(this.dataDockRight);
			this.dataPanel.Controls.Add(this.dataDockBottom);
			this.dataPanel.Controls.Add(this.dataDockTop);
			this.dataPanel.Location = new Point(914, 38);
			this.dataPanel.MaximumSize = new Size(1200, 0);
			this.dataPanel.MinimumSize = new Size(200, 80);
			this.dataPanel.Name = "dataPanel";
			this.dataPanel.Size = new Size(202, 85);
			this.dataPanel.TabIndex = 4;
			// datapointsPanel
			this.datapointsPanel.BorderStyle = BorderStyles.NoBorder;
			this.datapointsPanel.Dock = DockStyle.Fill;
			this.datapointsPanel.Location = new Point(2, 33);
			this.datapointsPanel.Name = "datapointsPanel";
			this.datapointsPanel.Size = new Size(198, 50);
			this.datapointsPanel.TabIndex = 1;
			this.datapointsPanel.Visible = false;
			// repoterPanel
			this.repoterPanel.BorderStyle = BorderStyles.NoBorder;
			this.repoterPanel.Dock = DockStyle.Fill;
			this.repoterPanel.Location = new Point(2, 33);
			this.repoterPanel.Name = "repoterPanel";
			this.repoterPanel.Size = new Size(198, 50);
			this.repoterPanel.TabIndex = 0;
			// dataDockLeft
			this.dataDockLeft.CausesValidation = false;
			this.dataDockLeft.Dock = DockStyle.Left;
			this.dataDockLeft.Location = new Point(2, 33);
			this.dataDockLeft.Size = new Size(0, 50);
			// dataDockRight
			this.dataDockRight.CausesValidation = false;
			this.dataDockRight.Dock = DockStyle.Right;
			this.dataDockRight.Location = new Point(200, 33);
			this.dataDockRight.Size = new Size(0, 50);
			// dataDockBottom
			this.dataDockBottom.CausesValidation = false;
			this.dataDockBottom.Dock = DockStyle.Bottom;
			this.dataDockBottom.Location = new Point(2, 83);
			this.dataDockBottom.Size = new Size(198, 0);
			// dataDockTop
			this.dataDockTop.CausesValidation = false;
			this.dataDockTop.Dock = DockStyle.Top;
			this.dataDockTop.Location = new Point(2, 2);
			this.dataDockTop.Size = new Size(198, 31);
			// tripsControl
			this.tripsControl.Controls.Add(this.tripsDockLeft);
			this.tripsControl.Controls.Add(this.tripsDockRight);
			this.tripsControl.Controls.Add(this.tripsDockBottom);
			this.tripsControl.Controls.Add(this.tripsDockTop);
			this.tripsControl.Location = new Point(410, 38);
			this.tripsControl.MinimumSize = new Size(200, 80);
			this.tripsControl.Name = "tripsControl";
			this.tripsControl.Size = new Size(499, 85);
			this.tripsControl.TabIndex = 3;
			// tripsDockLeft
			this.tripsDockLeft.CausesValidation = false;
			this.tripsDockLeft.Dock = DockStyle.Left;
			this.tripsDockLeft.Location = new Point(2, 33);
			this.tripsDockLeft.Size = new Size(0, 50);
			// tripsDockRight
			this.tripsDockRight.CausesValidation = false;
			this.tripsDockRight.Dock = DockStyle.Right;
			this.tripsDockRight.Location = new Point(497, 33);
			this.tripsDockRight.Size = new Size(0, 50);
			// tripsDockBottom
			this.tripsDockBottom.CausesValidation = false;
			this.tripsDockBottom.Dock = DockStyle.Bottom;
			this.tripsDockBottom.Location = new Point(2, 83);
			this.tripsDockBottom.Size = new Size(495, 0);
			// tripsDockTop
			this.tripsDockTop.CausesValidation = false;
			this.tripsDockTop.Dock = DockStyle.Top;
			this.tripsDockTop.Location = new Point(2, 2);
			this.tripsDockTop.Size = new Size(495, 31);
			// leftPanel
			this.leftPanel.Controls.Add(this.leftDockLeft);
			this.leftPanel.Controls.Add(this.leftDockRight);
			this.leftPanel.Controls.Add(this.leftDockBottom);
			this.leftPanel.Controls.Add(this.leftDockTop);
			this.leftPanel.Location = new Point(0, 0);
			this.leftPanel.MaximumSize = new Size(1200, 0);
			this.leftPanel.MinimumSize = new Size(200, 80);
			this.leftPanel.Name = "leftPanel";
			this.leftPanel.Size = new Size(200, 622);
			this.leftPanel.TabIndex = 0;
			// leftDockLeft
			this.leftDockLeft.CausesValidation = false;
			this.leftDockLeft.Dock = DockStyle.Left;
			this.leftDockLeft.Location = new Point(2, 33);
			this.leftDockLeft.Size = new Size(0, 587);
			// leftDockRight
			this.leftDockRight.CausesValidation = false;
			this.leftDockRight.Dock = DockStyle.Right;
			this.leftDockRight.Location = new Point(198, 33);
			this.leftDockRight.Size = new Size(0, 587);
			// leftDockBottom
			this.leftDockBottom.CausesValidation = false;
			this.leftDockBottom.Dock = DockStyle.Bottom;
			this.leftDockBottom.Location = new Point(2, 620);
			this.leftDockBottom.Size = new Size(196, 0);
			// leftDockTop
			this.leftDockTop.CausesValidation = false;
			this.leftDockTop.Dock = DockStyle.Top;
			this.leftDockTop.Location = new Point(2, 2);
			this.leftDockTop.Size = new Size(196, 31);
			// groupsPanel
			this.groupsPanel.Controls.Add(this.groupsInfo);
			this.groupsPanel.Controls.Add(this.groupsDockLeft);
			this.groupsPanel.Controls.Add(this.groupsDockRight);
			this.groupsPanel.Controls.Add(this.groupsDockBottom);
			this.groupsPanel.Controls.Add(this.groupsDockTop);
			this.groupsPanel.Location = new Point(205, 0);
			this.groupsPanel.MaximumSize = new Size(1200, 0);
			this.groupsPanel.MinimumSize = new Size(200, 80);
			this.groupsPanel.Name = "groupsPanel";
			this.groupsPanel.Size = new Size(200, 123);
			this.groupsPanel.TabIndex = 1;
			// groupsInfo
			this.groupsInfo.BorderStyle = BorderStyles.NoBorder;
			this.groupsInfo.Dock = DockStyle.Fill;
			this.groupsInfo.Location = new Point(2, 33);
			this.groupsInfo.Name = "groupsInfo";
			this.groupsInfo.Size = new Size(196, 88);
			this.groupsInfo.TabIndex = 4;
			// groupsDockLeft
			this.groupsDockLeft.CausesValidation = false;
			this.groupsDockLeft.Dock = DockStyle.Left;
			this.groupsDockLeft.Location = new Point(2, 33);
			this.groupsDockLeft.Size = new Size(0, 88);
			// groupsDockRight
			this.groupsDockRight.CausesValidation = false;
			this.groupsDockRight.Dock = DockStyle.Right;
			this.groupsDockRight.Location = new Point(198, 33);
			this.groupsDockRight.Size = new Size(0, 88);
			// groupsDockBottom
			this.groupsDockBottom.CausesValidation = false;
			this.groupsDockBottom.Dock = DockStyle.Bottom;
			this.groupsDockBottom.Location = new Point(2, 121);
			this.groupsDockBottom.Size = new Size(196, 0);
			// groupsDockTop
			this.groupsDockTop.CausesValidation = false;
			this.groupsDockTop.Dock = DockStyle.Top;
			this.groupsDockTop.Location = new Point(2, 2);
			this.groupsDockTop.Size = new Size(196, 31);
			// dotPlayerPanel
			this.dotPlayerPanel.Location = new Point(410, 0);
			this.dotPlayerPanel.MaximumSize = new Size(0, 36);
			this.dotPlayerPanel.MinimumSize = new Size(0, 36);
			this.dotPlayerPanel.Name = "dotPlayerPanel";
			this.dotPlayerPanel.Size = new Size(706, 36);
			this.dotPlayerPanel.TabIndex = 2;
			// rootGroup
			this.rootGroup.CustomizationFormText = "Root";
			this.rootGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.rootGroup.GroupBordersVisible = false;
			this.rootGroup.Items.AddRange(new BaseLayoutItem[] {
				this.groupsSplitter,
				this.dotPlayerItem,
				this.groupsItem,
				this.topSplitter,
				this.leftSplitter,
				this.leftItem,
				this.tripsItem,
				this.dataSplitter,
				this.dataItem,
				this.eventsSplitter,
				this.eventsItem,
				this.mpLayoutItem});
			this.rootGroup.Location = new Point(0, 0);
			this.rootGroup.Name = "rootGroup";
			this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.rootGroup.Size = new Size(1116, 622);
			this.rootGroup.TextVisible = false;
			// groupsSplitter
			this.groupsSplitter.AllowHotTrack = true;
			this.groupsSplitter.CustomizationFormText = "groupsSplitter";
			this.groupsSplitter.Location = new Point(405, 0);
			this.groupsSplitter.Name = "groupsSplitter";
			this.groupsSplitter.ResizeMode = SplitterItemResizeMode.AllItems;
			this.groupsSplitter.Size = new Size(5, 123);
			// dotPlayerItem
			this.dotPlayerItem.Control = this.dotPlayerPanel;
			this.dotPlayerItem.CustomizationFormText = "dotPlayerItem";
			this.dotPlayerItem.Location = new Point(410, 0);
			this.dotPlayerItem.Name = "dotPlayerItem";
			this.dotPlayerItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 2);
			this.dotPlayerItem.Size = new Size(706, 38);
			this.dotPlayerItem.TextSize = new Size(0, 0);
			this.dotPlayerItem.TextVisible = false;
			// groupsItem
			this.groupsItem.Control = this.groupsPanel;
			this.groupsItem.CustomizationFormText = "groupsItem";
			this.groupsItem.Location = new Point(205, 0);
			this.groupsItem.Name = "groupsItem";
			this.groupsItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.groupsItem.Size = new Size(200, 123);
			this.groupsItem.TextSize = new Size(0, 0);
			this.groupsItem.TextVisible = false;
			// topSplitter
			this.topSplitter.AllowHotTrack = true;
			this.topSplitter.CustomizationFormText = "topSplitter";
			this.topSplitter.Location = new Point(205, 123);
			this.topSplitter.Name = "topSplitter";
			this.topSplitter.ResizeMode = SplitterItemResizeMode.AllItems;
			this.topSplitter.Size = new Size(911, 5);
			// leftSplitter
			this.leftSplitter.AllowHotTrack = true;
			this.leftSplitter.CustomizationFormText = "leftSplitter";
			this.leftSplitter.Location = new Point(200, 0);
			this.leftSplitter.Name = "leftSplitter";
			this.leftSplitter.Size = new Size(5, 622);
			this.leftSplitter.Visibility = LayoutVisibility.Never;
			// leftItem
			this.leftItem.Control = this.leftPanel;
			this.leftItem.CustomizationFormText = "leftItem";
			this.leftItem.Location = new Point(0, 0);
			this.leftItem.Name = "leftItem";
			this.leftItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.leftItem.Size = new Size(200, 622);
			this.leftItem.TextSize = new Size(0, 0);
			this.leftItem.TextVisible = false;
			this.leftItem.Visibility = LayoutVisibility.Never;
			// tripsItem
			this.tripsItem.Control = this.tripsControl;
			this.tripsItem.CustomizationFormText = "tripsItem";
			this.tripsItem.Location = new Point(410, 38);
			this.tripsItem.Name = "tripsItem";
			this.tripsItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.tripsItem.Size = new Size(499, 85);
			this.tripsItem.TextSize = new Size(0, 0);
			this.tripsItem.TextVisible = false;
			// dataSplitter
			this.dataSplitter.AllowHotTrack = true;
			this.dataSplitter.CustomizationFormText = "dataSplitter";
			this.dataSplitter.Location = new Point(909, 38);
			this.dataSplitter.Name = "dataSplitter";
			this.dataSplitter.ResizeMode = SplitterItemResizeMode.AllItems;
			this.dataSplitter.Size = new Size(5, 85);
			this.dataSplitter.Visibility = LayoutVisibility.Never;
			// dataItem
			this.dataItem.Control = this.dataPanel;
			this.dataItem.CustomizationFormText = "dataItem";
			this.dataItem.Location = new Point(914, 38);
			this.dataItem.Name = "dataItem";
			this.dataItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.dataItem.Size = new Size(202, 85);
			this.dataItem.TextSize = new Size(0, 0);
			this.dataItem.TextVisible = false;
			this.dataItem.Visibility = LayoutVisibility.Never;
			// eventsSplitter
			this.eventsSplitter.AllowHotTrack = true;
			this.eventsSplitter.CustomizationFormText = "eventsSplitter";
			this.eventsSplitter.Location = new Point(205, 537);
			this.eventsSplitter.Name = "eventsSplitter";
			this.eventsSplitter.ResizeMode = SplitterItemResizeMode.AllItems;
			this.eventsSplitter.Size = new Size(911, 5);
			this.eventsSplitter.Visibility = LayoutVisibility.Never;
			// eventsItem
			this.eventsItem.Control = this.eventsPanel;
			this.eventsItem.CustomizationFormText = "eventsItem";
			this.eventsItem.Location = new Point(205, 542);
			this.eventsItem.Name = "eventsItem";
			this.eventsItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.eventsItem.Size = new Size(911, 80);
			this.eventsItem.TextSize = new Size(0, 0);
			this.eventsItem.TextVisible = false;
			this.eventsItem.Visibility = LayoutVisibility.Never;
			// mpLayoutItem
			this.mpLayoutItem.Control = this.mpLayoutControl;
			this.mpLayoutItem.CustomizationFormText = "mpLayoutItem";
			this.mpLayoutItem.Location = new Point(205, 128);
			this.mpLayoutItem.Name = "mpLayoutItem";
			this.mpLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.mpLayoutItem.Size = new Size(911, 409);
			this.mpLayoutItem.TextSize = new Size(0, 0);
			this.mpLayoutItem.TextVisible = false;
			// imageCollection
			this.imageCollection.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
			this.imageCollection.TransparentColor = Color.Transparent;
			// repositoryItemProgressBar1
			this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
			// repositoryItemLookUpEdit1
			this.repositoryItemLookUpEdit1.AutoHeight = false;
			this.repositoryItemLookUpEdit1.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit1.Columns.AddRange(new LookUpColumnInfo[] {
				new LookUpColumnInfo("Name", "Name")});
			this.repositoryItemLookUpEdit1.DisplayMember = "Name";
			this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
			this.repositoryItemLookUpEdit1.NullText = "";
			this.repositoryItemLookUpEdit1.ValueMember = "ID";
			// repositoryItemProgressBar2
			this.repositoryItemProgressBar2.Name = "repositoryItemProgressBar2";
			// repositoryItemLookUpEdit2
			this.repositoryItemLookUpEdit2.AutoHeight = false;
			this.repositoryItemLookUpEdit2.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit2.Columns.AddRange(new LookUpColumnInfo[] {
				new LookUpColumnInfo("Name", "Name")});
			this.repositoryItemLookUpEdit2.DisplayMember = "Name";
			this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
			this.repositoryItemLookUpEdit2.NullText = "";
			this.repositoryItemLookUpEdit2.ValueMember = "ID";
			// groupsBarManager
			this.groupsBarManager.Bars.AddRange(new Bar[] {
				this.groupsBar});
			this.groupsBarManager.DockControls.Add(this.groupsDockTop);
			this.groupsBarManager.DockControls.Add(this.groupsDockBottom);
			this.groupsBarManager.DockControls.Add(this.groupsDockLeft);
			this.groupsBarManager.DockControls.Add(this.groupsDockRight);
			this.groupsBarManager.Form = this.groupsPanel;
			this.groupsBarManager.Images = this.imageCollection;
			this.groupsBarManager.Items.AddRange(new BarItem[] {
				this.groupsCaptionItem,
				this.groupsLeftButton});
			this.groupsBarManager.LargeImages = this.imageCollection;
			this.groupsBarManager.MaxItemId = 3;
			// groupsBar
			this.groupsBar.BarName = "Tools";
			this.groupsBar.DockCol = 0;
			this.groupsBar.DockRow = 0;
			this.groupsBar.DockStyle = BarDockStyle.Top;
			this.groupsBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.groupsCaptionItem),
				new LinkPersistInfo(this.groupsLeftButton)});
			this.groupsBar.OptionsBar.AllowQuickCustomization = false;
			this.groupsBar.OptionsBar.DisableCustomization = true;
			this.groupsBar.OptionsBar.DrawDragBorder = false;
			this.groupsBar.OptionsBar.UseWholeRow = true;
			this.groupsBar.Text = "Tools";
			// groupsCaptionItem
			this.groupsCaptionItem.Border = BorderStyles.NoBorder;
			this.groupsCaptionItem.Caption = "Groups";
			this.groupsCaptionItem.Id = 1;
			this.groupsCaptionItem.Name = "groupsCaptionItem";
			this.groupsCaptionItem.TextAlignment = StringAlignment.Near;
			// groupsLeftButton
			this.groupsLeftButton.Alignment = BarItemLinkAlignment.Right;
			this.groupsLeftButton.Hint = "Move the groups panel to the left";
			this.groupsLeftButton.Id = 2;
			this.groupsLeftButton.ImageIndex = 20;
			this.groupsLeftButton.Name = "groupsLeftButton";
			this.groupsLeftButton.ItemClick += new ItemClickEventHandler(this.groupsLeftButton_ItemClick);
			// tcBarManager
			this.tcBarManager.Bars.AddRange(new Bar[] {
				this.tcBar});
			this.tcBarManager.DockControls.Add(this.tcDockTop);
			this.tcBarManager.DockControls.Add(this.tcDockBottom);
			this.tcBarManager.DockControls.Add(this.tcDockLeft);
			this.tcBarManager.DockControls.Add(this.tcDockRight);
			this.tcBarManager.Form = this.tcPanel;
			this.tcBarManager.Images = this.imageCollection;
			this.tcBarManager.Items.AddRange(new BarItem[] {
				this.stagesCheckItem,
				this.receivingCheckItem,
				this.otherCheckItem});
			this.tcBarManager.LargeImages = this.imageCollection;
			this.tcBarManager.MaxItemId = 3;
			// tcBar
			this.tcBar.BarName = "Tools";
			this.tcBar.DockCol = 0;
			this.tcBar.DockRow = 0;
			this.tcBar.DockStyle = BarDockStyle.Top;
			this.tcBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.stagesCheckItem),
				new LinkPersistInfo(this.receivingCheckItem),
				new LinkPersistInfo(this.otherCheckItem)});
			this.tcBar.OptionsBar.AllowQuickCustomization = false;
			this.tcBar.OptionsBar.DisableCustomization = true;
			this.tcBar.OptionsBar.DrawDragBorder = false;
			this.tcBar.OptionsBar.UseWholeRow = true;
			this.tcBar.Text = "Tools";
			// stagesCheckItem
			this.stagesCheckItem.BindableChecked = true;
			this.stagesCheckItem.Caption = "Stages";
			this.stagesCheckItem.Checked = true;
			this.stagesCheckItem.GroupIndex = 1;
			this.stagesCheckItem.Id = 1;
			this.stagesCheckItem.Name = "stagesCheckItem";
			this.stagesCheckItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			this.stagesCheckItem.Tag = "Stages";
			this.stagesCheckItem.CheckedChanged += new ItemClickEventHandler(this.groupTypeItem_CheckedChanged);
			// receivingCheckItem
			this.receivingCheckItem.Caption = "Receiving";
			this.receivingCheckItem.GroupIndex = 1;
			this.receivingCheckItem.Id = 0;
			this.receivingCheckItem.Name = "receivingCheckItem";
			this.receivingCheckItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			this.receivingCheckItem.Tag = "Receiving";
			this.receivingCheckItem.CheckedChanged += new ItemClickEventHandler(this.groupTypeItem_CheckedChanged);
			// otherCheckItem
			this.otherCheckItem.Caption = "Other";
			this.otherCheckItem.GroupIndex = 1;
			this.otherCheckItem.Id = 2;
			this.otherCheckItem.Name = "otherCheckItem";
			this.otherCheckItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			this.otherCheckItem.Tag = "Other";
			this.otherCheckItem.CheckedChanged += new ItemClickEventHandler(this.groupTypeItem_CheckedChanged);
			// leftBarManager
			this.leftBarManager.Bars.AddRange(new Bar[] {
				this.leftBar});
			this.leftBarManager.DockControls.Add(this.leftDockTop);
			this.leftBarManager.DockControls.Add(this.leftDockBottom);
			this.leftBarManager.DockControls.Add(this.leftDockLeft);
			this.leftBarManager.DockControls.Add(this.leftDockRight);
			this.leftBarManager.Form = this.leftPanel;
			this.leftBarManager.Images = this.imageCollection;
			this.leftBarManager.Items.AddRange(new BarItem[] {
				this.leftCaptionItem,
				this.groupsTopButton});
			this.leftBarManager.LargeImages = this.imageCollection;
			this.leftBarManager.MaxItemId = 2;
			// leftBar
			this.leftBar.BarName = "Tools";
			this.leftBar.DockCol = 0;
			this.leftBar.DockRow = 0;
			this.leftBar.DockStyle = BarDockStyle.Top;
			this.leftBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.leftCaptionItem),
				new LinkPersistInfo(this.groupsTopButton)});
			this.leftBar.OptionsBar.AllowQuickCustomization = false;
			this.leftBar.OptionsBar.DisableCustomization = true;
			this.leftBar.OptionsBar.DrawDragBorder = false;
			this.leftBar.OptionsBar.UseWholeRow = true;
			this.leftBar.Text = "Tools";
			// leftCaptionItem
			this.leftCaptionItem.Border = BorderStyles.NoBorder;
			this.leftCaptionItem.Caption = "Groups";
			this.leftCaptionItem.Id = 0;
			this.leftCaptionItem.Name = "leftCaptionItem";
			this.leftCaptionItem.TextAlignment = StringAlignment.Near;
			// groupsTopButton
			this.groupsTopButton.Alignment = BarItemLinkAlignment.Right;
			this.groupsTopButton.Hint = "Move the groups panel up";
			this.groupsTopButton.Id = 1;
			this.groupsTopButton.ImageIndex = 19;
			this.groupsTopButton.Name = "groupsTopButton";
			this.groupsTopButton.ItemClick += new ItemClickEventHandler(this.groupsTopButton_ItemClick);
			// groupControl
			this.groupControl.Location = new Point(236, 339);
			this.groupControl.MinimumSize = new Size(100, 40);
			this.groupControl.Name = "groupControl";
			this.groupControl.Size = new Size(720, 471);
			this.groupControl.TabIndex = 6;
			this.groupControl.Text = "Events";
			// tripsBarManager
			this.tripsBarManager.Bars.AddRange(new Bar[] {
				this.tripsBar});
			this.tripsBarManager.DockControls.Add(this.tripsDockTop);
			this.tripsBarManager.DockControls.Add(this.tripsDockBottom);
			this.tripsBarManager.DockControls.Add(this.tripsDockLeft);
			this.tripsBarManager.DockControls.Add(this.tripsDockRight);
			this.tripsBarManager.Form = this.tripsControl;
			this.tripsBarManager.Images = this.imageCollection;
			this.tripsBarManager.Items.AddRange(new BarItem[] {
				this.tripsCaptionItem,
				this.optionsButton1,
				this.optionsButton2,
				this.optionsButton3,
				this.optionsButton4,
				this.showDataButton});
			this.tripsBarManager.LargeImages = this.imageCollection;
			this.tripsBarManager.MaxItemId = 10;
			// tripsBar
			this.tripsBar.BarName = "Tools";
			this.tripsBar.DockCol = 0;
			this.tripsBar.DockRow = 0;
			this.tripsBar.DockStyle = BarDockStyle.Top;
			this.tripsBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.tripsCaptionItem),
				new LinkPersistInfo(this.optionsButton1),
				new LinkPersistInfo(this.optionsButton2),
				new LinkPersistInfo(this.optionsButton3),
				new LinkPersistInfo(this.optionsButton4),
				new LinkPersistInfo(this.showDataButton)});
			this.tripsBar.OptionsBar.AllowQuickCustomization = false;
			this.tripsBar.OptionsBar.DisableCustomization = true;
			this.tripsBar.OptionsBar.DrawDragBorder = false;
			this.tripsBar.OptionsBar.UseWholeRow = true;
			this.tripsBar.Text = "Tools";
			// tripsCaptionItem
			this.tripsCaptionItem.Border = BorderStyles.NoBorder;
			this.tripsCaptionItem.Caption = "Trips";
			this.tripsCaptionItem.Id = 0;
			this.tripsCaptionItem.Name = "tripsCaptionItem";
			this.tripsCaptionItem.TextAlignment = StringAlignment.Near;
			// optionsButton1
			this.optionsButton1.Alignment = BarItemLinkAlignment.Right;
			this.optionsButton1.Caption = "Basic";
			this.optionsButton1.Id = 1;
			this.optionsButton1.Name = "optionsButton1";
			this.optionsButton1.Tag = "Basic";
			this.optionsButton1.ItemClick += new ItemClickEventHandler(this.basicItem_ItemClick_1);
			// optionsButton2
			this.optionsButton2.Alignment = BarItemLinkAlignment.Right;
			this.optionsButton2.Caption = "Trips";
			this.optionsButton2.Id = 2;
			this.optionsButton2.Name = "optionsButton2";
			this.optionsButton2.Tag = "Trips";
			this.optionsButton2.ItemClick += new ItemClickEventHandler(this.basicItem_ItemClick_1);
			// optionsButton3
			this.optionsButton3.Alignment = BarItemLinkAlignment.Right;
			this.optionsButton3.Caption = "Parameters";
			this.optionsButton3.Id = 7;
			this.optionsButton3.Name = "optionsButton3";
			this.optionsButton3.Tag = "Parameters";
			this.optionsButton3.ItemClick += new ItemClickEventHandler(this.basicItem_ItemClick_1);
			// optionsButton4
			this.optionsButton4.Alignment = BarItemLinkAlignment.Right;
			this.optionsButton4.Caption = "Reports";
			this.optionsButton4.Id = 8;
			this.optionsButton4.Name = "optionsButton4";
			this.optionsButton4.Tag = "Reports";
			this.optionsButton4.ItemClick += new ItemClickEventHandler(this.basicItem_ItemClick_1);
			// showDataButton
			this.showDataButton.Alignment = BarItemLinkAlignment.Right;
			this.showDataButton.Hint = "Show the data points panel";
			this.showDataButton.Id = 9;
			this.showDataButton.ImageIndex = 6;
			this.showDataButton.Name = "showDataButton";
			this.showDataButton.ItemClick += new ItemClickEventHandler(this.showDataButton_ItemClick);
			// dataBarManager
			this.dataBarManager.Bars.AddRange(new Bar[] {
				this.dataBar});
			this.dataBarManager.DockControls.Add(this.dataDockTop);
			this.dataBarManager.DockControls.Add(this.dataDockBottom);
			this.dataBarManager.DockControls.Add(this.dataDockLeft);
			this.dataBarManager.DockControls.Add(this.dataDockRight);
			this.dataBarManager.Form = this.dataPanel;
			this.dataBarManager.Images = this.imageCollection;
			this.dataBarManager.Items.AddRange(new BarItem[] {
				this.repoterItem,
				this.datapntListItem,
				this.hideDataButton});
			this.dataBarManager.LargeImages = this.imageCollection;
			this.dataBarManager.MaxItemId = 3;
			// dataBar
			this.dataBar.BarName = "Tools";
			this.dataBar.DockCol = 0;
			this.dataBar.DockRow = 0;
			this.dataBar.DockStyle = BarDockStyle.Top;
			this.dataBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.repoterItem),
				new LinkPersistInfo(this.datapntListItem),
				new LinkPersistInfo(this.hideDataButton)});
			this.dataBar.OptionsBar.AllowQuickCustomization = false;
			this.dataBar.OptionsBar.DisableCustomization = true;
			this.dataBar.OptionsBar.DrawDragBorder = false;
			this.dataBar.OptionsBar.UseWholeRow = true;
			this.dataBar.Text = "Tools";
			// repoterItem
			this.repoterItem.BindableChecked = true;
			this.repoterItem.Caption = "DataPointsREpoRt";
			this.repoterItem.Checked = true;
			this.repoterItem.GroupIndex = 1;
			this.repoterItem.Id = 0;
			this.repoterItem.Name = "repoterItem";
			this.repoterItem.Tag = "DataPointsREpoRt";
			this.repoterItem.CheckedChanged += new ItemClickEventHandler(this.eventViewTypeItem_CheckedChanged);
			// datapntListItem
			this.datapntListItem.Caption = "Data points";
			this.datapntListItem.GroupIndex = 1;
			this.datapntListItem.Id = 1;
			this.datapntListItem.Name = "datapntListItem";
			this.datapntListItem.Tag = "Data points";
			this.datapntListItem.CheckedChanged += new ItemClickEventHandler(this.eventViewTypeItem_CheckedChanged);
			// hideDataButton
			this.hideDataButton.Alignment = BarItemLinkAlignment.Right;
			this.hideDataButton.Hint = "Hide the data points panel";
			this.hideDataButton.Id = 2;
			this.hideDataButton.ImageIndex = 7;
			this.hideDataButton.Name = "hideDataButton";
			this.hideDataButton.ItemClick += new ItemClickEventHandler(this.hideDataButton_ItemClick);
			// eventsBarManager
			this.eventsBarManager.Bars.AddRange(new Bar[] {
				this.eventsBar});
			this.eventsBarManager.DockControls.Add(this.eventsDockTop);
			this.eventsBarManager.DockControls.Add(this.eventsDockBottom);
			this.eventsBarManager.DockControls.Add(this.eventsDockLeft);
			this.eventsBarManager.DockControls.Add(this.eventsDockRight);
			this.eventsBarManager.Form = this.eventsPanel;
			this.eventsBarManager.Items.AddRange(new BarItem[] {
				this.eventsCaptionItem});
			this.eventsBarManager.MaxItemId = 1;
			// eventsBar
			this.eventsBar.BarName = "Tools";
			this.eventsBar.DockCol = 0;
			this.eventsBar.DockRow = 0;
			this.eventsBar.DockStyle = BarDockStyle.Top;
			this.eventsBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.eventsCaptionItem)});
			this.eventsBar.OptionsBar.AllowQuickCustomization = false;
			this.eventsBar.OptionsBar.DisableCustomization = true;
			this.eventsBar.OptionsBar.DrawDragBorder = false;
			this.eventsBar.OptionsBar.UseWholeRow = true;
			this.eventsBar.Text = "Tools";
			// eventsCaptionItem
			this.eventsCaptionItem.Border = BorderStyles.NoBorder;
			this.eventsCaptionItem.Caption = "Events";
			this.eventsCaptionItem.Id = 0;
			this.eventsCaptionItem.Name = "eventsCaptionItem";
			this.eventsCaptionItem.TextAlignment = StringAlignment.Near;
			// ClassicControl
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl);
			this.Name = "ClassicControl";
			this.Size = new Size(1116, 622);
			this.FontChanged += new EventHandler(this.ClassicControl_FontChanged);
			((ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((ISupportInitialize)(this.mpLayoutControl)).EndInit();
			this.mpLayoutControl.ResumeLayout(false);
			((ISupportInitialize)(this.tcPanel)).EndInit();
			this.tcPanel.ResumeLayout(false);
			this.tcPanel.PerformLayout();
			((ISupportInitialize)(this.otherTCPanel)).EndInit();
			((ISupportInitialize)(this.tcReceivingPanel)).EndInit();
			((ISupportInitialize)(this.tcStagesPanel)).EndInit();
			((ISupportInitialize)(this.mpRightPanel)).EndInit();
			this.mpRightPanel.ResumeLayout(false);
			((ISupportInitialize)(this.mpAbovePanel)).EndInit();
			((ISupportInitialize)(this.mpRootGroup)).EndInit();
			((ISupportInitialize)(this.tcItem)).EndInit();
			((ISupportInitialize)(this.mpAboveItem)).EndInit();
			((ISupportInitialize)(this.mpRightItem)).EndInit();
			((ISupportInitialize)(this.mpAboveSplitter)).EndInit();
			((ISupportInitialize)(this.mpRightSplitter)).EndInit();
			((ISupportInitialize)(this.eventsPanel)).EndInit();
			this.eventsPanel.ResumeLayout(false);
			this.eventsPanel.PerformLayout();
			((ISupportInitialize)(this.dataPanel)).EndInit();
			this.dataPanel.ResumeLayout(false);
			this.dataPanel.PerformLayout();
			((ISupportInitialize)(this.datapointsPanel)).EndInit();
			((ISupportInitialize)(this.repoterPanel)).EndInit();
			((ISupportInitialize)(this.tripsControl)).EndInit();
			this.tripsControl.ResumeLayout(false);
			this.tripsControl.PerformLayout();
			((ISupportInitialize)(this.leftPanel)).EndInit();
			this.leftPanel.ResumeLayout(false);
			this.leftPanel.PerformLayout();
			((ISupportInitialize)(this.groupsPanel)).EndInit();
			this.groupsPanel.ResumeLayout(false);
			this.groupsPanel.PerformLayout();
			((ISupportInitialize)(this.groupsInfo)).EndInit();
			((ISupportInitialize)(this.dotPlayerPanel)).EndInit();
			((ISupportInitialize)(this.rootGroup)).EndInit();
			((ISupportInitialize)(this.groupsSplitter)).EndInit();
			((ISupportInitialize)(this.dotPlayerItem)).EndInit();
			((ISupportInitialize)(this.groupsItem)).EndInit();
			((ISupportInitialize)(this.topSplitter)).EndInit();
			((ISupportInitialize)(this.leftSplitter)).EndInit();
			((ISupportInitialize)(this.leftItem)).EndInit();
			((ISupportInitialize)(this.tripsItem)).EndInit();
			((ISupportInitialize)(this.dataSplitter)).EndInit();
			((ISupportInitialize)(this.dataItem)).EndInit();
			((ISupportInitialize)(this.eventsSplitter)).EndInit();
			((ISupportInitialize)(this.eventsItem)).EndInit();
			((ISupportInitialize)(this.mpLayoutItem)).EndInit();
			((ISupportInitialize)(this.imageCollection)).EndInit();
			((ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
			((ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
			((ISupportInitialize)(this.repositoryItemProgressBar2)).EndInit();
			((ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
			((ISupportInitialize)(this.groupsBarManager)).EndInit();
			((ISupportInitialize)(this.tcBarManager)).EndInit();
			((ISupportInitialize)(this.leftBarManager)).EndInit();
			((ISupportInitialize)(this.groupControl)).EndInit();
			((ISupportInitialize)(this.tripsBarManager)).EndInit();
			((ISupportInitialize)(this.dataBarManager)).EndInit();
			((ISupportInitialize)(this.eventsBarManager)).EndInit();
			this.ResumeLayout(false);
		}
}
}
