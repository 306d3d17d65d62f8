using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler
{
    // How a parameter's expressions are matched with the parameters and classes they read, for their compilation.
    public sealed partial class DeviceParameter
    {
        /// <summary>An expression of statements (a code block) rather than a single expression.</summary>
        static bool IsCompoundExpression(string expression) =>
            !string.IsNullOrWhiteSpace(expression) && (expression.IndexOf(';') >= 0 || expression.IndexOf('{') >= 0);

        static bool names(string expression, string name) =>
            !string.IsNullOrEmpty(name) && Regex.IsMatch(expression, @"(?<![\w.])" + Regex.Escape(name) + @"(?!\w)");

        /// <summary>The parameters the expression names (the one it belongs to, self, left out).</summary>
        static string[] MatchParameterNames(AssemblyCompilerParams compilerParams, string expression, string self)
        {
            if (compilerParams == null || string.IsNullOrWhiteSpace(expression))
                return new string[0];
            return compilerParams.Keys.Where(name => name != self && names(expression, name)).ToArray();
        }

        /// <summary>The classes the expression names, each with those of its members the expression names.</summary>
        static SortedDictionary<string, string[]> MatchClassNames(Dictionary<string, AssemblyCompilerParams> classParams, string expression)
        {
            var result = new SortedDictionary<string, string[]>();
            if (classParams == null || string.IsNullOrWhiteSpace(expression))
                return result;
            foreach (var pair in classParams)
            {
                if (names(expression, pair.Key))
                    result.Add(pair.Key, pair.Value.Keys.Where(name => expression.Contains(pair.Key + "." + name)).ToArray());
            }
            return result;
        }

        /// <summary>
        /// The parameters an expression reads (those named in matched, but not self), and their map: every
        /// parameter in order, marked where the expression reads it.
        /// </summary>
        static AssemblyCompilerParams BuildParameterReferences(AssemblyCompilerParams compilerParams, string[] matched, out RefsMap refs,
            string expression, bool compound, string self)
        {
            var result = new AssemblyCompilerParams();
            refs = new RefsMap { Refs = new List<bool>(), RefsName = new List<string>() };
            if (compilerParams == null)
                return result;
            result.tabularCount = compilerParams.tabularCount;
            result.dynamicClassInstance = compilerParams.dynamicClassInstance;
            var read = new HashSet<string>(matched ?? new string[0]);
            foreach (var pair in compilerParams)
            {
                bool reads = pair.Key != self && read.Contains(pair.Key);
                refs.RefsName.Add(pair.Key);
                refs.Refs.Add(reads);
                if (reads)
                    result.Add(pair.Key, pair.Value);
            }
            return result;
        }

        /// <summary>The members of the classes an expression reads, by class, and their maps.</summary>
        static Dictionary<string, AssemblyCompilerParams> BuildClassReferences(Dictionary<string, AssemblyCompilerParams> classParams,
            SortedDictionary<string, string[]> matched, out Dictionary<string, RefsMap> classRefs, string expression)
        {
            var result = new Dictionary<string, AssemblyCompilerParams>();
            classRefs = null;
            if (classParams == null || matched == null || matched.Count == 0)
                return result;
            classRefs = new Dictionary<string, RefsMap>();
            foreach (var pair in matched)
            {
                if (!classParams.TryGetValue(pair.Key, out var members))
                    continue;
                result.Add(pair.Key, BuildParameterReferences(members, pair.Value, out var refs, expression, false, null));
                classRefs.Add(pair.Key, refs);
            }
            return result;
        }

        /// <summary>The parameter's own expression, to be compiled against the parameters and classes it reads.</summary>
        internal List<ExpressionDefinition> BuildOwnExpressionDescriptors(PrmCompileInfo row, AssemblyCompilerParams compilerParams, Dictionary<string, AssemblyCompilerParams> classParams, bool force)
        {
            var expressions = new List<ExpressionDefinition>();
            if (string.IsNullOrWhiteSpace(expression))
                return expressions;
            bool compound = IsCompoundExpression(expression);
            asm.key = ""; // the own expression's key among the parameter's (a compile error is kept under it), as the filtered one's
            asm.postfix = string.Concat(row.Device.name, "_", row.Parameter.Name);
            if (force || !asm.matched)
            {
                asm.matched = true;
                asm.matchedPrmNames = MatchParameterNames(compilerParams, expression, name);
                asm.matchedClassNames = MatchClassNames(classParams, expression);
            }
            expressions.Add(new ExpressionDefinition(row.Device, asm, new ExpressionFields(asm.postfix, expression, row.Fields, DevPrmInfo.returnTypes[(int)returnType], row.Parameter,
                asm.partialCalc, asm.FieldsEntriesTypes, asm.Prepared,
                BuildParameterReferences(compilerParams, asm.matchedPrmNames, out asm.prmRefs, expression, compound, name),
                BuildClassReferences(classParams, asm.matchedClassNames, out asm.classRefs, expression), compound)));
            return expressions;
        }

        /// <summary>
        /// The weight expression of the parameter's totals (the weight of each entry), compiled once the classes of all
        /// the tabular parameters are known.
        /// </summary>
        internal List<ExpressionDefinition> BuildWeightDescriptors(PrmCompileInfo row, AssemblyCompilerParams compilerParams, Dictionary<string, AssemblyCompilerParams> classParams, bool force)
        {
            var expressions = new List<ExpressionDefinition>();
            string weight = settings?.weightExpression;
            if (string.IsNullOrWhiteSpace(weight))
                return expressions;
            var weightAsm = settings.weightAsm;
            bool compound = IsCompoundExpression(weight);
            weightAsm.key = "_weight";
            weightAsm.postfix = string.Concat(row.Device.name, "_", row.Parameter.Name, "_", weightAsm.key);
            if (force || !weightAsm.matched)
            {
                weightAsm.matched = true;
                weightAsm.matchedPrmNames = MatchParameterNames(compilerParams, weight, "");
                weightAsm.matchedClassNames = MatchClassNames(classParams, weight);
            }
            expressions.Add(new ExpressionDefinition(row.Device, weightAsm, new ExpressionFields(weightAsm.postfix, weight, row.Fields, DevPrmInfo.returnTypes[(int)ReturnType.Double], row.Parameter,
                weightAsm.partialCalc, weightAsm.FieldsEntriesTypes, weightAsm.Prepared,
                BuildParameterReferences(compilerParams, weightAsm.matchedPrmNames, out weightAsm.prmRefs, weight, compound, ""),
                BuildClassReferences(classParams, weightAsm.matchedClassNames, out weightAsm.classRefs, weight), compound)));
            return expressions;
        }

        /// <summary>The accumulation and reset conditions of an accumulable parameter, each to be compiled.</summary>
        private static List<ExpressionDefinition> BuildAccumulableDescriptors(AccumulableSettings accumulable, PrmCompileInfo row, AssemblyCompilerParams compilerParams,
            Dictionary<string, AssemblyCompilerParams> classParams, bool force)
        {
            var expressions = new List<ExpressionDefinition>();

            void add(AssemblyContainer asm, string condition, string key)
            {
                if (string.IsNullOrWhiteSpace(condition))
                    return;
                bool compound = IsCompoundExpression(condition);
                asm.key = key;
                asm.postfix = string.Concat(row.Device.name, "_", row.Parameter.Name, "_", asm.key);
                if (force || !asm.matched)
                {
                    asm.matched = true;
                    asm.matchedPrmNames = MatchParameterNames(compilerParams, condition, "");
                    asm.matchedClassNames = MatchClassNames(classParams, condition);
                }
                expressions.Add(new ExpressionDefinition(row.Device, asm, new ExpressionFields(asm.postfix, condition, row.Fields, DevPrmInfo.returnTypes[(int)ReturnType.Bool], row.Parameter,
                    asm.partialCalc, asm.FieldsEntriesTypes, asm.Prepared,
                    BuildParameterReferences(compilerParams, asm.matchedPrmNames, out asm.prmRefs, condition, compound, ""),
                    BuildClassReferences(classParams, asm.matchedClassNames, out asm.classRefs, condition), compound)));
            }

            add(accumulable.accum1Asm, accumulable.accumulationCondition1, "_acc1");
            add(accumulable.accum2Asm, accumulable.accumulationCondition2, "_acc2");
            add(accumulable.reset1Asm, accumulable.resetCondition1, "_rst1");
            add(accumulable.reset2Asm, accumulable.resetCondition2, "_rst2");
            return expressions;
        }
    }
}
