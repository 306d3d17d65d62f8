using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.ModuleProviders;
using Xunit;
using ZennoDor.Modules.TechControl;

namespace Tests.Part036.Modules
{
	public class TechControlTests
	{
		// the device's properties as the properties registry keeps them, by name
		private readonly Dictionary<string, object> store = new Dictionary<string, object>();

		private static readonly Guid Device = Guid.NewGuid();

		private static readonly TechControlParameter Mileage = new TechControlParameter { Name = "Mileage", interval = 1000 };

		private static readonly InspectedObject Engine = new InspectedObject { Name = "Engine", Parameters = new[] { Mileage } };

		private TechControl Open()
		{
			object Read(object[] args)
			{
				var property = (RegistryProperty)args[3];
				property.value = store.TryGetValue(property.name, out var value) ? value : null;
				return null;
			}
			object Write(object[] args)
			{
				foreach (var property in args[2] as RegistryProperty[] ?? new[] { (RegistryProperty)args[2] })
					store[property.name] = property.value;
				return null;
			}
			var registry = Fake<IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetProps"] = Read,
				["GetPropsTable"] = Read,
				["SetProps"] = Write,
			});
			var shell = Fake<IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_PropertiesRegistry"] = args => registry,
				["GetInspectedObjects"] = args => new[] { Engine },
			});
			return new TechControl(shell);
		}

		// what is left to the next inspection: the mileage at the last inspection plus the interval, less the mileage now;
		// the inspection is listed in the history, and once deleted the interval counts from zero again
		[Fact]
		public void LeftValueCountsFromTheLastInspection()
		{
			var tc = Open();
			var date = new DateTime(2026, 1, 10, 8, 0, 0, DateTimeKind.Utc);
			tc.CreateInspectionProperties(Device, new[] { new PrmMileage("Mileage", date, 400) }, new Dictionary<string, double>(), new[] { Engine }, date, "TO-1", "oil");

			var now = new[] { new PrmMileage("Mileage", DateTime.UtcNow, 700) };
			Assert.Equal(700, tc.GetLeftValue(Device, Engine, Mileage, now));
			var history = tc.GetInspectionsHistory(Device);
			Assert.Equal(new[] { "TO-1" }, history.Select(h => h.Name));
			Assert.Contains("Engine", history[0].Objects);

			tc.DeleteInspections(Device, history);
			Assert.Empty(tc.GetInspectionsHistory(Device));
			Assert.Equal(300, tc.GetLeftValue(Device, Engine, Mileage, now));
		}

		// the tech control editor keeps a date interval as it was stored: 13.01 is a year, a month and a day
		[Fact]
		public void TheEditorReadsADateIntervalWithItsDays()
		{
			var stored = new InspectedObject { Name = "Body", Parameters = new[] { new TechControlParameter { Name = "DateTime", interval = 13.01 } } };
			var edited = new ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.InspectedObjectViewModel(stored);
			Assert.Equal(new TimeSpan(1, 1, 1, 0), edited.Parameters[0].Interval);
			Assert.Equal(13.01, edited.ToInspectedObject().Parameters[0].Interval);
		}
	}
}
