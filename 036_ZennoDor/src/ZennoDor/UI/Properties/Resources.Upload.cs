namespace ZennoDor.UI.Properties {
    // The texts of the scheme upload's progress (SchemeUploader): the number format of the kB figures and the brackets
    // around the time remaining (blank placeholders in Resources.resx)
    public partial class Resources {

        public static string FirstElem => ResourceManager.GetString("FirstElem", Culture);

        public static string IncapTextFirst => ResourceManager.GetString("IncapTextFirst", Culture);

        public static string IncapTextEnd => ResourceManager.GetString("IncapTextEnd", Culture);
    }
}
