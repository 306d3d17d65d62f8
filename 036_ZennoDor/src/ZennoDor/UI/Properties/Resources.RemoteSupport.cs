namespace ZennoDor.UI.Properties {
    // The support window's logos and the partner's default logo (blank placeholders in Resources.resx)
    public partial class Resources {

        public static System.Drawing.Bitmap wyb => (System.Drawing.Bitmap)ResourceManager.GetObject("wyb", Culture);

        public static System.Drawing.Bitmap wyc => (System.Drawing.Bitmap)ResourceManager.GetObject("wyc", Culture);

        public static System.Drawing.Bitmap wyw => (System.Drawing.Bitmap)ResourceManager.GetObject("wyw", Culture);
    }
}
