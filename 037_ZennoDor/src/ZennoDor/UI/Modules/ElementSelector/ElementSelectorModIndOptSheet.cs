/*
 * Builds a WinForms options panel of DevExpress check boxes, drop-downs and spin editors, each
 * bound through data bindings to the same source bs. The ElementType constructor runs the designer
 * setup first and then hides the rows that do not apply to the given type. At Load the two
 * drop-downs receive their item arrays, and three CheckedChanged handlers enable or disable
 * dependent editors as their controlling check boxes change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.ElementSelector;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.ElementSelector
{
	public class ElementSelectorModIndOptSheet : ModuleControl
	{
		#region Controls

		private IContainer components = null;
		private CheckEdit checkEdit_option0;
		private CheckEdit checkEdit_option1;
		private CheckEdit checkEdit_LiveData;
		private CheckEdit checkEdit_hideOld;
		private CheckEdit checkEdit_hideAll;
		private CheckEdit checkEdit_hideMoving;
		private CheckEdit checkEdit_sortFiles;
		private CheckEdit checkEdit_option8;
		private CheckEdit checkEdit_cacheEntries;
		private CheckEdit checkEdit_hideReorganization;
		private CheckEdit checkEdit_hideModifiedFilesInLast;
		private LookUpEdit lookUpEdit_hideFiles;
		private LabelControl labelControl_sortFiles;
		private LookUpEdit lookUpEdit_sortFiles;
		private CheckEdit checkEdit_option3;
		private PanelControl panelControl_hideFiles;
		private CheckEdit checkEdit_option14;
		private CheckEdit checkEdit_showLastComportsAll;
		private CheckEdit checkEdit_lastMinutesToLastDaysSeparation;
		private CheckEdit checkEdit_option15;
		private PanelControl panelControl_showLastComports;
		private SpinEdit spinEdit_showLastComportsCount;
		private PanelControl panelControl_lastMinutesToLastDaysSeparation;
		private SpinEdit spinEdit_lastMinutesToLastDaysSeparation;
		private LabelControl labelControl_showLastComportsCount;
		private LabelControl labelControl_lastMinutesToLastDaysSeparation;

		#endregion

		#region DataConstants

		/// <summary>
		/// Keys 1 to 5 are the values the bound drop-down stores; Load sizes the list to show all
		/// five rows.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] hideFilesComboBoxItems =
		{
			new LookUpEditItem(1, "This PC only"),
			new LookUpEditItem(2, "This session only"),
			new LookUpEditItem(3, "Showing data logged between date/time dial settings and today"),
			new LookUpEditItem(4, "Between any two date/time dial settings"),
			new LookUpEditItem(5, $"Don't hide"),
		};

		/// <summary>
		/// Keys are Sort values, so the sort drop-down writes a Sort into its binding.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] sortFilesComboBoxItems =
		{
			new LookUpEditItem(Sort.Alphabetically, $"Alphabetically"),
			new LookUpEditItem(Sort.ByModifiedDate, $"By modified date"),
		};

		#endregion

		#region ClassConstructor

		public ElementSelectorModIndOptSheet()
		{
			InitializeComponent();
		}

		#endregion

		#region OtherConstructors

		/// <summary>
		/// this() must run first so every control exists before its Visible flag is set. LayoutPage
		/// appears in all three checks and so loses the most rows; option0, option1, option3 and
		/// option15 are in none of them and stay visible for every type.
		/// </summary>
		public ElementSelectorModIndOptSheet(ElementType elementType) : this()
		{
			switch (elementType)
			{
				case ElementType.Trendline:
				case ElementType.LayoutPage:
					checkEdit_LiveData.Visible = false;
					break;
			}

			switch (elementType)
			{
				case ElementType.RecipeTemplate:
				case ElementType.LayoutPage:
				case ElementType.ReportTemplate:
					panelControl_showLastComports.Visible = panelControl_lastMinutesToLastDaysSeparation.Visible = false;
					break;
			}

			// The chained assignment sets false on every control in the chain; hiding
			// panelControl_hideFiles also hides the editors placed inside it.
			if ((elementType == ElementType.Trendline) || (elementType == ElementType.LayoutPage) ||
			    (elementType == ElementType.ReportTemplate))
			{
				checkEdit_hideOld.Visible =
					checkEdit_hideAll.Visible = checkEdit_hideMoving.Visible = checkEdit_sortFiles.Visible =
						checkEdit_option8.Visible = checkEdit_cacheEntries.Visible =
							checkEdit_hideReorganization.Visible = panelControl_hideFiles.Visible =
								checkEdit_hideModifiedFilesInLast.Visible = lookUpEdit_hideFiles.Visible =
									labelControl_sortFiles.Visible = lookUpEdit_sortFiles.Visible =
										checkEdit_option14.Visible = false;
			}
		}

		#endregion

		#region EventHandlers

		/// <summary>
		/// Data sources are set here rather than in the constructor; DropDownRows equals the item
		/// count so the list opens without scrolling.
		/// </summary>
		private void ElementSelectorModIndOptSheet_Load(object sender, EventArgs e)
		{
			lookUpEdit_hideFiles.Properties.DataSource = hideFilesComboBoxItems;
			lookUpEdit_hideFiles.Properties.DropDownRows = hideFilesComboBoxItems.Length;
			lookUpEdit_sortFiles.Properties.DataSource = sortFilesComboBoxItems;
			lookUpEdit_sortFiles.Properties.DropDownRows = sortFilesComboBoxItems.Length;
		}

		/// <summary>
		/// Shared by the cache, reorganization and modified-files check boxes. Checking cache
		/// entries disables reorganization and every editor after it; with cache and reorganization
		/// both off but modified-files unchecked, only the hide drop-down stays disabled while the
		/// sort label and drop-down remain usable.
		/// </summary>
		private void checkEdit_hideFiles_CheckedChanged(object sender, EventArgs e)
		{
			checkEdit_hideReorganization.Enabled = !checkEdit_cacheEntries.Checked;
			bool hideFilesEnabled = !checkEdit_cacheEntries.Checked && !checkEdit_hideReorganization.Checked;
			checkEdit_hideModifiedFilesInLast.Enabled = hideFilesEnabled;
			lookUpEdit_hideFiles.Enabled = hideFilesEnabled && checkEdit_hideModifiedFilesInLast.Checked;
			labelControl_sortFiles.Enabled = hideFilesEnabled;
			lookUpEdit_sortFiles.Enabled = hideFilesEnabled;
		}

		/// <summary>
		/// Checking the "all" box disables the count spin editor, whose maximum is 4, together with
		/// its label.
		/// </summary>
		private void SpinEdit_ShowLastComports_CheckedChanged(object sender, EventArgs e)
		{
			spinEdit_showLastComportsCount.Enabled = !checkEdit_showLastComportsAll.Checked;
			labelControl_showLastComportsCount.Enabled = !checkEdit_showLastComportsAll.Checked;
		}

		/// <summary>
		/// Unlike the handler above, here the check box disables its own panel's spin editor, whose
		/// maximum is 3, when checked.
		/// </summary>
		private void SpinEdit_ShowLastMinutesToLastDaysSeparation_CheckedChanged(object sender, EventArgs e)
		{
			spinEdit_lastMinutesToLastDaysSeparation.Enabled = !checkEdit_lastMinutesToLastDaysSeparation.Checked;
			labelControl_lastMinutesToLastDaysSeparation.Enabled =
				!checkEdit_lastMinutesToLastDaysSeparation.Checked;
		}

		#endregion

		#region Designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Controls docked to Top are added in reverse screen order: option15 is added first and
		/// ends at the bottom, option0 is added last and sits at the top, so a new row must be
		/// added at the matching position.
		/// </summary>
		private void InitializeComponent()
		{
			checkEdit_option0 = new CheckEdit();
			checkEdit_option1 = new CheckEdit();
			checkEdit_LiveData = new CheckEdit();
			checkEdit_hideOld = new CheckEdit();
			checkEdit_hideAll = new CheckEdit();
			checkEdit_hideMoving = new CheckEdit();
			checkEdit_sortFiles = new CheckEdit();
			checkEdit_option8 = new CheckEdit();
			checkEdit_cacheEntries = new CheckEdit();
			checkEdit_hideReorganization = new CheckEdit();
			checkEdit_hideModifiedFilesInLast = new CheckEdit();
			lookUpEdit_hideFiles = new LookUpEdit();
			labelControl_sortFiles = new LabelControl();
			lookUpEdit_sortFiles = new LookUpEdit();
			checkEdit_option3 = new CheckEdit();
			panelControl_hideFiles = new PanelControl();
			checkEdit_option14 = new CheckEdit();
			checkEdit_showLastComportsAll = new CheckEdit();
			checkEdit_lastMinutesToLastDaysSeparation = new CheckEdit();
			checkEdit_option15 = new CheckEdit();
			panelControl_showLastComports = new PanelControl();
			labelControl_showLastComportsCount = new LabelControl();
			spinEdit_showLastComportsCount = new SpinEdit();
			panelControl_lastMinutesToLastDaysSeparation = new PanelControl();
			labelControl_lastMinutesToLastDaysSeparation = new LabelControl();
			spinEdit_lastMinutesToLastDaysSeparation = new SpinEdit();
			((ISupportInitialize)bs).BeginInit();
			((ISupportInitialize)checkEdit_option0.Properties).BeginInit();
			((ISupportInitialize)checkEdit_option1.Properties).BeginInit();
			((ISupportInitialize)checkEdit_LiveData.Properties).BeginInit();
			((ISupportInitialize)checkEdit_hideOld.Properties).BeginInit();
			((ISupportInitialize)checkEdit_hideAll.Properties).BeginInit();
			((ISupportInitialize)checkEdit_hideMoving.Properties).BeginInit();
			((ISupportInitialize)checkEdit_sortFiles.Properties).BeginInit();
			((ISupportInitialize)checkEdit_option8.Properties).BeginInit();
			((ISupportInitialize)checkEdit_cacheEntries.Properties).BeginInit();
			((ISupportInitialize)checkEdit_hideReorganization.Properties).BeginInit();
			((ISupportInitialize)checkEdit_hideModifiedFilesInLast.Properties).BeginInit();
			((ISupportInitialize)lookUpEdit_hideFiles.Properties).BeginInit();
			((ISupportInitialize)lookUpEdit_sortFiles.Properties).BeginInit();
			((ISupportInitialize)checkEdit_option3.Properties).BeginInit();
			((ISupportInitialize)panelControl_hideFiles).BeginInit();
			panelControl_hideFiles.SuspendLayout();
			((ISupportInitialize)checkEdit_option14.Properties).BeginInit();
			((ISupportInitialize)checkEdit_showLastComportsAll.Properties).BeginInit();
			((ISupportInitialize)checkEdit_lastMinutesToLastDaysSeparation.Properties).BeginInit();
			((ISupportInitialize)checkEdit_option15.Properties).BeginInit();
			((ISupportInitialize)panelControl_showLastComports).BeginInit();
			panelControl_showLastComports.SuspendLayout();
			((ISupportInitialize)spinEdit_showLastComportsCount.Properties).BeginInit();
			((ISupportInitialize)panelControl_lastMinutesToLastDaysSeparation).BeginInit();
			panelControl_lastMinutesToLastDaysSeparation.SuspendLayout();
			((ISupportInitialize)spinEdit_lastMinutesToLastDaysSeparation.Properties).BeginInit();
			SuspendLayout();
			// 
			// checkEdit_option0
			// 
			checkEdit_option0.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 61822), true));
			checkEdit_option0.Dock = DockStyle.Top;
			checkEdit_option0.Location = new Point(0, 0);
			checkEdit_option0.Margin = new Padding(0);
			checkEdit_option0.Name = ResourceStrings.Decrypt("", 63682);
			checkEdit_option0.Properties.Caption = ResourceStrings.Decrypt("", 61301);
			checkEdit_option0.Size = new Size(420, 20);
			checkEdit_option0.TabIndex = 0;
			// 
			// checkEdit_option1
			// 
			checkEdit_option1.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 63452), true));
			checkEdit_option1.Dock = DockStyle.Top;
			checkEdit_option1.Location = new Point(0, 20);
			checkEdit_option1.Margin = new Padding(0);
			checkEdit_option1.Name = ResourceStrings.Decrypt("", 59205);
			checkEdit_option1.Properties.Caption = ResourceStrings.Decrypt("", 62435);
			checkEdit_option1.Size = new Size(420, 20);
			checkEdit_option1.TabIndex = 1;
			// 
			// checkEdit_LiveData
			// 
			checkEdit_LiveData.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 58046), true));
			checkEdit_LiveData.Dock = DockStyle.Top;
			checkEdit_LiveData.Location = new Point(0, 40);
			checkEdit_LiveData.Margin = new Padding(0);
			checkEdit_LiveData.Name = ResourceStrings.Decrypt("", 58108);
			checkEdit_LiveData.Properties.Caption = ResourceStrings.Decrypt("", 58884);
			checkEdit_LiveData.Size = new Size(420, 20);
			checkEdit_LiveData.TabIndex = 2;
			// 
			// checkEdit_hideOld
			// 
			checkEdit_hideOld.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 63592), true));
			checkEdit_hideOld.Dock = DockStyle.Top;
			checkEdit_hideOld.Location = new Point(0, 80);
			checkEdit_hideOld.Margin = new Padding(0);
			checkEdit_hideOld.Name = ResourceStrings.Decrypt("", 62784);
			checkEdit_hideOld.Properties.Caption = ResourceStrings.Decrypt("", 62199);
			checkEdit_hideOld.Size = new Size(420, 20);
			checkEdit_hideOld.TabIndex = 4;
			// 
			// checkEdit_hideAll
			// 
			checkEdit_hideAll.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 63315), true));
			checkEdit_hideAll.Dock = DockStyle.Top;
			checkEdit_hideAll.Location = new Point(0, 100);
			checkEdit_hideAll.Margin = new Padding(0);
			checkEdit_hideAll.Name = ResourceStrings.Decrypt("", 58005);
			checkEdit_hideAll.Properties.Caption = ResourceStrings.Decrypt("", 60061);
			checkEdit_hideAll.Size = new Size(420, 20);
			checkEdit_hideAll.TabIndex = 5;
			// 
			// checkEdit_hideMoving
			// 
			checkEdit_hideMoving.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 62331), true));
			checkEdit_hideMoving.Dock = DockStyle.Top;
			checkEdit_hideMoving.Location = new Point(0, 120);
			checkEdit_hideMoving.Margin = new Padding(0);
			checkEdit_hideMoving.Name = ResourceStrings.Decrypt("", 59166);
			checkEdit_hideMoving.Properties.Caption = ResourceStrings.Decrypt("", 59955);
			checkEdit_hideMoving.Size = new Size(420, 20);
			checkEdit_hideMoving.TabIndex = 6;
			// 
			// checkEdit_sortFiles
			// 
			checkEdit_sortFiles.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 58082), true));
			checkEdit_sortFiles.Dock = DockStyle.Top;
			checkEdit_sortFiles.Location = new Point(0, 140);
			checkEdit_sortFiles.Margin = new Padding(0);
			checkEdit_sortFiles.Name = ResourceStrings.Decrypt("", 57422);
			checkEdit_sortFiles.Properties.Caption = ResourceStrings.Decrypt("", 58131);
			checkEdit_sortFiles.Size = new Size(420, 20);
			checkEdit_sortFiles.TabIndex = 7;
			// 
			// checkEdit_option8
			// 
			checkEdit_option8.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 63586), true));
			checkEdit_option8.Dock = DockStyle.Top;
			checkEdit_option8.Location = new Point(0, 160);
			checkEdit_option8.Margin = new Padding(0);
			checkEdit_option8.Name = ResourceStrings.Decrypt("", 61321);
			checkEdit_option8.Properties.Caption = ResourceStrings.Decrypt("", 60442);
			checkEdit_option8.Size = new Size(420, 20);
			checkEdit_option8.TabIndex = 8;
			// 
			// checkEdit_cacheEntries
			// 
			checkEdit_cacheEntries.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 57571), true));
			checkEdit_cacheEntries.Dock = DockStyle.Top;
			checkEdit_cacheEntries.Location = new Point(0, 180);
			checkEdit_cacheEntries.Margin = new Padding(0);
			checkEdit_cacheEntries.Name = ResourceStrings.Decrypt("", 59992);
			checkEdit_cacheEntries.Properties.Caption = ResourceStrings.Decrypt("", 62344);
			checkEdit_cacheEntries.Size = new Size(420, 20);
			checkEdit_cacheEntries.TabIndex = 9;
			checkEdit_cacheEntries.CheckedChanged += new EventHandler(checkEdit_hideFiles_CheckedChanged);
			// 
			// checkEdit_hideReorganization
			// 
			checkEdit_hideReorganization.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 61271), true));
			checkEdit_hideReorganization.Dock = DockStyle.Top;
			checkEdit_hideReorganization.Location = new Point(0, 200);
			checkEdit_hideReorganization.Margin = new Padding(0);
			checkEdit_hideReorganization.Name = ResourceStrings.Decrypt("", 58252);
			checkEdit_hideReorganization.Properties.Caption = ResourceStrings.Decrypt("", 61627);
			checkEdit_hideReorganization.Size = new Size(420, 20);
			checkEdit_hideReorganization.TabIndex = 10;
			checkEdit_hideReorganization.CheckedChanged += new EventHandler(checkEdit_hideFiles_CheckedChanged);
			// 
			// checkEdit_hideModifiedFilesInLast
			// 
			checkEdit_hideModifiedFilesInLast.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 63115), true));
			checkEdit_hideModifiedFilesInLast.Location = new Point(0, 8);
			checkEdit_hideModifiedFilesInLast.Margin = new Padding(0);
			checkEdit_hideModifiedFilesInLast.Name = ResourceStrings.Decrypt("", 62953);
			checkEdit_hideModifiedFilesInLast.Properties.Caption = ResourceStrings.Decrypt("", 59999);
			checkEdit_hideModifiedFilesInLast.Size = new Size(216, 20);
			checkEdit_hideModifiedFilesInLast.TabIndex = 0;
			checkEdit_hideModifiedFilesInLast.CheckedChanged += new EventHandler(checkEdit_hideFiles_CheckedChanged);
			// 
			// lookUpEdit_hideFiles
			// 
			lookUpEdit_hideFiles.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lookUpEdit_hideFiles.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 61757), true));
			lookUpEdit_hideFiles.Enabled = false;
			lookUpEdit_hideFiles.Location = new Point(225, 8);
			lookUpEdit_hideFiles.Margin = new Padding(0);
			lookUpEdit_hideFiles.Name = ResourceStrings.Decrypt("", 59855);
			lookUpEdit_hideFiles.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			lookUpEdit_hideFiles.Properties.Columns.AddRange(new LookUpColumnInfo[]
			{
				new LookUpColumnInfo(ResourceStrings.Decrypt("", 58284), ResourceStrings.Decrypt("", 60223), 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.Default)
			});
			lookUpEdit_hideFiles.Properties.DisplayMember = ResourceStrings.Decrypt("", 58284);
			lookUpEdit_hideFiles.Properties.NullText = "";
			lookUpEdit_hideFiles.Properties.PopupFormMinSize = new Size(23, 0);
			lookUpEdit_hideFiles.Properties.ShowFooter = false;
			lookUpEdit_hideFiles.Properties.ShowHeader = false;
			lookUpEdit_hideFiles.Properties.ValueMember = ResourceStrings.Decrypt("", 61466);
			lookUpEdit_hideFiles.Size = new Size(192, 20);
			lookUpEdit_hideFiles.TabIndex = 1;
			// 
			// labelControl_sortFiles
			// 
			labelControl_sortFiles.AutoSizeMode = LabelAutoSizeMode.None;
			labelControl_sortFiles.Location = new Point(0, 34);
			labelControl_sortFiles.Margin = new Padding(0);
			labelControl_sortFiles.Name = ResourceStrings.Decrypt("", 63281);
			labelControl_sortFiles.Size = new Size(216, 23);
			labelControl_sortFiles.TabIndex = 2;
			labelControl_sortFiles.Text = ResourceStrings.Decrypt("", 58404);
			// 
			// lookUpEdit_sortFiles
			// 
			lookUpEdit_sortFiles.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lookUpEdit_sortFiles.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 58138), true));
			lookUpEdit_sortFiles.Location = new Point(225, 34);
			lookUpEdit_sortFiles.Margin = new Padding(0);
			lookUpEdit_sortFiles.Name = ResourceStrings.Decrypt("", 63143);
			lookUpEdit_sortFiles.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			lookUpEdit_sortFiles.Properties.Columns.AddRange(new LookUpColumnInfo[]
			{
				new LookUpColumnInfo(ResourceStrings.Decrypt("", 58284), ResourceStrings.Decrypt("", 62993), 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.Default)
			});
			lookUpEdit_sortFiles.Properties.DisplayMember = ResourceStrings.Decrypt("", 58284);
			lookUpEdit_sortFiles.Properties.NullText = "";
			lookUpEdit_sortFiles.Properties.PopupFormMinSize = new Size(23, 0);
			lookUpEdit_sortFiles.Properties.ShowFooter = false;
			lookUpEdit_sortFiles.Properties.ShowHeader = false;
			lookUpEdit_sortFiles.Properties.ValueMember = ResourceStrings.Decrypt("", 61466);
			lookUpEdit_sortFiles.Size = new Size(192, 20);
			lookUpEdit_sortFiles.TabIndex = 3;
			// 
			// checkEdit_option3
			// 
			checkEdit_option3.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 63523), true));
			checkEdit_option3.Dock = DockStyle.Top;
			checkEdit_option3.Location = new Point(0, 60);
			checkEdit_option3.Margin = new Padding(4, 3, 4, 3);
			checkEdit_option3.Name = ResourceStrings.Decrypt("", 60963);
			checkEdit_option3.Properties.Caption = ResourceStrings.Decrypt("", 58150);
			checkEdit_option3.Size = new Size(420, 20);
			checkEdit_option3.TabIndex = 3;
			// 
			// panelControl_hideFiles
			// 
			panelControl_hideFiles.BorderStyle = BorderStyles.NoBorder;
			panelControl_hideFiles.Controls.Add(lookUpEdit_sortFiles);
			panelControl_hideFiles.Controls.Add(labelControl_sortFiles);
			panelControl_hideFiles.Controls.Add(lookUpEdit_hideFiles);
			panelControl_hideFiles.Controls.Add(checkEdit_hideModifiedFilesInLast);
			panelControl_hideFiles.Dock = DockStyle.Top;
			panelControl_hideFiles.Location = new Point(0, 282);
			panelControl_hideFiles.Margin = new Padding(0);
			panelControl_hideFiles.Name = ResourceStrings.Decrypt("", 62561);
			panelControl_hideFiles.Size = new Size(420, 62);
			panelControl_hideFiles.TabIndex = 13;
			// 
			// checkEdit_option14
			// 
			checkEdit_option14.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 60297), true));
			checkEdit_option14.Dock = DockStyle.Top;
			checkEdit_option14.Location = new Point(0, 344);
			checkEdit_option14.Margin = new Padding(0, 5, 0, 0);
			checkEdit_option14.Name = ResourceStrings.Decrypt("", 58952);
			checkEdit_option14.Properties.Caption = ResourceStrings.Decrypt("", 58378);
			checkEdit_option14.Size = new Size(420, 20);
			checkEdit_option14.TabIndex = 14;
			// 
			// checkEdit_showLastComportsAll
			// 
			checkEdit_showLastComportsAll.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			checkEdit_showLastComportsAll.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 62953), true));
			checkEdit_showLastComportsAll.Location = new Point(0, 9);
			checkEdit_showLastComportsAll.Margin = new Padding(0);
			checkEdit_showLastComportsAll.Name = ResourceStrings.Decrypt("", 60329);
			checkEdit_showLastComportsAll.Properties.Caption = ResourceStrings.Decrypt("", 59785);
			checkEdit_showLastComportsAll.Size = new Size(225, 20);
			checkEdit_showLastComportsAll.TabIndex = 0;
			checkEdit_showLastComportsAll.CheckedChanged += new EventHandler(SpinEdit_ShowLastComports_CheckedChanged);
			// 
			// checkEdit_lastMinutesToLastDaysSeparation
			// 
			checkEdit_lastMinutesToLastDaysSeparation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			checkEdit_lastMinutesToLastDaysSeparation.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 60275), true));
			checkEdit_lastMinutesToLastDaysSeparation.Location = new Point(0, 2);
			checkEdit_lastMinutesToLastDaysSeparation.Margin = new Padding(0);
			checkEdit_lastMinutesToLastDaysSeparation.Name = ResourceStrings.Decrypt("", 57913);
			checkEdit_lastMinutesToLastDaysSeparation.Properties.Caption = ResourceStrings.Decrypt("", 60701);
			checkEdit_lastMinutesToLastDaysSeparation.Size = new Size(225, 20);
			checkEdit_lastMinutesToLastDaysSeparation.TabIndex = 0;
			checkEdit_lastMinutesToLastDaysSeparation.CheckedChanged += new EventHandler(SpinEdit_ShowLastMinutesToLastDaysSeparation_CheckedChanged);
			// 
			// checkEdit_option15
			// 
			checkEdit_option15.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 60001), true));
			checkEdit_option15.Dock = DockStyle.Top;
			checkEdit_option15.Location = new Point(0, 364);
			checkEdit_option15.Margin = new Padding(0, 5, 0, 0);
			checkEdit_option15.Name = ResourceStrings.Decrypt("", 57623);
			checkEdit_option15.Properties.Caption = ResourceStrings.Decrypt("", 60912);
			checkEdit_option15.Size = new Size(420, 20);
			checkEdit_option15.TabIndex = 15;
			// 
			// panelControl_showLastComports
			// 
			panelControl_showLastComports.BorderStyle = BorderStyles.NoBorder;
			panelControl_showLastComports.Controls.Add(labelControl_showLastComportsCount);
			panelControl_showLastComports.Controls.Add(spinEdit_showLastComportsCount);
			panelControl_showLastComports.Controls.Add(checkEdit_showLastComportsAll);
			panelControl_showLastComports.Dock = DockStyle.Top;
			panelControl_showLastComports.Location = new Point(0, 220);
			panelControl_showLastComports.Name = ResourceStrings.Decrypt("", 59543);
			panelControl_showLastComports.Size = new Size(420, 34);
			panelControl_showLastComports.TabIndex = 11;
			// 
			// labelControl_showLastComportsCount
			// 
			labelControl_showLastComportsCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			labelControl_showLastComportsCount.AutoSizeMode = LabelAutoSizeMode.None;
			labelControl_showLastComportsCount.Location = new Point(297, 9);
			labelControl_showLastComportsCount.Margin = new Padding(8, 0, 0, 0);
			labelControl_showLastComportsCount.Name = ResourceStrings.Decrypt("", 63381);
			labelControl_showLastComportsCount.Size = new Size(120, 20);
			labelControl_showLastComportsCount.TabIndex = 2;
			labelControl_showLastComportsCount.Text = ResourceStrings.Decrypt("", 58978);
			// 
			// spinEdit_showLastComportsCount
			// 
			spinEdit_showLastComportsCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			spinEdit_showLastComportsCount.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 58807), true));
			spinEdit_showLastComportsCount.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			spinEdit_showLastComportsCount.Location = new Point(225, 9);
			spinEdit_showLastComportsCount.Margin = new Padding(0);
			spinEdit_showLastComportsCount.Name = ResourceStrings.Decrypt("", 60468);
			spinEdit_showLastComportsCount.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			spinEdit_showLastComportsCount.Properties.IsFloatValue = false;
			spinEdit_showLastComportsCount.Properties.MaskSettings.Set(ResourceStrings.Decrypt("", 61308), ResourceStrings.Decrypt("", 59826));
			spinEdit_showLastComportsCount.Properties.MaxLength = 1;
			spinEdit_showLastComportsCount.Properties.MaxValue = new decimal(new int[] { 4, 0, 0, 0 });
			spinEdit_showLastComportsCount.Size = new Size(60, 20);
			spinEdit_showLastComportsCount.TabIndex = 1;
			// 
			// panelControl_lastMinutesToLastDaysSeparation
			// 
			panelControl_lastMinutesToLastDaysSeparation.BorderStyle = BorderStyles.NoBorder;
			panelControl_lastMinutesToLastDaysSeparation.Controls.Add(labelControl_lastMinutesToLastDaysSeparation);
			panelControl_lastMinutesToLastDaysSeparation.Controls.Add(spinEdit_lastMinutesToLastDaysSeparation);
			panelControl_lastMinutesToLastDaysSeparation.Controls.Add(checkEdit_lastMinutesToLastDaysSeparation);
			panelControl_lastMinutesToLastDaysSeparation.Dock = DockStyle.Top;
			panelControl_lastMinutesToLastDaysSeparation.Location = new Point(0, 254);
			panelControl_lastMinutesToLastDaysSeparation.Name = ResourceStrings.Decrypt("", 60963);
			panelControl_lastMinutesToLastDaysSeparation.Size = new Size(420, 28);
			panelControl_lastMinutesToLastDaysSeparation.TabIndex = 12;
			// 
			// labelControl_lastMinutesToLastDaysSeparation
			// 
			labelControl_lastMinutesToLastDaysSeparation.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			labelControl_lastMinutesToLastDaysSeparation.AutoSizeMode = LabelAutoSizeMode.None;
			labelControl_lastMinutesToLastDaysSeparation.Location = new Point(297, 2);
			labelControl_lastMinutesToLastDaysSeparation.Margin = new Padding(8, 0, 0, 0);
			labelControl_lastMinutesToLastDaysSeparation.Name = ResourceStrings.Decrypt("", 63588);
			labelControl_lastMinutesToLastDaysSeparation.Size = new Size(120, 20);
			labelControl_lastMinutesToLastDaysSeparation.TabIndex = 2;
			labelControl_lastMinutesToLastDaysSeparation.Text = ResourceStrings.Decrypt("", 58978);
			// 
			// spinEdit_lastMinutesToLastDaysSeparation
			// 
			spinEdit_lastMinutesToLastDaysSeparation.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			spinEdit_lastMinutesToLastDaysSeparation.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59428), bs, ResourceStrings.Decrypt("", 62226), true));
			spinEdit_lastMinutesToLastDaysSeparation.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			spinEdit_lastMinutesToLastDaysSeparation.Location = new Point(225, 2);
			spinEdit_lastMinutesToLastDaysSeparation.Margin = new Padding(0);
			spinEdit_lastMinutesToLastDaysSeparation.Name = ResourceStrings.Decrypt("", 57794);
			spinEdit_lastMinutesToLastDaysSeparation.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			spinEdit_lastMinutesToLastDaysSeparation.Properties.IsFloatValue = false;
			spinEdit_lastMinutesToLastDaysSeparation.Properties.MaskSettings.Set(ResourceStrings.Decrypt("", 61308), ResourceStrings.Decrypt("", 59826));
			spinEdit_lastMinutesToLastDaysSeparation.Properties.MaxLength = 1;
			spinEdit_lastMinutesToLastDaysSeparation.Properties.MaxValue = new decimal(new int[] { 3, 0, 0, 0 });
			spinEdit_lastMinutesToLastDaysSeparation.Size = new Size(60, 20);
			spinEdit_lastMinutesToLastDaysSeparation.TabIndex = 1;
			// 
			// ElementSelectorModIndOptSheet
			// 
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			Controls.Add(checkEdit_option15);
			Controls.Add(checkEdit_option14);
			Controls.Add(panelControl_hideFiles);
			Controls.Add(panelControl_lastMinutesToLastDaysSeparation);
			Controls.Add(panelControl_showLastComports);
			Controls.Add(checkEdit_hideReorganization);
			Controls.Add(checkEdit_cacheEntries);
			Controls.Add(checkEdit_option8);
			Controls.Add(checkEdit_sortFiles);
			Controls.Add(checkEdit_hideMoving);
			Controls.Add(checkEdit_hideAll);
			Controls.Add(checkEdit_hideOld);
			Controls.Add(checkEdit_option3);
			Controls.Add(checkEdit_LiveData);
			Controls.Add(checkEdit_option1);
			Controls.Add(checkEdit_option0);
			Margin = new Padding(5, 3, 5, 3);
			Name = ResourceStrings.Decrypt("", 57796);
			Size = new Size(420, 428);
			Text = ResourceStrings.Decrypt("", 58198);
			Load += new EventHandler(ElementSelectorModIndOptSheet_Load);
			((ISupportInitialize)bs).EndInit();
			((ISupportInitialize)checkEdit_option0.Properties).EndInit();
			((ISupportInitialize)checkEdit_option1.Properties).EndInit();
			((ISupportInitialize)checkEdit_LiveData.Properties).EndInit();
			((ISupportInitialize)checkEdit_hideOld.Properties).EndInit();
			((ISupportInitialize)checkEdit_hideAll.Properties).EndInit();
			((ISupportInitialize)checkEdit_hideMoving.Properties).EndInit();
			((ISupportInitialize)checkEdit_sortFiles.Properties).EndInit();
			((ISupportInitialize)checkEdit_option8.Properties).EndInit();
			((ISupportInitialize)checkEdit_cacheEntries.Properties).EndInit();
			((ISupportInitialize)checkEdit_hideReorganization.Properties).EndInit();
			((ISupportInitialize)checkEdit_hideModifiedFilesInLast.Properties).EndInit();
			((ISupportInitialize)lookUpEdit_hideFiles.Properties).EndInit();
			((ISupportInitialize)lookUpEdit_sortFiles.Properties).EndInit();
			((ISupportInitialize)checkEdit_option3.Properties).EndInit();
			((ISupportInitialize)panelControl_hideFiles).EndInit();
			panelControl_hideFiles.ResumeLayout(false);
			((ISupportInitialize)checkEdit_option14.Properties).EndInit();
			((ISupportInitialize)checkEdit_showLastComportsAll.Properties).EndInit();
			((ISupportInitialize)checkEdit_lastMinutesToLastDaysSeparation.Properties).EndInit();
			((ISupportInitialize)checkEdit_option15.Properties).EndInit();
			((ISupportInitialize)panelControl_showLastComports).EndInit();
			panelControl_showLastComports.ResumeLayout(false);
			((ISupportInitialize)spinEdit_showLastComportsCount.Properties).EndInit();
			((ISupportInitialize)panelControl_lastMinutesToLastDaysSeparation).EndInit();
			panelControl_lastMinutesToLastDaysSeparation.ResumeLayout(false);
			((ISupportInitialize)spinEdit_lastMinutesToLastDaysSeparation.Properties).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}
