/*
 * Builds, for a compile step, the list of expression descriptors and the tables of named values
 * those expressions may refer to: one common table plus per-class tables keyed by string. The two
 * collectors walk an array of parameter infos in order. Each device's own expressions are built
 * before its name is added, and its other descriptors after. Its type then decides which class
 * tables get an entry for it. The select collector works on copies of the tables, and the
 * remaining helpers prune designer parameters and gather parameter names.
 */
using ZennoDor.Classes;
using ZennoDor.SchemeStorage;
using System;
using System.Collections.Generic;
using System.Linq;
using static ZennoDor.Modules.DeviceDataHandler.UsingInCalcPrms;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class CalcPrmsSettings:GarraTix.IAutoGRAPHSettings
    {
        /// <summary>
        /// Handles only the first a items of d, adding to f, h and i in place; c is shared with the
        /// caller, so the dependent-fields table below is set up at most once across calls that
        /// pass the same flag.
        /// </summary>
        static void CollectExpressions(int a, List<DeviceParameter> b, ref bool c, PrmCompileInfo[] d, AssemblyCompilerParams f, Dictionary<string, AssemblyCompilerParams> h, List<ExpressionDefinition> i, bool k) {
            for (int j = 0; j < a; j++) {
                PrmCompileInfo q = d[j];
                DeviceParameter r = q.Device;
                // On the first item whose parameter type is either dependent-fields type, every
                // parameter in b is entered with 0.0 into a new class table.
                if (!c && (q.Parameter == typeof(GarraTix.CrdDependentFields) || q.Parameter == typeof(GarraTix.TskDependentFields))) {
                    c = true;
                    if (b.Count > 0) {
                        AssemblyCompilerParams s = new AssemblyCompilerParams();
                        foreach (DeviceParameter t in b) {
                            s.Add(t.name, (double)0);
                            // Kept equal to the entry count after each add, so after the loop it
                            // equals b.Count, for example 3 for three parameters.
                            s.tabularCount = s.Count;
                        }
                        // Dictionary.Add throws if h already holds this key; when b is empty
                        // nothing is added here and the table is created later on demand.
                        h.Add(ImplantString("", 0xE58D), s);
                    }
                }
                // Called before the device's name is in f, so its own expressions are built
                // without that name in the common table.
                i.AddRange(q.Device.BuildOwnExpressionDescriptors(q, f, h, k));

                f.Add(r.name, r.defaultReturnValue());
                f.tabularCount = f.Count;
                // Built after the name and its default return value are added, so these
                // descriptors can refer to the device itself.
                i.AddRange(q.Device.BuildDescriptors(q, f, h, k));

                var type = r.type;

                AssemblyCompilerParams u;
                // Type value 4 puts the device into three class tables with int 0, int 0 and a
                // zero TimeSpan, creating each table on first use.
                if ((int)type == 4) {
                    if (!h.TryGetValue(ImplantString("", 0xEE81), out u)) {
                        h.Add(ImplantString("", 0xEE81), u = new AssemblyCompilerParams());
                    }
                    u.Add(r.name, 0);
                    u.tabularCount = u.Count;
                    if (!h.TryGetValue(ImplantString("", 0xE113), out u)) {
                        h.Add(ImplantString("", 0xE113), u = new AssemblyCompilerParams());
                    }
                    u.Add(r.name, 0);
                    u.tabularCount = u.Count;
                    if (!h.TryGetValue(ImplantString("", 0xED42), out u)) {
                        h.Add(ImplantString("", 0xED42), u = new AssemblyCompilerParams());
                    }
                    u.Add(r.name, default(TimeSpan));
                    u.tabularCount = u.Count;

                    // A type-4 device with a dependent-fields parameter also gets 0.0 in the same
                    // table filled from b; if b was empty, that table is created here.
                    if (q.Parameter == typeof(GarraTix.CrdDependentFields) || q.Parameter == typeof(GarraTix.TskDependentFields))
                    {
                        if (!h.TryGetValue(ImplantString("", 0xE58D), out u))
                        {
                            h.Add(ImplantString("", 0xE58D), u = new AssemblyCompilerParams());
                        }
                        u.Add(r.name, (double)0);
                        u.tabularCount = u.Count;
                    }


                } else if ((int)type == 5)
                {
                    // Type value 5 always gets a false entry; the entries below depend on its
                    // level-change settings.
                    if (!h.TryGetValue(ImplantString("", 0xF50E), out u))
                    {
                        h.Add(ImplantString("", 0xF50E), u = new AssemblyCompilerParams());
                    }
                    u.Add(r.name, false);
                    u.tabularCount = u.Count;

                    // The as-cast yields null for other settings types, and those devices get no
                    // detection entries.
                    var t = r.settings as ModifiableSettings;
                    if (t != null && t.detectionOfLevelChange) {
                        // One byte entry when raising or lowering detection is anything but Off.
                        if(t.raisingDetectionType != ChangesDetectionType.Off || t.loweringDetectionType != ChangesDetectionType.Off){
                            if (!h.TryGetValue(ImplantString("", 0xF6D9), out u)) {
                                h.Add(ImplantString("", 0xF6D9), u = new AssemblyCompilerParams());
                            }
                            u.Add(r.name, (byte)0);
                            u.tabularCount = u.Count;
                        }

                        // Two further 0.0 entries only when either direction uses Excessive
                        // detection; such a device therefore gets all three entries.
                        if (t.raisingDetectionType == ChangesDetectionType.Excessive || t.loweringDetectionType == ChangesDetectionType.Excessive) {
                            if (!h.TryGetValue(ImplantString("", 0xE1E3), out u)) {
                                h.Add(ImplantString("", 0xE1E3), u = new AssemblyCompilerParams());
                            }
                            u.Add(r.name, (double)0);
                            u.tabularCount = u.Count;

                            if (!h.TryGetValue(ImplantString("", 0xEB9D), out u)) {
                                h.Add(ImplantString("", 0xEB9D), u = new AssemblyCompilerParams());
                            }
                            u.Add(r.name, (double)0);
                            u.tabularCount = u.Count;
                        }
                    }
                }

            }

            // Weight descriptors come after the main loop, so every name and class entry from the
            // first a items is already in f and h.
            for (int j = 0; j < a; j++) {
                i.AddRange(d[j].Device.BuildWeightDescriptors(d[j], f, h, k));
            }
        }

        /// <summary>
        /// Handles the items from index a to the end of b, adding descriptors to f while the tables
        /// it fills are copies of c and d.
        /// </summary>
        static void CollectSelectExpressions(int a, PrmCompileInfo[] b, AssemblyCompilerParams c, Dictionary<string, AssemblyCompilerParams> d, List<ExpressionDefinition> f, bool h, bool i) {
            // Working on copies keeps entries added here out of the tables the caller passed in.
            AssemblyCompilerParams l = CopyParams(c);
            Dictionary<string, AssemblyCompilerParams> m = CopyClassParams(d);

            // k doubles per class name, so the name at index j gets the flag 1 << j; the third
            // name, for example, gets 4.
            int k = 1;
            string[] n = DeviceDataHandler.usingClassesNames;

            for (int j = 0; j < n.Length; j++) {
                string v = n[j];
                // Selects devices among the first a whose settings are IModifiable with a non-null
                // modifier whose type implements the looked-up interface, and that interface has
                // the named method; the filter does not depend on v.
                var w = b.Take(a).Select(a_ => a_.Device).Where(a_ => a_.settings is GarraTix.IModifiable settings && settings.modifier?.GetType().GetInterface(ImplantString("", 0xA0E10)) is System.Type endType && endType.GetMethod(ImplantString("", 0xAEAC3)) is not null);
                // The query is lazy and is evaluated here and again by the foreach below.
                if (w.Count() > 0) {
                    AssemblyCompilerParams x = new AssemblyCompilerParams();
                    foreach (DeviceParameter y in w) {
                        // Each matching device gets the default value for the current flag, so the
                        // same devices can get different values per class.
                        x.Add(y.name, y.defaultValue((UsingInTotal)k));
                    }
                    // A class table is added only when some device matched; Add throws if the
                    // copied dictionary already has this name.
                    m.Add(v, x);
                }
                k = k << 1;
            }

            // Same order as in CollectExpressions: own expressions, then the device's name, then
            // its other descriptors.
            for (int q = a; q < b.Length; q++) {
                PrmCompileInfo r = b[q];
                f.AddRange(r.Device.BuildOwnExpressionDescriptors(r, l, m, i));
                l.Add(r.Device.name, r.Device.defaultReturnValue());
                f.AddRange(r.Device.BuildDescriptors(r, l, m, i));
                var type = r.Device.type;
                // Type value 4 gets four class entries here and type value 5 one, each table
                // created on first use.
                if ((int)type == 4) {
                    AssemblyCompilerParams s;
                    if (!m.TryGetValue(ImplantString("", 0xF718), out s)) { m.Add(ImplantString("", 0xF718), s = new AssemblyCompilerParams()); }
                    s.Add(r.Device.name, 0);
                    if (!m.TryGetValue(ImplantString("", 0xE2AA), out s)) { m.Add(ImplantString("", 0xE2AA), s = new AssemblyCompilerParams()); }
                    s.Add(r.Device.name, 0);
                    if (!m.TryGetValue(ImplantString("", 0xF611), out s)) { m.Add(ImplantString("", 0xF611), s = new AssemblyCompilerParams()); }
                    s.Add(r.Device.name, default(TimeSpan));
                    if (!m.TryGetValue(ImplantString("", 0xF0AE), out s)) { m.Add(ImplantString("", 0xF0AE), s = new AssemblyCompilerParams()); }
                    s.Add(r.Device.name, (double)0);
                    continue;
                } else if ((int)type == 5) {
                    AssemblyCompilerParams t;
                    if (!m.TryGetValue(ImplantString("", 0xE34A), out t)) { m.Add(ImplantString("", 0xE34A), t = new AssemblyCompilerParams()); }
                    t.Add(r.Device.name, false);
                    continue;
                }
            }
        }

        /// <summary>A copy of the parameters to compile with, so that each group adds its own to them.</summary>
        static AssemblyCompilerParams CopyParams(AssemblyCompilerParams a) {
            AssemblyCompilerParams b = new AssemblyCompilerParams();
            foreach (var c in a) {
                b.Add(c.Key, c.Value);
            }
            // The count is taken from the source as is, not recomputed from the copied entries.
            b.tabularCount = a.tabularCount;
            b.dynamicClassInstance = a.dynamicClassInstance;
            return b;
        }

        /// <summary>A copy of the parameters of each class, as <see cref="CopyParams"/>.</summary>
        static Dictionary<string, AssemblyCompilerParams> CopyClassParams(Dictionary<string, AssemblyCompilerParams> a) {
            Dictionary<string, AssemblyCompilerParams> b = new Dictionary<string, AssemblyCompilerParams>();
            foreach (var c in a) {
                b.Add(c.Key, CopyParams(c.Value));
            }
            return b;
        }

        /// <summary>
        /// Brings the parameters made by the designer in line with the designer's list: one whose designer parameter is
        /// gone is dropped, and an averaged one without a weight is weighted by 1.
        /// </summary>
        internal static void initWeightSumAndExpressions(List<DeviceParametersGroup> parameters, List<DesignerParam> designerParamsList)
        {
            if (designerParamsList == null)
                return;
            // Only designer parameters of the Expression kind count as matches.
            var expressions = designerParamsList.OfType<DesignerParamExpression>().Where(e => e.paramType == ParamType.Expression).ToList();
            // Walking backwards lets RemoveAt drop an item without shifting the ones still to be
            // visited.
            for (int i = parameters.Count - 1; i >= 0; i--)
            {
                // Groups that are not device parameters, and device parameters not made by the
                // designer, are always kept.
                if (!(parameters[i] is DeviceParameter parameter) || !parameter.byDesigner)
                    continue;
                DesignerParamExpression expression = expressions.FirstOrDefault(e => e.ParamField == parameter.name);
                // No expression has this parameter's name as its field, so the parameter is
                // dropped.
                if (expression == null)
                {
                    parameters.RemoveAt(i);
                    continue;
                }
                // An existing weight expression is kept; only a null or empty one becomes 1.
                if (expression.AdditionalParamTypeList.Contains(DesignerWizards.AdditionalParamType.Mean)
                    && string.IsNullOrEmpty(parameter.settings.weightExpression))
                    parameter.settings.weightExpression = "1";
            }
        }

        /// <summary>
        /// Returns up to two names; a name shared by both settings is stored once by the set, and
        /// unset or empty ones are skipped.
        /// </summary>
        internal HashSet<string> GetAlineTrackRegisterMovementParams()
        {
            var result = new HashSet<string>();
            var alineTrack = this.alineTrack;
            if(alineTrack != null && !string.IsNullOrEmpty(alineTrack.parameter)) result.Add(alineTrack.parameter);
            var registerMovement = this.registerMovement;
            if(registerMovement != null && !string.IsNullOrEmpty(registerMovement.parameter)) result.Add(registerMovement.parameter);
            return result;
        }

        /// <summary>
        /// Метод выбирает из прогружаемых параметров все, необходимые для подсчёта онлайн-инфо
        /// </summary>
        public HashSet<string> GetNameParamsForOnlineInfo() => new(parameters.OfType<DeviceParameter>().Where(a => a.sepIndex >= 0).Select(a => a.name));

        /// <summary>
        /// True when the presorted parameter's name matches the alineTrack parameter exactly, by
        /// ordinal string equality; etd does the same for registerMovement.
        /// </summary>
        bool etc(DeviceParameterPresort a) {
            return a.name == alineTrack.parameter;
        }
        bool etd(DeviceParameterPresort a) {
            return a.name == registerMovement.parameter;
        }
    }
}
