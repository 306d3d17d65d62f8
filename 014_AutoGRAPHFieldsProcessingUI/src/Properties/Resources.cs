namespace AutoGRAPHFieldsProcessing.UI.Properties
{
    /// <summary>
    /// The images of this assembly (Properties/Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("AutoGRAPHFieldsProcessing.UI.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap AlternateImage
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AlternateImage"); }
        }

        internal static global::DevExpress.Utils.Svg.SvgImage ThemeImage
        {
            get { return global::DevExpress.Utils.Svg.SvgImage.FromStream(new global::System.IO.MemoryStream((byte[])ResourceManager.GetObject("ThemeImage"))); }
        }
    }
}
