/*
 * Shows the locally known AGScheme entries as searchable tiles and lets the user open, import or
 * delete them, with side buttons for login, shell settings and network settings. LoadSchemes
 * rebuilds _schemes from LocalSchemesProvider, keeping only schemes that
 * AppBootstrap.SchemeStorage still has, and binds that list to the tile view. It runs on load,
 * whenever the panel becomes visible, and after an import, a settings change or a delete. Tiles
 * are grouped by RecentlyUsed and sorted by name, except that two recent schemes keep the order of
 * the provider's recent list. Mouse, keyboard, context-button and popup actions all end in
 * barButtonInitScheme_ItemClick(CustomAgScheme) or barButtonRemoveScheme_ItemClick, and both
 * ignore a null scheme.
 */
using DevExpress.XtraLayout;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Tile;

namespace ZennoDor.UI.StartForm;

public partial class MainStartElement : StartElementBase
{
    /// <summary>
    /// Row object bound to the tile view. The tile columns' FieldName values point at Name,
    /// LastModificationDateTime and RecentlyUsed, so renaming those properties breaks the bindings.
    /// The recent flag is fixed at construction, so a change in the recent list only shows once
    /// LoadSchemes builds new wrappers.
    /// </summary>
    protected class CustomAgScheme
    {
        private readonly AGScheme agScheme;
        private readonly bool recentlyUsed;

        public AGScheme AgScheme => agScheme;

        public Guid Id => AgScheme.GUID;

        /// <summary>
        /// The caption comes from an explicit conversion of the scheme to MultiCaption.
        /// </summary>
        public string Name => ((MultiCaption)AgScheme).Caption;

        /// <summary>
        /// Modified is converted to local time here, so CustomColumnDisplayText formats a local
        /// value.
        /// </summary>
        public DateTime LastModificationDateTime => AgScheme.Modified.ToLocalTime();

        public bool RecentlyUsed => recentlyUsed;

        public CustomAgScheme(AGScheme agScheme, bool recentlyUsed)
        {
            this.agScheme = agScheme;
            this.recentlyUsed = recentlyUsed;
        }
    }

    /// <summary>
    /// The list currently bound as the grid's DataSource. The import handler looks up indexes in it
    /// and turns them into row handles.
    /// </summary>
    private List<CustomAgScheme> _schemes;
    /// <summary>
    /// Set only by a right-click on a tile and read by the popup menu's open and delete items. It
    /// keeps the last clicked scheme until the next right-click on a tile.
    /// </summary>
    private CustomAgScheme _clickedAgScheme;
    /// <summary>
    /// Supplies both the scheme list and the recent-scheme ID list used for grouping and sorting.
    /// Update is called before LoadSchemes after a settings change or a deletion, so the reload
    /// sees fresh data.
    /// </summary>
    private readonly LocalSchemesProvider _localSchemesProvider = new LocalSchemesProvider();

    /// <summary>
    /// These public fields carry the Translatable attribute. They are read each time a prompt,
    /// group caption or message is built, so whatever value they hold at that moment is what the
    /// user sees.
    /// </summary>
    [GarraTix.Translatable] public string str_SearchPrompt = "AGRash.SearchTileViewPromptText";
    [GarraTix.Translatable] public string str_Recent = "AGRash.TVColModifiedGroup.Recent";
    [GarraTix.Translatable] public string str_Others = "AGRash.TVColModifiedGroup.Others";
    /// <summary>
    /// Used as a string.Format pattern, with the scheme caption as argument 0.
    /// </summary>
    [GarraTix.Translatable] public string str_RemoveSchemeQuestion = "AGRash.RemoveSchemeQuestion";
    /// <summary>
    /// Shown only when the scheme being deleted is the current one. OK continues the delete and any
    /// other result cancels it.
    /// </summary>
    [GarraTix.Translatable] public string str_RemovedSchemeAvailable = 
        "AGRash.RemovedSchemeAvailableSyncRecovery" + Environment.NewLine +
        "AGRash.ProceedToSyncRecoveryQuestion";
    
    /// <summary>
    /// Raised through OnSchemeOpening just before a scheme load starts.
    /// </summary>
    public event EventHandler SchemeOpening;

    public MainStartElement()
    {
        InitializeComponent();
        
        // Clearing StyleController detaches each button from the layout control assigned in
        // InitializeComponent, so the per-button ButtonStyle below is not overridden by the shared
        // style.
        gizmoMetroElementAcompanya.StyleController = null;
        gizmoMetroElementID1.StyleController = null;
        gizmoMetroElementLogin.StyleController = null;
        gizmoMetroElementConfiguration.StyleController = null;
        gizmoMetroElementPrueba1.StyleController = null;
        
        gizmoMetroElementAcompanya.ButtonStyle = BorderStyles.UltraFlat;
        gizmoMetroElementID1.ButtonStyle = BorderStyles.UltraFlat;
        gizmoMetroElementLogin.ButtonStyle = BorderStyles.UltraFlat;
        gizmoMetroElementConfiguration.ButtonStyle = BorderStyles.UltraFlat;
        gizmoMetroElementPrueba1.ButtonStyle = BorderStyles.UltraFlat;
    }

    private void MainStartElement_Load(object sender, EventArgs e)
    {
        var searchControlProperties = searchControlSchemes.Properties;
        var localizedSearchPromptText = str_SearchPrompt;
        searchControlProperties.NullValuePrompt = localizedSearchPromptText;

        // Finds the context button tagged CLEAR_BTN, which ContextButtonClick treats as open, and
        // gives it the same caption as the popup's open item. If no button has that tag, nothing
        // changes.
        var clearSearchContextButton = searchSchemeTileView.ContextButtons.FirstOrDefault(it => string.Equals((string)it.Tag, "CLEAR_BTN")) as ContextButton;
        if (clearSearchContextButton != null)
        {
            clearSearchContextButton.Caption = barButtonItemOpenScheme.Caption;
        }

        // The prompt and caption are set even in the designer. The startup flag and scheme loading
        // are skipped there because they go through StartForm and AppBootstrap.
        if (DesignMode)
        {
            return;
        }

        checkEditIsShowAtStartup.Checked = StartForm.ShowAtStartup;
        LoadSchemes();
        searchSchemeTileView.Focus();
    }

