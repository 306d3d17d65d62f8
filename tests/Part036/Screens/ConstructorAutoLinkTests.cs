using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;

namespace Tests.Part036.Screens
{
    /// <summary>
    /// 036 constructor, as a module with selectors in its panel (Fields processing) is installed: its link rows list the
    /// data handler its nested device selector takes (the auto link its link wizard then offers), read from its
    /// AutoLinkedModules as they are sized, instead of stopping at an index past them.
    /// </summary>
    public class ConstructorAutoLinkTests
    {
        static ZennoDor.UI.Classes.InstalledModule Module(Type type, ZennoDor.InstalledModule parent)
        {
            var attribute = (ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true);
            var info = new ModuleClassInfo(attribute, ModuleType.Normal, type, type.Assembly, type.Assembly);
            return new ZennoDor.UI.Classes.InstalledModule(type.Name, Guid.NewGuid(), (IAutoGRAPHModule)Activator.CreateInstance(type), info, parent, null, new GlobalSettings());
        }

        [Fact]
        public void FieldsProcessingsLinkRowsHoldItsNestedSelectorsDataHandler()
        {
            var fields = Module(typeof(AutoGRAPHFieldsProcessing.UI.FieldsProcessingModule), null);
            fields.AddAutoLink(Module(typeof(ZennoDor.UI.Modules.ElementSelector.DeviceSelector), fields));
            fields.AddAutoLink(Module(typeof(ZennoDor.UI.Modules.ElementSelector.GeoFenceSelector), fields));
            fields.CreateAutoLinkedModulesArray();

            using var form = new ZennoDor.UI.ConstructorForm();
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(ZennoDor.UI.ConstructorForm).GetField("selectedModule", Private).SetValue(form, fields);
            typeof(ZennoDor.UI.ConstructorForm).GetMethod("RebuildPropertyLinks", Private).Invoke(form, new object[] { true });

            var links = ((IEnumerable)typeof(ZennoDor.UI.ConstructorForm).GetField("moduleLinks", Private).GetValue(form)).Cast<ZennoDor.UI.ModuleLink>();
            Assert.Equal(fields.AutoLinkedModules.Length, links.Count(l => l.interfaceType == typeof(IDeviceDataHandler)));
        }
    }
}
