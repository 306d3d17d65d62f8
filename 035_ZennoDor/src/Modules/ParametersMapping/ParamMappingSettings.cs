/*
 * Holds one parameter mapping, an ID, a parameter name and an enabled flag, used as the value type
 * of DeviceMappingSettings.Mapping.
 */
using GarraTix;

namespace ZennoDor.Modules.ParametersMapping
{
    public class ParamMappingSettings : IParameterMapping
    {
        private string id;

        private string prmName;
        private bool enable;

        public string ID
        {
            get => id;
            set => id = value;
        }

        public string PrmName
        {
            get => prmName;
            set => prmName = value;
        }

        public bool Enable
        {
            get => enable;
            set => enable = value;
        }

        public ParamMappingSettings()
        {
        }

        /// <summary>
        /// Enable defaults to true here, whereas the parameterless constructor leaves it false and
        /// both strings null.
        /// </summary>
        public ParamMappingSettings(string iD, string prmName, bool enable = true)
        {
            ID = iD;
            Enable = enable;
            PrmName = prmName;
        }
    }
}
