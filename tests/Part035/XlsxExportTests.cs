using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using DryIoc;
using GarraTix;
using NLog;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Exporters;

namespace Tests.Part035
{
    // The element lists' spreadsheet export: a group picked exports its elements, one row each, with the name in the
    // fourth column; a filter given to Export leaves out the elements it returns true for.
    public class XlsxExportTests : IDisposable
    {
        private readonly IContainer before = GlobalSettings.Container;

        public XlsxExportTests()
        {
            // the sheet is named in the program's language, which the scheme opening registers
            var container = new Container();
            container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ModuleClassInfo>()));
            GlobalSettings.Container = container;
            GlobalSettings.CommonFields.str_Drivers = "Drivers";
        }

        public void Dispose() => GlobalSettings.Container = before;

        private static List<string> ExportedNames(Func<GroupOrElementInfo, bool> filter, bool withHierarchy = false)
        {
            var settings = new GlobalSettings();
            var group = new ElementNode(GroupNodeType.Group, "Staff", null);
            var anna = new ElementNode(GroupNodeType.Element, "Anna", group);
            var boris = new ElementNode(GroupNodeType.Element, "Boris", group);
            group.Children = new GroupOrElementInfo[] { anna, boris };
            settings.Drivers.Set(new[] { group, anna, boris });

            var exporter = new XLSXExporter(ElementType.Drivers, new NullLogger(new LogFactory()));
            exporter.SetFlagExportWithHierarchy(withHierarchy);
            var bytes = exporter.Export(settings, new HashSet<Guid> { group.GUID }, filter);

            using var book = new XLWorkbook(new MemoryStream(bytes));
            return book.Worksheet(1).RowsUsed().Skip(1).Select(r => r.Cell(4).GetString()).ToList();
        }

        [Fact]
        public void Export_WritesEachElementsName()
        {
            Assert.Equal(new[] { "Anna", "Boris" }, ExportedNames(null));
        }

        [Fact]
        public void Export_LeavesOutTheElementsTheFilterNames()
        {
            Assert.Equal(new[] { "Boris" }, ExportedNames(e => e.Name == "Anna"));
        }

        [Fact]
        public void ExportWithHierarchy_KeepsTheElementsAfterOneTheFilterNames()
        {
            Assert.Equal(new[] { "Staff", "Boris" }, ExportedNames(e => e.Name == "Anna", withHierarchy: true));
        }
    }
}
