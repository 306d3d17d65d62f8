/*
 * Describes one palette entry's drawing style: colours, widths, dash styles, font flags, text
 * size, zoom and visibility. Only the property values are written when serialized. The type and
 * name strings and the image are marked NonSerialized, so they are null after a round trip and
 * must be filled in again.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace JallaDex
{
    [Serializable]
    public sealed class classPaletteVectorMaps
    {
        [NonSerialized]
        public string sType;
        [NonSerialized]
        public string sString;
        [NonSerialized]
        public string sTypeGroup;
        [NonSerialized]
        public Bitmap oImage;

        /// <summary>
        /// These read-only views return the NonSerialized fields, so they also read null after
        /// deserialization until those fields are set.
        /// </summary>
        public string oType => sType;
        public string oString => sString;
        public string oTypeGroup => sTypeGroup;

        public int oTypeInt { get; set; }
        public int oColor { get; set; }
        public int oTwoColor { get; set; }
        public int oWidth { get; set; }
        public int oTwoWidth { get; set; }
        public int oLayerPriority { get; set; }
        public int oFontColor { get; set; }
        public bool olfWeight { get; set; }
        public bool olfItalic { get; set; }
        public bool olfUnderline { get; set; }
        public int olfTypeFont { get; set; }
        public int oTextSize { get; set; }
        public DashStyle oTypeLine { get; set; }
        public DashStyle oTwoTypeLine { get; set; }
        public bool oYesNo { get; set; }
        public int oZoomType { get; set; }
        public bool oVisibly { get; set; }

        /// <summary>
        /// Compares style values only, skipping oTypeInt, oLayerPriority and the NonSerialized
        /// fields. A null argument throws. This is an overload, not an override of object.Equals,
        /// so collections using default equality ignore it.
        /// </summary>
        public bool Equals(classPaletteVectorMaps pvm)
        {
            if (oColor != pvm.oColor) return false;
            if (oTwoColor != pvm.oTwoColor) return false;
            if (oWidth != pvm.oWidth) return false;
            if (oTwoWidth != pvm.oTwoWidth) return false;
            if (oFontColor != pvm.oFontColor) return false;
            if (olfWeight != pvm.olfWeight) return false;
            if (olfItalic != pvm.olfItalic) return false;
            if (olfUnderline != pvm.olfUnderline) return false;
            if (olfTypeFont != pvm.olfTypeFont) return false;
            if (oTextSize != pvm.oTextSize) return false;
            if (oTypeLine != pvm.oTypeLine) return false;
            if (oTwoTypeLine != pvm.oTwoTypeLine) return false;
            if (oYesNo != pvm.oYesNo) return false;
            if (oZoomType != pvm.oZoomType) return false;
            return oVisibly == pvm.oVisibly;
        }
    }
}
