/*
 * Nested helpers for the translator form. NodeTag links tree nodes to XML elements, and
 * AttributeBinding pairs a group editor with delegates that read and write an attribute. A shared
 * CharCountCache instance supplies predicates and projections for modules, types, fields,
 * characters and spreadsheet rows. Small holder classes each capture one value (a type, assembly,
 * module list, file or node list) so a method can be passed to LINQ calls. LanguageEnumerator
 * fills a language folder with missing templates and yields one LangItem per readable file, and
 * LangItem adds an asterisk to its texts when its file is missing or modified.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ClosedXML.Excel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraLayout;
using FastReport.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace ZennoDor.UI
{   
    public partial class TranslatorForm : XtraForm
    {
        /// <summary>
        /// Eight editor and track bar control types, held in one static array shared by every
        /// instance of the form.
        /// </summary>
        internal static readonly Type[] ExcludedTypes = new Type[]
        {
            typeof(ProgressBarControl),
            typeof(ColorEdit),
            typeof(DateEdit),
            typeof(TimeEdit),
            typeof(SpinEdit),
            typeof(TrackBarControl),
            typeof(ZoomTrackBarControl),
            typeof(ImageComboBoxEdit),
        };

        /// <summary>
        /// Culture-sensitive prefix test, so a name such as "en-US" counts as original when
        /// OriginalLang is "en"; a null name throws.
        /// </summary>
        bool IsOriginalLanguage(string name)
        {
            return name.StartsWith(TranslatorSettings.OriginalLang);
        }

        /// <summary>
        /// Case-insensitive match of the bare file name against the current module, so "Main.xml"
        /// matches a module named "MAIN".
        /// </summary>
        bool IsCurrentModuleFile(FileInfo file)
        {
            return string.Compare(Path.GetFileNameWithoutExtension(file.Name), CurrentLanguage.ModuleName + "", ignoreCase: true) == 0;
        }

        /// <summary>
        /// Carried in a tree node's Tag (NodeSearchState casts it back). Element, Parent and Index
        /// are fixed at construction, while Level and Rank can be set afterwards.
        /// </summary>
        sealed class NodeTag
        {
            public readonly XmlElement Element;

            public readonly XmlElement Parent;

            public int Level;

            public int Rank;

            public int Index;

            public NodeTag(XmlElement element, XmlElement parent, int index)
            {
                Element = element;
                Parent = parent;
                Index = index;
            }

            // the names the tree's callers give: the original element and its translation, the entries counted
            // when the node was built, those whose translation is missing or empty, the node's title and class
            public XmlElement SourceElement => Element;
            public XmlElement origElement => Element;
            public XmlElement TargetElement => Parent;
            public XmlElement TranslationElement => Parent;
            public XmlElement transElement => Parent;
            public int MissingCount { get; set; }
            public int EmptyCount { get; set; }
            public int TranslationCount => Index;
            /// <summary>
            /// Example: an Index of 10 with a MissingCount of 3 gives 7.
            /// </summary>
            public int ModifiedCount => Index - MissingCount;
            public string Title => Element.Name;
            public string ClassName => Element.GetAttribute(MenuTranslateConsts.NM);
        }

        /// <summary>
        /// Immutable pairing of a title, its group editor and two callbacks. LoadValue and
        /// SaveValue only forward to the delegates, so a binding built with a null delegate throws
        /// when that call is made.
        /// </summary>
        sealed class AttributeBinding
        {
            public readonly string Title;

            public readonly GroupControl Group;

            public readonly GetValueHandler AttributeCallback;

            public readonly SetValueHandler ElementCallback;

            public AttributeBinding(string title, GroupControl group, GetValueHandler attributeCallback, SetValueHandler elementCallback)
            {
                Title = title;
                Group = group;
                AttributeCallback = attributeCallback;
                ElementCallback = elementCallback;
            }

            // the names the editor's callers give: the attribute edited, its editor, reading and writing it
            public string AttributeName => Title;
            public GroupControl Editor => Group;
            public void LoadValue(XmlAttribute source, XmlAttribute target) => AttributeCallback(source, target);
            public void SaveValue(string value, XmlElement element) => ElementCallback(value, element);

            public delegate void GetValueHandler(XmlAttribute source, XmlAttribute target);

            public delegate void SetValueHandler(string value, XmlElement element);
        }

        /// <summary>
        /// Each static delegate field below has the same signature as one instance method of this
        /// class, so it can hold that method bound to Shared and be reused without a new delegate
        /// per call.
        /// </summary>
        [Serializable]
        sealed class CharCountCache
        {
            public static readonly CharCountCache Shared = new CharCountCache();

            public static Func<FontFamily, bool> FontFamilyFilter;

            public static Func<ModuleClassInfo, bool> ExternalModuleFilter;

            public static Func<ModuleClassInfo, Pair<ModuleClassInfo, string>> ModuleToKey;

            /// <summary>
            /// Fits WrapLanguageFile, the step that turns a language key into a key plus a full
            /// path.
            /// </summary>
            public static Func<Couple<Pair<ModuleClassInfo, string>, string>, Duple<Couple<Pair<ModuleClassInfo, string>, string>, string>> KeyToLanguageFile;

            public static Func<ModuleControl, bool> ModuleControlFilter;

            public static Func<Type, ModuleClassInfo, bool> NamespaceMatchFilter;

            public static Func<Type, ModuleClassInfo, bool> AlwaysMatchFilter;

            public static Func<BaseLayoutItem, bool> LayoutItemFilter;

            public static Func<FieldInfo, bool> ContainerFieldFilter;

            public static Func<Type, bool> ControlTypeFilter;

            public static Func<string, string, string> LineJoiner;

            public static Func<FieldInfo, bool> TranslatableFieldFilter;

            public static Func<PropertyInfo, bool> TranslatablePropertyFilter;

            public static Func<char, bool> OpenParenFilter;

            public static Func<char, bool> OpenParenFilterAlt;

            public static Func<char, bool> CloseParenFilter;

            public static Func<char, bool> CloseParenFilterAlt;

            public static Func<char, bool> ColonFilter;

            public static Func<char, bool> ColonFilterAlt;

            public static Func<char, bool> QuoteFilter;

            public static Func<char, bool> QuoteFilterAlt;

            public static Func<IXLRow, bool> NonHeaderRowFilter;

            internal bool IsNotDefaultFont(FontFamily font)
            {
                // Ordinal, case-insensitive comparison, so "Arial" and "arial" count as the same
                // font and return false.
                return string.Compare(font.Name, AppBootstrap.AppSettings.default_font_str, StringComparison.OrdinalIgnoreCase) != 0;
            }

            internal bool IsExternalModule(ModuleClassInfo module)
            {
                // Reference comparison with the assembly containing this code, so modules declared
                // here are not external.
                return module.Assembly != Assembly.GetExecutingAssembly();
            }

            internal Pair<ModuleClassInfo, string> ToModuleKey(ModuleClassInfo module)
            {
                // Pairs the module with its assembly's simple name minus the last dotted part, so
                // an assembly named "Foo.Bar" gives the key name "Foo".
                return new Pair<ModuleClassInfo, string>(module, Path.GetFileNameWithoutExtension(module.Assembly.GetName().Name));
            }

            internal Duple<Couple<Pair<ModuleClassInfo, string>, string>, string> WrapLanguageFile(Couple<Pair<ModuleClassInfo, string>, string> entry)
            {
                // The key name is appended directly to the languages folder string, with no
                // separator added by +, and the result is then combined with the entry's file
                // name.
                return new Duple<Couple<Pair<ModuleClassInfo, string>, string>, string>(entry, Path.Combine(GlobalSettings.intLanguagesFolder + entry.Head.Second, entry.Tail));
            }

            internal bool IsNotNullControl(ModuleControl control)
            {
                return control != null;
            }

            internal bool IsNamespaceMatch(Type type, ModuleClassInfo module)
            {
                // Plain prefix test, so a type in namespace A.B matches a module whose type lives
                // in A as well as one in A.B.
                return type.Namespace.StartsWith(module.Type.Namespace);
            }

            /// <summary>
            /// Same signature as IsNamespaceMatch, but accepts every type, for cases where no
            /// namespace restriction is wanted.
            /// </summary>
            internal bool AlwaysTrue(Type type, ModuleClassInfo module)
            {
                return true;
            }

            internal bool IsContainerField(FieldInfo field)
            {
                // Exact type equality, so only fields declared as IContainer match, not fields of
                // a class implementing it.
                return field.FieldType == typeof(IContainer);
            }

            internal bool IsEditableType(Type type)
            {
                // Accepts only Form subtypes, leaving out anything derived from BaseDialogForm or
                // PopupContainerForm.
                return typeof(Form).IsAssignableFrom(type)
                    && !typeof(BaseDialogForm).IsAssignableFrom(type)
                    && !typeof(PopupContainerForm).IsAssignableFrom(type);
            }

            internal string JoinWithNewLine(string first, string second)
            {
                // Has the shape of a two-argument accumulator, placing the platform's newline
                // between the two strings.
                return first + Environment.NewLine + second;
            }

            internal bool HasTranslatableAttribute(FieldInfo field)
            {
                // Field test only; unlike the property test below, it places no restriction on the
                // field's type.
                return Attribute.GetCustomAttribute(field, typeof(TranslatableAttribute)) != null;
            }

            internal bool HasTranslatableProperty(PropertyInfo property)
            {
                // The property's declared type must be exactly string, and it must also carry
                // TranslatableAttribute.
                return property.PropertyType == typeof(string) && Attribute.GetCustomAttribute(property, typeof(TranslatableAttribute)) != null;
            }

            internal bool IsOpenParen(char c)
            {
                // Accepts both the ASCII parenthesis and the full-width form U+FF08 used in East
                // Asian text.
                return c == '(' || c == '\uFF08';
            }

            internal bool IsOpenParenAlt(char c)
            {
                // Applies the same test as IsOpenParen, for use through its own delegate field.
                return c == '(' || c == '\uFF08';
            }

            internal bool IsCloseParen(char c)
            {
                // Accepts both the ASCII parenthesis and the full-width form U+FF09.
                return c == ')' || c == '\uFF09';
            }

            internal bool IsCloseParenAlt(char c)
            {
                return c == ')' || c == '\uFF09';
            }

            internal bool IsColon(char c)
            {
                // Accepts both the ASCII colon and the full-width colon U+FF1A.
                return c == ':' || c == '\uFF1A';
            }

            internal bool IsColonAlt(char c)
            {
                return c == ':' || c == '\uFF1A';
            }

            internal bool IsQuote(char c)
            {
                // Only the ASCII double quote matches; no full-width form is included.
                return c == '"';
            }

            internal bool IsQuoteAlt(char c)
            {
                return c == '"';
            }

            internal bool IsNotHeaderRow(IXLRow row)
            {
                // ClosedXML numbers rows from 1, so only the first worksheet row is rejected.
                return row.RowNumber() != 1;
            }
        }

        /// <summary>
        /// Captures a type predicate so Matches can be passed where a method group is needed; a
        /// null Filter throws on call.
        /// </summary>
        sealed class TypeFilterHolder
        {
            public Func<Type, bool> Filter;

            internal bool Matches(Type type)
            {
                return Filter(type);
            }
        }

        sealed class ConcreteTypeFilter
        {
            public TranslatorForm Owner;

            public Func<Type, bool> Filter;

            internal bool IsConcreteSubtype(Type type)
            {
                // Keeps non-abstract types that derive from the form's ComponentBaseType but not
                // from its moduleControlType.
                return Owner.ComponentBaseType.IsAssignableFrom(type)
                    && !Owner.moduleControlType.IsAssignableFrom(type)
                    && !type.IsAbstract;
            }

            internal bool Matches(Type type)
            {
                return Filter(type);
            }
        }

        sealed class ModuleFilterContext
        {
            public Func<Type, ModuleClassInfo, bool> Predicate;
        }

        /// <summary>
        /// Binds one module to a shared context, so either method can be handed to a LINQ call over
        /// types. Both give the result of whatever predicate the context holds at call time.
        /// </summary>
        sealed class ModuleRegistration
        {
            public ModuleClassInfo Module;

            public ModuleFilterContext Holder;

            internal bool IsInModule(Type type)
            {
                return Holder.Predicate(type, Module);
            }

            internal bool IsInModuleFiltered(Type type)
            {
                return Holder.Predicate(type, Module);
            }
        }

        /// <summary>
        /// Captures a node list and a position for searching tree nodes by their XML element.
        /// </summary>
        sealed class NodeSearchState
        {
            public XmlNodeList Nodes;

            public int Index;

            public Func<TreeNode, bool> Predicate;

            internal bool MatchesNode(TreeNode node)
            {
                // Reference comparison of the node's tagged element with the list item at Index. A
                // Tag that is not a NodeTag throws InvalidCastException.
                return ((NodeTag)node.Tag).Element == Nodes[Index];
            }
        }

        /// <summary>
        /// Captures one file so HasSameName can be passed to Any when checking whether a same-named
        /// file exists.
        /// </summary>
        sealed class FileNameMatcher
        {
            public FileInfo Reference;

            internal bool HasSameName(FileInfo file)
            {
                // Ordinal, case-sensitive comparison of names only, so "A.xml" and "a.xml" are
                // treated as different.
                return file.Name == Reference.Name;
            }
        }

        /// <summary>
        /// Captures a language so each module key can be projected in turn. The chain is
        /// ToModuleKey, then ToLanguageKey, then WrapLanguageFile, then ToLanguageItem, and each
        /// output type is the next step's input.
        /// </summary>
        sealed class LanguageProjection
        {
            public string Language;

            internal Couple<Pair<ModuleClassInfo, string>, string> ToLanguageKey(Pair<ModuleClassInfo, string> module)
            {
                // Pairs the module key with a string formatted from the key's name and the
                // captured Language.
                return new Couple<Pair<ModuleClassInfo, string>, string>(module, string.Format("", module.Second, Language));
            }

            internal LangItem ToLanguageItem(Duple<Couple<Pair<ModuleClassInfo, string>, string>, string> entry)
            {
                // The full path becomes the file name and the key name becomes the module name,
                // while the module's ModuleName is passed in the caption slot.
                return new LangItem(Language, entry.Right, entry.Left.Head.Second, entry.Left.Head.First.ModuleName);
            }
        }

        sealed class AssemblyMatcher
        {
            public Assembly Assembly;

            internal bool IsFromAssembly(ModuleClassInfo module)
            {
                return module.Assembly == Assembly;
            }
        }

        /// <summary>
        /// Captures a module list so types can be filtered against it.
        /// </summary>
        sealed class ModuleListFilter
        {
            public List<ModuleClassInfo> Modules;

            internal bool IsNotInModules(Type type)
            {
                NamespacePrefixMatcher matcher = new NamespacePrefixMatcher();
                matcher.Type = type;
                // True only when no module's namespace is a prefix of the type's namespace, so an
                // empty list lets every type through.
                return !Modules.Any(matcher.StartsWithNamespace);
            }

            internal bool IsNotInModulesNamespace(Type type)
            {
                NamespacePrefixFilter filter = new NamespacePrefixFilter();
                filter.Type = type;
                return !Modules.Any(filter.StartsWithNamespace);
            }
        }

        sealed class NamespacePrefixMatcher
        {
            public Type Type;

            internal bool StartsWithNamespace(ModuleClassInfo module)
            {
                return Type.Namespace.StartsWith(module.Type.Namespace);
            }
        }

        sealed class NamespacePrefixFilter
        {
            public Type Type;

            internal bool StartsWithNamespace(ModuleClassInfo module)
            {
                return Type.Namespace.StartsWith(module.Type.Namespace);
            }
        }

        sealed class AssemblyFilter
        {
            public Assembly Assembly;

            internal bool IsFromAssembly(ModuleClassInfo module)
            {
                return module.Assembly == Assembly;
            }
        }

        /// <summary>
        /// Captures the root, the parent element and the tree node so AppendXmlNodes can be applied
        /// to each XmlNode as a Func&lt;XmlNode, int&gt;, with its int result passed back
        /// unchanged.
        /// </summary>
        sealed class XmlNodeResolver
        {
            public TranslatorForm Owner;

            public XmlElement Root;

            public XmlElement Parent;

            public TreeNode Node;

            internal int ResolveNode(XmlNode node)
            {
                return Owner.AppendXmlNodes(Root, Parent, Node, node);
            }
        }

        sealed class ControlTypeHolder
        {
            public Type Type;

            internal bool IsAssignableTo(Type type)
            {
                // True when the captured Type derives from or equals the argument, so the argument
                // plays the base-type role.
                return type.IsAssignableFrom(Type);
            }
        }

        sealed partial class LanguageEnumerator : IEnumerable<LangItem>, IEnumerable, IEnumerator<LangItem>, IEnumerator, IDisposable
        {
            /// <summary>
            /// Iteration state: 0 means ready to start, 1 means an item has been yielded, and -1
            /// means running or finished. GetEnumerator reuses this instance only when the state is
            /// -2.
            /// </summary>
            private int state;

            private LangItem current;

            private int initialThreadId;

            private string language;

            /// <summary>
            /// Input language; GetEnumerator copies it into the private language field, so it must
            /// be set before enumeration starts.
            /// </summary>
            public string CultureName;

            private FileInfo[] files;

            private int index;

            [DebuggerHidden]
            public LanguageEnumerator(int state)
            {
                this.state = state;
                initialThreadId = Environment.CurrentManagedThreadId;
            }

            [DebuggerHidden]
            void IDisposable.Dispose()
            {
            }

            /// <summary>
            /// The first call prepares the folder and the file list, and each call then yields the
            /// next readable file. The state stays -1 after the end, so later calls keep returning
            /// false.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                switch (state)
                {
                    case 0:
                        // The state is set to -1 before any work, so an exception thrown from the
                        // folder steps leaves the enumerator finished rather than restartable.
                        state = -1;
                        DirectoryInfo languageFolder = new DirectoryInfo(Path.Combine(GlobalSettings.modulesFolder, "", "", language));
                        if (!languageFolder.Exists)
                        {
                            // Created up front so the GetFiles calls below always have a folder to
                            // read.
                            languageFolder.Create();
                        }
                        DirectoryInfo templateFolder = new DirectoryInfo(Path.Combine(GlobalSettings.modulesFolder, "", "", ""));
                        if (templateFolder.Exists)
                        {
                            FileInfo[] templateFiles = templateFolder.GetFiles("");
                            FileInfo[] existingFiles = languageFolder.GetFiles("");
                            for (int r = 0; r < templateFiles.Length; r++)
                            {
                                FileNameMatcher matcher = new FileNameMatcher();
                                matcher.Reference = templateFiles[r];
                                // Only templates with no same-named file in the language folder
                                // are copied, so existing language files are never overwritten.
                                if (!existingFiles.Any(matcher.HasSameName))
                                {
                                    string targetPath = Path.Combine(languageFolder.FullName, matcher.Reference.Name);
                                    try
                                    {
                                        XmlDocument document = new XmlDocument();
                                        document.Load(matcher.Reference.FullName);
                                        XmlNodeList nodes = document.GetElementsByTagName("");
                                        int count = nodes.Count;
                                        for (int k = 0; k < count; k++)
                                        {
                                            XmlElement element = nodes[k] as XmlElement;
                                            if (element != null)
                                            {
                                                // Each matching element in the copy gets this
                                                // attribute set to String.Empty before the copy is
                                                // saved.
                                                element.SetAttribute("", string.Empty);
                                            }
                                        }
                                        document.Save(targetPath);
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed load or save is logged, and the loop moves on
                                        // to the next template.
                                        GlobalSettings.LogError("" + ex.Message + "" + ex.StackTrace, ex);
                                    }
                                }
                            }
                        }
                        // The folder is listed after copying, so new copies are included in what
                        // is yielded.
                        files = languageFolder.GetFiles("");
                        index = 0;
                        break;
                    case 1:
                        state = -1;
                        // Moves past the file yielded on the previous call before the search loop
                        // resumes.
                        index++;
                        break;
                    default:
                        return false;
                }

                for (; index < files.Length; index++)
                {
                    FileInfo file = files[index];
                    LangItem item;
                    try
                    {
                        // A file that cannot be opened or read is skipped through the catch below.
                        // The stream is closed before the item is yielded.
                        using (FileStream stream = new FileStream(file.FullName, FileMode.Open))
                        {
                            // The caption comes from ReadFirstAttributeValue on the open stream,
                            // and the item is marked as a report.
                            item = new LangItem(language, file.FullName, Path.GetFileNameWithoutExtension(file.Name), ReadFirstAttributeValue(stream), true);
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    current = item;
                    state = 1;
                    return true;
                }
                // Drops the array once every file has been tried.
                files = null;
                return false;
            }

            LangItem IEnumerator<LangItem>.Current
            {
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                // Restarting is not supported; a fresh enumeration needs a new GetEnumerator call.
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [DebuggerHidden]
            IEnumerator<LangItem> IEnumerable<LangItem>.GetEnumerator()
            {
                LanguageEnumerator enumerator;
                // The first enumeration on the creating thread reuses this object. Any other call
                // gets a new instance starting at state 0, so concurrent enumerations do not share
                // an index.
                if (state == -2 && initialThreadId == Environment.CurrentManagedThreadId)
                {
                    state = 0;
                    enumerator = this;
                }
                else
                    enumerator = new LanguageEnumerator(0);
                // Each enumerator takes its language from this instance's CultureName at the
                // moment GetEnumerator is called.
                enumerator.language = CultureName;
                return enumerator;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<LangItem>)this).GetEnumerator();
            }
        }
    }
    public sealed class LangItem
    {
        private string _caption;

        public string Language { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Checked against the disk on every read, so the result changes if the file is created or
        /// deleted later.
        /// </summary>
        public bool Exists
        {
            get
            {
                return File.Exists(FileName);
            }
        }

        public bool Modified { get; set; }

        public bool IsReport { get; set; }

        public string ModuleName { get; set; }

        public string Caption
        {
            get
            {
                // An asterisk is added when the file is missing or Modified is set; for example,
                // caption "Main" with no file on disk reads "Main*".
                if (Exists && !Modified)
                {
                    return _caption;
                }
                return _caption + "*";
            }
            set
            {
                _caption = value;
            }
        }

        public string VisibleFileName
        {
            get
            {
                // Same rule as Caption, applied to the file path.
                if (Exists && !Modified)
                {
                    return FileName;
                }
                return FileName + "*";
            }
            set
            {
                Caption = value;
            }
        }

        public LangItem()
        {
        }

        /// <summary>
        /// Modified is not set here and so starts false. IsReport defaults to false, while
        /// LanguageEnumerator passes true.
        /// </summary>
        public LangItem(string language, string fileName, string moduleName = null, string caption = null, bool isReport = false)
        {
            Language = language;
            FileName = fileName;
            ModuleName = moduleName;
            Caption = caption;
            IsReport = isReport;
        }
    }
}
