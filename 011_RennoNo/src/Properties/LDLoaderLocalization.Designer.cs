namespace RennoNo {
    /// <summary>
    ///   The loader's localized messages (from LDLoaderLocalization.resx; the texts are not in the code, each entry holds its own key).
    /// </summary>
    public class LDLoaderLocalization {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal LDLoaderLocalization() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("RennoNo.Properties.LDLoaderLocalization", typeof(LDLoaderLocalization).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string mes_CheckSizeException {
            get { return ResourceManager.GetString("mes_CheckSizeException", resourceCulture); }
        }
    }
}
