/*
 * Holds the small helper classes of the translator form. Each one stores a few captured values and
 * exposes a predicate, selector or callback over them: type and namespace filters, file-name and
 * assembly matchers, and XML/tree-node lookups. FilterCache keeps one shared instance plus static
 * delegate slots for its stateless predicates. LanguageIterator is a hand-written lazy sequence of
 * LangItem for one language. On its first MoveNext it creates the language folder, copies in any
 * module files the original-language folder has that the language folder lacks, and then yields
 * one item per readable file.
 */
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
using ZennoDor.Classes;
using GarraTix;
using GarraTix.UI;
using ClosedXML.Excel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraLayout;

namespace ZennoDor.UI {
    public partial class TranslatorForm : XtraForm {

        #region Поиск переводимых управляющих элементов

        /// <summary>
        /// A fixed set of DevExpress editor types. Because the field is static readonly, only the
        /// array reference is fixed; its elements could still be reassigned.
        /// </summary>
        internal static readonly Type[] SkippedTypes = {
            typeof (ProgressBarControl),
            typeof (ColorEdit),
            typeof (DateEdit),
            typeof (TimeEdit),
            typeof (SpinEdit),
            typeof (TrackBarControl),
            typeof (ZoomTrackBarControl),
            typeof (ImageComboBoxEdit)
        };

        private bool IsOriginalLanguage(string language) {
            // This is a prefix test, so region variants of the original language code also count
            // as original.
            return language.StartsWith(TranslatorSettings.OriginalLang);
        }

        private bool IsCurrentModuleFile(FileInfo file) {
            // The comparison ignores case. The left side is the file name with its last extension
            // removed, and it is compared with the module name followed by ".axlng".
            return string.Compare(Path.GetFileNameWithoutExtension(file.Name), ecu.ModuleName + ".axlng", true) == 0;
        }

        /// <summary>
        /// A tree node's Tag payload linking the node to its XML element and that element's parent.
        /// Element and ParentElement are fixed at construction; Depth and Index are filled in
        /// afterwards.
        /// </summary>
        private sealed class NodeTag {
            public readonly XmlElement Element;
            public readonly XmlElement ParentElement;
            public int Depth;
            public int Index;
            public int Position;

            public NodeTag(XmlElement element, XmlElement parentElement, int position) {
                Position = position;
                Element = element;
                ParentElement = parentElement;
            }
        }

        /// <summary>
        /// Pairs a caption and group box with two callbacks. OnAttribute copies or compares one
        /// attribute against another; OnElement writes a string value into an element.
        /// </summary>
        private sealed class BindingEntry {
            public readonly string Caption;
            public readonly GroupControl Group;
            public readonly ValueGetter OnAttribute;

            public delegate void ValueGetter(XmlAttribute source, XmlAttribute target);

            public delegate void ValueSetter(string value, XmlElement element);

            public readonly ValueSetter OnElement;

            public BindingEntry(string caption, GroupControl group, ValueGetter onAttribute, ValueSetter onElement) {
                Caption = caption;
                OnAttribute = onAttribute;
                OnElement = onElement;
                Group = group;
            }
        }
        #endregion

        #region Создание нового языка

