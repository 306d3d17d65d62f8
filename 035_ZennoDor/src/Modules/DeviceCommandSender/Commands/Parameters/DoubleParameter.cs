/*
 * Formats a double with at most five decimals and a comma separator, so 3.1415926 becomes
 * "3,14159" and 2.0 becomes "2".
 */
namespace ZennoDor.Modules.DeviceCommandSender.Commands.Parameters
{
    public class DoubleParameter : NumberParameter<double>
    {
        public DoubleParameter() : base() {}
        public DoubleParameter(string name, string description) : base(name, description) {}

        public override string GetStringValue(double value)
        {
            return value.ToString("0.#####", NumberFormatInfo);
        }
    }
}
