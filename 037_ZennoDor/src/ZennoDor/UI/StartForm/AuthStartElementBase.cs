/*
 * A start element that holds a login control and a progress panel and swaps between them while a
 * login runs. The login control's events drive it: AuthenticationStarted hides the login fields
 * and shows the progress panel, Authenticated passes the resulting data loader to the derived
 * class's CallNextForm, and Error brings the fields back and shows a warning box. SetFormAccess
 * does every swap and moves the call onto the UI thread when needed.
 */
using System;
using System.Windows.Forms;
using DryIoc;

namespace ZennoDor.UI.StartForm
{
    public abstract class AuthStartElementBase : StartElementBase
    {
        #region Fields

        [GarraTix.Translatable]
        public string str_Error = "Ошибка";

        [GarraTix.Translatable]
        public string str_Loading = "Выполняется загрузка данных";

        #endregion

        #region Constructors

        protected AuthStartElementBase()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        private void authControl1_Authenticated(object sender, UI.Controls.AuthenticatedEventArgs e)
        {
            // Without a window handle, the Invoke in SetFormAccess cannot run, so the event is
            // ignored.
            if (IsHandleCreated == false)
                return;

            // The next element is raised first, and the login fields are shown again only after
            // that hand-off.
            CallNextForm(e.DataLoader);

            SetFormAccess();
        }

        private void authControl1_AuthenticationStarted(object sender, EventArgs e)
        {
            // The login fields stay hidden until Authenticated or Error restores them.
            SetFormAccess(false);
        }

