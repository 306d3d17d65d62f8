namespace AutoGRAPHChat.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("AutoGRAPHChat.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap balloon_left
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("balloon_left"); }
        }

        internal static global::System.Drawing.Bitmap balloon_right
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("balloon_right"); }
        }

        internal static global::System.Drawing.Bitmap balloon_right_readed
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("balloon_right_readed"); }
        }
    }
}
