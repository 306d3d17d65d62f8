/*
 * Hosts one start element at a time inside a panel and provides back and forward navigation over
 * the elements it has replaced. Open pushes the shown element onto a history stack, detaches it
 * without disposing it and docks the new one. The forward button pops the top entry back into view
 * and disposes the element it replaces; the back button disposes everything but the bottom entry
 * and shows that one. Each shown element adds its own buttons to the shared button panel after the
 * fixed back, forward and separator entries. Whether that element can close decides whether both
 * navigation buttons are enabled and sets the public CanClose flag.
 */
namespace ZennoDor.StartForm;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Animation;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors.ButtonPanel;

/// <summary>
///     Manages the display of current <see cref="StartElementBase">StartElement</see>s.
/// </summary>
public class StartElementManager : UserControl
{
    #region Fields

    /// <summary>
    /// Pages that can be returned to; the forward button pops the top entry and shows it. Open
    /// pushes the page it replaces onto it.
    /// </summary>
    private readonly      Stack<StartElementBase>     _history   = new();
    /// <summary>
    /// Snapshot of the designer buttons (back, forward, separator) taken in the constructor;
    /// RemoveElementButtons keeps exactly these and strips every other panel button.
    /// </summary>
    private readonly      IBaseButton[]               _defaultButtons;
    private readonly      WindowsUIButton             _backButton;
    private readonly      WindowsUIButton             _forwardButton;
    private readonly      WindowsUISeparator          _separator;
    /// <summary>
    /// Element currently docked in container; null until the first Open.
    /// </summary>
    private               StartElementBase?           _currentElement;
    private               WindowsUIButton[]?          _currentButtons;
    /// <summary>
    /// Mirrors the current element's CanClose, copied only when that element's handle is created;
    /// it starts true, so a manager with nothing open reports that it can close.
    /// </summary>
    private               bool                        _canClose = true;
    private               System.ComponentModel.IContainer? components;
    private               WindowsUIButtonPanel        manageButtonPanel;
    private               DevExpress.XtraEditors.PanelControl? container;
    private               DevExpress.XtraLayout.LayoutControl? landingLayoutControl;
    private               DevExpress.XtraLayout.LayoutControlGroup? landingLayoutControlGroup;
    private               DevExpress.XtraLayout.LayoutControlItem? layoutControlItem2;
    private               DevExpress.XtraLayout.LayoutControlItem? layoutControlItem4;
    private               TransitionManager?          forwardTransitionManager;
    private               TransitionManager?          backwardTransitionManager;
    private               DevExpress.XtraEditors.SeparatorControl? separatorControl;
    private               DevExpress.XtraLayout.LayoutControlItem? layoutControlItem5;

#endregion

    /// <summary>
    ///     Initializes a new instance of the <see cref="StartElementManager" /> class.
    /// </summary>
    public StartElementManager()
    {
        InitializeComponent();

        // Must run after InitializeComponent and before any element buttons are added, otherwise
        // element buttons would count as defaults and never be removed.
        _defaultButtons = manageButtonPanel.Buttons.ToArray();

        // First throws if no button carries the tag, so the designer tags "back" and "forward"
        // must stay on their buttons.
        _backButton = (WindowsUIButton)manageButtonPanel.Buttons.First(button => (string)button.Properties.Tag == "back");
        _forwardButton = (WindowsUIButton)manageButtonPanel.Buttons.First(button => (string)button.Properties.Tag == "forward");
        _separator = (WindowsUISeparator)manageButtonPanel.Buttons.First(button => button is WindowsUISeparator);

        _backButton.Click += BackButton_Click;
        _forwardButton.Click += ForwardButton_Click;
    }

    /// <summary>
    ///     Gets or sets the buttons that are currently relevant to the current start element.
    /// </summary>
    /// <value>
    ///     The buttons that are currently relevant to the current start element.
    /// </value>
    private WindowsUIButton[]? CurrentButtons
    {
        get
        {
            return _currentButtons;
        }

        set
        {
            // Old element buttons are stripped before the new array is stored, so assigning null
            // just clears them and hides the separator.
            RemoveElementButtons();
            _currentButtons = value;
            AddElementButtons(_currentButtons);
        }
    }

