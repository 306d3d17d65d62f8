using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using CLConverter.SchemaConverter;
using DryIoc;
using GarraTix;
using Ionic.Zip;
using NLog;
using Xunit;
using ZennoDor;
using ZennoDor.SchemeStorage;

namespace Tests.Part003
{
    /// <summary>
    /// The converters' own rules for the template and the scheme they write (SchemaConvertBase): a scheme's images are
    /// pointed at the converter's temp folder, and a template that is missing or holds no scheme store gives nothing.
    /// </summary>
    public class SchemaConvertRulesTests
    {
        private sealed class Converter : SchemaConvertBase
        {
            internal Converter(IResolver resolver) : base(resolver, new NullLogger(new LogFactory()), null, false, "", false) { }

            internal override void Process(string targetSchema, string[] iniFiles, string renameTo, SchemeOpeningResult sor) { }

            internal byte[] Fix(byte[] scheme) => fixSchemaSettings(scheme);
        }

        private static Converter Make()
        {
            var container = new Container();
            container.UseInstance(Fake<IStorage>.Create(new Dictionary<string, Func<object[], object>>()));
            container.UseInstance(Fake<IElementSerializer>.Create(new Dictionary<string, Func<object[], object>>()));
            return new Converter(container);
        }

        [Fact]
        public void The_scheme_s_images_are_pointed_at_the_converter_s_temp_folder()
        {
            var scheme = "<Scheme><USER_image Source=\"/pics/logo.png\" Id=\"1\" /><Node>kept</Node></Scheme>";

            var doc = XDocument.Parse(Encoding.UTF8.GetString(Make().Fix(Encoding.UTF8.GetBytes(scheme))).TrimStart('\uFEFF'));

            var sep = Path.DirectorySeparatorChar;
            Assert.Equal("Images" + sep + "Temp" + sep + "logo.png", (string)doc.Root.Element("USER_image").Attribute("Source"));
            Assert.Equal("1", (string)doc.Root.Element("USER_image").Attribute("Id"));
            Assert.Equal("kept", (string)doc.Root.Element("Node"));
        }

        [Fact]
        public void A_template_that_is_missing_or_holds_no_scheme_store_gives_nothing()
        {
            var dir = Path.Combine(Path.GetTempPath(), "tpl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                using (var zip = new ZipFile())
                {
                    zip.AddEntry("devices1", new byte[] { 1 });
                    zip.AddEntry(Guid.NewGuid() + ".xml", new byte[] { 1 });
                    zip.Save(Path.Combine(dir, "plain.bundle"));
                }

                Assert.Null(Make().LoadTemplates(dir, "missing"));
                Assert.Null(Make().LoadTemplates(dir, "plain"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