        /// <summary>
        /// The Shared instance supplies the methods, and the static Func fields can each cache a
        /// delegate to one of them. Each static field stays null until something assigns it.
        /// </summary>
        [Serializable] private sealed class FilterCache {
            public static readonly FilterCache Shared = new FilterCache();
            public static Func<FontFamily, bool> FontFamilyFilter;
            public static Func<ModuleClassInfo, bool> ModuleFilter;
            public static Func<ModuleClassInfo, Pair<ModuleClassInfo, string>> ModuleAssemblySelector;

            public static Func<TaggedPair<Pair<ModuleClassInfo, string>, string>,
                LabeledPair<TaggedPair<Pair<ModuleClassInfo, string>, string>, string>> LanguagePathSelector;

            public static Func<ModuleControl, bool> ModuleControlFilter;
            public static Func<Type, ModuleClassInfo, bool> TypeInModuleFilter;
            public static Func<Type, ModuleClassInfo, bool> TypeModuleMatcher;
            public static Func<BaseLayoutItem, bool> LayoutItemFilter;
            public static Func<FieldInfo, bool> FieldFilter;
            public static Func<Type, bool> TypeFilter;
            public static Func<string, string, string> JoinStringSelector;
            public static Func<FieldInfo, bool> ContainerFieldFilter;
            public static Func<PropertyInfo, bool> PropertyFilter;
            public static Func<char, bool> OpenParenFilter;
            public static Func<char, bool> OpenParenFilterAlt;
            public static Func<char, bool> CloseParenFilter;
            public static Func<char, bool> CloseParenFilterAlt;
            public static Func<char, bool> ColonFilter;
            public static Func<char, bool> ColonFilterAlt;
            public static Func<char, bool> QuoteFilter;
            public static Func<char, bool> QuoteFilterAlt;
            public static Func<IXLRow, bool> RowFilter;

            internal bool IsNotDefaultFontFamily(FontFamily family) {
                return string.Compare(family.Name, AppBootstrap.Settings.default_font_str, StringComparison.OrdinalIgnoreCase) != 0;
            }

            internal bool IsNotExecutingAssembly(ModuleClassInfo module) {
                return module.Assembly != Assembly.GetExecutingAssembly();
            }

            /// <summary>
            /// The second item is the assembly's simple name with its last dotted part removed,
            /// because GetFileNameWithoutExtension treats that part as an extension. For example,
            /// "Foo.Bar" becomes "Foo" and "Foo" stays "Foo".
            /// </summary>
            internal Pair<ModuleClassInfo, string> CreateModuleAssemblyPair(ModuleClassInfo module) {
                return new Pair<ModuleClassInfo, string>(module, Path.GetFileNameWithoutExtension(module.Assembly.GetName().Name));
            }

            internal LabeledPair<TaggedPair<Pair<ModuleClassInfo, string>, string>, string> CreateLanguagePathPair(
                TaggedPair<Pair<ModuleClassInfo, string>, string> pair) {
                // The languages folder and the assembly name are joined by plain concatenation,
                // not Path.Combine. intLanguagesFolder must therefore end with a separator to give
                // a subfolder rather than a longer folder name.
                return new LabeledPair<TaggedPair<Pair<ModuleClassInfo, string>, string>, string>(pair,
                    Path.Combine(GlobalSettings.intLanguagesFolder + pair.First.Second, pair.Second));
            }

            internal bool IsNotNullControl(ModuleControl control) {
                // Casting to object forces a reference comparison, which bypasses any == operator
                // that ModuleControl or its bases may overload.
                return (object) control != null;
            }

            internal bool NamespaceMatchesModule(Type type, ModuleClassInfo module) {
                // This is a prefix match on the namespace. Namespace "A.BC" also matches a module
                // in "A.B", and a type in the global namespace has a null Namespace, so the call
                // would throw.
                return type.Namespace.StartsWith(module.Type.Namespace);
            }

            internal bool AlwaysTrue(Type type, ModuleClassInfo module) {
                return true;
            }

            internal bool IsContainerField(FieldInfo field) {
                return field.FieldType == typeof (IContainer);
            }

            internal bool IsPlainFormType(Type type) {
                // Rejects WinForms forms, FastReport dialog forms and DevExpress popup container
                // forms, including subclasses of any of them.
                return !typeof (Form).IsAssignableFrom(type) &&
                       !typeof (FastReport.Forms.BaseDialogForm).IsAssignableFrom(type) &&
                       !typeof (PopupContainerForm).IsAssignableFrom(type);
            }

            internal string JoinWithNewLine(string first, string second) {
                // For example, "a" and "b" give "a", the newline sequence, then "b". Used as a
                // fold function, it stacks strings one per line.
                return first + Environment.NewLine + second;
            }

            internal bool HasTranslatableAttribute(FieldInfo field) {
                return Attribute.GetCustomAttribute(field, typeof (TranslatableAttribute)) != null;
            }

            internal bool IsTranslatableStringProperty(PropertyInfo property) {
                // Both conditions must hold: the property is declared as string and carries
                // TranslatableAttribute, so translatable properties of other types are ignored.
                return property.PropertyType == typeof (string) &&
                       Attribute.GetCustomAttribute(property, typeof (TranslatableAttribute)) != null;
            }

            //ищем, где в строке открывается и закрывается круглая скобка

            internal bool IsOpenParen(char symbol) {
                return symbol == '(' || symbol == 65288;
            }

            /// <summary>
            /// The Alt variants have the same bodies as their counterparts, so either delegate
            /// gives the same answer for every character.
            /// </summary>
            internal bool IsOpenParenAlt(char symbol) {
                return symbol == '(' || symbol == 65288;
            }

            internal bool IsCloseParen(char symbol) {
                return symbol == ')' || symbol == 65289;
            }

            internal bool IsCloseParenAlt(char symbol) {
                return symbol == ')' || symbol == 65289;
            }

            internal bool IsColon(char symbol) {
                return symbol == ':' || symbol == 65306;
            }

            internal bool IsColonAlt(char symbol) {
                return symbol == ':' || symbol == 65306;
            }

            internal bool IsQuote(char symbol) {
                return symbol == '"';
            }

            internal bool IsQuoteAlt(char symbol) {
                return symbol == '"';
            }

            internal bool IsNotHeaderRow(IXLRow row) {
                // ClosedXML numbers rows from 1, so this drops only the first row of the sheet.
                return row.RowNumber() != 1;
            }
        }

