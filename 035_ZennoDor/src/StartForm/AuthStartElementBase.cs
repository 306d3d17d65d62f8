/*
 * Hosts an AuthControl inside nested layout controls and swaps its input area for a progress panel
 * while authentication runs. The AuthControl's three events drive the flow: a loading change shows
 * the progress view, a failure restores the input view and shows a warning, and a success hands
 * the data loader to the subclass's CallNextForm and then restores the input view. Subclasses
 * implement CallNextForm and can read the entered connection through GetConnectionInfo.
 */
using ZennoDor.Classes;
using ZennoDor.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraWaitForm;
using ServerProtocol.Universal;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using RAS;

namespace ZennoDor.StartForm
{
    public abstract class AuthStartElementBase : StartElementBase
    {
        private IContainer components;
        private LayoutControl _innerLayoutControl;
        private LayoutControlGroup _innerLayoutGroup;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider _dxErrorProvider;
        private LayoutControl _outerLayoutControl;
        private LayoutControlGroup _outerLayoutGroup;
        private LayoutControlItem _innerLayoutControlItem;
        private ProgressPanel _progressPanel;
        private LayoutControlItem _loadingLayoutPanel;
        private AuthControl _authControl;
        private LayoutControlItem _inputDataLayoutPanel;

        /// <summary>
        /// Caption of the warning box shown by _authControl_AuthFailed.
        /// </summary>
        [Translatable] public string str_Error = AGKeys.К.см.ацК();
        /// <summary>
        /// Reapplied to the progress panel by panel_LoadClick.
        /// </summary>
        [Translatable] public string str_Loading = AGKeys.К.ом.ттд();


        protected AuthStartElementBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Always true, whatever the base class field holds.
        /// </summary>
        public override bool CanGoBack => true;

        /// <summary>
        /// Wired to both Load and VisibleChanged, so the caption is reset to str_Loading each time
        /// the element is shown.
        /// </summary>
        private void panel_LoadClick(Object sender, EventArgs e) => _progressPanel.Caption = str_Loading;

        private void СтартЗагрузи()
        {
            // Off the UI thread, the method posts itself back with BeginInvoke and returns, so the
            // layout change runs later on the UI thread.
            if (InvokeRequired)
            {
                _ = BeginInvoke(new Action(СтартЗагрузи));

                return;
            }

            UseWaitCursor = true;
            // The two items share the inner layout, and exactly one of them is made visible.
            _inputDataLayoutPanel.Visibility = LayoutVisibility.Never;
            _loadingLayoutPanel.Visibility = LayoutVisibility.Always;
        }

        /// <summary>
        /// Mirror of СтартЗагрузи with the same thread marshalling.
        /// </summary>
        private void СтопЗагрузи()
        {
            if (InvokeRequired)
            {
                _ = BeginInvoke(new Action(СтопЗагрузи));

                return;
            }

            UseWaitCursor = false;
            _loadingLayoutPanel.Visibility = LayoutVisibility.Never;
            _inputDataLayoutPanel.Visibility = LayoutVisibility.Always;
        }

        protected RecentConnectionInfo GetConnectionInfo() => _authControl.GetConnectInfo();

        /// <summary>
        /// Any raise of IsLoadingChanged switches to the loading view without checking the new
        /// state. Only AuthFailed or AuthSuccesed bring the input view back.
        /// </summary>
        private void _authControl_IsLoadingChanged(Object sender, EventArgs e) => СтартЗагрузи();

