/*
 * Describes a command parameter whose value is picked from a list of options, each pairing a
 * description with a typed value. The parameter's text form is only the option's Value turned to
 * text, so the description never reaches the output. StringEnumParameter is the same parameter
 * with string values.
 */
using System.Collections.Generic;

namespace ZennoDor.Modules.DeviceCommandSender.Commands.Parameters
{
    public class EnumParameter<T> : ParameterBase<EnumParameterValue<T>>
    {
        private List<EnumParameterValue<T>> _values;

        public EnumParameter() {}
        public EnumParameter(string name, string description) : base(name, description) {}

        /// <summary>
        /// This is null until assigned, because neither constructor creates the list.
        /// </summary>
        public List<EnumParameterValue<T>> Values
        {
            get => _values;
            set => _values = value;
        }

        public override string GetStringValue(EnumParameterValue<T> value)
        {
            // A null option throws here, and so does a null Value when T is a reference type.
            return value.Value.ToString();
        }
    }

    public class EnumParameterValue<T>
    {
        private string _description;
        private T _value;

        public EnumParameterValue() {}
        public EnumParameterValue(string description, T value)
        {
            Description = description;
            Value = value;
        }

        public string Description
        {
            get => _description;
            set => _description = value;
        }

        public T Value
        {
            get => _value;
            set => _value = value;
        }
    }

    public class StringEnumParameter : EnumParameter<string>
    {
        public StringEnumParameter() {}
        public StringEnumParameter(string name, string description) : base(name, description) {}
    }
}
