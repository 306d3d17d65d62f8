// Part 021: the synchronizer's pages (the connection and import sheets of its ModComSettings) are given where the
// options window asks a module's own pages: CommonSettings at the kind the main window opens it with (Detectors).
using System.Linq;
using GarraTix;
using SelriMex.Settings;
using Xunit;

namespace Tests.Part021
{
	public class TelsafenOptionsPageTests
	{
		[Fact]
		public void TheOptionsWindowGetsTheConnectionAndImportSheets()
		{
			GarraTix.UI.IAutoGRAPHModule module = new SelriMex.UI.TELSAFENSynchronizer();
			var sheets = module.GetModuleControls(null, SettingsType.CommonSettings, ElementType.Detectors, default, null, null, null, null);
			Assert.Equal(new[] { typeof(ModComConnectionSheet), typeof(ModComImportSheet) }, sheets.Select(s => s.GetType()));
		}
	}
}
