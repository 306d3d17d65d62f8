/*
 * A bindable model of a navigation button. Text, ToolTip and Enabled raise PropertyChanged only
 * when their value actually changes. Any change reported by the owned image options is re-raised
 * as a change of ImageOptions, so listeners need to subscribe to this object only. Click is raised
 * only through PerformClick, which lets a view pass user clicks on to subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using GarraTix.UI;
using DevExpress.Utils.Svg;

namespace ZennoDor.UI.StartForm;

public class ManagerNavigationButton : INotifyPropertyChanged
{
    readonly AgImageOptions imageOptions;

    string text;
    string toolTip;
    bool enabled;

    public event PropertyChangedEventHandler PropertyChanged;

    public event EventHandler Click;

    public AgImageOptions ImageOptions
    {
        get { return imageOptions; }
    }

    public string Text
    {
        get { return text; }
        set
        {
            // Assigning an equal value returns early, so bindings are not notified of no-op
            // assignments; string equality compares contents, so assigning null over null also
            // does nothing.
            if (value == text)
                return;

            text = value;
            OnPropertyChanged();
        }
    }

    public string ToolTip
    {
        get { return toolTip; }
        set
        {
            if (value == toolTip)
                return;

            toolTip = value;
            OnPropertyChanged();
        }
    }

    public bool Enabled
    {
        get { return enabled; }
        set
        {
            if (value == enabled)
                return;

            enabled = value;
            OnPropertyChanged();
        }
    }

    public ManagerNavigationButton()
    {
        imageOptions = new AgImageOptions();
        // The options are created and subscribed here, before the other constructors chain in and
        // set an image, so those initial image assignments are forwarded too.
        ImageOptions.PropertyChanged += OnImageOptionsPropertyChanged;
    }

    public ManagerNavigationButton(string text, Image image)
        : this()
    {
        Text = text;
        ImageOptions.Image = image;
    }

    public ManagerNavigationButton(string text, SvgImage svgImage, Size svgImageSize)
        : this()
    {
        Text = text;
        ImageOptions.SvgImage = svgImage;
        ImageOptions.SvgImageSize = svgImageSize;
    }

    public ManagerNavigationButton(string text, SvgImage svgImage)
        : this(text, svgImage, new Size(24, 24))
    {
    }

    public void PerformClick()
    {
        OnClick();
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    protected virtual void OnClick()
    {
        Click?.Invoke(this, EventArgs.Empty);
    }

    void OnImageOptionsPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Every nested change is collapsed into a single ImageOptions notification, whatever the
        // nested property name was.
        OnPropertyChanged(nameof(ImageOptions));
    }
}
