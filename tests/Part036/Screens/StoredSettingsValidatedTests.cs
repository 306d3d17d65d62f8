using System;
using System.Collections.Generic;
using System.Reflection;
using DryIoc;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI;

namespace Tests.Part036.Screens
{
	/// <summary>
	/// The elements form's apply stores its nodes and has their modules validate the stored settings, as the scheme's
	/// load does: the stored settings are copies that carry no compiled parameter (a parameter given before a reopen read 0).
	/// </summary>
	public class StoredSettingsValidatedTests : IDisposable
	{
		private readonly IContainer before = ZennoDor.Classes.GlobalSettings.Container;
		private readonly ZennoDor.UI.Classes.GlobalSettings previous = AppBootstrap.AppSettings;

		public StoredSettingsValidatedTests()
		{
			var container = new Container();
			container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ModuleClassInfo>()));
			ZennoDor.Classes.GlobalSettings.Container = container;
		}

		public void Dispose()
		{
			ZennoDor.Classes.GlobalSettings.Container = before;
			AppBootstrap.AppSettings = previous;
		}

		[Fact]
		public void TheStoredGroupSettings_AreValidatedByTheirModule()
		{
			var validated = new List<object>();
			var module = Fake<GarraTix.IAutoGRAPHModule>.Create(new Dictionary<string, Func<object[], object>>
			{
				["SettingsObjectValidate"] = args => { validated.Add(args[1]); return new SettingsValidateResult(false, args[1]); },
			});
			var type = typeof(ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler);
			var info = new ModuleClassInfo((ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true), ModuleType.DeviceDataHandler, type, type.Assembly, type.Assembly);
			var settings = new ZennoDor.UI.Classes.GlobalSettings();
			settings.installedModules.Add(new ZennoDor.UI.Classes.InstalledModule("DDH", Guid.NewGuid(), module, info, null, null, settings));
			AppBootstrap.AppSettings = settings;
			IAutoGRAPHSettings[] calc = { new CalcPrmsSettings() };
			var root = new ElementTreeViewNode { Name = "root", ID = Guid.NewGuid(), Type = GroupNodeType.Group, isSettingsCopied = true };
			root.GrpComSettings.Settings = new Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]> { [info] = calc };

			using var form = new ElementsForm();
			typeof(ElementsForm).GetField("nodesById", BindingFlags.Instance | BindingFlags.NonPublic)
				.SetValue(form, new Dictionary<Guid, ElementTreeViewNode> { [root.ID] = root });
			const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			var selected = (MemberInfo)typeof(ElementsForm).GetProperty("SelectedElementType", any) ?? typeof(ElementsForm).GetField("SelectedElementType", any);
			if (selected is PropertyInfo property) property.SetValue(form, ElementType.Devices); else ((FieldInfo)selected).SetValue(form, ElementType.Devices);
			typeof(ElementsForm).GetMethod("StoreElementNodes", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);

			Assert.Contains(calc, validated);
		}
	}
}
