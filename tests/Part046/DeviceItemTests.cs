using System.Collections.Generic;
using AlnoVik;
using GarraTix;
using Xunit;

namespace Tests.Part046
{
    public class DeviceItemTests
    {
        /// <summary>046: a connected device's id carries the online flag in its top bit; name and group come from the tree.</summary>
        [Fact]
        public void The_top_bit_of_a_device_id_marks_it_online_and_the_tree_gives_its_name_and_group()
        {
            var group = new GroupOrElementInfo(GroupNodeType.Group, "Buses", null);
            var items = new Dictionary<int, GroupOrElementInfo> { [5] = new GroupOrElementInfo(GroupNodeType.Element, "Bus 12", group) };

            var online = new AlnoVik.DeviceItem(unchecked((int)0x80000005), items);
            var unknown = new AlnoVik.DeviceItem(7, items);

            Assert.Equal(5, online.ID);
            Assert.True(online.State);
            Assert.Equal("Bus 12", online.Name);
            Assert.Equal("Buses", online.Group);
            Assert.False(unknown.State);
            Assert.Equal("", unknown.Name);
        }
    }
}
