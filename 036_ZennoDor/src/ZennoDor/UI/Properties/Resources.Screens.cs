namespace ZennoDor.UI.Properties {
    // The check box the partial export's element tree draws under a group's image (a blank placeholder in Resources.resx)
    public partial class Resources {

        public static System.Drawing.Bitmap CheckBox => (System.Drawing.Bitmap)ResourceManager.GetObject("CheckBox", Culture);
    }
}
