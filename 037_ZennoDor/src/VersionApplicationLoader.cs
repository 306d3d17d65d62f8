/*
 * Downloads an update manifest and its package files through an IDataLoader built from an http(s)
 * address with host and port. GetVersionApplication fetches and deserializes the manifest, then
 * rewrites each package href to sit under the manifest's directory. ApplyPackages matches those
 * hrefs against the server's file list to fill in sizes and dates. ValidatePackages downloads the
 * packages into the temp folder, reports progress through the base class and blocks until a
 * PackageValidationResult is ready.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Linq;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.UI.Classes.AutoUpdater;
using DataLoader;

/// <summary>
/// Online Updater
/// </summary>
sealed class VersionApplicationLoader : UpdateWorkerBase
{
	private readonly IDataLoader dataLoader;
	private readonly string updatePath;
	private readonly string versionName;
	private readonly string prefix;
	/// <summary>
	/// Accepts http or https addresses with a host, a numeric port and a path.
	/// </summary>
	private readonly Regex regexLink = new Regex(@"^http(?:s)?://(.*?)\:(\d+)/(.*?)$", RegexOptions.None);
	private readonly Regex regexFilelink = new Regex(@"^([a-zA-Z]\:.*)$", RegexOptions.None);
	/// <summary>
	/// Creates new instaqnce of online updater
	/// </summary>
	/// <param name="updatersetup">Path to update strem: http://server:port/path_url</param>
	internal VersionApplicationLoader(string updatersetup, IZennoDor shell)
		: base(updatersetup, shell)
	{
		// The URL form is tried first, and a string matching neither pattern throws.
		var match = regexLink.Match(updatersetup);
		if (!match.Success)
		{
			match = regexFilelink.Match(updatersetup);
			if(!match.Success)
				throw new System.IO.InvalidDataException("Error format ");
			
			this.updatePath = match.Groups[3].Value.Replace('/', GlobalSettings.DSC);
			
			// A drive-letter path sets IsStopRequested and creates no data loader.
			IsStopRequested = true;
		}
		else
		{
			this.updatePath = match.Groups[5].Value.Replace('/', GlobalSettings.DSC);
			// versionName is assigned inside the argument list, so the factory and the later
			// GetFile and GetFileList calls get the same value.
			this.dataLoader = DataLoaderFactory.Create(ServerVersion.NewMsgPack, match.Groups[3].Value, int.Parse(match.Groups[4].Value), this.versionName = match.Groups[1].Value, match.Groups[2].Value, false);
		}
		// For "app/v.xml" the prefix is "app", and for a bare "v.xml" it is empty, so hrefs stay
		// unchanged.
		prefix = Path.GetDirectoryName(this.updatePath);
	}

	internal override VersionApplication GetVersionApplication()
	{
		var newseq = dataLoader.GetFile(versionName, this.updatePath, 0, null);

		// A null reply, an empty reply and an object that isn't a VersionApplication all yield
		// null.
		if (newseq == null)
			return null;
		if (newseq?.Length == 0)
			return null;

		var app = VersionSerializer.Deserialize(new MemoryStream(newseq)) as VersionApplication;
		if (app == null)
			return null;

		if (!string.IsNullOrEmpty(prefix))
		{
			var packs = app.Items;

			// Prefixing hrefs lets ApplyPackages and ValidatePackages look up files by their full
			// server path.
			for (int i = 0; i < packs.Length; i++)
			{
				var iPackage = packs[i];
				iPackage.href = CreatePath(iPackage.href, prefix);

			}
		}
		return app;
	}

	private string CreatePath(string path, string prefix)
	{
		return string.IsNullOrEmpty(prefix) ? path : Path.Combine(prefix, path);
	}

	internal override void ApplyPackages(VersionApplicationPackage[] packages)
	{
		var files = dataLoader.GetFileList(versionName).Items;
		foreach (var package in packages)
		{
			// The name comparison ignores case, and a package with no match gets
			// FileNotFoundException and keeps its old Length.
			var file = files.FirstOrDefault(p => string.Compare(p.FileName, package.href, true) == 0);
			if (file == null)
			{
				package.RemoteFileError = new FileNotFoundException();
				continue;
			}
			
			package.Length = file.Length;
			package.LastModified = file.Modified;
		}
	}


	private bool OnProgress(string href, int size, int loadedsize, int totalsize, object tag)
	{
		// 512 of 2048 bytes reports 25 percent, and a false reply wraps the previous Failure as
		// the inner exception.
		if (RaisePackageCheck(tag as VersionApplicationPackage, loadedsize, totalsize, (int)((loadedsize/(double)totalsize)*100)))
			return true;
		else
			Failure = new Exception("AU010 - Cancel operation for update from ", Failure);

		return false;
	}

	internal override PackageValidationResult ValidatePackages(VersionApplicationPackage[] packages)
	{
		PackageValidationResult result = null;
		// Each request carries its package as Tag so that progress and results map back to it, and
		// Wait keeps result set before the method returns.
		dataLoader.GetFileAsync(packages.Select(p =>
		{
			var itemFileMessage = new ResponseFileItem(versionName, p.href);
			itemFileMessage.Tag = p;
			return itemFileMessage;
		}).ToArray(), OnProgress).ContinueWith(res =>
		{
			if (res.IsCanceled || res.IsFaulted)
			{
				// Cancellation or a fault gives an empty list, with the inner exception unwrapped
				// when there is one.
				result = new PackageValidationResult(new List<VersionApplicationPackage>(), false,
					res.Exception == null ? null : res.Exception.InnerException != null ? res.Exception.InnerException : res.Exception);

				return;
			}

			string tempPath = Path.GetTempPath();
			var loaded = new List<VersionApplicationPackage>();
			foreach (var item in res.Result)
			{
				try
				{
					// Only the bare name is kept, so "app/bin/a.dll" is saved as "a.dll" in the
					// temp folder.
					var localFileName = Path.Combine(tempPath, Path.GetFileName(item.FileName));

					File.WriteAllBytes(localFileName, item.Data);
					item.Data = null;

					GlobalSettings.LogInfo(DisplayName, null, null, item.FileName);

					var iPack = item.Tag as VersionApplicationPackage;

					iPack.LocalFileName = localFileName;
					// Reports 100 percent using the Length filled in by ApplyPackages.
					RaisePackageCheck(iPack, iPack.Length, iPack.Length, 100);

					loaded.Add(item.Tag as VersionApplicationPackage);
				}
				catch (Exception err)
				{
					// The first failing item ends the loop, and the result keeps the packages
					// saved so far.
					Failure = err;
					GlobalSettings.LogError(DisplayName, err, null, err.Message);
					RaiseFailed(false, err);
					result = new PackageValidationResult(loaded, false, err);
					return;
				}
			}

			// Any package left without a LocalFileName fails the whole check.
			if (packages.Any(p => string.IsNullOrEmpty(p.LocalFileName)))
			{
				var exp = new Exception("AU024 - Error loading - not all files loaded ");
				RaiseFailed(false, exp);
				result = new PackageValidationResult(loaded, false, exp);
				return;
			}

			// RaiseFailed with true signals success.
			RaiseFailed(true, null);
			result = new PackageValidationResult(loaded, true, null);
		}).Wait();
		RaiseCompleted();
		return result;
	}
}
