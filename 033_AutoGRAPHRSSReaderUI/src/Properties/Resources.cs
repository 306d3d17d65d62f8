namespace AutoGRAPHRSSReader.UI.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("AutoGRAPHRSSReader.UI.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap FirstBitmap
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FirstBitmap"); }
        }

        internal static global::System.Drawing.Bitmap SecondBitmap
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SecondBitmap"); }
        }
    }
}
