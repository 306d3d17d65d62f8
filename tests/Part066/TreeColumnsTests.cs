using System.Linq;
using DBLayer;
using GarraTix;
using Map.Extensions.Models;
using Xunit;

namespace Tests.Part066
{
    public class TreeColumnsTests
    {
        [Fact]
        public void Stored_property_columns_come_checked_with_their_caption_and_width()
        {
            var stored = new StatusColumns
            {
                CarProps = new[] { new PropColumnItem { Name = "VIN", Caption = "Body number", Width = 120, Align = HAlignment.Right } },
                GeoProps = new[] { new PropColumnItem { Name = "Area" } },
            };

            var columns = new JTreeColumns(stored, null);

            var vin = Assert.Single(columns.CarProps);
            Assert.True(vin.Checked);
            Assert.Equal("Body number", vin.Caption);
            Assert.Equal(120, vin.Width);
            Assert.Equal(HAlignment.Right, vin.Align);
            Assert.Equal("Area", Assert.Single(columns.GeoProps).Name);
            Assert.Null(columns.DriverProps);
            Assert.Empty(columns.TextWidths);
        }

        [Fact]
        public void A_status_column_keeps_its_caption_alignment_and_group_through_the_editor()
        {
            var stored = new StatusColumnItem("Speed", "spd", AddValueType.None, "Speed, km/h", HAlignment.Left) { Group = "Motion", Width = 40, Icon = "car" };

            var back = new JStatusColumnInfo(stored).ToStatusColumnItem();

            Assert.Equal("Speed, km/h", back.Caption);
            Assert.Equal(HAlignment.Left, back.Align);
            Assert.Equal("Motion", back.Group);
            Assert.Equal(40, back.Width);
            Assert.Equal("spd", back.Alias);
        }
    }
}