    /// <summary>
    ///     Gets a value indicating whether the start element of this instance can be closed.
    /// </summary>
    /// <value>
    ///     <c>true</c> if the start element of this instance can be closed; otherwise, <c>false</c>.
    /// </value>
    public bool CanClose
    {
        get
        {
            return _canClose;
        }

        protected set
        {
            // Equal values return early, so CanCloseChanged fires only on a real change.
            if (_canClose == value)
            {
                return;
            }

            _canClose = value;
            OnCanCloseChanged();
        }
    }

    /// <summary>
    ///     Gets a value indicating whether the current start element can be closed.
    /// </summary>
    /// <value>
    ///     <c>true</c> if the current start element can be closed; otherwise, <c>false</c>.
    /// </value>
    private bool CanCloseCurrentElement
    {
        get
        {
            StartElementBase? currentElement = _currentElement;
            // No open element counts as not closable, which disables both navigation buttons.
            return currentElement != null && currentElement.CanClose;
        }
    }

    /// <summary>
    ///     Occurs when the <see cref="CanClose" /> property value has changed.
    /// </summary>
    public event EventHandler? CanCloseChanged;

    private void StartElementManager_Disposed(object? sender, EventArgs? e)
    {
    }

    private void ManageButtonPanel_ButtonClick(object? sender, ButtonEventArgs? e)
    {
    }

    /// <summary>
    /// Recomputes navigation from the history depth: with one entry only forward shows, and with
    /// three both show. Back needs at least two entries because with a single entry going to the
    /// first page lands on the same element as going to the previous one.
    /// </summary>
    private void UpdateButtons()
    {
        _forwardButton.Visible = _history.Any();
        _backButton.Visible = _history.Count > 1;
        _forwardButton.Enabled = _backButton.Enabled = CanCloseCurrentElement;
        // Checks every panel button, including element buttons, so an element with its own buttons
        // keeps the row visible even when history is empty; the separator row follows the same
        // visibility.
        layoutControlItem2.Visibility = manageButtonPanel.Buttons.Any(button => button.Properties.Visible) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        layoutControlItem5.Visibility = layoutControlItem2.Visibility;
    }

    /// <summary>
    ///     Opens the specified <see cref="StartElementBase">StartElement</see> instance.
    /// </summary>
    /// <param name="element">The <see cref="StartElementBase">StartElement</see> instance to open.</param>
    /// <param name="useTransition">if set to <c>true</c> a transition is used.</param>
    public void Open(StartElementBase element, bool useTransition = true)
    {
        // The replaced element is pushed before it is closed, and it is closed without disposing,
        // so the forward button can restore it later.
        if (_currentElement != null)
        {
            _history.Push(_currentElement);
        }

        if (useTransition)
        {
            // false selects the backward transition manager, whose transition is a fade; the swap
            // runs between capture and playback.
            PerformTransition(false, () =>
            {
                CloseCurrentElement(false);
                ShowElement(element);
                UpdateButtons();
            });
        }
        else
        {
            CloseCurrentElement(false);
            ShowElement(element);
            UpdateButtons();
        }
    }

    /// <summary>
    /// Detaches the element's handlers and buttons and removes it from the container.
    /// disposeElement alone decides whether it is also destroyed: Open keeps it for history, while
    /// the navigation paths discard it.
    /// </summary>
    private void CloseCurrentElement(bool disposeElement = false)
    {
        if (_currentElement == null)
        {
            return;
        }

        RemoveElementButtons();
        _currentElement.RequestButtons -= CurrentElement_RequestButtons;
        _currentElement.HandleCreated  -= CurrentElement_HandleCreated;
        container.Controls.Remove(_currentElement);

        if (disposeElement)
        {
            _currentElement.Dispose();
        }
    }

    private void ShowElement(StartElementBase element)
    {
        _currentElement = element;
        _currentElement.RequestButtons += CurrentElement_RequestButtons;
        _currentElement.HandleCreated  += CurrentElement_HandleCreated;
        _currentElement.Dock           =  DockStyle.Fill;
        container.Controls.Add(_currentElement);
        // Going through the CurrentButtons setter strips the previous element's buttons before
        // appending this element's.
        CurrentButtons = _currentElement.Buttons;
    }

