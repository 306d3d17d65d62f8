using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Xunit;
using ZennoDor.UI.Classes.AutoUpdater;

namespace Tests.Part036.Screens
{
	public class UpdaterTests
	{
		// The updater screen's source in a folder: the catalog's packages are read, matched with the installed ones by
		// file name, those of a later version are offered; a package's file is copied for installing, and one whose file
		// is missing fails the install with its error.
		[Fact]
		public void LocalCatalogOffersNewerPackagesAndInstallsTheirFiles()
		{
			var dir = Path.Combine(Path.GetTempPath(), "upd" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				var catalog = Path.Combine(dir, "VersionApplication.xml");
				using (var stream = File.Create(catalog))
					new XmlSerializer(typeof(VersionApplication)).Serialize(stream, new VersionApplication
					{
						Items = new[] { new VersionApplicationPackage("AutoUpdater.zip", "2.1.0.0", "", ""), new VersionApplicationPackage("AutoGRAPH_7.zip", "1.0.0.0", "", "") },
					});
				File.WriteAllText(Path.Combine(dir, "AutoUpdater.zip"), "package");

				var source = new LocalUpdateSource(catalog);
				var remote = source.LoadVersion().Items;
				source.ProcessPackages(remote);
				Assert.Equal(new[] { 7, 0 }, remote.Select(p => p.Length).ToArray());

				var installed = new[] { new VersionApplicationPackage("AutoUpdater.zip", "2.0.0.0", "", ""), new VersionApplicationPackage("AutoGRAPH_7.zip", "1.0.0.0", "", "") };
				foreach (var package in installed)
					package.FindRemotePackage(remote);
				var offered = remote.Where(p => PackageVersionExtensions.IsNewerThan(p, p.remotePackage)).ToArray(); // as the program calls it (037's VersionComparison holds an IsNewerThan too)
				Assert.Equal("AutoUpdater.zip", Assert.Single(offered).Href);

				bool? completed = null;
				source.Completed += (ok, error) => completed = ok;
				var result = source.InstallPackages(offered);
				Assert.True(completed);
				Assert.Equal("package", File.ReadAllText(Assert.Single(result.Packages).LocalFileName));

				result = source.InstallPackages(new[] { remote[1] });
				Assert.False(completed);
				Assert.IsType<FileNotFoundException>(result.Error);
				Assert.Empty(result.Packages);
			}
			finally
			{
				Directory.Delete(dir, true);
				File.Delete(Path.Combine(Path.GetTempPath(), "AutoUpdater.zip"));
			}
		}
	}
}
