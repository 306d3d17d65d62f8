namespace AutoGRAPHChat.UI.Properties
{
    /// <summary>
    /// The sounds of this assembly (Properties/Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("AutoGRAPHChat.UI.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.IO.UnmanagedMemoryStream my
        {
            get { return ResourceManager.GetStream("my"); }
        }
    }
}
