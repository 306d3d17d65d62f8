/*
 * Hosts one start element at a time in a panel under a header strip, and keeps earlier elements on
 * a stack so the user can step back or jump to the first one. Forward requests arrive through the
 * shown element's GoToNextElement event and are handed to Open. Going back pops the stack inside a
 * slide-fade transition and a suspended layout update. Showing an element subscribes to its events
 * and rebuilds the header from its navigation buttons. Releasing an element unsubscribes it and
 * strips the header controls it added. The home and back buttons follow the stack depth and the
 * element's CanGoBack, which also drives CanClose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Extenders;
using DevExpress.Utils.Animation;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
#pragma warning disable S1643

namespace ZennoDor.UI.StartForm;

public partial class StartElementManager : UserControl
{
    #region Constructors

    public StartElementManager()
    {
        InitializeComponent();

        // The rest of the class reaches the designer's two buttons only through these aliases.
        homeButton = welcomeButton;
        backButton = previousButton;

        homeButton.Margin = buttonMargin;
        backButton.Margin = buttonMargin;
        buttonsSeparator.Margin = buttonMargin;
        homeSeparator.Margin = buttonMargin;

        homeButton.Padding = buttonPadding;
        backButton.Padding = buttonPadding;

        // Fixes both buttons to one height and gives the separators the same minimum height, taken
        // from the header height (see GetButtonHeight).
        homeButton.MinimumSize = homeButton.MaximumSize = backButton.MinimumSize = backButton.MaximumSize =
            homeSeparator.MinimumSize = buttonsSeparator.MinimumSize =
            new Size(0, GetButtonHeight());

        ConfigureButton(homeButton);
        ConfigureButton(backButton);

        homeButton.Click += OnHomeButtonClick;

        backButton.Click += OnBackButtonClick;

        // Takes a snapshot of the designer-made header controls (both buttons and both separators)
        // before any element adds buttons. ClearHeader keeps exactly these and removes the rest.
        initialHeaderControls = headerPanel.Controls.OfType<Control>().ToArray();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Setting this replaces the element-specific part of the header. The controls added earlier
    /// are removed first, then the new buttons are appended after the fixed ones. A null value
    /// clears the header without adding anything.
    /// </summary>
    private ManagerNavigationButton[] NavigationButtons
    {
        get => navigationButtons;
        set
        {
            ClearHeader();

            navigationButtons = value;

            AddNavigationButtons(navigationButtons);
        }
    }

    public bool CanClose
    {
        get => canClose;
        protected set
        {
            // Raises CanCloseChanged only on a real change, so repeated notifications with the
            // same value stay silent.
            if (canClose == value)
                return;

            canClose = value;
            OnCanCloseChanged();
        }
    }

    /// <summary>
    /// False while no element is shown.
    /// </summary>
    private bool CanGoBack => currentElement?.CanGoBack is true;

    #endregion

    #region Backing Fields

    private ManagerNavigationButton[] navigationButtons;

    /// <summary>
    /// Appends one button per non-null entry, with a cloned separator between neighbours but none
    /// before the first. For example, three entries give button, separator, button, separator,
    /// button. The separator that leads into this group is buttonsSeparator, which UpdateHeader
    /// shows.
    /// </summary>
    private void AddNavigationButtons(ManagerNavigationButton[] given)
    {
        if (given is null)
            return;

        bool first = true;
        using var elements = CreateNavigationButtons(given).GetEnumerator();

        while (elements.MoveNext())
        {
            var element = elements.Current;
            if (first is false)
            {
                var separator = CreateSeparator();
                headerPanel.Controls.Add(separator);
            }

            headerPanel.Controls.Add(element);

            first = false;
        }
    }
    private IEnumerable<Control> CreateNavigationButtons(ManagerNavigationButton[] given)
    {
        foreach (var element in given.Where(b => b is not null))
            yield return CreateButton(element);
    }

    /// <summary>
    /// Copies the designer separator's layout properties into a new instance, because a control can
    /// sit in only one parent at a time.
    /// </summary>
    private SeparatorControl CreateSeparator()
    {
        var separator = buttonsSeparator;
        return new SeparatorControl
        {
            LineOrientation = separator.LineOrientation,
            Margin = separator.Margin,
            Padding = separator.Padding,
            Size = separator.Size,
            TabStop = separator.TabStop
        };
    }

    /// <summary>
    /// Height is fixed the same way as for the home and back buttons, and AutoSize sets the width
    /// from the content.
    /// </summary>
    private NavigationItemButton CreateButton(ManagerNavigationButton given)
    {
        var result = new NavigationItemButton(given)
        {
            AutoSize = true,
            MinimumSize = new Size(0, GetButtonHeight()),
            MaximumSize = new Size(0, GetButtonHeight())
        };

        ConfigureButton(result);

        return result;
    }
    /// <summary>
    /// Clearing StyleController lets the flat border style set here take effect. Focus is disabled
    /// so header buttons never take keyboard focus.
    /// </summary>
    private void ConfigureButton(SimpleButton given)
    {
        given.StyleController = null;
        given.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
        given.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
        given.AllowFocus = false;
    }

    public event EventHandler CanCloseChanged;

    /// <summary>
    /// Builds the header panel on top, a thin separator line and the element panel filling the
    /// rest. It also creates two transition managers over layoutControl: slide-fade for going back
    /// and fade for going forward. Both header layout items start hidden until UpdateHeader shows
    /// them.
    /// </summary>
    private void InitializeComponent()
    {
        #region Designer

        DevExpress.Utils.Animation.Transition transition1;
        DevExpress.Utils.Animation.SlideFadeTransition slideFadeTransition1;
        DevExpress.Utils.Animation.Transition transition2;
        DevExpress.Utils.Animation.FadeTransition fadeTransition1;
        components = new System.ComponentModel.Container();
        transition1 = new DevExpress.Utils.Animation.Transition();
        slideFadeTransition1 = new DevExpress.Utils.Animation.SlideFadeTransition();
        transition2 = new DevExpress.Utils.Animation.Transition();
        fadeTransition1 = new DevExpress.Utils.Animation.FadeTransition();
        backwardTransitionManager = new DevExpress.Utils.Animation.TransitionManager(components);
        forwardTransitionManager = new DevExpress.Utils.Animation.TransitionManager(components);
        layoutControl = new DevExpress.XtraLayout.LayoutControl();
        headerPanel = new System.Windows.Forms.FlowLayoutPanel();
        welcomeButton = new DevExpress.XtraEditors.SimpleButton();
        homeSeparator = new DevExpress.XtraEditors.SeparatorControl();
        previousButton = new DevExpress.XtraEditors.SimpleButton();
        buttonsSeparator = new DevExpress.XtraEditors.SeparatorControl();
        headerSeparator = new DevExpress.XtraEditors.SeparatorControl();
        elementPanel = new DevExpress.XtraEditors.PanelControl();
        layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
        elementPanelItem = new DevExpress.XtraLayout.LayoutControlItem();
        headerSeparatorItem = new DevExpress.XtraLayout.LayoutControlItem();
        headerPanelItem = new DevExpress.XtraLayout.LayoutControlItem();
        ((System.ComponentModel.ISupportInitialize)(layoutControl)).BeginInit();
        layoutControl.SuspendLayout();
        headerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(homeSeparator)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(buttonsSeparator)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(headerSeparator)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(elementPanel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(layoutRoot)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(elementPanelItem)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(headerSeparatorItem)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(headerPanelItem)).BeginInit();
        SuspendLayout();
        // 
        // backwardTransitionManager
        // 
        transition1.BarWaitingIndicatorProperties.Caption = string.Empty;
        transition1.BarWaitingIndicatorProperties.Description = string.Empty;
        transition1.Control = layoutControl;
        transition1.LineWaitingIndicatorProperties.AnimationElementCount = 5;
        transition1.LineWaitingIndicatorProperties.Caption = string.Empty;
        transition1.LineWaitingIndicatorProperties.Description = string.Empty;
        transition1.RingWaitingIndicatorProperties.AnimationElementCount = 5;
        transition1.RingWaitingIndicatorProperties.Caption = string.Empty;
        transition1.RingWaitingIndicatorProperties.Description = string.Empty;
        transition1.TransitionType = slideFadeTransition1;
        transition1.WaitingIndicatorProperties.Caption = string.Empty;
        transition1.WaitingIndicatorProperties.Description = string.Empty;
        backwardTransitionManager.FrameCount = 10;
        backwardTransitionManager.FrameInterval = 100000;
        backwardTransitionManager.ShowWaitingIndicator = false;
        backwardTransitionManager.Transitions.Add(transition1);
        // 
        // forwardTransitionManager
        // 
        transition2.BarWaitingIndicatorProperties.Caption = string.Empty;
        transition2.BarWaitingIndicatorProperties.Description = string.Empty;
        transition2.Control = layoutControl;
        transition2.LineWaitingIndicatorProperties.AnimationElementCount = 5;
        transition2.LineWaitingIndicatorProperties.Caption = string.Empty;
        transition2.LineWaitingIndicatorProperties.Description = string.Empty;
        transition2.RingWaitingIndicatorProperties.AnimationElementCount = 5;
        transition2.RingWaitingIndicatorProperties.Caption = string.Empty;
        transition2.RingWaitingIndicatorProperties.Description = string.Empty;
        transition2.TransitionType = fadeTransition1;
        transition2.WaitingIndicatorProperties.Caption = string.Empty;
        transition2.WaitingIndicatorProperties.Description = string.Empty;
        forwardTransitionManager.FrameCount = 10;
        forwardTransitionManager.FrameInterval = 100000;
        forwardTransitionManager.ShowWaitingIndicator = false;
        forwardTransitionManager.Transitions.Add(transition2);
        // 
        // layoutControl
        // 
        layoutControl.Controls.Add(headerPanel);
        layoutControl.Controls.Add(headerSeparator);
        layoutControl.Controls.Add(elementPanel);
        layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
        layoutControl.Location = new System.Drawing.Point(0, 0);
        layoutControl.Name = "frr";
        layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(831, 195, 650, 400);
        layoutControl.Root = layoutRoot;
        layoutControl.Size = new System.Drawing.Size(516, 474);
        layoutControl.TabIndex = 2;
        // 
        // headerPanel
        // 
        headerPanel.Controls.Add(welcomeButton);
        headerPanel.Controls.Add(homeSeparator);
        headerPanel.Controls.Add(previousButton);
        headerPanel.Controls.Add(buttonsSeparator);
        headerPanel.Location = new System.Drawing.Point(2, 2);
        headerPanel.Name = "fry";
        headerPanel.Size = new System.Drawing.Size(512, 36);
        headerPanel.TabIndex = 0;
        // 
        // welcomeButton
        // 
        welcomeButton.AutoSize = true;
        welcomeButton.ImageOptions.SvgImage = ZennoDor.UI.Properties.Resources.xiz;
        welcomeButton.Location = new System.Drawing.Point(3, 3);
        welcomeButton.Name = "frz";
        welcomeButton.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
        welcomeButton.Size = new System.Drawing.Size(67, 28);
        welcomeButton.TabIndex = 0;
        welcomeButton.Text = "Welcome";
        // 
        // homeSeparator
        // 
        homeSeparator.LineOrientation = System.Windows.Forms.Orientation.Vertical;
        homeSeparator.Location = new System.Drawing.Point(74, 3);
        homeSeparator.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
        homeSeparator.Name = "fsb";
        homeSeparator.Padding = new System.Windows.Forms.Padding(0);
        homeSeparator.Size = new System.Drawing.Size(2, 23);
        homeSeparator.TabIndex = 2;
        // 
        // previousButton
        // 
        previousButton.AutoSize = true;
        previousButton.ImageOptions.SvgImage = ZennoDor.UI.Properties.Resources.xiv;
        previousButton.Location = new System.Drawing.Point(80, 3);
        previousButton.Name = "fsa";
        previousButton.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
        previousButton.Size = new System.Drawing.Size(62, 28);
        previousButton.TabIndex = 1;
        previousButton.Text = "";
        // 
        // buttonsSeparator
        // 
        buttonsSeparator.LineOrientation = System.Windows.Forms.Orientation.Vertical;
        buttonsSeparator.Location = new System.Drawing.Point(146, 3);
        buttonsSeparator.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
        buttonsSeparator.Name = "fsd";
        buttonsSeparator.Padding = new System.Windows.Forms.Padding(0);
        buttonsSeparator.Size = new System.Drawing.Size(2, 23);
        buttonsSeparator.TabIndex = 2;
        // 
        // headerSeparator
        // 
        headerSeparator.Location = new System.Drawing.Point(1, 41);
        headerSeparator.Margin = new System.Windows.Forms.Padding(0);
        headerSeparator.MinimumSize = new System.Drawing.Size(1, 1);
        headerSeparator.Name = "frw";
        headerSeparator.Padding = new System.Windows.Forms.Padding(0);
        headerSeparator.Size = new System.Drawing.Size(514, 5);
        headerSeparator.TabIndex = 3;
        // 
        // elementPanel
        // 
        elementPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        elementPanel.Location = new System.Drawing.Point(0, 47);
        elementPanel.Margin = new System.Windows.Forms.Padding(0);
        elementPanel.Name = "frq";
        elementPanel.Size = new System.Drawing.Size(516, 427);
        elementPanel.TabIndex = 100;
        // 
        // layoutRoot
        // 
        layoutRoot.CustomizationFormText = "frs";
        layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        layoutRoot.GroupBordersVisible = false;
        layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            elementPanelItem,
            headerSeparatorItem,
            headerPanelItem});
        layoutRoot.Name = "Root";
        layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        layoutRoot.Size = new System.Drawing.Size(516, 474);
        layoutRoot.TextVisible = false;
        // 
        // elementPanelItem
        // 
        elementPanelItem.Control = elementPanel;
        elementPanelItem.CustomizationFormText = "frt";
        elementPanelItem.Location = new System.Drawing.Point(0, 47);
        elementPanelItem.Name = "frt";
        elementPanelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        elementPanelItem.Size = new System.Drawing.Size(516, 427);
        elementPanelItem.Text = "";
        elementPanelItem.TextSize = new System.Drawing.Size(0, 0);
        elementPanelItem.TextVisible = false;
        // 
        // headerSeparatorItem
        // 
        headerSeparatorItem.Control = headerSeparator;
        headerSeparatorItem.CustomizationFormText = "layoutControlItem1";
        headerSeparatorItem.Location = new System.Drawing.Point(0, 40);
        headerSeparatorItem.MaxSize = new System.Drawing.Size(0, 7);
        headerSeparatorItem.MinSize = new System.Drawing.Size(1, 7);
        headerSeparatorItem.Name = "layoutControlItem1";
        headerSeparatorItem.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
        headerSeparatorItem.Size = new System.Drawing.Size(516, 7);
        headerSeparatorItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        headerSeparatorItem.Text = "";
        headerSeparatorItem.TextSize = new System.Drawing.Size(0, 0);
        headerSeparatorItem.TextVisible = false;
        headerSeparatorItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        // 
        // headerPanelItem
        // 
        headerPanelItem.Control = headerPanel;
        headerPanelItem.CustomizationFormText = "frv";
        headerPanelItem.Location = new System.Drawing.Point(0, 0);
        headerPanelItem.MaxSize = new System.Drawing.Size(0, 40);
        headerPanelItem.MinSize = new System.Drawing.Size(1, 40);
        headerPanelItem.Name = "frv";
        headerPanelItem.Size = new System.Drawing.Size(516, 40);
        headerPanelItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        headerPanelItem.Text = "";
        headerPanelItem.TextSize = new System.Drawing.Size(0, 0);
        headerPanelItem.TextVisible = false;
        headerPanelItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        // 
        // StartElementManager
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        Controls.Add(layoutControl);
        Name = "StartElementManager";
        Size = new System.Drawing.Size(516, 474);
        Load += StartElementManager_Load;
        ((System.ComponentModel.ISupportInitialize)(layoutControl)).EndInit();
        layoutControl.ResumeLayout(false);
        headerPanel.ResumeLayout(false);
        headerPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(homeSeparator)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(buttonsSeparator)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(headerSeparator)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(elementPanel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(layoutRoot)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(elementPanelItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(headerSeparatorItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(headerPanelItem)).EndInit();
        ResumeLayout(false);

        #endregion
    }

    /// <summary>
    /// components owns the two transition managers, so they are disposed together with the control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components is not null)
            components.Dispose();
        base.Dispose(disposing);
    }

    #endregion

    #region Fields

    private IContainer components;
    private PanelControl elementPanel;
    private LayoutControl layoutControl;
    private LayoutControlGroup layoutRoot;
    private LayoutControlItem elementPanelItem;
    private TransitionManager backwardTransitionManager;

    private readonly Control[] initialHeaderControls;

    private TransitionManager forwardTransitionManager;
    private SeparatorControl headerSeparator;
    private LayoutControlItem headerSeparatorItem;
    private FlowLayoutPanel headerPanel;
    private SimpleButton welcomeButton;
    private SimpleButton previousButton;
    private SeparatorControl homeSeparator;
    private LayoutControlItem headerPanelItem;
    private SeparatorControl buttonsSeparator;

    private readonly Padding buttonPadding = new Padding(3, 0, 3, 0);

    private readonly Padding buttonMargin = new Padding(3, 3, 3, 1);

    private readonly SimpleButton homeButton;

    private readonly SimpleButton backButton;

    private StartElementBase currentElement;

    private readonly Stack<StartElementBase> history = new Stack<StartElementBase>();

    private bool canClose = true;

    private void StartElementManager_Load(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Header client height minus the top and bottom button margins (3 + 1). At the designer height
    /// of 36 this gives 32.
    /// </summary>
    private int GetButtonHeight() =>
        headerPanel.ClientSize.Height - buttonMargin.Vertical;

    /// <summary>
    /// With one stacked element only back shows. With two or more, home, its separator and back all
    /// show. Both buttons are enabled only while the element allows going back. The header and its
    /// line are hidden when there is no history and no navigation button.
    /// </summary>
    private void UpdateHeader()
    {
        var navigationButtons = NavigationButtons;

        var exist = navigationButtons is not null && navigationButtons.WhereNotNull().Any();

        homeButton.Visible = HasDeepHistory();
        homeButton.Enabled = CanGoBack;

        backButton.Enabled = CanGoBack;

        backButton.Visible = HasHistory();

        homeSeparator.Visible = HasHistory() && HasDeepHistory();

        buttonsSeparator.Visible = (HasHistory() || HasDeepHistory()) && exist;

        headerPanelItem.Visibility = HasHistory() || HasDeepHistory() || exist
            ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

        headerSeparatorItem.Visibility = headerPanelItem.Visibility;
    }

    private bool HasDeepHistory() =>
        history.Count > 1;

    private bool HasHistory() =>
        history.Any();

    private IEnumerable<Control> GetHeaderControls()
    {
        return headerPanel.Controls.OfType<Control>();
    }

    /// <summary>
    /// Unsubscribes the element so that, once removed, it can no longer trigger navigation or
    /// header updates. currentElement is not cleared here; ShowElement overwrites it.
    /// </summary>
    private void ReleaseCurrentElement(bool dispose = false)
    {
        if (currentElement is null)
            return;

        ClearHeader();

        currentElement.GoToNextElement -= OnGoToNextElement;
        elementPanel.Controls.Remove(currentElement);
        currentElement.CanGoBackChanged -= OnElementCanGoBackChanged;

        if (dispose)
            currentElement.Dispose();
    }

    /// <summary>
    /// Pushes nothing onto history and does not refresh the home and back state, so callers run
    /// UpdateHeader afterwards.
    /// </summary>
    private void ShowElement(StartElementBase given)
    {
        currentElement = given;
        elementPanel.Controls.Add(currentElement);

        currentElement.Dock = DockStyle.Fill;

        currentElement.CanGoBackChanged += OnElementCanGoBackChanged;
        currentElement.GoToNextElement += OnGoToNextElement;

        NavigationButtons = currentElement.NavigationButtons;
    }

    private void ClearHeader()
    {
        // Copied to an array first, because removing controls while looping over the live
        // collection would change it under the loop.
        var controls = GetHeaderControls().ToArray();

        for (int index = 0; index < controls.Length; index++)
        {
            Control control = controls[index];
            if (initialHeaderControls.Contains(control) is false)
                headerPanel.Controls.Remove(control);
        }

        // Hidden because no element buttons remain; UpdateHeader shows it again when there are
        // some.
        buttonsSeparator.Visible = false;
    }

    private void OnElementCanGoBackChanged(object sender, System.EventArgs e)
    {
        UpdateHeader();
        // Closing is allowed exactly when the element allows going back.
        CanClose = CanGoBack;
    }

    private void OnGoToNextElement(object sender, StartElementEventArgs e)
    {
        Open(e.StartElement, true);
    }

    #endregion

    #region Methods

    private void OnHomeButtonClick(object sender, System.EventArgs e) =>
        GoHome();

    /// <summary>
    /// Disposes the current element and every stacked element except the bottom one, then GoBack
    /// pops and shows that one. For example, with four stacked, three are disposed, the bottom one
    /// is shown and the stack ends empty.
    /// </summary>
    private void GoHome()
    {
        if (history.Any() is false)
            return;

        ReleaseCurrentElement(true);

        if (history.Count > 1)
        {
            while (history.Count > 1)
                history.Pop().Dispose();
        }

        GoBack();
    }

    private void OnBackButtonClick(object sender, System.EventArgs e) =>
        GoBack();

    private void GoBack()
    {
        if (history.Any() is false)
            return;

        RunTransition(true, ShowPreviousElementInUpdate);
    }

    private void ShowPreviousElementInUpdate() =>
        RunInUpdate(ShowPreviousElement);

    /// <summary>
    /// EndUpdate runs in finally, so a throwing change never leaves the layout suspended.
    /// </summary>
    private void RunInUpdate(Action change)
    {
        try
        {
            layoutControl.BeginUpdate();
            change();
        }
        finally
        {
            layoutControl.EndUpdate();
        }
    }

    private void RunTransition(bool backward, Action change)
    {
        var manager = backward ? backwardTransitionManager : forwardTransitionManager;

        // The change must run between StartTransition and EndTransition, so the manager animates
        // from the captured old look to the new one.
        manager.StartTransition(layoutControl);
        change();
        manager.EndTransition();
    }

    /// <summary>
    /// Disposes the element being left, because going back never returns to it. It then shows the
    /// popped element and refreshes the header for the shorter stack.
    /// </summary>
    private void ShowPreviousElement()
    {
        ReleaseCurrentElement(true);

        StartElementBase last = history.Pop();
        ShowElement(last);

        UpdateHeader();
    }

    protected virtual void OnCanCloseChanged()
    {
        // Re-invokes itself on the UI thread, so subscribers run there even when CanClose changes
        // on another thread.
        if (InvokeRequired)
        {
            Invoke(new Action(OnCanCloseChanged));
            return;
        }

        var handler = CanCloseChanged;
        if (handler is null)
            return;

        handler(this, EventArgs.Empty);
    }

    #endregion

    #region Nested Types

    /// <summary>
    /// Mirrors a ManagerNavigationButton: it copies text, enabled state, images and tooltip when
    /// created and again on every PropertyChanged, and forwards its own clicks to the source's
    /// PerformClick.
    /// </summary>
    private class NavigationItemButton : SimpleButton
    {
        private readonly ManagerNavigationButton navigationButton;

        public NavigationItemButton(ManagerNavigationButton button)
        {
            if (button is null)
                throw new System.ArgumentNullException(nameof(button));
            navigationButton = button;
            Click += OnClick;
            UpdateAppearance();
            navigationButton.PropertyChanged += OnSourcePropertyChanged;
        }

        private void UpdateAppearance()
        {
            Text = navigationButton.Text;
            Enabled = navigationButton.Enabled;
            ImageOptions.Image = navigationButton.ImageOptions.Image;
            ImageOptions.SvgImageSize = navigationButton.ImageOptions.SvgImageSize;
            ImageOptions.SvgImage = navigationButton.ImageOptions.SvgImage;
            ToolTip = navigationButton.ToolTip;
        }

        private void OnSourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) =>
            UpdateAppearance();

        private void OnClick(object sender, System.EventArgs e)
        {
            navigationButton.PerformClick();
        }
    }

    #endregion
}
