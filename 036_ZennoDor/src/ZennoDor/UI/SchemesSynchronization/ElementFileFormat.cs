/*
 * Builds absolute file paths for a scheme's parts by joining a root folder, a folder named after
 * the scheme Guid, and relative names from the inherited single-Guid overloads.
 * SyncFullSchemeFileNameGenerator wraps another generator and forwards every call. Its only change
 * is that its SchemesDir points to a "Synchronization" subfolder. The path methods take the root
 * as an argument, so callers must pass the matching SchemesDir themselves.
 */
using System;
using System.IO;
using ZennoDor.Classes;
using SectionType = ServerProtocol.Universal.Version5.SchemeItems.SectionType;

namespace ZennoDor.UI.SchemesSynchronization
{
    public class FullSchemeFileNameGenerator : SchemeFileNameGenerator, IFullSchemeFileNameGenerator
    {
        public const string DesktopFileSuffix = ".desktop.xml";

        /// <summary>
        /// Virtual so that a subclass can replace the GlobalSettings folders.
        /// </summary>
        public virtual string SchemesDir => GlobalSettings.schemesFolder;

        public virtual string DesktopDir => GlobalSettings.desktopsFolder;

        public string GetSchemeDirectory(string schemesDir, Guid schemeId)
        {
            // Guid.ToString() uses the default hyphenated 36-character form, so each scheme gets
            // its own folder under the root.
            return Path.Combine(schemesDir, schemeId.ToString());
        }

        public string GetSchemeFileName(string schemesDir, Guid schemeId)
        {
            return Path.Combine(GetSchemeDirectory(schemesDir, schemeId), GetSchemeFileName(schemeId));
        }

        public string GetInfoFileName(string schemesDir, Guid schemeId)
        {
            return Path.Combine(GetSchemeDirectory(schemesDir, schemeId), GetInfoFileName(schemeId));
        }

        public string GetSecurityFileName(string schemesDir, Guid schemeId)
        {
            return Path.Combine(GetSchemeDirectory(schemesDir, schemeId), GetSecurityFileName(schemeId));
        }

        public string GetElementsDirectory(string schemesDir, Guid schemeId, SectionType sectionType)
        {
            return Path.Combine(GetSchemeDirectory(schemesDir, schemeId), GetElementsDirectory(sectionType));
        }

        public string GetElementFileName(string schemesDir, Guid schemeId, SectionType sectionType, Guid elementId)
        {
            // The result has the shape root/schemeId/sectionFolder/elementFile.
            return Path.Combine(GetElementsDirectory(schemesDir, schemeId, sectionType), GetElementFileNameWithoutDir(elementId, sectionType));
        }

        public string GetFullFileName(string schemesDir, Guid schemeId, SectionType sectionType, Guid elementId)
        {
            // Any section not listed below yields an empty string instead of throwing.
            string result = String.Empty;
            switch (sectionType)
            {
                case SectionType.Scheme: result = GetSchemeFileName(schemesDir, schemeId);
                    break;
                case SectionType.Security: result = GetSecurityFileName(schemesDir, schemeId);
                    break;
                case SectionType.Info: result = GetInfoFileName(schemesDir, schemeId);
                    break;
                // These sections all share one path shape and are the only ones that use
                // elementId. For Scheme, Security and Info, elementId is ignored.
                case SectionType.Devices:
                case SectionType.Groups:
                case SectionType.GeoFences:
                case SectionType.Drivers:
                case SectionType.Reports: result = GetElementFileName(schemesDir, schemeId, sectionType, elementId);
                    break;
            }
            return result;
        }

        public string GetDesktopFileName(Guid schemeId)
        {
            // Desktop files are kept in DesktopDir, not inside the scheme folder. Each is named by
            // the scheme Guid plus a resource suffix.
            return Path.Combine(DesktopDir, schemeId.ToString() + ResourceStrings.DecryptString("", 61026));
        }
    }

