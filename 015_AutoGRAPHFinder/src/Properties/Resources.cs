namespace AutoGRAPHFinder.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("AutoGRAPHFinder.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Find
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Find"); }
        }
    }
}