    private void RemoveElementButtons()
    {
        // Walks backwards so RemoveAt never shifts an index that is still to be visited.
        for (int buttonIndex = manageButtonPanel.Buttons.Count - 1; buttonIndex >= 0; --buttonIndex)
        {
            IBaseButton button = manageButtonPanel.Buttons[buttonIndex];
            if (!_defaultButtons.Contains(button))
            {
                manageButtonPanel.Buttons.RemoveAt(buttonIndex);
            }
        }

        // AddElementButtons shows the separator again only when at least one element button is
        // added.
        _separator.Visible = false;
    }

    private void AddElementButtons(WindowsUIButton[]? buttons)
    {
        if (buttons == null)
        {
            return;
        }

        // Null entries are skipped, so an array holding only nulls leaves the separator hidden.
        foreach (var button in buttons.Where(candidate => candidate != null))
        {
            _separator.Visible = true;
            manageButtonPanel.Buttons.Add(button);
        }
    }

    /// <summary>
    /// Runs once the element's window exists. This is where the manager's CanClose picks up the
    /// element's value and may raise CanCloseChanged.
    /// </summary>
    private void CurrentElement_HandleCreated(object? sender, EventArgs? e)
    {
        UpdateButtons();
        CanClose = CanCloseCurrentElement;
    }

    /// <summary>
    /// An element asks for navigation by raising RequestButtons with the target element. That
    /// element is opened with a transition, and the requester is pushed onto history.
    /// </summary>
    private void CurrentElement_RequestButtons(object? sender, StartElementEventArgs? e)
    {
        Open(e.StartElement, true);
    }

    /// <summary>
    /// Back button path. Say history holds A, B, C with C pushed last: the current element is
    /// disposed, then C and B are popped and disposed, and GoToPrevious shows A, leaving history
    /// empty.
    /// </summary>
    private void GoToFirst()
    {
        if (!_history.Any())
        {
            return;
        }

        CloseCurrentElement(true);

        while (_history.Count > 1)
        {
            _history.Pop().Dispose();
        }

        GoToPrevious();
    }

    /// <summary>
    /// Forward button path; with empty history it returns without starting a transition.
    /// </summary>
    private void GoToPrevious()
    {
        if (!_history.Any())
        {
            return;
        }

        // true selects the slide-fade manager; the pop and show run while layout updates are
        // suspended.
        PerformTransition(true, ShowPreviousElementWithUpdateSuspended);
    }

    /// <summary>
    /// StartTransition captures landingLayoutControl, the action changes it, and EndTransition
    /// animates between the two states, so the action must make its UI changes synchronously.
    /// </summary>
    private void PerformTransition(bool forward, Action action)
    {
        TransitionManager transitionManager = forward ? forwardTransitionManager : backwardTransitionManager;
        transitionManager.StartTransition(landingLayoutControl);
        action();
        transitionManager.EndTransition();
    }

    /// <summary>
    /// EndUpdate sits in finally so the layout control is not left frozen when the action throws.
    /// </summary>
    private void WithUpdateSuspended(Action action)
    {
        try
        {
            landingLayoutControl.BeginUpdate();
            action();
        }
        finally
        {
            landingLayoutControl.EndUpdate();
        }
    }

