/*
 * Lists the schemes the server offers through the data loader and shows one SchemeControl per
 * scheme in a scrollable panel, or a "no schemes" label when there are none. The list is rebuilt
 * on Load and on each click of the Refresh navigation button. Each scheme control reports update
 * or cancel requests back through ActionRequired, where the user chooses between merging with the
 * local scheme and replacing it. The back action and the Refresh button are enabled together, and
 * stay off while a refresh runs or any scheme control is loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Properties;
using ZennoDor.UI.Modules.TripsSelector;
using ZennoDor.UI.SchemesSynchronization;
using ZennoDor.UI.StartForm.Controls;
using DevExpress.Utils.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DryIoc;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace ZennoDor.UI.StartForm
{
    public partial class LoadSchemesStartElement
        : StartElementBase
    {
        /// <summary>
        /// Back navigation and the Refresh button share one switch: the setter mirrors every change
        /// onto the button.
        /// </summary>
        public override bool CanGoBack
        {
            get => base.CanGoBack;
            protected set
            {
                _refreshButton.Enabled = value;
                base.CanGoBack = value;
            }
        }

        public override ManagerNavigationButton[] NavigationButtons => _navigationButtons;

        /// <summary>
        /// Public fields marked Translatable hold the default interface texts; str_SchemesOfUser is
        /// a format string whose {0} receives the server host.
        /// </summary>
        [Translatable]
        // ReSharper disable once InconsistentNaming
        public string str_Refresh = "Обновить";
        [Translatable]
        // ReSharper disable once InconsistentNaming
        public string str_Error = "Ошибка";
        [Translatable]
        // ReSharper disable once InconsistentNaming
        public string str_SchemesOfUser = "Доступные схемы пользователя {0}";
        [Translatable]
        // ReSharper disable once InconsistentNaming
        public string str_Merge = "Объединить";
        [Translatable]
        // ReSharper disable once InconsistentNaming
        public string str_Discard = "Заменить";
        [Translatable]
        // ReSharper disable once InconsistentNaming
        public string str_Confirmation = "Подтверждение";
        [Translatable]
        // ReSharper disable once InconsistentNaming
        public string str_SchemeDownloadQuestion = "Требуется обновление схемы. "
                                                   + "Вы хотите объединить схему на сервере с локальной, или же просто заменить локальную?";
        [Translatable]
        // ReSharper disable once InconsistentNaming
        public string str_CantMerge = "Объединение не возможно, схемы не синхронизированные";
        [Translatable]
        // ReSharper disable once InconsistentNaming
        public string str_ContinueWithDiscard = "Продолжить заменой?";

        private readonly ServerProtocol.Universal.IDataLoader _dataLoader;
        private readonly LocalSchemesProvider _schemesProvider;
        private readonly IList<SchemeControl> _schemeControls = new List<SchemeControl>();
        private IList<SchemeInfo> _schemeInfos;
        private readonly RecentConnectionInfo _connectionInfo;
        private readonly ManagerNavigationButton _refreshButton;
        private readonly ManagerNavigationButton[] _navigationButtons;

        /// <summary>
        /// Shows the raw str_SchemesOfUser format, placeholder included, until Load replaces it
        /// with the host.
        /// </summary>
        public LoadSchemesStartElement()
        {
            InitializeComponent();
            _layerSchemesGroup.Text = str_SchemesOfUser;
        }

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent runs before the
        /// dependencies and the Refresh button are set.
        /// </summary>
        public LoadSchemesStartElement(RecentConnectionInfo connectionInfo, 
                                       ServerProtocol.Universal.IDataLoader dataLoader,
                                       LocalSchemesProvider schemesProvider)
            : this()
        {
            _connectionInfo = connectionInfo;
            _dataLoader = dataLoader;
            _schemesProvider = schemesProvider;
            _refreshButton = new ManagerNavigationButton(str_Refresh, Resources.refresh);
            _refreshButton.Click += RefreshButtonClick;
            _navigationButtons = new[] {_refreshButton};
        }

        private void LoadSchemesStartElementLoad(object sender, EventArgs e)
        {
            // The button text is read again on Load, so a value assigned to str_Refresh after
            // construction is shown.
            _refreshButton.Text = str_Refresh;
            // With no data loader the null-conditional access substitutes an empty host into the
            // caption.
            _layerSchemesGroup.Text = string.Format(str_SchemesOfUser, _dataLoader?.Host);
            RefreshSchemeList();
            _layerSchemesPanel.EnableScrollOnMouseWheel();
        }

        private void RefreshButtonClick(object sender, EventArgs e)
        {
            RefreshSchemeList();
        }
        
        /// <summary>
        /// For a scheme that needs an update, a control that cannot synchronize is simply
        /// downloaded. Otherwise an empty result from IsSynchronizeAvailable allows merging and the
        /// user picks Merge (Yes), Replace (No) or Cancel, which does nothing. A non-empty result
        /// explains why merging is impossible and only offers replacement.
        /// </summary>
        private void SchemeControlActionRequired(object sender, ActionRequiredEventArgs e)
        {
            var control = sender as SchemeControl;
            if (control == null)
                throw new ArgumentNullException(nameof(sender));

            switch (e.Action)
            {
                case UIConstants.Actions.RequiredSchemeUpdate:
                {
                    if (!control.CanSynchronize)
                    {
                        control.Download();
                        break;
                    }
                    
                    var loader = _dataLoader.GetSchemeLoader();
                    var error = new SchemesSynchronizer(
                            control.AgScheme, AppBootstrap.AppSettings,
                            GlobalSettings.Container.Resolve<ISchemeItemsStorage>())
                        .IsSynchronizeAvailable(loader);
                    
                    if (string.IsNullOrEmpty(error))
                    {
                        // The active localizer is swapped for one that relabels the Yes and No
                        // buttons, then restored right after the dialog so later message boxes
                        // keep their usual captions.
                        var localizer = DevExpress.XtraEditors.Controls.Localizer.Active;
                        DevExpress.XtraEditors.Controls.Localizer.Active = new XtraMessageBoxLocalizer(localizer, str_Merge, str_Discard);
                        var result = XtraMessageBox.Show(str_SchemeDownloadQuestion, str_Confirmation,
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        DevExpress.XtraEditors.Controls.Localizer.Active = localizer;

                        switch (result)
                        {
                            case DialogResult.Yes:
                                control.DownloadWithMerge();
                                break;
                            case DialogResult.No:
                                control.Download();
                                break;
                        }
                    }
                    else if (XtraMessageBox.Show(str_CantMerge + ": " + error + Environment.NewLine + str_ContinueWithDiscard,
                                 str_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        control.Download();
                    }
                }
                break;
                case UIConstants.Actions.CancelLoad:
                    control.Cancel();
                    break;
            }
        }

        /// <summary>
        /// Runs on every loading change of any scheme control; back is allowed only when none of
        /// them is loading.
        /// </summary>
        private void SchemeControlLoadingChanged(object sender, EventArgs e)
        {
            CanGoBack = !_schemeControls.Any(x => x.IsLoading);
        }

        /// <summary>
        /// Disables the scheme group and back navigation while the list is fetched and rebuilt; a
        /// failure is shown as a warning. The finally block re-enables both whether or not the
        /// fetch succeeded.
        /// </summary>
        public void RefreshSchemeList()
        {
            CanGoBack = false;
            try
            {
                _layerSchemesGroup.Enabled = false;
                DisplaySchemes();
                var schemeInfos = GetAvailableSchemes(_dataLoader);
                // The cast picks the IEnumerable overload, which sorts and lays out the controls;
                // passing the List directly would bind to the IList overload, which only builds
                // them.
                CreateSchemeControls((IEnumerable<SchemeInfo>) schemeInfos);
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                _layerSchemesGroup.Enabled = true;
                CanGoBack = true;
            }
        }

        private List<SchemeInfo> GetAvailableSchemes(ServerProtocol.Universal.IDataLoader dataLoader)
        {
            var schemeLoader = dataLoader.GetSchemeLoader();
            // Only the Schemes collection of the returned list is used.
            return schemeLoader.GetSchemeList(null).Schemes;
        }

        private void CreateSchemeControls(IEnumerable<SchemeInfo> schemeInfo)
        {
            _layerSchemesPanel.SuspendLayout();
            try
            {
                // Sorts by the scheme caption in the locale resolved from the container's current
                // scope; a scheme without store info or caption gets a null key.
                _schemeInfos = schemeInfo.OrderBy(
                    x => x.GetSchemeStoreInfo
                    ()?.Caption?.get(null, GlobalSettings.Container
                        .WithCurrentScope(GlobalSettings.Container.CurrentScope)
                        .Resolve<ILocale>().Locale)).ToList();
                _layerSchemesGroup.Text = string.Format(str_SchemesOfUser, _dataLoader.Host);
                DisplaySchemes();
                // Each control is docked to the top and brought to the front in turn. WinForms
                // docks back-most controls first, so for schemes A, B, C the first one, A, ends up
                // at the top and the panel keeps the sorted order from top to bottom.
                CreateSchemeControls(_schemeInfos);

                foreach (var control in _schemeControls)
                {
                    _layerSchemesPanel.Controls.Add(control);
                    control.Dock = DockStyle.Top;
                    control.BringToFront();
                }
                _layerSchemesPanel.EnableScrollOnMouseWheel();
                // Runs after the panel is filled, so it sees the new set of controls.
                UpdateSchemeControlsVisibility();
            }
            finally
            {
                _layerSchemesPanel.ResumeLayout();
            }
        }

        /// <summary>
        /// Clears the previous controls first, so a null list leaves the collection empty and the
        /// "no schemes" label is shown. All controls share one scheme loader and are translated
        /// before their events are wired.
        /// </summary>
        private void CreateSchemeControls(IList<SchemeInfo> schemeInfo)
        {
            _schemeControls.Clear();
            if (schemeInfo == null)
                return;

            var schemeLoader = _dataLoader.GetSchemeLoader();

            foreach (var info in schemeInfo)
            {
                var control = new SchemeControl(_connectionInfo, schemeLoader, _schemesProvider, info);
                control.TranslateForm();
                _schemeControls.Add(control);
                control.ActionRequired += SchemeControlActionRequired;
                control.IsLoadingChanged += SchemeControlLoadingChanged;
            }
        }

        /// <summary>
        /// Exactly one of the two layout items is visible: the scheme panel when at least one
        /// control exists, the label otherwise.
        /// </summary>
        private void UpdateSchemeControlsVisibility()
        {
            _noSchemesLabelItem.Visibility = _schemeControls.Any() ? LayoutVisibility.Never : LayoutVisibility.Always;
            _layerSchemesItem.Visibility = _schemeControls.Any() ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, if present, before the base class disposes the
            // control tree.
            if (disposing && components != null)
                components.Dispose();
            
            base.Dispose(disposing);
        }
    }
}
