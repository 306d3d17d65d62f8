using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// A device parameter while CalcPrmsSettings splits the parameters into calculation groups:
    /// the parameters of the same split that its expressions read, and the marks of the traversals.
    /// </summary>
    public sealed class DeviceParameterPresort
    {
        public readonly DeviceParameter prm;

        /// <summary>The parameters of the split that this one reads (its dependences).</summary>
        public List<DeviceParameterPresort> dependences = new List<DeviceParameterPresort>();

        /// <summary>Set while it stands in the coordinate-independent group.</summary>
        public bool isDepend;

        /// <summary>The calculation group it is assigned to.</summary>
        public DevPrmsOrderedType orderedType;

        /// <summary>Set when a traversal has visited it; cleared by resetUsed.</summary>
        public bool used;

        public DeviceParameterPresort(DeviceParameter prm)
        {
            this.prm = prm;
        }

        public string name => prm.name;

        // what the preview grid shows of it (its columns' field names)

        /// <summary>The parameter's name.</summary>
        public string NName => prm.name;

        /// <summary>The description shown for it: its exceptions, or why it is not processed.</summary>
        public string descrip { get; set; }

        /// <summary>The calculation group it is assigned to (orderedType).</summary>
        public DevPrmsOrderedType assgnmt_idx_lev { get => orderedType; set => orderedType = value; }

        public bool has(PrmDependency dependency, DevPrmsTabularType tableType)
        {
            return prm.crdDependency == dependency && prm.tableType == tableType;
        }

        /// <summary>
        /// Rebuilds the dependences of each parameter from the names its expressions read, among the given ones.
        /// </summary>
        public static void createDependences(IEnumerable<DeviceParameterPresort> prms)
        {
            var list = prms.ToList();
            foreach (var p in list)
            {
                p.dependences = list.Where(o => o != p && p.prm.Dependencies.Contains(o.name)).ToList();
            }
        }

        /// <summary>
        /// Everything that the parameter needs, directly or through others (not itself); those found are marked used.
        /// </summary>
        public static List<DeviceParameterPresort> getDependentPrms(DeviceParameterPresort prm)
        {
            var result = new List<DeviceParameterPresort>();
            if (prm == null)
            {
                return result;
            }
            var stack = new Stack<DeviceParameterPresort>(prm.dependences);
            while (stack.Count > 0)
            {
                var p = stack.Pop();
                if (p.used || p == prm)
                {
                    continue;
                }
                p.used = true;
                result.Add(p);
                foreach (var d in p.dependences)
                {
                    stack.Push(d);
                }
            }
            return result;
        }

        /// <summary>
        /// A task parameter and those of the list that need it, directly or through others, not yet marked used; they are
        /// marked used. Any other parameter gives none (a coordinate parameter is not computed with the tasks' fields).
        /// </summary>
        public static List<DeviceParameterPresort> getDependencesOfPrm(List<DeviceParameterPresort> prms, DeviceParameterPresort prm)
        {
            var result = new List<DeviceParameterPresort>();
            if (prm == null || prm.used || prm.prm.crdDependency != PrmDependency.Task)
            {
                return result;
            }
            prm.used = true;
            result.Add(prm);
            for (int i = 0; i < result.Count; i++)
            {
                foreach (var p in prms)
                {
                    if (!p.used && p.dependences.Contains(result[i]))
                    {
                        p.used = true;
                        result.Add(p);
                    }
                }
            }
            return result;
        }

        public static void resetUsed(IEnumerable<DeviceParameterPresort> prms)
        {
            foreach (var p in prms)
            {
                p.used = false;
            }
        }

        /// <summary>
        /// Orders the list so that each parameter comes after those of the list it needs; otherwise the given order stays.
        /// </summary>
        public static List<DeviceParameterPresort> sort(List<DeviceParameterPresort> prms)
        {
            var result = new List<DeviceParameterPresort>(prms.Count);
            var inList = new HashSet<DeviceParameterPresort>(prms);
            var done = new HashSet<DeviceParameterPresort>();
            var visiting = new HashSet<DeviceParameterPresort>();
            void visit(DeviceParameterPresort p)
            {
                if (done.Contains(p) || !visiting.Add(p))
                {
                    return;
                }
                foreach (var d in p.dependences)
                {
                    if (inList.Contains(d))
                    {
                        visit(d);
                    }
                }
                visiting.Remove(p);
                done.Add(p);
                result.Add(p);
            }
            foreach (var p in prms)
            {
                visit(p);
            }
            return result;
        }
    }
}