        private void authControl1_Error(object sender, UI.Controls.ErrorEventArgs e)
        {
            if (IsHandleCreated == false)
                return;

            SetFormAccess();

            // The fields are restored before this modal box opens, so the user can retry once it
            // is closed.
            DevExpress.XtraEditors.XtraMessageBox.Show(e.Message, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void AuthStartElement_Load(object sender, EventArgs e)
        {
            // This also runs on ParentChanged, so the translatable caption replaces the designer
            // caption each time the element is re-parented.
            progressPanel1.Caption = str_Loading;
        }

        /// <summary>
        /// Derived classes choose which element follows a successful login, given the loader that
        /// the login control produced.
        /// </summary>
        protected abstract void CallNextForm(ServerProtocol.Universal.IDataLoader dataLoader);

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            authControl1 = new ZennoDor.UI.Controls.AuthControl(ZennoDor.Classes.GlobalSettings.Container.Resolve<ServerProtocol.Universal.DataLoaders.IDataLoaderCreator>());
            components = new System.ComponentModel.Container();
            dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            authPanelLayout = new DevExpress.XtraLayout.LayoutControlItem();
            networkErrorLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlContainer = new DevExpress.XtraLayout.LayoutControl();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(authPanelLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(networkErrorLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlContainer)).BeginInit();
            this.layoutControlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // authControl1
            // 
            this.authControl1.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.authControl1.Font = new System.Drawing.Font("Calibri", 9F);
            this.authControl1.Location = new System.Drawing.Point(3, 3);
            this.authControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.authControl1.MinimumSize = new System.Drawing.Size(250, 80);
            this.authControl1.Name = "authControl1";
            this.authControl1.Size = new System.Drawing.Size(314, 80);
            this.authControl1.TabIndex = 11;
            this.authControl1.Error += new EventHandler<UI.Controls.ErrorEventArgs>(this.authControl1_Error);
            this.authControl1.Authenticated += new EventHandler<ZennoDor.UI.Controls.AuthenticatedEventArgs>(this.authControl1_Authenticated);
            this.authControl1.AuthenticationStarted += new System.EventHandler(this.authControl1_AuthenticationStarted);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.layoutControlContainer);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(803, 315, 650, 400);
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(461, 270);
            this.layoutControl1.TabIndex = 1;
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Caption = "Выполнение входа";
            this.progressPanel1.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.progressPanel1.Cursor = System.Windows.Forms.Cursors.AppStarting;
            this.progressPanel1.Description = "";
            this.progressPanel1.Location = new System.Drawing.Point(5, 160);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(310, 35);
            this.progressPanel1.StyleController = this.layoutControlContainer;
            this.progressPanel1.TabIndex = 10;
            // 
            // authPanelLayout
            // 
            this.authPanelLayout.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.authPanelLayout.Control = this.authControl1;
            this.authPanelLayout.CustomizationFormText = "authPanelLayout";
            this.authPanelLayout.Location = new System.Drawing.Point(0, 0);
            this.authPanelLayout.MinSize = new System.Drawing.Size(1, 1);
            this.authPanelLayout.Name = "authPanelLayout";
            this.authPanelLayout.Size = new System.Drawing.Size(314, 79);
            this.authPanelLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.authPanelLayout.Text = "authPanelLayout";
            this.authPanelLayout.TextSize = new System.Drawing.Size(0, 0);
            this.authPanelLayout.TextVisible = false;
            // 
            // progressPanelLayout
            // 
            this.networkErrorLayout.Control = this.progressPanel1;
            this.networkErrorLayout.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.networkErrorLayout.CustomizationFormText = "progressPanelLayout";
            this.networkErrorLayout.Location = new System.Drawing.Point(0, 155);
            this.networkErrorLayout.MinSize = new System.Drawing.Size(54, 20);
            this.networkErrorLayout.Name = "progressPanelLayout";
            this.networkErrorLayout.Size = new System.Drawing.Size(314, 39);
            this.networkErrorLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.networkErrorLayout.Text = "progressPanelLayout";
            this.networkErrorLayout.TextSize = new System.Drawing.Size(0, 0);
            this.networkErrorLayout.TextVisible = false;
            this.networkErrorLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlContainer
            // 
            this.layoutControlContainer.AllowCustomization = false;
            this.layoutControlContainer.Controls.Add(this.progressPanel1);
            this.layoutControlContainer.Location = new System.Drawing.Point(70, 35);
            this.layoutControlContainer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlContainer.Name = "layoutControlContainer";
            this.layoutControlContainer.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(754, 365, 650, 400);
            this.layoutControlContainer.Root = layoutControlGroup1;
            this.layoutControlContainer.Size = new System.Drawing.Size(320, 200);
            this.layoutControlContainer.TabIndex = 0;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            networkErrorLayout,
            authPanelLayout});
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControlGroup1.Size = new System.Drawing.Size(320, 200);
            layoutControlGroup1.Text = "layoutControlGroup1";
            layoutControlGroup1.TextVisible = false;
            // 
            // Root
            // 
            this.Root.CustomizationFormText = "Root";
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItem1});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(461, 270);
            this.Root.Text = "Root";
            this.Root.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = this.layoutControlContainer;
            layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(461, 270);
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            layoutControlItem1.TrimClientAreaToControl = false;
            // 
            // AuthStartElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(250, 80);
            this.Name = "AuthStartElement";
            this.Size = new System.Drawing.Size(461, 270);
            this.Load += new System.EventHandler(this.AuthStartElement_Load);
            this.ParentChanged += new System.EventHandler(this.AuthStartElement_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(authPanelLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(networkErrorLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlContainer)).EndInit();
            this.layoutControlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        private void SetFormAccess(bool enabled = true)
        {
            // Login events may arrive off the UI thread, so the same call is re-run there with the
            // same flag and this call returns.
            if (InvokeRequired)
            {
                Invoke(new Action(() => SetFormAccess(enabled)));
                return;
            }

            if (enabled)
            {
                UseWaitCursor = false;
                networkErrorLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                authPanelLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                UseWaitCursor = true;
                networkErrorLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                authPanelLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        protected ZennoDor.Classes.RecentConnectionInfo GetConnectionInfo()
        {
            return authControl1.GetConnectionInfo();
        }

        #endregion

        #region Nested types

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControlContainer;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraLayout.LayoutControlItem networkErrorLayout;
        protected UI.Controls.AuthControl authControl1;
        private DevExpress.XtraLayout.LayoutControlItem authPanelLayout;
        public override bool CanGoBack => true;

        #endregion

        #region Properties

        #endregion
    }
}
