/*
 * Base for numeric command parameters. Values of any comparable type T are written with a format
 * info that has no group separator and a comma decimal separator, and optional min/max
 * restrictions can be attached. NumberRestriction orders its two bounds when built from a pair, so
 * Min is never greater than Max in that case.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ZennoDor.Modules.DeviceCommandSender.Commands.Parameters
{
    public abstract class NumberParameter<T> : ParameterBase<T> where T : IComparable<T>
    {
        /// <summary>
        /// This is built once per instance. Only the group and decimal separators differ from the
        /// invariant defaults, so 1234.5 formats as "1234,5".
        /// </summary>
        protected readonly NumberFormatInfo NumberFormatInfo;

        private List<NumberRestriction<T>> _restrictions;

        protected NumberParameter(string name = null, string description = null) : base(name, description)
        {
            NumberFormatInfo = new()
            {
                NumberGroupSeparator = string.Empty,
                NumberDecimalSeparator = ",",
            };
        }

        /// <summary>
        /// This is null until assigned, because the constructor does not create the list.
        /// </summary>
        public List<NumberRestriction<T>> Restrictions
        {
            get => _restrictions;
            set => _restrictions = value;
        }

        public override string GetStringValue(T value)
        {
            return ToString(value);
        }

        /// <summary>
        /// IFormattable values use the empty (general) format with NumberFormatInfo, and other
        /// values fall back to plain ToString.
        /// </summary>
        protected virtual string ToString(T value)
        {
            return value is IFormattable formattableValue
                ? formattableValue.ToString(string.Empty, NumberFormatInfo)
                : value.ToString();
        }
    }

    public class NumberRestriction<T> where T : IComparable<T>
    {
        private T _min;
        private T _max;

        public NumberRestriction()
        {
        }

        /// <summary>
        /// For example, (10, 2) stores Min 2 and Max 10, while equal bounds are kept as given.
        /// </summary>
        public NumberRestriction(T min, T max)
        {
            if (min.CompareTo(max) <= 0)
            {
                Min = min;
                Max = max;
            }
            else
            {
                Min = max;
                Max = min;
            }
        }

        /// <summary>
        /// Setting Min or Max directly skips the ordering done by the constructor.
        /// </summary>
        public T Min
        {
            get => _min;
            set => _min = value;
        }

        public T Max
        {
            get => _max;
            set => _max = value;
        }
    }
}
