/*
 * Turns selector data into flat lists of ElementTreeListNode rows, where each row points to its
 * parent through the ID and ParentID numbers. CreateList builds the list in one of three ways: by
 * asking a VirtualTree for it, by sorting elements into groups taken from their online info, or by
 * copying the input array and linking parents by array position. The other public methods then
 * change those rows in place. They add a placeholder child under each element, refresh names,
 * numbers and measurements, and set image indexes and hues. Rows whose GUID is Guid.Empty, such as
 * group rows made from a GroupTreeListNode, are skipped by both refresh passes.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using GarraTix.WG1ProviderInterfaces;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Classes.ModuleProviders;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ZennoDor.UI.Modules.ElementSelector
{
	public static partial class ElementTreeListNodeExtenders
	{
		/// <summary>
		/// Builds a group row from a GroupTreeListNode, using the caller's ID and ParentID. Its
		/// GUID is Guid.Empty, so SetNamesAndNumbers and SetImageIndexes leave it unchanged.
		/// </summary>
		public static ZennoDor.Modules.ElementSelector.ElementTreeListNode CreateElementTreeListNodeFromGroupTreeListNode(GroupTreeListNode groupNode, int ID, int ParentID)
		{
			return new ZennoDor.Modules.ElementSelector.ElementTreeListNode
			{
				Type = GroupNodeType.Group,
				GUID = Guid.Empty,
				Name = groupNode.Name,
				path = groupNode.path,
				isUnknown = groupNode.isUnknown,
				statusImage = groupNode.statusImage,
				hue = groupNode.hue,
				ImageIndex = groupNode.ImageIndex,
				ID = ID,
				ParentID = ParentID
			};
		}

		public static void CreateDataSourceNodes(List<ZennoDor.Modules.ElementSelector.ElementTreeListNode> treeViewNodes, string noSourcesText, int id)
		{
			// The count is taken before the loop, so the placeholder rows appended here are not
			// visited again and get no placeholder of their own.
			int count = treeViewNodes.Count;
			for (int i = 0; i < count; i++)
			{
				ZennoDor.Modules.ElementSelector.ElementTreeListNode elementTreeListNode = treeViewNodes[i];
				if (elementTreeListNode.Type == GroupNodeType.Element)
				{
					// Each element gets one child row carrying noSourcesText. id is a by-value
					// copy, so the caller's counter does not move.
					treeViewNodes.Add(new ZennoDor.Modules.ElementSelector.ElementTreeListNode(noSourcesText, id++, elementTreeListNode.ID));
				}
			}
		}

		public static void SetNamesAndNumbers(List<ZennoDor.Modules.ElementSelector.ElementTreeListNode> treeViewNodes, ElementType element, GetModuleSettings getMySettings, GetElementProps getElementProps, GetSerialNo getSerialNumber, GetElementNodeInfo getElementNodeInfo)
		{
			if (treeViewNodes == null)
			{
				return;
			}
			getMySettings(SettingsType.ModuleMVSettings, ElementType.Element, default(Guid), InheritType.User | InheritType.StandardSettings);
			RegistryProperty registryProperty = new RegistryProperty("Name");
			RegistryProperty registryProperty2 = new RegistryProperty("Serial_Number");
			RegistryProperty registryProperty3 = new RegistryProperty("Identifier");
			RegistryProperty registryProperty4 = new RegistryProperty("Perimeter");
			// One getElementProps call per element fills all four property objects, and their
			// values are read back afterwards.
			RegistryProperty[] props = new RegistryProperty[4] { registryProperty, registryProperty2, registryProperty3, registryProperty4 };
			int count = treeViewNodes.Count;
			for (int i = 0; i < count; i++)
			{
				ZennoDor.Modules.ElementSelector.ElementTreeListNode elementTreeListNode = treeViewNodes[i];
				// Rows without a GUID have nothing to look up.
				if (elementTreeListNode.GUID == Guid.Empty)
				{
					continue;
				}
				if (getElementNodeInfo != null)
				{
					// The name is refreshed for groups and elements alike, before the type check
					// below.
					GroupOrElementInfo groupOrElementInfo = getElementNodeInfo(element, elementTreeListNode.GUID);
					elementTreeListNode.Name = groupOrElementInfo.Name;
				}
				if (elementTreeListNode.Type != GroupNodeType.Element)
				{
					continue;
				}
				getElementProps(element, elementTreeListNode.GUID, false, props, default(DateTime));
				elementTreeListNode.Number = registryProperty.value as string;
				elementTreeListNode.Identifier = registryProperty2.value as string;
				if (element == ElementType.Device)
				{
					// For devices the serial number comes from its own callback, and the wire-grid
					// measurements are skipped.
					elementTreeListNode.SerialNo = getSerialNumber(elementTreeListNode.GUID);
					continue;
				}
				if (element != ElementType.Wire_grid)
				{
					continue;
				}
				// A measurement is used only when it is read-only, set and typed Real. In every
				// other case it falls back to zero, so it never holds a stale value.
				if (registryProperty3.IsReadOnly && registryProperty3.value != null && registryProperty3.type == PropType.Real)
				{
					elementTreeListNode.Square = (decimal)registryProperty3.value;
				}
				else
				{
					elementTreeListNode.Square = decimal.Zero;
				}
				if (registryProperty4.IsReadOnly && registryProperty4.value != null && registryProperty4.type == PropType.Real)
				{
					elementTreeListNode.Perimeter = (decimal)registryProperty4.value;
				}
				else
				{
					elementTreeListNode.Perimeter = decimal.Zero;
				}
			}
		}

		public static void SetImageIndexes(List<ZennoDor.Modules.ElementSelector.ElementTreeListNode> treeViewNodes, ElementType element, GetImageProps getImageProps, GarraTix.Extenders.ImageCollection images)
		{
			if (treeViewNodes == null)
			{
				return;
			}
			// This fallback index is looked up once and used for every row that has no image
			// props.
			int num = images.Images.IndexOf(string.Empty);
			int count = treeViewNodes.Count;
			for (int i = 0; i < count; i++)
			{
				ZennoDor.Modules.ElementSelector.ElementTreeListNode elementTreeListNode = treeViewNodes[i];
				if (!(elementTreeListNode.GUID == Guid.Empty))
				{
					MainImageProps mainImageProps = getImageProps(element, elementTreeListNode.GUID);
					if (mainImageProps != null)
					{
						// The image key is turned into an index in the shared collection. The hue
						// comes from the ARGB value in the props.
						elementTreeListNode.ImageIndex = images.Images.IndexOf(((ElementImageProps)mainImageProps).image);
						elementTreeListNode.hue = Color.FromArgb(mainImageProps.hue);
					}
					else
					{
						elementTreeListNode.ImageIndex = num;
						elementTreeListNode.hue = ColorExtenders.noHue;
					}
				}
			}
		}

		/// <summary>
		/// Counts elements in a group and, by recursion, in all its nested groups. For example, 2
		/// direct elements plus a subgroup holding 3 gives 5.
		/// </summary>
		private static int CountElements(GroupTreeListNode e)
		{
			int num = e.elements.Count;
			foreach (KeyValuePair<string, GroupTreeListNode> group in e.groups)
			{
				num += CountElements(group.Value);
			}
			return num;
		}

		public static List<ZennoDor.Modules.ElementSelector.ElementTreeListNode> CreateList(GroupOrElementInfo[] nodes, bool hideRoot, bool grouping, ref int id, string allText = null, string unknownText = null, string str_Error = null, IZennoDor shellProvider = null, List<GroupingInfo> groupingInfo = null, bool multiGrouping = true, VirtualTree currentVirtualTree = null)
		{
			// Without grouping, the virtual tree builds the whole list. hideRoot makes it start
			// one entry later.
			if (!grouping && currentVirtualTree != null)
			{
				return currentVirtualTree.GetListElement(nodes, hideRoot ? 1 : 0, ref id).Cast<ZennoDor.Modules.ElementSelector.ElementTreeListNode>().ToList();
			}
			if (grouping)
			{
				if (currentVirtualTree != null)
				{
					// This call also moves id forward. The nodes it returns are used only to
					// narrow nodes down to the elements the virtual tree contains.
					List<ZennoDor.Modules.ElementSelector.ElementTreeListNode> virtualNodes = currentVirtualTree.GetListElement(nodes, 0, ref id).ToList();
					HashSet<Guid> elementGuids = new HashSet<Guid>(from e in virtualNodes
						where e.Type == GroupNodeType.Element
						select e.GUID);
					nodes = nodes.Where((GroupOrElementInfo e) => elementGuids.Contains(e.GUID)).ToArray();
				}
				if (groupingInfo != null && groupingInfo.Any())
				{
					Dictionary<Guid, OnlineInfo[]> dictionary = null;
					if (shellProvider != null)
					{
						DeviceSelectorProvider deviceSelectorProvider = (DeviceSelectorProvider)shellProvider.DeviceSelector;
						dictionary = deviceSelectorProvider.GetOnlineInfoArray(from e in nodes
							where e.Type == GroupNodeType.Element
							select e.GUID);
					}
					Dictionary<string, GroupTreeListNode> dictionary2 = new Dictionary<string, GroupTreeListNode>();
					if (multiGrouping)
					{
						// Without a virtual tree, entry 0 is skipped. A filtered array holds only
						// elements, so it starts at 0.
						for (int num = ((currentVirtualTree == null) ? 1 : 0); num < nodes.Length; num++)
						{
							GroupOrElementInfo groupOrElementInfo = nodes[num];
							if (groupOrElementInfo.Type != GroupNodeType.Element)
							{
								continue;
							}
							OnlineInfo onlineInfo = null;
							if (dictionary != null && dictionary.TryGetValue(groupOrElementInfo.GUID, out var value) && value != null)
							{
								// LastOrDefault picks the info with the latest LastUDT. Ties go to
								// the lowest sourceType, then the highest binFormatType, then the
								// lowest dataBaseGuid. For example, two infos with equal LastUDT
								// and sourceType 1 and 2 give the one with 1. An empty array gives
								// null.
								onlineInfo = value.OrderBy((OnlineInfo e) => e.finalFields.LastUDT).ThenByDescending((OnlineInfo e) => e.sourceType).ThenBy((OnlineInfo e) => e.binFormatType)
									.ThenByDescending((OnlineInfo e) => e.dataBaseGuid)
									.LastOrDefault();
							}
							AddToGroups(groupOrElementInfo, onlineInfo, dictionary2, groupingInfo, 0, null, unknownText, str_Error, multiGrouping);
						}
					}
					else
					{
						// In single-group mode every element goes into one group named allText.
						// Only elements that have online info are also added at each grouping
						// level.
						GroupTreeListNode groupTreeListNode = new GroupTreeListNode(allText);
						dictionary2.Add(groupTreeListNode.Name, groupTreeListNode);
						for (int num = ((currentVirtualTree == null) ? 1 : 0); num < nodes.Length; num++)
						{
							GroupOrElementInfo groupOrElementInfo2 = nodes[num];
							if (groupOrElementInfo2.Type != GroupNodeType.Element)
							{
								continue;
							}
							groupTreeListNode.elements.Add(groupOrElementInfo2);
							OnlineInfo onlineInfo2 = null;
							if (dictionary != null && dictionary.TryGetValue(groupOrElementInfo2.GUID, out var value2) && value2 != null)
							{
								onlineInfo2 = value2.OrderBy((OnlineInfo e) => e.finalFields.LastUDT).ThenByDescending((OnlineInfo e) => e.sourceType).ThenBy((OnlineInfo e) => e.binFormatType)
									.ThenByDescending((OnlineInfo e) => e.dataBaseGuid)
									.LastOrDefault();
								if (onlineInfo2 != null)
								{
									for (int i = 0; i < groupingInfo.Count; i++)
									{
										AddToGroups(groupOrElementInfo2, onlineInfo2, dictionary2, groupingInfo, i, null, unknownText, str_Error, multiGrouping);
									}
								}
							}
						}
					}
					List<ZennoDor.Modules.ElementSelector.ElementTreeListNode> area = new List<ZennoDor.Modules.ElementSelector.ElementTreeListNode>();
					// Flattens the group dictionary into rows, moving id forward for each row it
					// adds.
					FillNodeList(dictionary2, area, ref id, 0);
					return area;
				}
				if (nodes.Length != 0)
				{
					// With no grouping info the result is a flat list of elements only, with no
					// parent links.
					List<ZennoDor.Modules.ElementSelector.ElementTreeListNode> list = new List<ZennoDor.Modules.ElementSelector.ElementTreeListNode>(nodes.Length - 1);
					for (int j = ((currentVirtualTree == null) ? 1 : 0); j < nodes.Length; j++)
					{
						if (nodes[j].Type == GroupNodeType.Element)
						{
							list.Add(new ZennoDor.Modules.ElementSelector.ElementTreeListNode(nodes[j], id++));
						}
					}
					return list;
				}
				return new List<ZennoDor.Modules.ElementSelector.ElementTreeListNode>();
			}
			int num2 = (hideRoot ? 1 : 0);
			int num3 = nodes.Length - num2;
			// An empty array with hideRoot would give -1, which a List capacity would reject.
			if (num3 < 0)
			{
				num3 = 0;
			}
			List<ZennoDor.Modules.ElementSelector.ElementTreeListNode> list2 = new List<ZennoDor.Modules.ElementSelector.ElementTreeListNode>(num3);
			for (int k = num2; k < nodes.Length; k++)
			{
				// IDs are handed out in array order. For example, with id at 10 and two entries,
				// they get 10 and 11, and id ends at 12.
				list2.Add(new ZennoDor.Modules.ElementSelector.ElementTreeListNode(nodes[k], id++));
			}
			int num4 = num2;
			while (num4 < nodes.Length)
			{
				if (nodes[num4].Parent != null)
				{
					// Parent is found by its array position, which is the same row offset in list2
					// once num2 is subtracted. A parent that is missing (-1) or hidden as the root
					// leaves ParentID unchanged. For example, with hideRoot and [root, A, B], B's
					// parent A at index 1 maps to list2[0].
					int num5 = Array.IndexOf(nodes, nodes[num4].Parent);
					if (num5 >= num2)
					{
						list2[num4 - num2].ParentID = list2[num5 - num2].ID;
					}
				}
				num4++;
			}
			return list2;
		}
	}
}
