using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DryIoc;
using GarraTix;
using GarraTix.ModuleProviders;
using MsgPack.Serialization;
using Xunit;
using ZennoDor;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.SchemeStorage;
using ZennoDor.UI.Modules.DeviceDataHandler;

namespace Tests.Reopen89
{
	/// <summary>
	/// A reopened scheme's parameters sheet: the group's parameter, saved and read back by the element serializer as the
	/// scheme storage does, is listed in the sheet's tree (the elements form's root, "Parameters processing", second tab).
	/// </summary>
	public class ReopenedSheetTests : IDisposable
	{
		private readonly IContainer before = ZennoDor.Classes.GlobalSettings.Container;

		public ReopenedSheetTests()
		{
			var container = new Container();
			container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ModuleClassInfo>()));
			ZennoDor.Classes.GlobalSettings.Container = container;
		}

		public void Dispose() => ZennoDor.Classes.GlobalSettings.Container = before;

		[Fact]
		public void ASavedParameter_IsListedInTheSheetOfTheReopenedScheme()
		{
			var serializer = new ElementSerializer(new MsgPackElementSettingsSerializer(MessagePackSerializer.Get<AutoGRAPHSettings[]>(new SerializationContext
			{
				SerializerOptions = { DisableRuntimeCodeGeneration = true },
				DefaultDateTimeConversionMethod = DateTimeConversionMethod.Native,
				SerializationMethod = SerializationMethod.Map
			})));
			var parameter = new DeviceParameter { name = "spd", list = DevPrmsType.Const, expression = "NextSpeed", returnType = ReturnType.Double };
			var root = new GroupStore { Name = "", GUID = Guid.NewGuid(), GrpComSettings = new[] { new CustomStoreModuleClass("DeviceDataHandler", new[] { new AutoGRAPHSettings(new CalcPrmsSettings { parameters = new DeviceParametersGroup[] { parameter } }) }) } };
			GroupStore loaded;
			using (var ms = new MemoryStream(serializer.Serialize(root)))
				loaded = serializer.Deserialize(ms);
			var settings = (CalcPrmsSettings)loaded.GrpComSettings.Single().NewSettings.Single().Settings;

			var registry = Fake<IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>> { ["GetPropTypes"] = args => new Dictionary<string, PropType>() });
			var shell = Tests.PluginUI.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_PropertiesRegistry"] = args => registry,
				["GetMySettings"] = args => new IAutoGRAPHSettings[] { new CorrByPrmsSettings() },
			});
			var sheet = new DeviceDataHandlerGrpComOptPrmsPropsSheet { Synchronizer = new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer(new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler()), ShellHost = shell };
			sheet.ApplyImageCollections(new GarraTix.Extenders.ImageCollection(), new GarraTix.Extenders.ImageCollection());
			sheet.GetSettings(shell, settings, ElementType.Device, loaded.GUID);
			using (var form = new Form())
			{
				sheet.Dock = DockStyle.Fill;
				form.Controls.Add(sheet);
				form.Show();
				Application.DoEvents();

				var tree = (DevExpress.XtraTreeList.TreeList)typeof(DeviceDataHandlerGrpComOptPrmsPropsSheet).GetField("parametersTree", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sheet);
				var node = Assert.Single(tree.Nodes.Where(n => (n.Tag as DeviceParameter)?.name == "spd"));
				Assert.True(node.Visible);
			}
		}
	}
}
