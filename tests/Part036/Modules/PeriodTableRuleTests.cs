using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using DevExpress.XtraGrid.Views.Base;
using GarraTix;
using Xunit;
using ZennoDor.UI.Modules.PropertiesRegistry;

namespace Tests.Part036.Modules
{
	public class PeriodTableRuleTests
	{
		private static readonly DateTime Start = new DateTime(2026, 12, 14, 10, 0, 0, DateTimeKind.Utc);

		// the period table of a property (the value editor's ellipsis button) checks a row as its grid leaves it
		private static bool Validate(PropertiesRegistryTableForm form, PropertyTableItem row)
		{
			var view = typeof(PropertiesRegistryTableForm).GetField("gridView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			var e = new ValidateRowEventArgs(0, row);
			typeof(PropertiesRegistryTableForm).GetMethod("gridView1_ValidateRow", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { view, e });
			return e.Valid;
		}

		private static PropertiesRegistryTableForm Open(PropType type = PropType.Int32)
		{
			var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["GetDeviceTimeZone"] = a => TimeZoneInfo.Utc });
			var device = Guid.NewGuid();
			return new PropertiesRegistryTableForm(shell, device, device, new PropertyTable(type), "P66");
		}

		// a period whose end is not after its start is refused; one whose end is after it is kept
		[Fact]
		public void EndNotAfterStartIsRefused()
		{
			using (var form = Open())
			{
				Assert.False(Validate(form, new PropertyTableItem(Start, Start.AddDays(-1), 5)));
				Assert.False(Validate(form, new PropertyTableItem(Start, Start, 5)));
				Assert.True(Validate(form, new PropertyTableItem(Start, Start.AddDays(1), 5)));
			}
		}

		// a period that overlaps another row's is refused
		[Fact]
		public void OverlappingPeriodIsRefused()
		{
			using (var form = Open())
			{
				var rows = (BindingList<PropertyTableItem>)typeof(PropertiesRegistryTableForm).GetField("_bindingList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				rows.Add(new PropertyTableItem(Start, Start.AddDays(2), 5));
				var row = new PropertyTableItem(Start.AddDays(1), Start.AddDays(3), 6);
				rows.Add(row);
				Assert.False(Validate(form, row));
			}
		}

		// the period table of a tare property that has no period yet opens empty (no calibration table to open)
		[Fact]
		public void AnEmptyTareTableOpens()
		{
			using (var form = Open(PropType.RegistryValueTable))
				typeof(PropertiesRegistryTableForm).GetMethod("PropertiesRegistryTableForm_Shown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
		}
	}
}
