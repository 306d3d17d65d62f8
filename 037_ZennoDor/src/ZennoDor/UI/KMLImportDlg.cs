/*
 * Holds settings for a KML import as plain get/set properties over private fields, with no checks
 * on any value, and its constructor sets their starting values. The second type pairs two
 * property-name strings, both set through its constructor.
 */
using System.Drawing;

namespace ZennoDor.UI
{
    public class KMLImportOptions
    {
        bool useDefaultProps;
        bool useDefaultColors;
        string fieldName;
        string fieldAddress;
        Color lineColor;
        Color fillColor;
        /// <summary>
        /// Nothing here limits the range of this value or applies it to FillColor; the constructor
        /// starts it at 128.
        /// </summary>
        int fillAlfa;
        int lineWidth;

        public bool UseDefaultProps
        {
            get { return useDefaultProps; }
            set { useDefaultProps = value; }
        }

        public bool UseDefaultColors
        {
            get { return useDefaultColors; }
            set { useDefaultColors = value; }
        }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }

        public string FieldAddress
        {
            get { return fieldAddress; }
            set { fieldAddress = value; }
        }

        public Color LineColor
        {
            get { return lineColor; }
            set { lineColor = value; }
        }

        public Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        public int FillAlfa
        {
            get { return fillAlfa; }
            set { fillAlfa = value; }
        }

        public int LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; }
        }

        public KMLImportOptions()
        {
            // The chained assignment sets both flags to true, because the inner assignment yields
            // the value it assigned.
            UseDefaultProps = UseDefaultColors = true;
            // Uses placeholder text rather than null, so FieldName starts non-null while
            // FieldAddress starts null.
            FieldName = "[none]";
            LineWidth = 1;
            FieldAddress = null;
            LineColor = Color.Green;
            FillAlfa = 128;
            FillColor = Color.Red;
        }
    }

    public class KMLImportOptionsItem
    {
        string propAG;
        string propKML;

        public string PropAG
        {
            get { return propAG; }
            set { propAG = value; }
        }

        public string PropKML
        {
            get { return propKML; }
            set { propKML = value; }
        }

        /// <summary>
        /// Stores both strings exactly as given, including null.
        /// </summary>
        public KMLImportOptionsItem(string AG, string KML)
        {
            PropAG = AG;
            PropKML = KML;
        }
    }
}
