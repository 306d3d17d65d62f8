using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using Ionic.Zip;
using Xunit;
using ZennoDor.UI.Modules.RemoteSupport;

namespace Tests.Part036.Modules
{
	public class RemoteSupportTests
	{
		// the main window's support item makes the remote support window with the program's folder: it builds its
		// bold caption font from the grid's group footer appearance and binds the support rows to its grid
		[Fact]
		public void TheRemoteSupportWindowOpensWithItsRowsBound()
		{
			using var form = new RemoteSupportPanel(Path.GetTempPath(), null);

			var grid = Controls(form).OfType<GridControl>().Single();
			Assert.NotNull(grid.DataSource);
		}

		// a support button's download is an archive whose first entry is the program: one kept in a folder of the archive
		// lands in the support folder under its own name and is started from there (the entry here is a library, so
		// its start ends at once)
		[Fact]
		public void AProgramInAFolderOfTheArchiveLandsInTheSupportFolder()
		{
			var shellFolder = Path.Combine(Path.GetTempPath(), "support-" + Guid.NewGuid().ToString("N"));
			try
			{
				using var form = new RemoteSupportPanel(shellFolder, null);
				var archive = new MemoryStream();
				using (var zip = new ZipFile())
				{
					zip.AddEntry("AGSupportTV/AGSupportTV.exe", File.ReadAllBytes(typeof(ZipFile).Assembly.Location));
					zip.Save(archive);
				}
				var downloaded = (DownloadDataCompletedEventArgs)Activator.CreateInstance(typeof(DownloadDataCompletedEventArgs),
					BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { archive.ToArray(), null, false, null }, null);

				typeof(RemoteSupportPanel).GetMethod("OnSupportProgDownloaded", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, downloaded });

				Assert.True(File.Exists(Path.Combine(shellFolder, "SupportInfo", "AGSupportTV.exe")));
			}
			finally
			{
				if (Directory.Exists(shellFolder))
					Directory.Delete(shellFolder, true);
			}
		}

		// a support folder the program may not write (under /sys, for root too) gets the download through the elevated
		// program; when that move is not done (here that program is not there) the move says so, and the download is
		// started from the temp folder where it still lies
		[Fact]
		public void AnElevatedMoveNotDoneIsReportedAsFailed()
		{
			var downloaded = Path.GetTempFileName();
			try
			{
				using var form = new RemoteSupportPanel("/sys", null);

				var moved = (bool)typeof(RemoteSupportPanel).GetMethod("MoveFile", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(form, new object[] { downloaded, "/sys/SupportInfo/AGSupportTV.exe" });

				Assert.False(moved);
				Assert.True(File.Exists(downloaded));
			}
			finally
			{
				File.Delete(downloaded);
			}
		}

		private static System.Collections.Generic.IEnumerable<Control> Controls(Control control) =>
			control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
	}
}
