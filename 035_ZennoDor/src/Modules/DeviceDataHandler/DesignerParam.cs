/*
 * Models one node of a designer parameter tree: each node has its own Guid and a parent Guid, and
 * is either a group or a field-backed parameter whose display caption is stored per locale. The
 * locale is resolved from the global DryIoc container every time _Description is read or written,
 * so that container must be configured first. The attributes keep computed and locale-dependent
 * members out of MessagePack and Polenter output, and JsonIgnore keeps some of them out of JSON
 * too. A static helper picks a numeric suffix so that a new parameter's description and name do
 * not clash with existing ones.
 */
using GarraTix;
using ZennoDor.Classes;
using DryIoc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using MsgPack.Serialization;
using Polenter.Serialization;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public class DesignerParam
    {
        private string paramTitle;

        public Guid ParamGuid { get; set; }
        public virtual Guid ParentGuid { get; set; }

        public virtual bool IsGroup { get; set; } = false;
        [MessagePackIgnore, ExcludeFromSerialization, JsonIgnore]
        internal string CurrentLocale => GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale;
        [MessagePackIgnore, ExcludeFromSerialization] //MsgPack
        public virtual string ParamDescription { get; set; }
        [JsonProperty("_Description")]
        public StoreMultiCaption Description { get; set; }
        [MessagePackIgnore, ExcludeFromSerialization, JsonProperty("Description")]
        public string _Description
        {
            // With no caption store, the field name is shown instead and the setter does nothing.
            get => Description != null ? Description.get(ParamField, CurrentLocale) : ParamField;
            set { if (Description != null) Description.set(ParamField, value, CurrentLocale); }
        }
        [MessagePackIgnore, ExcludeFromSerialization, JsonIgnore]
        public string ExpressionTitle { get => paramType != ParamType.BaseParam ? ParamDescription : paramTitle;  set => paramTitle = value; }
        public virtual string ParamField { get; set; }
        /// <summary>
        /// Exact, case-sensitive match against three fixed strings.
        /// </summary>
        public bool IsHexValue => ParamField == "0x" || ParamField == "0Ñ…" || ParamField == "16#";
        /// <summary>The parameter's name (its field), under the name the handler matches designer parameters by.</summary>
        [MessagePackIgnore, ExcludeFromSerialization, JsonIgnore]
        public string ParamName => ParamField;
        public virtual ParamGroupType ParamGroupType { get; set; }
        public ReturnType ReturnType { get; set; }
        public ParamType paramType { get; set; }
        public bool NodeExpanded { get; set; }
        public int GraphColor { get; set; }

        public DesignerParam()
        {
            ParamGuid = Guid.NewGuid();
            Description = new StoreMultiCaption();
            paramType = ParamType.Group;
        }
        public DesignerParam(string paramDescription, Guid parentGuid, ParamGroupType paramType) : this()
        {
            ParentGuid = parentGuid;
            ParamDescription = paramDescription;
            ParamGroupType = paramType;
            IsGroup = true;
        }
        /// <summary>
        /// This constructor does not chain to this(), so it keeps the source's Guid and copies the
        /// caption store. IsGroup, ParamGroupType and the display flags keep their defaults.
        /// </summary>
        public DesignerParam(DesignerParam _DesignerParam)
        {
            ParamGuid = _DesignerParam.ParamGuid;
            ParentGuid = _DesignerParam.ParentGuid;
            ParamDescription = _DesignerParam.ParamDescription;
            Description = new StoreMultiCaption(_DesignerParam.Description);
            ParamField = _DesignerParam.ParamField;
            ReturnType = _DesignerParam.ReturnType;
            paramType = ParamType.Group;
        }
        public static string FindNewIndex(List<DesignerParam> ParamsList, List<DeviceParametersGroup> grpsAnpPrms, ParamGroupType paramGroupType, string ParamDescription) // паметр, присваиваемый столбцу, имеет уникальное имя
        {
            int i = 1;
            string baseName = paramGroupType.ToString();
            var newNum = string.Empty;
            string newDescription = ParamDescription;
            string newName = baseName;
            // DeviceParam and SubaddressParam try the bare base name first. For example, if an
            // expression already uses the field DeviceParam, i becomes 2 and "2" is returned,
            // because 1 is never tried.
            if (paramGroupType != ParamGroupType.DeviceParam && paramGroupType != ParamGroupType.SubaddressParam)
            {
                newNum = i.ToString();
                newDescription += " — " + newNum;
                newName += newNum;
            }
            while (i < 1000)
            {
                // Descriptions and fields are compared case-insensitively, and only against
                // DesignerParamExpression entries. Group names are compared case-sensitively.
                if (ParamsList.OfType<DesignerParamExpression>().Any(a => string.Compare(a.ParamDescription, newDescription, true) == 0 || string.Compare(a.ParamField, newName, true) == 0) || grpsAnpPrms.Any(a => a.name == newName))
                {
                    i++;
                    newNum = i.ToString();
                    newDescription = ParamDescription + " — " + newNum;
                    newName = baseName + newNum;
                }
                else break;
            }

            // An empty result means the unsuffixed name was free.
            return newNum;
        }
    }
}
