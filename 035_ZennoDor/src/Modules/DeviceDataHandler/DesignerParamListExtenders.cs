/*
 * Extension helpers over a flat list of DesignerParam items that find params and expressions by
 * guid, group type or common child type. The get-or-create methods append any missing root param,
 * group or common Root expression to the list they are given, so the caller's list changes and
 * later lookups find the new item. Most lookups return null for a null list. Two switch helpers
 * map a ParamGroupType to a name prefix, and CheckIsParamUsed lists the expressions that reference
 * a given param.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Localization;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler;

public static class DesignerParamListExtenders
{
	public static void DeleteParam(this List<DesignerParam> ParamsList, DesignerParam param)
	{
		if (ParamsList != null)
		{
			ParamsList.Remove(param);
		}
	}

	public static DesignerParam GetParamByGuid(this List<DesignerParam> ParamsList, Guid guid)
	{
		if (ParamsList == null)
		{
			return null;
		}
		// Matches on guid alone, whatever the param type; returns null when nothing matches.
		return ParamsList.FirstOrDefault((DesignerParam a) => a.ParamGuid == guid);
	}

	public static DesignerParamExpression GetExpressionByGuid(this List<DesignerParam> ParamsList, Guid expressionGuid)
	{
		if (ParamsList == null)
		{
			return null;
		}
		// Needs both the guid and the Expression param type, then casts with as, so a matching
		// item that is not a DesignerParamExpression also yields null.
		return ParamsList.FirstOrDefault((DesignerParam a) => a.ParamGuid == expressionGuid && a.paramType == ParamType.Expression) as DesignerParamExpression;
	}

	public static DesignerParamExpression GetCommonExpressionByChildType(this List<DesignerParam> ParamsList, CommonChildType CommonChildType)
	{
		if (ParamsList == null)
		{
			return null;
		}
		// Only expressions in the Root group count, so an expression with the same child type in
		// another group is ignored and a new Root one gets created.
		DesignerParamExpression designerParamExpression = ParamsList.OfType<DesignerParamExpression>().FirstOrDefault((DesignerParamExpression a) => a.ParamGroupType == ParamGroupType.Root && a.CommonChildType == CommonChildType && a.paramType == ParamType.Expression);
		if (designerParamExpression == null)
		{
			// GetParamByType creates the root param if the list lacks one, so the new expression
			// always has a parent to point at.
			DesignerParam paramByType = ParamsList.GetParamByType(ParamGroupType.Root);
			ParamsList.Add(designerParamExpression = new DesignerParamExpression(paramByType.ParamGuid, ParamGroupType.Root, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty)
			{
				CommonChildType = CommonChildType
			});
		}
		return designerParamExpression;
	}

	public static DesignerParam GetParamByType(this List<DesignerParam> ParamsList, ParamGroupType ParamType)
	{
		if (ParamsList == null)
		{
			return null;
		}
		DesignerParam designerParam = ParamsList.FirstOrDefault((DesignerParam a) => a.ParamGroupType == ParamType);
		if (designerParam == null)
		{
			// Appending the new item means the next call with the same type finds it instead of
			// adding a duplicate.
			ParamsList.Add(designerParam = new DesignerParam(string.Empty, Guid.Empty, ParamType));
		}
		return designerParam;
	}

	public static DesignerParam GetGroupParamByType(this List<DesignerParam> ParamsList, ParamGroupType ParamType)
	{
		if (ParamsList == null)
		{
			return null;
		}
		// Unlike GetParamByType, only items flagged IsGroup match, so a plain param of this type
		// does not satisfy the lookup.
		DesignerParam designerParam = ParamsList.FirstOrDefault((DesignerParam a) => a.ParamGroupType == ParamType && a.IsGroup);
		if (designerParam == null)
		{
			ParamsList.Add(designerParam = new DesignerParam(string.Empty, Guid.Empty, ParamType));
			{
				// Existing non-group params of the same type are moved under the new group by
				// taking its ParamGuid as their parent.
				foreach (DesignerParam item in ParamsList.Where((DesignerParam a) => a.ParamGroupType == ParamType && !a.IsGroup))
				{
					item.ParentGuid = designerParam.ParamGuid;
				}
				return designerParam;
			}
		}
		return designerParam;
	}

	public static DesignerParamExpression GetCommonExpressionInGroupByChildType(this List<DesignerParam> ParamsList, CommonChildType CommonChildType)
	{
		if (ParamsList == null)
		{
			return null;
		}
		DesignerParamExpression designerParamExpression = ParamsList.OfType<DesignerParamExpression>().FirstOrDefault((DesignerParamExpression a) => a.ParamGroupType == ParamGroupType.Root && a.CommonChildType == CommonChildType && a.paramType == ParamType.Expression);
		if (designerParamExpression == null)
		{
			// Same as GetCommonExpressionByChildType except the parent is the group param of the
			// Root type rather than any Root param.
			DesignerParam groupParamByType = ParamsList.GetGroupParamByType(ParamGroupType.Root);
			ParamsList.Add(designerParamExpression = new DesignerParamExpression(groupParamByType.ParamGuid, ParamGroupType.Root, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty)
			{
				CommonChildType = CommonChildType
			});
		}
		return designerParamExpression;
	}

	public static List<DesignerParamExpression> GetExpressionListByType(this List<DesignerParam> ParamsList, ParamGroupType ParamGroupType)
	{
		if (ParamsList == null)
		{
			return new List<DesignerParamExpression>();
		}
		// Gives a new list, or an empty one for a null input, so callers can iterate without a
		// null check.
		return ParamsList.OfType<DesignerParamExpression>().Where((DesignerParamExpression a) => a.ParamGroupType == ParamGroupType && a.paramType == ParamType.Expression).ToList();
	}

	public static List<DesignerParam> ConvertBaseMembersToParams(this IEnumerable<AGBaseMember> list, Guid parentGuid, bool forComparsion = false)
	{
		// Each member becomes one expression under parentGuid, in source order, with forComparsion
		// passed through unchanged.
		return new List<DesignerParam>(list.Select((AGBaseMember a) => new DesignerParamExpression(a, parentGuid, forComparsion)).ToList());
	}

	public static string GetNewNamePrefix(this CommonFields f, ParamGroupType type)
	{
		// Prefixes come from the CommonFields strings; any type not listed yields an empty string.
		return type switch
		{
			ParamGroupType.Sensor => f.str_Sensor, 
			ParamGroupType.Level => f.str_Level, 
			ParamGroupType.FuelLevel => f.str_FuelLevel, 
			ParamGroupType.Pressure => f.str_Pressure, 
			ParamGroupType.Rotation => f.str_Rotation, 
			ParamGroupType.Temperature => f.str_Temperature, 
			ParamGroupType.Tank => f.str_Tank, 
			ParamGroupType.Consumption => f.str_Consumption, 
			ParamGroupType.Engine => f.str_Engine, 
			ParamGroupType.GeoFence => f.str_GeoFence, 
			ParamGroupType.Distance => f.str_Distance, 
			ParamGroupType.ID => f.str_ID, 
			ParamGroupType.Driver => f.str_Driver, 
			ParamGroupType.Implement => f.str_Implement, 
			_ => string.Empty, 
		};
	}

	public static string GetIndividualDefaultPrefix(ParamGroupType type)
	{
		// Fixed lowercase prefixes, not taken from CommonFields; a few differ from the type name,
		// e.g. Rotation gives "rpm", Temperature gives "t" and GeoFence gives "geozone".
		return type switch
		{
			ParamGroupType.Sensor => "sensor", 
			ParamGroupType.Level => "level", 
			ParamGroupType.FuelLevel => "fuellevel", 
			ParamGroupType.Pressure => "pressure", 
			ParamGroupType.Rotation => "rpm", 
			ParamGroupType.Temperature => "t", 
			ParamGroupType.Tank => "tank", 
			ParamGroupType.Consumption => "consumption", 
			ParamGroupType.Engine => "engine", 
			ParamGroupType.GeoFence => "geozone", 
			ParamGroupType.Distance => "distance", 
			ParamGroupType.ID => "id", 
			ParamGroupType.Driver => "driver", 
			ParamGroupType.Implement => "implement", 
			_ => string.Empty, 
		};
	}

	public static List<string> CheckIsParamUsed(this List<DesignerParam> ParamsList, DesignerParamExpression checkParam)
	{
		List<string> list = new List<string>();
		if (ParamsList != null)
		{
			foreach (DesignerParamExpression item in ParamsList.OfType<DesignerParamExpression>())
			{
				// The param itself is skipped by reference, and a missing MainSettings or Settings
				// counts as not using the guid.
				if (item != checkParam && ((item.MainSettings?.IsUsedParam(checkParam.ParamGuid) ?? false) || (item.Settings?.IsUsedParam(checkParam.ParamGuid) ?? false)))
				{
					list.Add(item.ParamDescription);
				}
			}
		}
		// Returns null rather than an empty list when nothing uses the param, so callers test for
		// null.
		if (list.Count <= 0)
		{
			return null;
		}
		return list;
	}
}
