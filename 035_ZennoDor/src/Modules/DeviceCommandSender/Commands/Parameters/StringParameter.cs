/*
 * Text command parameter with an allow-empty flag, a maximum length and an optional input mask;
 * its text form is the value unchanged. Only the named constructor sets AllowEmpty to true. The
 * parameterless one leaves AllowEmpty false, MaxLength 0 and Mask null.
 */
namespace ZennoDor.Modules.DeviceCommandSender.Commands.Parameters
{
    public class StringParameter : ParameterBase<string>
    {
        private bool _allowEmpty;
        private int _maxLength;
        private string _mask;

        public bool AllowEmpty
        {
            get => _allowEmpty;
            set => _allowEmpty = value;
        }

        public int MaxLength
        {
            get => _maxLength;
            set => _maxLength = value;
        }

        public virtual string Mask
        {
            get => _mask;
            set => _mask = value;
        }

        public StringParameter() {}

        /// <summary>
        /// maxLength defaults to 0 and mask defaults to null when omitted.
        /// </summary>
        public StringParameter(string name, string description, int maxLength = 0, string mask = null) : base(name, description)
        {
            AllowEmpty = true;
            MaxLength = maxLength;
            Mask = mask;
        }

        /// <summary>
        /// This returns the value exactly as given, null included.
        /// </summary>
        public override string GetStringValue(string value)
        {
            return value;
        }
    }
}
