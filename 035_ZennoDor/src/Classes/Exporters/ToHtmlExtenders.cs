/*
 * Extension methods that turn module lists, member groups, example groups, prefix groups, format
 * lists and operation groups into HTML. Each ToHtmlTable overload builds an in-memory XML tree
 * whose root holds header elements followed by group or item elements. It then passes that tree to
 * Transform with the name of an embedded XSL stylesheet. Transform compiles the stylesheet from
 * the assembly resources, runs it and returns the result as a string, so each overload depends on
 * its stylesheet matching the element and attribute names it emits.
 */
using GarraTix;
using ZennoDor.Extenders;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace ZennoDor.Classes.Exporters
{
    /// <summary>
    /// класс методов расширения для XDocument и списков модулей
    /// </summary>
    public static class ToHtmlExtenders
    {
        /// <summary>
        /// применение шаблона xsl к xml
        /// </summary>
        /// <param name="templateName"></param>
        /// <returns></returns>
        public static string Transform(this XDocument doc, string templateName)
        {
            // The transform output is collected in memory and only turned into a string after the
            // transform has finished writing it.
            using (MemoryStream mem = new MemoryStream())
            {
                // A new XslCompiledTransform is compiled on every call, so repeated exports
                // recompile the stylesheet each time.
                XslCompiledTransform transform = new XslCompiledTransform();
                // The resource name is "ZennoDor." plus templateName, for example
                // "ZennoDor.Templates.toHtmlGroups.xsl". That resource must be embedded in this
                // assembly, or the returned stream is null and the StreamReader constructor
                // throws.
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("ZennoDor." + templateName))
                using (StreamReader sr = new StreamReader(stream))
                {
                    transform.Load(new XmlTextReader(sr));                 
                }
                
                // No stylesheet parameters are passed; the XSL sees only the nodes of doc.
                transform.Transform(doc.CreateNavigator(), new XsltArgumentList(), mem);
                
                // The output bytes are treated as UTF-8 and re-encoded into Encoding.Default, the
                // system's default encoding, before being decoded back to a string with that same
                // encoding.
                var b = Encoding.Convert(Encoding.UTF8, Encoding.Default, mem.ToArray());
                string com = Encoding.Default.GetString(b);
                // The first character of the result is always dropped. If the transform produced
                // no output, Substring(1) on an empty string throws.
                return (com.Substring(1));
            }
        }
        /// <summary>
        /// перобразование списка модулей в таблицу (html-код)
        /// </summary>
        /// <param name="availableModules">список модулей</param>
        /// <param name="arr_AvModulesHeaders">массив заголовков модулей</param>
        /// <returns></returns>
        public static string ToHtmlTable(this IEnumerable<ModuleClassInfo> availableModules, bool LTR, string[] arr_AvModulesHeaders, string str_BuiltInModules)
        {
            // Only modules with a non-empty GroupName are grouped here. GroupBy keeps groups in
            // the order each name first appears, and each module becomes a "module" element
            // carrying its name, type, interface list (empty when null) and description.
            var modsByGroupNames = availableModules.Where(a => !String.IsNullOrEmpty(a.GroupName)).GroupBy(a => a.GroupName).Select(a =>
            new XElement("grp", new XAttribute("name", a.Key), a
                .Select(m => new XElement("module",
                    new XAttribute("name", m.ModuleName),
                    new XAttribute("type", m.TypeFullName),
                    new XAttribute("interfaces", m.Type.getInterfacesList() ?? ""),
                    new XAttribute("description", m.Description)
                ))
                .ToArray()
            ));
            // Modules with a null or empty GroupName are gathered into one leading "grp" named
            // str_BuiltInModules. That group is emitted even when it has no modules. The named
            // groups follow it; for modules A (no group), B ("X") and C ("X"), the order is
            // builtIn[A], then X[B, C].
            var modsWithoutGroupName = new XElement[] { new XElement("grp", new XAttribute("name", str_BuiltInModules), availableModules.Where(a => String.IsNullOrEmpty(a.GroupName)).Select(a =>
            new XElement("module", new XAttribute("name", a.ModuleName), new XAttribute("type", a.TypeFullName), new XAttribute("interfaces", a.Type.getInterfacesList() ?? ""), new XAttribute("description", a.Description))))}
            .Concat(modsByGroupNames).ToArray();
            // Header strings come first as "headerAM" elements, then all groups, under the single
            // root "arrAvModules".
            var avmodp = new XDocument(
                    new XElement("arrAvModules", arr_AvModulesHeaders.Select(a => new XElement("headerAM", a)).ToArray(),
                    modsWithoutGroupName));
            return (avmodp.Transform("Templates.toHtmlAvModules.xsl"));
        }
        /// <summary>
        /// перобразование списка параметров методов/свойств в таблицу (html-код)
        /// </summary>
        /// <param name="members">список параметров, параметры сгруппированы</param>
        /// <param name="arr_ParametersHeaders"></param>
        /// <returns></returns>
        public static string ToHtmlTable(this List<Tuple<string, IEnumerable<GarraTix.AGBaseMember>>> members, string[] arr_ParametersHeaders)
        {
            // Each tuple becomes a "pgroup" whose description is Item1. Each member's kind is cast
            // to int and used as an index into str_ValueKindsDesc, so every kind value must fall
            // within that array. Each description entry is an array: with one element only "text"
            // is set, otherwise element 0 is "text" and element 1 is "translation".
            var avmodp = new XDocument(
                    new XElement("arrGroups", new object[]
                    {
                        arr_ParametersHeaders.Select(a=>new XElement("headerGr",a)).ToArray(),
                        members.Select(a=>new XElement("pgroup", new XAttribute("description", a.Item1), a.Item2.Select(m =>
                                new XElement("arg", new XAttribute("title", m.title),new XAttribute("name", m.name),
                                    new XAttribute("returnType", m.returnType),
                                    new XAttribute("kind", GlobalSettings.CommonFields.str_ValueKindsDesc[(int)m.kind]),
                                    new XAttribute("shortDescr", m.fullDescription),
                                    new XElement("description", m.description.Select(desc => desc.Length==1? new XElement("para", new XAttribute ("text",desc[0])) :
                                     new XElement("para",new XAttribute ("text",desc[0]), new XAttribute("translation", desc[1]))).ToArray()))).ToArray()))
                    }));
            return (avmodp.Transform("Templates.toHtmlGroups.xsl"));
        }
        /// <summary>
        /// перобразование списка методов/свойств в таблицу (html-код)
        /// </summary>
        /// <param name="members">список параметров, параметры сгруппированы</param>
        /// <param name="arr_ParametersHeaders"></param>
        /// <returns></returns>
        public static string ToHtmlTable(this List<Tuple<string, IEnumerable<GarraTix.AGBaseMemberExample>>> members, string[] arr_ParametersHeaders)
        {
            // Same shape as the member table, but with "agroup"/"asec" elements and "original"
            // instead of "text". The examples are joined with the literal six-character text
            // backslash-t backslash-r backslash-n, so ["a","b"] becomes a\t\r\nb. Aggregate
            // without a seed throws if a member has no examples.
            var avmodp = new XDocument(
                    new XElement("arrGroups", new object[]
                    {
                        arr_ParametersHeaders.Select(a=>new XElement("headerGr",a)).ToArray(),
                        members.Select(a=>new XElement("agroup", new XAttribute("description", a.Item1), a.Item2.Select(m =>
                                new XElement("asec", new XAttribute("title", m.title),
                                    new XAttribute("examples", m.examples.Aggregate((res, next) => res + "\\t\\r\\n" + next)),
                                    new XAttribute("returnType", m.returnType),
                                    new XAttribute("kind", GlobalSettings.CommonFields.str_ValueKindsDesc[(int)m.kind]),
                                    new XAttribute("shortDescr", m.fullDescription),
                                    new XElement("description", m.description.Select(desc=> desc.Length==1? new XElement("para", new XAttribute("original", desc[0])) :
                                     new XElement("para", new XAttribute("original", desc[0]), new XAttribute("translation", desc[1]))).ToArray()))).ToArray()))
                    }));
            // Each "&#10;" in the transformed text becomes "&#10;&#13;", so every line feed
            // reference gains a following carriage return reference.
            return (avmodp.Transform("Templates.toHtmlExamples.xsl").Replace("&#10;", "&#10;&#13;"));
        }
        /// <summary>
        /// перобразование списка префиксов для формата в таблицу (html-код)
        /// </summary>
        /// <param name="prefixes">список префиксов</param>
        /// <param name="arr_ParametersHeaders"></param>
        /// <returns></returns>
        public static string ToHtmlTable(this List<GarraTix.PrefixGroup> prefixes, string[] arr_ParametersHeaders)
        {
            // Each prefix group becomes a "pgroup" named by GroupName, holding one "prefix"
            // element per item with its name, description and usingType.
            var avmodp = new XDocument(
                new XElement("arrPrefixGroups", new object[] {
                    arr_ParametersHeaders.Select(a=>new XElement("headerGr", a)).ToArray(),
                    prefixes.Select(p=>new XElement("pgroup", new XAttribute("name",p.GroupName), p.PrefixItems.Select(i => 
                        new XElement("prefix", new XAttribute("name",i.Name), new XAttribute("description",i.Description), new XAttribute("usingType",i.UsingTypeDesc))))).ToArray()
                }));
            return (avmodp.Transform("Templates.exportPrefixesGroups.xsl"));
        }
        /// <summary>
        /// перобразование списка форматов входных и выходных данных в таблицу (html-код)
        /// </summary>
        /// <param name="formats">список форматов</param>
        /// <param name="arr_ParametersHeaders"></param>
        /// <returns></returns>
        public static string ToHtmlTable(this List<GarraTix.FormatItem> formats, string[] arr_ParametersHeaders, string[] arr_ParametersSubHeaders)
        {
            // Only the header at index 1 is marked hasSub=1, which tells the stylesheet that the
            // sub-headers belong under it. Each AccessibleList tuple adds an attribute named "acc"
            // plus Item1's text in lower case; an Item1 printing as "Read" gives "accread". Two
            // tuples that lower-case to the same name would add a duplicate attribute, which
            // XElement rejects.
            var avmodp = new XDocument(
                    new XElement("arrFormats", 
                        new object[] { 
                            arr_ParametersHeaders.Select((a, i)=>new XElement("headerGr", new XAttribute("name", a), new XAttribute("hasSub", i == 1 ? 1 : 0))).ToArray(),
                            arr_ParametersSubHeaders.Select(a=>new XElement("headerGrsub", new XAttribute("name", a))).ToArray(),
                            formats.Select(p=> new XElement("format", new XAttribute("name",p.Name), p.AccessibleList.Select(t=> new XAttribute("acc"+t.Item1.ToString().ToLower(),t.Item2)), new XAttribute("descr",p.Description))).ToArray()
                        }));
            return (avmodp.Transform("Templates.exportFormatsItems.xsl"));
        }
        /// <summary>
        /// перобразование списка групп операций с форматами в таблицу (html-код)
        /// </summary>
        /// <param name="operations">список групп операций с форматами</param>
        /// <param name="arr_ParametersHeaders"></param>
        /// <returns></returns>
        public static string ToHtmlTable(this List<GarraTix.OperationGroup> operations, string[] arr_ParametersHeaders)
        {
            // Each operation group becomes an "ogroup" named by GroupName, holding one "operation"
            // element per item with its name and description.
            var avmodp = new XDocument(
                new XElement("arrOperationGroups", new object[] {
                        arr_ParametersHeaders.Select(a=>new XElement("headerGr", a)).ToArray(),
                    operations.Select(p=>new XElement("ogroup", new XAttribute("name",p.GroupName), p.OperationItems.Select(i => 
                        new XElement("operation", new XAttribute("name",i.Name), new XAttribute("descr",i.Description))))).ToArray()
                }));
            return (avmodp.Transform("Templates.exportOperationGroups.xsl"));
        }
    }
}