    public class SyncFullSchemeFileNameGenerator : IFullSchemeFileNameGenerator
    {
        /// <summary>
        /// The wrapped generator does all the real work, and its root folders are reused.
        /// </summary>
        private readonly IFullSchemeFileNameGenerator _fullSchemeFileNameGenerator;

        public SyncFullSchemeFileNameGenerator(IFullSchemeFileNameGenerator fullSchemeFileNameGenerator)
        {
            _fullSchemeFileNameGenerator = fullSchemeFileNameGenerator;
        }

        public const string SyncDirName = "Synchronization";

        /// <summary>
        /// For example, an inner SchemesDir of C:\Schemes becomes C:\Schemes\Synchronization.
        /// </summary>
        public string SchemesDir => Path.Combine(_fullSchemeFileNameGenerator.SchemesDir, SyncDirName);

        /// <summary>
        /// Desktop files are not moved into the sync folder.
        /// </summary>
        public string DesktopDir => _fullSchemeFileNameGenerator.DesktopDir;

        public string GetSchemeFileName(Guid schemeId)
        {
            return _fullSchemeFileNameGenerator.GetSchemeFileName(schemeId);
        }

        public string GetInfoFileName(Guid schemeId)
        {
            return _fullSchemeFileNameGenerator.GetInfoFileName(schemeId);
        }

        public string GetSecurityFileName(Guid schemeId)
        {
            return _fullSchemeFileNameGenerator.GetSecurityFileName(schemeId);
        }

        public string GetElementsDirectory(SectionType sectionType)
        {
            return _fullSchemeFileNameGenerator.GetElementsDirectory(sectionType);
        }

        public string GetElementFileSuffix(SectionType sectionType)
        {
            return _fullSchemeFileNameGenerator.GetElementFileSuffix(sectionType);
        }

        public string GetElementFileNameWithoutDir(Guid elementId, SectionType sectionType)
        {
            return _fullSchemeFileNameGenerator.GetElementFileNameWithoutDir(elementId, sectionType);
        }

        public string GetElementFileName(Guid elementId, SectionType sectionType)
        {
            return _fullSchemeFileNameGenerator.GetElementFileName(elementId, sectionType);
        }

        /// <summary>
        /// The wrapped generator receives the caller's root unchanged, so the sync folder applies
        /// only when a caller passes this SchemesDir.
        /// </summary>
        public string GetSchemeDirectory(string schemesDir, Guid schemeId)
        {
            return _fullSchemeFileNameGenerator.GetSchemeDirectory(schemesDir, schemeId);
        }

        public string GetSchemeFileName(string schemesDir, Guid schemeId)
        {
            return _fullSchemeFileNameGenerator.GetSchemeFileName(schemesDir, schemeId);
        }

        public string GetInfoFileName(string schemesDir, Guid schemeId)
        {
            return _fullSchemeFileNameGenerator.GetInfoFileName(schemesDir, schemeId);
        }

        public string GetSecurityFileName(string schemesDir, Guid schemeId)
        {
            return _fullSchemeFileNameGenerator.GetSecurityFileName(schemesDir, schemeId);
        }

        public string GetElementsDirectory(string schemesDir, Guid schemeId, SectionType sectionType)
        {
            return _fullSchemeFileNameGenerator.GetElementsDirectory(schemesDir, schemeId, sectionType);
        }

        public string GetElementFileName(string schemesDir, Guid schemeId, SectionType sectionType, Guid elementId)
        {
            return _fullSchemeFileNameGenerator.GetElementFileName(schemesDir, schemeId, sectionType, elementId);
        }

        public string GetFullFileName(string schemesDir, Guid schemeId, SectionType sectionType, Guid elementId)
        {
            return _fullSchemeFileNameGenerator.GetFullFileName(schemesDir, schemeId, sectionType, elementId);
        }

        /// <summary>
        /// The path is built from the wrapped generator's DesktopDir, which matches this class's
        /// DesktopDir.
        /// </summary>
        public string GetDesktopFileName(Guid schemeId)
        {
            return _fullSchemeFileNameGenerator.GetDesktopFileName(schemeId);
        }
    }
}
