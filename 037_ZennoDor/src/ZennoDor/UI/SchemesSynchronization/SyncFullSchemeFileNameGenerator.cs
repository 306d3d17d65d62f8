/*
 * Wraps another full generator and passes every method through unchanged, except SchemesDir, which
 * points to a "Synchronization" subfolder of the wrapped generator's schemes folder. DesktopDir
 * and every name and path method return exactly what the wrapped generator returns. Path methods
 * that take a schemesDir argument use that argument, so a caller gets the synchronization folder
 * only by passing this SchemesDir.
 */
using System;
using System.IO;

using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
	public class SyncFullSchemeFileNameGenerator : IFullSchemeFileNameGenerator
	{
		#region Constants

		public const string SyncDirName = "Synchronization";

		#endregion

		#region Properties

		/// <summary>
		/// Recomputed on each read, so it follows changes in the wrapped SchemesDir; for a wrapped
		/// folder X the result is X joined with "Synchronization".
		/// </summary>
		public string SchemesDir => Path.Combine(schemeFileNameGenerator.SchemesDir, SyncDirName);

		/// <summary>
		/// Desktop files stay where the wrapped generator puts them; only the schemes folder moves.
		/// </summary>
		public string DesktopDir => schemeFileNameGenerator.DesktopDir;

		#endregion

		#region Private Fields

		/// <summary>
		/// Set once in the constructor; every member reads through it.
		/// </summary>
		private readonly IFullSchemeFileNameGenerator schemeFileNameGenerator;

		#endregion

		#region Constructor

		public SyncFullSchemeFileNameGenerator(IFullSchemeFileNameGenerator fullSchemeFileNameGenerator)
		{
			schemeFileNameGenerator = fullSchemeFileNameGenerator;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// The file names without a directory do not depend on the schemes folder, so passing them
		/// through is enough.
		/// </summary>
		public string GetSchemeFileName(Guid schemeId)
		{
			return schemeFileNameGenerator.GetSchemeFileName(schemeId);
		}

		public string GetInfoFileName(Guid schemeId)
		{
			return schemeFileNameGenerator.GetInfoFileName(schemeId);
		}

		public string GetSecurityFileName(Guid schemeId)
		{
			return schemeFileNameGenerator.GetSecurityFileName(schemeId);
		}

		public string GetElementsDirectory(SectionType sectionType)
		{
			return schemeFileNameGenerator.GetElementsDirectory(sectionType);
		}

		public string GetElementFileSuffix(SectionType sectionType)
		{
			return schemeFileNameGenerator.GetElementFileSuffix(sectionType);
		}

		public string GetElementFileNameWithoutDir(Guid elementId, SectionType sectionType)
		{
			return schemeFileNameGenerator.GetElementFileNameWithoutDir(elementId, sectionType);
		}

		public string GetElementFileName(Guid elementId, SectionType sectionType)
		{
			return schemeFileNameGenerator.GetElementFileName(elementId, sectionType);
		}

		/// <summary>
		/// The schemesDir argument goes through unchanged, not replaced by this class's SchemesDir.
		/// </summary>
		public string GetSchemeDirectory(string schemesDir, Guid schemeId)
		{
			return schemeFileNameGenerator.GetSchemeDirectory(schemesDir, schemeId);
		}

		public string GetSchemeFileName(string schemesDir, Guid schemeId)
		{
			return schemeFileNameGenerator.GetSchemeFileName(schemesDir, schemeId);
		}

		public string GetInfoFileName(string schemesDir, Guid schemeId)
		{
			return schemeFileNameGenerator.GetInfoFileName(schemesDir, schemeId);
		}

		public string GetSecurityFileName(string schemesDir, Guid schemeId)
		{
			return schemeFileNameGenerator.GetSecurityFileName(schemesDir, schemeId);
		}

		public string GetElementsDirectory(string schemesDir, Guid schemeId, SectionType sectionType)
		{
			return schemeFileNameGenerator.GetElementsDirectory(schemesDir, schemeId, sectionType);
		}

		public string GetElementFileName(string schemesDir, Guid schemeId, SectionType sectionType, Guid elementId)
		{
			return schemeFileNameGenerator.GetElementFileName(schemesDir, schemeId, sectionType, elementId);
		}

		/// <summary>
		/// Section routing, including the empty string for unlisted sections, comes from the
		/// wrapped generator.
		/// </summary>
		public string GetFullFileName(string schemesDir, Guid schemeId, SectionType sectionType, Guid elementId)
		{
			return schemeFileNameGenerator.GetFullFileName(schemesDir, schemeId, sectionType, elementId);
		}

		public string GetDesktopFileName(Guid schemeId)
		{
			return schemeFileNameGenerator.GetDesktopFileName(schemeId);
		}

		#endregion
	}
}