        private sealed class FormFilterState {
            public Func<Type, bool> TypeFilter;

            internal bool IsTypeMatch(Type type) {
                return TypeFilter(type);
            }
        }

        private sealed class ControlFilterState {
            public Func<Type, bool> Filter;
            public TranslatorForm Owner;

            internal bool IsInstantiableType(Type type) {
                // Accepts a type only if it is not abstract and derives from neither of the
                // owner's two base control types.
                return !Owner.controlType.IsAssignableFrom(type) && !Owner.moduleControlType.IsAssignableFrom(type) && !type.IsAbstract;
            }

            internal bool MatchesFilter(Type type) {
                return Filter(type);
            }
        }

        private sealed class TreeBuildContext {
            public Func<Type, ModuleClassInfo, bool> ModuleTypeFilter;
        }

        private sealed class ModuleEntry {
            public ModuleClassInfo Module;
            public TreeBuildContext Context;

            /// <summary>
            /// IsModuleType and IsModuleTypeDuplicate both call the stored filter with the stored
            /// module, so they always agree.
            /// </summary>
            internal bool IsModuleType(Type type) {
                return Context.ModuleTypeFilter(type, Module);
            }

            internal bool IsModuleTypeDuplicate(Type type) {
                return Context.ModuleTypeFilter(type, Module);
            }
        }

        private sealed class SearchState {
            public int Index;
            public XmlNodeList NodeList;
            public Func<TreeNode, bool> NodeFilter;

            internal bool MatchesNodeElement(TreeNode node) {
                // This compares references, not XML content. The node's Tag must be a NodeTag, or
                // the cast throws, and Index must be set before the call.
                return (object) ((NodeTag) node.Tag).Element == (object) NodeList[Index];
            }
        }

        private sealed class TargetFileMatcher {
            public FileInfo TargetFile;

            internal bool HasSameName(FileInfo file) {
                // The == operator on strings is an ordinal, case-sensitive comparison, so names
                // differing only in letter case are treated as different files.
                return file.Name == TargetFile.Name;
            }
        }

        private sealed class LanguageFilterContext {
            public string Suffix;

            internal TaggedPair<Pair<ModuleClassInfo, string>, string> BuildLanguageKey(Pair<ModuleClassInfo, string> pair) {
                return new TaggedPair<Pair<ModuleClassInfo, string>, string>(pair,
                    string.Format(ResourceStrings.Decrypt(string.Empty, 63137), pair.Second, Suffix));
            }

            internal LangItem CreateLangItem(LabeledPair<TaggedPair<Pair<ModuleClassInfo, string>, string>, string> pair) {
                // Maps the key pair into a LangItem. The suffix becomes the language, the built
                // path becomes the file name, the assembly name becomes ModuleName and the
                // module's own ModuleName becomes the caption.
                return new LangItem(Suffix, pair.Second, pair.First.First.Second, pair.First.First.First.ModuleName, false);
            }
        }

