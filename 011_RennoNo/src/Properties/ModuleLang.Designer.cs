namespace RennoNo.Properties {
    /// <summary>
    ///   The module's localized strings (from ModuleLang.resx; the texts are not in the code, each entry holds its own key).
    /// </summary>
    public class ModuleLang {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ModuleLang() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("RennoNo.Properties.ModuleLang", typeof(ModuleLang).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Settings__Description {
            get { return ResourceManager.GetString("Settings__Description", resourceCulture); }
        }

        public static string Settings__minsPath {
            get { return ResourceManager.GetString("Settings__minsPath", resourceCulture); }
        }

        public static string Settings__FileSizeMin {
            get { return ResourceManager.GetString("Settings__FileSizeMin", resourceCulture); }
        }
    }
}
