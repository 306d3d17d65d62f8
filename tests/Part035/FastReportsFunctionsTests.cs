using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GarraTix;
using Xunit;
using ZennoDor.FastReportsExtFunctions;
using Functions = ZennoDor.UI.FastReportsExtFunctions.FastReportsExtFunctions;

namespace Tests.Part035
{
	public class FastReportsFunctionsTests
	{
		// a report's Prm* function reads the property through the delegate the program sets on FastReportsContainer
		// (AppBootstrap), trying the element types in turn until one gives a value
		[Fact]
		public void APropertyFunctionReadsThroughTheProgramsDelegate()
		{
			var car = Guid.NewGuid();
			var asked = new List<ElementType>();
			FastReportsContainer.GetPropsDelegate = (element, guid, setupMode, all, props, dt) =>
			{
				asked.Add(element);
				if (element == ElementType.Device && guid == car && props[0].name == "Fuel")
					props[0].value = 42;
			};

			Assert.Equal(42, Functions.PrmInt("Fuel", car));
			Assert.Equal(ElementType.Device, asked.Last());
			Assert.Equal("", Functions.PrmString("Fuel", car));
		}

		// the table function hands a report the table's rows
		[Fact]
		public void ATableFunctionGivesTheRows()
		{
			var start = new DateTime(2026, 1, 1);
			FastReportsContainer.GetPropsTableDelegate = (element, guid, setupMode, all, prop, single) =>
			{
				if (element == ElementType.Device)
				{
					var table = new PropertyTable();
					table.addEntry(new PropertyTableItem(start, null, 7.5));
					prop.value = table;
				}
			};

			var row = Assert.Single(Functions.GetPropTable("Tank", Guid.NewGuid()));
			Assert.Equal(start, row.StartDT);
			Assert.Equal(7.5, row.Value);
		}

		// the program's start registers the report functions with FastReport (the ones taking a property's name)
		[Fact]
		public void TheStartRegistersTheFunctions()
		{
			Functions.RegisterFastReportsFunctions();

			var field = typeof(FastReport.Utils.RegisteredObjects).GetField("functions", BindingFlags.NonPublic | BindingFlags.Static);
			var added = ((List<KeyValuePair<string, MethodInfo>>)field.GetValue(null)).Where(f => f.Value.DeclaringType == typeof(Functions)).Select(f => f.Value.Name).ToList();
			Assert.Contains("PrmBool", added);
			Assert.Contains("PrmImageOnDate", added);
			Assert.Contains("GetPropTable", added);
		}
	}
}
