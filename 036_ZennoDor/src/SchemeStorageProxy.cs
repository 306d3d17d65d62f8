/*
 * Wraps another scheme storage and forwards every call to it unchanged, except that listing
 * schemes first rearranges the schemes directory on disk. When that directory holds loose files,
 * all its files and subdirectories are moved into a new subdirectory named after the first file
 * found, and only then is the wrapped storage asked for its schemes. Server info reads and writes
 * are passed straight through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZennoDor;
using ZennoDor.SchemeStorage;
using ZennoDor.SchemeStorage.ServerInfoProvider;
using ZennoDor.UI.SchemesSynchronization;

class SchemeStorageProxy
	: ISchemeStorage
	, IServerInfoProvider
{
	/// <summary>
	/// Used here only for its SchemesDir path.
	/// </summary>
	private readonly FullSchemeFileNameGenerator
		_schemeFileNameGenerator;
	private readonly ISchemeStorage
		_sourceStorage;

	public SchemeStorageProxy(
		ISchemeStorage sourceStorage
		, FullSchemeFileNameGenerator schemeFileNameGenerator
		)
	{
		// Rejecting nulls here lets every member delegate without further checks.
		if (sourceStorage == null)
			throw new ArgumentNullException("sourceStorage");
		if (schemeFileNameGenerator == null)
			throw new ArgumentNullException("schemeFileNameGenerator");

		_sourceStorage = sourceStorage;
		_schemeFileNameGenerator = schemeFileNameGenerator;
	}

	#region ISchemeStorage

	public IEnumerable<AGScheme> GetSchemes()
	{
		// Перемещение всех схем из корневой директории
		// в поддиректорию, названную по первому найденному файлу
		string schemesDir = _schemeFileNameGenerator.SchemesDir;
		// A missing directory yields an empty array and the wrapped storage is not queried.
		if (!System.IO.Directory.Exists(schemesDir))
			return new AGScheme[0];

		// The name comes from whichever file enumerates first, with no sorting; for example, a
		// loose "a.xml" yields subdirectory "a" and ends up at "a\a.xml".
		string fileName = System.IO.Directory.EnumerateFiles(schemesDir, "*")
			.FirstOrDefault();
		if (fileName != null)
		{
			// Both listings are taken before the target directory is created, so it is never moved
			// into itself.
			string[] schemes = System.IO.Directory.GetFiles(schemesDir);
			string[] _dirs = System.IO.Directory.GetDirectories(schemesDir);
			string dirName = System.IO.Path.Combine(
				schemesDir
				, System.IO.Path.GetFileNameWithoutExtension(fileName)
				);
			System.IO.Directory.CreateDirectory(dirName);

			// Перемещение директорий
			foreach (var du in _dirs)
			{
				string _dn = System.IO.Path.Combine(dirName, System.IO.Path.GetFileName(du));
				System.IO.Directory.Move(du, _dn);
			}

			// Перемещение файлов
			foreach (var file in schemes)
			{
				string destinationFile = System.IO.Path.Combine(
					dirName
					, System.IO.Path.GetFileName(file)
					);

				System.IO.File.Move(file, destinationFile);
			}
		}
		// The wrapped storage reads the directory only after the move has finished.
		return _sourceStorage.GetSchemes();
	}

	/// <summary>
	/// The remaining members add nothing to the wrapped storage's behaviour.
	/// </summary>
	public bool Exists(Guid guid)
	{
		return _sourceStorage.Exists(guid);
	}

	public SchemeOpeningResult Load(Guid guid)
	{
		return _sourceStorage.Load(guid);
	}

	public bool Save(Guid guid, SchemeOpeningResult schemeToSerialize)
	{
		return _sourceStorage.Save(guid, schemeToSerialize);
	}

	public bool Save(Guid guid, DesktopStore desktopStore)
	{
		return _sourceStorage.Save(guid, desktopStore);
	}

	public bool Remove(Guid guid)
	{
		return _sourceStorage.Remove(guid);
	}

	#endregion

	#region IServerInfoProvider

	public DataLoader.ServerInfo GetServerInfo(Guid oid)
	{
		return _sourceStorage.GetServerInfo(oid);
	}

	public void SetServerInfo(Guid oid, DataLoader.ServerInfo serverInfo)
	{
		_sourceStorage.SetServerInfo(oid, serverInfo);
	}

	#endregion
}