    /// <summary>
    /// Reloads each time the panel is shown, so the list matches storage at that moment. Hiding the
    /// panel does nothing.
    /// </summary>
    private void MainStartElement_VisibleChanged(object sender, EventArgs e)
    {
        if (Visible)
        {
            LoadSchemes();
        }
    }

    private void gizmoMetroElementLogin_Click(object sender, EventArgs e)
    {
        // Moves to a new AuthStartElement through the base class's next-element event.
        OnGoToNextElement(new StartElementEventArgs(new AuthStartElement()));
    }

    private void gizmoMetroElementPrueba_Click(object sender, EventArgs e)
    {
        // The result is used as a collection of imported scheme IDs, and only when exactly one
        // scheme came back is its tile focused. BeginUpdate and EndUpdate batch the reload and the
        // focus change. rowHandle stays -1 when nothing was focused, which skips the scroll.
        var schemePelrimex = AppBootstrap.MainWindow.ImportSchemeAsync();
        var rowHandle = -1;
        searchSchemeTileView.BeginUpdate();
        try
        {
            LoadSchemes();
            if (schemePelrimex.Count == 1)
            {
                var importedSchemeId = schemePelrimex.First();
                var indexOfImportedScheme = _schemes.FindIndex(scheme => scheme.Id == importedSchemeId);
                // The list index is converted to a row handle because grouping and sorting make
                // the visible order differ from the order of _schemes.
                rowHandle = searchSchemeTileView.GetRowHandle(indexOfImportedScheme);
                searchSchemeTileView.FocusedRowHandle = rowHandle;
            }
        }

        finally
        {
            searchSchemeTileView.EndUpdate();
        }

        if (rowHandle >= 0)
        {
            // Runs after EndUpdate so that scrolling uses the final layout.
            searchSchemeTileView.MakeRowVisible(rowHandle);
        }
    }

    private void gizmoMetroElementConfiguration_Click(object sender, EventArgs e)
    {
        AppBootstrap.MainWindow.ShowNetworkSetting();
    }

    /// <summary>
    /// Reloads only when the settings dialog returns true. The provider is updated first so that
    /// LoadSchemes reads the new state.
    /// </summary>
    private async void gizmoMetroElementID1_Click(object sender, EventArgs e)
    {
        if (await AppBootstrap.MainWindow.ShowShellSettingsAsync())
        {
            _localSchemesProvider.Update();
            LoadSchemes();
        }
    }

    #region Schemes Tile View

    /// <summary>
    /// Only the name column has SortMode Custom. When both rows are recent, their order follows
    /// their positions in the provider's recent ID list: for example, indexes 0 and 2 give Result
    /// -2, so the first row comes first when ascending. In every other case Handled stays false and
    /// the grid compares names as usual. Because the view sorts first by RecentlyUsed descending,
    /// this rule orders schemes inside the recent group.
    /// </summary>
    private void searchSchemeTileView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
    {
        var column = e.Column;
        var nameColumn = tileViewColumnName;
        if (column == nameColumn)
        {
            var scheme = (CustomAgScheme)e.RowObject1;
            var otherScheme = (CustomAgScheme)e.RowObject2;

            if (scheme.RecentlyUsed && otherScheme.RecentlyUsed)
            {
                var firstIndex = _localSchemesProvider.RecentlyUsedSchemesPelrimex.IndexOf(scheme.Id);
                var secondIndex = _localSchemesProvider.RecentlyUsedSchemesPelrimex.IndexOf(otherScheme.Id);
                e.Result = firstIndex - secondIndex;
                // Negating the result reverses the recent-list order when the sort direction is
                // descending.
                if (e.SortOrder == DevExpress.Data.ColumnSortOrder.Descending)
                {
                    e.Result = -e.Result;
                }

                e.Handled = true; // Prevent the built-in sorting algorithm from doing its job
            }
        }
    }

    /// <summary>
    /// Only a right-click on a tile opens the popup. The row under the cursor is stored for the
    /// menu items, and marking the event handled stops the view's own right-click handling. A click
    /// on empty space leaves the previous _clickedAgScheme in place.
    /// </summary>
    private void searchSchemeTileView_MouseDown(object sender, MouseEventArgs e)
    {
        DevExpress.Utils.DXMouseEventArgs dx = e as DevExpress.Utils.DXMouseEventArgs;
        if (dx == null) return;
        if ((dx.Button & MouseButtons.Right) != 0)
        {
            var info = searchSchemeTileView.CalcHitInfo(dx.Location);
            if (info.InItem)
            {
                _clickedAgScheme = (CustomAgScheme)searchSchemeTileView.GetRow(info.RowHandle);
                // The hit location is in grid-control coordinates, so it is converted to screen
                // coordinates with the grid control's PointToScreen.
                popupMenuScheme.ShowPopup(searchSchemeTileControl.PointToScreen(dx.Location));
                dx.Handled = true;
            }
        }
    }

    /// <summary>
    /// Opens the focused row through the parameterless overload. The event's item is not read.
    /// </summary>
    private void searchSchemeTileView_ItemDoubleClick(object sender, TileViewItemClickEventArgs e)
    {
        barButtonInitScheme_ItemClick(null, null);
    }

    /// <summary>
    /// Plain Enter opens the focused scheme and plain Delete removes it; any modifier key disables
    /// both. Ctrl+F moves focus to the search box.
    /// </summary>
    private void searchSchemeTileView_KeyDown(object sender, KeyEventArgs e)
    {
        if (!e.Control && !e.Alt && !e.Shift)
        {
            if (e.KeyCode == Keys.Enter)
            {
                barButtonInitScheme_ItemClick(null, null);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                barButtonRemoveScheme_ItemClick(GetSelectedOrFocusedAgScheme());
            }
        }

        if (e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.F)
        {
            searchControlSchemes.Focus();
        }
    }

