// Part 019: the window that turns a vector map's objects into geofences lists the map engine's object types, and its
// import gives the numbers of the types checked, in the list's mode.
using System.Reflection;
using DevExpress.XtraEditors;
using JallaDex;
using JallaDex.UI;
using Maler;
using Xunit;

namespace Tests.Part019
{
	public class GeofenceConversionFormTests
	{
		[Fact]
		public void TheImportGivesTheCheckedObjectTypes()
		{
			PaletteInfo[] kept = PaletteInfoArray.PolylinePalItems;
			PaletteInfoArray.PolylinePalItems = new[]
			{
				new PaletteInfo { objectTypeInt = 7, objectString = "road", objectTypeGroup = "roads" },
				new PaletteInfo { objectTypeInt = 9, objectString = "rail", objectTypeGroup = "rails" }
			};
			try
			{
				using (var form = new FormObjectsMapConvertToGf())
				{
					form.Show();
					var items = (CheckedListBoxControl)typeof(FormObjectsMapConvertToGf).GetField("checkedListItems", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
					Assert.Equal(2, items.Items.Count);

					items.SetItemChecked(1, true);
					((SimpleButton)typeof(FormObjectsMapConvertToGf).GetField("buttonImport", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();

					Assert.Equal(new[] { 9 }, form.SelectedIndices);
					Assert.Equal(ParamNewMode.Prg, form.Mode);
				}
			}
			finally
			{
				PaletteInfoArray.PolylinePalItems = kept;
			}
		}
	}
}
