/*
 * Gives a device parameter its serialization-excluded dependency sets, its display-name choice,
 * and its default and "empty" sentinel values per return type and total kind. hasMatches and
 * replaceExpressions walk the same expression strings held by the parameter and its type-specific
 * settings object: the first only reads them, the second rewrites them with a regex. defaultValue
 * and emptyValue share one flag-dispatch order and delegate to per-return-type tables.
 * checkSettings and validateSettings use the knownTypes table, indexed by parameter type, to
 * decide whether the settings object is of the right class and to rebuild it when not.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Newtonsoft.Json;

using MsgPack.Serialization;

using GarraTix;
using ZennoDor.Classes;


namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class DeviceParameter: DeviceParametersGroup
    {
        /// <summary>
        /// Excluded from both JSON and MessagePack output, so a deserialized instance starts with
        /// this set empty.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [MessagePackIgnore]
        public HashSet<string> Dependencies = new HashSet<string>();

        [Newtonsoft.Json.JsonIgnore]
        [MessagePackIgnore]
        public HashSet<string> ClassDependencies = new HashSet<string>();

        /// <summary>
        /// Uses typeNamesNoMap only when the settings are ModifiableSettings with level-change
        /// detection on and either raising or lowering detection set to Excessive; otherwise uses
        /// typeNames. Both arrays are indexed by the integer value of type, so each needs an entry
        /// for every DeviceParameterType value.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [MessagePackIgnore]
        public string[] addNames => settings is ModifiableSettings ms && ms.detectionOfLevelChange && (ms.raisingDetectionType == ChangesDetectionType.Excessive || ms.loweringDetectionType == ChangesDetectionType.Excessive) ? typeNamesNoMap[(int)type] : typeNames[(int)type];
        /// <summary>
        /// Ignored only by Json.NET; unlike the fields above it carries no MessagePackIgnore
        /// attribute.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Dictionary<string, string> exceptions = new Dictionary<string, string>();

        /// <summary>
        /// These starting values hold before any settings exist; a columnWidth of 60 already lies
        /// inside the 10..1000 range that validateSettings enforces.
        /// </summary>
        public DeviceParameter()
        {
            asm = new AssemblyContainer();
            list = DevPrmsType.Common;
            kind = DeviceParameterKind.Calculated;
            columnWidth = 60;
            sepIndex = -1;
            row = ValueRow.First;
            lineThickness = 1;
        }
            
        /// <summary>
        /// True if the main expression matches, or if value filtration is enabled on
        /// ModifiableSettings and its correct-value condition matches. A null expression is skipped
        /// rather than passed to CalcPrmsSettings.hasMatches.
        /// </summary>
        internal bool hasMatches(string attribute, string resourceKey) =>
            (
                expression != null && CalcPrmsSettings.hasMatches(expression, attribute, resourceKey)
            ) ||
            (
                settings is ModifiableSettings ms && ms.valuesFiltration &&
                ms.correctValueCondition != null && CalcPrmsSettings.hasMatches(ms.correctValueCondition, attribute, resourceKey)
            );

        /// <summary>
        /// Applies one regex replacement to every expression string the parameter owns. The type
        /// checks are separate ifs rather than else-ifs, so a settings object that is several of
        /// these types has each of its groups rewritten. For example, a pattern matching "a1" with
        /// replacement "b2" turns "a1 &gt; 0" into "b2 &gt; 0" in each field.
        /// </summary>
        public void replaceExpressions(Regex regEx, string replacement)
        {
            expression = replaceExpression(regEx, expression, replacement);
            
            // With null settings only the main expression is rewritten; every type test below is
            // also false for null.
            if (settings != null)
            {
                settings.weightExpression = replaceExpression(regEx, settings.weightExpression, replacement);
            }
            if (settings is AccumulableSettings)
            {
                (settings as AccumulableSettings).accumulationCondition1 = replaceExpression(regEx, (settings as AccumulableSettings).accumulationCondition1, replacement);
                (settings as AccumulableSettings).resetCondition1 = replaceExpression(regEx, (settings as AccumulableSettings).resetCondition1, replacement);
                (settings as AccumulableSettings).accumulationCondition2 = replaceExpression(regEx, (settings as AccumulableSettings).accumulationCondition2, replacement);
                (settings as AccumulableSettings).resetCondition2 = replaceExpression(regEx, (settings as AccumulableSettings).resetCondition2, replacement);
            }
            if (settings is SpecificSettings)
            {
                (settings as SpecificSettings).divisorExpression = replaceExpression(regEx, (settings as SpecificSettings).divisorExpression, replacement);
                (settings as SpecificSettings).calculationCondition1 = replaceExpression(regEx, (settings as SpecificSettings).calculationCondition1, replacement);
                (settings as SpecificSettings).calculationCondition2 = replaceExpression(regEx, (settings as SpecificSettings).calculationCondition2, replacement);
            }
            if (settings is SwitchSettings)
            {
                (settings as SwitchSettings).resetCondition1 = replaceExpression(regEx, (settings as SwitchSettings).resetCondition1, replacement);
                (settings as SwitchSettings).resetCondition2 = replaceExpression(regEx, (settings as SwitchSettings).resetCondition2, replacement);
            }
            // Returns early for non-modifiable settings, so any expression field of another
            // settings type has to be handled above this point to be reached.
            if (!(settings is ModifiableSettings))
                return;
            (settings as ModifiableSettings).correctValueCondition = replaceExpression(regEx, (settings as ModifiableSettings).correctValueCondition, replacement);
            (settings as ModifiableSettings).zeroizeCondition = replaceExpression(regEx, (settings as ModifiableSettings).zeroizeCondition, replacement);
            (settings as ModifiableSettings).cr2DivisorExpressionRaising = replaceExpression(regEx, (settings as ModifiableSettings).cr2DivisorExpressionRaising, replacement);
            (settings as ModifiableSettings).criterion1ConditionRaising = replaceExpression(regEx, (settings as ModifiableSettings).criterion1ConditionRaising, replacement);
            (settings as ModifiableSettings).detectCondition = replaceExpression(regEx, (settings as ModifiableSettings).detectCondition, replacement);
            (settings as ModifiableSettings).criterion1Condition = replaceExpression(regEx, (settings as ModifiableSettings).criterion1Condition, replacement);
            (settings as ModifiableSettings).cr1DetectionLimitExpressionRaising = replaceExpression(regEx, (settings as ModifiableSettings).cr1DetectionLimitExpressionRaising, replacement);
            (settings as ModifiableSettings).cr2DetectionLimitExpression = replaceExpression(regEx, (settings as ModifiableSettings).cr2DetectionLimitExpression, replacement);
            (settings as ModifiableSettings).cr1DetectionLimitExpression = replaceExpression(regEx, (settings as ModifiableSettings).cr1DetectionLimitExpression, replacement);
            (settings as ModifiableSettings).lMinimalValueExpression = replaceExpression(regEx, (settings as ModifiableSettings).lMinimalValueExpression, replacement);
            (settings as ModifiableSettings).detectConditionRaising = replaceExpression(regEx, (settings as ModifiableSettings).detectConditionRaising, replacement);
            (settings as ModifiableSettings).cr1DivisorExpressionRaising = replaceExpression(regEx, (settings as ModifiableSettings).cr1DivisorExpressionRaising, replacement);
            (settings as ModifiableSettings).lMaximalValueExpression = replaceExpression(regEx, (settings as ModifiableSettings).lMaximalValueExpression, replacement);
            (settings as ModifiableSettings).cr2DivisorExpression = replaceExpression(regEx, (settings as ModifiableSettings).cr2DivisorExpression, replacement);
            (settings as ModifiableSettings).cr1DivisorExpression = replaceExpression(regEx, (settings as ModifiableSettings).cr1DivisorExpression, replacement);
            (settings as ModifiableSettings).cr2DetectionLimitExpressionRaising = replaceExpression(regEx, (settings as ModifiableSettings).cr2DetectionLimitExpressionRaising, replacement);
        }

        /// <summary>
        /// Null stays null instead of reaching Regex.Replace, and every match in the string is
        /// replaced, not just the first.
        /// </summary>
        static string replaceExpression(Regex regEx, string prmValue, string replacement) =>
            prmValue == null ? null : regEx.Replace(prmValue, replacement);

        /// <summary>
        /// GeoData parameters always report Double whatever _returnType holds.
        /// </summary>
        ReturnType effectiveReturnType() =>
            type == DeviceParameterType.GeoData ? ReturnType.Double : _returnType;

        /// <summary>
        /// Neutral zero values, boxed as their exact CLR type: Int32 gives an int 0 and Int64 a
        /// long 0L, which are not equal as objects to 0.0. ByteArray and any unlisted type give
        /// null.
        /// </summary>
        internal object defaultReturnValue() =>
            returnType switch
            {
                ReturnType.Bool      => false,
                ReturnType.Byte      => (byte)0,
                ReturnType.Int32     => 0,
                ReturnType.Int64     => 0L,
                ReturnType.Double    => 0.0,
                ReturnType.DateTime  => new DateTime(),
                ReturnType.TimeSpan  => new TimeSpan(),
                ReturnType.Guid      => Guid.Empty,
                ReturnType.Quadro    => new Quadro<Guid>(),
                ReturnType.String    => string.Empty,
                ReturnType.ByteArray => null,
                ReturnType.Location  => new Coordinates(),
                ReturnType.Address   => new Location(),
                _                    => null
            };
        
        /// <summary>
        /// Bool, Byte, Int32, Int64, Double and String all give a boxed double 0.0, so a sum
        /// default is a double even when the items are integral or text. ByteArray has no arm and
        /// falls through to null.
        /// </summary>
        object defaultSumValue() =>
            returnType switch
            {
                ReturnType.Bool      => 0.0,
                ReturnType.Byte      => 0.0,
                ReturnType.Int32     => 0.0,
                ReturnType.Int64     => 0.0,
                ReturnType.Double    => 0.0,
                ReturnType.DateTime  => new DateTime(),
                ReturnType.TimeSpan  => new TimeSpan(),
                ReturnType.Guid      => Guid.Empty,
                ReturnType.Quadro    => new Quadro<Guid>(),
                ReturnType.String    => 0.0,
                ReturnType.Location  => new Coordinates(),
                ReturnType.Address   => new Location(),
                _                    => null
            };

        /// <summary>
        /// The flag groups are tested in a fixed order and the first group with any bit set
        /// decides. So a value with bits in both the first mask and a later group gets
        /// defaultReturnValue. A value with no bits in any group, such as zero, yields null.
        /// </summary>
        internal object defaultValue(UsingInTotal ust) =>
            ((int)ust & 3) != 0 ? defaultReturnValue() :
            ((int)ust & 8388612) != 0 ? defaultSumValue() :
            ((int)ust & 120) != 0 ? new DateTime() :
            (ust & (UsingInTotal.FirstOnDist | UsingInTotal.FirstOffDist | UsingInTotal.LastOnDist | UsingInTotal.LastOffDist)) != 0 ? 0.0 :
            (ust & (UsingInTotal.MinOnDur | UsingInTotal.MaxOnDur | UsingInTotal.MeanOnDur | UsingInTotal.MinOffDur | UsingInTotal.MaxOffDur | UsingInTotal.MeanOffDur | UsingInTotal.AverageOnDur | UsingInTotal.AverageOffDur)) != 0 ? new TimeSpan() :
            (ust & (UsingInTotal.MinOnDist | UsingInTotal.MaxOnDist | UsingInTotal.MeanOnDist | UsingInTotal.MinOffDist | UsingInTotal.MaxOffDist | UsingInTotal.MeanOffDist | UsingInTotal.AverageOnDist | UsingInTotal.AverageOffDist)) != 0 ?
                0.0 : null;

        /// <summary>
        /// Sentinels meant to be told apart from real data: MinValue for integers, DateTime and
        /// TimeSpan, and NaN for Double. Bool and Byte have no sentinel and so match their
        /// defaults. new Guid() equals Guid.Empty.
        /// </summary>
        internal object emptyReturnValue() =>
            returnType switch
            {
                ReturnType.Bool      => false,
                ReturnType.Byte      => (byte)0,
                ReturnType.Int32     => Int32.MinValue,
                ReturnType.Int64     => Int64.MinValue,
                ReturnType.Double    => Double.NaN,
                ReturnType.DateTime  => DateTime.MinValue,
                ReturnType.TimeSpan  => TimeSpan.MinValue,
                ReturnType.Guid      => new Guid(),
                ReturnType.Quadro    => new Quadro<Guid>(),
                ReturnType.String    => string.Empty,
                ReturnType.Location  => new Coordinates(),
                ReturnType.Address   => new Location(),
                _                    => null
            };

        /// <summary>
        /// Numeric types give NaN, but String gives 0.0 and ByteArray falls to null, the same as in
        /// defaultSumValue.
        /// </summary>
        object emptySumValue() =>
            returnType switch
            {
                ReturnType.Bool      => Double.NaN,
                ReturnType.Byte      => Double.NaN,
                ReturnType.Int32     => Double.NaN,
                ReturnType.Int64     => Double.NaN,
                ReturnType.Double    => Double.NaN,
                ReturnType.DateTime  => DateTime.MinValue,
                ReturnType.TimeSpan  => TimeSpan.MinValue,
                ReturnType.Guid      => new Guid(),
                ReturnType.Quadro    => new Quadro<Guid>(),
                ReturnType.String    => 0.0,
                ReturnType.Location  => new Coordinates(),
                ReturnType.Address   => new Location(),
                _                    => null
            };

        /// <summary>
        /// Uses the same masks and order as defaultValue and differs only in the values returned,
        /// so the two need to be changed together. Distance groups give NaN instead of 0.0, and
        /// duration groups give TimeSpan.MinValue instead of zero.
        /// </summary>
        internal object emptyValue(UsingInTotal ust) =>
            ((int)ust & 3) != 0 ? emptyReturnValue() :
            ((int)ust & 8388612) != 0 ? emptySumValue() :
            ((int)ust & 120) != 0 ? DateTime.MinValue :
            (ust & (UsingInTotal.FirstOnDist | UsingInTotal.FirstOffDist | UsingInTotal.LastOnDist | UsingInTotal.LastOffDist)) != 0 ? Double.NaN :
            (ust & (UsingInTotal.MinOnDur | UsingInTotal.MaxOnDur | UsingInTotal.MeanOnDur | UsingInTotal.MinOffDur | UsingInTotal.MaxOffDur | UsingInTotal.MeanOffDur | UsingInTotal.AverageOnDur | UsingInTotal.AverageOffDur)) != 0 ? TimeSpan.MinValue :
            (ust & (UsingInTotal.MinOnDist | UsingInTotal.MaxOnDist | UsingInTotal.MeanOnDist | UsingInTotal.MinOffDist | UsingInTotal.MaxOffDist | UsingInTotal.MeanOffDist | UsingInTotal.AverageOnDist | UsingInTotal.AverageOffDist)) != 0 ?
                Double.NaN : null;

        /// <summary>
        /// Null passes through as null instead of reaching Convert.ToBase64String.
        /// </summary>
        internal static string toBase64String(byte[] bytes) =>
            bytes != null ? Convert.ToBase64String(bytes) : null;

        internal static byte[] fromBase64String(string s)
        {
            if (s == null)
                return null;

            // Convert.FromBase64String throws FormatException on malformed text; this is turned
            // into a null result below.
            try
            {
                return Convert.FromBase64String(s);
            }
            catch (Exception exc)
            {
                // A bad string is logged at debug level and returns null, so callers get the same
                // result for malformed and missing input.
                GlobalSettings.LogDebug(Texts.FromBase64StringExceptionMsg + exc.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns false when the old type has no known settings class, or when the new type's
        /// settings class is the same class as the old one or derives from it. Otherwise it returns
        /// true, including when the new type has no known class. For example, old mapping to a base
        /// settings class and new mapping to its subclass gives false.
        /// </summary>
        public static bool checkSettings(DeviceParameterType oldPrmType, DeviceParameterType newPrmType)
        {
            Type t1rp = knownTypes[(int)oldPrmType], t2rp;
            
            if (t1rp == null)
                return false;

            if ((t2rp = knownTypes[(int)newPrmType]) != null && t1rp.IsAssignableFrom(t2rp))
                return false;
            else
                return true;
        }
        
        public void validateSettings()
        {
            // Each loop runs its body at most once, clamping columnWidth to 10..1000: 5 becomes
            // 10, 1500 becomes 1000, and 60 is left alone.
            for (; columnWidth < 10; columnWidth = 10);
            for (; columnWidth > 1000; columnWidth = 1000);

            // The local name shadows the type field, which is why the field is read through this.
            var type = knownTypes[(int)this.type];

            // An exact runtime-type check, so a subclass instance is also replaced. The new object
            // is built through a constructor taking the previous settings as its single argument,
            // which is null when there were none.
            if (settings == null || settings.GetType() != type)
                settings = (TotalSettings)Activator.CreateInstance(type, settings);

            // Continues only for SwitchSettings whose offStatus list exists.
            if (!(settings is SwitchSettings ss) || ss.offStatus == null)
                return;
            
            // Removes index 1 until at most one entry remains, keeping the first; an empty list is
            // left as it is.
            for (; ss.offStatus.Count > 1; ss.offStatus.RemoveAt(1));
        }
    }
}
