using System;
using System.Collections.Generic;
using System.Drawing;
using GarraTix;
using Xunit;
using ZennoDor.Modules.StagesViewer;
using ZennoDor.UI.Modules.StagesViewer;

namespace Tests.Part036.Modules
{
	public class StagesViewerTests
	{
		// the common sheet shows the settings' four colour slots on its items and writes an edited colour back to its slot
		[Fact]
		public void CommonSheetEditsTheColourSlotsOfTheSettings()
		{
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>());
			var sheet = new StagesViewerModComOptSheet();
			var settings = new ModComSettings();
			settings.colors[2] = Color.Blue.ToArgb();

			sheet.GetSettings(shell, settings, ElementType.None, Guid.Empty);
			Assert.Equal(Color.Blue.ToArgb(), sheet.colorItems[2].Color);
			sheet.colorItems[0].Color = Color.Red.ToArgb();
			var saved = new ModComSettings();
			sheet.SetSettings(shell, saved, ElementType.None, Guid.Empty);

			Assert.Equal(new[] { Color.Red.ToArgb(), settings.colors[1], Color.Blue.ToArgb(), settings.colors[3] }, saved.colors);
		}
	}
}
