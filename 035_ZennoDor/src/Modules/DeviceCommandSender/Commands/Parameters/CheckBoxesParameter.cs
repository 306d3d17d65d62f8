/*
 * An integer parameter that also holds a list of named integer values; turning a value into text
 * is handed to a private IntParameter whose only restriction is the range 0 to int.MaxValue.
 */
using System.Collections.Generic;

namespace ZennoDor.Modules.DeviceCommandSender.Commands.Parameters
{
    public class CheckBoxesParameter : ParameterBase<int>
    {
        /// <summary>
        /// An instance field, so each parameter gets its own formatter with its own restriction
        /// list.
        /// </summary>
        private readonly IntParameter _intParameter = new IntParameter {
            Restrictions = new List<NumberRestriction<int>> { new NumberRestriction<int>(0, int.MaxValue) }
        };

        public List<EnumParameterValue<int>> Values { get; set; }

        public CheckBoxesParameter()
        {
        }

        public CheckBoxesParameter(string name, string description) : base(name, description)
        {
        }

        public override string GetStringValue(int value)
        {
            return _intParameter.GetStringValue(value);
        }
    }
}
