using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

using ZennoDor.Extenders;
using ZennoDor.UI.Extenders;

namespace ZennoDor.UI.StartForm
{
    /// <inheritdoc />
    public partial class StartElementManager: UserControl
    {
#if ZENNODOR037 // 037's copy of StartElementManager (036 holds it): only its NavigationButtonControl builds
        #region Private Data
        /// <summary>
        /// Padding button element UI
        /// </summary>
        private readonly Padding _uibtnPadding = new Padding(3, 0, 3, 0);
        
        /// <summary>
        /// Padding button navigation element UI
        /// </summary>
        private readonly Padding _uibtnNavPadding = new Padding(3, 3, 3, 1);

        /// <summary>
        /// Stack of previously opened start elements
        /// </summary>
        private readonly System.Collections.Generic.Stack<StartElementBase> _stackStartElements =
            new System.Collections.Generic.Stack<StartElementBase>();

        /// <summary>
        /// Navigation button element UI 
        /// </summary>
        private ManagerNavigationButton[] _navigationButtons;

        /// <summary>
        /// List fixed UI Element
        /// </summary>
        private readonly System.Windows.Forms.Control[] _lstFixedCtlArray;
        
        /// <summary>
        /// Back button element UI
        /// </summary>
        private readonly SimpleButton _buttonBack;
        
        /// <summary>
        /// Reset button element UI
        /// </summary>
        private readonly SimpleButton _buttonReset;

        /// <summary>
        /// Current start element
        /// </summary>
        private StartElementBase _currentStartElement;

        /// <summary>
        /// Indicator for close start navigation form
        /// </summary>
        private bool _boolCanClose = true;

        /// <summary>
        /// The event handler. 
        /// </summary>
        private EventHandler _eventHandler;
        
        /// <summary>
        /// Manager disposed control
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Border (border panel) form UI element
        /// </summary>
        private DevExpress.XtraEditors.PanelControl _panelFormBorder;
        
        /// <summary>
        /// Layout form UI element
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl _layoutForm;
        
        /// <summary>
        /// Layout group form UI element
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup _layoutGroupForm;
        
        /// <summary>
        /// Layout item form border UI element
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem _layoutItemFormBorder;

        /// <summary>
        /// Transition animate form UI element
        /// </summary>
        private DevExpress.Utils.Animation.TransitionManager _navAnimateTransition;

        /// <summary>
        /// Transition animate form UI element
        /// </summary>
        private DevExpress.Utils.Animation.TransitionManager _startAnimateTransition;

        /// <summary>
        /// Separate control horizontal UI element
        /// </summary>
        private DevExpress.XtraEditors.SeparatorControl _separateControlHorizontal;
        
        /// <summary>
        /// Separate control border form horizontal UI element
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem _separateControlBorderFormHorizontal;

        /// <summary>
        /// Border form menu elements
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel _flPanelMenuElements;
        
        /// <summary>
        /// Button back UI element
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton _btnBack;
        
        /// <summary>
        /// Button reset UI element
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton _btnReset;
        
        /// <summary>
        /// Separate control vertical UI element
        /// </summary>
        private DevExpress.XtraEditors.SeparatorControl _separateControlVertical;
        
        /// <summary>
        /// Separate control form menu horizontal UI element
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem _separateControlFormMenuHorizontal;

        /// <summary>
        /// Separate control item horizontal UI element
        /// </summary>
        private DevExpress.XtraEditors.SeparatorControl _separateSiteHorizontal;
        #endregion

        /// <summary>
        /// Main list navigation UI Element
        /// </summary>
        private ManagerNavigationButton[] NavigationButtons
        {
            get => _navigationButtons;
            set 
            {
                ClearNavigationControls();
                
                _navigationButtons = value;

                FormMenuElements(_navigationButtons);
            }
        }
        
        #region Public Data
        