        private sealed class AssemblyHolder {
            public Assembly TargetAssembly;

            internal bool IsInTargetAssembly(ModuleClassInfo module) {
                return module.Assembly == TargetAssembly;
            }
        }

        private sealed class ControlTypeInfo {
            public Type ImplementedType;

            internal bool IsAssignableTo(Type type) {
                return type.IsAssignableFrom(ImplementedType);
            }
        }

        /// <summary>
        /// A lazy sequence of LangItem for LanguageName. State -2 marks an unstarted enumerable, 0
        /// the first MoveNext, 1 after an item has been yielded, and -1 running or finished.
        /// </summary>
        private sealed class LanguageIterator : IEnumerable<LangItem>,
            IEnumerable,
            IEnumerator<LangItem>,
            IEnumerator,
            IDisposable {
            private int state;
            private LangItem current;
            private int initialThreadId;
            private string language;

            public string LanguageName;

            private FileInfo[] files;

            private int fileIndex;

            [DebuggerHidden]
            public LanguageIterator(int initialState) {
                state = initialState;
                // The creating thread is recorded so that GetEnumerator reuses this same object
                // only on that thread.
                initialThreadId = Environment.CurrentManagedThreadId;
            }

            [DebuggerHidden]
            void IDisposable.Dispose() {
            }

            //просмотр всех папок на предмет наличия локализаций

            bool IEnumerator.MoveNext() {
                switch (state) {
                    case 0:
                        // The state is set to -1 up front, so a MoveNext call after the sequence
                        // ends returns false through the default branch.
                        state = -1;
                        var targetFolder = new DirectoryInfo(Path.Combine(GlobalSettings.modulesFolder,
                                                                          ResourceStrings.Decrypt(string.Empty, 61117),
                                                                          "TranslatedModules", language));
                        if (!targetFolder.Exists) {
                            // The language folder is created on first use, so enumerating a new
                            // language always ends with that folder existing.
                            targetFolder.Create();
                        }
                        var originalFolder = new DirectoryInfo(Path.Combine(GlobalSettings.modulesFolder,
                                                                            ResourceStrings.Decrypt(string.Empty, 61117),
                                                                            "TranslatedModules",
                                                                            ResourceStrings.Decrypt(string.Empty, 60203)));
                        if (originalFolder.Exists) {
                            //если в папке оригинального языка есть файлы, отсутствующие в целевом языке, то их нужно добавить
                            FileInfo[] originalFiles = originalFolder.GetFiles("*.axlng");
                            FileInfo[] targetFiles = targetFolder.GetFiles("*.axlng");
                            foreach (FileInfo originalFile in originalFiles) {
                                var matcher = new TargetFileMatcher();
                                matcher.TargetFile = originalFile;
                                // Only files whose exact name is absent from the language folder
                                // are copied. Existing translations are never overwritten.
                                if (!targetFiles.Any(matcher.HasSameName)) {
                                    string targetPath = Path.Combine(targetFolder.FullName, matcher.TargetFile.Name);
                                    try {
                                        var document = new XmlDocument();
                                        document.Load(matcher.TargetFile.FullName);
                                        XmlNodeList elements = document.GetElementsByTagName(ResourceStrings.Decrypt(string.Empty, 62631));
                                        int count = elements.Count;
                                        for (int index = 0; index < count; index++) {
                                            var element = elements[index] as XmlElement;
                                            if (element == null) {
                                                continue;
                                            }
                                            // Every matching element gets an "en-US" attribute set
                                            // to empty, whatever language this iterator is for,
                                            // before the copy is saved under the same name.
                                            element.SetAttribute("en-US", string.Empty);
                                        }
                                        document.Save(targetPath);
                                    } catch (Exception ex) {
                                        // A failure on one file is logged and the loop moves on,
                                        // so the remaining files are still copied.
                                        GlobalSettings.LogError(
                                            "Во время создания локализаций новых модулей произошла ошибка: " + ex.Message +
                                            "\r\n" + ex.StackTrace, ex, null);
                                    }
                                }
                            }
                        }

                        // The file list is read after copying, so newly copied files are included
                        // in the items yielded.
                        files = targetFolder.GetFiles("*.axlng");
                        fileIndex = 0;
                        break;
                    case 1:
                        state = -1;
                        // Resuming after a yield skips past the file returned last time before the
                        // loop continues.
                        fileIndex++;
                        break;
                    default:
                        return false;
                }

                for (; fileIndex < files.Length; fileIndex++) {
                    FileInfo file = files[fileIndex];
                    LangItem item;
                    try {
                        // FileMode.Open without an access argument requests read-write access. A
                        // file that is locked, read-only or unparseable throws, and the catch
                        // below silently skips it.
                        using (var stream = new FileStream(file.FullName, FileMode.Open)) {
                            item = new LangItem(language, file.FullName, Path.GetFileNameWithoutExtension(file.Name),
                                                TranslatorForm.ReadFirstAttributeValue(stream), true);
                        }
                    } catch (Exception) {
                        continue;
                    }
                    current = item;
                    // Saving state 1 together with fileIndex lets the next MoveNext resume from
                    // the following file.
                    state = 1;
                    return true;
                }
                // Clearing the file array at the end releases it; any later call returns false
                // without touching it.
                files = null;
                return false;
            }

            LangItem IEnumerator<LangItem>.Current {
                [DebuggerHidden] get { return current; }
            }

            [DebuggerHidden]
            void IEnumerator.Reset() {
                throw new NotSupportedException();
            }

            object IEnumerator.Current {
                [DebuggerHidden] get { return current; }
            }


            [DebuggerHidden]
            IEnumerator<LangItem> IEnumerable<LangItem>.GetEnumerator() {
                LanguageIterator iterator;
                // A fresh enumerable on its own thread becomes its own enumerator. Otherwise a
                // separate iterator starting at state 0 is built, so several enumerations do not
                // share progress.
                if (state == -2 && initialThreadId == Environment.CurrentManagedThreadId) {
                    state = 0;
                    iterator = this;
                } else {
                    iterator = new LanguageIterator(0);
                }
                iterator.language = LanguageName;
                return iterator;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator() {
                return ((IEnumerable<LangItem>) this).GetEnumerator();
            }
        }

        #endregion

        private sealed class ModuleClassFilter {
            public List<ModuleClassInfo> Modules;

            internal bool IsOutsideModuleNamespace(Type type) {
                var checker = new ModuleNamespaceChecker();
                checker.CandidateType = type;
                // Returns true only when no listed module's namespace is a prefix of the type's
                // namespace. A new checker is created for each type tested.
                return !Modules.Any(checker.StartsWithModuleNamespace);
            }

            internal bool IsOutsideModuleNamespaceDirect(Type type) {
                var matcher = new ModuleNamespaceMatcher();
                matcher.CandidateType = type;
                // Same result as IsOutsideModuleNamespace; the matcher's test is identical to the
                // checker's.
                return !Modules.Any(matcher.IsInModuleNamespace);
            }
        }

        private sealed class ModuleNamespaceChecker {
            public Type CandidateType;

            internal bool StartsWithModuleNamespace(ModuleClassInfo module) {
                return CandidateType.Namespace.StartsWith(module.Type.Namespace);
            }
        }

        private sealed class ModuleNamespaceMatcher {
            public Type CandidateType;

            internal bool IsInModuleNamespace(ModuleClassInfo module) {
                return CandidateType.Namespace.StartsWith(module.Type.Namespace);
            }
        }

        private sealed class AssemblyFilter {
            public Assembly TargetAssembly;

            internal bool IsInAssembly(ModuleClassInfo module) {
                return module.Assembly == TargetAssembly;
            }
        }

        private sealed class RootBuildState {
            public XmlElement ParentElement;
            public XmlElement ChildElement;
            public TranslatorForm Owner;
            public TreeNode ParentNode;
            internal int ProcessXmlNode(XmlNode node) {
                // Forwards the stored parent element, child element and tree node together with
                // the current XML node to the owner's CopyNodeTree, and returns its int result
                // unchanged.
                return Owner.CopyNodeTree(ParentElement, ChildElement, ParentNode, node);
            }
        }
        
    }
}
