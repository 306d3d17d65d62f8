// Part 019: the vehicles' page of the map module's individual settings shows the settings the host loads into it
// (GetSettings) and writes its edits back into the settings the host applies (SetSettings).
using System;
using System.Drawing;
using System.Reflection;
using DevExpress.XtraEditors;
using GarraTix;
using JallaDex;
using JallaDex.UI;
using Xunit;

namespace Tests.Part019
{
	public class VehicleSettingsPageTests
	{
		private static T Field<T>(object page, string name) =>
			(T)page.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);

		[Fact]
		public void ThePageShowsTheVehicleSettingsAndWritesTheEditsBack()
		{
			var loaded = new setModuleIndividual { bDirectionVehicle = true, iTextSizeVehicle = 12, cursorColorInt = Color.Red.ToArgb(), factorCursor = 1.5f };
			using (var page = new ucModuleIndividualVehicle())
			{
				page.GetSettings(null, loaded, ElementType.Global, Guid.Empty);
				CheckEdit direction = Field<CheckEdit>(page, "directionCheck");
				SpinEdit textSize = Field<SpinEdit>(page, "textSizeSpin");
				Assert.True(direction.Checked);
				Assert.Equal(12m, textSize.Value);

				direction.Checked = false;
				textSize.Value = 20;
				var applied = new setModuleIndividual();
				page.SetSettings(null, applied, ElementType.Global, Guid.Empty);

				Assert.False(applied.bDirectionVehicle);
				Assert.Equal(20, applied.iTextSizeVehicle);
				Assert.Equal(Color.Red.ToArgb(), applied.cursorColorInt);
				Assert.Equal(1.5f, applied.factorCursor);
			}
		}
	}
}
