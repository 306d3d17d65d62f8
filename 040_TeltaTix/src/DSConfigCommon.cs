namespace TeltaTix
{
    /// <summary>
    /// The images the tachograph forms show (DSConfigCommon.resx).
    /// </summary>
    internal class DSConfigCommon
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("TeltaTix.DSConfigCommon", typeof(DSConfigCommon).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap simcard
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("simcard"); }
        }
    }
}