        /// <summary>
        /// Indicates whether this form can be closed by the user. 
        /// </summary>
        public bool CanClose
        {
            get
            {
                return _boolCanClose;
            }
            protected set
            {
                if (_boolCanClose == value)
                {
                    return;
                }

                _boolCanClose = value;
                OnCanCloseChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether custom back navigation is allowed.
        /// </summary>
        private bool CanGoBack => _currentStartElement?.CanGoBack ?? false;

        /// <summary>
        /// Occurs when the CanClose property value has changed.
        /// </summary>
        public event EventHandler CanCloseChanged
        {
            add
            {
                var handler = _eventHandler;
                EventHandler comparand;

                do
                {
                    comparand = handler;
                    handler = Interlocked.CompareExchange(ref _eventHandler, comparand + value, comparand);
                }
                while (handler != comparand);
            }
            remove
            {
                var handler = _eventHandler;
                EventHandler comparand;

                do
                {
                    comparand = handler;
                    handler = Interlocked.CompareExchange(ref _eventHandler, comparand - value, comparand);
                }
                while (handler != comparand);
            }
        }
        
        #endregion
        
        #region Contracts

        /// <summary>
        /// Raises the CanCloseChanged event on the UI thread.
        /// </summary>
        protected virtual void OnCanCloseChanged()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(OnCanCloseChanged));
                return;
            }

            _eventHandler?.Invoke(this, EventArgs.Empty);
        }
        
        /// <summary>
        /// Contracts - On dispose UI form
        /// </summary>
        /// <param name="disposing"> Indicator for dispose element UI </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }
        #endregion

        #region Design Component - Initialization

