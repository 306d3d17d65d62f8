using System;
using System.Collections.Generic;
using System.Linq;
using DBLayer;
using GarraTix;
using Map.Extensions.Builders;
using Xunit;

namespace Tests.Part066
{
    public class VirtualTreeTests
    {
        [Fact]
        public void A_virtual_folder_lists_its_children_groups_first_and_a_bound_group_shows_its_own_members()
        {
            var depot = new DBGeoObject { ID = 10, UID = Guid.NewGuid(), Name = "Depot", Type = GroupNodeType.Group };
            var yard = new DBGeoObject { ID = 11, UID = Guid.NewGuid(), Name = "Yard", Type = GroupNodeType.Group, IDG = 10 };
            var empty = new DBGeoObject { ID = 12, UID = Guid.NewGuid(), Name = "Empty", Type = GroupNodeType.Group };
            var items = new DBVirtualItemBase[]
            {
                new DBVirtualTreeGFItem { ID = 1, UID = Guid.NewGuid(), Name = "Zones" },
                new DBVirtualTreeGFItem { ID = 2, UID = Guid.NewGuid(), Name = "B virtual", IDP = 1 },
                new DBVirtualTreeGFItem { ID = 3, UID = Guid.NewGuid(), Name = "A bound", IDP = 1, IDITEM = 10 },
                new DBVirtualTreeGFItem { ID = 4, UID = Guid.NewGuid(), Name = "C bound", IDP = 1, IDITEM = 12 },
            };

            var tree = new VirtualTreeBuilderGF(null, null, new Dictionary<int, DBGeoObject> { [10] = depot, [11] = yard, [12] = empty }).Build(items);

            var root = Assert.Single(tree);
            Assert.True(root.virt);
            Assert.Equal(new[] { "A bound", "B virtual", "C bound" }, root.items.Select(p => p.text));
            var bound = root.items[0];
            Assert.Equal(depot.UID.ToString(), bound.id);
            Assert.False(bound.virt);
            Assert.Equal(root.id, bound.parentId);
            Assert.Equal(yard.UID.ToString(), Assert.Single(bound.items).id);
            // a bound group without members carries no items
            Assert.Null(root.items[2].items);
        }
    }
}
