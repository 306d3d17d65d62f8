namespace ZennoDor.Modules.DeviceDataHandler.LookUpEditItems {
    /// <summary>
    ///   The captions of the lookup items the designer's settings offer, from LookUpEditItems.resx.
    /// </summary>
    internal class LookUpEditItems {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZennoDor.Modules.DeviceDataHandler.LookUpEditItems.LookUpEditItems", typeof(LookUpEditItems).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string Addition => ResourceManager.GetString("Addition");

        internal static string Subtraction => ResourceManager.GetString("Subtraction");

        internal static string Multiplication => ResourceManager.GetString("Multiplication");

        internal static string Division => ResourceManager.GetString("Division");

        internal static string PlusMinus => ResourceManager.GetString("PlusMinus");

        internal static string Power => ResourceManager.GetString("Power");
    }
}
