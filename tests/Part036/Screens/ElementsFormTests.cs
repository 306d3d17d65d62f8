using System.Reflection;
using GarraTix;
using Xunit;
using ZennoDor;

namespace Tests.Part036.Screens
{
	public class ElementsFormTests
	{
		// The elements and options forms ask each installed module for its settings' captions by element type; a module
		// class holds captions only for the kinds its module file names, and has none to give for the others (the
		// elements form threw on opening for a device).
		[Fact]
		public void ModuleClassGivesNoCaptionsForAnElementTypeItHoldsNone()
		{
			var type = typeof(ZennoDor.Modules.MainImageSelector.MainImageSelector);
			var info = new ModuleClassInfo(type.GetCustomAttribute<ModuleInfoAttribute>(), ModuleType.MainImageSelector, type, type.Assembly, type.Assembly);

			Assert.Null(info.getSettingsDescriptions(ElementType.Device, SettingsType.IndividualSettings));
		}
	}
}
