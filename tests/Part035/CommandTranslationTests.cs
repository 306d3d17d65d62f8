using System.Reflection;
using System.Xml;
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
    }
}