    /// <summary>
    ///     Raises the <see cref="CanCloseChanged" /> event.
    /// </summary>
    protected virtual void OnCanCloseChanged()
    {
        // When called off the UI thread it queues itself with BeginInvoke and returns, so handlers
        // run on the control's thread without blocking the caller.
        if (InvokeRequired)
        {
            BeginInvoke(new Action(OnCanCloseChanged));
            return;
        }

        // Copied to a local so a handler unsubscribing between the check and the call cannot cause
        // a null reference.
        EventHandler? handler = CanCloseChanged;
        handler?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    ///     Releases the unmanaged resources used by the <see cref="UserControl" /> and its child controls and optionally
    ///     releases the managed resources.
    /// </summary>
    /// <param name="disposing">
    ///     <see langword="true" /> to release both managed and unmanaged resources; <see langword="false" /> to
    ///     release only unmanaged resources.
    /// </param>
    protected override void Dispose(bool disposing)
    {
        // components owns the two transition managers created in InitializeComponent.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        var windowsUIButtonImageOptions1 = new WindowsUIButtonImageOptions();
        var windowsUIButtonImageOptions2 = new WindowsUIButtonImageOptions();
        var transition1 = new Transition();
        var slideFadeTransition1 = new SlideFadeTransition();
        Transition transition2 = new Transition();
        var fadeTransition1 = new FadeTransition();
        landingLayoutControl = new DevExpress.XtraLayout.LayoutControl();
        separatorControl = new DevExpress.XtraEditors.SeparatorControl();
        container = new DevExpress.XtraEditors.PanelControl();
        manageButtonPanel = new WindowsUIButtonPanel();
        landingLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
        forwardTransitionManager = new TransitionManager(components);
        backwardTransitionManager = new TransitionManager(components);
        ((System.ComponentModel.ISupportInitialize)(landingLayoutControl)).BeginInit();
        landingLayoutControl.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(separatorControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(container)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(landingLayoutControlGroup)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).BeginInit();
        this.SuspendLayout();
        //
        // landingLayoutControl
        //
        landingLayoutControl.Controls.Add(separatorControl);
        landingLayoutControl.Controls.Add(container);
        landingLayoutControl.Controls.Add(manageButtonPanel);
        landingLayoutControl.Dock = DockStyle.Fill;
        landingLayoutControl.Location = new System.Drawing.Point(0, 0);
        landingLayoutControl.Name  = "landingLayoutControl";
        landingLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(831, 195, 650, 400);
        landingLayoutControl.Root  = landingLayoutControlGroup;
        landingLayoutControl.Size  = new System.Drawing.Size(516, 474);
        landingLayoutControl.TabIndex = 2;
        //
        // container
        //
        separatorControl.Location = new System.Drawing.Point(1, 56);
        separatorControl.Margin        = new System.Windows.Forms.Padding(0);
        separatorControl.MinimumSize   = new System.Drawing.Size(1, 1);
        separatorControl.Name          = "container";
        separatorControl.Padding       = new System.Windows.Forms.Padding(0);
        separatorControl.Size          = new System.Drawing.Size(514, 5);
        separatorControl.TabIndex      = 3;
        //
        // container
        //
        container.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        container.Location = new System.Drawing.Point(0, 62);
        container.Margin      = new System.Windows.Forms.Padding(0);
        container.Name        = "container";
        container.Size        = new System.Drawing.Size(516, 412);
        container.TabIndex    = 1;
        //
        // manageButtonPanel
        //
        manageButtonPanel.Buttons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] { new WindowsUIButton("WindowsUIButton", false, windowsUIButtonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, true, false, true, "back", -1, false), new WindowsUIButton("WindowsUIButton", false, windowsUIButtonImageOptions2, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, true, false, true, "forward", -1, false), new WindowsUISeparator() });
        manageButtonPanel.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
        manageButtonPanel.Location = new System.Drawing.Point(0, 0);
        manageButtonPanel.Name             = "manageButtonPanel";
        manageButtonPanel.Padding          = new System.Windows.Forms.Padding(10, 10, 10, 5);
        manageButtonPanel.Size             = new System.Drawing.Size(516, 55);
        manageButtonPanel.TabIndex         = 0;
        manageButtonPanel.ButtonClick     += ManageButtonPanel_ButtonClick;
        //
        // landingLayoutControlGroup
        //
        landingLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        landingLayoutControlGroup.GroupBordersVisible = false;
        landingLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem2, layoutControlItem4, layoutControlItem5 });
        landingLayoutControlGroup.Name         = "landingLayoutControlGroup";
        landingLayoutControlGroup.Padding      = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        landingLayoutControlGroup.Size         = new System.Drawing.Size(516, 474);
        landingLayoutControlGroup.TextVisible  = false;
        //
        // layoutControlItem2
        //
        layoutControlItem2.Control = manageButtonPanel;
        layoutControlItem2.CustomizationFormText = "layoutControlItem2";
        layoutControlItem2.Location = new System.Drawing.Point(0, 0);
        layoutControlItem2.MaxSize  = new System.Drawing.Size(0, 55);
        layoutControlItem2.MinSize = new System.Drawing.Size(115, 55);
        layoutControlItem2.Name = "layoutControlItem2";
        layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        layoutControlItem2.Size = new System.Drawing.Size(516, 55);
        layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
        layoutControlItem2.TextVisible = false;
        layoutControlItem2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        //
        // layoutControlItem4
        //
        layoutControlItem4.Control = container;
        layoutControlItem4.CustomizationFormText = "layoutControlItem4";
        layoutControlItem4.Location = new System.Drawing.Point(0, 62);
        layoutControlItem4.Name         = "layoutControlItem4";
        layoutControlItem4.Padding      = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        layoutControlItem4.Size         = new System.Drawing.Size(516, 412);
        layoutControlItem4.TextSize     = new System.Drawing.Size(0, 0);
        layoutControlItem4.TextVisible  = false;
        //
        // layoutControlItem5
        //
        layoutControlItem5.Control = separatorControl;
        layoutControlItem5.CustomizationFormText = "layoutControlItem5";
        layoutControlItem5.Location = new System.Drawing.Point(0, 55);
        layoutControlItem5.MinSize  = new System.Drawing.Size(1, 1);
        layoutControlItem5.Name     = "layoutControlItem5";
        layoutControlItem5.Padding  = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
        layoutControlItem5.Size     = new System.Drawing.Size(516, 7);
        layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutControlItem5.TextSize            = new System.Drawing.Size(0, 0);
        layoutControlItem5.TextVisible         = false;
        //
        // forwardTransitionManager
        //
        forwardTransitionManager.FrameCount = 10;
        forwardTransitionManager.FrameInterval = 100000;
        forwardTransitionManager.ShowWaitingIndicator = false;
        transition1.BarWaitingIndicatorProperties.Caption = "";
        transition1.BarWaitingIndicatorProperties.Description = "";
        transition1.Control = landingLayoutControl;
        transition1.LineWaitingIndicatorProperties.AnimationElementCount = 5;
        transition1.LineWaitingIndicatorProperties.Caption = "";
        transition1.LineWaitingIndicatorProperties.Description = "";
        transition1.RingWaitingIndicatorProperties.AnimationElementCount = 5;
        transition1.RingWaitingIndicatorProperties.Caption = "";
        transition1.RingWaitingIndicatorProperties.Description = "";
        transition1.TransitionType = slideFadeTransition1;
        transition1.WaitingIndicatorProperties.Caption = "";
        transition1.WaitingIndicatorProperties.Description = "";
        forwardTransitionManager.Transitions.Add(transition1);
        //
        // backwardTransitionManager
        //
        backwardTransitionManager.FrameCount = 10;
        backwardTransitionManager.FrameInterval = 100000;
        backwardTransitionManager.ShowWaitingIndicator = false;
        transition2.BarWaitingIndicatorProperties.Caption = "";
        transition2.BarWaitingIndicatorProperties.Description = "";
        transition2.Control = landingLayoutControl;
        transition2.LineWaitingIndicatorProperties.AnimationElementCount = 5;
        transition2.LineWaitingIndicatorProperties.Caption = "";
        transition2.LineWaitingIndicatorProperties.Description = "";
        transition2.RingWaitingIndicatorProperties.AnimationElementCount = 5;
        transition2.RingWaitingIndicatorProperties.Caption = "";
        transition2.RingWaitingIndicatorProperties.Description = "";
        transition2.TransitionType = fadeTransition1;
        transition2.WaitingIndicatorProperties.Caption = "";
        transition2.WaitingIndicatorProperties.Description = "";
        backwardTransitionManager.Transitions.Add(transition2);
        //
        // StartElementManager
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode     = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(landingLayoutControl);
        this.Name   = "StartElementManager";
        this.Size   = new System.Drawing.Size(516, 474);
        this.Disposed += StartElementManager_Disposed;
        ((System.ComponentModel.ISupportInitialize)(landingLayoutControl)).EndInit();
        landingLayoutControl.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(separatorControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(container)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(landingLayoutControlGroup)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).EndInit();
        this.ResumeLayout(false);
    }

    private void BackButton_Click(object? sender, EventArgs? e)
    {
        GoToFirst();
    }

    private void ForwardButton_Click(object? sender, EventArgs? e)
    {
        GoToPrevious();
    }

    private void ShowPreviousElementWithUpdateSuspended()
    {
        WithUpdateSuspended(ShowPreviousElement);
    }

    /// <summary>
    /// Disposes the element being left, then restores the top of history; the popped element keeps
    /// its state because Open closed it without disposing.
    /// </summary>
    private void ShowPreviousElement()
    {
        CloseCurrentElement(true);
        StartElementBase element = _history.Pop();
        ShowElement(element);
        UpdateButtons();
    }
}
