/*
 * Reads a version description and its package files from a data server through an IDataLoader and
 * feeds them into the UpdaterBase workflow. The constructor parses the config string once, fixing
 * the loader, the file type, the version file path and the folder that package paths are resolved
 * against. LoadVersion downloads and deserializes the version file, and ProcessPackages fills
 * package sizes and dates from the server file list. InstallPackages downloads the packages into
 * the temp folder and blocks until the download and its continuation finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using DataLoader;
using ServerVersion = DataLoader.ServerVersion;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.UI.Classes.AutoUpdater;
using GarraTix;

/// <summary>
/// Класс для работы по обновлению данных ZennoDor с сервера данных
/// </summary>
sealed class AutoUpdateSource : UpdaterBase
{
	#region Поля

	private readonly IDataLoader dataLoader;
	private readonly string uri;
	private readonly string type;
	/// <summary>
	/// The older config format is tried only when rxKnUri does not match, and that branch creates
	/// neither a loader nor a type.
	/// </summary>
	private readonly Regex rxKnUriOld = new Regex(ResourceStrings.DecryptString("", 63601), RegexOptions.None);
	private readonly Regex rxKnUri = new Regex(ResourceStrings.DecryptString("", 62384), RegexOptions.None);

	private readonly string writeRelativeTo;

	#endregion

	#region Конструктор

	internal AutoUpdateSource(string configString, IZennoDor zennoDorContext)
		: base(configString, zennoDorContext)
	{
		// In the current format, group 1 gives the file type and group 5 the version file path.
		// Groups 3, 4 and 2 go to the loader factory, with group 4 parsed as an int, so a
		// non-numeric value throws FormatException.
		var m = rxKnUri.Match(configString);

		if (m.Success == false)
		{
			m = rxKnUriOld.Match(configString);

			if (m.Success == false)
				throw new InvalidDataException(ResourceStrings.DecryptString("", 62795));

			uri         = m.Groups[3].Value.Replace('/', GlobalSettings.DSC);
			IsRunning   = true;
		}
		else
		{
            uri      = m.Groups[5].Value.Replace('/', GlobalSettings.DSC);
			type        = m.Groups[1].Value;
			dataLoader  = DataLoaderFactory.Create((ServerVersion)1, m.Groups[3].Value, int.Parse(m.Groups[4].Value), type, m.Groups[2].Value, false);
		}


		// Example: the path a/b/version.xml yields a and b joined by DSC. A bare file name yields
		// an empty string, so LoadVersion leaves item hrefs unchanged.
		writeRelativeTo = Path.GetDirectoryName(uri);
	}
	#endregion

	#region Методы реализации абстрактных методов

    internal override VersionApplication LoadVersion()
	{
		// Returns null when the download is empty or when the stream does not deserialize to a
		// VersionApplication.
		byte[] data = dataLoader.GetFile(type, uri, 0, null);

		if (data == null || data.Length == 0)
			return null;

		VersionApplication version = VersionSerializer.Deserialize(new MemoryStream(data)) as VersionApplication;

		if (version == null)
			return null;

		if (string.IsNullOrEmpty(writeRelativeTo) == false)
		{
			foreach (var item in version.Items)
			{
				item.Href = SafeCombine(item.Href, writeRelativeTo);
			}
		}


		return version;
	}

	static string SafeCombine(string href, string dir)
	{
		return (string.IsNullOrEmpty(dir)) ? href : Path.Combine(dir, href);
	}

    internal override void ProcessPackages(VersionApplicationPackage[] files)
	{
		var packages = files;
		var serverFiles = dataLoader.GetFileList(type).Items;
		VersionApplicationPackage											package	= null;

		for (int i = 0; i < packages.Length; i++)
		{
			package = packages[i];

			// Server file names are matched to package hrefs without regard to case, and the first
			// match wins.
			var file = serverFiles.FirstOrDefault(f => string.Compare(f.FileName, package.Href, true) == 0);

			if (file != null)
			{
				package.Length = file.Length;
				package.LastModified = file.Modified;
			}
			else
				package.RemoteFileError = new FileNotFoundException();
		}
	}

    internal override PackageUpdateResult InstallPackages(VersionApplicationPackage[] files)
	{
		RaiseFinished();

		PackageUpdateResult result = null;

		// Wait blocks the caller until the continuation has run, so result is set inside the
		// continuation before it is returned.
		dataLoader.GetFileAsync(files.Select(f =>
		{
			var item = new ResponseFileItem(type, f.Href);
			item.Tag = f;
			return item;
		}).ToArray(), OnProgressFile).ContinueWith(t =>
		{
			if (t.IsCanceled || t.IsFaulted)
			{
                result = new PackageUpdateResult(new List<VersionApplicationPackage>(), false, (t.Exception != null ) ? (t.Exception.InnerException ?? t.Exception) : null);
				return;
			}


			string path = Path.GetTempPath();
			var res = new List<VersionApplicationPackage>();

			foreach (var item in t.Result)
			{
				try
				{
					// Only the file name part of the server path is kept inside the temp folder.
					string filePath = Path.Combine(path, Path.GetFileName(item.FileName));

					File.WriteAllBytes(filePath, item.Data);

					// Clearing Data drops the downloaded bytes once they are on disk.
					item.Data = null;

					GlobalSettings.LogInfo(DataFileName, null, null, item.FileName);

					var package = item.Tag as VersionApplicationPackage;
					package.LocalFileName = filePath;

					RaisePackageValidating(package, package.Length, package.Length, 100);

					res.Add(item.Tag as VersionApplicationPackage);
				}
				catch (Exception ex)
				{
					// The first failure stops the loop, and the packages written so far are
					// returned with a failed result.
					this.Error = ex;

					GlobalSettings.LogError(DataFileName, ex, null, ex.Message);

					RaiseCompleted(false, ex);

                    result = new PackageUpdateResult(res, false, ex);
					return;
				}
			}

		    // A package with no returned item keeps an empty LocalFileName, which fails the whole
		    // install.
		    if (files.Any(item => string.IsNullOrEmpty(item.LocalFileName)))
		    {
		        var err = new Exception(ResourceStrings.DecryptString("", 57610));
		        RaiseCompleted(false, err);
		        result = new PackageUpdateResult(res, false, err);
		        return;
		    }

		    RaiseCompleted(true, null);
		    result = new PackageUpdateResult(res, true, null);

		}).Wait();
	    return result;
	}

	private bool OnProgressFile(string f, int p, int pos, int count, object o)
	{
		// Example: pos 50 of count 200 gives 25 percent. When the validating event returns false,
		// the previous Error becomes the inner exception of a new one and false is returned to the
		// loader.
		if (RaisePackageValidating(o as VersionApplicationPackage, pos, count, (int)(pos / (double)count * 100)) == false)
		{
			Error = new Exception(ResourceStrings.DecryptString("", 59256), Error);

			return false;
		}
		else
		{
			return true;
		}
	}
	#endregion
}
