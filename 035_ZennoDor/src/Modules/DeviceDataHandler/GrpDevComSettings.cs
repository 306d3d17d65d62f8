/*
 * Holds the settings for calculating a recorder's flash-memory data structure and splits them into
 * separate settings objects. The constructor sets defaults, and the paired fields and properties
 * carry the values that are serialized. createNewSettings hands subsets of these values to six
 * settings objects of different types. Two static DeepCopy helpers rebuild AssemblyCompilerParams
 * instances and dictionaries of them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using ZennoDor.Classes;
using GarraTix;
using System;
using MsgPack.Serialization;
using System.Reflection;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed class GrpDevComSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions
        {
            get { return new string[] { "Расчет структуры данных Флеш-памяти регистратора", "Настройки расчета структуры данных Флеш-памяти регистратора" }; }
        }

        private List<DesignerParam> _designerParamsList;
        /// <summary>
        /// The MsgPack attribute on this and the parameters collection lets the serializer resolve
        /// item types at runtime.
        /// </summary>
        [MessagePackRuntimeCollectionItemType]
        public List<DesignerParam> designerParamsList { get => _designerParamsList; set => _designerParamsList = value; }
        private Guid _selectedGuid;
        public Guid SelectedGuid { get => _selectedGuid; set => _selectedGuid = value; }
        private int _entriesLimit12bit;
        public int entriesLimit12bit { get => _entriesLimit12bit; set => _entriesLimit12bit = value; }
        private int _entriesLimit16bit;
        public int entriesLimit16bit { get => _entriesLimit16bit; set => _entriesLimit16bit = value; }
        private DeviceParametersGroup[] _parameters;
        [MessagePackRuntimeCollectionItemType]
        public DeviceParametersGroup[] parameters { get => _parameters; set => _parameters = value; }
        private ConditionProps _alineTrack;
        public ConditionProps alineTrack { get => _alineTrack; set => _alineTrack = value; }
        private ConditionProps _registerMovement;
        public ConditionProps registerMovement { get => _registerMovement; set => _registerMovement = value; }
        private string _selParameterName;
        public string selParameterName { get => _selParameterName; set => _selParameterName = value; }
        private string _selParameterList;
        public string selParameterList { get => _selParameterList; set => _selParameterList = value; }
        private string _settingsTabPage;
        public string settingsTabPage { get => _settingsTabPage; set => _settingsTabPage = value; }
        private int _prmsTreeHeight;
        public int prmsTreeHeight { get => _prmsTreeHeight; set => _prmsTreeHeight = value; }

        /// <summary>
        /// asm is excluded from JSON and from serializers that honour NonSerialized; the assembly
        /// string is excluded only from JSON and is still forwarded by createNewSettings.
        /// </summary>
        [NonSerialized]
        [JsonIgnore]
        public Assembly asm;
        private string _assembly;
        [JsonIgnore]
        public string assembly { get => _assembly; set => _assembly = value; }

        /// <summary>
        /// parameters starts as an empty array, not null. Both ConditionProps start as fresh
        /// instances, so a default object can build the copies in createNewSettings.
        /// </summary>
        public GrpDevComSettings()
        {
            entriesLimit12bit = 240;
            entriesLimit16bit = 300;
            parameters = new DeviceParametersGroup[0];
            alineTrack = new ConditionProps();
            registerMovement = new ConditionProps();
        }

        /// <summary>
        /// Создает глубокую копию объекта
        /// </summary>
        static AssemblyCompilerParams DeepCopy(AssemblyCompilerParams asc)
        {
            // Builds a new instance that carries over tabularCount and adds each key/value pair of
            // the source.
            var ascp = new AssemblyCompilerParams() { tabularCount = asc.tabularCount };
            foreach (var item in asc) ascp.Add(item.Key, item.Value);
            return ascp;
        }
        static Dictionary<string, AssemblyCompilerParams> DeepCopy(Dictionary<string, AssemblyCompilerParams> dic)
        {
            var nd = new Dictionary<string, AssemblyCompilerParams>();
            // Each value goes through the overload above, so the new dictionary holds new
            // AssemblyCompilerParams instances under the same keys.
            foreach (var i in dic) nd.Add(i.Key, DeepCopy(i.Value));
            return nd;
        }

        public IAutoGRAPHSettings[] createNewSettings()
        {
            // CalcPrmsSettings receives the same references this object holds, including both
            // ConditionProps. CorrByPrmsSettings instead gets new ConditionProps built from them.
            // OnlineCalcSettings takes only the two entry limits. The other three objects are
            // created with their own defaults.
            return new IAutoGRAPHSettings[] 
            { 
                new CalcPrmsSettings() {designerParamsList=designerParamsList, SelectedGuid = SelectedGuid, parameters = parameters,
                    alineTrack=alineTrack, registerMovement=registerMovement, selParameterName=selParameterName,
                    selParameterList=selParameterList, settingsTabPage=settingsTabPage, prmsTreeHeight=prmsTreeHeight, assembly=assembly },
                new OnlineCalcSettings(){entriesLimit12bit=entriesLimit12bit, entriesLimit16bit=entriesLimit16bit },
                new RoutesSettings(),
                new CorrByPrmsSettings(){alineTrack= new ConditionProps(alineTrack), registerMovement= new ConditionProps(registerMovement) },
                new TasksSettings(),
                new TemplatesSettings()
            };
        }
    }
}
