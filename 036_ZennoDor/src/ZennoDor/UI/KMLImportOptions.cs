/*
 * Holds the settings for a KML import as a mutable object: two flags for using default properties
 * and colours, the field names to read for name and address, and line and fill styling. Each
 * property simply reads or writes its backing field, with no validation or change notification.
 * Callers can therefore store null strings or any integer. The constructor supplies the starting
 * values that apply until a caller overrides them.
 */
using System.Drawing;

namespace ZennoDor.UI
{
    public class KMLImportOptions
    {
        public KMLImportOptions()
        {
            // The chained assignment sets both flags to true, so a new instance starts with
            // defaults for both properties and colours.
            UseDefaultProps = UseDefaultColors = true;
            FieldName = "Имя";
            // The address field starts as null rather than empty, so readers of FieldAddress must
            // handle null until a caller sets it.
            FieldAddress = null;
            LineColor = Color.Green;
            FillColor = Color.Red;
            // The fill transparency is kept apart from FillColor, and Color.Red itself is fully
            // opaque.
            FillAlfa = 128;
            // LineWidth is a plain int with no lower bound.
            LineWidth = 1;
        }

        private bool _UseDefaultProps;
        public bool UseDefaultProps
        {
            get
            {
                return _UseDefaultProps;
            }
            set
            {
                _UseDefaultProps = value;
            }
        }

        private bool _UseDefaultColors;
        public bool UseDefaultColors
        {
            get
            {
                return _UseDefaultColors;
            }
            set 
            { 
                _UseDefaultColors = value;
            }
        }

        private string _FieldName;
        public string FieldName
        {
            get
            {
                return _FieldName;
            }
            set
            {
                _FieldName = value;
            }
        }

        private string _FieldAddress;
        public string FieldAddress
        {
            get
            {
                return _FieldAddress;
            }
            set
            {
                _FieldAddress = value;
            }
        }

        private Color _LineColor;
        public Color LineColor
        {
            get
            {
                return _LineColor;
            }
            set 
            {
                _LineColor = value;
            }
        }

        private Color _FillColor;
        public Color FillColor
        {
            get
            {
                return _FillColor;
            }
            set
            {
                _FillColor = value;
            }
        }

        private int _FillAlfa;
        public int FillAlfa
        {
            get
            {
                return _FillAlfa;
            }
            set
            {
                _FillAlfa = value;
            }
        }

        private int _LineWidth;
        public int LineWidth
        {
            get
            {
                return _LineWidth;
            }
            set
            {
                _LineWidth = value;
            }
        }
    }
}
