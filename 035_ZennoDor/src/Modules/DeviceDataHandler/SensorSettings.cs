/*
 * Builds the text of a true/false condition for a sensor and reports the parameter kinds it
 * depends on. A base parameter is looked up in the sensors list and gets an argument postfix;
 * otherwise the settings refer to another expression found by ExpressionGuid. An optional
 * comparison against ValueOrReestrParamCompared is added, and when SensorOn is false the whole
 * condition is negated as "!(...)". GetParameterKind uses the same base-or-reference split, marks
 * CAN_IO references as In_Out, and uses a shared checkList to end cycles.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using ZennoDor.SchemeStorage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler
{
	public class SensorSettings : BasicSettings
	{
		public bool SensorOn { get; set; }
		public SensorSettings() : base() { }
		/// <summary>
		/// Settings made this way always name a base parameter.
		/// </summary>
		public SensorSettings(bool sensorOn, string baseParamField) : this()
		{
			IsBaseParam = ParamType.BaseParam;
			BaseParamField = baseParamField;
			SensorOn = sensorOn;
		}

		public override string GetExpression(List<DesignerParam> paramsList, BasicMainSettings mainSettings, DesignerParamExpression param, IZennoDor baseShellProvider)
		{
			DesignerParamExpression paramExprss = null;
			if (IsBaseParam != ParamType.BaseParam)
			{
				// An unresolved reference returns an empty expression before any other text is
				// built.
				paramExprss = DesignerParamListExtenders.GetExpressionByGuid(paramsList, ExpressionGuid);
				if (paramExprss == null)
					return "";
			}
			DesignerParamExpression baseParamExpression = null;
			string postfix = "";
			if (IsBaseParam == ParamType.BaseParam)
			{
				// The first DesignerParamExpression in the sensors list whose ParamField matches
				// is used; if there is none, the postfix stays empty.
				baseParamExpression = Extenders.GetSensorsDS(paramsList, baseShellProvider, null).OfType<DesignerParamExpression>().FirstOrDefault(a => a.ParamField == BaseParamField);
				if (baseParamExpression != null && baseParamExpression.prms != null)
				{
					// The postfix follows the same argument-count rule as for levels: zero, one or
					// two arguments, and nothing for more.
					switch (baseParamExpression.prms.Count())
					{
						case 0:
							postfix += "()";
							break;
						case 1:
							postfix = $"({ValueOrReestrParam1.GetExpression(baseParamExpression.prms[0].returnType)})";
							break;
						case 2:
							postfix += $"({ValueOrReestrParam1.GetExpression(baseParamExpression.prms[0].returnType)};{ValueOrReestrParam2.GetExpression(baseParamExpression.prms[1].returnType)})";
							break;
						default:
							break;
					}
				}
			}
			string compare = "";
			if (IsCompared)
			{
				string operatorText = "";
				switch (CompareOperator)
				{
					case GarraTix.Operator.Equal:
						operatorText = "";
						break;
					case GarraTix.Operator.NotEqual:
						operatorText = "";
						break;
					case GarraTix.Operator.Greater:
						operatorText = "";
						break;
					case GarraTix.Operator.GreaterOrEqual:
						operatorText = "";
						break;
					case GarraTix.Operator.Less:
						operatorText = "";
						break;
					case GarraTix.Operator.LessOrEqual:
						operatorText = "";
						break;
					default:
						break;
				}
				// The compared value is always formatted as Double, whatever the sensor's own
				// return type is.
				compare = "" + operatorText + "" + ValueOrReestrParamCompared.GetExpression(ReturnType.Double);
			}
			string expression = IsBaseParam == ParamType.BaseParam
				? BaseParamField + postfix + compare
				: "[" + paramExprss.ParamField + compare;
			// With SensorOn false, "S1()" becomes "!(S1())"; with SensorOn true the expression is
			// returned unchanged.
			return $"{(!SensorOn ? "!" : "")}{(!SensorOn ? "(" : "")}{expression}{(!SensorOn ? ")" : "")}";
		}

		public override SortedSet<DeviceParameterKind> GetParameterKind(List<DesignerParam> paramsList, BasicMainSettings mainSettings, DesignerParamExpression param, IZennoDor baseShellProvider, List<BasicSettings> checkList)
		{
			// A settings object already in the shared checkList returns an empty set, so cyclic
			// references stop.
			if (checkList.Contains(this)) return new SortedSet<DeviceParameterKind>();
			else checkList.Add(this);

			SortedSet<DeviceParameterKind> resultParamKind = new SortedSet<DeviceParameterKind>();

			if (ExpressionGuid == Guid.Empty && IsBaseParam != ParamType.BaseParam) return resultParamKind;

			if (IsBaseParam == ParamType.BaseParam)
			{
				DesignerParamExpression baseParamExpression = Extenders.GetSensorsDS(paramsList, baseShellProvider, null).OfType<DesignerParamExpression>().FirstOrDefault(a => a.ParamField == BaseParamField);
				if (baseParamExpression != null)
					resultParamKind.Add(baseParamExpression.ParameterKind);
			}
			else
			{
				DesignerParamExpression paramExprss = DesignerParamListExtenders.GetExpressionByGuid(paramsList, ExpressionGuid);
				if (paramExprss != null)
				{
					// A CAN_IO reference is reported as In_Out directly, without recursing into
					// the referenced expression.
					if (paramExprss.ParamGroupType == ParamGroupType.CAN_IO)
						resultParamKind.Add(DeviceParameterKind.In_Out);
					else
					{
						foreach (var item in paramExprss.GetParameterKind(paramsList, baseShellProvider, checkList))
							resultParamKind.Add(item);
					}
				}
			}
			return resultParamKind;
		}
	}
}
