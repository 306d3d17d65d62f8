using GarraTix;
using MsgPack.Serialization;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Reflection;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// ТехнПараметр
    /// </summary>
    public sealed class AssemblyContainer
    {
        /// <summary>
        /// Параметр
        /// </summary>
        [MessagePackIgnore]
        [JsonIgnore]
        public MethodInfo mi;

        /// <summary>
        /// Класс параметра
        /// </summary>
        [MessagePackIgnore]
        [JsonIgnore]
        public FieldInfo fi;

        /// <summary>
        /// Вложенные в класс классы
        /// </summary>
        [MessagePackIgnore]
        [JsonIgnore]
        public Dictionary<string, FieldInfo> nestedClasses;

        /// <summary>
        /// Сборка текущего параметра
        /// </summary>
        [MessagePackIgnore]
        [JsonIgnore]
        public Assembly asm;

        /// <summary>
        /// Ссылки формулы на параметры
        /// </summary>
        [MessagePackIgnore]
        [JsonIgnore]
        public RefsMap prmRefs;

        /// <summary>
        /// Ссылки на классы
        /// </summary>
        [MessagePackIgnore]
        [JsonIgnore]
        public Dictionary<string, RefsMap> classRefs;

        /// <summary>
        /// Признак наличия формулы
        /// </summary>
        [MessagePackIgnore, JsonIgnore]
        public bool hasRefs => (prmRefs?.Refs != null) || (classRefs != null);

        [MessagePackIgnore, JsonIgnore]
        public string key;

        [MessagePackIgnore, JsonIgnore]
        public string postfix;

        private bool _matched = false;

        private string[] _matchedPrmNames;

        private SortedDictionary<string, string[]> _matchedClassNames;

        private bool _partialCalc = false;

        /// <summary>
        /// Принадлежность записей в архиве к маске {TimeEntriesMap, MassEntriesMap}
        /// </summary>
        private List<int> _FieldsEntriesTypes;

        private bool _Prepared;

        public bool matched { get => _matched; set => _matched = value; }

        public string[] matchedPrmNames { get => _matchedPrmNames; set => _matchedPrmNames = value; }

        public SortedDictionary<string, string[]> matchedClassNames { get => _matchedClassNames; set => _matchedClassNames = value; }

        public bool partialCalc { get => _partialCalc; set => _partialCalc = value; }

        /// <summary>
        /// Маска архива {TimeEntriesMap, MassEntriesMap}
        /// </summary>
        public List<int> FieldsEntriesTypes { get => _FieldsEntriesTypes; set => _FieldsEntriesTypes = value; }

        public bool Prepared { get => _Prepared; set => _Prepared = value; }

        /// <summary>
        /// Copies the compiled calculation (its method, class, nested classes, assembly and references) and its matching
        /// state into another container, so that a parameter copied from another takes over its compiled form.
        /// </summary>
        public void CopyTo(AssemblyContainer target)
        {
            if (target == null)
                return;
            target.mi = mi;
            target.fi = fi;
            target.nestedClasses = nestedClasses;
            target.asm = asm;
            target.prmRefs = prmRefs;
            target.classRefs = classRefs;
            target.key = key;
            target.postfix = postfix;
            target._matched = _matched;
            target._matchedPrmNames = _matchedPrmNames;
            target._matchedClassNames = _matchedClassNames;
            target._partialCalc = _partialCalc;
            target._FieldsEntriesTypes = _FieldsEntriesTypes;
            target._Prepared = _Prepared;
        }

        /// <summary>
        /// Получение списка параметров и классов, из которых строиться текущий параметр
        /// </summary>
        /// <returns></returns>
        public HashSet<string> GetDependencies()
        {
            HashSet<string> result = new HashSet<string>();

            if (prmRefs != null)
            {
                if (prmRefs.Refs != null)
                    result.UnionWith(prmRefs.GetDependencies());
            }

            if (classRefs != null)
            {
                foreach (RefsMap refsMap in classRefs.Values)
                    result.UnionWith(refsMap.GetDependencies());
            }

            return result;
        }
    }
}
