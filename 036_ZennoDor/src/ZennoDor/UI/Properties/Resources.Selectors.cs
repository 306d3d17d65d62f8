namespace ZennoDor.UI.Properties {
    // The element selector's bar images (the cup, the green plus, the jump and the status menu's), its request-data item's
    // two states and the task violations' close button (blank placeholders in Resources.resx)
    public partial class Resources {

        public static System.Drawing.Bitmap cup32 => (System.Drawing.Bitmap)ResourceManager.GetObject("cup32", Culture);

        public static System.Drawing.Bitmap cup16 => (System.Drawing.Bitmap)ResourceManager.GetObject("cup16", Culture);

        public static System.Drawing.Bitmap plusGreen16 => (System.Drawing.Bitmap)ResourceManager.GetObject("plusGreen16", Culture);

        public static System.Drawing.Bitmap jump16 => (System.Drawing.Bitmap)ResourceManager.GetObject("jump16", Culture);

        public static System.Drawing.Bitmap setStatus32 => (System.Drawing.Bitmap)ResourceManager.GetObject("setStatus32", Culture);

        public static DevExpress.Utils.Svg.SvgImage xew => (DevExpress.Utils.Svg.SvgImage)ResourceManager.GetObject("xew", Culture);

        public static DevExpress.Utils.Svg.SvgImage xex => (DevExpress.Utils.Svg.SvgImage)ResourceManager.GetObject("xex", Culture);

        public static DevExpress.Utils.Svg.SvgImage wyj => (DevExpress.Utils.Svg.SvgImage)ResourceManager.GetObject("wyj", Culture);
    }
}
