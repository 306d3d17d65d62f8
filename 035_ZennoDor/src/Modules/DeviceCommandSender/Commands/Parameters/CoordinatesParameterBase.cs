/*
 * Turns a coordinate typed as degrees, with optional minutes and seconds, into text for a device
 * command. ParseValue splits the input on °, ', " or |, parses each piece with the UI culture's
 * decimal separator, and reduces it to a sign, whole degrees, whole minutes and fractional
 * minutes. GetStringValue passes these to the derived class's OutFormat, with the fraction scaled
 * to a five-digit integer and the sign shown through the derived GetSignSymbol. Derived classes
 * also supply the editor masks.
 */
using System;
using System.Globalization;

namespace ZennoDor.Modules.DeviceCommandSender.Commands.Parameters
{
    public abstract class CoordinatesParameterBase : ParameterBase<string>
    {
        /// <summary>
        /// Static readonly, so the separator is read once, when the type is first used; later
        /// changes to the UI culture are not picked up.
        /// </summary>
        protected static readonly string DecSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;

        // Regular-expression masks of the coordinate editors: a whole part of up to two, three or five digits
        // (degrees, or degrees and minutes) with an optional fraction after the decimal separator ({0}), signed.
        protected const string TWO_DIGIT = @"\d{{1,2}}([\{0}]\d*)?";
        protected const string THREE_DIGIT = @"\d{{1,3}}([\{0}]\d*)?";
        protected const string FIVE_DIGIT = @"\d{{1,5}}([\{0}]\d*)?";
        protected const string DECIMAL_MASK = @"^-?{0}$";

        /// <summary>
        /// Only the decimal separator is set, so the other fields, including the plus and minus
        /// signs, keep NumberFormatInfo defaults.
        /// </summary>
        protected readonly NumberFormatInfo NumberFormatInfo = new NumberFormatInfo { NumberDecimalSeparator = DecSeparator };

        /// <summary>
        /// The parameterless constructor keeps these placeholders; the named constructor replaces
        /// them.
        /// </summary>
        private readonly string[] _coordinatePlaceholders = {"DDD", "MM", "MMMMM"};

        protected abstract string OutFormat { get; }

        public abstract string[] CoordinateMasks { get; }

        public virtual string[] CoordinatePlaceholders => _coordinatePlaceholders;

        protected CoordinatesParameterBase()
        {
        }

        protected CoordinatesParameterBase(string name, string description) : base(name, description)
        {
            NumberFormatInfo = new NumberFormatInfo { NumberDecimalSeparator = DecSeparator };
            _coordinatePlaceholders = new[]{"DD", "MM,MM", "MM,ММ"};
        }

        public abstract string GetSignSymbol(bool sign);
        
        protected void ParseValue(string value, out bool sign, out int degrees, out int minutes, out double fracMinutes)
        {
            if (string.IsNullOrWhiteSpace(value))
                throw new ArgumentException("Значение не может быть пустым", nameof(value));
                
            // Empty pieces are dropped, so "55°30'" yields two parts; any parts after the third
            // are ignored.
            var values = value.Split(new[]{"°", "'", "\"", "|"}, StringSplitOptions.RemoveEmptyEntries);
            double mainValue = double.Parse(values[0], NumberFormatInfo);
            double minutesValue = 0;
            double secMinutes = 0;
            if (values.Length > 1) minutesValue = double.Parse(values[1], NumberFormatInfo);
            if (values.Length > 2) secMinutes = double.Parse(values[2], NumberFormatInfo);
                
            // Only strictly positive degrees count as positive; zero and negative values give
            // false.
            sign = mainValue > 0;
            mainValue = mainValue > 0 ? mainValue : -mainValue;

            degrees = (int)mainValue;

            // Example with '.' as separator: "55.5|12|30" gives degrees 55 and 0.5·60 + 12 + 30/60
            // = 42.5 minutes, so minutes 42 and fracMinutes 0.5.
            minutesValue = (mainValue - degrees) * 60 + minutesValue + secMinutes/60;

            minutes = (int)minutesValue;
            fracMinutes = minutesValue - minutes;
        }

        public override string GetStringValue(string value)
        {
            try
            {
                ParseValue(value, out bool sign, out int degrees, out int minutes, out double fracMinutes);
                // A fraction of 0.5 becomes 50000.
                return string.Format(OutFormat, degrees, minutes, (int)Math.Round(fracMinutes * 100000), GetSignSymbol(sign));
            }
            catch (Exception)
            {
                // Any failure in parsing or formatting, including the ArgumentException for blank
                // input, ends here, so callers get an empty string instead of an exception.
                return string.Empty;
            }
        }
    }
}
