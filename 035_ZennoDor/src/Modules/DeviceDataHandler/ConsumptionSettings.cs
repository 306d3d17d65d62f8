/*
 * Builds the text expression for a consumption parameter that sums a counter field, and reports
 * which device parameter kinds that expression yields. A base parameter is found by field name
 * among the counters returned by Extenders.GetCountersDS. Any other parameter points by
 * ExpressionGuid to another expression in the designer list. GetExpression adds a bracketed tail
 * with NumberOfImpulsesPerUnit and an optional Coefficient, each taken from a parameter name when
 * IsReestrUsed is set, or else from a literal value. GetParameterKind shares a check list across
 * recursive calls, so walking through linked expressions stops instead of looping.
 */
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public class ConsumptionSettings : BasicSettings
    {
        public ConsumptionSettings()
        {
        }

        /// <summary>
        /// Sets up a base-parameter entry summed over the given field. The impulse count is stored
        /// as a literal, so GetExpression writes it out unless it is 0 or 1.
        /// </summary>
        public ConsumptionSettings(string baseParamField, double numberOfImpulsesPerUnit)
        {
            ///В случае семейства параметров
            IsBaseParam = ParamType.BaseParam;
            Operator = Operators.SUM;
            BaseParamField = baseParamField;
            NumberOfImpulsesPerUnitVoRP.value = numberOfImpulsesPerUnit;
        }

        public override string GetExpression(List<DesignerParam> paramsList, BasicMainSettings mainSettings, DesignerParamExpression param, IZennoDor baseShellProvider)
        {
            DesignerParamExpression paramInList;
            // For a linked expression, an ExpressionGuid that matches nothing yields an empty
            // string before anything else is built.
            if(IsBaseParam != ParamType.BaseParam)
            {
                paramInList = DesignerParamListExtenders.GetExpressionByGuid(paramsList, ExpressionGuid);
                if (paramInList == null) return "";
            }
            string compute = BaseParamField;
            if (IsBaseParam == ParamType.BaseParam)
            {
                // Looks up the counter whose ParamField equals BaseParamField; if none matches,
                // compute stays the bare field name.
                paramInList = Extenders.GetCountersDS(paramsList, baseShellProvider, null).OfType<DesignerParamExpression>().FirstOrDefault(a => a.ParamField == BaseParamField);
                if (paramInList != null)
                {
                    compute = BaseParamField;
                    if(paramInList.prms != null)
                    {
                        // Appends an argument list built from each parameter's return type
                        // expression, so two parameters giving A and B produce Field(A,B). Counts
                        // above two get no argument list.
                        switch (paramInList.prms.Count())
                        {
                            case 0:
                                compute += $"()";
                                break;
                            case 1:
                                compute += $"({paramInList.prms[0].returnType.GetExpression()})";
                                break;
                            case 2:
                                compute += $"({paramInList.prms[0].returnType.GetExpression()},{paramInList.prms[1].returnType.GetExpression()})";
                                break;
                        }
                    }
                }
            }
            
            string NumberOfImpulsesPerUnitExpression = "";
            // A named parameter is written as :Name:, and an empty name leaves the expression
            // empty.
            if (NumberOfImpulsesPerUnitVoRP.IsReestrUsed)
            {
                if (!string.IsNullOrEmpty(NumberOfImpulsesPerUnitVoRP.ParamName))
                    NumberOfImpulsesPerUnitExpression = $":{NumberOfImpulsesPerUnitVoRP.ParamName}:";
            }
            else
            {
                if (NumberOfImpulsesPerUnitVoRP.value != null)
                {
                    double value = NumberOfImpulsesPerUnitVoRP.GetValue<double>();
                    // Values 0 and 1 are left out, so the tail shows only NumberOfImpulsesPerUnit.
                    // Otherwise the invariant format "0.0#" turns 4 into 4.0 and 2.345 into 2.35.
                    if (value != 1 && value != 0)
                        NumberOfImpulsesPerUnitExpression = value.ToString("0.0#", System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            string CoefficientExpression = "";
            if (CoefficientVoRP.IsReestrUsed)
            {
                if (!string.IsNullOrEmpty(CoefficientVoRP.ParamName))
                    CoefficientExpression = $":{CoefficientVoRP.ParamName}:";
            }
            else
            {
                if (CoefficientVoRP.value != null)
                {
                    double value = CoefficientVoRP.GetValue<double>();
                    if (value != 1 && value != 0)
                    {
                        // Negative coefficients are wrapped in parentheses, so -0.5 becomes (-0.5)
                        // and the tail reads &Coefficient=(-0.5).
                        if(value > 0)
                            CoefficientExpression = value.ToString("0.0#", System.Globalization.CultureInfo.InvariantCulture);
                        else if(value < 0)
                            CoefficientExpression = $"({value.ToString("0.0#", System.Globalization.CultureInfo.InvariantCulture)})";
                    }
                        
                }
            }
            if (IsBaseParam != ParamType.BaseParam)
                return $"S[{DesignerParamListExtenders.GetExpressionByGuid(paramsList, ExpressionGuid).ParamField}";
            // For a field Cnt with no matching counter, impulses 10 and coefficient 2 give
            // Cnt[NumberOfImpulsesPerUnit=10.0&Coefficient=2.0.
            return $"{compute}[NumberOfImpulsesPerUnit{(string.IsNullOrEmpty(NumberOfImpulsesPerUnitExpression)?string.Empty:$"={NumberOfImpulsesPerUnitExpression}")}{(string.IsNullOrEmpty(CoefficientExpression)?string.Empty:$"&Coefficient={CoefficientExpression}")}";
        }
        public override SortedSet<DeviceParameterKind> GetParameterKind(List<DesignerParam> paramsList, BasicMainSettings mainSettings, DesignerParamExpression param, IZennoDor baseShellProvider, List<BasicSettings> checkList)
        {
            // The check list holds every settings object already visited in this walk. A repeat
            // returns an empty set, which breaks cycles between linked expressions.
            if (checkList.Contains(this)) return new SortedSet<DeviceParameterKind>();
            checkList.Add(this);

            SortedSet<DeviceParameterKind> a = new SortedSet<DeviceParameterKind>();
            // A linked parameter with no target Guid contributes no kinds.
            if (IsBaseParam != ParamType.BaseParam && ExpressionGuid == System.Guid.Empty) return a;

            if (IsBaseParam == ParamType.BaseParam)
            {
                DesignerParamExpression paramInList = Extenders.GetCountersDS(paramsList, baseShellProvider, null).OfType<DesignerParamExpression>().FirstOrDefault(p => p.ParamField == BaseParamField);
                if (paramInList != null)
                    a.Add(paramInList.ParameterKind);
            }
            else
            {
                DesignerParamExpression paramInList = DesignerParamListExtenders.GetExpressionByGuid(paramsList, ExpressionGuid);
                if (paramInList != null)
                {
                    // Gathers the linked expression's kinds recursively, passing the same check
                    // list along.
                    foreach (DeviceParameterKind i in paramInList.GetParameterKind(paramsList, baseShellProvider, checkList))
                        a.Add(i);
                }
            }

            return a;
        }
        private ValueOrReestrParam _NumberOfImpulsesPerUnitVoRP;
        /// <summary>
        /// Created empty on first read and never set to null, so GetExpression can read it without
        /// a null check.
        /// </summary>
        public ValueOrReestrParam NumberOfImpulsesPerUnitVoRP
        {
            get
            {
                if (_NumberOfImpulsesPerUnitVoRP == null)
                    _NumberOfImpulsesPerUnitVoRP = new ValueOrReestrParam();
                return _NumberOfImpulsesPerUnitVoRP;
            }
            set
            {
                if (value != null)
                    _NumberOfImpulsesPerUnitVoRP = value;
            }
        }
        private ValueOrReestrParam _CoefficientVoRP;
        public ValueOrReestrParam CoefficientVoRP
        {
            get
            {
                // Defaults to a literal 1, which GetExpression leaves out of the output.
                if(_CoefficientVoRP == null)
                    _CoefficientVoRP = new ValueOrReestrParam() { value = 1 };
                return _CoefficientVoRP;
            }
            set
            {
                if (value != null)
                    _CoefficientVoRP = value;
            }
        }
    }
}
