/*
 * Holds the UI language and loads localization XML for the program and for its module assemblies.
 * The constructor stores the language, the container control and the list of available modules.
 * LoadDictionary is the entry point: it loads the program dictionary and then the library
 * dictionaries. For each module that has a group name, the library loader finds that module's
 * language file, selects its group and type elements, passes the type element to the module's
 * translate, and records the matching child elements for its forms and user controls in two
 * dictionaries keyed by full type name. The class also exposes member info lists, each built once
 * per instance.
 */
using GarraTix;
using GarraTix.Localization;
using GarraTix.UI;
using ZennoDor.Classes;
using FastReport.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace ZennoDor.UI.Classes
{
    public partial class LocalizationStorage : ILocalizationStorage
    {
        /// <summary>
        /// Language code given to the constructor, which stores "en" when it receives null;
        /// LoadDictionary and its callees read it.
        /// </summary>
        public string Lang { get; set; }

        /// <summary>
        /// Each instance gets its own CommonFields object.
        /// </summary>
        public CommonFields CommonFields { get; set; } = new CommonFields();

        /// <summary>
        /// Container control passed to the constructor and stored as is.
        /// </summary>
        public ContainerControl Form;

        /// <summary>
        /// The constructor replaces this empty list with the caller's list, so the storage reads
        /// the same list object the caller holds.
        /// </summary>
        private readonly List<ModuleClassInfo> availableModules = new List<ModuleClassInfo>();

        /// <summary>
        /// XMLElements для форм
        /// </summary>
        public Dictionary<string, XmlElement> FormXmlElements { get; set; }

        /// <summary>
        /// XMLElements для usercontrol-ов
        /// </summary>
        public Dictionary<string, XmlElement> UserControlXmlElements { get; set; }

        /// <summary>
        /// Lowercase alphabet; its uppercase copy is built from it once, when the class is first
        /// used.
        /// </summary>
        private const string characters = "abcdefghijklmnopqrstuvwxyz";
        private static readonly string charactersUpper = characters.ToUpper();
        /// <summary>
        /// Format string built from resource strings around both alphabets; LoadLibrariesDictionary
        /// fills it with a lowercased group or type name and passes the result to SelectSingleNode
        /// as an XPath.
        /// </summary>
        public static readonly string XPathIgnoreCaseFilter = ResourceStrings.Decrypt("", 62345) + charactersUpper + ResourceStrings.Decrypt("", 60607) + characters + ResourceStrings.Decrypt("", 62776);

        /// <summary>
        /// Platform path separator, for example '\' on Windows.
        /// </summary>
        internal static readonly char DirectorySeparator = Path.DirectorySeparatorChar;

        /// <summary>
        /// Each of these lists is filled once per instance from GetInfo for the given type; callers
        /// get a fresh list per storage object, not a shared one.
        /// </summary>
        public List<MemberClassInfo> BaseMemberClassInfo { get; } = new List<MemberClassInfo>(GetInfo(typeof(ExpressionBase)));
        public List<MemberClassInfo> CrdIndMemberClassInfo { get; } = new List<MemberClassInfo>(GetInfo(typeof(CrdIndependentFields)));
        public List<MemberClassInfo> CrdDepMemberClassInfo { get; } = new List<MemberClassInfo>(GetInfo(typeof(CrdDependentFields)));
        public List<MemberClassInfo> TskDepMemberClassInfo { get; } = new List<MemberClassInfo>(GetInfo(typeof(TskDependentFields)));
        public List<MemberClassInfo> TripMemberClassInfo { get; } = new List<MemberClassInfo>(GetInfo(typeof(TripFields)));
        public List<MemberClassInfo> FinalMemberClassInfo { get; } = new List<MemberClassInfo>(GetInfo(typeof(FinalFields)));

        /// <summary>
        /// Fixed list of custom member entries; every AGInfoAttribute here uses the default
        /// parameter kind and group type, a false flag and null, and in the later entries both
        /// attribute strings come from the same resource id.
        /// </summary>
        public List<MemberClassInfo> StructMemberClassInfo { get; } = new List<MemberClassInfo>(new MemberClassInfo[]
        {
            new MemberClassInfo(ResourceStrings.Decrypt("", 57894), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 60672), ResourceStrings.Decrypt("", 58210), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 62801), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 58765), ResourceStrings.Decrypt("", 59059), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 60814), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 57700), ResourceStrings.Decrypt("", 59050), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 60044), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 62906), ResourceStrings.Decrypt("", 63302), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 57976), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 61139), ResourceStrings.Decrypt("", 59219), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 57501), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 60458), ResourceStrings.Decrypt("", 57933), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 60717), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 57482), ResourceStrings.Decrypt("", 61636), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 61907), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 63508), ResourceStrings.Decrypt("", 58210), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 63449), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 61872), ResourceStrings.Decrypt("", 58210), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 59196), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 60270), ResourceStrings.Decrypt("", 58210), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 61988), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 63161), ResourceStrings.Decrypt("", 58210), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 58511), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 62460), ResourceStrings.Decrypt("", 63208), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 63345), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 62845), ResourceStrings.Decrypt("", 58519), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 61378), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 60536), ResourceStrings.Decrypt("", 58123), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 59467), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 59100), ResourceStrings.Decrypt("", 59100), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 60748), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 63466), ResourceStrings.Decrypt("", 63466), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 57455), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 59820), ResourceStrings.Decrypt("", 59820), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 63473), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 60508), ResourceStrings.Decrypt("", 60508), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 59433), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 62155), ResourceStrings.Decrypt("", 62155), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 63408), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 60379), ResourceStrings.Decrypt("", 60379), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 59992), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 62517), ResourceStrings.Decrypt("", 62517), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 60840), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 60059), ResourceStrings.Decrypt("", 60059), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 61343), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 61218), ResourceStrings.Decrypt("", 61218), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 58810), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 62400), ResourceStrings.Decrypt("", 62400), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 62659), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 59772), ResourceStrings.Decrypt("", 59772), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 60507), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 62086), ResourceStrings.Decrypt("", 62086), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 57783), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 60610), ResourceStrings.Decrypt("", 60610), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 57440), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 63628), ResourceStrings.Decrypt("", 63628), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 60309), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 61999), ResourceStrings.Decrypt("", 61999), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 60986), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 60143), ResourceStrings.Decrypt("", 60143), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 60779), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 57496), ResourceStrings.Decrypt("", 57496), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 57430), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 62107), ResourceStrings.Decrypt("", 62107), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 58628), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 59500), ResourceStrings.Decrypt("", 59500), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null),
            new MemberClassInfo(ResourceStrings.Decrypt("", 57535), MemberTypes.Custom, new AGInfoAttribute(ResourceStrings.Decrypt("", 58486), ResourceStrings.Decrypt("", 58486), default(DeviceParameterKind), default(AGInfoGroupType), false, null), null)
        });

        /// <summary>
        /// availableModules must not be null, because LoadLibrariesDictionary enumerates it before
        /// entering its try block.
        /// </summary>
        public LocalizationStorage(string lang, ContainerControl form, List<ModuleClassInfo> availableModules)
        {
            this.availableModules = availableModules;
            Lang = lang ?? "en";
            Form = form;
        }

        /// <summary>
        /// Загружает xml для прог
        /// </summary>
        public void LoadDictionary()
        {
            // When Lang equals this resource string, no XML is loaded and both dictionaries keep
            // whatever values they already had.
            if (Lang == ResourceStrings.Decrypt("", 60163))
                return;

            // The program dictionary is loaded before the module dictionaries.
            LoadProgramDictionary(Lang);

            LoadLibrariesDictionary(Lang);
        }

        #region Libraries

        /// <summary>
        /// Загружает xml для библиотек dll.
        /// </summary>
        public bool LoadLibrariesDictionary(string lng)
        {
            // The existence check looks at the modules folder, but the language files themselves
            // are read from the languages folder below; the method returns true both here and at
            // its end.
            var dir = new DirectoryInfo(GlobalSettings.modulesFolder);
            if (!dir.Exists) return true;
            // Only modules with a non-empty group name are processed; a failure inside one module
            // is logged and the loop moves on to the next.
            foreach (var f in availableModules.Where
                (
                    e => !string.IsNullOrEmpty(e.GroupName)
                ))
                try
                {
                    // Two extensions are stripped from the assembly path, so "Foo.Module.dll"
                    // becomes "Foo.Module" and then "Foo"; the result names both the language
                    // subfolder and the group element.
                    var g = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(f.Assembly.Location));
                    // File name is the group name, a resource separator string, the lowercased
                    // language and a resource suffix string.
                    var fn = g + ResourceStrings.Decrypt("", 61911) + lng.ToLower() + ResourceStrings.Decrypt("", 63608);
                    // The folder is joined to the group name by plain concatenation, so
                    // intLanguagesFolder must already end with a separator for the path to land
                    // inside it.
                    var n = Path.Combine(GlobalSettings.intLanguagesFolder + g, fn);
                    if (!File.Exists(n))
                    {
                        // A missing language file is only a warning; the module keeps its
                        // untranslated state.
                        ZennoDor.Classes.GlobalSettings.LogWarn("fpFChescoreP_rfcxgdri",
                            Path.GetFileName(n), ResourceStrings.Decrypt("", 59830));
                        continue;
                    }
                    var xml = new XmlDocument();
                    var filter = string.Format(XPathIgnoreCaseFilter, g.ToLower());
                    xml.Load(n);
                    // The group element is looked up by the lowercased group name through the
                    // format filter; a file without it is skipped.
                    if (!(xml.SelectSingleNode(filter) is XmlElement groupElement))
                        continue;
                    var assembly = f.Assembly;
                    if (!(groupElement.SelectSingleNode(ResourceStrings.Decrypt("", 62112)) is XmlElement typesElement))
                        continue;
                    // The type element is looked up the same way, by the module's lowercased type
                    // name.
                    var typeFilter = string.Format(XPathIgnoreCaseFilter, f.TypeName.ToLower());
                    var typeElement = typesElement.SelectSingleNode(typeFilter) as XmlElement;
                    // translate is called before the null check, so a module whose type has no
                    // element receives null; only the form and user control scans below are
                    // skipped in that case.
                    f.translate(typeElement);
                    if (typeElement == null)
                        continue;
                    var e = typeElement.SelectSingleNode("Form") as XmlElement;
                    if (e != null)
                    {
                        // Created only when the first module with a Form section is found, so the
                        // property stays null if no module has one.
                        if (FormXmlElements == null)
                            FormXmlElements = new Dictionary<string, XmlElement>();
                        // Scans every Form type in the module assembly except types derived from
                        // CustomMainForm or BaseDialogForm; GetTypes can throw
                        // ReflectionTypeLoadException, which the first catch handles.
                        foreach (var type in assembly.GetTypes().
                            Where(t =>
                            typeof(Form).IsAssignableFrom(t) &&
                            !typeof(CustomMainForm).IsAssignableFrom(t) &&
                            !typeof(BaseDialogForm).IsAssignableFrom(t)))
                        {
                            // The XML is matched by the short type name but stored under the full
                            // name, so two types with the same short name in different namespaces
                            // get the same element; the indexer overwrites rather than throwing
                            // when a later module repeats a key.
                            if (e.SelectSingleNode(type.Name) is XmlElement f_e)
                                FormXmlElements[type.FullName] = f_e;
                        }
                    }
                    var uce = typeElement.SelectSingleNode("UserControl") as XmlElement;
                    if (uce != null)
                    {
                        // Created lazily like FormXmlElements, on the first module that has a
                        // UserControl section.
                        if (UserControlXmlElements == null)
                            UserControlXmlElements = new Dictionary<string, XmlElement>();
                        // Scans UserControl types, leaving out ModuleControl and its subclasses.
                        foreach (var type in assembly.GetTypes()
                            .Where(t => typeof(UserControl).IsAssignableFrom(t) &&
                            !typeof(ModuleControl).IsAssignableFrom(t)))
                        {
                            if (uce.SelectSingleNode(type.Name) is XmlElement uc_e)
                                UserControlXmlElements[type.FullName] = uc_e;
                        }
                    }
                }
                catch (ReflectionTypeLoadException lte)
                {
                    // When GetTypes fails, translate has already run and FormXmlElements may
                    // already hold part of this module's entries; the error and each loader
                    // exception are logged against the assembly path.
                    GlobalSettings.LogError("LocalizationStorageErr",
                       lte, null, f.Assembly.Location, getFirstMessage(lte));
                    if (lte.LoaderExceptions != null)
                        foreach (var ex in lte.LoaderExceptions)
                            GlobalSettings.LogError("LocalizationStorageErr",
                            ex, null, f.Assembly.Location, getFirstMessage(ex));
                }
                catch (Exception x)
                {
                    // Any other failure, such as a malformed XML file, is logged under the same
                    // key as the missing file warning, and the loop continues.
                    GlobalSettings.LogError("fpFChescoreP_rfcxgdri",
                        x, null, f.Assembly.Location, getFirstMessage(x));
                }
            return true;

            // Returns the message of the direct inner exception when there is one, otherwise the
            // exception's own message; it goes down only one level.
            string getFirstMessage(Exception e)
                => (e.InnerException ?? e).Message;
        }

        #endregion

        /// <summary>
        /// Null until a caller assigns a font.
        /// </summary>
        public Font DefaultFont { get; set; } = null;


        /// <summary>
        /// Also null until assigned by a caller.
        /// </summary>
        public Font MenuFont { get; set; } = null;
    }
}
