using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraTix;
using GarraTix.ModuleProviders;
using Xunit;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler;

namespace Tests.Part037
{
	public class GFControlSheetTests
	{
		// typing into a value the element inherits from its group makes it the element's own: the sheet unlocks the
		// editor and writes that property alone, as not inherited, to the properties registry
		[Fact]
		public void TypingIntoAnInheritedValueSavesItAsTheElementsOwn()
		{
			RegistryProperty[] saved = null;
			var registry = Fake<IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetProps"] = args => { foreach (var p in (RegistryProperty[])args[3]) { p.value = 4m; p.inherited = true; } return null; },
				["SetProps"] = args => { saved = (RegistryProperty[])args[2]; return null; },
			});
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_PropertiesRegistry"] = _ => registry,
				["GetElementNodeInfo"] = _ => new GroupOrElementInfo { Parent = new GroupOrElementInfo() },
			});
			using var sheet = new DeviceDataHandlerGrpComOptGFControlSheet();
			sheet.GetSettings(shell, new GFSpeedCtrlSettings(), ElementType.None, Guid.NewGuid());
			var edit = Edits(sheet).Single(e => (string)e.Tag == "SpeedControl.INTC");
			Assert.True(edit.Properties.ReadOnly);

			typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(edit, new object[] { new KeyPressEventArgs('7') });

			Assert.False(edit.Properties.ReadOnly);
			var own = Assert.Single(saved);
			Assert.Equal("SpeedControl.INTC", own.name);
			Assert.False(own.inherited);
			Assert.Equal(4m, own.value);

			// the keys typed next reach the editor again
			var next = new[] { new KeyPressEventArgs('8'), new KeyPressEventArgs('9') };
			foreach (var key in next)
				typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(edit, new object[] { key });
			Assert.Contains(next, key => !key.Handled);
		}

		private static IEnumerable<BaseEdit> Edits(Control control) =>
			control.Controls.Cast<Control>().SelectMany(c => c is BaseEdit edit ? new[] { edit } : Edits(c));
	}
}
