/*
 * Shows the local schemes in a tile grid, split into recent and other groups, and lets the user
 * open, remove, import or create schemes or open settings from it. Each (re)load builds a list of
 * CustomAgScheme wrappers from LocalSchemesProvider, keeping only schemes whose storage still
 * exists, and binds it to the grid. Opening goes through OpenScheme, which raises SchemeOpening
 * before handing the scheme id to AppBootstrap. Removal goes through the LoadScheme overload that
 * takes a scheme, which asks for confirmation, removes, refreshes the provider and rebinds. A
 * right-click stores the clicked row in _customScheme, and the popup menu handlers act on that
 * stored row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.XtraGrid.Views.Tile.ViewInfo;

namespace ZennoDor.UI.StartForm
{
	public partial class MainStartElement : StartElementBase
    {
        #region ProtectedClasses

        /// <summary>
        /// Row object bound to the tile grid; its property names Id, LastModificationDateTime and
        /// RecentlyUsed match the FieldName values of the grid columns.
        /// </summary>
        protected class CustomAgScheme
        {
            #region Fields

            private readonly AGScheme _agScheme;
            /// <summary>
            /// Fixed when the wrapper is built, so it reflects the provider's recent list at the
            /// last reload, not later changes.
            /// </summary>
            private readonly bool _recentlyUsed;

            #endregion

            #region Properties

            public AGScheme AgScheme => _agScheme;

            public Guid Id =>
                AgScheme.GUID;

            public string Name =>
                AgScheme.Caption;

            /// <summary>
            /// Converted to local time here, so the grid's display-text handler formats an already
            /// local value.
            /// </summary>
            public DateTime LastModificationDateTime =>
                AgScheme.Modified.ToLocalTime();

            public bool RecentlyUsed =>
                _recentlyUsed;

            #endregion

            #region Constructor

            public CustomAgScheme(AGScheme agScheme, bool recentlyUsed)
            {
                _agScheme = agScheme;
                _recentlyUsed = recentlyUsed;
            }

            #endregion
        }

        #endregion

        #region ProtectedProperties

        public override bool CanGoBack =>
            true;

        #endregion

        #region ProtectedEvents

        public event EventHandler SchemeOpening;

        /// <summary>
        /// The delegate is copied to a local first, so a handler removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnSchemeOpening()
        {
            var handler = SchemeOpening;
            if (handler == null)
                return;

            handler(this, EventArgs.Empty);
        }

        #endregion

        #region LocalVariables

        [Translatable]
        public string str_SearchPrompt = ResourceStrings.DecryptString("", 61108);

        [Translatable]
        public string str_Recent = ResourceStrings.DecryptString("", 58246);

        [Translatable]
        public string str_Others = ResourceStrings.DecryptString("", 59342);

        /// <summary>
        /// Two resource strings joined by a line break, shown as one message when the scheme being
        /// removed is the current one.
        /// </summary>
        [Translatable]
        public string str_RemovedSchemeAvailable = ResourceStrings.DecryptString("", 63494) + Environment.NewLine + ResourceStrings.DecryptString("", 61645);

        /// <summary>
        /// Used as a string.Format pattern with the scheme caption as the only argument.
        /// </summary>
        [Translatable]
        public string str_RemoveSchemeQuestion = ResourceStrings.DecryptString("", 63643);

        private readonly LocalSchemesProvider _localSchemesProvider = new LocalSchemesProvider();
        /// <summary>
        /// Holds the same list that is bound to gc_Schemes, so list indexes found here can be
        /// turned into grid row handles.
        /// </summary>
        private List<CustomAgScheme> _customLocalSchemes;
        /// <summary>
        /// Set only by a right-click on a tile and read by the popup menu handlers; it keeps the
        /// last right-clicked row until the next one.
        /// </summary>
        private CustomAgScheme _customScheme;

        #endregion

        #region PublicConstructors

        public MainStartElement()
		{
			InitializeComponent();

            // Clearing the StyleController set in the designer lets each button's own UltraFlat
            // ButtonStyle take effect instead of the layout control's style.
            btn_NetworkSettings.StyleController = null;
            btn_NetworkSettings.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            btn_CreateNew.StyleController = null;
            btn_CreateNew.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            btn_Remove.StyleController = null;
            btn_Remove.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            btn_Open.StyleController = null;
            btn_Open.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            btn_Import.StyleController = null;
            btn_Import.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
        }

        #endregion

        #region ProtectedMethods

        /// <summary>
        /// Adapter with the EventHandler signature, so a child element's SchemeOpening is re-raised
        /// as this element's event.
        /// </summary>
        private void OnSchemeOpening(object sender, EventArgs e)
        {
            OnSchemeOpening();
        }
        private CustomAgScheme CreateLocalSchemeDataHolder(AGScheme agScheme)
        {
            // A scheme counts as recent when its GUID appears in the provider's
            // RecentlyUsedSchemesPelrimex list.
            return new CustomAgScheme(agScheme, _localSchemesProvider.RecentlyUsedSchemesPelrimex.Contains(agScheme.GUID));
        }

        #endregion

        #region LocalMethods

        private List<CustomAgScheme> GetLocalSchemes()
        {
            // Schemes the provider lists but whose storage no longer exists are dropped, so they
            // never reach the grid.
            return _localSchemesProvider.Schemes
                .Where(e => AppBootstrap.SchemeStorageService.Exists(e.GUID))
                .Select(CreateLocalSchemeDataHolder)
                .ToList();
        }

        private void LoadSchemesList()
        {
            _customLocalSchemes = GetLocalSchemes();
            gc_Schemes.DataSource = _customLocalSchemes;
        }

		private void LoadScheme()
        {
            // Get selected scheme ID:
            var customScheme = GetSelectedScheme();

            OpenScheme(customScheme);
        }

        /// <summary>
        /// async void, so callers do not wait for the open to finish and any exception is not
        /// returned to them.
        /// </summary>
        private async void OpenScheme(CustomAgScheme customScheme)
        {
            if (customScheme == null)
                return;

            OnSchemeOpening();
            // The current scheme is opened with LoadMode.Forced; any other scheme uses
            // ShowDialogIfNotOpen.
            await AppBootstrap.OpenScheme(customScheme.Id, customScheme.AgScheme == AppBootstrap.AppSettings.CurrentScheme ? LoadMode.Forced : LoadMode.ShowDialogIfNotOpen, null);
        }

        private CustomAgScheme GetSelectedScheme()
        {
            // Returns null when there is no focused row or it is not a CustomAgScheme, which
            // OpenScheme and the removal overload both ignore.
            return tv_Schemes.GetRow(tv_Schemes.FocusedRowHandle) as CustomAgScheme;
        }

        /// <summary>
        /// Removes the given scheme after confirmation; a null argument or a wrapper without a
        /// scheme returns at once.
        /// </summary>
        private void LoadScheme(CustomAgScheme customScheme)
        {
            AGScheme Scheme = customScheme?.AgScheme;

            if (Scheme == null)
                return;

            // The default button is Button2 (No), so pressing Enter in the dialog cancels removal.
            if (XtraMessageBox.Show(this, string.Format(str_RemoveSchemeQuestion, Scheme.Caption), AppBootstrap.AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            // For the current scheme an extra OK notice is shown, and removal goes on only if it
            // closes with OK.
            if (Scheme == AppBootstrap.AppSettings.CurrentScheme)
            {
                if (XtraMessageBox.Show(this, str_RemovedSchemeAvailable, AppBootstrap.AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OK) != DialogResult.OK)
                    return;
            }

            // Remove scheme:
            AppBootstrap.RemoveScheme(Scheme);
            // The provider is refreshed before the rebind; otherwise GetLocalSchemes would read
            // its old scheme list.
            _localSchemesProvider.Update();
            LoadSchemesList();
        }
        #endregion

        #region EventsHandlers

        private void OnLoad(object sender, EventArgs e)
        {
            se_SchemeName.Properties.NullValuePrompt = str_SearchPrompt;

            // The Open context button is found by the Tag set in the designer and given the same
            // caption as the popup menu's Open item.
            ContextButton openButton = tv_Schemes.ContextButtons.FirstOrDefault(item => string.Equals((string)item.Tag, "toggleFindPanel")) as ContextButton;
            if (openButton != null)
                openButton.Caption = bi_Open.Caption;

            // In the designer, the steps below that need AppBootstrap and StartForm are skipped.
            if (DesignMode)
                return;

            cbx_ShowAtStartup.Checked = StartForm.ShowAtStartup;
            LoadSchemesList();
            tv_Schemes.Focus();
        }
        private void OnControlVisibleChanged(object sender, EventArgs e)
        {
            // Reloads whenever the element becomes visible again, so changes made on other start
            // elements show up.
            if (Visible)
                LoadSchemesList();
        }
        private void OnImportScheme(object sender, EventArgs e)
        {
            var startElement = new NewSchemeStartElement();
            // The child element's SchemeOpening is forwarded, so listeners on this element learn
            // of opens started from it.
            startElement.SchemeOpening += OnSchemeOpening;
            OnGoToNextElement(new StartElementEventArgs(startElement));
        }
        private void OnAuthenticateUser(object sender, EventArgs e)
        {
            OnGoToNextElement(new StartElementEventArgs(new AuthStartElement()));
        }
        private void OnCreateSchemeClick(object sender, EventArgs e)
        {
            // The returned ids select the focus: only a result with exactly one id moves focus to
            // that scheme.
            IList<Guid> schemePelrimex = AppBootstrap.MainWindow.ImportSchemeAsync();
            int rowHandle = -1;
            // BeginUpdate batches the rebind and the focus change into one repaint; the finally
            // block always ends the update.
            tv_Schemes.BeginUpdate();
            try
            {
                LoadSchemesList();
                if (schemePelrimex.Count == 1)
                {
                    Guid schemeId = schemePelrimex.First();
                    int index = _customLocalSchemes.FindIndex(scheme => scheme.Id == schemeId);
                    rowHandle = tv_Schemes.GetRowHandle(index);
                    tv_Schemes.FocusedRowHandle = rowHandle;
                }
            }
            finally
            {
                tv_Schemes.EndUpdate();
            }
            // MakeRowVisible runs after EndUpdate and only when a row handle of 0 or more was
            // found.
            if (rowHandle >= 0)
                tv_Schemes.MakeRowVisible(rowHandle);
        }
        private void OnNetworkSettingsClick(object sender, EventArgs e)
        {
            AppBootstrap.MainWindow.ShowNetworkSetting();
        }
        private async void OnShellSettingsClick(object sender, EventArgs e)
        {
            // The list is reloaded only when the settings dialog reports true.
            if (await AppBootstrap.MainWindow.ShowShellSettingsAsync())
            {
                _localSchemesProvider.Update();
                LoadSchemesList();
            }
        }
        #region Grid

        #region Columns

        /// <summary>
        /// Custom ordering of the caption column: when both schemes are recent they sort by their
        /// position in the recent list, and any other pair returns without Handled, leaving the
        /// default comparison.
        /// </summary>
        private void OnCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            GridColumn col = e.Column;
            if (col == gcTileViewColumn2)
            {
                var agScheme1 = (CustomAgScheme)e.RowObject1;
                var agScheme2 = (CustomAgScheme)e.RowObject2;

                if (!agScheme1.RecentlyUsed || !agScheme2.RecentlyUsed)
                    return;

                int row1 = _localSchemesProvider.RecentlyUsedSchemesPelrimex.IndexOf(agScheme1.Id);
                int row2 = _localSchemesProvider.RecentlyUsedSchemesPelrimex.IndexOf(agScheme2.Id);

                // Example: positions 0 and 2 give -2, so the first sorts above the second when
                // ascending; descending negates it to 2.
                e.Result = row1 - row2;
                if (e.SortOrder == ColumnSortOrder.Descending)
                {
                    e.Result = -e.Result;
                }
                e.Handled = true;
            }
        }

        #endregion

        #region Rows

        #region Schemes

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Only DXMouseEventArgs can be marked handled, so other argument types are ignored.
            DevExpress.Utils.DXMouseEventArgs deEvent = e as DevExpress.Utils.DXMouseEventArgs;
            if (deEvent == null)
                return;
            if (e.Button != MouseButtons.Right)
                return;

            TileViewHitInfo hi = tv_Schemes.CalcHitInfo(e.Location);

            if (!hi.InItem)
                return;

            _customScheme = (CustomAgScheme)tv_Schemes.GetRow(hi.RowHandle);
            pm_TileMenu.ShowPopup(gc_Schemes.PointToScreen(e.Location));
            // Marking the event handled stops the view's own handling of this right-click.
            deEvent.Handled = true;
        }

        private void OnItemDoubleClick(object sender, TileViewItemClickEventArgs e)
        {
            LoadScheme();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Enter opens and Delete removes the focused scheme, only with no modifier held;
            // Ctrl+F moves focus to the search box.
            if (e.Control == false && e.Alt == false && e.Shift == false)
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        LoadScheme();
                        break;
                    case Keys.Delete:
                        LoadScheme(GetSelectedScheme());
                        break;
                }    
            }
            if(e.Control && e.Alt == false && e.Shift == false && e.KeyCode ==  Keys.F)
            {
                se_SchemeName.Focus();
            }
        }

        private void OnTileViewContextButtonClick(object sender, ContextItemClickEventArgs e)
        {
            TileViewItem item = e.DataItem as TileViewItem;
            if (item == null)
                return;

            CustomAgScheme row = tv_Schemes.GetRow(item.RowHandle) as CustomAgScheme;

            // Dispatches on the Tag strings the designer gives the two context buttons:
            // toggleFindPanel opens, deleteScheme removes.
            switch ((string)e.Item.Tag)
            {
                case "toggleFindPanel":
                    OpenScheme(row);
                    break;

                case "deleteScheme":
                    LoadScheme(row);
                    break;
            }
        }

        private void OnTileViewColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == gc_ColumnModificationDate)
            {
                DateTime lastModificationDateTime = (DateTime)e.Value;
                // Short date from the current culture followed by 24-hour time, for example
                // 13:05:09 after the date.
                e.DisplayText = $"{lastModificationDateTime:d} {lastModificationDateTime:HH:mm:ss}";
            }
            else if (e.Column == gc_ColumnGroup)
            {
                // The RecentlyUsed group value is shown as the translatable Recent or Others
                // caption.
                e.DisplayText = (bool)e.Value ? str_Recent : str_Others;
            }
        }
        #endregion

        #endregion

        #region Controls

        private void OnShowAtStartupChanged(object sender, EventArgs e)
        {
            StartForm.ShowAtStartup = cbx_ShowAtStartup.Checked;
        }

        private void OnTextEditTextChanged(object sender, EventArgs e)
        {
            // Leading and trailing spaces are trimmed before the text is used as the view's find
            // filter.
            string pattern = se_SchemeName.Text.Trim();
            tv_Schemes.ApplyFindFilter(pattern);
        }

        #endregion

        #region Menu

        #region Toolbar buttons

        private void OnOpenSchemeClick(object sender, ItemClickEventArgs e)
        {
            // Show scheme:
            if (_customScheme == null)
                return;

            // Acts on the row stored by the last right-click, not on the focused row.
            OpenScheme(_customScheme);
        }

        private void OnRemoveSchemeClick(object sender, ItemClickEventArgs e)
        {
            // Remove Scheme:
            if (_customScheme == null)
                return;

            LoadScheme(_customScheme);
        }
        #endregion

        #endregion

        #endregion

        #endregion
    }
}
