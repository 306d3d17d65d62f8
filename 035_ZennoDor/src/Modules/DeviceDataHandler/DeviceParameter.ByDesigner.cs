using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class DeviceParameter
    {
        /// <summary>
        /// A parameter the designer makes (DeviceDataHandlerSynchronizer names the arguments): its group, formula,
        /// lists, totals, colour and captions; the settings of the parameter of the same name in drParams pass to it.
        /// </summary>
        internal DeviceParameter(string name, string alias, string groupYid, string formula, string format, DevPrmsType type, DeviceParameterType strType,
            ReturnType returnType, DeviceParameterKind kind, AddToTotal graphAdditionMode, AddToTotal hintAdditionMode, int order, int color, int lineThickness,
            TotalValueType totalValueType, ValueRow valueRow, StoreMultiCaption description, StoreMultiCaption unit, StoreMultiCaption ordinate, List<DeviceParameter> drParams)
            : this(name, alias, groupYid, formula, format, type, strType, returnType, kind, graphAdditionMode, hintAdditionMode, order, color, lineThickness,
                totalValueType, valueRow, null, null, null, null, null, null, description, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                string.Empty, unit, ordinate, drParams)
        {
        }
    }
}