        /// <summary>
        /// The designer initialize component.
        /// </summary>
        private void designerInitComponent()
        {
            components = new System.ComponentModel.Container();
            _navAnimateTransition = new DevExpress.Utils.Animation.TransitionManager(components);
            _startAnimateTransition = new DevExpress.Utils.Animation.TransitionManager(components);
            DevExpress.Utils.Animation.Transition leftTransition;
            DevExpress.Utils.Animation.SlideFadeTransition slideFadeTransition;
            DevExpress.Utils.Animation.Transition rightTransition;
            DevExpress.Utils.Animation.FadeTransition fadeTransition;
            _layoutForm = new DevExpress.XtraLayout.LayoutControl();
            _flPanelMenuElements = new System.Windows.Forms.FlowLayoutPanel();
            _btnBack = new DevExpress.XtraEditors.SimpleButton();
            _separateSiteHorizontal = new DevExpress.XtraEditors.SeparatorControl();
            _btnReset = new DevExpress.XtraEditors.SimpleButton();
            _separateControlVertical = new DevExpress.XtraEditors.SeparatorControl();
            _separateControlHorizontal = new DevExpress.XtraEditors.SeparatorControl();
            _panelFormBorder = new DevExpress.XtraEditors.PanelControl();
            _layoutGroupForm = new DevExpress.XtraLayout.LayoutControlGroup();
            _layoutItemFormBorder = new DevExpress.XtraLayout.LayoutControlItem();
            _separateControlBorderFormHorizontal = new DevExpress.XtraLayout.LayoutControlItem();
            _separateControlFormMenuHorizontal = new DevExpress.XtraLayout.LayoutControlItem();
            leftTransition = new DevExpress.Utils.Animation.Transition();
            slideFadeTransition = new DevExpress.Utils.Animation.SlideFadeTransition();
            rightTransition = new DevExpress.Utils.Animation.Transition();
            fadeTransition = new DevExpress.Utils.Animation.FadeTransition();
            ((System.ComponentModel.ISupportInitialize)_layoutForm).BeginInit();
            _layoutForm.SuspendLayout();
            _flPanelMenuElements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_separateSiteHorizontal).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_separateControlVertical).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_separateControlHorizontal).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_panelFormBorder).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_layoutGroupForm).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_layoutItemFormBorder).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_separateControlBorderFormHorizontal).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_separateControlFormMenuHorizontal).BeginInit();
            SuspendLayout();
            // 
            // _navAnimateTransition
            // 
            _navAnimateTransition.FrameCount = 10;
            _navAnimateTransition.FrameInterval = 100000;
            _navAnimateTransition.ShowWaitingIndicator = false;
            // 
            // _startAnimateTransition
            // 
            _startAnimateTransition.FrameCount = 10;
            _startAnimateTransition.FrameInterval = 100000;
            _startAnimateTransition.ShowWaitingIndicator = false;
            // 
            // leftTransition
            // 
            leftTransition.BarWaitingIndicatorProperties.Caption = "";
            leftTransition.BarWaitingIndicatorProperties.Description = "";
            leftTransition.Control = _layoutForm;
            leftTransition.LineWaitingIndicatorProperties.AnimationElementCount = 5;
            leftTransition.LineWaitingIndicatorProperties.Caption = "";
            leftTransition.LineWaitingIndicatorProperties.Description = "";
            leftTransition.RingWaitingIndicatorProperties.AnimationElementCount = 5;
            leftTransition.RingWaitingIndicatorProperties.Caption = "";
            leftTransition.RingWaitingIndicatorProperties.Description = "";
            leftTransition.TransitionType = slideFadeTransition;
            leftTransition.WaitingIndicatorProperties.Caption = "";
            leftTransition.WaitingIndicatorProperties.Description = "";
            _navAnimateTransition.Transitions.Add(leftTransition);
            // 
            // _layoutForm
            // 
            _layoutForm.Controls.Add(_flPanelMenuElements);
            _layoutForm.Controls.Add(_separateControlHorizontal);
            _layoutForm.Controls.Add(_panelFormBorder);
            _layoutForm.Dock = System.Windows.Forms.DockStyle.Fill;
            _layoutForm.Location = new System.Drawing.Point(0, 0);
            _layoutForm.Name = "_lcontrolForm";
            _layoutForm.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(831, 195, 650, 400);
            _layoutForm.Root = _layoutGroupForm;
            _layoutForm.Size = new System.Drawing.Size(516, 474);
            _layoutForm.TabIndex = 2;
            // 
            // _flPanelMenuElements
            // 
            _flPanelMenuElements.Controls.Add(_btnBack);
            _flPanelMenuElements.Controls.Add(_separateSiteHorizontal);
            _flPanelMenuElements.Controls.Add(_btnReset);
            _flPanelMenuElements.Controls.Add(_separateControlVertical);
            _flPanelMenuElements.Location = new System.Drawing.Point(2, 2);
            _flPanelMenuElements.Name = "_flPanelMenuElements";
            _flPanelMenuElements.Size = new System.Drawing.Size(512, 36);
            _flPanelMenuElements.TabIndex = 0;
            // 
            // _btnBack
            // 
            _btnBack.AutoSize = true;
            _btnBack.ImageOptions.SvgImage = ZennoDor.UI.Properties.Resources.xja;
            _btnBack.Location = new System.Drawing.Point(3, 3);
            _btnBack.Name = "_btnBack";
            _btnBack.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            _btnBack.Size = new System.Drawing.Size(67, 28);
            _btnBack.TabIndex = 0;
            _btnBack.Text = "BACK";
            // 
            // _separateSiteHorizontal
            // 
            _separateSiteHorizontal.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            _separateSiteHorizontal.Location = new System.Drawing.Point(74, 3);
            _separateSiteHorizontal.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            _separateSiteHorizontal.Name = "_separateSiteHorizontal";
            _separateSiteHorizontal.Padding = new System.Windows.Forms.Padding(0);
            _separateSiteHorizontal.Size = new System.Drawing.Size(2, 23);
            _separateSiteHorizontal.TabIndex = 2;
            // 
            // _btnReset
            // 
            _btnReset.AutoSize = true;
            _btnReset.ImageOptions.SvgImage = ZennoDor.UI.Properties.Resources.xiw;
            _btnReset.Location = new System.Drawing.Point(80, 3);
            _btnReset.Name = "_btnReset";
            _btnReset.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            _btnReset.Size = new System.Drawing.Size(62, 28);
            _btnReset.TabIndex = 1;
            _btnReset.Text = "RESET";
            // 
            // _separateControlVertical
            // 
            _separateControlVertical.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            _separateControlVertical.Location = new System.Drawing.Point(146, 3);
            _separateControlVertical.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            _separateControlVertical.Name = "_separateControlVertical";
            _separateControlVertical.Padding = new System.Windows.Forms.Padding(0);
            _separateControlVertical.Size = new System.Drawing.Size(2, 23);
            _separateControlVertical.TabIndex = 2;
            // 
            // _separateControlHorizontal
            // 
            _separateControlHorizontal.Location = new System.Drawing.Point(1, 41);
            _separateControlHorizontal.Margin = new System.Windows.Forms.Padding(0);
            _separateControlHorizontal.MinimumSize = new System.Drawing.Size(1, 1);
            _separateControlHorizontal.Name = "_separateControlHorizontal";
            _separateControlHorizontal.Padding = new System.Windows.Forms.Padding(0);
            _separateControlHorizontal.Size = new System.Drawing.Size(514, 5);
            _separateControlHorizontal.TabIndex = 3;
            // 
            // _panelFormBorder
            // 
            _panelFormBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            _panelFormBorder.Location = new System.Drawing.Point(0, 47);
            _panelFormBorder.Margin = new System.Windows.Forms.Padding(0);
            _panelFormBorder.Name = "_pnlBorderForm";
            _panelFormBorder.Size = new System.Drawing.Size(516, 427);
            _panelFormBorder.TabIndex = 100;
            // 
            // _layoutGroupForm
            // 
            _layoutGroupForm.CustomizationFormText = "_lgrpForm";
            _layoutGroupForm.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            _layoutGroupForm.GroupBordersVisible = false;
            _layoutGroupForm.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            _layoutItemFormBorder,
            _separateControlBorderFormHorizontal,
            _separateControlFormMenuHorizontal});
            _layoutGroupForm.Name = "_lgrpForm";
            _layoutGroupForm.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            _layoutGroupForm.Size = new System.Drawing.Size(516, 474);
            _layoutGroupForm.TextVisible = false;
            // 
            // _layoutItemFormBorder
            // 
            _layoutItemFormBorder.Control = _panelFormBorder;
            _layoutItemFormBorder.CustomizationFormText = "_litemFormBorder";
            _layoutItemFormBorder.Location = new System.Drawing.Point(0, 47);
            _layoutItemFormBorder.Name = "_litemFormBorder";
            _layoutItemFormBorder.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            _layoutItemFormBorder.Size = new System.Drawing.Size(516, 427);
            _layoutItemFormBorder.Text = "_litemFormBorder";
            _layoutItemFormBorder.TextSize = new System.Drawing.Size(0, 0);
            _layoutItemFormBorder.TextVisible = false;
            // 
            // _separateControlBorderFormHorizontal
            // 
            _separateControlBorderFormHorizontal.Control = _separateControlHorizontal;
            _separateControlBorderFormHorizontal.CustomizationFormText = "_lsepSepHorizontalBorderForm";
            _separateControlBorderFormHorizontal.Location = new System.Drawing.Point(0, 40);
            _separateControlBorderFormHorizontal.MaxSize = new System.Drawing.Size(0, 7);
            _separateControlBorderFormHorizontal.MinSize = new System.Drawing.Size(1, 7);
            _separateControlBorderFormHorizontal.Name = "_lsepSepHorizontalBorderForm";
            _separateControlBorderFormHorizontal.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            _separateControlBorderFormHorizontal.Size = new System.Drawing.Size(516, 7);
            _separateControlBorderFormHorizontal.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            _separateControlBorderFormHorizontal.Text = "_lsepSepHorizontalBorderForm";
            _separateControlBorderFormHorizontal.TextSize = new System.Drawing.Size(0, 0);
            _separateControlBorderFormHorizontal.TextVisible = false;
            _separateControlBorderFormHorizontal.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // _separateControlFormMenuHorizontal
            // 
            _separateControlFormMenuHorizontal.Control = _flPanelMenuElements;
            _separateControlFormMenuHorizontal.CustomizationFormText = "_lsepSepHorizontalFormMenu";
            _separateControlFormMenuHorizontal.Location = new System.Drawing.Point(0, 0);
            _separateControlFormMenuHorizontal.MaxSize = new System.Drawing.Size(0, 40);
            _separateControlFormMenuHorizontal.MinSize = new System.Drawing.Size(1, 40);
            _separateControlFormMenuHorizontal.Name = "_lsepSepHorizontalFormMenu";
            _separateControlFormMenuHorizontal.Size = new System.Drawing.Size(516, 40);
            _separateControlFormMenuHorizontal.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            _separateControlFormMenuHorizontal.Text = "_lsepSepHorizontalFormMenu";
            _separateControlFormMenuHorizontal.TextSize = new System.Drawing.Size(0, 0);
            _separateControlFormMenuHorizontal.TextVisible = false;
            _separateControlFormMenuHorizontal.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // rightTransition
            // 
            rightTransition.BarWaitingIndicatorProperties.Caption = "";
            rightTransition.BarWaitingIndicatorProperties.Description = "";
            rightTransition.Control = _layoutForm;
            rightTransition.LineWaitingIndicatorProperties.AnimationElementCount = 5;
            rightTransition.LineWaitingIndicatorProperties.Caption = "";
            rightTransition.LineWaitingIndicatorProperties.Description = "";
            rightTransition.RingWaitingIndicatorProperties.AnimationElementCount = 5;
            rightTransition.RingWaitingIndicatorProperties.Caption = "";
            rightTransition.RingWaitingIndicatorProperties.Description = "";
            rightTransition.TransitionType = fadeTransition;
            rightTransition.WaitingIndicatorProperties.Caption = "";
            rightTransition.WaitingIndicatorProperties.Description = "";
            _startAnimateTransition.Transitions.Add(rightTransition);
            // 
            // StartElementManager
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(_layoutForm);
            Name = "StartElementManager";
            Size = new System.Drawing.Size(516, 474);
            Load += StartElementManager_Load;
            ((System.ComponentModel.ISupportInitialize)_layoutForm).EndInit();
            _layoutForm.ResumeLayout(false);
            _flPanelMenuElements.ResumeLayout(false);
            _flPanelMenuElements.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_separateSiteHorizontal).EndInit();
            ((System.ComponentModel.ISupportInitialize)_separateControlVertical).EndInit();
            ((System.ComponentModel.ISupportInitialize)_separateControlHorizontal).EndInit();
            ((System.ComponentModel.ISupportInitialize)_panelFormBorder).EndInit();
            ((System.ComponentModel.ISupportInitialize)_layoutGroupForm).EndInit();
            ((System.ComponentModel.ISupportInitialize)_layoutItemFormBorder).EndInit();
            ((System.ComponentModel.ISupportInitialize)_separateControlBorderFormHorizontal).EndInit();
            ((System.ComponentModel.ISupportInitialize)_separateControlFormMenuHorizontal).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Design Component - Reference
        
        /// <summary>
        /// ref: _btnBack_Click
        /// </summary>
        private void BtnBack_Click(object sender, EventArgs e)
        {
            ResetToFirstElement();
        }

        /// <summary>
        /// ref: _btnReset_Click
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            GoBack();
        }
        #endregion
        public StartElementManager()
        {
            designerInitComponent();
            
            _lstFixedCtlArray = GetFixedControls().ToArray();

            _buttonBack = _btnBack;
            _buttonReset = _btnReset;

            var sizeMaxsize = new System.Drawing.Size(0, InitElementHeight());

            _btnBack.Click += BtnBack_Click;
            _btnReset.Click += BtnReset_Click;
            
            RbnsElementBtn(_btnBack);
            RbnsElementBtn(_btnReset);
            
            _separateControlVertical.MinimumSize = sizeMaxsize;
            _separateSiteHorizontal.MinimumSize = sizeMaxsize;
            _btnReset.MinimumSize = sizeMaxsize;
            _btnBack.MinimumSize = sizeMaxsize;
            _btnReset.MaximumSize = sizeMaxsize;
            _btnBack.MaximumSize = sizeMaxsize;
            _separateSiteHorizontal.Margin = _uibtnNavPadding;
            _separateControlVertical.Margin = _uibtnNavPadding;
            _btnReset.Margin = _uibtnNavPadding;
            _btnBack.Margin = _uibtnNavPadding;
            _btnReset.Padding = _uibtnPadding;
            _btnBack.Padding = _uibtnPadding;
        }

        private void StartElementManager_Load(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// Get height UI element 
        /// </summary>
        /// <returns> Height element UI </returns>
        private int InitElementHeight() => _flPanelMenuElements.ClientSize.Height - _uibtnNavPadding.Vertical;

        #region Private Method

        /// <summary>
        /// Update state for fixed UI elements
        /// </summary>
        private void RbnsLstFixedCtl()
        {
            var navigationButtons = NavigationButtons;
            var hasAnyButton = navigationButtons != null && navigationButtons.WhereNotNull().Any();

            _btnReset.Visible = IsVisibleButtonBack();
            _btnBack.Visible = IsVisibleButtons();

            _btnReset.Enabled = CanGoBack;
            _btnBack.Enabled = CanGoBack;

            _separateSiteHorizontal.Visible = IsVisibleButtonBack() && IsVisibleButtons();
            _separateControlVertical.Visible = (IsVisibleButtonBack() || IsVisibleButtons()) && hasAnyButton;

            _separateControlFormMenuHorizontal.Visibility =
                (IsVisibleButtonBack() || IsVisibleButtons() || hasAnyButton)
                    ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always
                    : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            _separateControlBorderFormHorizontal.Visibility = _separateControlFormMenuHorizontal.Visibility;
        }

        /// <summary>
        /// Indicator for visibility button back element UI
        /// </summary>
        private bool IsVisibleButtons() =>
            _stackStartElements.Count > 1;

        /// <summary>
        /// Indicator for visibility elements UI
        /// </summary>
        private bool IsVisibleButtonBack() =>
            _stackStartElements.Any();

        /// <summary>
        /// List fixed UI element 
        /// </summary>
        /// <returns></returns>
        private IEnumerable<System.Windows.Forms.Control> GetFixedControls() =>
            _flPanelMenuElements.Controls.OfType<System.Windows.Forms.Control>();

        #endregion
        
        #region Public Method
        
        /// <summary>
        /// Translates and opens the specified start element, keeping the current one on the stack.
        /// </summary>
        public void Open(StartElementBase element, bool useTransition = true)
        {
            element.TranslateForm();

            if (useTransition)
            {
                DoTransition(false, () => OpenElement(element));
                return;
            }

            OpenElement(element);
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Closes the current element, stores it on the stack and opens the new one.
        /// </summary>
        private void OpenElement(StartElementBase element)
        {
            DoTransition(() =>
            {
                if (_currentStartElement != null)
                {
                    CloseInternal(false);
                    _stackStartElements.Push(_currentStartElement);
                }

                OpenInternal(element);
                RbnsLstFixedCtl();
            });
        }

        /// <summary>
        /// Open element UI
        /// </summary>
        /// <param name="element"> Open start element UI </param>
        private void OpenInternal(StartElementBase element)
        {
            _currentStartElement = element;
            _currentStartElement.GoToNextElement += controlState_GoToNextElement;
            _currentStartElement.CanGoBackChanged += startElement_CanGoBackChanged;
            _currentStartElement.Dock = DockStyle.Fill;
            _panelFormBorder.Controls.Add(_currentStartElement);
            NavigationButtons = _currentStartElement.NavigationButtons;
        }

        /// <summary>
        /// Adds the navigation buttons to the menu, separated from each other.
        /// </summary>
        private void FormMenuElements(ManagerNavigationButton[] navigationButtons)
        {
            if (navigationButtons == null)
            {
                return;
            }

            var isFirst = true;

            foreach (var control in CreateNavigationControls(navigationButtons))
            {
                if (!isFirst)
                {
                    _flPanelMenuElements.Controls.Add(CreateMenuSeparator());
                }

                _flPanelMenuElements.Controls.Add(control);
                isFirst = false;
            }
        }

        /// <summary>
        /// Element UI for element manager.
        /// </summary>
        private IEnumerable<Control> CreateNavigationControls(ManagerNavigationButton[] navigationButtons)
        {
            foreach (var navigationButton in navigationButtons.Where(button => button != null))
            {
                yield return CreateNavigationButton(navigationButton);
            }
        }

        /// <summary>
        /// Element UI for menu.
        /// </summary>
        private DevExpress.XtraEditors.SeparatorControl CreateMenuSeparator()
        {
            var template = _separateControlVertical;
            return new DevExpress.XtraEditors.SeparatorControl
            {
                LineOrientation = template.LineOrientation,
                Margin = template.Margin,
                Padding = template.Padding,
                Size = template.Size,
                TabStop = template.TabStop
            };
        }

        /// <summary>
        /// Handle the CanGoBackChanged event for StartElement
        /// </summary>
        private void startElement_CanGoBackChanged(object sender, EventArgs e)
        {
            RbnsLstFixedCtl();
            CanClose = CanGoBack;
        }

        /// <summary>
        /// Handle the GoToNextElement event for StartElement
        /// </summary>
        private void controlState_GoToNextElement(object sender, StartElementEventArgs e)
        {
            Open(e.StartElement, true);
        }

        #endregion
        
        #region Private UI Element
        
        /// <summary>
        /// Element UI for menu.
        /// </summary>
        private NavigationButtonControl CreateNavigationButton(ManagerNavigationButton navigationButton)
        {
            var button = new NavigationButtonControl(navigationButton)
            {
                AutoSize = true, 
                MinimumSize = new System.Drawing.Size(0, InitElementHeight()),
                MaximumSize = new System.Drawing.Size(0, InitElementHeight())
            };
            RbnsElementBtn(button);
            return button;
        }

        /// <summary>
        /// Adjustments UI for navigations buttons.
        /// </summary>
        private void RbnsElementBtn(DevExpress.XtraEditors.SimpleButton skin)
        {
            skin.StyleController = null;
            skin.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            skin.AllowFocus = false;
            skin.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Do transition effect
        /// </summary>
        private void DoTransition(bool useNavigationTransition, Action action)
        {
            var transition = useNavigationTransition ? _navAnimateTransition : _startAnimateTransition;
            transition.StartTransition(_layoutForm);
            action();
            transition.EndTransition();
        }

        /// <summary>
        /// Closes instance of StartElement and optionally disposes it.
        /// </summary>
        /// <param name="dispose"> Indicator for element dispose </param>
        private void CloseInternal(bool dispose = false)
        {
            var current = _currentStartElement;
            if (current == null)
            {
                return;
            }
            ClearNavigationControls();
            _currentStartElement.GoToNextElement -= controlState_GoToNextElement;
            _currentStartElement.CanGoBackChanged -= startElement_CanGoBackChanged;
            _panelFormBorder.Controls.Remove(this._currentStartElement);
            if (dispose)
            {
                _currentStartElement.Dispose();
            }
        }

        private void DoTransition(Action e)
        {
            try
            {
                _layoutForm.BeginUpdate();
                e();
            }
            finally
            {
                _layoutForm.EndUpdate();
            }
        }

        /// <summary>
        /// Closes the current element, drops all stored elements except the first and returns to it.
        /// </summary>
        private void ResetToFirstElement()
        {
            if (!_stackStartElements.Any())
            {
                return;
            }

            CloseInternal(true);

            while (_stackStartElements.Count > 1)
            {
                _stackStartElements.Pop().Dispose();
            }

            GoBack();
        }

        /// <summary>
        /// Returns to the previous element with a transition.
        /// </summary>
        private void GoBack()
        {
            if (!_stackStartElements.Any())
            {
                return;
            }

            DoTransition(true, () => DoTransition(GoBackInternal));
        }

        /// <summary>
        /// Closes and disposes the current element and opens the previous one.
        /// </summary>
        private void GoBackInternal()
        {
            CloseInternal(true);
            var previous = _stackStartElements.Pop();
            OpenInternal(previous);
            RbnsLstFixedCtl();
        }
        #endregion

#endif
        /// <summary>
        /// Class for drawers navigations buttons UI element
        /// </summary>
        private partial class NavigationButtonControl: DevExpress.XtraEditors.SimpleButton
        {
            private readonly ManagerNavigationButton _tsButton;
            
            /// <inheritdoc />
            public NavigationButtonControl(ManagerNavigationButton tsButton)
            {
                if (tsButton == null)
                {
                    throw new ArgumentNullException("tsButton");
                }

                _tsButton = tsButton;

                _tsButton.PropertyChanged += Element_PropertyChanged;
                UpdateElement();
                base.Click += EventUpdateElement;
            }
            
            /// <summary>
            /// Element notification state changed property
            /// </summary>
            private void Element_PropertyChanged(object sender, PropertyChangedEventArgs propertyChanged)
            {
                UpdateElement();
            }
            
            /// <summary>
            /// Forwards the click to the navigation button
            /// </summary>
            private void EventUpdateElement(object sender, EventArgs arg2) =>
                _tsButton.PerformClick();
        }
#if ZENNODOR037 // 037's copy of StartElementManager (036 holds it): only its NavigationButtonControl builds
#endif
    }
}
