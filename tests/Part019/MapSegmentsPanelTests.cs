// Part 019: the map module's per-device page for track segment labels (window under Xvfb).
using System;
using System.Windows.Forms;
using GarraTix;
using JallaDex;
using JallaDex.UI;
using Xunit;

namespace Tests.Part019
{
	public class MapSegmentsPanelTests
	{
		[Fact]
		public void SegmentsPageWritesBackItsSettingsWithTheTransparencyInTheBarsRange()
		{
			var given = new setModuleIndividual { enableIndex = true, enableDuration = false, enableDate = true, displayDurationIndexOneLine = true, levelBackgroundTransparence = 100 };
			var page = new ucModuleIndividualSegments();
			page.GetSettings(null, given, ElementType.Device, Guid.Empty);
			using (var form = new Form())
			{
				form.Controls.Add(page);
				form.Show();
				var saved = new setModuleIndividual();
				page.SetSettings(null, saved, ElementType.Device, Guid.Empty);

				Assert.True(saved.enableIndex);
				Assert.False(saved.enableDuration);
				Assert.True(saved.enableDate);
				Assert.True(saved.displayDurationIndexOneLine);
				Assert.Equal(200, saved.levelBackgroundTransparence);
			}
		}
	}
}
