/*
 * Builds and removes the main form's DevExpress bar items for installed modules, dock-panel menu
 * entries, scheme menus and template lookups, and sends progress status to the status bar and
 * Windows taskbar. Module menu descriptors (AGBarItem) are turned recursively into BarItems that
 * are registered with barManager and tagged with their descriptor, and are later removed by
 * walking the same link tree. The visibility of a dock panel is worked out by climbing its parent
 * panels, and that result sets the checked and enabled state of the panel's menu item. Scheme
 * menus are rebuilt from Shell.Schemes on each refresh, after the old items are removed.
 * IProgressStatus setters move to the UI thread with BeginInvoke when they are called from another
 * thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using Microsoft.WindowsAPICodePack.Taskbar;

namespace ZennoDor
{
	public partial class MainForm : CustomMainForm, IProgressStatus
	{
		#region "Bar Elements"
		/// <summary>
		/// Converts descriptors into bar items, recursing into submenus. With no parentBarSubItem,
		/// items go on the module toolbar and the caption is used only as the hint; inside a
		/// submenu the caption is shown. Begin/EndUpdate wrap the whole batch, so the bar redraws
		/// once.
		/// </summary>
		internal void AddModuleMenuItems(InstalledModule moduleinstall, AGBarItem[] pvMenuItems, BarSubItem parentBarSubItem = null, AGBarMenu parentAGBarMenu = null)
		{
			if (parentBarSubItem == null) {
				moduleinstall.Toolbar.BeginUpdate();
			}
			else {
				parentBarSubItem.BeginUpdate();
			}
			foreach (AGBarItem _item in pvMenuItems) {
				BarItem _barItem;
				// A menu descriptor becomes a BarSubItem, and its children are built into it by
				// recursion. The same parentAGBarMenu is passed down, so nested levels take their
				// provider and module from the same source.
				if ((_item is AGBarMenu)) {
					var _barPopup = (AGBarMenu) _item;
					_barPopup._AddItems = this.wqq;
					_barPopup._ClearItems = this.wqq;
					var _barSubItem = new BarSubItem();
					_barSubItem.PaintStyle = BarItemPaintStyle.CaptionInMenu;
					_barSubItem.Popup += wqw;
					// A menu with null Items stays an empty submenu.
					if (_barPopup.Items != null) {
						this.AddModuleMenuItems(moduleinstall, _barPopup.Items, _barSubItem, parentAGBarMenu);
					}
					if (parentAGBarMenu != null) {
						_barSubItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
					}
					_barItem = _barSubItem;
				}
				else if ((_item is AGBarCheck)) {
					var _barCheck = (AGBarCheck) _item;
					_barCheck.GetChecked = this.wqq;
					_barCheck.SetChecked = this.wqq;
					var _barCheckItem = new BarCheckItem();
					_barCheckItem.Checked = _barCheck.Checked;
					_barCheckItem.GroupIndex = _barCheck.GroupIndex;
					_barItem = _barCheckItem;
					_barCheckItem.CheckedChanged += wrl;
				}
				else if ((_item is AGBarButton)) {
					_barItem = new BarButtonItem();
				}
				else {
					// Any descriptor that is not a menu, check or button becomes a BarStaticItem,
					// but it still gets the shared click handler below.
					_barItem = new BarStaticItem();
				}
				// Top-level items take ShellProvider and Module from the install record; items
				// under an AGBarMenu take them from that menu.
				if (parentAGBarMenu == null) {
					_item.ShellProvider = moduleinstall.ShellProvider;
					_item.Module = moduleinstall.Module;
				}
				else {
					_item.ShellProvider = parentAGBarMenu.ShellProvider;
					_item.Module = parentAGBarMenu.Module;
				}
				// These callbacks let the descriptor push later caption, glyph, visibility and
				// enabled changes back into the bar item.
				_item.SetCaption = this.wqq;
				_item.SetGlyph = this.wqq;
				_item.SetVisible = this.wqq;
				_item.SetEnabled = wqr;
				_barItem.Manager = barManager;
				if (parentBarSubItem == null) {
					_barItem.Hint = _item.Caption;
				}
				else {
					_barItem.Caption = _item.Caption;
				}
				_barItem.Glyph = _item.Glyph;
				_barItem.Visibility = _item.Visible ? BarItemVisibility.Always : BarItemVisibility.Never;
				_barItem.Enabled = _item.Enabled;
				// The descriptor is kept in Tag so that the click and check handlers can get it
				// back from the bar item.
				_barItem.Tag = _item;
				_barItem.ItemClick += wrk;
				barManager.Items.Add(_barItem);
				if (parentBarSubItem == null) {
					// BeginGroup is set on the returned link, not on the item, so it places a
					// separator before this entry in this container only.
					moduleinstall.Toolbar.AddItem(_barItem).BeginGroup = _item.BeginGroup;
				}
				else {
					parentBarSubItem.AddItem(_barItem).BeginGroup = _item.BeginGroup;
				}
			}
			if (parentBarSubItem == null) {
				moduleinstall.Toolbar.EndUpdate();
			}
			else {
				parentBarSubItem.EndUpdate();
			}
		}

		/// <summary>
		/// Does nothing when the toolbar is not in barManager.Bars, so a second call for the same
		/// module finds index -1 and returns.
		/// </summary>
		internal void RemoveModuleToolbar(InstalledModule moduleinstall)
		{
			var _toolBar = moduleinstall.Toolbar;
			var _index = barManager.Bars.IndexOf(_toolBar);
			if (_index >= 0) {
				barManager.Bars.RemoveAt(_index);
				_toolBar.BeginUpdate();
				this.RemoveBarItems(_toolBar.LinksPersistInfo);
				_toolBar.EndUpdate();
			}
		}

		private void RemoveBarItems(LinksInfo pvLinksInfo)
		{
			if (pvLinksInfo != null) {
				// Each pass takes the first link, unhooks its handlers and removes its item from
				// barManager; the loop ends once the collection is empty.
				while (pvLinksInfo.Count > 0) {
					var _barItem = pvLinksInfo[0].Item;
					_barItem.ItemClick -= wrk;
					barManager.Items.Remove(_barItem);
					if ((_barItem is BarCheckItem)) {
						((BarCheckItem) _barItem).CheckedChanged -= wrl;
					}
					else if ((_barItem is BarSubItem)) {
						((BarSubItem) _barItem).Popup -= wqw;
						// Sub items are emptied recursively after Popup is unhooked, so nested
						// items are also unregistered from barManager.
						_barItem.BeginUpdate();
						this.RemoveBarItems(((BarSubItem) _barItem).LinksPersistInfo);
						_barItem.EndUpdate();
					}
				}
			}
		}

		/// <summary>
		/// A host panel or float panel may be a DockPanel, which is removed from its dock manager,
		/// or a plain container, which only loses the view. Clearing Tag means
		/// setPanelMenuItemCheckState no longer finds a menu item for it.
		/// </summary>
		internal void RemoveDockModule(DockModule pvDockModule)
		{
			pvDockModule.ModuleView.Dock = DockStyle.None;
			if ((pvDockModule.Panel is DockPanel)) {
				pvDockModule.Panel.Tag = null;
				dockManager.RemovePanel((DockPanel) pvDockModule.Panel);
			}
			else if (pvDockModule.Panel != null) {
				pvDockModule.Panel.Tag = null;
				pvDockModule.Panel.Controls.Remove(pvDockModule.ModuleView);
			}
			if ((pvDockModule.FloatPanel is DockPanel)) {
				pvDockModule.FloatPanel.Tag = null;
				Shell.MainForm.dockManager.RemovePanel((DockPanel) pvDockModule.FloatPanel);
			}
			else if (pvDockModule.FloatPanel != null) {
				pvDockModule.FloatPanel.Tag = null;
				pvDockModule.FloatPanel.Controls.Remove(pvDockModule.ModuleView);
			}
			// A null MenuItem is allowed and skips the menu cleanup; a non-null item of another
			// type makes the cast throw.
			var _barItem = (BarCheckItem) pvDockModule.MenuItem;
			if (_barItem != null) {
				_barItem.Tag = null;
				_barItem.ItemClick -= OnTogglePanelItemClick;
				barManager.Items.Remove(_barItem);
			}
		}

		/// <summary>
		/// Template menu items carry a Tuple&lt;string, string&gt; in Tag, and Item1 is the name.
		/// The index counts links of wny from the start, the same way GetTemplateNames does.
		/// </summary>
		internal string GetTemplateName(int index)
		{
			return ((Tuple<string, string>) wny.LinksPersistInfo[index].Item.Tag).Item1;
		}

		/// <summary>
		/// Templates are the links before the first BeginGroup link. For links [A, B, |C], the
		/// result is the captions of A and B.
		/// </summary>
		internal string[] GetTemplateCaptions()
		{
			var _schemeFileContent = new List<string>();
			foreach (LinkPersistInfo link in wny.LinksPersistInfo) {
				if (link.BeginGroup) {
					break;
				}
				_schemeFileContent.Add(link.Item.Caption);
			}
			return _schemeFileContent.ToArray();
		}

		/// <summary>
		/// Uses the same range as GetTemplateCaptions, so both arrays share the same indexes.
		/// </summary>
		internal string[] GetTemplateNames()
		{
			var _schemeFileContent = new List<string>();
			foreach (LinkPersistInfo link in wny.LinksPersistInfo) {
				if (link.BeginGroup) {
					break;
				}
				_schemeFileContent.Add(((Tuple<string, string>) link.Item.Tag).Item1);
			}
			return _schemeFileContent.ToArray();
		}

		/// <summary>
		/// Tag is the Tuple that CreateDockMenuItem stores, and Item2 is the panel's menu check
		/// item. Visible gives checked and enabled, Hidden gives unchecked and enabled, and
		/// AutoHide gives checked but disabled. The method then recurses into child panels so that
		/// the items of nested panels are updated too.
		/// </summary>
		internal override void setPanelMenuItemCheckState(DockPanel pvDockPanel)
		{
			var _tag = (Tuple<InstalledModule, object>) pvDockPanel.Tag;
			if (_tag != null) {
				var _barItem = (BarCheckItem) _tag.Item2;
				switch (GetEffectiveVisibility(pvDockPanel)) {
					case DockVisibility.Visible:
						_barItem.Checked = true;
						_barItem.Enabled = true;
						break;
					case DockVisibility.Hidden:
						_barItem.Checked = false;
						_barItem.Enabled = true;
						break;
					case DockVisibility.AutoHide:
						_barItem.Checked = true;
						_barItem.Enabled = false;
						break;
				}
			}
			int i = 0;
			while (i < pvDockPanel.Count) {
				setPanelMenuItemCheckState(pvDockPanel[i]);
				i = ++i;
			}
		}

		/// <summary>
		/// Walks the control tree and calls ExceptionHandling.ReportErrorsInControl on each
		/// ModuleControl. It recurses only into ControlContainer and DockPanel children and skips
		/// other controls.
		/// </summary>
		internal override void firePanelVisibleChanged(Control pvControl)
		{
			if (pvControl.Controls.Count == 0) {
				return;
			}
			foreach (Control _control in pvControl.Controls) {
				if ((_control is ModuleControl)) {
					ExceptionHandling.ReportErrorsInControl((ModuleControl) _control);
				}
				else if ((_control is ControlContainer || _control is DockPanel)) {
					firePanelVisibleChanged(_control);
				}
			}
		}

		internal void ShowSmartPackagesButton(bool isSmartPackagesInstalled)
		{
			smartPackagesButton.Visibility = (isSmartPackagesInstalled ?
				BarItemVisibility.Always :
				BarItemVisibility.Never);
		}

		/// <summary>
		/// For a PanelControl host, the module counts as shown only when its view is the first
		/// control; a null or empty host gives false. For a DockPanel in AutoHide, a docked module
		/// is shown only while the panel is slid out, and a floating one always counts as shown.
		/// </summary>
		internal bool IsModuleShown(DockModule dockmodule, bool isFloating)
		{
			var _dockPanel = dockmodule.Panel as DockPanel;
			if (_dockPanel == null) {
				var _panelControl = dockmodule.Panel as PanelControl;
				if (_panelControl == null || _panelControl.Controls.Count == 0) {
					return false;
				}
				return dockmodule.ModuleView == _panelControl.Controls[0];
			}
			switch (GetEffectiveVisibility(_dockPanel)) {
				case DockVisibility.Visible:
					return true;
				case DockVisibility.Hidden:
					return false;
				case DockVisibility.AutoHide:
					if (!isFloating) {
						return dockmodule.Panel.Visible;
					}
					return true;
			}
			return false;
		}

		/// <summary>
		/// Acts only on DockPanel hosts, and only when the requested state differs from the
		/// effective one. After a visible or hidden toggle, the menu check state is synced and
		/// errors are reported. AutoHide panels slide in or out instead of being hidden.
		/// </summary>
		internal void SetModuleVisible(DockModule dockmodule, bool visible)
		{
			var _dockPanel = dockmodule.Panel as DockPanel;
			if (_dockPanel == null) {
				return;
			}
			switch (GetEffectiveVisibility(_dockPanel)) {
				case DockVisibility.Visible:
					if (!visible) {
						_dockPanel.Visible = false;
						setPanelMenuItemCheckState(_dockPanel);
						firePanelVisibleChanged(_dockPanel);
					}
					break;
				case DockVisibility.Hidden:
					if (visible) {
						_dockPanel.Visible = true;
						setPanelMenuItemCheckState(_dockPanel);
						firePanelVisibleChanged(_dockPanel);
					}
					break;
				case DockVisibility.AutoHide:
					if (visible) {
						_dockPanel.ShowSliding();
					}
					else {
						_dockPanel.HideSliding();
					}
					break;
			}
		}

		internal void UpdatePanelIndex(DockModule dockmodule)
		{
			// IndexOf gives -1 when the anchor panel is not a root panel, and that value is
			// assigned as it is.
			var _index = wuc.DockManager.RootPanels.IndexOf(dockmodule.AnchorPanel);
			if ((dockmodule.Panel is DockPanel)) {
				((DockPanel) dockmodule.Panel).Index = _index;
			}
			if ((dockmodule.FloatPanel is DockPanel)) {
				((DockPanel) dockmodule.FloatPanel).Index = _index;
			}
		}

		internal void UpdateModuleTitle(DockModule dockmodule, bool isSmartPackages)
		{
			var _title = dockmodule.Title;
			// For example, title "Log" with owner caption "Tools" becomes "Log - (Tools)".
			if (isSmartPackages) {
				_title = String.Format("{0} - ({1})", _title, dockmodule.Owner.Caption);
			}
			if ((dockmodule.Panel is DockPanel)) {
				dockmodule.Panel.Text = _title;
			}
			if ((dockmodule.FloatPanel is DockPanel)) {
				dockmodule.FloatPanel.Text = _title;
			}
			if ((dockmodule.MenuItem is BarItem)) {
				((BarItem) dockmodule.MenuItem).Caption = _title;
			}
		}
		#endregion

		#region "IProgressStatus"
		/// <summary>
		/// When called off the UI thread, the update is queued with BeginInvoke and the setter
		/// returns without waiting for it.
		/// </summary>
		string IProgressStatus.Text {
			set {
				if (this.InvokeRequired) {
					this.BeginInvoke(new Action(() => {
						statusInfoItem.Caption = value;
						statusInfoItem.Refresh();
					}));
					return;
				}
				statusInfoItem.Caption = value;
				statusInfoItem.Refresh();
			}
		}

		string IProgressStatus.OLEText {
			set {
				// Any exception, such as BeginInvoke being called before the window handle exists,
				// is swallowed, so the status text update is simply lost.
				try {
					if (this.InvokeRequired) {
						this.BeginInvoke(new Action(() => {
							SetStatusCaption(value);
						}));
					}
					else {
						SetStatusCaption(value);
					}
				}
				catch {
				}
			}
		}

		private void SetStatusCaption(string progressItemCaption)
		{
			oleTextItem.Caption = progressItemCaption;
			oleTextItem.Refresh();
		}

		int IProgressStatus.Max {
			set {
				// This Maximum is also the total that SetProgressValue passes to the taskbar.
				Action<int> _setMaximum = maximum => progressBarRepositoryItem.Maximum = maximum;
				if (this.InvokeRequired) {
					this.BeginInvoke(new Action(() => {
						_setMaximum(value);
					}));
					return;
				}
				_setMaximum(value);
			}
		}

		int IProgressStatus.Value {
			set {
				if (this.InvokeRequired) {
					this.BeginInvoke(new Action(() => {
						SetProgressValue(value);
					}));
					return;
				}
				SetProgressValue(value);
			}
		}

		private void SetProgressValue(int value)
		{
			progressBarItem.EditValue = value;
			progressBarItem.Refresh();
			// The taskbar progress is shown only when the taskbar is supported. It uses the same maximum as the
			// status-bar progress.
			if (IsTaskbarSupported) {
				TaskbarManager.Instance.SetProgressValue(value, progressBarRepositoryItem.Maximum);
			}
		}
		#endregion

		#region "AGScheme Elements"
		internal void RefreshSchemeMenus()
		{
			FillSchemeMenu();
			FillRemoveSchemeMenu();
		}

		/// <summary>
		/// Removes the old scheme items together with their click handler, then adds one check item
		/// per scheme, sorted by AGSchemeComparer. When the recently used list is not empty, only
		/// schemes whose GUID is in it stay visible; an empty list leaves all of them visible.
		/// </summary>
		private void FillSchemeMenu()
		{
			var _aGSchemes = Shell.Schemes.Items.ToList();
			_aGSchemes.Sort(new AGSchemeComparer());
			while (wnt.LinksPersistInfo.Count > 0) {
				wnt.LinksPersistInfo[0].Item.ItemClick -= wre;
				barManager.Items.Remove(wnt.LinksPersistInfo[0].Item);
			}
			var _schemeBarItems = new BarItem[_aGSchemes.Count];
			int i = 0, _to = _aGSchemes.Count;
			while (i < _to) {
				_schemeBarItems[i] = CreateSchemeCheckItem(_aGSchemes[i]);
				i = ++i;
			}
			wnt.AddItems(_schemeBarItems);
			if (!_recentlyUsedSchemes.Any()) {
				return;
			}
			foreach (BarItemLink _itemLink in wnt.ItemLinks) {
				var _scheme = (AGScheme) _itemLink.Item.Tag;
				_itemLink.Visible = _recentlyUsedSchemes.Contains((_scheme.SchemeFileGUID));
			}
		}

		private void FillRemoveSchemeMenu()
		{
			// While wqp is hidden its items are not rebuilt, so they stay as they were until a
			// refresh runs with wqp visible.
			if (wqp.Visibility == BarItemVisibility.Never) {
				return;
			}
			var _aGSchemes = Shell.Schemes.Items.ToList();
			_aGSchemes.Sort(new AGSchemeComparer());
			while (wqp.LinksPersistInfo.Count > 0) {
				wqp.LinksPersistInfo[0].Item.ItemClick -= wre;
				barManager.Items.Remove(wqp.LinksPersistInfo[0].Item);
			}
			var _schemeBarItems = new BarItem[_aGSchemes.Count];
			int i = 0, _to = _aGSchemes.Count;
			while (i < _to) {
				_schemeBarItems[i] = CreateRemoveSchemeItem(_aGSchemes[i]);
				i = ++i;
			}
			wqp.AddItems(_schemeBarItems);
			if (!_recentlyUsedSchemes.Any()) {
				return;
			}
			foreach (BarItemLink _itemLink in wqp.ItemLinks) {
				var _scheme = (AGScheme) _itemLink.Item.Tag;
				_itemLink.Visible = _recentlyUsedSchemes.Contains((_scheme.SchemeFileGUID));
			}
		}

		/// <summary>
		/// The hint is either the missing-file string or the file path plus the text that wqq
		/// returns. GroupIndex 1 puts all scheme items in one check group. The current scheme is
		/// checked and enabled only when its title file exists; other schemes keep the default
		/// enabled state.
		/// </summary>
		private BarCheckItem CreateSchemeCheckItem(AGScheme scheme)
		{
			var _caption = AGFileInfo.DescriptiveCaption(scheme);
			var _item = new BarCheckItem(barManager);
			string _superTipItem2;
			if (!File.Exists(scheme.SchemeTitleFile)) {
				_superTipItem2 = Shell.Schemes.Strings.str_FileIsntCreated;
			}
			else {
				_superTipItem2 =
					String.Format(PresentationResourceProvider.TRR101391,
						Shell.Schemes.Strings.str_File, scheme.SchemeTitleFile,
						wqq(scheme,
							Shell.Schemes.Strings.str_FileCreated,
							Shell.Schemes.Strings.str_FileModified));
			}
			_item.Hint = _superTipItem2;
			_item.Caption = _caption;
			_item.Tag = scheme;
			_item.GroupIndex = 1;
			_item.ItemClick += wre;
			if (scheme == Shell.Schemes.currentScheme) {
				_item.Checked = true;
				_item.Enabled = File.Exists(Shell.Schemes.currentScheme.SchemeTitleFile);
			}
			return _item;
		}

		/// <summary>
		/// Builds the hint the same way as CreateSchemeCheckItem. A click goes to the removal
		/// confirmation, not to scheme selection.
		/// </summary>
		private BarButtonItem CreateRemoveSchemeItem(AGScheme scheme)
		{
			var _item = new BarButtonItem(barManager, AGFileInfo.DescriptiveCaption(scheme));
			string _superTipItem2;
			if (!File.Exists(scheme.SchemeTitleFile)) {
				_superTipItem2 = Shell.Schemes.Strings.str_FileIsntCreated;
			}
			else {
				_superTipItem2 =
					String.Format(PresentationResourceProvider.TRR101391,
						Shell.Schemes.Strings.str_File, scheme.SchemeTitleFile,
						wqq(scheme,
							Shell.Schemes.Strings.str_FileCreated,
							Shell.Schemes.Strings.str_FileModified));
			}
			_item.Hint = _superTipItem2;
			_item.Tag = scheme;
			_item.GroupIndex = 1;
			_item.ItemClick += OnRemoveSchemeItemClick;
			if (scheme == Shell.Schemes.currentScheme) {
				_item.Enabled = File.Exists(Shell.Schemes.currentScheme.SchemeTitleFile);
			}
			return _item;
		}

		private void OnRemoveSchemeItemClick(object sender, ItemClickEventArgs e)
		{
			var _barButtonItem = e.Item as BarButtonItem;
			if (_barButtonItem == null) {
				return;
			}
			var _aGScheme = (AGScheme) _barButtonItem.Tag;
			// Button2 (No) is the default button, so pressing Enter does not remove the scheme.
			if (
				XtraMessageBox.Show(String.Format(str_RemoveSchemeQuestion, AGFileInfo.DescriptiveCaption(_aGScheme)),
					Shell.ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2) != DialogResult.Yes) {
				return;
			}
			Shell.RemoveScheme(_aGScheme);
			// Both menus are rebuilt so that the removed scheme drops out of each.
			RefreshSchemeMenus();
		}

		/// <summary>
		/// When wtp is null, the item toggles a DockPanel. The panel's Tag links the owner and this
		/// item so that setPanelMenuItemCheckState can find it, and the check state is synced at
		/// once. Otherwise the item is a radio entry in group idx, checked when the view is the
		/// first control of its panel.
		/// </summary>
		internal Component CreateDockMenuItem(DockModule dm, int idx = 0)
		{
			var _barItem = new BarCheckItem(barManager);
			var _iKeyCode = dm.ModuleView.MenuShortcut;
			if (wtp == null) {
				var _dockPanel = dm.Panel as DockPanel;
				_barItem.AllowAllUp = false;
				_barItem.PaintStyle = BarItemPaintStyle.Caption;
				_barItem.Caption = _dockPanel.Text;
				_dockPanel.Tag = new Tuple<InstalledModule, object>(dm.Owner, _barItem);
				_barItem.Tag = dm;
				// The shortcut is given only if no registered item already uses that key, so the
				// first module to claim a key keeps it.
				if (_iKeyCode != Keys.None) {
					bool blnAssigned = false;
					foreach (BarItem bi in barManager.Items) {
						if (bi.ItemShortcut.Key == _iKeyCode) {
							blnAssigned = true;
							break;
						}
					}
					if (!blnAssigned) {
						_barItem.ItemShortcut = new BarShortcut(_iKeyCode);
					}
				}
				_barItem.ItemClick += OnTogglePanelItemClick;
				setPanelMenuItemCheckState(_dockPanel);
				firePanelVisibleChanged(_dockPanel);
				// The item is inserted at the position of woj's first link in classicMenu.
				classicMenu.InsertItem(woj.Links[0], _barItem);
			}
			else {
				_barItem.AllowAllUp = false;
				_barItem.PaintStyle = BarItemPaintStyle.Caption;
				// When the constructor form is open, the caption also names the owning module, as
				// in "Log - (Tools)".
				_barItem.Caption = Shell.GetConstructorForm() == null ?
						dm.Title : String.Format("{0} - ({1})", dm.Title, dm.Owner.Caption);
				_barItem.GroupIndex = idx;
				_barItem.Tag = dm;
				if (_iKeyCode != Keys.None) {
					bool blnAssigned = false;
					foreach (BarItem bi in barManager.Items) {
						if (bi.ItemShortcut.Key == _iKeyCode) {
							blnAssigned = true;
							break;
						}
					}
					if (!blnAssigned) {
						_barItem.ItemShortcut = new BarShortcut(_iKeyCode);
					}
				}
				_barItem.ItemClick += OnTogglePanelItemClick;
				_barItem.CheckStyle = BarCheckStyles.Radio;
				_barItem.Checked = dm.Panel.Controls.IndexOf(dm.ModuleView) == 0;
				classicMenu.InsertItem(woj.Links[0], _barItem);
			}
			return _barItem;
		}

		/// <summary>
		/// Climbs the parent chain for as long as each panel is Visible; the first non-Visible
		/// state wins. For example, a Visible tab inside an AutoHide container gives AutoHide, and
		/// a chain that is Visible up to the root gives Visible.
		/// </summary>
		private DockVisibility GetEffectiveVisibility(DockPanel pvDockPanel)
		{
			DockVisibility _visibility;
			var _panel = pvDockPanel;
			while (true) {
				_visibility = _panel.Visibility;
				if (_visibility != DockVisibility.Visible) {
					break;
				}
				if (_panel.ParentPanel == null) {
					break;
				}
				_panel = _panel.ParentPanel;
			}
			return _visibility;
		}
		#endregion

		#region "Events"
		/// <summary>
		/// Removes leading links up to the first BeginGroup link, clearing each Tag and unhooking
		/// the toggle handler. Links from the separator onward are kept.
		/// </summary>
		internal void ClearDockMenu()
		{
			while (classicMenu.LinksPersistInfo.Count > 0) {
				if (classicMenu.LinksPersistInfo[0].BeginGroup) {
					break;
				}
				classicMenu.LinksPersistInfo[0].Item.Tag = null;
				classicMenu.LinksPersistInfo[0].Item.ItemClick -= OnTogglePanelItemClick;
				barManager.Items.Remove(classicMenu.LinksPersistInfo[0].Item);
			}
		}

		/// <summary>
		/// This method and the three that follow do nothing while no constructor form is open.
		/// </summary>
		internal void WireConstructorSchemeLookUp()
		{
			if (Shell.GetConstructorForm() != null) {
				Shell.GetConstructorForm().WireSchemeLookUp();
			}
		}

		internal void SaveConstructorSettings()
		{
			if (Shell.GetConstructorForm() != null) {
				Shell.GetConstructorForm().SaveSettingsAndRefreshModules();
			}
		}

		internal void LoadConstructorSchemeEditors()
		{
			if (Shell.GetConstructorForm() != null) {
				Shell.GetConstructorForm().LoadSchemeEditors();
			}
		}

		internal void FinishConstructorSchemeRefresh()
		{
			if (Shell.GetConstructorForm() != null) {
				Shell.GetConstructorForm().FinishSchemeRefresh();
			}
		}

		/// <summary>
		/// Opens the updater modally. A call while it is already visible does nothing, and with
		/// isFirstCheckOnly it is skipped once Shell reports the update check as done.
		/// </summary>
		internal void ShowUpdater(bool isFirstCheckOnly = false)
		{
			if (updaterForm.Visible) {
				return;
			}
			if (isFirstCheckOnly) {
				if (Shell.IsUpdateCheckDone()) {
					return;
				}
			}
			updaterForm.ShowDialog(this);
		}

		internal void UpdateSchemeCommands()
		{
			wqd.Enabled = Shell.Schemes.currentScheme != null;
			// With a current scheme wqg is always enabled; without one it depends on
			// CanCreateScheme.
			wqg.Enabled = (Shell.Schemes.currentScheme == null ?
				Shell.Schemes.CanCreateScheme() :
				true);
		}

		internal void UpdateNewSchemeCommand()
		{
			wnm.Enabled = Shell.Schemes.currentScheme == null;
		}

		internal void UpdateSchemeDependentCommand()
		{
			wqm.Enabled = Shell.Schemes.currentScheme != null;
		}

		internal void MarkModified()
		{
			// Only sets wmu; no method here clears it.
			wmu = true;
		}

		internal void ShowConstructor()
		{
			// When cflj() returns true, creates the constructor form once and stores it in Shell.
			// Its FormClosed handler clears that reference, so the next call builds a new form; an
			// existing form is only activated.
			if (cflj()) {
				if (Shell.GetConstructorForm() == null) {
					var _constructorForm = new ConstructorForm();
					_constructorForm.Icon = Icon;
					_constructorForm.FormClosed += (sender, e) => Shell.SetConstructorForm(null);
					_constructorForm.Show();
					Shell.SetConstructorForm(_constructorForm);
				}
				var _form = Shell.GetConstructorForm();
				if (_form == null) {
					return;
				}
				_form.Activate();
			}
		}

		/// <summary>
		/// Does nothing when no constructor form is open; closing it fires the FormClosed handler
		/// set in ShowConstructor, which clears Shell's reference.
		/// </summary>
		internal static void CloseConstructor()
		{
			var _form = Shell.GetConstructorForm();
			if (_form == null) {
				return;
			}
			_form.Close();
		}

		internal void PerformOptionClick()
		{
			// Raises wob's click as if the user had clicked it.
			wob.PerformClick();
		}
		#endregion

		/// <summary>
		/// Searches only the template links before the first BeginGroup link, using a
		/// case-sensitive String.Compare on the name. A match sets SelectedTemplateIndex to the
		/// same index GetTemplateName uses; no match leaves it unchanged.
		/// </summary>
		internal void SelectTemplate(string find)
		{
			var _links = wny.LinksPersistInfo;
			int i = 0;
			while (i < _links.Count) {
				if (_links[i].BeginGroup) {
					break;
				}
				if (String.Compare(find, ((Tuple<string, string>) _links[i].Item.Tag).Item1) == 0) {
					Shell.SelectedTemplateIndex = i;
					return;
				}
				i = ++i;
			}
		}
	}
}
