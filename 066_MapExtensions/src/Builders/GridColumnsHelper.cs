using AutoGRAPH.Extensions;
using DBLayer;
using System.Collections.Generic;
using System.Linq;
using Shared;
using System.Globalization;

namespace Map.Extensions.Builders
{
    public class GridColumnsHelper
    {
        private readonly int id;

        public GridColumnsHelper(int id)
        {
            this.id = id;
        }

        public void SetColumnsWidth(DBStorage stg, string grid, Dictionary<string, int> columns)
        {
            var org = stg.Orgs.Find(id).ThrowIfNull(Localizer.Common.CantFindObject);
            var gridColumnsAccount = org.GridColumns.OrDefault();
            if (!gridColumnsAccount.Items.TryGetValue(grid, out var gridColumns))
                gridColumnsAccount.Items.Add(grid, gridColumns = new GridColumnItem[0]);
            var listColumns = gridColumns.ToList();

            foreach (var jcolumn in columns)
            {
                var column = listColumns.FirstOrDefault(p => string.Compare(jcolumn.Key, p.Name, true, CultureInfo.InvariantCulture) == 0);
                if (column == null)
                    listColumns.Add(column = new GridColumnItem { Name = jcolumn.Key });
                column.Width = jcolumn.Value;
            }
            if (!gridColumnsAccount.Items.ContainsKey(grid))
                gridColumnsAccount.Items.Add(grid, listColumns.ToArray());
            else
                gridColumnsAccount.Items[grid] = listColumns.ToArray();

            org.GridColumns = gridColumnsAccount;
            stg.Save(org);
        }
    }
}
