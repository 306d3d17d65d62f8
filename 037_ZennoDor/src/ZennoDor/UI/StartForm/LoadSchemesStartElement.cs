/*
 * Lists the schemes that the connected server holds for the user, with one SchemeControl per
 * scheme, and acts on each control's download or cancel requests. On load and when Refresh is
 * clicked, RefreshSchemeList fetches the list through the data loader, sorts it by localized
 * caption, rebuilds the controls in the scrollable panel, and shows either the list or the
 * recovery label. Setting CanGoBack also enables or disables the Refresh button, so refreshing is
 * blocked while the list is rebuilt or any scheme is loading. When a scheme can synchronize, a
 * download first asks the synchronizer whether a merge is possible, then lets the user merge,
 * replace or cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules;
using ZennoDor.UI.Properties;
using ZennoDor.UI.SchemesSynchronization;
using ZennoDor.UI.StartForm.Controls;
using DevExpress.Utils.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DryIoc;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.StartForm
{
    public partial class LoadSchemesStartElement : StartElementBase
    {
        /// <summary>
        /// Controls currently shown, one per scheme in sorted order; CreateSchemeControls rebuilds
        /// it, and schemeControl_IsLoadingChanged scans it.
        /// </summary>
        private readonly IList<SchemeControl> _schemeControls = new List<SchemeControl>();
        private readonly IDataLoader _dataLoader;
        private readonly LocalSchemesProvider _catalogLoader;
        /// <summary>
        /// Sorted copy of the last list passed to DisplayScemeList.
        /// </summary>
        private IList<SchemeInfo> _schemeList;
        private readonly RecentConnectionInfo _connection;
        private readonly ManagerNavigationButton _refreshButton;
        private readonly ManagerNavigationButton[] _navigationButtons;

        /// <summary>
        /// Sets the group title to the raw template with its {0} placeholder; the Load handler
        /// replaces it with the host filled in.
        /// </summary>
        public LoadSchemesStartElement()
        {
            InitializeComponent();
            layoutControlGroup_Schemes.Text = str_SchemesOfUser;
        }

        /// <summary>
        /// Chains to this() so the designer controls exist before the fields are set; Refresh is
        /// the only navigation button this page offers.
        /// </summary>
        public LoadSchemesStartElement(RecentConnectionInfo connectionInfo, IDataLoader dataLoader, LocalSchemesProvider schemesProvider)
            : this()
        {
            _connection = connectionInfo;
            _dataLoader = dataLoader;
            _catalogLoader = schemesProvider;

            _refreshButton = new ManagerNavigationButton(str_Refresh, Resources.rep_refresh);
            _refreshButton.Click += refreshButton_Click;
            _navigationButtons = new[] { _refreshButton };
        }

        public override bool CanGoBack
        {
            get => base.CanGoBack;
            // Enabling Refresh together with Back keeps a refresh from starting while a rebuild or
            // a download is running.
            protected set
            {
                _refreshButton.Enabled = value;
                base.CanGoBack = value;
            }
        }

        public override ManagerNavigationButton[] NavigationButtons => _navigationButtons;

        #region Обработчики событий

        private void modStartFormControl_Load(object sender, EventArgs e)
        {
            _refreshButton.Text = str_Refresh;
            // With a null data loader, String.Format fills {0} with an empty string.
            layoutControlGroup_Schemes.Text = String.Format(str_SchemesOfUser, _dataLoader?.Host);

            RefreshSchemeList();
            customXtraScrollableControl1.EnableScrollOnMouseWheel();
        }

        [Translatable]
        public string str_Refresh = "Обновить";
        [Translatable]
        public string str_Error = "Ошибка";
        /// <summary>
        /// The {0} placeholder receives the data loader's Host.
        /// </summary>
        [Translatable]
        public string str_SchemesOfUser = "Схемы пользователя на сервере {0}";
        [Translatable]
        public string str_Merge = "Объединить";
        [Translatable]
        public string str_Discard = "Заменить";
        [Translatable]
        public string str_Confirmation = "Подтверждение";
        [Translatable]
        public string str_SchemeDownloadQuestion = "Загрузка приведет к изменению текущей схемы. Продолжить?";
        [Translatable]
        public string str_CantMerge = "Обновить схему с сервера автоматическим способом невозможно, поскольку характеристики схем не совпадают";
        [Translatable]
        public string str_ContinueWithDiscard = "Продолжить с заменой?";
        private void refreshButton_Click(object sender, EventArgs e)
        {
            RefreshSchemeList();
        }

        private void schemeControl_ActionRequired(object sender, ActionRequiredEventArgs e)
        {
            // Any sender that is not a SchemeControl, null included, makes the handler throw.
            if (!(sender is SchemeControl schemeControl))
                throw new ArgumentNullException(nameof(sender) + " can not be null");

            switch (e.Action)
            {
                case Actions.Download:
                    // A scheme that cannot synchronize is downloaded straight away, without a
                    // question.
                    if (!schemeControl.CanSynchronize) schemeControl.Download();
                    else
                    {
                        var loader = _dataLoader.GetSchemeLoader();
                        // IsSynchronizeAvailable returns error details: null or empty means a
                        // merge is possible, and any other text explains why it is not.
                        var errorDetails = new SchemesSynchronizer(schemeControl.AgScheme, (GlobalSettings)AppBootstrap.Settings, GlobalSettings.Container.Resolve<ISchemeItemsStorage>()).IsSynchronizeAvailable(loader);

                        if (string.IsNullOrEmpty(errorDetails))
                        {
                            // The active localizer is swapped only for this Show call, so the Yes
                            // and No buttons read Merge and Replace; the previous localizer is
                            // restored right after.
                            var currentLocalizer = Localizer.Active;
                            Localizer.Active = new XtraMessageBoxLocalizer(currentLocalizer, str_Merge, str_Discard);
                            var result = XtraMessageBox.Show(str_SchemeDownloadQuestion, str_Confirmation, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            Localizer.Active = currentLocalizer;

                            // Yes means merge, No means replace, and Cancel leaves the scheme
                            // untouched.
                            if (result == DialogResult.Yes)
                            {
                                schemeControl.DownloadWithMerge();
                            }
                            else if (result == DialogResult.No)
                            {
                                schemeControl.Download();
                            }
                        }
                        else
                        {
                            // The text is the can't-merge sentence plus a period, the error
                            // details on the next line, then the replace question; only Yes
                            // downloads with replacement.
                            var result2 = XtraMessageBox.Show(str_CantMerge + @"." + Environment.NewLine + errorDetails + Environment.NewLine + str_ContinueWithDiscard, str_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (result2 == DialogResult.Yes)
                            {
                                schemeControl.Download();
                            }
                        }
                    }
                    break;
                case Actions.Cancel:
                    schemeControl.Cancel();
                    break;
            }
        }

        /// <summary>
        /// Recomputed across all controls, so if two schemes are loading and one finishes, Back
        /// stays disabled until the second one ends.
        /// </summary>
        private void schemeControl_IsLoadingChanged(object sender, EventArgs e)
        {
            var isLoading = _schemeControls.Any(sc => sc.IsLoading);
            CanGoBack = !isLoading;
        }

        #endregion

        /// <summary>
        /// The group is disabled while the list is cleared, fetched and displayed. Any exception is
        /// shown as a warning and leaves the list cleared, and the finally block re-enables the
        /// group and Back whether or not the fetch succeeded.
        /// </summary>
        public void RefreshSchemeList()
        {
            CanGoBack = false;
            try
            {
                layoutControlGroup_Schemes.Enabled = false;
                ClearCurrentList();
                var schemes = GetSchemes(_dataLoader);
                DisplayScemeList(schemes);
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(exc.Message, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                layoutControlGroup_Schemes.Enabled = true;
                CanGoBack = true;
            }
        }

        private List<SchemeInfo> GetSchemes(IDataLoader dataLoader)
        {
            return dataLoader.GetSchemeLoader().GetSchemeList().Schemes;
        }

        private void DisplayScemeList(IEnumerable<SchemeInfo> agSchemeList)
        {
            customXtraScrollableControl1.SuspendLayout();
            try
            {
                // The sort key is the caption in the current locale; a missing store info or
                // caption gives a null key, which the default string comparer sorts before any
                // text.
                _schemeList = agSchemeList.OrderBy(s => s.GetSchemeStoreInfo()?.Caption?.Get(null, GlobalSettings.Container.Resolve<ILocale>().Locale)).ToList();

                layoutControlGroup_Schemes.Text = String.Format(str_SchemesOfUser, _dataLoader.Host);
                // The current list is cleared again here, just before the new controls are
                // created.
                ClearCurrentList();
                CreateSchemeControls(_schemeList);

                foreach (var schemeControl in _schemeControls)
                {
                    // Docked Top and brought to front in turn, each control is docked after the
                    // ones added before it, so the panel shows schemes top-down in sorted order.
                    schemeControl.Dock = DockStyle.Top;
                    customXtraScrollableControl1.Controls.Add(schemeControl);
                    schemeControl.BringToFront();
                }

                customXtraScrollableControl1.EnableScrollOnMouseWheel();
                RecoveryWarningsVisibility();
            }
            finally
            {
                // Resumed in finally so an exception while building the list does not leave the
                // panel's layout suspended.
                customXtraScrollableControl1.ResumeLayout();
            }
        }

        /// <summary>
        /// All controls share one scheme loader from the data loader; a null list leaves the
        /// collection empty, which RecoveryWarningsVisibility then shows as the recovery label.
        /// </summary>
        private void CreateSchemeControls(IList<SchemeInfo> schemes)
        {
            _schemeControls.Clear();
            if (schemes == null) return;
            var loader = _dataLoader.GetSchemeLoader();
            foreach (var schemeInfo in schemes)
            {
                var schemeControl = new SchemeControl(_connection, loader, _catalogLoader, schemeInfo);
                schemeControl.TranslateForm();
                _schemeControls.Add(schemeControl);
                // Both handlers are attached to each new control, so any control can start the
                // download dialog and update CanGoBack.
                schemeControl.ActionRequired += schemeControl_ActionRequired;

                schemeControl.IsLoadingChanged += schemeControl_IsLoadingChanged;
            }
        }


        /// <summary>
        /// Exactly one of the two items is visible: the recovery label when there are no schemes,
        /// otherwise the scrollable scheme list.
        /// </summary>
        private void RecoveryWarningsVisibility()
        {
            layoutControlItem_RecoveryLabel.Visibility = _schemeControls.Any() ? LayoutVisibility.Never : LayoutVisibility.Always;
            layoutControlItem4.Visibility = _schemeControls.Any() ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        /// <summary>
        /// Only the designer's components container is disposed here before the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components= null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.customXtraScrollableControl1 = new ZennoDor.UI.StartForm.CustomXtraScrollableControl();
            this.customizationFormControlBase_Schemes = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.labelControl_RecoveryInstructions = new DevExpress.XtraEditors.LabelControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.root_Schemes = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup_Schemes = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_RecoveryLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.customXtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customizationFormControlBase_Schemes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.root_Schemes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Schemes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_RecoveryLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // customXtraScrollableControl1
            // 
            this.customXtraScrollableControl1.Controls.Add(this.customizationFormControlBase_Schemes);
            this.customXtraScrollableControl1.Location = new System.Drawing.Point(5, 26);
            this.customXtraScrollableControl1.Name = "customXtraScrollableControl1";
            this.customXtraScrollableControl1.Size = new System.Drawing.Size(563, 322);
            this.customXtraScrollableControl1.TabIndex = 1;
            // 
            // customizationFormControlBase_Schemes
            // 
            this.customizationFormControlBase_Schemes.AutoScroll = false;
            this.customizationFormControlBase_Schemes.AutoSize = true;
            this.customizationFormControlBase_Schemes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.customizationFormControlBase_Schemes.Dock = System.Windows.Forms.DockStyle.Top;
            this.customizationFormControlBase_Schemes.Location = new System.Drawing.Point(0, 0);
            this.customizationFormControlBase_Schemes.Name = "customizationFormControlBase_Schemes";
            this.customizationFormControlBase_Schemes.Root = this.layoutControlGroup1;
            this.customizationFormControlBase_Schemes.Size = new System.Drawing.Size(563, 3);
            this.customizationFormControlBase_Schemes.TabIndex = 0;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(563, 3);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // labelControl_RecoveryInstructions
            // 
            this.labelControl_RecoveryInstructions.Location = new System.Drawing.Point(235, 352);
            this.labelControl_RecoveryInstructions.Name = "labelControl_RecoveryInstructions";
            this.labelControl_RecoveryInstructions.Size = new System.Drawing.Size(102, 13);
            this.labelControl_RecoveryInstructions.StyleController = this.layoutControl1;
            this.labelControl_RecoveryInstructions.TabIndex = 2;
            this.labelControl_RecoveryInstructions.Text = "the software";
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.customXtraScrollableControl1);
            this.layoutControl1.Controls.Add(this.labelControl_RecoveryInstructions);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(849, 454, 650, 400);
            this.layoutControl1.Root = this.root_Schemes;
            this.layoutControl1.Size = new System.Drawing.Size(573, 370);
            this.layoutControl1.TabIndex = 3;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // root_Schemes
            // 
            this.root_Schemes.CustomizationFormText = "root_Scheme";
            this.root_Schemes.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root_Schemes.GroupBordersVisible = false;
            this.root_Schemes.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup_Schemes});
            this.root_Schemes.Name = "root_Scheme";
            this.root_Schemes.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root_Schemes.Size = new System.Drawing.Size(573, 370);
            this.root_Schemes.Text = "Root";
            this.root_Schemes.TextVisible = false;
            // 
            // layoutControlGroup_Schemes
            // 
            this.layoutControlGroup_Schemes.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup_Schemes.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem_RecoveryLabel});
            this.layoutControlGroup_Schemes.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup_Schemes.Name = "layoutControlGroup_Scheme";
            this.layoutControlGroup_Schemes.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup_Schemes.Size = new System.Drawing.Size(573, 370);
            this.layoutControlGroup_Schemes.Text = "Схемы";
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.customXtraScrollableControl1;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem_Scheme";
            this.layoutControlItem4.Size = new System.Drawing.Size(567, 326);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem_RecoveryLabel
            // 
            this.layoutControlItem_RecoveryLabel.Control = this.labelControl_RecoveryInstructions;
            this.layoutControlItem_RecoveryLabel.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItem_RecoveryLabel.CustomizationFormText = "layoutControlItem_RecoveryLabel";
            this.layoutControlItem_RecoveryLabel.FillControlToClientArea = false;
            this.layoutControlItem_RecoveryLabel.Location = new System.Drawing.Point(0, 326);
            this.layoutControlItem_RecoveryLabel.Name = "layoutControlItem2";
            this.layoutControlItem_RecoveryLabel.Size = new System.Drawing.Size(567, 17);
            this.layoutControlItem_RecoveryLabel.Text = "layoutControlItem2";
            this.layoutControlItem_RecoveryLabel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_RecoveryLabel.TextVisible = false;
            this.layoutControlItem_RecoveryLabel.TrimClientAreaToControl = false;
            // 
            // LoadSchemesStartElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl1);
            this.Name = "LoadSchemesStartElement";
            this.Size = new System.Drawing.Size(573, 370);
            this.Load += new System.EventHandler(this.modStartFormControl_Load);
            this.customXtraScrollableControl1.ResumeLayout(false);
            this.customXtraScrollableControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customizationFormControlBase_Schemes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.root_Schemes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Schemes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_RecoveryLabel)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Scrollable host that receives the scheme controls, above the designer's initially empty
        /// layout control.
        /// </summary>
        private CustomXtraScrollableControl customXtraScrollableControl1;
        private LabelControl labelControl_RecoveryInstructions;
        private LayoutControlGroup layoutControlGroup_Schemes;
        private LayoutControlGroup root_Schemes;
        private LayoutControl customizationFormControlBase_Schemes;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItem_RecoveryLabel;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
    }
}
