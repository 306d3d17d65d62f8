// Part 038/039: the Skywave module's group settings (038 GrpComSettings: the message list, the station's login and
// the gateway) reach a device list's group where the host makes a node's group settings (035 fillSettingsLists:
// CommonSettings), the kind 039's panel reads them back under (GetMySettings(CommonSettings, Device)).
using System;
using AutoGRAPHSkywave;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;

namespace Tests.Part039
{
	public class SkywaveGroupSettingsTests
	{
		[Fact]
		public void TheRootGroupGetsTheSkywaveSettings()
		{
			var type = typeof(AutoGRAPHSkywave.UI.SkywavePanel).Assembly.GetType("SkywaveModuleViewer");
			var attribute = (ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true);
			var info = new ModuleClassInfo(attribute, ModuleType.Normal, type, type.Assembly, type.Assembly);
			var module = new InstalledModule("Skywave", Guid.NewGuid(), (IAutoGRAPHModule)Activator.CreateInstance(type, true), info, null, null, new GlobalSettings());
			var group = new ModuleClassSettings();

			Assert.True(group.addNewSettings(module, SettingsType.CommonSettings, ElementType.Device, true));
			Assert.IsType<GrpComSettings>(Assert.Single(group.Settings[info]));
		}
	}
}
