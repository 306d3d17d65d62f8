/*
 * Shows a DevExpress alert window with a progress bar and an optional cancel button, and lets code
 * on other threads drive it through IAsyncProgressPopup. Each property setter runs its change on
 * the main window's thread through Invoke and discards any exception, while the getters read the
 * controls directly. The cancel button text goes from Show to FormLoad inside AlertInfo.Tag;
 * FormLoad builds the controls and stores them in fields, and FormClosing clears those fields, so
 * setters do nothing once the alert has closed. A cancel click asks subscribers first, then closes
 * the alert and sets the flag that polling code reads as CancelRequested.
 */
using System;
using System.Threading;
using GarraTix;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;

class AlertProgressPopup : IAsyncProgressPopup
{
    private readonly AlertControl AmsAlertControl;
    private ProgressBarControl progressBarControl;
    private SimpleButton CancelButton;
    private AlertInfo Info;
    private AlertFormCore Alert;

    /// <summary>
    /// Backing store for OnCancelClick; add and remove update it without a lock.
    /// </summary>
    private AsyncProgressPopupCancelClickDelegate _OnCancelClick;

    public event AsyncProgressPopupCancelClickDelegate OnCancelClick
    {
        add
        {
            AsyncProgressPopupCancelClickDelegate prev;
            AsyncProgressPopupCancelClickDelegate curr;
            // If another thread swapped the delegate between the read and CompareExchange, the
            // exchange returns a different value and the combine is redone on the new one, so no
            // subscription is lost.
            do
            {
                prev = _OnCancelClick;
                curr = (AsyncProgressPopupCancelClickDelegate)Delegate.Combine(prev, value);
            } while (prev != Interlocked.CompareExchange(ref _OnCancelClick, curr, prev));
        }
        remove
        {
            AsyncProgressPopupCancelClickDelegate prev;
            AsyncProgressPopupCancelClickDelegate curr;
            do
            {
                prev = _OnCancelClick;
                curr = (AsyncProgressPopupCancelClickDelegate)Delegate.Remove(prev, value);
            } while (prev != Interlocked.CompareExchange(ref _OnCancelClick, curr, prev));
        }
    }


    int IAsyncProgressPopup.Maximum
    {
        // Read without marshalling; gives 0 while no alert is loaded.
        get => progressBarControl?.Properties.Maximum ?? 0;
        set
        {
            if (progressBarControl != null)
            {
                try
                {
                    // Invoke blocks until the UI thread has applied the value; the null check
                    // above makes this a no-op before FormLoad or after the alert closed.
                    AppBootstrap.MainWindow.Invoke(AmsProgressPopup_MaxValue_Set, value);
                }
                catch
                {
                }
            }
        }
    }

    string IAsyncProgressPopup.Text
    {
        get => Info?.Text ?? "";
        set
        {
            if (Info != null)
            {
                try
                {
                    AppBootstrap.MainWindow.Invoke(AmsProgressPopup_Text_Set, value);
                }
                catch
                {
                }
            }
        }
    }

    string IAsyncProgressPopup.Caption
    {
        get => Info?.Caption ?? "";
        set
        {
            if (Info != null)
            {
                try
                {
                    AppBootstrap.MainWindow.Invoke(AmsProgressPopup_Caption_Set, value);
                }
                catch
                {
                }
            }
        }
    }

    int IAsyncProgressPopup.Value
    {
        get => progressBarControl?.Position ?? 0;
        set
        {
            if (progressBarControl != null)
            {
                try
                {
                    AppBootstrap.MainWindow.Invoke(AmsProgressPopup_Position_Set, value);
                }
                catch
                {
                }
            }
        }
    }

    string IAsyncProgressPopup.ProgressTooltip
    {
        get => progressBarControl?.ToolTip ?? "";
        set
        {
            if (progressBarControl != null)
            {
                try
                {
                    AppBootstrap.MainWindow.Invoke(AmsProgressPopup_ProgressTooltip_Set, value);
                }
                catch
                {
                }
            }
        }
    }

    bool IAsyncProgressPopup.ShowTitle
    {
        get => progressBarControl != null && progressBarControl.Properties.ShowTitle;
        set
        {
            if (progressBarControl != null)
            {
                try
                {
                    AppBootstrap.MainWindow.Invoke(AmsProgressPopup_ShowTitle_Set, value);
                }
                catch
                {
                }
            }
        }
    }

    bool IAsyncProgressPopup.ButtonEnabled
    {
        get => CancelButton != null && CancelButton.Enabled;
        set
        {
            if (CancelButton != null)
            {
                try
                {
                    AppBootstrap.MainWindow.Invoke(AmsProgressPopup_ButtonEnabled_Set, value);
                }
                catch
                {
                }
            }
        }
    }

