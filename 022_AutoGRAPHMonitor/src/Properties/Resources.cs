namespace AutoGRAPHMonitor.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("AutoGRAPHMonitor.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap popup_info
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("popup_info"); }
        }

        internal static global::System.Drawing.Bitmap popup_warning
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("popup_warning"); }
        }

        internal static global::System.Drawing.Bitmap popup_error
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("popup_error"); }
        }
    }
}