        private void _authControl_AuthFailed(Object sender, ErrorEventArgs e)
        {
            // The input view is restored before the modal box shows e.Message.
            СтопЗагрузи();
            _ = XtraMessageBox.Show(e.Message, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void _authControl_AuthSuccesed(Object sender, AuthenticatedEventArgs e)
        {
            // CallNextForm runs before СтопЗагрузи, so the progress view stays up while the
            // subclass acts on the loader.
            CallNextForm(e.DataLoader);
            СтопЗагрузи();
        }

        protected abstract void CallNextForm(IDataLoader dataLoader);

        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The outer layout fills the control and centers an inner layout limited to 250–320 px
        /// wide and 105 px high. The loading item starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            _innerLayoutControl = new LayoutControl();
            _authControl = new AuthControl();
            _progressPanel = new ProgressPanel();
            _innerLayoutGroup = new LayoutControlGroup();
            _loadingLayoutPanel = new LayoutControlItem();
            _inputDataLayoutPanel = new LayoutControlItem();
            _dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(components);
            _outerLayoutControl = new LayoutControl();
            _outerLayoutGroup = new LayoutControlGroup();
            _innerLayoutControlItem = new LayoutControlItem();
            ((ISupportInitialize)_innerLayoutControl).BeginInit();
            _innerLayoutControl.SuspendLayout();
            ((ISupportInitialize)_innerLayoutGroup).BeginInit();
            ((ISupportInitialize)_loadingLayoutPanel).BeginInit();
            ((ISupportInitialize)_inputDataLayoutPanel).BeginInit();
            ((ISupportInitialize)_dxErrorProvider).BeginInit();
            ((ISupportInitialize)_outerLayoutControl).BeginInit();
            _outerLayoutControl.SuspendLayout();
            ((ISupportInitialize)_outerLayoutGroup).BeginInit();
            ((ISupportInitialize)_innerLayoutControlItem).BeginInit();
            SuspendLayout();
            // 
            // _innerLayoutControl
            // 
            _innerLayoutControl.AllowCustomizationMenu = false;
            _innerLayoutControl.Controls.Add(_authControl);
            _innerLayoutControl.Controls.Add(_progressPanel);
            _innerLayoutControl.Location = new Point(70, 70);
            _innerLayoutControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            _innerLayoutControl.MaximumSize = new Size(320, 105);
            _innerLayoutControl.MinimumSize = new Size(250, 105);
            _innerLayoutControl.Name = "_innerLayoutControl";
            _innerLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(754, 365, 650, 400);
            _innerLayoutControl.Root = _innerLayoutGroup;
            _innerLayoutControl.Size = new Size(320, 105);
            _innerLayoutControl.TabIndex = 0;
            // 
            // _authControl
            // 
            _authControl.AutoValidate = AutoValidate.EnableAllowFocusChange;
            _authControl.Font = new Font("Tahoma", 9F);
            _authControl.Location = new Point(3, 3);
            _authControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            _authControl.MinimumSize = new Size(250, 80);
            _authControl.Name = "_authControl";
            _authControl.Size = new Size(314, 80);
            _authControl.TabIndex = 11;
            _authControl.IsLoadingChanged += _authControl_IsLoadingChanged;
            _authControl.AuthFailed += _authControl_AuthFailed;
            _authControl.AuthSuccesed += _authControl_AuthSuccesed;
            // 
            // _progressPanel
            // 
            _progressPanel.Appearance.BackColor = Color.Transparent;
            _progressPanel.Appearance.Options.UseBackColor = true;
            _progressPanel.BarAnimationElementThickness = 2;
            _progressPanel.Caption = AGKeys.К.ом.ттд();
            _progressPanel.ContentAlignment = ContentAlignment.MiddleCenter;
            _progressPanel.Cursor = Cursors.WaitCursor;
            _progressPanel.Description = "";
            _progressPanel.Location = new Point(5, 84);
            _progressPanel.Name = "_progressPanel";
            _progressPanel.Size = new Size(310, 16);
            _progressPanel.StyleController = _innerLayoutControl;
            _progressPanel.TabIndex = 10;
            // 
            // _innerLayoutGroup
            // 
            _innerLayoutGroup.CustomizationFormText = "_innerLayoutGroup";
            _innerLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            _innerLayoutGroup.GroupBordersVisible = false;
            _innerLayoutGroup.Items.AddRange(new BaseLayoutItem[] {
            _loadingLayoutPanel,
            _inputDataLayoutPanel});
            _innerLayoutGroup.Name = "Root";
            _innerLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            _innerLayoutGroup.Size = new Size(320, 105);
            _innerLayoutGroup.Text = "Root";
            _innerLayoutGroup.TextVisible = false;
            // 
            // _loadingLayoutPanel
            // 
            _loadingLayoutPanel.Control = _progressPanel;
            _loadingLayoutPanel.ControlAlignment = ContentAlignment.MiddleCenter;
            _loadingLayoutPanel.CustomizationFormText = "_loadingLayoutPanel";
            _loadingLayoutPanel.Location = new Point(0, 79);
            _loadingLayoutPanel.MaxSize = new Size(0, 20);
            _loadingLayoutPanel.MinSize = new Size(54, 20);
            _loadingLayoutPanel.Name = "_loadingLayoutPanel";
            _loadingLayoutPanel.Size = new Size(314, 20);
            _loadingLayoutPanel.SizeConstraintsType = SizeConstraintsType.Custom;
            _loadingLayoutPanel.Text = "Root";
            _loadingLayoutPanel.TextSize = new Size(0, 0);
            _loadingLayoutPanel.TextVisible = false;
            _loadingLayoutPanel.Visibility = LayoutVisibility.Never;
            // 
            // _inputDataLayoutPanel
            // 
            _inputDataLayoutPanel.Control = _authControl;
            _inputDataLayoutPanel.CustomizationFormText = "_inputDataLayoutPanel";
            _inputDataLayoutPanel.Location = new Point(0, 0);
            _inputDataLayoutPanel.MinSize = new Size(1, 1);
            _inputDataLayoutPanel.Name = "_inputDataLayoutPanel";
            _inputDataLayoutPanel.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            _inputDataLayoutPanel.Size = new Size(314, 79);
            _inputDataLayoutPanel.SizeConstraintsType = SizeConstraintsType.Custom;
            _inputDataLayoutPanel.Text = "Root";
            _inputDataLayoutPanel.TextSize = new Size(0, 0);
            _inputDataLayoutPanel.TextVisible = false;
            // 
            // _dxErrorProvider
            // 
            _dxErrorProvider.ContainerControl = this;
            // 
            // _outerLayoutControl
            // 
            _outerLayoutControl.AllowCustomizationMenu = false;
            _outerLayoutControl.Controls.Add(_innerLayoutControl);
            _outerLayoutControl.Dock = DockStyle.Fill;
            _outerLayoutControl.Location = new Point(0, 0);
            _outerLayoutControl.Margin = new System.Windows.Forms.Padding(0);
            _outerLayoutControl.Name = "_outerLayoutControl";
            _outerLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(803, 315, 650, 400);
            _outerLayoutControl.Root = _outerLayoutGroup;
            _outerLayoutControl.Size = new Size(461, 270);
            _outerLayoutControl.TabIndex = 1;
            // 
            // _outerLayoutGroup
            // 
            _outerLayoutGroup.CustomizationFormText = "_outerLayoutGroup";
            _outerLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            _outerLayoutGroup.GroupBordersVisible = false;
            _outerLayoutGroup.Items.AddRange(new BaseLayoutItem[] {
            _innerLayoutControlItem});
            _outerLayoutGroup.Name = "Root";
            _outerLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            _outerLayoutGroup.Size = new Size(461, 270);
            _outerLayoutGroup.Text = "Root";
            _outerLayoutGroup.TextVisible = false;
            // 
            // _innerLayoutControlItem
            // 
            _innerLayoutControlItem.Control = _innerLayoutControl;
            _innerLayoutControlItem.ControlAlignment = ContentAlignment.MiddleCenter;
            _innerLayoutControlItem.Location = new Point(0, 0);
            _innerLayoutControlItem.Name = "_innerLayoutControlItem";
            _innerLayoutControlItem.Size = new Size(461, 270);
            _innerLayoutControlItem.Text = "Root";
            _innerLayoutControlItem.TextSize = new Size(0, 0);
            _innerLayoutControlItem.TextVisible = false;
            _innerLayoutControlItem.TrimClientAreaToControl = false;
            // 
            // AuthStartElementBase
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoValidate = AutoValidate.EnableAllowFocusChange;
            Controls.Add(_outerLayoutControl);
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            MinimumSize = new Size(250, 80);
            Name = "AuthStartElementBase";
            Size = new Size(461, 270);
            Load += panel_LoadClick;
            VisibleChanged += panel_LoadClick;
            ((ISupportInitialize)_innerLayoutControl).EndInit();
            _innerLayoutControl.ResumeLayout(false);
            ((ISupportInitialize)_innerLayoutGroup).EndInit();
            ((ISupportInitialize)_loadingLayoutPanel).EndInit();
            ((ISupportInitialize)_inputDataLayoutPanel).EndInit();
            ((ISupportInitialize)_dxErrorProvider).EndInit();
            ((ISupportInitialize)_outerLayoutControl).EndInit();
            _outerLayoutControl.ResumeLayout(false);
            ((ISupportInitialize)_outerLayoutGroup).EndInit();
            ((ISupportInitialize)_innerLayoutControlItem).EndInit();
            ResumeLayout(false);
        }
    }
}