    bool IAsyncProgressPopup.ButtonVisible
    {
        get => CancelButton != null && CancelButton.Visible;
        set
        {
            if (CancelButton != null)
            {
                try
                {
                    AppBootstrap.MainWindow.Invoke(AmsProgressPopup_ButtonVisible_Set, value);
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Volatile so threads polling CancelRequested see the write made by the click handler on the
    /// UI thread.
    /// </summary>
    private volatile bool _CancelRequested;
    bool IAsyncProgressPopup.CancelRequested => _CancelRequested;

    public AlertProgressPopup()
    {
        AmsAlertControl = new AlertControl(AppBootstrap.MainWindow.Container)
        {
            FormDisplaySpeed = AlertFormDisplaySpeed.Instantly,
            AllowHotTrack = false,
            AllowHtmlText = true,
            AutoFormDelay = (int)TimeSpan.FromDays(1).TotalMilliseconds
        };
        AmsAlertControl.FormLoad += AmsAlertControl_FormLoad;
        AmsAlertControl.FormClosing += AmsAlertControl_FormClosing;
    }

    private void AmsAlertControl_FormClosing(object sender, AlertFormClosingEventArgs e)
    {
        // Clearing Alert lets Show accept a new call, and the null fields turn the property
        // setters into no-ops.
        Alert = null;
        Info = null;
        CancelButton = null;
        progressBarControl = null;
    }

    private void AmsAlertControl_FormLoad(object sender, AlertFormLoadEventArgs e)
    {
        // With close and pin hidden, the cancel button is the only way for the user to dismiss the
        // alert.
        e.Buttons.CloseButton.Visible = false;
        e.Buttons.PinButton.Visible = false;

        Info = e.AlertForm.Info;

        // Only the cancel button text from Show is available here, so a button is created only
        // when that text was given.
        if (!string.IsNullOrEmpty(Info.Tag as string))
        {
            CancelButton = new SimpleButton
            {
                Text = Info.Tag as string
            };
            // Centres the button, e.g. form width 300 and button width 75 give Left 112; it sits 5
            // px above the bottom edge.
            CancelButton.Left = (e.AlertForm.Width - CancelButton.Width) / 2;
            CancelButton.Top = e.AlertForm.Height - CancelButton.Height - 5;
            CancelButton.Click += AmsProgressPopup_CancelButtonClick_Event;
        }
        else
        {
            CancelButton = null;
        }

        progressBarControl = new ProgressBarControl
        {
            Left = 5,
            Width = e.AlertForm.Width - 10,
            Position = 0
        };
        {
            // The bar goes 5 px above the button, or above the bottom edge less 2 when there is no
            // button; e.g. form height 100 with no button gives Top = 93 minus the bar height.
            int top = CancelButton?.Top ?? e.AlertForm.Height - 2;
            progressBarControl.Top = top - 5 - progressBarControl.Height;
        }

        e.AlertForm.Controls.Add(progressBarControl);

        if (CancelButton != null)
        {
            e.AlertForm.Controls.Add(CancelButton);
        }

        e.AlertForm.TopMost = true;

        Alert = e.AlertForm;
    }

    private void AmsProgressPopup_CancelButtonClick_Event(object sender2, EventArgs e2)
    {
        // Clicks are ignored while ButtonEnabled is false.
        bool enabled = CancelButton.Enabled;
        if (!enabled)
        {
            return;
        }

        var cancelButtonClick = _OnCancelClick;
        // Subscribers receive the current progress value and can veto the cancel by returning
        // false; with no subscribers the cancel goes ahead.
        if (cancelButtonClick != null && !_OnCancelClick((this as IAsyncProgressPopup).Value))
        {
            return;
        }

        if(Alert != null)
            Alert.Close();

        _CancelRequested = true;
    }

    bool IAsyncProgressPopup.Show(string text, string caption, string cancelButtonText)
    {
        // Only one alert at a time; Alert is set in FormLoad and cleared in FormClosing.
        if (Alert != null)
        {
            return false;
        }

        // Reset so a new run does not see the previous run's cancel.
        _CancelRequested = false;
        AppBootstrap.MainWindow.Invoke(AmsProgressPopup_Show,
            new AlertInfo(text, caption) { Tag = cancelButtonText });
        return true;
    }

    void IAsyncProgressPopup.Hide()
    {
        if (Alert != null)
        {
            try
            {
                // Hide leaves CancelRequested as it is.
                AppBootstrap.MainWindow.Invoke(AmsProgressPopup_Close);
            }
            catch
            {

            }
        }
    }

    private void AmsProgressPopup_MaxValue_Set(int value)
    {
        progressBarControl.Properties.Maximum = value;
    }


    private void AmsProgressPopup_Text_Set(string value)
    {
        Info.Text = value;
    }

    private void AmsProgressPopup_Caption_Set(string value)
    {
        Info.Caption = value; 
    }

    private void AmsProgressPopup_Position_Set(int value)
    {
        // Checked again on the UI thread, as the alert may have closed after the caller's check.
        if (progressBarControl != null)
            progressBarControl.Position = value;
    }

    private void AmsProgressPopup_ProgressTooltip_Set(string value)
    {
        progressBarControl.ToolTip = value;
    }

    private void AmsProgressPopup_ShowTitle_Set(bool value)
    {
        progressBarControl.Properties.ShowTitle = value;
    }

    private void AmsProgressPopup_ButtonEnabled_Set(bool value)
    {
        CancelButton.Enabled = value;
    }

    private void AmsProgressPopup_ButtonVisible_Set(bool value)
    {
        CancelButton.Visible = value;
    }

    private void AmsProgressPopup_Show(AlertInfo alertInfo)
    {
        // The alert is owned by the main window.
        AmsAlertControl.Show(AppBootstrap.MainWindow, alertInfo);
    }

    private void AmsProgressPopup_Close()
    {
        Alert.Close();
    }
}
