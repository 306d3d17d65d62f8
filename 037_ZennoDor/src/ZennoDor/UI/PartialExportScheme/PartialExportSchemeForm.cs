/*
 * A dialog in which the user chooses which elements, plot objects, histograms, special reports and
 * protocols go into an export, with one tree list per kind, each inside its own collapsible layout
 * group. When the form is shown, each tree expands its root nodes and sets its initial checks.
 * Whenever a tree's checks change, its group caption is rewritten as a name line plus a "selected
 * N of M" line. The groups act as an accordion: expanding one collapses the rest, and any expanded
 * group is stretched to the inner layout's client area on every resize. The window size is kept in
 * a static field, read in the constructor and written on closing, and subscribers receive the
 * Export event through OnExport.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI.Extenders;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.MainImageSelector;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Controls;
using ZennoDor.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace ZennoDor.UI.PartialExportScheme
{
	public partial class PartialExportSchemeForm : XtraForm
	{
		/// <summary>
		/// Format for the second caption line: {0} is the tree's CheckedItemsCount and {1} is its
		/// DataSource.Count, so 3 checked out of 10 gives the template with 3 and 10 filled in.
		/// </summary>
		[Translatable]
		public string str_CaptionSelected = "Выбрано: {0} из {1}";

		/// <summary>
		/// These five captions become the first line of their group's text, above the count line
		/// built from str_CaptionSelected.
		/// </summary>
		private string selectedElementsCaption = "Элементы";

		private string selectedPlotsCaption = "Графики объектов";

		private string selectedHistogramsCaption = "Гистограммы";

		private string selectedProtocolsCaption = "Протоколы";

		private string selectedSpesReportsCaption = "Спец. отчеты";

		public event EventHandler<PartialExportEventArgs> Export;

		public PartialExportSchemeForm()
		{
			this.InitializeComponent();
			// The first form opens at the 550x550 default, and later ones open at the size the
			// previous instance had when it closed, subject to the 400x400 MinimumSize set in
			// InitializeComponent.
			base.Size = PartialExportSchemeForm.SavedSize;
		}

		public static Size SavedSize
		{
			get
			{
				return PartialExportSchemeForm.savedSize;
			}
			set
			{
				PartialExportSchemeForm.savedSize = value;
			}
		}

		private void PartialExportSchemeForm_Shown(object sender, EventArgs e)
		{
			this.elementsTreeList.ExpandRootNodes();
			this.plotObjectsTreeList.ExpandRootNodes();
			this.histogramsTreeList.ExpandRootNodes();
			this.specsReportsTreeList.ExpandRootNodes();
			this.protocolsTreeList.ExpandRootNodes();
			// The elements tree checks only its roots, while the other four trees check
			// everything. Each of these calls may raise CheckedItemsChanged, which refreshes that
			// group's caption.
			this.elementsTreeList.CheckRoots();
			this.plotObjectsTreeList.CheckAll();
			this.histogramsTreeList.CheckAll();
			this.specsReportsTreeList.CheckAll();
			this.protocolsTreeList.CheckAll();
		}

		private void PartialExportSchemeForm_Resize(object sender, EventArgs e)
		{
			this.ShrinkGroups();
		}

		private void PartialExportSchemeForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Stores the size in the static field so the next instance opens with the same size.
			PartialExportSchemeForm.SavedSize = base.Size;
		}

		private void LayoutControl_GroupExpandChanged(object sender, LayoutGroupEventArgs e)
		{
			if (e.Group.Expanded)
			{
				// Only groups placed directly in the inner root are considered, so the empty space
				// filler is skipped by OfType. Collapsing the others raises this handler again
				// with Expanded false, and those calls do nothing.
				foreach (LayoutControlGroup collapseItems in from r in this.layoutSchemeExportGroups.Root.Items.OfType<LayoutControlGroup>()
				where (r != e.Group)
				select r)
				{
					collapseItems.Expanded = false;
				}
				// Stretches the newly expanded group so it fills the area that the collapsed
				// groups have freed.
				this.UpdateSchemeExportControlGroupClientSize(e.Group);
			}
		}

		private void LayoutSchemeExportGroups_Resize(object sender, EventArgs e)
		{
			this.ShrinkGroups();
		}

		private void ElementsTreeList_CheckedItemsChanged(object sender, EventArgs e)
		{
			// The cast requires that this handler, like the four below, is attached only to an
			// ElementsTreeList; any other sender throws InvalidCastException.
			ElementsTreeList treeList = (ElementsTreeList)sender;
			this.groupSchemeExportElements.Text = string.Join(Environment.NewLine, new string[]
			{
				this.selectedElementsCaption,
				string.Format(this.str_CaptionSelected, treeList.CheckedItemsCount, treeList.DataSource.Count)
			});
		}

		private void PlotObjectsTreeList_CheckedItemsChanged(object sender, EventArgs e)
		{
			ElementsTreeList treeList = (ElementsTreeList)sender;
			this.groupSchemeExportPlots.Text = string.Join(Environment.NewLine, new string[]
			{
				this.selectedPlotsCaption,
				string.Format(this.str_CaptionSelected, treeList.CheckedItemsCount, treeList.DataSource.Count)
			});
		}

		private void HistogramsTreeList_CheckedItemsChanged(object sender, EventArgs e)
		{
			ElementsTreeList treeList = (ElementsTreeList)sender;
			this.groupSchemeExportHistograms.Text = string.Join(Environment.NewLine, new string[]
			{
				this.selectedHistogramsCaption,
				string.Format(this.str_CaptionSelected, treeList.CheckedItemsCount, treeList.DataSource.Count)
			});
		}

		private void SpesReportsTreeList_CheckedItemsChanged(object sender, EventArgs e)
		{
			ElementsTreeList treeList = (ElementsTreeList)sender;
			this.groupSchemeExportSpesReports.Text = string.Join(Environment.NewLine, new string[]
			{
				this.selectedSpesReportsCaption,
				string.Format(this.str_CaptionSelected, treeList.CheckedItemsCount, treeList.DataSource.Count)
			});
		}

		private void ProtocolsTreeList_CheckedItemsChanged(object sender, EventArgs e)
		{
			ElementsTreeList treeList = (ElementsTreeList)sender;
			this.groupSchemeExportProtocols.Text = string.Join(Environment.NewLine, new string[]
			{
				this.selectedProtocolsCaption,
				string.Format(this.str_CaptionSelected, treeList.CheckedItemsCount, treeList.DataSource.Count)
			});
		}

		/// <summary>
		/// Called from both the form's resize and the inner layout's resize, so expanded groups
		/// keep filling the client area in either case.
		/// </summary>
		private void ShrinkGroups()
		{
			var nestedGroups = from g in this.layoutSchemeExportGroups.Root.Items.OfType<LayoutControlGroup>()
			where g.Expanded
			select g;
			foreach (var g2 in nestedGroups)
			{
				this.UpdateSchemeExportControlGroupClientSize(g2);
			}
		}

		/// <summary>
		/// Loads the nodes for the tree's ElementType and assigns them. When the list is null, it
		/// is still assigned, and the method returns before any image work.
		/// </summary>
		private void setItemShrinksToClientSize(ElementsTreeList e)
		{
			IList<ElementTreeViewNode> newDataSource = this.loadElements(e.ElementType);
			e.DataSource = (newDataSource);
			if (newDataSource == null)
			{
				return;
			}
			// ToDictionary throws ArgumentException if two nodes share an ID.
			var nodeDict = newDataSource.ToDictionary((r) => r.ID);
			GarraTix.Extenders.ImageCollection images = global::AppBootstrap.Settings.GetModuleImages(e.ElementType)[1];
			// SetImageIndexes is given the copy returned by createCopy rather than the collection
			// held in the settings, and the tree is then shown that copy.
			GarraTix.Extenders.ImageCollection clone = images == null ? null : images.createCopy();
			ElementTreeViewNode.SetImageIndexes(newDataSource, e.ElementType,
				(pt, id) => GetMainImageName(nodeDict, pt, id), clone);
			e.SelectImageList = clone.ToDEImageCollection();
		}

		private IList<ElementTreeViewNode> loadElements(ElementType t)
		{
			ElementNode[] nodes = ((ElementsContainerBase)global::AppBootstrap.Settings).GetElements(t, true).Nodes;
			return global::AppBootstrap.Settings.elementNodesToElementTreeViewNodeList(t, nodes);
		}

		/// <summary>
		/// Returns the mainImage of the first setting only when it is a GrpElmComSettings. It
		/// returns null when the selector module is absent, when the settings are null or empty, or
		/// when the first entry is of another type.
		/// </summary>
		private MainImageProps GetMainImageName(Dictionary<Guid, ElementTreeViewNode> nodeDict, ElementType type, Guid objID)
		{
			if (global::AppBootstrap.Settings.mainImageSelectorModule == null)
			{
				return null;
			}
			bool selected;
			IAutoGRAPHSettings[] settings = global::AppBootstrap.Settings.mainImageSelectorModule.getGroupableCommonSettings(objID, InheritType.DATABASE, null, nodeDict, true,
				out selected);
			if (settings == null)
			{
				return null;
			}
			else
			{
				if (settings.Length >= 1)
				{
					if (settings[0] is GrpElmComSettings s)
					{
						return s.mainImage;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// A null group is ignored. Otherwise the group's size is set to the inner layout's full
		/// client size.
		/// </summary>
		private void UpdateSchemeExportControlGroupClientSize(BaseLayoutItem group)
		{
			if (group == null)
			{
				return;
			}
			group.Size = this.layoutSchemeExportGroups.ClientSize;
		}

		/// <summary>
		/// Does nothing when there are no subscribers. Otherwise each handler receives this form as
		/// sender.
		/// </summary>
		protected virtual void OnExport(PartialExportEventArgs e)
		{
			if (this.Export == null)
			{
				return;
			}
			EventHandler<PartialExportEventArgs> export = this.Export;
			export.Invoke(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit dispose and only if it was
			// created.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds an outer layout holding the inner layout and the Export button, which is aligned
		/// bottom-right. The inner root stacks the five groups 55 px apart, with an empty space
		/// item below them. Each BeginInit and SuspendLayout is paired with an EndInit or
		/// ResumeLayout at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.simpleButtonExport = new SimpleButton();
			this.layoutControl2 = new LayoutControl();
			this.layoutSchemeExportGroups = new LayoutControl();
			this.protocolsTreeList = new ElementsTreeList();
			this.specsReportsTreeList = new ElementsTreeList();
			this.histogramsTreeList = new ElementsTreeList();
			this.plotObjectsTreeList = new ElementsTreeList();
			this.elementsTreeList = new ElementsTreeList();
			this.layoutControlGroup = new LayoutControlGroup();
			this.groupSchemeExportPlots = new LayoutControlGroup();
			this.layoutControlItem5 = new LayoutControlItem();
			this.groupSchemeExportElements = new LayoutControlGroup();
			this.layoutControlItem4 = new LayoutControlItem();
			this.groupSchemeExportHistograms = new LayoutControlGroup();
			this.layoutControlItem6 = new LayoutControlItem();
			this.groupSchemeExportSpesReports = new LayoutControlGroup();
			this.layoutControlItem7 = new LayoutControlItem();
			this.groupSchemeExportProtocols = new LayoutControlGroup();
			this.layoutControlItem8 = new LayoutControlItem();
			this.emptySpaceItem1 = new EmptySpaceItem();
			this.layoutControlExports = new LayoutControlGroup();
			this.layoutControlItem3 = new LayoutControlItem();
			this.layoutControlItem1 = new LayoutControlItem();
			((ISupportInitialize)this.layoutControl2).BeginInit();
			this.layoutControl2.SuspendLayout();
			((ISupportInitialize)this.layoutSchemeExportGroups).BeginInit();
			this.layoutSchemeExportGroups.SuspendLayout();
			((ISupportInitialize)this.layoutControlGroup).BeginInit();
			((ISupportInitialize)this.groupSchemeExportPlots).BeginInit();
			((ISupportInitialize)this.layoutControlItem5).BeginInit();
			((ISupportInitialize)this.groupSchemeExportElements).BeginInit();
			((ISupportInitialize)this.layoutControlItem4).BeginInit();
			((ISupportInitialize)this.groupSchemeExportHistograms).BeginInit();
			((ISupportInitialize)this.layoutControlItem6).BeginInit();
			((ISupportInitialize)this.groupSchemeExportSpesReports).BeginInit();
			((ISupportInitialize)this.layoutControlItem7).BeginInit();
			((ISupportInitialize)this.groupSchemeExportProtocols).BeginInit();
			((ISupportInitialize)this.layoutControlItem8).BeginInit();
			((ISupportInitialize)this.emptySpaceItem1).BeginInit();
			((ISupportInitialize)this.layoutControlExports).BeginInit();
			((ISupportInitialize)this.layoutControlItem3).BeginInit();
			((ISupportInitialize)this.layoutControlItem1).BeginInit();
			base.SuspendLayout();
			this.simpleButtonExport.AutoWidthInLayoutControl = true;
			this.simpleButtonExport.Location = new Point(457, 483);
			this.simpleButtonExport.Name = "simpleButtonExport";
			this.simpleButtonExport.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.simpleButtonExport.Size = new Size(71, 22);
			this.simpleButtonExport.StyleController = this.layoutControl2;
			this.simpleButtonExport.TabIndex = 2;
			this.simpleButtonExport.Text = "Экспорт";
			this.simpleButtonExport.Click += this.simpleButtonExport_Click;
			this.layoutControl2.AllowCustomization = false;
			this.layoutControl2.Controls.Add(this.layoutSchemeExportGroups);
			this.layoutControl2.Controls.Add(this.simpleButtonExport);
			this.layoutControl2.Dock = DockStyle.Fill;
			this.layoutControl2.Location = new Point(0, 0);
			this.layoutControl2.Name = "layoutControl2";
			this.layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1023, 357, 650, 400);
			this.layoutControl2.Root = this.layoutControlExports;
			this.layoutControl2.Size = new Size(535, 512);
			this.layoutControl2.TabIndex = 10;
			this.layoutSchemeExportGroups.AllowCustomization = false;
			this.layoutSchemeExportGroups.AutoSizeMode = AutoSizeMode.GrowOnly;
			this.layoutSchemeExportGroups.Controls.Add(this.protocolsTreeList);
			this.layoutSchemeExportGroups.Controls.Add(this.specsReportsTreeList);
			this.layoutSchemeExportGroups.Controls.Add(this.histogramsTreeList);
			this.layoutSchemeExportGroups.Controls.Add(this.plotObjectsTreeList);
			this.layoutSchemeExportGroups.Controls.Add(this.elementsTreeList);
			this.layoutSchemeExportGroups.Location = new Point(7, 7);
			this.layoutSchemeExportGroups.Name = "layoutSchemeExportGroups";
			this.layoutSchemeExportGroups.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(752, 440, 717, 513);
			this.layoutSchemeExportGroups.Root = this.layoutControlGroup;
			this.layoutSchemeExportGroups.Size = new Size(521, 472);
			this.layoutSchemeExportGroups.TabIndex = 9;
			this.layoutSchemeExportGroups.GroupExpandChanged += this.LayoutControl_GroupExpandChanged;
			this.layoutSchemeExportGroups.Resize += this.LayoutSchemeExportGroups_Resize;
			this.protocolsTreeList.ElementType = ElementType.Protocol;
			this.protocolsTreeList.Location = new Point(7, 248);
			this.protocolsTreeList.Name = "protocolsTreeList";
			this.protocolsTreeList.Size = new Size(507, 20);
			this.protocolsTreeList.TabIndex = 9;
			this.protocolsTreeList.CheckedItemsChanged += this.ProtocolsTreeList_CheckedItemsChanged;
			this.specsReportsTreeList.ElementType = ElementType.SpesReport;
			this.specsReportsTreeList.Location = new Point(7, 193);
			this.specsReportsTreeList.Name = "specsReportsTreeList";
			this.specsReportsTreeList.Size = new Size(507, 20);
			this.specsReportsTreeList.TabIndex = 8;
			this.specsReportsTreeList.CheckedItemsChanged += this.SpesReportsTreeList_CheckedItemsChanged;
			this.histogramsTreeList.ElementType = ElementType.Histogram;
			this.histogramsTreeList.Location = new Point(7, 138);
			this.histogramsTreeList.Name = "histogramsTreeList";
			this.histogramsTreeList.Size = new Size(507, 20);
			this.histogramsTreeList.TabIndex = 7;
			this.histogramsTreeList.CheckedItemsChanged += this.HistogramsTreeList_CheckedItemsChanged;
			this.plotObjectsTreeList.ElementType = ElementType.PlotObject;
			this.plotObjectsTreeList.Location = new Point(7, 83);
			this.plotObjectsTreeList.Name = "plotObjectsTreeList";
			this.plotObjectsTreeList.Size = new Size(507, 20);
			this.plotObjectsTreeList.TabIndex = 6;
			this.plotObjectsTreeList.CheckedItemsChanged += this.PlotObjectsTreeList_CheckedItemsChanged;
			this.elementsTreeList.Location = new Point(7, 28);
			this.elementsTreeList.Name = "elementsTreeList";
			this.elementsTreeList.Size = new Size(507, 20);
			this.elementsTreeList.TabIndex = 5;
			this.elementsTreeList.CheckedItemsChanged += this.ElementsTreeList_CheckedItemsChanged;
			this.layoutControlGroup.CustomizationFormText = "layoutControlGroup";
			this.layoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.False;
			this.layoutControlGroup.GroupBordersVisible = false;
			this.layoutControlGroup.Items.AddRange(new BaseLayoutItem[]
			{
				this.groupSchemeExportPlots,
				this.groupSchemeExportElements,
				this.groupSchemeExportHistograms,
				this.groupSchemeExportSpesReports,
				this.groupSchemeExportProtocols,
				this.emptySpaceItem1
			});
			this.layoutControlGroup.Name = "Root";
			this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup.Size = new Size(521, 472);
			this.layoutControlGroup.Text = "Root";
			this.layoutControlGroup.TextVisible = false;
			this.groupSchemeExportPlots.CustomizationFormText = "groupSchemeExportPlots";
			this.groupSchemeExportPlots.ExpandButtonVisible = true;
			this.groupSchemeExportPlots.ExpandOnDoubleClick = true;
			this.groupSchemeExportPlots.Items.AddRange(new BaseLayoutItem[]
			{
				this.layoutControlItem5
			});
			this.groupSchemeExportPlots.Location = new Point(0, 55);
			this.groupSchemeExportPlots.Name = "groupSchemeExportPlots";
			this.groupSchemeExportPlots.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			this.groupSchemeExportPlots.Size = new Size(521, 55);
			this.groupSchemeExportPlots.Text = "groupSchemeExportPlots";
			this.layoutControlItem5.Control = this.plotObjectsTreeList;
			this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
			this.layoutControlItem5.Location = new Point(0, 0);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new Size(511, 24);
			this.layoutControlItem5.Text = "layoutControlItem2";
			this.layoutControlItem5.TextSize = new Size(0, 0);
			this.layoutControlItem5.TextVisible = false;
			this.groupSchemeExportElements.CustomizationFormText = "layoutControlGroup1";
			this.groupSchemeExportElements.ExpandButtonVisible = true;
			this.groupSchemeExportElements.ExpandOnDoubleClick = true;
			this.groupSchemeExportElements.Items.AddRange(new BaseLayoutItem[]
			{
				this.layoutControlItem4
			});
			this.groupSchemeExportElements.Location = new Point(0, 0);
			this.groupSchemeExportElements.Name = "groupSchemeExportElements";
			this.groupSchemeExportElements.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			this.groupSchemeExportElements.Size = new Size(521, 55);
			this.groupSchemeExportElements.Text = "groupSchemeExportElements";
			this.layoutControlItem4.Control = this.elementsTreeList;
			this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
			this.layoutControlItem4.Location = new Point(0, 0);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new Size(511, 24);
			this.layoutControlItem4.Text = "layoutControlItem2";
			this.layoutControlItem4.TextSize = new Size(0, 0);
			this.layoutControlItem4.TextVisible = false;
			this.groupSchemeExportHistograms.CustomizationFormText = "groupSchemeExportHistograms";
			this.groupSchemeExportHistograms.ExpandButtonVisible = true;
			this.groupSchemeExportHistograms.ExpandOnDoubleClick = true;
			this.groupSchemeExportHistograms.Items.AddRange(new BaseLayoutItem[]
			{
				this.layoutControlItem6
			});
			this.groupSchemeExportHistograms.Location = new Point(0, 110);
			this.groupSchemeExportHistograms.Name = "groupSchemeExportHistograms";
			this.groupSchemeExportHistograms.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			this.groupSchemeExportHistograms.Size = new Size(521, 55);
			this.groupSchemeExportHistograms.Text = "groupSchemeExportHistograms";
			this.layoutControlItem6.Control = this.histogramsTreeList;
			this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
			this.layoutControlItem6.Location = new Point(0, 0);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new Size(511, 24);
			this.layoutControlItem6.Text = "layoutControlItem2";
			this.layoutControlItem6.TextSize = new Size(0, 0);
			this.layoutControlItem6.TextVisible = false;
			this.groupSchemeExportSpesReports.CustomizationFormText = "groupSchemeExportSpesReports";
			this.groupSchemeExportSpesReports.ExpandButtonVisible = true;
			this.groupSchemeExportSpesReports.ExpandOnDoubleClick = true;
			this.groupSchemeExportSpesReports.Items.AddRange(new BaseLayoutItem[]
			{
				this.layoutControlItem7
			});
			this.groupSchemeExportSpesReports.Location = new Point(0, 165);
			this.groupSchemeExportSpesReports.Name = "groupSchemeExportSpesReports";
			this.groupSchemeExportSpesReports.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			this.groupSchemeExportSpesReports.Size = new Size(521, 55);
			this.groupSchemeExportSpesReports.Text = "groupSchemeExportSpesReports";
			this.layoutControlItem7.Control = this.specsReportsTreeList;
			this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
			this.layoutControlItem7.Location = new Point(0, 0);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new Size(511, 24);
			this.layoutControlItem7.Text = "layoutControlItem2";
			this.layoutControlItem7.TextSize = new Size(0, 0);
			this.layoutControlItem7.TextVisible = false;
			this.groupSchemeExportProtocols.CustomizationFormText = "groupSchemeExportProtocols";
			this.groupSchemeExportProtocols.ExpandButtonVisible = true;
			this.groupSchemeExportProtocols.ExpandOnDoubleClick = true;
			this.groupSchemeExportProtocols.Items.AddRange(new BaseLayoutItem[]
			{
				this.layoutControlItem8
			});
			this.groupSchemeExportProtocols.Location = new Point(0, 220);
			this.groupSchemeExportProtocols.Name = "groupSchemeExportProtocols";
			this.groupSchemeExportProtocols.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			this.groupSchemeExportProtocols.Size = new Size(521, 55);
			this.groupSchemeExportProtocols.Text = "groupSchemeExportProtocols";
			this.layoutControlItem8.Control = this.protocolsTreeList;
			this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
			this.layoutControlItem8.Location = new Point(0, 0);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new Size(511, 24);
			this.layoutControlItem8.Text = "layoutControlItem2";
			this.layoutControlItem8.TextSize = new Size(0, 0);
			this.layoutControlItem8.TextVisible = false;
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.Location = new Point(0, 275);
			this.emptySpaceItem1.MinSize = new Size(1, 1);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new Size(521, 197);
			this.emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.Custom;
			this.emptySpaceItem1.TextSize = new Size(0, 0);
			this.layoutControlExports.CustomizationFormText = "Root";
			this.layoutControlExports.EnableIndentsWithoutBorders = DefaultBoolean.False;
			this.layoutControlExports.GroupBordersVisible = false;
			this.layoutControlExports.Items.AddRange(new BaseLayoutItem[]
			{
				this.layoutControlItem3,
				this.layoutControlItem1
			});
			this.layoutControlExports.Name = "Root";
			this.layoutControlExports.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
			this.layoutControlExports.Size = new Size(535, 512);
			this.layoutControlExports.Text = "Root";
			this.layoutControlExports.TextVisible = false;
			this.layoutControlItem3.Control = this.simpleButtonExport;
			this.layoutControlItem3.ControlAlignment = ContentAlignment.BottomRight;
			this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
			this.layoutControlItem3.Location = new Point(0, 476);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new Size(525, 26);
			this.layoutControlItem3.Text = "layoutControlItem3";
			this.layoutControlItem3.TextSize = new Size(0, 0);
			this.layoutControlItem3.TextVisible = false;
			this.layoutControlItem3.TrimClientAreaToControl = false;
			this.layoutControlItem1.Control = this.layoutSchemeExportGroups;
			this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItem1.Location = new Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new Size(525, 476);
			this.layoutControlItem1.Text = "layoutControlItem1";
			this.layoutControlItem1.TextSize = new Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.ClientSize = new Size(535, 512);
			base.Controls.Add(this.layoutControl2);
			base.IconOptions.ShowIcon = false;
			base.MinimizeBox = false;
			this.MinimumSize = new Size(400, 400);
			base.Name = "PartialExportSchemeForm";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "PartialExportSchemeForm";
			base.FormClosing += this.PartialExportSchemeForm_FormClosing;
			base.Load += this.PartialExportSchemeForm_Load;
			base.Shown += this.PartialExportSchemeForm_Shown;
			base.Resize += this.PartialExportSchemeForm_Resize;
			((ISupportInitialize)this.layoutControl2).EndInit();
			this.layoutControl2.ResumeLayout(false);
			((ISupportInitialize)this.layoutSchemeExportGroups).EndInit();
			this.layoutSchemeExportGroups.ResumeLayout(false);
			((ISupportInitialize)this.layoutControlGroup).EndInit();
			((ISupportInitialize)this.groupSchemeExportPlots).EndInit();
			((ISupportInitialize)this.layoutControlItem5).EndInit();
			((ISupportInitialize)this.groupSchemeExportElements).EndInit();
			((ISupportInitialize)this.layoutControlItem4).EndInit();
			((ISupportInitialize)this.groupSchemeExportHistograms).EndInit();
			((ISupportInitialize)this.layoutControlItem6).EndInit();
			((ISupportInitialize)this.groupSchemeExportSpesReports).EndInit();
			((ISupportInitialize)this.layoutControlItem7).EndInit();
			((ISupportInitialize)this.groupSchemeExportProtocols).EndInit();
			((ISupportInitialize)this.layoutControlItem8).EndInit();
			((ISupportInitialize)this.emptySpaceItem1).EndInit();
			((ISupportInitialize)this.layoutControlExports).EndInit();
			((ISupportInitialize)this.layoutControlItem3).EndInit();
			((ISupportInitialize)this.layoutControlItem1).EndInit();
			base.ResumeLayout(false);
		}

		private IContainer components = null;

		private SimpleButton simpleButtonExport;

		private LayoutControl layoutControl2;

		private LayoutControl layoutSchemeExportGroups;

		private LayoutControlGroup layoutControlGroup;

		private LayoutControlGroup groupSchemeExportPlots;

		private LayoutControlGroup groupSchemeExportElements;

		private LayoutControlGroup groupSchemeExportHistograms;

		private LayoutControlGroup groupSchemeExportSpesReports;

		private LayoutControlGroup groupSchemeExportProtocols;

		private LayoutControlGroup layoutControlExports;

		private LayoutControlItem layoutControlItem3;

		private LayoutControlItem layoutControlItem1;

		private EmptySpaceItem emptySpaceItem1;

		private ElementsTreeList elementsTreeList;

		private LayoutControlItem layoutControlItem4;

		private ElementsTreeList protocolsTreeList;

		private ElementsTreeList specsReportsTreeList;

		private ElementsTreeList histogramsTreeList;

		private ElementsTreeList plotObjectsTreeList;

		private LayoutControlItem layoutControlItem5;

		private LayoutControlItem layoutControlItem6;

		private LayoutControlItem layoutControlItem7;

		private LayoutControlItem layoutControlItem8;

		/// <summary>
		/// This field is static, so every instance of the form shares one remembered size.
		/// </summary>
		private static Size savedSize = new Size(550, 550);
	}
}
