using System;
using GarraTix;
using Xunit;
using ZennoDor.Extenders;

namespace Tests.Part036.Modules
{
	public class RegistryPropertyCopyTests
	{
		// the settings serializer copies a registry property (CloneObject, as the tech control and the registry's sheets
		// copy one) with its name, kind, comment and its table of values
		[Fact]
		public void CloneKeepsNameValueAndTable()
		{
			var table = new PropertyTable(PropType.VT_FLOAT);
			table.addEntry(new PropertyTableItem(new DateTime(2026, 1, 10, 8, 0, 0, DateTimeKind.Utc), null, 400m) { comment = "TO-1" });
			var property = new RegistryProperty("Engine.Mileage") { type = PropType.VT_FLOAT, value = table, comment = "km", IsReadOnly = true };

			var copy = property.CloneObject();

			Assert.NotSame(property, copy);
			Assert.Equal("Engine.Mileage", copy.name);
			Assert.Equal(PropType.VT_FLOAT, copy.type);
			Assert.Equal("km", copy.comment);
			var entry = Assert.Single(((PropertyTable)copy.value).Entries);
			Assert.Equal(400m, entry.value);
			Assert.Equal("TO-1", entry.comment);
			Assert.Equal(new DateTime(2026, 1, 10, 8, 0, 0, DateTimeKind.Utc), entry.startDT);
		}
	}
}