    /// <summary>
    /// CLEAR_BTN opens the tile's scheme, DELETE removes it, and any other tag is ignored. A click
    /// outside a tile item returns early.
    /// </summary>
    private void searchSchemeTileView_ContextButtonClick(object sender, ContextItemClickEventArgs e)
    {
        var dataItem = e.DataItem as TileViewItem;
        if (dataItem == null)
        {
            return;
        }

        var row = searchSchemeTileView.GetRow(dataItem.RowHandle) as CustomAgScheme;
        var contextButtonTag = (string)e.Item.Tag;
        if (contextButtonTag == "CLEAR_BTN")
        {
            barButtonInitScheme_ItemClick(row);
            return;
        }

        if (contextButtonTag != "DELETE")
        {
            return;
        }

        barButtonRemoveScheme_ItemClick(row);
    }

    /// <summary>
    /// Only the last-modification column gets custom text. The recent-flag column is the view's
    /// group column, so its text Recent or Others becomes the group caption.
    /// </summary>
    private void searchSchemeTileView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
    {
        if (e.Column == tileViewColumnLastModificationTime)
        {
            var dateTime = (DateTime)e.Value;
            e.DisplayText = $"{dateTime:g} - {dateTime:t}";
        }

        else if (e.Column == tileViewColumnIsRecentlyUsed)
        {
            e.DisplayText = (bool)e.Value ? str_Recent : str_Others;
        }
    }

    private void searchControlSchemes_TextChanged(object sender, EventArgs e)
    {
        var searchText = searchControlSchemes.Text.Trim();
        // The trimmed text is applied as the view's find filter. The built-in find panel is turned
        // off, so this box is the only search input.
        searchSchemeTileView.ApplyFindFilter(searchText);
    }

    #endregion

    /// <summary>
    /// The popup items act on the right-clicked scheme, not on the focused one.
    /// </summary>
    private void barButtonItemOpenScheme_ItemClick(object sender, ItemClickEventArgs e)
    {
        if (_clickedAgScheme == null)
        {
            return;
        }
        barButtonInitScheme_ItemClick(_clickedAgScheme);
    }

    private void barButtonItemDeleteScheme_ItemClick(object sender, ItemClickEventArgs e)
    {
        if (_clickedAgScheme == null)
        {
            return;
        }
        barButtonRemoveScheme_ItemClick(_clickedAgScheme);
    }

    private void checkEditIsShowAtStartup_CheckedChanged(object sender, EventArgs e)
    {
        // Writes straight through to StartForm.ShowAtStartup. Setting the checkbox in Load can
        // fire this handler, which then writes the same value back.
        StartForm.ShowAtStartup = checkEditIsShowAtStartup.Checked;
    }

    #region Scheme Actions

    /// <summary>
    /// Builds a new list each time, then rebinds the grid and refreshes it.
    /// </summary>
    private void LoadSchemes()
    {
        _schemes = GetAgSchemes();
        searchSchemeTileControl.DataSource = _schemes;
        searchSchemeTileControl.RefreshDataSource();
    }

    /// <summary>
    /// Drops schemes the provider lists but AppBootstrap.SchemeStorage no longer has. The recent
    /// flag is computed per scheme by WrapAgScheme.
    /// </summary>
    private List<CustomAgScheme> GetAgSchemes()
    {
        return _localSchemesProvider.Schemes
                                    .Where(scheme => AppBootstrap.SchemeStorage.Exists(scheme.GUID))
                                    .Select(WrapAgScheme)
                                    .ToList();
    }

    /// <summary>
    /// intialize the scheme in focus
    /// </summary>
    private void barButtonInitScheme_ItemClick(object sender, ItemClickEventArgs e)
    {
        // This overload ignores its arguments, which is why the double-click and Enter paths pass
        // null for both.
        var focusedAgScheme = GetSelectedOrFocusedAgScheme();
        barButtonInitScheme_ItemClick(focusedAgScheme);
    }

    private CustomAgScheme GetSelectedOrFocusedAgScheme()
    {
        // Returns null when the focused handle has no CustomAgScheme row. Both callers treat null
        // as nothing to do.
        return searchSchemeTileView.GetRow(searchSchemeTileView.FocusedRowHandle) as CustomAgScheme;
    }

    private async void barButtonInitScheme_ItemClick(CustomAgScheme scheme)
    {
        if (scheme != null)
        {
            OnSchemeOpening();
            // Reload is chosen when this scheme is already the application's current scheme;
            // otherwise the mode is Open.
            var targetState = scheme.AgScheme == AppBootstrap.ApplicationHost.CurrentScheme ? SchemeLoadMode.Reload : SchemeLoadMode.Open;
            await AppBootstrap.LoadSchemeAsync(scheme.Id, targetState, AppBootstrap.MainWindow.OnInitializationProgressUpdated);
        }
    }

