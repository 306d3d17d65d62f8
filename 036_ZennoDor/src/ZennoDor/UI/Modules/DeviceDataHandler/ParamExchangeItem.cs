using System.Collections.Generic;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// A parameter group (or a parameter) with the children copied along with it, as the parameter sheet copies it
    /// to the clipboard and pastes it back; NeedCopy says whether the group itself was selected (and is pasted too)
    /// or only stands as the parent of its selected children.
    /// </summary>
    public class ParamExchangeItem
    {
        public DeviceParametersGroup Parameter { get; set; }

        public List<DeviceParameter> Childs { get; set; }

        public bool NeedCopy { get; set; }

        public ParamExchangeItem()
        {
        }

        public ParamExchangeItem(DeviceParametersGroup parameter, List<DeviceParameter> childs, bool needCopy)
        {
            Parameter = parameter;
            Childs = childs ?? new List<DeviceParameter>();
            NeedCopy = needCopy;
        }
    }
}
