using System.Collections.Generic;
using System.Reflection;
using DevExpress.XtraGrid.Views.BandedGrid;
using Xunit;
using ZennoDor.UI.Modules.TripsSelector;

namespace Tests.Part036.Trips
{
	public class AddColumnNameTests
	{
		private static void Ok(AddNewColumn form) =>
			typeof(AddNewColumn).GetMethod("btnOKClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, System.EventArgs.Empty });

		// the trips grid's add-column dialog by alias takes no column without a name: the alias is wrapped in brackets, and
		// brackets alone passed the check
		[Fact]
		public void AnAliasColumnWithNoName_IsRefused()
		{
			using (var form = new AddNewColumn(new List<GridBand>()))
			{
				form.byAlias = true;
				form.columnText = string.Empty;
				Ok(form);
				Assert.False(form.IsOK);

				form.columnText = "Fuel";
				Ok(form);
				Assert.True(form.IsOK);
			}
		}
	}
}
