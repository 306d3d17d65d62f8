using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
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

		private static System.Collections.Generic.IEnumerable<Control> Controls(Control control) =>
			control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
	}
}
