/*
 * Compiles generated C# expression classes with Roslyn into an in-memory assembly and loads it
 * into the caller's AssemblyLoadContext, or loads a previously emitted image after checking its
 * major version and the types it must contain. The public Compile resets every definition's
 * status, then either validates the image or builds one source per definition from a template,
 * gathers references, emits, and maps diagnostics back to the definition whose syntax tree
 * produced them. After a successful emit it scans each tree's identifiers to record which outside
 * names a definition uses. The generic Compile then creates the compiled object through a cached
 * method or a constructor and reads its fields by reflection, caching the lookups in the
 * AssemblyContainer. AssembliesDirectory and AdditionalAssemblyFilesNames must be set before
 * compiling, because references are resolved from them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using System.Text;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DryIoc;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using NLog;

namespace ZennoDor.Classes
{
    public sealed class AssemblyCompiler
    {
        /// <summary>
        /// Written as the major number of the assembly version in the first generated source; the
        /// image path rejects any image whose major version differs.
        /// </summary>
        public const int INTERNAL_VERSION_ID = 57;
        public const string MSG_VERSION_MISMATCH = "Assembly version mismatch";
        private const string DYNAMIC_NAMESPACE = "ECompiler.Dynamic";
        private const string METHOD_NAME = "ECompiler_Method_Invoke";
        private const string CLASS_NAME = "ECompiler_Class_384729";
        private const string FULL_CLASS_NAME = DYNAMIC_NAMESPACE + "." + CLASS_NAME;
        /// <summary>
        /// The string-based TryGetVariable strips this prefix before the field lookup, so "uTotal"
        /// looks up the field "Total".
        /// </summary>
        private const string VAR_V_NAME = "u";//short name to avoid collisions
        private const string VAR_SETVALUES_NAME = "SetValues_Invoker";
        private const string INTERNAL_PREFIX = "Internal_";
        private const string MSCORLIB_DLL = "mscorlib.dll";
        private const string GARRATIX_DLL = "GarraTix.dll";
        public static readonly string[] AdditionalAssemblesSplitters = { ".dll", ".exe" };
        /// <summary>
        /// Null means no extra references; each entry is a file name resolved against
        /// AssembliesDirectory, and entries whose file is absent are logged and skipped.
        /// </summary>
        public static string[] AdditionalAssemblyFilesNames = null;

        /// <summary>
        /// Concatenates the full class text of each parameter set that is non-null and non-empty,
        /// using the dictionary key as the class name; a null or empty dictionary yields an empty
        /// string for its template slot.
        /// </summary>
        private static string getSerializedAssemblyParams(Dictionary<string, AssemblyCompilerParams> p)
        {
            var b = new StringBuilder();
            if (p != null)
                foreach (var param in p.Where(x => x.Value != null && x.Value.Count > 0))
                    b.AppendLine(new AssemblyClassGenerator(param.Value, param.Key, "").GenerateFullClass());
            return b.ToString();
        }

        /// <summary>
        /// Type.GetField(string) finds only public fields, so this returns null when no such public
        /// field exists or its value is not an ExpressionBaseInternal.
        /// </summary>
        private static ExpressionBaseInternal TryGetVariable(object from, string varname)
        {
            if (varname.StartsWith(VAR_V_NAME)) varname = varname.Substring(VAR_V_NAME.Length);
            var field = from.GetType().GetField(varname);
            if (field == null) return null;
            return field.GetValue(from) as ExpressionBaseInternal;
        }

        /// <summary>
        /// Shared by every compilation; the output is a library, so the generated code needs no
        /// entry point.
        /// </summary>
        private static readonly CSharpCompilationOptions compileroptions = new CSharpCompilationOptions(
            OutputKind.DynamicallyLinkedLibrary,
            allowUnsafe: true);

        /** Returns the loaded Assembly; on failed compile or a missing type the errors are stored in the fields and an empty result is returned */
        [HandleProcessCorruptedStateExceptions]
        internal static AssemblyCompilerResultEx Compile(AssemblyLoadContext ctx, List<ExpressionDefinition> defs, HashSet<string> Usings,
            string DateTicksPostfix, List<string> vars, byte[] AssemblyImage = null)
        {
            // Status is reset before either path, so errors from an earlier attempt do not survive
            // a later success.
            foreach (var v in defs)
            {
                v.inFields.compile_success = true;
                v.inFields.source_code_error = null;
            }
            AssemblyCompilerResultEx result = null;
            if (AssemblyImage != null)
            {
                //we're having an image of an assembly itself
                using (var imageStream = new MemoryStream(AssemblyImage))
                    result = new AssemblyCompilerResultEx() { assembly = ctx.LoadFromStream(imageStream), assemblyImage = AssemblyImage };
                // Only the major part is compared; the generated version attribute puts
                // INTERNAL_VERSION_ID there and zeros elsewhere.
                var version = result.assembly.GetName().Version.Major;
                if (version != INTERNAL_VERSION_ID)
                {
                    var inits = $"{MSG_VERSION_MISMATCH}: image version {version}, expected {INTERNAL_VERSION_ID}, fields {defs.Count}";
                    // vars is optional and receives the mismatch message before the exception is
                    // thrown.
                    if (vars != null)
                    {
                        vars.Add(inits);
                    }
                    throw new AssemblyCompileException(inits);
                }
                var missing = 0;
                // Every definition is checked instead of stopping at the first miss, so each
                // missing type gets its own error.
                foreach (var def in defs)
                {
                    // For example, a definition named "Speed" must appear as
                    // "ECompiler.Dynamic.Internal_Speed".
                    var typeName = DYNAMIC_NAMESPACE + "." + INTERNAL_PREFIX + def.inFields.Name;
                    if (result.assembly.GetType(typeName) == null)
                    {
                        def.inFields.compile_success = false;
                        def.inFields.source_code_error = "Type " + typeName + " not found in the assembly image";
                        missing++;
                    }
                }
                // Any missing type yields an empty result, although the image has already been
                // loaded into ctx.
                if (missing > 0)
                    return new AssemblyCompilerResultEx();
                return result;
            }
            // The private overload returns null when compilation fails; it is replaced by an empty
            // result so this method never returns null.
            result = Compile(ctx, defs, Usings, DateTicksPostfix);
            return result ?? new AssemblyCompilerResultEx();
        }

        private static AssemblyCompilerResultEx Compile(AssemblyLoadContext ctx, List<ExpressionDefinition> defs, HashSet<string> Usings,
            string DateTicksPostfix)
        {
            var LOGGER = DryIoc.Resolver.Resolve<ILogger>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope));
            // Ticks plus a fresh GUID make every assembly name unique, so repeated compiles into
            // one load context do not clash by name.
            var assemblyName = DYNAMIC_NAMESPACE + System.DateTime.Now.Ticks + Guid.NewGuid().ToString();
            var logPrefix = "Assembly " + assemblyName + " (" + defs.Count.ToString() + " fields): ";
            LOGGER.Debug(logPrefix);
            var refs = new List<MetadataReference>();
            // defaultRefs is a property, so each access creates new references from the current
            // AssembliesDirectory.
            refs.AddRange(defaultRefs);
            //Adding Additional Assemblies
            if (AdditionalAssemblyFilesNames != null)
                foreach (var assFileName in AdditionalAssemblyFilesNames)
                {
                    var path = Path.Combine(AssembliesDirectory, assFileName);
                    if (File.Exists(path))
                        refs.Add(MetadataReference.CreateFromFile(path));
                    else LOGGER.Error(logPrefix + "Cound not find an Additional Assemply for quickCode: " + path + ".");
                }

            var mscorlibPath = Path.Combine(AssembliesDirectory, MSCORLIB_DLL);
            LOGGER.Trace(logPrefix + "Adding reference to mscorlib: " + mscorlibPath);
            refs.Add(MetadataReference.CreateFromFile(mscorlibPath));

            // Case-insensitive so that paths differing only in letter case count once; it collects
            // assemblies of the types the generated code names.
            var typeAssemblies = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
            // The assembly attribute is placed only in the first source and cleared at the end of
            // the first pass, since a second AssemblyVersion attribute in one assembly is a
            // compile error.
            var versionAttribute = string.Format("[assembly: System.Reflection.AssemblyVersion(\"{0}.0.0.0\")]", INTERNAL_VERSION_ID);
            var codes = new Dictionary<ExpressionFields, string>();
            foreach (var def in defs)
            {
                var fields = def.inFields;
                // parameters is null when there are no Params, which leaves both the class slot
                // and the self-block slot empty.
                var parameters = fields.Params == null || !fields.Params.Any() ? null : new AssemblyClassGenerator(fields.Params, "Params", "p");
                // Arguments are positional and must match the template's placeholders; an object
                // main type gives no generic argument, a TripFields owner adds Fields<Name>, and a
                // mode without the Standart flag gets DateTicksPostfix appended.
                var code = string.Format(CodeTemplates.FORMAT_CODE_CLASS_BASE,
                    CodeNamespace, versionAttribute, fields.Name,
                    fields.ManeVariableType == typeof(object) ? "" : ("<" + fields.ManeVariableType.TypeName() + ">"),
                    fields.UnitExpectedType.TypeName(),
                    "ExpressionBase",
                    fields.Code,
                    fields.OwnerType.FullName,
                    ";",
                    parameters != null ? parameters.GenerateFullClass() : "",
                    getSerializedAssemblyParams(fields.AssemblyParams),
                    fields.InitParams && parameters != null ? parameters.GenerateSelfBlock() : "",
                    fields.OwnerType == typeof(TripFields) ? "Fields<" + fields.Name + ">" : "",
                    (def.org.list & AssemblyCompilerMode.Standart) == AssemblyCompilerMode.Standart ? string.Empty : DateTicksPostfix);
                // Keyed by the fields object, so the same ExpressionFields instance in two
                // definitions makes Add throw.
                codes.Add(fields, code);
                versionAttribute = "";

                var location = fields.ManeVariableType.Assembly.Location;
                // GarraTix and mscorlib are skipped here because they are already referenced.
                if (!location.EndsWith(GARRATIX_DLL, StringComparison.InvariantCultureIgnoreCase)
                    && !location.EndsWith(MSCORLIB_DLL, StringComparison.InvariantCultureIgnoreCase)
                    && !typeAssemblies.Contains(location))
                    typeAssemblies.Add(location);
                location = fields.OwnerType.Assembly.Location;
                if (!location.EndsWith(GARRATIX_DLL, StringComparison.InvariantCultureIgnoreCase)
                    && !location.EndsWith(MSCORLIB_DLL, StringComparison.InvariantCultureIgnoreCase)
                    && !typeAssemblies.Contains(location))
                    typeAssemblies.Add(location);
            }
            foreach (var typeAssembly in typeAssemblies)
            {
                refs.Add(MetadataReference.CreateFromFile(typeAssembly));
                LOGGER.Trace(logPrefix + typeAssembly);
            }

            // Maps each syntax tree back to its fields so diagnostics and symbol scans can be
            // attributed to one definition.
            var dict = new Dictionary<SyntaxTree, ExpressionFields>();
            foreach (var code in codes)
                dict.Add(CSharpSyntaxTree.ParseText(code.Value), code.Key);

            var syntaxTrees = dict.Keys.ToArray();//predefined set of members
            var compilation = CSharpCompilation.Create(assemblyName, syntaxTrees, refs, compileroptions);
            using (var assemblyStream = new MemoryStream())
            {
                var compileResult = compilation.Emit(assemblyStream);
                // The image bytes are taken before the success check; they are used only on
                // success.
                var imagecontainer = assemblyStream.ToArray();
                if (!compileResult.Success)
                {
                    var errors = new StringBuilder();
                    var diagnostics = compileResult.Diagnostics;
                    foreach (var diam in diagnostics)
                    {
                        // Diagnostics with no source tree or a tree outside the map are ignored;
                        // for an attributed one, whatever its severity, the fields are marked
                        // failed and the last diagnostic overwrites source_code_error.
                        var tripfields = diam.Location.SourceTree != null && dict.ContainsKey(diam.Location.SourceTree) ? dict[diam.Location.SourceTree] : null;
                        if (tripfields != null)
                        {
                            tripfields.compile_success = false;
                            tripfields.source_code_error = diam.ToString();
                            errors.AppendLine(tripfields.source_code_error);
                        }
                    }
                    LOGGER.Trace(logPrefix + errors);
                    // Null signals failure to the public Compile, which turns it into an empty
                    // result.
                    return null;
                }
                else
                {
                    var usingNamespace = typeof(ExpressionBase).Namespace;

                    foreach (var scl in dict)
                    {
                        var asTreeSemanticModel = compilation.GetSemanticModel(scl.Key);
                        bool assembled_class = true;
                        var all_external_usings = new List<string>();
                        // Only identifiers inside expression statements are examined; declarations
                        // and other statements are not scanned.
                        foreach (var node in scl.Key.GetRoot().DescendantNodes().OfType<ExpressionStatementSyntax>())
                            foreach (var identifier in node.DescendantNodes().OfType<IdentifierNameSyntax>())
                            {
                                var info = asTreeSemanticModel.GetSymbolInfo(identifier);
                                if (info.Symbol != null)
                                {
                                    var asStringName = info.Symbol.ToString();
                                    // A resolved name is ignored unless its symbol text starts
                                    // with the ExpressionBase namespace or the identifier itself
                                    // is listed in Usings.
                                    if (!asStringName.StartsWith(usingNamespace) && !Usings.Contains(identifier.Identifier.ValueText)) continue;
                                    // Symbols declared inside the generated class are not
                                    // external; any other retained name marks the definition as
                                    // not self-contained.
                                    if (!asStringName.StartsWith(FULL_CLASS_NAME))
                                    {
                                        all_external_usings.Add(identifier.Identifier.ValueText);
                                        assembled_class = false;
                                    }
                                }
                            }
                        if (!assembled_class)
                        {
                            // The external lists are assigned only when something external was
                            // found; otherwise their earlier values remain.
                            scl.Value.ExternalFieldsAndTypes = FieldsEntriesTypes.GetTypes(all_external_usings, Usings);
                            scl.Value.ExternalFieldsPrepared = FieldsEntriesTypes.GetPrepared(all_external_usings);
                        }
                        scl.Value.SuccessInstantiate = assembled_class;
                    }
                    // The same image bytes are returned with the assembly so a caller can later
                    // pass them back as AssemblyImage.
                    using (var assemblyStream2 = new MemoryStream(imagecontainer))
                        return new AssemblyCompilerResultEx() { assemblyImage = imagecontainer, assembly = ctx.LoadFromStream(assemblyStream2) };
                }
            }
        }

        /// <summary>
        /// Instances the object of our compiled Assembly, performing all initializations needed,
        /// and reads the values of the fields belonging to its nested classes
        /// </summary>
        internal static AssemblyCompilerResult<RETURN, PARM> Compile<RETURN, PARM>(AssemblyContainer asmc,
                                                                                    ExpressionBaseInitInfo info,
                                                                                    ParameterInitInfo param)
        {
            // The container's postfix is appended to the full class name, so a postfix "_1" gives
            // "ECompiler.Dynamic.ECompiler_Class_384729_1".
            var methodName = FULL_CLASS_NAME + asmc.postfix;
            Type testclass = null;
            FieldInfo finfo = null;
            // The first call caches the SetValues field and the invoke method in the container;
            // later calls reuse them and skip the type lookup.
            if (asmc.mi == null)
            {
                testclass = asmc.asm.GetType(methodName);
                asmc.fi = testclass.GetField(VAR_SETVALUES_NAME);
                asmc.mi = testclass.GetMethod(METHOD_NAME);
            }

            var DataViewerFormatters = DryIoc.Resolver.Resolve<IDataViewerFormatters>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope));
            //we'd like to set DataFormatters property in each expressionBase at beiginning and may be set others
            var assemblyInvoker = new object[] { info, param, DataViewerFormatters };
            object theObject = null;
            // When the method exists it is invoked as static with a null target; otherwise the
            // class is constructed with the same three arguments.
            theObject = asmc.mi != null ? theObject = asmc.mi.Invoke(null, assemblyInvoker) : asmc.asm.CreateInstance(methodName, false, BindingFlags.Default, null, assemblyInvoker, null, null);
            // The nested-field map is built once per container and reused by later calls.
            if (asmc.nestedClasses == null)
            {
                if (testclass == null)
                    testclass = asmc.asm.GetType(methodName);
                var cls = new Dictionary<string, FieldInfo>();
                // Nested types whose names end in "__Lambda" are excluded before the field lookup.
                var nested = theObject.GetType().GetNestedTypes().Where(x => !x.Name.EndsWith("__Lambda")).ToArray();
                for (int j = 0; j < nested.Length; j++)
                {
                    // Replace removes every "__" in the name, not only a leading one, so "__Speed"
                    // becomes "Speed" and "__a__b" becomes "ab".
                    var create_cast_name = (nested[j].Name.StartsWith("__") ? nested[j].Name.Replace("__", "") : nested[j].Name);
                    // finfo may be null when the class has no public field of that name; the null
                    // is stored and later reads yield null.
                    finfo = testclass.GetField(create_cast_name);
                    cls.Add(create_cast_name, finfo);
                }
                asmc.nestedClasses = cls;
            }
            // instance is null when the object is not an ExpressionBase, and ReadStatus is null
            // when the SetValues field was not found.
            var readstatus = new AssemblyCompilerResult<RETURN, PARM>() { assembly = asmc.asm, instance = theObject as ExpressionBase, ReadStatus = TryGetVariable(theObject, asmc.fi) };
            // Without nested classes this is null, not an empty dictionary.
            readstatus.NestedClasses = (asmc.nestedClasses?.Any() == true) ? asmc.nestedClasses.ToDictionary(x => x.Key, x => TryGetVariable(theObject, x.Value)) : null;
            return readstatus;
        }

        private static ExpressionBaseInternal TryGetVariable(object from, FieldInfo basevar)
        {
            if (basevar != null) return basevar.GetValue(from) as ExpressionBaseInternal;
            return null;
        }

        // Add the reference to the compile Libraries out fromthe Bin assemblies dir
        public static string AssembliesDirectory = "";
        /// <summary>
        /// Holds the GarraTix library from AssembliesDirectory and the assembly that defines
        /// object, taken from the running runtime.
        /// </summary>
        private static MetadataReference[] defaultRefs => new[] {
           MetadataReference.CreateFromFile(Path.Combine(AssembliesDirectory , GARRATIX_DLL)),  //0
           MetadataReference.CreateFromFile(typeof(object).GetTypeInfo().Assembly.Location)              //1
          };
        private static readonly string CodeNamespace = DYNAMIC_NAMESPACE;
    }
}
