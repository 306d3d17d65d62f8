/*
 * Binds the generic enum-parameter control to string values. The constructor that takes an
 * EnumParameter<string> is the one Create reaches for a StringEnumParameter.
 */
#nullable enable
using ZennoDor.Modules.DeviceCommandSender.Commands.Parameters;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    public class StringEnumParameterControl : EnumParameterControl<string>
    {
        /// <summary>
        /// Obsolete as an error, so code cannot call it.
        /// </summary>
        [System.Obsolete("Для переводов. Используй с параметрами", true)]
        public StringEnumParameterControl()
        {
        }

        public StringEnumParameterControl(EnumParameter<string> parameter)
            : base(parameter)
        {
        }
    }
}
