/*
 * Shows a DevExpress alert window with a progress bar and an optional cancel button, and lets
 * callers on other threads drive it through IAsyncProgressPopup. Show asks the shared AlertControl
 * to open a form on the main window's thread, and the FormLoad handler keeps that form, its
 * AlertInfo and the new controls in fields. FormClosing clears those fields again, so property
 * setters do nothing and Show may be called again. Setters run their change through
 * MainWindow.Invoke and swallow any exception, while getters read the fields directly and return
 * defaults when no popup is open.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using GarraTix;

class AsyncProgressPopup : IAsyncProgressPopup
{
    private readonly AlertControl alertControl;
    private ProgressBarControl progressBar;
    private SimpleButton cancelButton;
    /// <summary>
    /// Set in FormLoad and cleared in FormClosing; a non-null alertForm is what marks a popup as
    /// open.
    /// </summary>
    private AlertInfo alertInfo;
    private AlertFormCore alertForm;
    /// <summary>
    /// Backing field for OnCancelClick, changed only through the compare-and-swap loops in the
    /// event accessors.
    /// </summary>
    private AsyncProgressPopupCancelClickDelegate onCancelClick;
    /// <summary>
    /// Reset by Show and set by the cancel click once handlers agree, so it reflects only the
    /// current popup.
    /// </summary>
    private bool cancelRequested;


    int IAsyncProgressPopup.Maximum
    {
        get
        {
            // Returns 0 when no popup is open; like the other getters it reads without going
            // through the main window's thread.
            return progressBar != null ? progressBar.Properties.Maximum : 0;
        }
        set
        {
            if (progressBar != null)
            {
                try
                {
                    AppBootstrap.MainWindow.Invoke(new Action<int>(val => progressBar.Properties.Maximum = val), value);
                }
                catch { }
            }
        }
    }

    string IAsyncProgressPopup.Text
    {
        get
        {
            return alertInfo != null ? alertInfo.Text : "";
        }
        set
        {
            if (alertInfo != null)
            {
                try
                {
                    AppBootstrap.MainWindow.Invoke(new Action<string>(t => alertInfo.Text = t), value);
                }
                catch { }
            }
        }
    }

    string IAsyncProgressPopup.Caption
    {
        get
        {
            return alertInfo != null ? alertInfo.Caption : "";
        }
        set
        {
            if (alertInfo != null)
            {
                try
                {
                    AppBootstrap.MainWindow.Invoke(new Action<string>(t => alertInfo.Caption = t), value);
                }
                catch { }
            }
        }
    }

    int IAsyncProgressPopup.Value
    {
        get
        {
            return progressBar != null ? progressBar.Position : 0;
        }
        set
        {
            if (progressBar != null)
            {
                try
                {
                    // FormClosing can clear progressBar between the outer null check and this
                    // delegate running, so the field is copied and checked again here.
                    AppBootstrap.MainWindow.Invoke(new Action<int>(val =>
                    {
                        var bar = progressBar;
                        if (bar != null)
                            bar.Position = val;
                    }), value);
                }
                catch { }
            }
        }
    }

    string IAsyncProgressPopup.ProgressTooltip
    {
        get
        {
            return progressBar != null ? progressBar.ToolTip : "";
        }
        set
        {
            if (progressBar != null)
            {
                try
                {
                    AppBootstrap.MainWindow.Invoke(new Action<string>(t => progressBar.ToolTip = t), value);
                }
                catch { }
            }
        }
    }

    bool IAsyncProgressPopup.ShowTitle
    {
        get
        {
            return progressBar != null ? progressBar.Properties.ShowTitle : false;
        }
        set
        {
            if (progressBar != null)
            {
                try
                {
                    AppBootstrap.MainWindow.Invoke(new Action<bool>(val => progressBar.Properties.ShowTitle = val), value);
                }
                catch { }
            }
        }
    }
	
    bool IAsyncProgressPopup.ButtonEnabled
    {
        get
        {
            return cancelButton != null ? cancelButton.Enabled : false;
        }
        set
        {
            if (cancelButton != null)
            {
                try
                {
                    AppBootstrap.MainWindow.Invoke(new Action<bool>(val => cancelButton.Enabled = val), value);
                }
                catch { }
            }
        }
    }

    bool IAsyncProgressPopup.ButtonVisible
    {
        get
        {
            return cancelButton != null ? cancelButton.Visible : false;
        }
        set
        {
            if (cancelButton != null)
            {
                try
                {
                    AppBootstrap.MainWindow.Invoke(new Action<bool>(val => cancelButton.Visible = val), value);
                }
                catch { }
            }
        }
    }

    bool IAsyncProgressPopup.CancelRequested
    {
        get
        {
            return cancelRequested;
        }
    }

    public event AsyncProgressPopupCancelClickDelegate OnCancelClick
    {
        add 
        {
            AsyncProgressPopupCancelClickDelegate newEvent;
            AsyncProgressPopupCancelClickDelegate curEvent;

            // Reads the current delegate and builds the combined one, then swaps it in only if no
            // other thread changed the field meanwhile; otherwise it retries, so concurrent
            // subscriptions are not lost.
            do
            {
                curEvent = onCancelClick;
                newEvent = (AsyncProgressPopupCancelClickDelegate)Delegate.Combine(curEvent, value);
            }
            while (Interlocked.CompareExchange(ref onCancelClick, newEvent, curEvent) != curEvent);
        }
        remove
        {
            AsyncProgressPopupCancelClickDelegate newEvent;
            AsyncProgressPopupCancelClickDelegate curEvent;

            do
            {
                curEvent = onCancelClick;
                newEvent = (AsyncProgressPopupCancelClickDelegate)Delegate.Remove(curEvent, value);
            }
            while (Interlocked.CompareExchange(ref onCancelClick, newEvent, curEvent) != curEvent);
        }
    }
    public AsyncProgressPopup()
    {
        alertControl = new AlertControl(AppBootstrap.MainWindow.Container);
        alertControl.FormDisplaySpeed = AlertFormDisplaySpeed.Instant;
        alertControl.AllowHotTrack = false;
        alertControl.AllowHtmlText = true;
        // 1000 * 60 * 60 * 24 ms is 24 hours, so the popup stays until Hide or the cancel button
        // closes it.
        alertControl.AutoFormDelay = 1000 * 60 * 60 * 24;

        alertControl.FormLoad += alertControl_FormLoad;
        alertControl.FormClosing += AlertControl_FormClosing;
    }
    #region events
    private void alertControl_FormLoad(object sender, AlertFormLoadEventArgs e)
    {
        // Worked example: a form 250 wide at Y 600 on a 1920x1040 working area gets X 1920 - 255 =
        // 1665 and Y 1040 - 560 = 480, leaving its right edge 5 px from the screen edge.
        int top = e.AlertForm.Location.Y - 40;
        int left = e.AlertForm.Width + 5;
        Point alertFormLocation = new Point(Screen.PrimaryScreen.WorkingArea.Width - left, Screen.PrimaryScreen.WorkingArea.Height - top);
        e.AlertForm.Location = alertFormLocation;

        alertForm = e.AlertForm;
        alertInfo = e.AlertForm.AlertInfo;
        // A new bar is made for every form load, so Maximum and other bar settings start from
        // defaults after each Show.
        progressBar = new ProgressBarControl { Dock = DockStyle.Bottom };
        e.AlertForm.Controls.Add(progressBar);
        // The cancel button's text comes from Show (the AlertInfo's Tag); without it no button is made.
        if (!string.IsNullOrEmpty(alertInfo.Tag as string))
        {
            cancelButton = new SimpleButton { Text = (string)alertInfo.Tag, Dock = DockStyle.Bottom };
            cancelButton.Click += cancelButton_Click;
            e.AlertForm.Controls.Add(cancelButton);
        }
    }
    private void AlertControl_FormClosing(object sender, AlertFormClosingEventArgs e)
    {
        alertForm = null;
        progressBar = null;
        cancelButton = null;
        alertInfo = null;
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
        // A disabled button does nothing, even when the click reaches this handler.
        bool enabled = cancelButton.Enabled;
        if (!enabled)
            return;
        var func = onCancelClick;
        if (func != null)
        {
            // Handlers get the current position and return whether to cancel; with several
            // subscribers the multicast call yields the last handler's result. False keeps the
            // popup open.
            bool cancel = func(((IAsyncProgressPopup)this).Value);
            if (!cancel)
                return;
        }
        if (alertForm != null)
            alertForm.Close();

        // Set only after a cancel is approved, including when no handler is subscribed.
        cancelRequested = true;
    }
    #endregion
    /// <summary>
    /// Returns false and changes nothing while a popup is still open; the tag travels in
    /// AlertInfo.Tag to FormLoad as the cancel button's text.
    /// </summary>
    bool IAsyncProgressPopup.Show(string caption, string text, string tag)
    {
        var oldAlertForm = alertForm;
        if (oldAlertForm != null)
            return false;

        cancelRequested = false;

        AppBootstrap.MainWindow.Invoke(new Action<AlertInfo>(ai => alertControl.Show(AppBootstrap.MainWindow, ai)), new AlertInfo(caption, text) { Tag = tag });
        return true;
    }
    /// <summary>
    /// Closing runs on the main window's thread, which raises FormClosing and clears the fields;
    /// with no popup open, or on any exception, nothing happens.
    /// </summary>
    void IAsyncProgressPopup.Hide()
    {
        try
        {
            if (alertForm != null)
            {
                AppBootstrap.MainWindow.Invoke(new Action(() => alertForm.Close()));
            }
        }
        catch
        { }
    }
}
