using System.Reflection;
using DevExpress.XtraGrid.Views.BandedGrid;
using GarraTix;
using Xunit;
using ZennoDor.UI.Modules.StagesViewer;
using ZennoDor.UI.Modules.TripsSelector;

namespace Tests.Part036.Modules
{
	public class StagesViewerLayoutTests
	{
		// with no trip's stages loaded, dropping a moved column re-lays the columns out; a column whose parameter takes
		// its statuses from the stages threw there
		[Fact]
		public void AColumnMovedWithNoStagesLoaded_KeepsTheLayout()
		{
			using (var control = new StagesViewerControl())
			{
				var view = (AdvBandedGridView)typeof(StagesViewerControl).GetField("bandedGridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
				var column = view.Columns.AddField("Inputs_0");
				column.Tag = new TagObject(new DevPrmInfo { name = "Inputs", onStatusesDefined = StatusesDefinedType.Bits }, null);

				typeof(StagesViewerControl).GetMethod("OnGridDragObjectDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { view, null });

				Assert.Equal(1, column.RowCount);
			}
		}
	}
}
