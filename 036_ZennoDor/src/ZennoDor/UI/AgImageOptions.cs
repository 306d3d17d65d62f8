using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using DevExpress.Utils.Svg;

namespace ZennoDor.UI
{
    /// <summary>
    /// The image of a button (a bitmap, or a vector image drawn at a size), which tells its button when it changes
    /// (ManagerNavigationButton; MainForm copies it onto its bar buttons).
    /// </summary>
    public class AgImageOptions : INotifyPropertyChanged
    {
        private Image _image;
        private SvgImage _svgImage;
        private Size _svgImageSize;

        public event PropertyChangedEventHandler PropertyChanged;

        public Image Image
        {
            get => _image;
            set
            {
                if (value == _image) return;
                _image = value;
                OnPropertyChanged();
            }
        }

        public SvgImage SvgImage
        {
            get => _svgImage;
            set
            {
                if (value == _svgImage) return;
                _svgImage = value;
                OnPropertyChanged();
            }
        }

        public Size SvgImageSize
        {
            get => _svgImageSize;
            set
            {
                if (value == _svgImageSize) return;
                _svgImageSize = value;
                OnPropertyChanged();
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
