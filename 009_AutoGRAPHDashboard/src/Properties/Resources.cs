namespace AutoGRAPHDashboard.Properties
{
    /// <summary>
    /// The images of this assembly (Properties/Resources.resx): the move buttons and the background patterns.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("AutoGRAPHDashboard.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap down => (global::System.Drawing.Bitmap)ResourceManager.GetObject("down");
        internal static global::System.Drawing.Bitmap left => (global::System.Drawing.Bitmap)ResourceManager.GetObject("left");
        internal static global::System.Drawing.Bitmap right => (global::System.Drawing.Bitmap)ResourceManager.GetObject("right");
        internal static global::System.Drawing.Bitmap pattern1 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("pattern1");
        internal static global::System.Drawing.Bitmap pattern2 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("pattern2");
        internal static global::System.Drawing.Bitmap pattern3 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("pattern3");
    }
}
