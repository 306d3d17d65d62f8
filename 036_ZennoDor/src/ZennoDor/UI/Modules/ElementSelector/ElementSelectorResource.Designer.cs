namespace ZennoDor.UI.Modules.ElementSelector {
    /// <summary>
    ///   The element selector's images (blank placeholders in ElementSelectorResource.resx: the originals are not in the code),
    ///   written as the strongly-typed resource class of the device data handler's DeviceDataHandlerResource.
    /// </summary>
    internal class ElementSelectorResource {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager Manager =>
            resourceMan ??= new global::System.Resources.ResourceManager("ZennoDor.UI.Modules.ElementSelector.ElementSelectorResource", typeof(ElementSelectorResource).Assembly);

        internal static System.Drawing.Bitmap FirstBitmap => (System.Drawing.Bitmap)Manager.GetObject("FirstBitmap", resourceCulture);

        internal static System.Drawing.Bitmap SecondBitmap => (System.Drawing.Bitmap)Manager.GetObject("SecondBitmap", resourceCulture);

        internal static System.Drawing.Bitmap FourthBitmap => (System.Drawing.Bitmap)Manager.GetObject("FourthBitmap", resourceCulture);

        internal static System.Drawing.Bitmap FifthBitmap => (System.Drawing.Bitmap)Manager.GetObject("FifthBitmap", resourceCulture);

        internal static System.Drawing.Bitmap SixthBitmap => (System.Drawing.Bitmap)Manager.GetObject("SixthBitmap", resourceCulture);

        internal static System.Drawing.Bitmap SeventhBitmap => (System.Drawing.Bitmap)Manager.GetObject("SeventhBitmap", resourceCulture);
    }
}
