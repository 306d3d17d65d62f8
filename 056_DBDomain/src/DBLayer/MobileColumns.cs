using System;
using System.Linq;

namespace DBLayer
{
    /// <summary>
    /// Column layout of the mobile view, stored as JSON; Default is written into Org by migration
    /// 20160112.
    /// </summary>
    public class MobileColumns
    {
        public static MobileColumns Default => new MobileColumns();

        /// <summary>The columns of each stage, one entry a stage.</summary>
        public MobileColumnItems[] Items { get; set; } = new MobileColumnItems[0];

        public void Remove(string stage)
        {
            Items = (Items ?? new MobileColumnItems[0]).Where(p => p.Stage != stage).ToArray();
        }

        public void Set(string stage, MobileColumnItem[] items)
        {
            Remove(stage);
            Items = Items.Concat(new[] { new MobileColumnItems(stage, items) }).ToArray();
        }
    }
}
