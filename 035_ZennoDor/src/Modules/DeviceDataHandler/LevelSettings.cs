/*
 * Builds the text of a formula for a level-type parameter and collects the parameter kinds that
 * formula draws on. When IsBaseParam is not BaseParam, the formula is a bracketed reference to
 * another expression found by ExpressionGuid, optionally divided by Divisor. Otherwise the base
 * parameter is looked up in the list chosen by paramGroupType, and its argument list, offset,
 * coefficient and divisor are added as text. Offset and coefficient each hold either a number or,
 * when IsReestrUsed, a parameter name written in brackets. GetParameterKind follows the same
 * split, and uses a shared checkList so that settings already visited end the recursion.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using ZennoDor.SchemeStorage;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler
{
	public class LevelSettings : BasicSettings
	{
		/// <summary>
		/// Chooses which Extenders list the base parameter is looked up in; only these four groups
		/// are handled by the switches below.
		/// </summary>
		public GarraTix.ParamGroupType paramGroupType { get; set; } = GarraTix.ParamGroupType.VDU;
		public LevelType levelType { get; set; }
		private ValueOrReestrParam offsetVoRP;
		public ValueOrReestrParam OffsetVoRP
		{
			// Created on first read, so GetExpression can read it without a null check; the setter
			// ignores null, so assigning null keeps the current object.
			get => offsetVoRP ?? (offsetVoRP = new ValueOrReestrParam());
			set { if (value != null) offsetVoRP = value; }
		}
		private ValueOrReestrParam coefficientVoRP;
		public ValueOrReestrParam CoefficientVoRP
		{
			get => coefficientVoRP ?? (coefficientVoRP = new ValueOrReestrParam());
			set { if (value != null) coefficientVoRP = value; }
		}
		/// <summary>
		/// The default is 0, which is not 1, so a division is written unless Divisor is set to 1.
		/// </summary>
		public decimal Divisor { get; set; }

		public LevelSettings() { }

		/// <summary>
		/// Возвращает строковое представление выражения, получаемого из некоторого параметра, получаемого путём преобразований прочитанного значения пакета
		/// </summary>
		public override string GetExpression(List<DesignerParam> paramsList, BasicMainSettings mainSettings, DesignerParamExpression param, IZennoDor baseShellProvider)
		{
			if (IsBaseParam != ParamType.BaseParam)
			{
				if (ExpressionGuid == Guid.Empty)
					return "";
				DesignerParamExpression paramExprss = DesignerParamListExtenders.GetExpressionByGuid(paramsList, ExpressionGuid);
				if (paramExprss != null)
					return $"[{paramExprss.ParamField}]{(Divisor == 1 ? "" : $"/{Divisor.ToString(".#####", CultureInfo.InvariantCulture)}")}";
				return "";
			}
			List<DesignerParam> designerParams = null;
			string postfix = "";
			// A group type not listed here leaves designerParams null, so the base parameter gets
			// no argument postfix.
			switch (paramGroupType)
			{
				case GarraTix.ParamGroupType.VDU:
					designerParams = Extenders.GetLevelsDS(paramsList, baseShellProvider, null);
					break;
				case GarraTix.ParamGroupType.VFN:
					designerParams = Extenders.GetFuelLevelsDS(paramsList, baseShellProvider, null);
					break;
				case GarraTix.ParamGroupType.VPN:
					designerParams = Extenders.GetPressureDS(paramsList, baseShellProvider, null);
					break;
				case GarraTix.ParamGroupType.VRU:
					designerParams = Extenders.GetRotationDS(paramsList, baseShellProvider, null);
					break;
			}
			if (designerParams != null)
			{
				DesignerParamExpression baseParamExpression = designerParams.OfType<DesignerParamExpression>().FirstOrDefault(a => a.ParamField == BaseParamField);
				if (baseParamExpression != null)
				{
					if (baseParamExpression.prms != null)
					{
						// No arguments give "()", one or two are filled from ValueOrReestrParam1
						// and ValueOrReestrParam2, each formatted by the declared return type, and
						// more than two leave the postfix empty.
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
			}
			string offset = "";
			if (OffsetVoRP.IsReestrUsed)
			{
				if (!string.IsNullOrEmpty(OffsetVoRP.ParamName))
				{
					offset = $"[{OffsetVoRP.ParamName}]";
				}
			}
			else if (OffsetVoRP.value != null)
			{
				var value = OffsetVoRP.GetValue<double>();
				// A zero offset writes nothing, and a negative one is wrapped in parentheses so
				// the "+" stays readable: -3 gives "(L+(-3))".
				if (value > 0)
					offset = value.ToString(".#####", CultureInfo.InvariantCulture);
				else if (value < 0)
					offset = $"({value.ToString(".#####", CultureInfo.InvariantCulture)})";
			}
			// Parentheses are added only with an offset, so that a following "*" or "/" applies to
			// the sum: "L()" with offset 5 gives "(L()+5)".
			string str = (string.IsNullOrEmpty(offset) ? "" + BaseParamField + postfix : "(" + BaseParamField + postfix + "+" + offset + ")");
			string coefficient = "";
			if (CoefficientVoRP.IsReestrUsed)
			{
				if (!string.IsNullOrEmpty(CoefficientVoRP.ParamName))
				{
					coefficient = $"[{CoefficientVoRP.ParamName}]";
				}
			}
			else if (CoefficientVoRP.value != null)
			{
				var value = CoefficientVoRP.GetValue<double>();
				// A coefficient of 0 or 1 writes no multiplication.
				if (value != 1 && value != 0)
				{
					if (value > 0)
						coefficient = value.ToString(".#####", CultureInfo.InvariantCulture);
					else if (value < 0)
						coefficient = $"({value.ToString(".#####", CultureInfo.InvariantCulture)})";
				}
			}
			str += (string.IsNullOrEmpty(coefficient) ? "" : $"*{coefficient}");
			// For example "L" with coefficient 2 and Divisor -4 becomes "L*2/(-4)".
			str += (Divisor == 1 ? "" : "/" + (Divisor < 0 ? $"({Divisor.ToString(".#####", CultureInfo.InvariantCulture)})" : Divisor.ToString(".#####", CultureInfo.InvariantCulture)));
			return str;
		}

		public override SortedSet<DeviceParameterKind> GetParameterKind(List<DesignerParam> paramsList, BasicMainSettings mainSettings, DesignerParamExpression param, IZennoDor baseShellProvider, List<BasicSettings> checkList)
		{
			// checkList is shared through the recursive calls, so a settings object seen again
			// contributes an empty set instead of looping.
			if (checkList.Contains(this)) return new SortedSet<DeviceParameterKind>();
			else checkList.Add(this);

			var resultParamKind = new SortedSet<DeviceParameterKind>();

			// A reference with no GUID has no source, so the result is empty.
			if (ExpressionGuid == Guid.Empty && IsBaseParam != ParamType.BaseParam) return resultParamKind;

			if (IsBaseParam == ParamType.BaseParam)
			{
				List<DesignerParam> designerParams = null;
				switch (paramGroupType)
				{
					case GarraTix.ParamGroupType.VDU:
						designerParams = Extenders.GetLevelsDS(paramsList, baseShellProvider, null);
						break;
					case GarraTix.ParamGroupType.VFN:
						designerParams = Extenders.GetFuelLevelsDS(paramsList, baseShellProvider, null);
						break;
					case GarraTix.ParamGroupType.VPN:
						designerParams = Extenders.GetPressureDS(paramsList, baseShellProvider, null);
						break;
					case GarraTix.ParamGroupType.VRU:
						designerParams = Extenders.GetRotationDS(paramsList, baseShellProvider, null);
						break;
				}
				if (designerParams != null)
				{
					DesignerParamExpression baseParamExpression = designerParams.OfType<DesignerParamExpression>().FirstOrDefault(a => a.ParamField == BaseParamField);
					if (baseParamExpression != null)
						resultParamKind.Add(baseParamExpression.ParameterKind);
				}
			}
			else
			{
				DesignerParamExpression paramExprss = DesignerParamListExtenders.GetExpressionByGuid(paramsList, ExpressionGuid);
				if (paramExprss != null)
				{
					// The kinds come from the referenced expression, which receives the same
					// checkList.
					foreach (var item in paramExprss.GetParameterKind(paramsList, baseShellProvider, checkList))
						resultParamKind.Add(item);
				}
			}
			return resultParamKind;
		}
	}
}
