/*
 * Holds one device parameter that is either a literal value (a boxed number or bool in value, or
 * text in valueStr) or a reference to a register by name, and turns it into text. ParseStringValue
 * fills the object from entered text: it tries hex, then bool, int, double and DateTime, and falls
 * back to a register name. GetExpression builds a type-tagged expression for a requested
 * ReturnType, and reads literals through GetValue. ToString gives a display form chosen by the
 * runtime type of the stored value.
 */
using System;
using System.Linq;
using MsgPack.Serialization;
using System.Xml.Serialization;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public class ValueOrReestrParam
    {
        /// <summary>
        /// Shared by parsing and formatting: it is matched case-insensitively on input but always
        /// written as lowercase "0x" on output.
        /// </summary>
        private static string hexPrefix = "0x";
        /// <summary>
        /// When true, both output methods use ParamName and ignore value and valueStr.
        /// </summary>
        public bool IsReestrUsed { get; set; }
        public bool IsHexValue { get; set; }
        /// <summary>
        /// Typed as ValueType so it can hold a bool, int, double, decimal or DateTime, and the
        /// attribute lets the serializer record the boxed runtime type.
        /// </summary>
        [MessagePackRuntimeType()]
        public ValueType value { get; set; }
        public string ParamName { get; set; }
        public bool IsStringValue { get; set; }
        /// <summary>
        /// Используется в случае если значение параметра введено текстом в поле значения параметра
        /// </summary>
        public string valueStr { get; set; }
        public ValueOrReestrParam()
        {

        }
        public ValueOrReestrParam(ValueType _value)
        {
            value = _value;
        }
        /// <summary>
        /// Passing only a name makes the parameter a register reference.
        /// </summary>
        public ValueOrReestrParam(string _ParamName)
        {
            this.ParamName = _ParamName;
            this.IsReestrUsed = true;
        }
        /// <summary>
        /// A null source leaves every property at its default, so the copy is a non-register
        /// parameter with a null value.
        /// </summary>
        public ValueOrReestrParam(ValueOrReestrParam _Param)
        {
            if (_Param == null) return;
            this.IsReestrUsed = _Param.IsReestrUsed;
            this.ParamName = _Param.ParamName;
            this.valueStr = _Param.valueStr;
            this.IsStringValue = _Param.IsStringValue;
            this.value = _Param.value;
            this.IsHexValue = _Param.IsHexValue;
        }

        /// <summary>
        /// REsult - выражение вида 0x1 или Const либо R012
        /// </summary>
        /// <returns></returns>
        public string GetExpression(ReturnType returnType)
        {
            // For a register, ParamName is wrapped with a type tag and a trailing "$", so "R012"
            // with NumberI32 gives "(Num::int)R012$". All three integer kinds share the "int" tag.
            if (this.IsReestrUsed)
            {
                switch (returnType)
                {
                    case ReturnType.NumberBool: return string.Concat("(Num::Bool)", ParamName, "$");
                    case ReturnType.NumberI32:
                    case ReturnType.NumberI64:
                    case ReturnType.NumberU32: return string.Concat("(Num::int)", ParamName, "$");
                    case ReturnType.NumberDouble: return string.Concat("(Num::Dbl)", ParamName, "$");
                    case ReturnType.NumberDecimal: return string.Concat("(Num::Dec)", ParamName, "$");
                    case ReturnType.NumberString: return string.Concat("(Num::String)", ParamName, "$");
                }
            }
            else
            {
                switch (returnType)
                {
                    case ReturnType.NumberBool:
                        if (this.value == null)
                            return string.Empty;
                        else
                            return this.GetValue<bool>().ToString().ToLower();
                    case ReturnType.NumberI32:
                    case ReturnType.NumberI64:
                    case ReturnType.NumberU32:
                        if (this.value == null)
                            return string.Empty;
                        else
                        {
                            // Example: a value of 255 gives "255", or "0xFF" when IsHexValue is
                            // set.
                            if (IsHexValue == false)
                                return this.GetValue<int>().ToString();
                            else
                                return hexPrefix + this.GetValue<int>().ToString("X");
                        }
                    case ReturnType.NumberDouble:
                        if (this.value == null)
                            return string.Empty;
                        else
                            return this.GetValue<double>().ToString("0.0###", System.Globalization.CultureInfo.InvariantCulture).Trim();
                    case ReturnType.NumberDecimal:
                        return string.Empty;
                    case ReturnType.NumberString:
                        // The text is quoted as it is, and a null valueStr yields a pair of
                        // quotes.
                        return string.Concat("\"", valueStr, "\"");
                }
            }
            // Any return type the switch does not list ends here with an empty string.
            return string.Empty;
        }

        

        /// <summary>
        /// For a non-string T, the boxed value is converted with Convert.ChangeType, and a null
        /// value gives default(T), such as 0 or false. For string T, valueStr is read instead of
        /// value.
        /// </summary>
        public T GetValue<T>()
        {
            if (typeof(T) != typeof(string))
            {
                if (this.value != default(object))
                    return (T)Convert.ChangeType(this.value, typeof(T));
                else
                    return default(T);
            }
            else
            {
                return (T)Convert.ChangeType(valueStr, typeof(T));
            }
        }

        public override string ToString()
        {
            // The order of priority is register name first, then entered text, then the typed
            // value.
            if (this.IsReestrUsed) return this.ParamName;
            if (this.IsStringValue) return this.valueStr;
            // The value's runtime type picks the format, and types not listed here, such as a
            // DateTime stored by ParseStringValue, fall through to an empty string.
            switch (this.value)
            {
                case bool vl:
                    return vl.ToString().ToLower();
                case int vl:
                    if (IsHexValue == false)
                        return vl.ToString();
                    else
                        return hexPrefix + vl.ToString("X");
                case long vl:
                    if (IsHexValue == false)
                        return vl.ToString();
                    else
                        return hexPrefix + vl.ToString("X");
                case float vl:
                    return vl.ToString("0.0###").Trim();
                case double vl:
                    return vl.ToString("0.0###").Trim();
                case decimal vl:
                    if (IsHexValue == false)
                        return vl.ToString("0.0###").Trim();
                    else
                        return hexPrefix + ((ulong)vl).ToString("X");
            }

            return string.Empty;
        }

        public void ParseStringValue(string paramValue)
        {
            // Null or empty input leaves the object unchanged.
            if (String.IsNullOrEmpty(paramValue)) return;

            this.IsReestrUsed = false;
            this.IsHexValue = false;
            if (paramValue.StartsWith(hexPrefix, StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    // Substring(2) drops the prefix, so "0x1A" becomes 26. If conversion throws,
                    // as with "0xZZ" or a value over 32 bits, the exception is swallowed and the
                    // other parsers are tried.
                    this.value = Convert.ToInt32(paramValue.Substring(2), 16);
                    this.IsHexValue = true;
                    return;
                }
                catch { }
            }

            // The order of these checks decides the type: "true" becomes a bool, "12" an int
            // rather than a double, and "1.5" a double. The double and DateTime parses use the
            // current culture.
            if (bool.TryParse(paramValue, out var valueBool))//Проверка значения параметра, введённого строкой, на возможность определения его как bool, int или  float и присвоения параметру из определённого при преобразовании типа
                this.value = valueBool;
            else if (int.TryParse(paramValue, out var valueInt))
                this.value = valueInt;
            else if (double.TryParse(paramValue, out var valueFloat))
                this.value = valueFloat;
            else if (DateTime.TryParse(paramValue, out var valueDateTime))
                this.value = valueDateTime;
            else
            {
                // Text that no parser accepts, such as "R012", becomes a register reference.
                this.IsReestrUsed = true;
                this.ParamName = paramValue;
            }
        }
    }
}
