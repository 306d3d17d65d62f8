using DBLayer;
using Map.Extensions.Models;
using Tests.Common;
using Xunit;

namespace Tests.Part066
{
    [Collection("PostgreSQL")]
    public class TreeColumnsWidthTests
    {
        [PostgresFact]
        public void Saving_the_widths_of_a_tree_changes_that_trees_property_columns_and_its_text_width()
        {
            MigratedDatabase.EnsureDatabase();
            DBOrg org;
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                db.Save(org = new DBOrg
                {
                    Name = "widths", MobileColumns = MobileColumns.Default,
                    StatusColumns = new StatusColumns
                    {
                        CarProps = new[] { new PropColumnItem { Name = "Area", Width = 10 } },
                        GeoProps = new[] { new PropColumnItem { Name = "Area", Width = 10 }, new PropColumnItem { Name = "Owner", Width = 20 } },
                        Statuses = new StatusColumnItem[0],
                    }
                });
                new SetTreeColumnsWidthModel { TextWidth = 150, Props = new System.Collections.Generic.Dictionary<string, int> { ["Area"] = 99 } }
                    .Save(db, org.ID, "geofences");
            }

            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                var columns = db.Orgs.Find(org.ID).StatusColumns;
                Assert.Equal(new[] { 99, 20 }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(columns.GeoProps, p => p.Width)));
                Assert.Equal(10, columns.CarProps[0].Width);
                Assert.Equal(150, columns.TextWidths["geofences"]);
            }
        }
    }
}
