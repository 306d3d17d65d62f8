/*
 * Adapts the base scheme storage to the legacy disk layout: scheme files are listed from a
 * "Sessions" subfolder, and each scheme is built with fixed legacy folders and flagged as old
 * format.
 */
using NLog;
using System.IO;
using GarraTix;
using System.Collections.Generic;
using ZennoDor.UI.SchemesSynchronization;
using static ZennoDor.UI.SchemeStorage.OldSchemeStorage;

namespace ZennoDor.UI {
    internal class LegacySchemeStorage : SchemeStorage.OldSchemeStorage{
        protected const string SchemesFolderName = "Schemes";
        protected const string DesktopsFolderName = "Desktops";
        public LegacySchemeStorage(ILogger logger, IStorage storage, IFullSchemeFileNameGenerator fileNameGenerator) : base(logger, storage, fileNameGenerator){
        }
        protected override IEnumerable<string> EnumSchemeFiles(string dir) {
            // For a directory "X", the base enumeration scans "X/Sessions" instead of "X".
            return base.EnumSchemeFiles(Path.Combine(dir, "Sessions"));
        }
        protected override CustomDirAgScheme GetAgScheme(string fname, AGSchemeInfo sInfo) {
            string etalonDir   = Path.Combine(FullSchemeFileNameGenerator.SchemesDir, SchemesFolderName);
            string desktopsDir = Path.Combine(FullSchemeFileNameGenerator.DesktopDir, DesktopsFolderName);

            // Only the GUID is taken from sInfo; NewFormat false marks the legacy layout.
            return new CustomDirAgScheme(etalonDir, desktopsDir, fname, sInfo.GUID) { NewFormat = false };
        }
    }
}
