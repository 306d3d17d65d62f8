/*
 * Holds the text, tooltip, enabled state and image settings of a navigation button as a plain
 * bindable model, not a control. Setting Text, ToolTip or Enabled raises PropertyChanged. Any
 * change inside the image options object is passed on as one ImageOptions change. PerformClick
 * raises Click, so code can trigger the button without any user input.
 */
using GarraTix.UI;
using DevExpress.Utils.Svg;
using System;
using System.Buffers;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace ZennoDor.UI.StartForm
{
    public class ManagerNavigationButton : INotifyPropertyChanged
    {
        private readonly AgImageOptions _imageOptions;

        private string _text;
        private bool _enabled;
        private string _toolTip;

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler Click;

        public AgImageOptions ImageOptions => _imageOptions;
        public string Text 
        {
            get => _text;
            set
            {
                // An equal value returns early, so listeners get no event. String == compares
                // content, so a different string with the same characters is also ignored.
                if (value == _text) return;
                _text = value;
                OnPropertyChanged();
            }
        }
        public string ToolTip
        {
            get => _toolTip;
            set
            {
                if (value == _toolTip) return;
                _toolTip = value;
                OnPropertyChanged();
            }
        }
        public bool Enabled
        {
            get => _enabled;
            set
            {
                if (value == _enabled) return;
                _enabled = value;
                OnPropertyChanged();
            }
        }

        public ManagerNavigationButton()
        {
            _imageOptions = new AgImageOptions();
            // Subscribed once for the button's lifetime. Every change inside the options, whatever
            // property it concerns, reaches listeners under the single name ImageOptions.
            ImageOptions.PropertyChanged += _imageOptions_PropertyChanged;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the image options exist and are
        /// subscribed before Image is assigned.
        /// </summary>
        public ManagerNavigationButton(string text, Image image) : this()
        {
            Text = text;
            ImageOptions.Image = image;
        }

        public ManagerNavigationButton(string text, SvgImage svgImage, Size svgImageSize) : this()
        {
            Text = text;
            ImageOptions.SvgImage = svgImage;
            ImageOptions.SvgImageSize = svgImageSize;
        }

        /// <summary>
        /// Uses a 24 by 24 SVG size when the caller gives none.
        /// </summary>
        public ManagerNavigationButton(string text, SvgImage svgImage) : this(text, svgImage, new Size(24, 24)) { }

        public void PerformClick()
        {
            OnClick();
        }

        /// <summary>
        /// When a property setter calls this with no argument, the compiler supplies that
        /// property's name, for example Text.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        private void _imageOptions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(ImageOptions));
        }
    }
}
