using System;
using System.Collections.Generic;
using System.IO;
using DryIoc;
using GarraTix;
using Xunit;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice;

namespace Tests.Part036.DataHandler
{
	public class DeviceDataHandlerTests : IDisposable
	{
		private readonly IContainer before = ZennoDor.Classes.GlobalSettings.Container;

		public DeviceDataHandlerTests()
		{
			// the task conditions read their texts from the program's language, which the scheme opening registers
			var container = new Container();
			container.UseInstance<GarraTix.ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ZennoDor.ModuleClassInfo>()));
			ZennoDor.Classes.GlobalSettings.Container = container;
		}

		public void Dispose() => ZennoDor.Classes.GlobalSettings.Container = before;

		private static GarraTix.UI.IZennoDor Shell() => Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
		{
			["get_CommonDataFolder"] = a => "/data",
			["GetAbsoluteFileName"] = a => Path.Combine((string)a[0], (string)a[1]),
			["GetRelativeFileName"] = a => ((string)a[1]).Substring(((string)a[0]).Length + 1),
		});

		// the address base sheet shows the saved way of showing addresses and the bases (absolute), and stores them back
		// (the bases relative to the common data folder)
		[Fact]
		public void AddressBaseSheetKeepsThePriorityAndTheBases()
		{
			var shell = Shell();
			var sheet = new DeviceDataHandlerModComABaseSheet();
			var saved = new ModComSettings { ADisplayPriority = AddressDisplayPriority.GeoFencesOnly, addrSettings = new List<AddrSettings> { new AddrSettings("Addr/a.aga2") } };

			sheet.GetSettings(shell, saved, ElementType.Module, Guid.Empty);
			var edited = new ModComSettings();
			sheet.SetSettings(shell, edited, ElementType.Module, Guid.Empty);

			Assert.Equal(AddressDisplayPriority.GeoFencesOnly, edited.ADisplayPriority);
			Assert.Equal("Addr/a.aga2", Assert.Single(edited.addrSettings).Aga2Location);
		}

		// a task's violation comes back from its sheet with its caption, the message shown and whether it ends the task
		[Fact]
		public void TaskViolationSheetGivesBackTheViolation()
		{
			var sheet = new TaskViolationUC(Shell(), new List<TaskParameterItem>());
			sheet.RestoreSettings(new TaskViolationSettings { ViolationCaption = "Late", ShellText = "Arrived late", BreakTaskOnViolation = true, ConditionsList = new TaskContainerSettings() });

			var violation = sheet.GetSettings();

			Assert.Equal("Late", violation.ViolationCaption);
			Assert.Equal("Arrived late", violation.ShellText);
			Assert.True(violation.BreakTaskOnViolation);
			Assert.NotNull(violation.ConditionsList);
		}
	}
}
