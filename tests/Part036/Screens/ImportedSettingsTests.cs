using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using DryIoc;
using GarraTix;
using Polenter.Serialization;
using Xunit;
using ZennoDor;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI;

namespace Tests.Part036.Screens
{
	/// <summary>
	/// A device's settings imported from a file (its element settings entry, written as the program writes them) land on
	/// the node for the installed module they name: the import put the stored wrappers' casts, all null, in their place.
	/// An entry naming a type that no settings hold (System.Version) is refused.
	/// </summary>
	public class ImportedSettingsTests : IDisposable
	{
		private readonly IContainer before = ZennoDor.Classes.GlobalSettings.Container;
		private readonly ZennoDor.UI.Classes.GlobalSettings previous = AppBootstrap.AppSettings;
		private readonly ZennoDor.UI.Classes.InstalledModule viewer;

		public ImportedSettingsTests()
		{
			var container = new Container();
			container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ModuleClassInfo>()));
			ZennoDor.Classes.GlobalSettings.Container = container;
			var type = typeof(ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler);
			var info = new ModuleClassInfo((ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true), ModuleType.DeviceDataHandler, type, type.Assembly, type.Assembly);
			var settings = new ZennoDor.UI.Classes.GlobalSettings();
			viewer = new ZennoDor.UI.Classes.InstalledModule("Viewer", Guid.NewGuid(), Fake<IAutoGRAPHModule>.Create(new Dictionary<string, Func<object[], object>>()), info, null, null, settings);
			settings.installedModules.Add(viewer);
			AppBootstrap.AppSettings = settings;
		}

		public void Dispose()
		{
			ZennoDor.Classes.GlobalSettings.Container = before;
			AppBootstrap.AppSettings = previous;
		}

		// the entry's key and the device's style name, as the program's string reader gives them
		private static string Str(int id) =>
			(string)typeof(ElementsForm).Assembly.GetType("ResourceStrings").GetMethod("DecryptString", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { "", id });

		private static bool Import(ElementTreeViewNode node, object entry)
		{
			string text;
			using (var ms = new MemoryStream())
			{
				new SharpSerializer(ZennoDor.Classes.GlobalSettings.serializerXmlSettings).Serialize(entry, ms);
				ms.Position = 0;
				text = new StreamReader(ms).ReadToEnd();
			}
			var properties = new Dictionary<string, string> { [Str(60745) + "settings"] = text };
			using var form = new ElementsForm { SelectedElementType = ElementType.Device };
			var apply = typeof(ElementsForm).GetMethod("ApplyImportedSettings", BindingFlags.Instance | BindingFlags.NonPublic);
			return (bool)apply.Invoke(form, new object[] { node, Str(62941), properties, 0, true, null });
		}

		[Fact]
		public void StoredDeviceSettings_LandOnTheNodeForTheirModule()
		{
			var calc = new OnlineCalcSettings { fixedPeriodHours = 7 };
			var stored = new ElementSettingsStore { ElmIndSettings = new[] { new CustomSettingsStore { ModuleName = "Viewer", NewSettings = new[] { new AutoGRAPHSettings(calc) } } } };
			var node = new ElementTreeViewNode { Name = "Truck", ID = Guid.NewGuid(), Type = GroupNodeType.Element };

			Assert.True(Import(node, stored));

			var imported = Assert.IsType<OnlineCalcSettings>(Assert.Single(node.ElmIndSettings.Settings[viewer]));
			Assert.Equal(7, imported.fixedPeriodHours);
		}

		[Fact]
		public void AnEntryNamingATypeNoSettingsHold_IsRefused()
		{
			var node = new ElementTreeViewNode { Name = "Truck", ID = Guid.NewGuid(), Type = GroupNodeType.Element };

			var ex = Assert.Throws<TargetInvocationException>(() => Import(node, new Version(1, 2)));

			Assert.IsType<SerializationException>(ex.InnerException);
		}

		// an element's common settings entry is read by the import worker (ElementsForm.Export) on its own
		[Fact]
		public void ACommonSettingsValue_ReadsBack_AndOneNamingATypeNoSettingsHold_ReadsAsNothing()
		{
			Assert.Equal("Depot", ZennoDor.Extenders.GlobalSettingsExtenders.DeserializeSettings(ZennoDor.Extenders.GlobalSettingsExtenders.SerializeSettings("Depot")));
			Assert.Equal(2.5, ZennoDor.Extenders.GlobalSettingsExtenders.DeserializeSettings(ZennoDor.Extenders.GlobalSettingsExtenders.SerializeSettings(2.5)));

			Assert.Null(ZennoDor.Extenders.GlobalSettingsExtenders.DeserializeSettings(ZennoDor.Extenders.GlobalSettingsExtenders.SerializeSettings(new Version(1, 2))));
		}
	}
}
