/*
 * Fixes both root folders when the object is built, instead of reading GlobalSettings, by
 * overriding SchemesDir and DesktopDir. All path building is inherited unchanged.
 */
namespace ZennoDor.UI.SchemesSynchronization
{
    public class ManualFullSchemeFileNameGenerator: FullSchemeFileNameGenerator
    {
        private readonly string _schemesDir;
        private readonly string _desktopDir;

        public override string SchemesDir => _schemesDir;

        public override string DesktopDir => _desktopDir;

        /// <summary>
        /// A single path serves as both the schemes root and the desktop folder.
        /// </summary>
        public ManualFullSchemeFileNameGenerator(string path): this(path, path) 
        {
        }

        public ManualFullSchemeFileNameGenerator(string schemesDir, string desktopDir)
        {
            _schemesDir = schemesDir;
            _desktopDir = desktopDir;
        }
    }
}
