namespace ZennoDor.UI.Properties {
    // The images of the start form's scheme controls and its refresh button (blank placeholders in Resources.resx)
    public partial class Resources {

        public static System.Drawing.Bitmap refresh => (System.Drawing.Bitmap)ResourceManager.GetObject("refresh", Culture);

        public static System.Drawing.Bitmap xec => (System.Drawing.Bitmap)ResourceManager.GetObject("xec", Culture);

        public static System.Drawing.Bitmap xjb => (System.Drawing.Bitmap)ResourceManager.GetObject("xjb", Culture);

        public static System.Drawing.Bitmap xji => (System.Drawing.Bitmap)ResourceManager.GetObject("xji", Culture);

        public static DevExpress.Utils.Svg.SvgImage xix => (DevExpress.Utils.Svg.SvgImage)ResourceManager.GetObject("xix", Culture);

        public static DevExpress.Utils.Svg.SvgImage xiw => (DevExpress.Utils.Svg.SvgImage)ResourceManager.GetObject("xiw", Culture);
    }
}
