using GarraTix;
using Xunit;
using ZennoDor;

namespace Tests.Part036.Trips
{
	public class TripsSelectorTests
	{
		private static DevPrmInfo Prm(string name, AddValueType addValueType, ValueRow row) =>
			new DevPrmInfo { name = name, addValueType = addValueType, row = row };

		// the columns editor's "all parameters" preset: a parameter's first two added values share a band (the second in its
		// second row), the third gets its own, a parameter without a row is left out, a group gets a band of its parameters'
		[Fact]
		public void AllParametersPresetGroupsAddedValuesAndParameterGroups()
		{
			MultiCaption[] postfixes = { new MultiCaption(null, "", null), new MultiCaption(null, " 1", null), new MultiCaption(null, " 2", null), new MultiCaption(null, " 3", null) };
			var engine = new DevPrmsGroupInfo { name = "Engine", devPrmInfoArray = new[] { Prm("Rpm", AddValueType.None, ValueRow.Single), Prm("Temp", AddValueType.None, ValueRow.Single) } };

			var bands = AGFixedBandInfo.createFixedColumns(new DevPrmsGroupInfo[]
			{
				Prm("Speed", AddValueType.First, ValueRow.Single), Prm("Speed", AddValueType.Second, ValueRow.Single),
				Prm("Speed", AddValueType.Third, ValueRow.Single), Prm("Hidden", AddValueType.None, ValueRow.None), engine
			}, postfixes);

			Assert.Equal(3, bands.Count);
			Assert.Equal(new[] { 0, 1 }, bands[0].columns.ConvertAll(c => c.rowIndex));
			Assert.Equal(2, bands[1].columns[0].rowCount);
			Assert.Equal(2, bands[2].children.Count);
			Assert.Empty(bands[2].columns);
		}
	}
}
