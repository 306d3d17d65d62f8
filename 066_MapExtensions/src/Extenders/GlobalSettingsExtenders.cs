/*
 * Builds status-column descriptions for element devices and resolves status images. GetStatuses
 * walks every Element node, asks the device selector for that node's parameter entries, and merges
 * single parameters and parameter groups into one list. A duplicate is counted in References
 * instead of being added again. Each new entry passes through updater, which may replace it or
 * return null to drop it. Groups left without children are removed, and the result puts non-group
 * entries first, each part sorted by name.
 */
using GarraTix;
using GarraTix.Controls;
using GarraTix.Geo;
using GarraTix.Services;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPHMonitor;
using ZennoDor;
using Map.Extensions.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Extenders
{
	public static class GlobalSettingsExtenders
	{
		public static T[] GetStatuses<T>(this IGlobalSettings settings, DevPrmsType paramTypes, Func<T, T> updater)
			where T : JStatusColumnInfo, new()
		{
			var array = new List<T>();
			var i = 1;

			foreach (var ne in settings.Devices.Nodes.Where(p => p.Type == GroupNodeType.Element))
			{
				var parms = settings.CurrentDeviceSelector.ShellProvider.DeviceSelector.GetDevPrmsGroupInfoArray(ne.GUID, paramTypes, ImagesSize.Normal);
				foreach (var parm in parms)
					switch (parm)
					{
						case DevPrmInfo prmInfo:
							{
								// A parameter that is already collected, whether under a group or
								// not, only gains a reference and keeps its first parentId.
								var currVal = array.FirstOrDefault(c => c.IsSameOf(prmInfo.name, prmInfo.alias, prmInfo.addValueType));
								if (currVal != null)
									currVal.References++;
								else
								{
									// i advances even if updater then rejects the entry, so ids
									// can have gaps; a rejected third entry, for example, leaves
									// id 3 unused.
									currVal = new T
									{
										id = i++,
										Name = prmInfo.name,
										Caption = prmInfo.caption ?? prmInfo.alias ?? prmInfo.name,
										Alias = prmInfo.alias ?? "",
										AddValueType = (int)prmInfo.addValueType,
										Width = prmInfo.columnWidth,
										Icons = JStatusColumnInfo.GetIcons(prmInfo),
										References = 1
									};
									currVal = updater(currVal);
									if (currVal != null)
										array.Add(currVal);
								}
							}
							break;
						case DevPrmsGroupInfo prmGroupInfo:
							if (prmGroupInfo.devPrmInfoArray != null)
							{
								// Groups are matched by name ignoring case, so a group seen on
								// several devices is created once.
								var parentObj = array.FirstOrDefault(p => p.IsGroup && string.Compare(p.Name, parm.name, true) == 0);
								if (parentObj == null)
								{
									parentObj = new T
									{
										id = i++,
										Name = prmGroupInfo.name,
										Alias = "",
										Caption = prmGroupInfo.caption,
										IsGroup = true,
									};
									parentObj = updater(parentObj);
									if (parentObj != null)
										array.Add(parentObj);
								}
								foreach (var prmInfo in prmGroupInfo.devPrmInfoArray)
								{
									var currVal = array.FirstOrDefault(c => c.IsSameOf(prmInfo.name, prmInfo.alias, prmInfo.addValueType));
									if (currVal != null)
										currVal.References++;
									else
									{
										// If updater rejected the group, parentObj is null and
										// these children get no parentId.
										currVal = new T
										{
											id = i++,
											parentId = parentObj?.id,
											Name = prmInfo.name,
											Caption = prmInfo.caption ?? prmInfo.alias ?? prmInfo.name,
											Alias = prmInfo.alias ?? "",
											AddValueType = (int)prmInfo.addValueType,
											Width = prmInfo.columnWidth,
											Icons = JStatusColumnInfo.GetIcons(prmInfo),
											References = 1
										};
										currVal = updater(currVal);
										if (currVal != null)
											array.Add(currVal);
									}
								}
							}
							break;
					}
			}

			return array.Where(p => !p.IsGroup || array.Any(ch => ch.parentId == p.id))
						.OrderBy(p => p.IsGroup)
						.ThenBy(p => p.Name)
						.ToArray();
		}

		public static JObjectImage GetStatusImage(this IGlobalSettings s, StatusesDefinedType elementType, Guid id)
		{
			var parseElementType = elementType.ToElementType();
			var img = s.GetImage(parseElementType, id);
			// Without an image, the element lookup is skipped.
			if (img == null)
				return null;
			// A missing element list, or an id not found in it, also yields null even though an
			// image exists.
			var elements = s.GetElements(parseElementType);
			if (elements != null &&
				elements.TryGetElement(id, out var element))
				return new JObjectImage(element, elementType, img);
			return null;
		}
	}
}
