/*
 * Edits a list of trip splitters as the tabs of one tab control. Every tab except the trailing one
 * holds an editor control for the splitter at the same index. Loading settings fills the list,
 * builds one tab per splitter plus a trailing new-tab page, and puts an editor on the first tab.
 * Selecting the trailing page appends a new splitter and a fresh trailing page, so splitters stay
 * aligned index for index with tabs. Header buttons remove or rename the selected splitter, a
 * header double click opens an inline caption editor, and saving copies the list into the settings
 * in tab order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;
using GarraTix;
namespace ZennoDor.Modules.TripsSelector
{
	public partial class TripsSelectorGrpIndOptSheet : ModuleControl
	{
		/// <summary>
		/// Passing true makes any compiled call to this constructor an error; an instance built
		/// this way would have a null shell.
		/// </summary>
		[Obsolete("Use constructor with parameters", true)]
		public TripsSelectorGrpIndOptSheet()
		{
			this.InitializeComponent();
		}

		public TripsSelectorGrpIndOptSheet(IZennoDor shell)
		{
			this.InitializeComponent();
			// Must follow InitializeComponent, which creates textEditCaption and places it on the
			// first page.
			this.InitializeCaptionEditor();
			this.shell = shell;
		}

		private void InitializeCaptionEditor()
		{
			// Moving the editor off the first page onto the tab control leaves that page with no
			// child controls. tabTrips_SelectedPageChanged reads an empty page as one that still
			// needs a splitter editor.
			this.textEditCaption.Parent = this.tabTrips;
			this.textEditCaption.Font = new Font(AppearanceObject.DefaultFont.FontFamily, AppearanceObject.DefaultFont.Size);
			this.textEditCaption.LostFocus += new EventHandler(this.textEditCaption_LostFocus);
		}

		private void OnSaveSettings(object sender, ControlSettingsEventArgs e)
		{
			GrpDevIndSettings grpDevIndSettings = Settings.Find(e) as GrpDevIndSettings;
			bool flag = grpDevIndSettings == null;
			if (!flag)
			{
				// The list order is the tab order, so splitters are stored left to right.
				grpDevIndSettings.DriverIndividualySplitters = this.tripSplitters.ToArray<TripSplitters>();
			}
		}

		private void OnLoadSettings(object sender, ControlSettingsEventArgs e)
		{
			// Kept so every editor control created later receives this same settings id.
			this.settingsId = e.Id;
			GrpDevIndSettings grpDevIndSettings = Settings.Find(e) as GrpDevIndSettings;
			bool flag = grpDevIndSettings == null;
			if (!flag)
			{
				bool flag2 = grpDevIndSettings.DriverIndividualySplitters != null;
				if (flag2)
				{
					// A null or empty stored list leaves tripSplitters empty; tabs are still built
					// below.
					bool flag3 = grpDevIndSettings.DriverIndividualySplitters.Any<TripSplitters>();
					if (flag3)
					{
						this.tripSplitters.AddRange(grpDevIndSettings.DriverIndividualySplitters);
					}
				}
				this.FillTabPages();
				// The designer's selected page sits at index 0. With no stored splitters,
				// AddSplitterControl does nothing and that page remains the trailing new-tab page.
				this.AddSplitterControl(this.tabTrips.SelectedTabPage, 0);
			}
		}

		/// <summary>
		/// Each AddTabPage call appends a page and titles the page at i, so the designer's page
		/// becomes splitter 0 and the last appended page keeps its new-tab name. For two splitters
		/// the pages go [+] to [T0, new] to [T0, T1, new].
		/// </summary>
		private void FillTabPages()
		{
			for (int i = 0; i < this.tripSplitters.Count; i++)
			{
				this.AddTabPage(this.tabTrips, i);
			}
		}

		private void tabTrips_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			// A page that already has a control was set up earlier and is left alone.
			bool flag = e.Page.Controls.Count > 0;
			if (!flag)
			{
				int num = this.GetPageIndex(e.Page);
				bool flag2 = num == -1;
				if (!flag2)
				{
					// Selecting the trailing page turns it into a splitter. CreateSplitter appends
					// entry num, since the list holds exactly num entries then. AddTabPage appends
					// a new trailing page and gives this page the new title.
					bool flag3 = this.IsLastPage(num);
					if (flag3)
					{
						this.CreateSplitter(num);
						this.AddTabPage(this.tabTrips, num);
					}
					this.AddSplitterControl(e.Page, num);
				}
			}
		}

		private bool IsLastPage(int index)
		{
			return index == this.tabTrips.TabPages.Count - 1;
		}

		private void CreateSplitter(int index)
		{
			// Numbering is one-based: index 2 yields the suffix 3 in both the title and the name.
			string text = string.Format(Resources.GrpTripSplitterTitlePrefix, index + 1);
			string name = string.Format("{0} {1}", this.NewSplittersName, index + 1);
			// For the DefSelCtrl_DT controller, the third argument is null instead of the
			// generated name.
			TripSplitters item = (this.shell.SelectorControllerName == "DefSelCtrl_DT")
				? new TripSplitters("DefSelCtrl_DT", text, null, null, new TripSharer[0])
				: new TripSplitters(this.shell.SelectorControllerName, text, name, null, new TripSharer[0]);
			this.tripSplitters.Add(item);
		}

		private void AddSplitterControl(Control parent, int index)
		{
			// No-op when index has no splitter, such as the trailing new-tab page.
			bool flag = index >= this.tripSplitters.Count;
			if (!flag)
			{
				TripsSelectorGrpIndOptSheetControl tripsSelectorGrpIndOptSheetControl = new TripsSelectorGrpIndOptSheetControl(this.shell, this.settingsId, this.tripSplitters[index]);
				tripsSelectorGrpIndOptSheetControl.Dock = DockStyle.Fill;
				tripsSelectorGrpIndOptSheetControl.Parent = parent;
				TripsSelectorGrpIndOptSheetControl item = tripsSelectorGrpIndOptSheetControl;
				parent.Controls.Add(item);
			}
		}

		private int GetPageIndex(XtraTabPage page)
		{
			// Linear search by reference; -1 means the page is not in tabTrips.
			for (int i = 0; i < this.tabTrips.TabPages.Count; i++)
			{
				bool flag = this.tabTrips.TabPages[i] == page;
				if (flag)
				{
					return i;
				}
			}
			return -1;
		}

		private void AddTabPage(XtraTabControl tabControl, int index)
		{
			// The page is appended at the end, but the title goes to the page at index;
			// FillTabPages relies on this shift.
			tabControl.TabPages.Add(Resources.NewTabPageName);
			bool flag = index >= tabControl.TabPages.Count;
			if (!flag)
			{
				tabControl.TabPages[index].Text = this.tripSplitters[index].Title;
			}
		}

		private void tabTrips_CustomHeaderButtonClick(object sender, CustomHeaderButtonEventArgs e)
		{
			ButtonPredefines buttonPredefines = e.Button.Kind;
			// Ellipsis-kind buttons rename, Close removes, and any other kind is ignored.
			if (buttonPredefines != ButtonPredefines.Ellipsis)
			{
				if (buttonPredefines == ButtonPredefines.Close)
				{
					this.RemoveSelectedSplitter((XtraTabControl)sender);
				}
			}
			else
			{
				this.RenameSelectedSplitter((XtraTabControl)sender);
			}
		}

		private void RemoveSelectedSplitter(XtraTabControl tabControl)
		{
			// Removal is refused while only one splitter remains. That count is checked both as
			// tabs (one splitter plus the trailing page) and as list entries.
			bool flag = tabControl.TabPages.Count <= 2;
			if (!flag)
			{
				bool flag2 = this.tripSplitters.Count == 1;
				if (!flag2)
				{
					XtraTabPage selectedTabPage = tabControl.SelectedTabPage;
					int num = this.GetPageIndex(selectedTabPage);
					bool flag3 = num == -1;
					if (!flag3)
					{
						bool flag4 = XtraMessageBox.Show(this, string.Format("{0} {1}", this.RemovalQuestion, this.tripSplitters[num].Path), this.Removal, MessageBoxButtons.YesNo) != DialogResult.Yes;
						if (!flag4)
						{
							// The list entry and the tab are removed at the same index, so the two
							// stay aligned.
							this.tripSplitters.RemoveAt(num);
							selectedTabPage.TabControl.TabPages.Remove(selectedTabPage);
						}
					}
				}
			}
		}

		private void RenameSelectedSplitter(XtraTabControl tabControl)
		{
			int num = this.GetPageIndex(tabControl.SelectedTabPage);
			bool flag = num == -1;
			if (!flag)
			{
				TripSplitters tripSplitters = this.tripSplitters[num];
				DialogField field = new DialogField(this.NewSplittersName);
				// The field starts as NotModified with the current Path; Path changes only if the
				// dialog is accepted.
				field.SetValue(tripSplitters.Path, DialogFieldValueStates.NotModified);
				ConstructorEditCaptionForm dialog = new ConstructorEditCaptionForm();
				dialog.Initialize(this.Icon);

				dialog.FormField = field;
				dialog.PerformAutoScale();
				dialog.ShowDialog(this);
				bool flag2 = dialog.Accepted;
				if (flag2)
				{
					tripSplitters.Path = field.Value;
					// The tab shows Title rather than Path, so Title is read again after the
					// change.
					tabControl.SelectedTabPage.Text = tripSplitters.Title;
				}
			}
		}

		private void tabTrips_MouseDown(object sender, MouseEventArgs e)
		{
			// Only a left double click on a page header starts inline editing, and it edits the
			// selected page.
			bool flag = e.Button == MouseButtons.Left && e.Clicks == 2;
			if (flag)
			{
				XtraTabControl xtraTabControl = (XtraTabControl)sender;
				bool flag2 = xtraTabControl.CalcHitInfo(e.Location).HitTest == XtraTabHitTest.PageHeader;
				if (flag2)
				{
					this.BeginCaptionEdit(xtraTabControl.SelectedTabPage);
				}
			}
		}

		private void BeginCaptionEdit(XtraTabPage page)
		{
			this.textEditCaption.Visible = true;
			this.textEditCaption.Bounds = this.GetCaptionEditBounds(page);
			this.textEditCaption.Text = page.Text;
			this.textEditCaption.BringToFront();
			// Focus is needed so that leaving the editor raises Leave and LostFocus, which end the
			// edit.
			this.textEditCaption.Focus();
		}

		private void textEditCaption_Leave(object sender, EventArgs e)
		{
			this.EndCaptionEdit();
		}

		/// <summary>
		/// Both Leave and LostFocus call this, so it can run twice; the second pass writes the same
		/// text. On a page without a splitter nothing is written and the editor stays visible.
		/// </summary>
		private void EndCaptionEdit()
		{
			XtraTabPage selectedTabPage = this.tabTrips.SelectedTabPage;
			int num = this.GetPageIndex(selectedTabPage);
			bool flag = num == -1;
			if (!flag)
			{
				bool flag2 = num >= this.tripSplitters.Count;
				if (!flag2)
				{
					// The typed text becomes both the splitter's Title and the tab text.
					selectedTabPage.Text = (this.tripSplitters[num].Title = this.textEditCaption.Text);
					this.textEditCaption.Visible = false;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.bindingSource1 = new BindingSource(this.components);
			this.colDescription = new GridColumn();
			this.colName = new GridColumn();
			this.bindingSource2 = new BindingSource(this.components);
			this.tabTrips = new XtraTabControl();
			this.tabPageNew = new XtraTabPage();
			this.textEditCaption = new TextEdit();
			((ISupportInitialize)this.bs).BeginInit();
			((ISupportInitialize)this.bindingSource1).BeginInit();
			((ISupportInitialize)this.bindingSource2).BeginInit();
			((ISupportInitialize)this.tabTrips).BeginInit();
			this.tabTrips.SuspendLayout();
			this.tabPageNew.SuspendLayout();
			((ISupportInitialize)this.textEditCaption.Properties).BeginInit();
			this.SuspendLayout();
			// colDescription
			this.colDescription.Caption = "Description";
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			this.colDescription.OptionsColumn.AllowMove = false;
			this.colDescription.Visible = true;
			this.colDescription.VisibleIndex = 0;
			this.colDescription.Width = 222;
			// colName
			this.colName.Caption = "Name";
			this.colName.FieldName = "SplitterName";
			this.colName.Name = "colName";
			this.colName.OptionsColumn.AllowMove = false;
			this.colName.OptionsColumn.FixedWidth = true;
			this.colName.Visible = true;
			this.colName.VisibleIndex = 1;
			this.colName.Width = 128;
			// tabTrips
			this.tabTrips.CustomHeaderButtons.AddRange(new CustomHeaderButton[]
			{
				new CustomHeaderButton(),
				new CustomHeaderButton(ButtonPredefines.Close)
			});
			this.tabTrips.Dock = DockStyle.Fill;
			this.tabTrips.Location = new Point(0, 0);
			this.tabTrips.Name = "tabTrips";
			this.tabTrips.SelectedTabPage = this.tabPageNew;
			this.tabTrips.Size = new Size(749, 459);
			this.tabTrips.TabIndex = 0;
			this.tabTrips.TabPages.AddRange(new XtraTabPage[]
			{
				this.tabPageNew
			});
			this.tabTrips.SelectedPageChanged += new TabPageChangedEventHandler(this.tabTrips_SelectedPageChanged);
			this.tabTrips.CustomHeaderButtonClick += new CustomHeaderButtonEventHandler(this.tabTrips_CustomHeaderButtonClick);
			this.tabTrips.MouseDown += new MouseEventHandler(this.tabTrips_MouseDown);
			// tabPageNew
			this.tabPageNew.Controls.Add(this.textEditCaption);
			this.tabPageNew.Name = "tabPageNew";
			this.tabPageNew.Size = new Size(743, 431);
			this.tabPageNew.Text = "+";
			// textEditCaption
			this.textEditCaption.Location = new Point(3, 12);
			this.textEditCaption.Name = "textEditCaption";
			this.textEditCaption.Size = new Size(91, 20);
			this.textEditCaption.TabIndex = 2;
			this.textEditCaption.Visible = false;
			this.textEditCaption.Leave += new EventHandler(this.textEditCaption_Leave);
			// TripsSelectorGrpIndOptSheet
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tabTrips);
			this.Name = "TripsSelectorGrpIndOptSheet";
			this.Size = new Size(749, 459);
			this.Text = Resources.NewSplittersName;
			this.SaveSettings += new ControlSettingsEventHandler(this.OnSaveSettings);
			this.LoadSettings += new ControlSettingsEventHandler(this.OnLoadSettings);
			((ISupportInitialize)this.bs).EndInit();
			((ISupportInitialize)this.bindingSource1).EndInit();
			((ISupportInitialize)this.bindingSource2).EndInit();
			((ISupportInitialize)this.tabTrips).EndInit();
			this.tabTrips.ResumeLayout(false);
			this.tabPageNew.ResumeLayout(false);
			((ISupportInitialize)this.textEditCaption.Properties).EndInit();
			this.ResumeLayout(false);
		}

		private void textEditCaption_LostFocus(object sender, EventArgs e)
		{
			this.EndCaptionEdit();
		}

		[TranslatableAttribute]
		public string NewSplittersName = Resources.NewSplittersName;

		[TranslatableAttribute]
		public string RemovalQuestion = Resources.GrpTripSplitterRemovalQuestion;

		[TranslatableAttribute]
		public string Removal = Resources.GrpTripSplitterRemoval;

		/// <summary>
		/// Entry i belongs to tab page i; the trailing tab has no entry.
		/// </summary>
		private readonly List<TripSplitters> tripSplitters = new List<TripSplitters>();

		private readonly IZennoDor shell;

		private Guid settingsId;

		private const int NoIndex = -1;

		private IContainer components;

		private BindingSource bindingSource1;

		private GridColumn colDescription;

		private GridColumn colName;

		private BindingSource bindingSource2;

		private XtraTabControl tabTrips;

		private XtraTabPage tabPageNew;

		private TextEdit textEditCaption;
	}
}