    /// <summary>
    /// Deletion needs a Yes/No confirmation whose default button is No. If the scheme is the
    /// current one, an OK/Cancel notice must also be accepted. After DeleteScheme, the provider is
    /// updated and the list reloaded.
    /// </summary>
    private void barButtonRemoveScheme_ItemClick(CustomAgScheme agScheme)
    {
        var scheme = agScheme?.AgScheme;
        if (scheme == null)
        {
            return;
        }
        var messageBoxResult = XtraMessageBox.Show(this, string.Format(str_RemoveSchemeQuestion, scheme._Caption), AppBootstrap.ApplicationHost.GetLocalizedApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        if (messageBoxResult != DialogResult.Yes)
        {
            return;
        }

        if (scheme == AppBootstrap.ApplicationHost.CurrentScheme && XtraMessageBox.Show(this, str_RemovedSchemeAvailable, AppBootstrap.ApplicationHost.GetLocalizedApplicationName(), MessageBoxButtons.OKCancel) != DialogResult.OK)
        {
            return;
        }

        AppBootstrap.DeleteScheme(scheme);

        _localSchemesProvider.Update();
        LoadSchemes();
    }

    protected virtual void OnSchemeOpening()
    {
        // The delegate is copied to a local so that a handler removed between the null check and
        // the call is not invoked as null.
        var handler = SchemeOpening;
        if (handler == null)
        {
            return;
        }
        handler(this, EventArgs.Empty);
    }


    /// <summary>
    /// Disposes the designer's components container, which owns the bar manager and popup menu,
    /// then defers to the base class.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private CustomAgScheme WrapAgScheme(AGScheme scheme)
    {
        // A scheme is recent when its GUID is in the provider's recent list. Its position in that
        // list is used later by CustomColumnSort.
        return new CustomAgScheme(scheme, _localSchemesProvider.RecentlyUsedSchemesPelrimex.Contains(scheme.GUID));
    }

    #endregion

    /// <summary>
    /// Tells the start-element base that back navigation is allowed from this panel.
    /// </summary>
    public override bool CanGoBack => true;

    #region Component Designer generated code
    
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private DevExpress.XtraGrid.GridControl searchSchemeTileControl;
    private GroupControl groupControlServers;
    private CheckEdit checkEditIsShowAtStartup;
    /// <summary>
    /// The grid's main view. InitializeComponent makes it group by tileViewColumnIsRecentlyUsed and
    /// sort by that column, then by name.
    /// </summary>
    private TileView searchSchemeTileView;
    private TileViewColumn tileViewColumnName;
    private LayoutControl layoutControlStartLeft;
    private LayoutControlGroup layoutControlGroup;
    private EmptySpaceItem emptySpaceItem1;
    private TileViewColumn tileViewColumnLastModificationTime;
    private SimpleButton gizmoMetroElementPrueba1;
    private SimpleButton gizmoMetroElementLogin;
    private SimpleButton gizmoMetroElementAcompanya;
    private LayoutControlItem layoutControlGroup112;
    private LayoutControlItem layoutControlGroup212;
    private LayoutControlItem layoutControlGroup312;
    private SeparatorControl separatorControlStartLeft;
    private GroupControl searchingControlGroup;
    private SimpleButton gizmoMetroElementID1;
    private LayoutControlItem layoutControlGroup4;
    private TileViewColumn tileViewColumnIsRecentlyUsed;
    private SimpleButton gizmoMetroElementConfiguration;
    private LayoutControlItem layoutControlItemConfiguration;
    private TileViewColumn tileViewColumnModificationDate;
    /// <summary>
    /// Holds the open and delete items and is shown only from the MouseDown handler.
    /// </summary>
    private PopupMenu popupMenuScheme;
    private BarButtonItem barButtonItemOpenScheme;
    private BarButtonItem barButtonItemDeleteScheme;
    private BarManager barManager;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private DevExpress.XtraEditors.SearchControl searchControlSchemes;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.ContextButton applyFilterContextButton = new DevExpress.Utils.ContextButton();
            DevExpress.Utils.ContextButton clearAllFiltersContextButton = new DevExpress.Utils.ContextButton();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition1 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition2 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition1 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement1 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement2 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            this.tileViewColumnName = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.tileViewColumnLastModificationTime = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.searchSchemeTileControl = new DevExpress.XtraGrid.GridControl();
            this.searchSchemeTileView = new DevExpress.XtraGrid.Views.Tile.TileView();
            this.tileViewColumnModificationDate = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.tileViewColumnIsRecentlyUsed = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.groupControlServers = new DevExpress.XtraEditors.GroupControl();
            this.layoutControlStartLeft = new DevExpress.XtraLayout.LayoutControl();
            this.gizmoMetroElementConfiguration = new DevExpress.XtraEditors.SimpleButton();
            this.gizmoMetroElementID1 = new DevExpress.XtraEditors.SimpleButton();
            this.gizmoMetroElementPrueba1 = new DevExpress.XtraEditors.SimpleButton();
            this.gizmoMetroElementLogin = new DevExpress.XtraEditors.SimpleButton();
            this.gizmoMetroElementAcompanya = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup112 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup212 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup312 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemConfiguration = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.checkEditIsShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.separatorControlStartLeft = new DevExpress.XtraEditors.SeparatorControl();
            this.searchingControlGroup = new DevExpress.XtraEditors.GroupControl();
            this.searchControlSchemes = new DevExpress.XtraEditors.SearchControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItemOpenScheme = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDeleteScheme = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuScheme = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.searchSchemeTileControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchSchemeTileView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlServers)).BeginInit();
            this.groupControlServers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlStartLeft)).BeginInit();
            this.layoutControlStartLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup112)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup212)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup312)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsShowAtStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControlStartLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchingControlGroup)).BeginInit();
            this.searchingControlGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchControlSchemes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuScheme)).BeginInit();
            this.SuspendLayout();
            // 
            // tileViewColumnName
            // 
            this.tileViewColumnName.FieldName = "Name";
            this.tileViewColumnName.Name = "tileViewColumnName";
            this.tileViewColumnName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.tileViewColumnName.Visible = true;
            this.tileViewColumnName.VisibleIndex = 1;
            // 
            // tileViewColumnLastModificationTime
            // 
            this.tileViewColumnLastModificationTime.FieldName = "LastModificationDateTime";
            this.tileViewColumnLastModificationTime.Name = "tileViewColumnLastModificationTime";
            this.tileViewColumnLastModificationTime.Visible = true;
            this.tileViewColumnLastModificationTime.VisibleIndex = 2;
            // 
            // searchSchemeTileControl
            // 
            this.searchSchemeTileControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchSchemeTileControl.Location = new System.Drawing.Point(2, 43);
            this.searchSchemeTileControl.MainView = this.searchSchemeTileView;
            this.searchSchemeTileControl.Name = "searchSchemeTileControl";
            this.searchSchemeTileControl.Size = new System.Drawing.Size(414, 292);
            this.searchSchemeTileControl.TabIndex = 1;
            this.searchSchemeTileControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.searchSchemeTileView});
            // 
            // searchSchemeTileView
            // 
            this.searchSchemeTileView.Appearance.Group.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.searchSchemeTileView.Appearance.Group.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.searchSchemeTileView.Appearance.Group.Options.UseFont = true;
            this.searchSchemeTileView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.tileViewColumnModificationDate,
            this.tileViewColumnName,
            this.tileViewColumnLastModificationTime,
            this.tileViewColumnIsRecentlyUsed});
            this.searchSchemeTileView.ColumnSet.GroupColumn = this.tileViewColumnIsRecentlyUsed;
            applyFilterContextButton.AlignmentOptions.Panel = DevExpress.Utils.ContextItemPanel.Bottom;
            applyFilterContextButton.AlignmentOptions.Position = DevExpress.Utils.ContextItemPosition.Far;
            applyFilterContextButton.Id = new System.Guid("166d23a4-e1d9-4ac8-9bf8-e7ade556007d");
            applyFilterContextButton.ImageOptionsCollection.ItemNormal.SvgImage = global::ZennoDor.UI.Properties.Resources.remove;
            applyFilterContextButton.ImageOptionsCollection.ItemNormal.SvgImageSize = new System.Drawing.Size(32, 32);
            applyFilterContextButton.Name = "_ApplyFilterContextButton";
            applyFilterContextButton.ShowToolTips = false;
            applyFilterContextButton.Tag = "APPLY_FILTER";
            applyFilterContextButton.Visibility = DevExpress.Utils.ContextItemVisibility.Visible;
            clearAllFiltersContextButton.AlignmentOptions.Panel = DevExpress.Utils.ContextItemPanel.Bottom;
            clearAllFiltersContextButton.AlignmentOptions.Position = DevExpress.Utils.ContextItemPosition.Far;
            clearAllFiltersContextButton.Caption = "Limpiar";
            clearAllFiltersContextButton.Id = new System.Guid("f3077e54-9d95-4f79-bbf2-f99fb5ccf351");
            clearAllFiltersContextButton.ImageOptionsCollection.ItemNormal.SvgImage = global::ZennoDor.UI.Properties.Resources.circle_6038C2_14_14;
            clearAllFiltersContextButton.ImageOptionsCollection.ItemNormal.SvgImageSize = new System.Drawing.Size(24, 24);
            clearAllFiltersContextButton.Name = "_ClearAllFiltersContextButton";
            clearAllFiltersContextButton.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            clearAllFiltersContextButton.ShowToolTips = false;
            clearAllFiltersContextButton.Tag = "CLEAR_BTN";
            this.searchSchemeTileView.ContextButtons.Add(applyFilterContextButton);
            this.searchSchemeTileView.ContextButtons.Add(clearAllFiltersContextButton);
            this.searchSchemeTileView.GridControl = this.searchSchemeTileControl;
            this.searchSchemeTileView.Name = "searchSchemeTileView";
            this.searchSchemeTileView.OptionsBehavior.AllowSmoothScrolling = true;
            this.searchSchemeTileView.OptionsFind.AllowFindPanel = false;
            this.searchSchemeTileView.OptionsTiles.AllowItemHover = true;
            this.searchSchemeTileView.OptionsTiles.ColumnCount = 1;
            this.searchSchemeTileView.OptionsTiles.GroupTextPadding = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.searchSchemeTileView.OptionsTiles.IndentBetweenGroups = 0;
            this.searchSchemeTileView.OptionsTiles.IndentBetweenItems = 10;
            this.searchSchemeTileView.OptionsTiles.ItemPadding = new System.Windows.Forms.Padding(4);
            this.searchSchemeTileView.OptionsTiles.ItemSize = new System.Drawing.Size(248, 45);
            this.searchSchemeTileView.OptionsTiles.LayoutMode = DevExpress.XtraGrid.Views.Tile.TileViewLayoutMode.Kanban;
            this.searchSchemeTileView.OptionsTiles.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.searchSchemeTileView.OptionsTiles.Padding = new System.Windows.Forms.Padding(0);
            this.searchSchemeTileView.OptionsTiles.HighlightFocusedTileOnGridLoad = true;
            this.searchSchemeTileView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.tileViewColumnIsRecentlyUsed, DevExpress.Data.ColumnSortOrder.Descending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.tileViewColumnName, DevExpress.Data.ColumnSortOrder.Ascending)});
            tableColumnDefinition1.Length.Value = 203D;
            tableColumnDefinition2.Length.Value = 37D;
            this.searchSchemeTileView.TileColumns.Add(tableColumnDefinition1);
            this.searchSchemeTileView.TileColumns.Add(tableColumnDefinition2);
            this.searchSchemeTileView.TileRows.Add(tableRowDefinition1);
            tileViewItemElement1.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            tileViewItemElement1.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement1.Appearance.Normal.Options.UseTextOptions = true;
            tileViewItemElement1.Appearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            tileViewItemElement1.Column = this.tileViewColumnName;
            tileViewItemElement1.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            tileViewItemElement1.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomOutside;
            tileViewItemElement1.StretchHorizontal = true;
            tileViewItemElement1.Text = "tileViewColumnName";
            tileViewItemElement1.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.Manual;
            tileViewItemElement2.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Bottom;
            tileViewItemElement2.AnchorElementIndex = 0;
            tileViewItemElement2.Appearance.Normal.Options.UseTextOptions = true;
            tileViewItemElement2.Appearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            tileViewItemElement2.Column = this.tileViewColumnLastModificationTime;
            tileViewItemElement2.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            tileViewItemElement2.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.TileControlImageToTextAlignment.Right;
            tileViewItemElement2.ImageOptions.ImageToTextIndent = 3;
            tileViewItemElement2.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.calendar_9FA7B4_14_14;
            tileViewItemElement2.StretchHorizontal = true;
            tileViewItemElement2.Text = "tileViewColumnLastModificationTime";
            tileViewItemElement2.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            this.searchSchemeTileView.TileTemplate.Add(tileViewItemElement1);
            this.searchSchemeTileView.TileTemplate.Add(tileViewItemElement2);
            this.searchSchemeTileView.ItemDoubleClick += new DevExpress.XtraGrid.Views.Tile.TileViewItemClickEventHandler(this.searchSchemeTileView_ItemDoubleClick);
            this.searchSchemeTileView.ContextButtonClick += new DevExpress.Utils.ContextItemClickEventHandler(this.searchSchemeTileView_ContextButtonClick);
            this.searchSchemeTileView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.searchSchemeTileView_CustomColumnSort);
            this.searchSchemeTileView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.searchSchemeTileView_CustomColumnDisplayText);
            this.searchSchemeTileView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchSchemeTileView_KeyDown);
            this.searchSchemeTileView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.searchSchemeTileView_MouseDown);
            // 
            // tileViewColumnModificationDate
            // 
            this.tileViewColumnModificationDate.FieldName = "LastModificationDateTime";
            this.tileViewColumnModificationDate.Name = "tileViewColumnModificationDate";
            this.tileViewColumnModificationDate.Visible = true;
            this.tileViewColumnModificationDate.VisibleIndex = 0;
            // 
            // tileViewColumnIsRecentlyUsed
            // 
            this.tileViewColumnIsRecentlyUsed.FieldName = "RecentlyUsed";
            this.tileViewColumnIsRecentlyUsed.Name = "tileViewColumnIsRecentlyUsed";
            this.tileViewColumnIsRecentlyUsed.Visible = true;
            this.tileViewColumnIsRecentlyUsed.VisibleIndex = 3;
            // 
            // groupControlServers
            // 
            this.groupControlServers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlServers.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControlServers.Controls.Add(this.layoutControlStartLeft);
            this.groupControlServers.Location = new System.Drawing.Point(432, 3);
            this.groupControlServers.Name = "groupControlServers";
            this.groupControlServers.ShowCaption = false;
            this.groupControlServers.Size = new System.Drawing.Size(176, 360);
            this.groupControlServers.TabIndex = 1;
            // 
            // layoutControlStartLeft
            // 
            this.layoutControlStartLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutControlStartLeft.Controls.Add(this.gizmoMetroElementConfiguration);
            this.layoutControlStartLeft.Controls.Add(this.gizmoMetroElementID1);
            this.layoutControlStartLeft.Controls.Add(this.gizmoMetroElementPrueba1);
            this.layoutControlStartLeft.Controls.Add(this.gizmoMetroElementLogin);
            this.layoutControlStartLeft.Controls.Add(this.gizmoMetroElementAcompanya);
            this.layoutControlStartLeft.Location = new System.Drawing.Point(-1, 2);
            this.layoutControlStartLeft.Name = "layoutControlStartLeft";
            this.layoutControlStartLeft.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(925, 82, 650, 400);
            this.layoutControlStartLeft.OptionsView.RightToLeftMirroringApplied = true;
            this.layoutControlStartLeft.Root = this.layoutControlGroup;
            this.layoutControlStartLeft.Size = new System.Drawing.Size(179, 356);
            this.layoutControlStartLeft.TabIndex = 3;
            this.layoutControlStartLeft.Text = "Root";
            // 
            // gizmoMetroElementConfiguration
            // 
            this.gizmoMetroElementConfiguration.Appearance.Options.UseTextOptions = true;
            this.gizmoMetroElementConfiguration.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gizmoMetroElementConfiguration.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.gizmoMetroElementConfiguration.ImageOptions.ImageToTextIndent = 5;
            this.gizmoMetroElementConfiguration.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.settings;
            this.gizmoMetroElementConfiguration.Location = new System.Drawing.Point(0, 306);
            this.gizmoMetroElementConfiguration.Margin = new System.Windows.Forms.Padding(0);
            this.gizmoMetroElementConfiguration.Name = "gizmoMetroElementConfiguration";
            this.gizmoMetroElementConfiguration.Padding = new System.Windows.Forms.Padding(15, 7, 0, 7);
            this.gizmoMetroElementConfiguration.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.gizmoMetroElementConfiguration.Size = new System.Drawing.Size(179, 50);
            this.gizmoMetroElementConfiguration.StyleController = this.layoutControlStartLeft;
            this.gizmoMetroElementConfiguration.TabIndex = 4;
            this.gizmoMetroElementConfiguration.Text = "Configuration";
            this.gizmoMetroElementConfiguration.Click += new System.EventHandler(this.gizmoMetroElementConfiguration_Click);
            // 
            // gizmoMetroElementID1
            // 
            this.gizmoMetroElementID1.Appearance.Options.UseTextOptions = true;
            this.gizmoMetroElementID1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gizmoMetroElementID1.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.gizmoMetroElementID1.ImageOptions.ImageToTextIndent = 5;
            this.gizmoMetroElementID1.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.user_6038C2_14_14;
            this.gizmoMetroElementID1.Location = new System.Drawing.Point(0, 256);
            this.gizmoMetroElementID1.Margin = new System.Windows.Forms.Padding(0);
            this.gizmoMetroElementID1.Name = "gizmoMetroElementID1";
            this.gizmoMetroElementID1.Padding = new System.Windows.Forms.Padding(15, 7, 0, 7);
            this.gizmoMetroElementID1.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.gizmoMetroElementID1.Size = new System.Drawing.Size(179, 50);
            this.gizmoMetroElementID1.StyleController = this.layoutControlStartLeft;
            this.gizmoMetroElementID1.TabIndex = 3;
            this.gizmoMetroElementID1.Text = "User";
            this.gizmoMetroElementID1.Click += new System.EventHandler(this.gizmoMetroElementID1_Click);
            // 
            // gizmoMetroElementPrueba1
            // 
            this.gizmoMetroElementPrueba1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.gizmoMetroElementPrueba1.Appearance.Options.UseFont = true;
            this.gizmoMetroElementPrueba1.Appearance.Options.UseTextOptions = true;
            this.gizmoMetroElementPrueba1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gizmoMetroElementPrueba1.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.gizmoMetroElementPrueba1.ImageOptions.ImageToTextIndent = 5;
            this.gizmoMetroElementPrueba1.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.success;
            this.gizmoMetroElementPrueba1.Location = new System.Drawing.Point(0, 100);
            this.gizmoMetroElementPrueba1.Margin = new System.Windows.Forms.Padding(0);
            this.gizmoMetroElementPrueba1.Name = "gizmoMetroElementPrueba1";
            this.gizmoMetroElementPrueba1.Padding = new System.Windows.Forms.Padding(15, 7, 0, 7);
            this.gizmoMetroElementPrueba1.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.gizmoMetroElementPrueba1.Size = new System.Drawing.Size(179, 50);
            this.gizmoMetroElementPrueba1.StyleController = this.layoutControlStartLeft;
            this.gizmoMetroElementPrueba1.TabIndex = 2;
            this.gizmoMetroElementPrueba1.Text = "Importar Esquema";
            this.gizmoMetroElementPrueba1.Click += new System.EventHandler(this.gizmoMetroElementPrueba_Click);
            // 
            // gizmoMetroElementLogin
            // 
            this.gizmoMetroElementLogin.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.gizmoMetroElementLogin.Appearance.Options.UseFont = true;
            this.gizmoMetroElementLogin.Appearance.Options.UseTextOptions = true;
            this.gizmoMetroElementLogin.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gizmoMetroElementLogin.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.gizmoMetroElementLogin.ImageOptions.ImageToTextIndent = 5;
            this.gizmoMetroElementLogin.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.open_folder;
            this.gizmoMetroElementLogin.Location = new System.Drawing.Point(0, 50);
            this.gizmoMetroElementLogin.Margin = new System.Windows.Forms.Padding(0);
            this.gizmoMetroElementLogin.Name = "gizmoMetroElementLogin";
            this.gizmoMetroElementLogin.Padding = new System.Windows.Forms.Padding(15, 7, 0, 7);
            this.gizmoMetroElementLogin.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.gizmoMetroElementLogin.Size = new System.Drawing.Size(179, 50);
            this.gizmoMetroElementLogin.StyleController = this.layoutControlStartLeft;
            this.gizmoMetroElementLogin.TabIndex = 1;
            this.gizmoMetroElementLogin.Text = "Login";
            this.gizmoMetroElementLogin.Click += new System.EventHandler(this.gizmoMetroElementLogin_Click);
            // 
            // gizmoMetroElementAcompanya
            // 
            this.gizmoMetroElementAcompanya.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.gizmoMetroElementAcompanya.Appearance.Options.UseFont = true;
            this.gizmoMetroElementAcompanya.Appearance.Options.UseTextOptions = true;
            this.gizmoMetroElementAcompanya.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gizmoMetroElementAcompanya.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.gizmoMetroElementAcompanya.ImageOptions.ImageToTextIndent = 5;
            this.gizmoMetroElementAcompanya.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.help;
            this.gizmoMetroElementAcompanya.Location = new System.Drawing.Point(0, 0);
            this.gizmoMetroElementAcompanya.Margin = new System.Windows.Forms.Padding(0);
            this.gizmoMetroElementAcompanya.Name = "gizmoMetroElementAcompanya";
            this.gizmoMetroElementAcompanya.Padding = new System.Windows.Forms.Padding(15, 7, 0, 7);
            this.gizmoMetroElementAcompanya.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.gizmoMetroElementAcompanya.Size = new System.Drawing.Size(179, 50);
            this.gizmoMetroElementAcompanya.StyleController = this.layoutControlStartLeft;
            this.gizmoMetroElementAcompanya.TabIndex = 0;
            this.gizmoMetroElementAcompanya.Text = "Support";
            this.gizmoMetroElementAcompanya.Click += new System.EventHandler(this.gizmoMetroElementAcompanya_Click);
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.layoutControlGroup112,
            this.layoutControlGroup212,
            this.layoutControlGroup312,
            this.layoutControlItemConfiguration,
            this.layoutControlGroup4});
            this.layoutControlGroup.Name = "Root";
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new System.Drawing.Size(179, 356);
            this.layoutControlGroup.Text = "Root";
            this.layoutControlGroup.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 150);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(179, 106);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup112
            // 
            this.layoutControlGroup112.Control = this.gizmoMetroElementAcompanya;
            this.layoutControlGroup112.CustomizationFormText = "insertItem1";
            this.layoutControlGroup112.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup112.Name = "insertItem1";
            this.layoutControlGroup112.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup112.Size = new System.Drawing.Size(179, 50);
            this.layoutControlGroup112.Text = "metroElement1";
            this.layoutControlGroup112.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlGroup112.TextVisible = false;
            // 
            // layoutControlGroup212
            // 
            this.layoutControlGroup212.Control = this.gizmoMetroElementLogin;
            this.layoutControlGroup212.CustomizationFormText = "insertItem2";
            this.layoutControlGroup212.Location = new System.Drawing.Point(0, 50);
            this.layoutControlGroup212.Name = "insertItem2";
            this.layoutControlGroup212.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup212.Size = new System.Drawing.Size(179, 50);
            this.layoutControlGroup212.Text = "metroElement2";
            this.layoutControlGroup212.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlGroup212.TextVisible = false;
            // 
            // layoutControlGroup312
            // 
            this.layoutControlGroup312.Control = this.gizmoMetroElementPrueba1;
            this.layoutControlGroup312.CustomizationFormText = "insertItem3";
            this.layoutControlGroup312.Location = new System.Drawing.Point(0, 100);
            this.layoutControlGroup312.Name = "insertItem3";
            this.layoutControlGroup312.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup312.Size = new System.Drawing.Size(179, 50);
            this.layoutControlGroup312.Text = "metroElement3";
            this.layoutControlGroup312.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlGroup312.TextVisible = false;
            // 
            // layoutControlItemConfiguration
            // 
            this.layoutControlItemConfiguration.Control = this.gizmoMetroElementConfiguration;
            this.layoutControlItemConfiguration.CustomizationFormText = "insertItem7";
            this.layoutControlItemConfiguration.Location = new System.Drawing.Point(0, 306);
            this.layoutControlItemConfiguration.Name = "insertItem7";
            this.layoutControlItemConfiguration.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItemConfiguration.Size = new System.Drawing.Size(179, 50);
            this.layoutControlItemConfiguration.Text = "insertItem7";
            this.layoutControlItemConfiguration.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemConfiguration.TextVisible = false;
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.Control = this.gizmoMetroElementID1;
            this.layoutControlGroup4.CustomizationFormText = "insertItem4";
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 256);
            this.layoutControlGroup4.Name = "insertItem4";
            this.layoutControlGroup4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup4.Size = new System.Drawing.Size(179, 50);
            this.layoutControlGroup4.Text = "metroElement4";
            this.layoutControlGroup4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlGroup4.TextVisible = false;
            // 
            // checkEditIsShowAtStartup
            // 
            this.checkEditIsShowAtStartup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditIsShowAtStartup.Location = new System.Drawing.Point(3, 344);
            this.checkEditIsShowAtStartup.Name = "checkEditIsShowAtStartup";
            this.checkEditIsShowAtStartup.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.checkEditIsShowAtStartup.Properties.Appearance.Options.UseFont = true;
            this.checkEditIsShowAtStartup.Properties.Caption = "Mostrar al inicio";
            this.checkEditIsShowAtStartup.Size = new System.Drawing.Size(419, 20);
            this.checkEditIsShowAtStartup.TabIndex = 1;
            this.checkEditIsShowAtStartup.CheckedChanged += new System.EventHandler(this.checkEditIsShowAtStartup_CheckedChanged);
            // 
            // separatorControlStartLeft
            // 
            this.separatorControlStartLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorControlStartLeft.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControlStartLeft.Location = new System.Drawing.Point(422, 3);
            this.separatorControlStartLeft.Margin = new System.Windows.Forms.Padding(0);
            this.separatorControlStartLeft.Name = "separatorControlStartLeft";
            this.separatorControlStartLeft.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControlStartLeft.Size = new System.Drawing.Size(10, 360);
            this.separatorControlStartLeft.TabIndex = 2;
            // 
            // searchingControlGroup
            // 
            this.searchingControlGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchingControlGroup.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.searchingControlGroup.AppearanceCaption.Options.UseFont = true;
            this.searchingControlGroup.Controls.Add(this.searchSchemeTileControl);
            this.searchingControlGroup.Controls.Add(this.searchControlSchemes);
            this.searchingControlGroup.Location = new System.Drawing.Point(3, 3);
            this.searchingControlGroup.Name = "searchingControlGroup";
            this.searchingControlGroup.Size = new System.Drawing.Size(418, 337);
            this.searchingControlGroup.TabIndex = 0;
            this.searchingControlGroup.Text = "Esquemas Recientes";
            // 
            // searchControlSchemes
            // 
            this.searchControlSchemes.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchControlSchemes.Location = new System.Drawing.Point(2, 23);
            this.searchControlSchemes.MenuManager = this.barManager;
            this.searchControlSchemes.Name = "searchControlSchemes";
            this.searchControlSchemes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.searchControlSchemes.Size = new System.Drawing.Size(414, 20);
            this.searchControlSchemes.TabIndex = 0;
            this.searchControlSchemes.TextChanged += new System.EventHandler(this.searchControlSchemes_TextChanged);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemOpenScheme,
            this.barButtonItemDeleteScheme});
            this.barManager.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(611, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 366);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(611, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 366);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(611, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 366);
            // 
            // barButtonItemOpenScheme
            // 
            this.barButtonItemOpenScheme.Caption = "Abrir Esquema";
            this.barButtonItemOpenScheme.Id = 0;
            this.barButtonItemOpenScheme.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.open;
            this.barButtonItemOpenScheme.Name = "barButtonItemOpenScheme";
            this.barButtonItemOpenScheme.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOpenScheme_ItemClick);
            // 
            // barButtonItemDeleteScheme
            // 
            this.barButtonItemDeleteScheme.Caption = "Eliminar Esquema";
            this.barButtonItemDeleteScheme.Id = 1;
            this.barButtonItemDeleteScheme.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.remove;
            this.barButtonItemDeleteScheme.Name = "barButtonItemDeleteScheme";
            this.barButtonItemDeleteScheme.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDeleteScheme_ItemClick);
            // 
            // popupMenuScheme
            // 
            this.popupMenuScheme.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOpenScheme),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeleteScheme)});
            this.popupMenuScheme.Manager = this.barManager;
            this.popupMenuScheme.Name = "popupMenuScheme";
            // 
            // MainStartElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.searchingControlGroup);
            this.Controls.Add(this.checkEditIsShowAtStartup);
            this.Controls.Add(this.groupControlServers);
            this.Controls.Add(this.separatorControlStartLeft);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MainStartElement";
            this.Size = new System.Drawing.Size(611, 366);
            this.Load += new System.EventHandler(this.MainStartElement_Load);
            this.VisibleChanged += new System.EventHandler(this.MainStartElement_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.searchSchemeTileControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchSchemeTileView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlServers)).EndInit();
            this.groupControlServers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlStartLeft)).EndInit();
            this.layoutControlStartLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup112)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup212)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup312)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsShowAtStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControlStartLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchingControlGroup)).EndInit();
            this.searchingControlGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchControlSchemes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuScheme)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    #endregion
}
