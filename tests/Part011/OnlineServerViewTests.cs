using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RennoNo.Module.Form;
using Xunit;

namespace Tests.Part011
{
    public class OnlineServerViewTests
    {
        // 011's online server view: a column width the user drags on its device grid is reported (name and width) for
        // the settings to keep, while a width the settings restore through SetColumnWidth is not reported back.
        [Fact]
        public void UserSetColumnWidthIsReportedRestoredOneIsNot()
        {
            using (var view = new OnlineDeviceProviderServer())
            {
                var reported = new List<(string, int)>();
                view.ColumnWidthChanged += (s, e) => reported.Add((e.ColumnName, e.ColumnWidth));
                var grid = (DataGridView)typeof(OnlineDeviceProviderServer)
                    .GetField("gridControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                var gridColumn = grid.Columns.Cast<DataGridViewColumn>()
                    .First(c => c.Tag is DevExpress.XtraGrid.Columns.GridColumn);
                var column = (DevExpress.XtraGrid.Columns.GridColumn)gridColumn.Tag;

                view.SetColumnWidth(column.Name, 91);
                Assert.Empty(reported);
                Assert.Equal(91, column.Width);

                gridColumn = grid.Columns.Cast<DataGridViewColumn>().First(c => c.Tag == column);
                gridColumn.Width = 123;
                Assert.Equal(new[] { (column.Name, 123) }, reported);
            }
        }
    }
}
