// Part 019: a row of the vector-map conversion form (ConvertTypeMapForm.ImportMapParam) takes back the
// saved table fields that the source file still has, and gives a label only for a field of the file.
using JallaDex.UI;
using Maler;
using Xunit;

namespace Tests.Part019
{
	public class ConversionRowTests
	{
		[Fact]
		public void ARowKeepsOnlyTheSavedFieldsTheFileStillHas()
		{
			var saved = new ConvertMapToMp("roads.dat", TypeGeoObject.Polyline, 7) { FieldDbStreet = "STREET", FieldDbNumber = "HOUSE" };
			saved.DesignerLabel.Add(new DesignerLabelMp("NAME", string.Empty));
			var row = new ConvertTypeMapForm.ImportMapParam("roads.dat", new[] { "NAME", "STREET" }, "roads.mp", saved);

			row.ApplyColumnsFromMap();

			Assert.Equal("NAME", row.ColumnName);
			Assert.Equal("STREET", row.GetStreet());
			Assert.Equal(string.Empty, row.GetNumber());
			Assert.Equal("NAME", row.ToDesignerLabel().FieldDb);

			row.ColumnName = "ADDR";
			Assert.Null(row.ToDesignerLabel());
			row.type = 9;
			Assert.Equal(9, saved.TypeObject);
		}
	}
}
