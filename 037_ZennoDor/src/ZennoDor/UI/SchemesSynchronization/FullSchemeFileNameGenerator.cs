/*
 * Builds full paths for a scheme's files. Each path joins the schemes directory the caller passes,
 * a folder named after the scheme Guid, and the file or element names from the base
 * SchemeFileNameGenerator. GetFullFileName routes each section type to one of these builders. The
 * virtual SchemesDir and DesktopDir properties read global settings by default, but only
 * GetDesktopFileName reads a property; the other methods use their schemesDir argument.
 */
using System;
using System.IO;

using ZennoDor.Classes;

using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
	public class FullSchemeFileNameGenerator : SchemeFileNameGenerator, IFullSchemeFileNameGenerator
	{
		#region Constants

		public const string DesktopFileSuffix = ".desktop.xml";

		#endregion

		#region Properties

		public virtual string SchemesDir => GlobalSettings.schemesFolder;

		public virtual string DesktopDir => GlobalSettings.desktopsFolder;

		#endregion

		#region Public methods

		public string GetSchemeDirectory(string schemesDir, Guid schemeId)
		{
			// Guid.ToString uses the hyphenated 36-character "D" format, so each scheme has its
			// own folder.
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
			return Path.Combine(GetElementsDirectory(schemesDir, schemeId, sectionType), GetElementFileNameWithoutDir(elementId, sectionType));
		}

		/// <summary>
		/// Scheme, Security and Device map to single files in the scheme folder. Element sections
		/// map to a per-section folder named by element id. Any other value yields an empty string.
		/// </summary>
		public string GetFullFileName(string schemesDir, Guid schemeId, SectionType sectionType, Guid elementId)
		{
			switch (sectionType)
			{
				case SectionType.Scheme:
					return GetSchemeFileName(schemesDir, schemeId);

				case SectionType.Security:
					return GetSecurityFileName(schemesDir, schemeId);

				case SectionType.Device:
					return GetInfoFileName(schemesDir, schemeId);

				case SectionType.Module:
				case SectionType.Layout:
				case SectionType.SchemeStore:
				case SectionType.Screen:
				case SectionType.CustomStore:
					return GetElementFileName(schemesDir, schemeId, sectionType, elementId);

				default:
					return string.Empty;
			}
		}

		public string GetDesktopFileName(Guid schemeId)
		{
			// For example, DesktopDir joined with "<guid>.desktop.xml".
			return Path.Combine(DesktopDir, schemeId + DesktopFileSuffix);
		}

		#endregion
	}
}
