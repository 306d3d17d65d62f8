/*
 * Picks, from a device parameter's return type and its status lists, the value editor and
 * comparison conditions a rule can offer. getValueEditor returns an editor id with an optional
 * unit, status items or supplied objects, or null when the type has no editor. getConditionEditor
 * returns the allowed comparison operators. JMRuleViewItemParam only carries a value, its unit and
 * an icon.
 */
using GarraTix;
using GarraTix.Classes;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPHMonitor;

using DBLayer;
using Map.Extensions.Builders;

using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPH.Extensions;
using GarraTix.Localization;
using System.Xml.Linq;

namespace Map.Extensions.Models
{
	public static class MRulesExtenders
	{
		/// <summary>
		/// Editor ids by case: 0 for boolean, 1 for int, 2 for double or float, 3 for a status
		/// list, 4 for time, 5 for string, 6 for long and 7 for geofence. Unlisted return types
		/// yield null, and only the geofence case uses objects.
		/// </summary>
		internal static MRuleEditor getValueEditor(this DevPrmInfo parm, MRuleTargetEx[] objects = null)
		{
			switch (parm.returnType)
			{
				default:
					return null;
				case ReturnType.Boolean:
				case ReturnType.Double:
				case ReturnType.Float:
				case ReturnType.Int:
					{
						// Without status lists, plain numbers get typed editors.
						if ((parm.onStatusesInfo == null || parm.onStatusesInfo.Length == 0) && (parm.offStatusInfo == null || parm.offStatusInfo.Length == 0))
						{
							if (parm.returnType == ReturnType.Boolean)
							{
								return new MRuleEditor
								{
									id = 0
								};
							}
							if (parm.returnType == ReturnType.Int)
							{
								return new MRuleEditor
								{
									id = 1,
									unit = parm.unit
								};
							}
							if (parm.returnType == ReturnType.Double || parm.returnType == ReturnType.Float)
							{
								return new MRuleEditor
								{
									id = 2,
									unit = parm.unit
								};
							}
							return null;
						}
						// The first off status gets id "0" and the on statuses are numbered from
						// "1" in array order, so one off and two on statuses give ids 0, 1, 2.
						List<MRuleTargetEx> list = new List<MRuleTargetEx>();
						if (parm.offStatusInfo != null && parm.offStatusInfo.Length != 0)
						{
							DevSwitchPrmStatusInfo devSwitchPrmStatusInfo = parm.offStatusInfo[0];
							string image = devSwitchPrmStatusInfo.imageNames?.FirstOrDefault();
							list.Add(new MRuleTargetEx("0", devSwitchPrmStatusInfo.description, isGroup: false, image));
						}
						int num = 1;
						if (parm.onStatusesInfo != null && parm.onStatusesInfo.Length != 0)
						{
							DevSwitchPrmStatusInfo[] array = parm.onStatusesInfo;
							foreach (DevSwitchPrmStatusInfo devSwitchPrmStatusInfo2 in array)
							{
								list.Add(new MRuleTargetEx(text: devSwitchPrmStatusInfo2.description, id: num.ToString(), isGroup: false, imageUrl: devSwitchPrmStatusInfo2.imageNames?.FirstOrDefault()));
								num++;
							}
						}
						// Items without an image get a placeholder file name, so each item has an
						// image.
						foreach (MRuleTargetEx item in list)
						{
							if (string.IsNullOrEmpty(item.imageUrl))
							{
								item.imageUrl = "EmptyPlace.png";
							}
						}
						if (list.Any())
						{
							return new MRuleEditor
							{
								id = 3,
								items = list.ToArray()
							};
						}
						return new MRuleEditor
						{
							id = 1,
							unit = parm.unit
						};
					}
				case ReturnType.Time:
					return new MRuleEditor
					{
						id = 4
					};
				case ReturnType.String:
					return new MRuleEditor
					{
						id = 5
					};
				case ReturnType.Long:
					return new MRuleEditor
					{
						id = 6,
						unit = parm.unit
					};
				case ReturnType.GeoFence:
				case ReturnType.GeoFences:
					{
						StatusesDefinedType onStatusesDefined = parm.onStatusesDefined;
						// The unsigned subtraction checks that onStatusesDefined lies from 2 to 5:
						// a value of 1 wraps to a huge number and fails, while 5 gives 3 and
						// passes.
						if ((uint)(onStatusesDefined - 2) <= 3u)
						{
							return new MRuleEditor
							{
								id = 7,
								items = objects
							};
						}
						return null;
					}
			}
		}
		/// <summary>
		/// Geofence parameters get equality and list membership, parameters with status lists get
		/// equality and inequality only, a boolean without statuses gets equality only, and any
		/// other parameter adds less-than and greater-than.
		/// </summary>
		internal static MRuleBase[] getConditionEditor(this DevPrmInfo parm)
		{
			if (parm.returnType == ReturnType.GeoFences || parm.returnType == ReturnType.GeoFence)
			{
				return new MRuleValue[4]
				{
					new MRuleValue(RuleType.Equal, "=", "equals"),
					new MRuleValue(RuleType.NotEqual, "≠", "not-equal"),
					new MRuleValue(RuleType.List, Localizer.MRules.ConditionInList),
					new MRuleValue(RuleType.NotList, Localizer.MRules.ConditionNotInList)
				};
			}
			if ((parm.onStatusesInfo != null && parm.onStatusesInfo.Length != 0) || (parm.offStatusInfo != null && parm.offStatusInfo.Length != 0))
			{
				return new MRuleValue[2]
				{
					new MRuleValue(RuleType.Equal, "=", "equals"),
					new MRuleValue(RuleType.NotEqual, "≠", "not-equal")
				};
			}
			if (parm.returnType == ReturnType.Boolean && (parm.onStatusesInfo == null || parm.onStatusesInfo.Length == 0) && (parm.offStatusInfo == null || parm.offStatusInfo.Length == 0))
			{
				return new MRuleValue[1]
				{
					new MRuleValue(RuleType.Equal, "=", "equals")
				};
			}
			return new MRuleValue[4]
			{
				new MRuleValue(RuleType.Equal, "=", "equals"),
				new MRuleValue(RuleType.NotEqual, "≠", "not-equal"),
				new MRuleValue(RuleType.Less, "<", "less-than"),
				new MRuleValue(RuleType.MoreThan, ">", "greater-than")
			};
		}
	}

	public sealed class JMRuleViewItemParam
	{
		public string Value { 		get; 		set; 
		}
		public string Unit { 		get; 		set; 
		}
		public string Icon { 		get; 		set; 
		}
	}
}
