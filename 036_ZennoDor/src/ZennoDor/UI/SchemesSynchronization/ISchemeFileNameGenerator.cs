using System;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
    /// <summary>
    /// Names of a scheme's files relative to its own folder (SchemeFileNameGenerator).
    /// </summary>
    public interface ISchemeFileNameGenerator
    {
        string GetSchemeFileName(Guid schemeId);

        string GetInfoFileName(Guid schemeId);

        string GetSecurityFileName(Guid schemeId);

        string GetElementsDirectory(SectionType sectionType);

        string GetElementFileSuffix(SectionType sectionType);

        string GetElementFileNameWithoutDir(Guid elementId, SectionType sectionType);

        string GetElementFileName(Guid elementId, SectionType sectionType);
    }

    /// <summary>
    /// Full paths of a scheme's files under a schemes folder, and of its desktop file
    /// (FullSchemeFileNameGenerator, and SyncFullSchemeFileNameGenerator for the synchronization folder).
    /// </summary>
    public interface IFullSchemeFileNameGenerator : ISchemeFileNameGenerator
    {
        string SchemesDir { get; }

        string DesktopDir { get; }

        string GetSchemeDirectory(string schemesDir, Guid schemeId);

        string GetSchemeFileName(string schemesDir, Guid schemeId);

        string GetInfoFileName(string schemesDir, Guid schemeId);

        string GetSecurityFileName(string schemesDir, Guid schemeId);

        string GetElementsDirectory(string schemesDir, Guid schemeId, SectionType sectionType);

        string GetElementFileName(string schemesDir, Guid schemeId, SectionType sectionType, Guid elementId);

        string GetFullFileName(string schemesDir, Guid schemeId, SectionType sectionType, Guid elementId);

        string GetDesktopFileName(Guid schemeId);
    }
}
