using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using DryIoc;
using GarraTix;
using ZennoDor;
using Xunit;

namespace Tests.Part035
{
    // A command member shows the title and description of its AGInfo attribute until a translation
    // file gives its own (attributes named "AGInfoAttribute.Title"/".Description"); an empty or
    // missing translation keeps the text it had.
    public class CommandTranslationTests
    {
        [Fact]
        public void Translate_ReplacesOnlyTheTextsTheTranslationGives()
        {
            var info = new MemberClassInfo("AG_ZERO1", MemberTypes.Custom, new AGInfoAttribute("Zero check", "Tells whether the value is zero"), null);
            var doc = new XmlDocument();
            var element = doc.CreateElement("member");
            element.SetAttribute("AGInfoAttribute.Title", "Nullprüfung");
            element.SetAttribute("AGInfoAttribute.Description", "");

            info.translate(element);

            Assert.Equal("Nullprüfung", info.Title);
            Assert.Equal("Tells whether the value is zero", info.Description);
        }

        // A module's node in the translation file gives its elements' setting captions by kind: an axis's subsystem label
        // and minimum value are its own, not the maximum value's and the description's.
        [Fact]
        public void Translate_GivesTheAxisCaptionsUnderTheirOwnKinds()
        {
            var before = ZennoDor.Classes.GlobalSettings.Container;
            var container = new Container();
            container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ModuleClassInfo>()));
            ZennoDor.Classes.GlobalSettings.Container = container;
            try
            {
                var type = typeof(ZennoDor.Modules.MainImageSelector.MainImageSelector);
                var info = new ModuleClassInfo(type.GetCustomAttribute<ModuleInfoAttribute>(), ModuleType.MainImageSelector, type, type.Assembly, type.Assembly);
                var doc = new XmlDocument();
                doc.LoadXml("<module><Axis><SubsystemLabel Text=\"Engine\" /><MinimumValue Text=\"Idle\" /></Axis></module>");

                info.translate(doc.DocumentElement);

                Assert.Equal(new[] { "Engine" }, info.getSettingsDescriptions(ElementType.Axis, SettingsType.SubsystemLabel));
                Assert.Equal(new[] { "Idle" }, info.getSettingsDescriptions(ElementType.Axis, SettingsType.MinimumValue));
                Assert.Null(info.getSettingsDescriptions(ElementType.Axis, SettingsType.MaximumValue));
            }
            finally
            {
                ZennoDor.Classes.GlobalSettings.Container = before;
            }
        }
    }
}
