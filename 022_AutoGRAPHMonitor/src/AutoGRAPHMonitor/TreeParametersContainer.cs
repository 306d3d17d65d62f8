/*
 * Keeps two name-keyed maps of parameter items, tabular and final, plus optional extra items, and
 * resolves a name to its parameter info. Tabular lookup uses the dictionary key. Final lookup
 * scans the values for a matching alias and ignores the keys. Both return null when nothing
 * matches.
 */
using System.Collections.Generic;
using System.Linq;

using GarraTix;

namespace AutoGRAPHMonitor
{
    public class TreeParametersContainer
    {
        public readonly Dictionary<string, ParmItem> ParmsTabular;
        public readonly Dictionary<string, ParmItem> ParmsFinal;
        internal readonly ParmItem[] ExtraParms;
        #region Instance

        internal TreeParametersContainer(Dictionary<string, ParmItem> pTabular, Dictionary<string, ParmItem> pFinal, IEnumerable<ParmItem> ep = null)
        {
            this.ParmsTabular = pTabular;
            this.ParmsFinal = pFinal;
            // A null argument leaves ExtraParms null rather than an empty array.
            this.ExtraParms = ep == null ? null : ep.ToArray();
        }

        public DevPrmInfo FindTabular(string name)
        {
            ParmItem item;
            return !ParmsTabular.TryGetValue(name, out item) ? null : item.parm;
        }

        public DevPrmInfo FindFinal(string name)
        {
            var parm = ParmsFinal.Values.FirstOrDefault(c => c.parm.alias == name);
            return parm == null ? null : parm.parm;
        }

        #endregion
    }
}
