namespace BeldaNo.UI.Properties
{
    /// <summary>
    /// The resources of this assembly (Properties/PropertyCard_Resources.resx).
    /// </summary>
    internal class PropertyCard_Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("BeldaNo.UI.Properties.PropertyCard_Resources", typeof(PropertyCard_Resources).Assembly);
                return resourceMan;
            }
        }

        internal static string LyObjectBuffer
        {
            get { return ResourceManager.GetString("LyObjectBuffer"); }
        }

        internal static string PropertyCardLayoutLoadError
        {
            get { return ResourceManager.GetString("PropertyCardLayoutLoadError"); }
        }

        internal static string PropertyCardPasteError
        {
            get { return ResourceManager.GetString("PropertyCardPasteError"); }
        }

        internal static string PropertyCardPopupMenuError
        {
            get { return ResourceManager.GetString("PropertyCardPopupMenuError"); }
        }

        internal static string emptyActionDelegate
        {
            get { return ResourceManager.GetString("emptyActionDelegate"); }
        }

        internal static string emptyActionField
        {
            get { return ResourceManager.GetString("emptyActionField"); }
        }
    }
}
