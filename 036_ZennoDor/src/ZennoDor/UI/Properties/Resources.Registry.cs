namespace ZennoDor.UI.Properties {
    // The properties registry's images: the value kinds its descriptions sheet shows, its info and element kinds' svg icons (blank
    // placeholders in Resources.resx)
    public partial class Resources {

        public static System.Drawing.Bitmap q_mark => (System.Drawing.Bitmap)ResourceManager.GetObject("q_mark", Culture);

        public static System.Drawing.Bitmap byte_ => (System.Drawing.Bitmap)ResourceManager.GetObject("byte_", Culture);

        public static System.Drawing.Bitmap int16 => (System.Drawing.Bitmap)ResourceManager.GetObject("int16", Culture);

        public static System.Drawing.Bitmap uint16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uint16", Culture);

        public static System.Drawing.Bitmap integer => (System.Drawing.Bitmap)ResourceManager.GetObject("integer", Culture);

        public static System.Drawing.Bitmap uinteger => (System.Drawing.Bitmap)ResourceManager.GetObject("uinteger", Culture);

        public static System.Drawing.Bitmap long_ => (System.Drawing.Bitmap)ResourceManager.GetObject("long_", Culture);

        public static System.Drawing.Bitmap ulong_ => (System.Drawing.Bitmap)ResourceManager.GetObject("ulong_", Culture);

        public static System.Drawing.Bitmap float_ => (System.Drawing.Bitmap)ResourceManager.GetObject("float_", Culture);

        public static System.Drawing.Bitmap decimal_ => (System.Drawing.Bitmap)ResourceManager.GetObject("decimal_", Culture);

        public static System.Drawing.Bitmap double_ => (System.Drawing.Bitmap)ResourceManager.GetObject("double_", Culture);

        public static System.Drawing.Bitmap bool_ => (System.Drawing.Bitmap)ResourceManager.GetObject("bool_", Culture);

        public static System.Drawing.Bitmap string_ => (System.Drawing.Bitmap)ResourceManager.GetObject("string_", Culture);

        public static System.Drawing.Bitmap time_ => (System.Drawing.Bitmap)ResourceManager.GetObject("time_", Culture);

        public static System.Drawing.Bitmap date_time => (System.Drawing.Bitmap)ResourceManager.GetObject("date_time", Culture);

        public static System.Drawing.Bitmap point => (System.Drawing.Bitmap)ResourceManager.GetObject("point", Culture);

        public static System.Drawing.Bitmap segment => (System.Drawing.Bitmap)ResourceManager.GetObject("segment", Culture);

        public static System.Drawing.Bitmap polyline => (System.Drawing.Bitmap)ResourceManager.GetObject("polyline", Culture);

        public static System.Drawing.Bitmap polygon_ => (System.Drawing.Bitmap)ResourceManager.GetObject("polygon_", Culture);

        public static DevExpress.Utils.Svg.SvgImage info => (DevExpress.Utils.Svg.SvgImage)ResourceManager.GetObject("info", Culture);

        public static DevExpress.Utils.Svg.SvgImage element_icon_1 => (DevExpress.Utils.Svg.SvgImage)ResourceManager.GetObject("element_icon_1", Culture);

        public static DevExpress.Utils.Svg.SvgImage element_icon_2 => (DevExpress.Utils.Svg.SvgImage)ResourceManager.GetObject("element_icon_2", Culture);

        public static DevExpress.Utils.Svg.SvgImage element_icon_3 => (DevExpress.Utils.Svg.SvgImage)ResourceManager.GetObject("element_icon_3", Culture);

        public static DevExpress.Utils.Svg.SvgImage element_icon_4 => (DevExpress.Utils.Svg.SvgImage)ResourceManager.GetObject("element_icon_4", Culture);
    }
}
