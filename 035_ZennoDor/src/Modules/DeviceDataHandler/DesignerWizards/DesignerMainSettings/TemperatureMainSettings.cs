/*
 * Holds a designer wizard's temperature settings: filtration inputs, off limits, skip amounts, min
 * and max values, and four warning or critical limits, each with a localized description and an
 * image. GetFiltrationExpression joins the filtration parts into one expression string, using a
 * list of designer params to look up the Guids. IsUsedParam reports a Guid as used only when it is
 * in the filtration Guid list. The string description properties read and write the caption for
 * the locale resolved at each access, while the StoreMultiCaption objects hold the stored text.
 */
using GarraTix;
using DryIoc;
using MsgPack.Serialization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    public class TemperatureMainSettings : BasicMainSettings
    {
        private ValueOrReestrParam minValueVoRP;
        private ValueOrReestrParam maxValueVoRP;

        /// <summary>
        /// Both filtration lists start empty, so GetFiltrationExpression and IsUsedParam can
        /// iterate them on a new instance.
        /// </summary>
        public TemperatureMainSettings()
        {
            FiltrationExpressionGuidList = new List<Guid>();
            FiltrationBaseParamFieldList = new List<string>();
        }

        public List<Guid> FiltrationExpressionGuidList { get; set; }
        public List<string> FiltrationBaseParamFieldList { get; set; }
        public decimal? OffUpperLimit { get; set; }
        public decimal? OffLowerLimit { get; set; }
        public decimal SkipAfterOn { get; set; }
        public decimal SkipBeforeOff { get; set; }

        public decimal? _MinValue { get; set; }

        [Obsolete]
        public decimal? MinValue
        {
            get => _MinValue;
            set
            {
                // After the first accepted value, _MinValue is set to -666, so every later set
                // returns here; a value of -666 itself is never copied.
                if (_MinValue == -666) return;
                if (value == -666) return;

                // The number is stored in MinValueVoRP, which is created on demand if absent.
                MinValueVoRP.value = value;
                _MinValue = -666;
            }
        }

        /// <summary>
        /// Created empty on first read, and null assignments are ignored, so the getter never
        /// returns null.
        /// </summary>
        public ValueOrReestrParam MinValueVoRP { get => minValueVoRP ??= new ValueOrReestrParam(); set { if (value != null) minValueVoRP = value; } }

        public decimal? _MaxValue { get; set; }

        [Obsolete]
        public decimal? MaxValue
        {
            get => _MaxValue;
            set
            {
                // Follows the same one-shot rule as MinValue: the first value other than -666 goes
                // into MaxValueVoRP, and later ones are dropped.
                if (_MaxValue == -666) return;
                if (value == -666) return;

                MaxValueVoRP.value = value;
                _MaxValue = -666;
            }
        }
        public ValueOrReestrParam MaxValueVoRP { get => maxValueVoRP ??= new ValueOrReestrParam(); set { if (value != null) maxValueVoRP = value; } }

        /// <summary>
        /// Resolved from the global container's current scope on every access and excluded from all
        /// three serializers, so it is never stored.
        /// </summary>
        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        [JsonIgnore]
        private string Locale => ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale;

        /// <summary>
        /// The JSON names are crossed: this caption object is written as
        /// "_UpperCriticalDescription", while the localized string property below is written as
        /// "UpperCriticalDescription", and only to JSON.
        /// </summary>
        [JsonProperty("_UpperCriticalDescription")]
        public StoreMultiCaption? UpperCriticalDescription { get; set; }

        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        [JsonProperty("UpperCriticalDescription")]
        public string? _UpperCriticalDescription
        {
            // Returns the caption for the current locale, or an empty string when there is no
            // caption object. The setter drops the value in that case, so a caption object must
            // exist before text can be stored.
            get => UpperCriticalDescription != null ? MultiCaptionExtenders.get(UpperCriticalDescription, UpperCriticalDescription.IndividualCaption, Locale) : string.Empty;
            set
            {
                if (UpperCriticalDescription != null)
                    MultiCaptionExtenders.set(UpperCriticalDescription, UpperCriticalDescription.IndividualCaption, value, Locale);
            }
        }

        public decimal? UpperCriticalLimit { get; set; }
        public string? UpperCriticalImage { get; set; }

        /// <summary>
        /// Uses the same crossed JSON names and null handling as the upper critical description.
        /// </summary>
        [JsonProperty("_UpperWarningDescription")]
        public StoreMultiCaption? UpperWarningDescription { get; set; }

        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        [JsonProperty("UpperWarningDescription")]
        public string? _UpperWarningDescription
        {
            get => UpperWarningDescription != null ? MultiCaptionExtenders.get(UpperWarningDescription, UpperWarningDescription.IndividualCaption, Locale) : string.Empty;
            set
            {
                if (UpperWarningDescription != null)
                    MultiCaptionExtenders.set(UpperWarningDescription, UpperWarningDescription.IndividualCaption, value, Locale);
            }
        }
        public decimal? UpperWarningLimit { get; set; }
        public string? UpperWarningImage { get; set; }

        [JsonProperty("_LowerWarningDescription")]
        public StoreMultiCaption? LowerWarningDescription { get; set; }

        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        [JsonProperty("LowerWarningDescription")]
        public string? _LowerWarningDescription
        {
            get => LowerWarningDescription != null ? MultiCaptionExtenders.get(LowerWarningDescription, LowerWarningDescription.IndividualCaption, Locale) : string.Empty;
            set
            {
                if (LowerWarningDescription != null)
                    MultiCaptionExtenders.set(LowerWarningDescription, LowerWarningDescription.IndividualCaption, value, Locale);
            }
        }
        public decimal? LowerWarningLimit { get; set; }
        public string? LowerWarningImage { get; set; }

        [JsonProperty("_LowerCriticalDescription")]
        public StoreMultiCaption? LowerCriticalDescription { get; set; }

        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        [JsonProperty("LowerCriticalDescription")]
        public string? _LowerCriticalDescription
        {
            get => LowerCriticalDescription != null ? MultiCaptionExtenders.get(LowerCriticalDescription, LowerCriticalDescription.IndividualCaption, Locale) : string.Empty;
            set
            {
                if (LowerCriticalDescription != null)
                    MultiCaptionExtenders.set(LowerCriticalDescription, LowerCriticalDescription.IndividualCaption, value, Locale);
            }
        }
        public decimal? LowerCriticalLimit { get; set; }
        public string? LowerCriticalImage { get; set; }

        /// <summary>
        /// Builds the text in order: each filtration Guid found in ParamsList adds its ParamField
        /// in parentheses, each base field is added as is, and then the off limits follow. Guids
        /// that are not found are skipped.
        /// </summary>
        public string GetFiltrationExpression(List<DesignerParam> ParamsList)
        {
            string expression = string.Empty;

            foreach (var guid in FiltrationExpressionGuidList)
                if (ParamsList.GetExpressionByGuid(guid) is DesignerParamExpression param && param != null)
                    expression += "(" + ParamsList.GetExpressionByGuid(guid).ParamField + ") and ";

            foreach (var field in FiltrationBaseParamFieldList)
                expression += field + " and ";

            if (OffLowerLimit.HasValue)
                expression += OffLowerLimit.Value + " < ";

            if (OffUpperLimit.HasValue)
                expression += " < " + OffUpperLimit.Value + " and ";

            // Trims the last joiner: 5 characters when the text ends with " and ", otherwise 2.
            // For example, expression field "a>1" plus base field "b" gives "(a>1) and b and ",
            // which is returned as "(a>1) and b". With no parts, the result is an empty string.
            return string.IsNullOrEmpty(expression) ? "" : expression.Remove(expression.Length - (expression.EndsWith(" and ") ? 5 : 2));
        }

        public override bool IsUsedParam(Guid guid)
        {
            // Off limits, min and max values and base fields are not checked here.
            return FiltrationExpressionGuidList.Any(a => a == guid);
        }
    }
}
