/*
 * Builds copies of a flat group/element node list and keeps an element only if its configured
 * serial number passes a device access check. Parents are then relinked, child arrays rebuilt, and
 * groups with no surviving element beneath them dropped. The two builders differ only in which
 * module they ask about access.
 */
using GarraTix;
using ZennoDor.Extenders;
using ZennoDor.Modules.SerialNumberSelector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.UI.Classes
{
    public static class ElementNodeExtenders
    {
		/// <summary>
		/// Collects the direct children first, removes them, then recurses into each one, so the
		/// whole subtree of parent leaves the list.
		/// </summary>
		private static void RemoveDescendants(List<ElementNode> nodes, ElementNode parent)
		{
			List<ElementNode> nodeList = nodes.FindAll((ElementNode childNode) => childNode.Parent == parent);
			nodes.RemoveAll((ElementNode childNode) => nodeList.Contains(childNode));
			foreach (ElementNode item in nodeList)
			{
				RemoveDescendants(nodes, item);
			}
		}

		internal static GroupOrElementInfo[] BuildAccessibleTree(this ElementNode[] nodes, InstalledModule serialModule, InstalledModule deviceModule)
		{
			List<ElementNode> list = new List<ElementNode>(nodes.Length);
			foreach (ElementNode node in nodes)
			{
				list.Add(new ElementNode(node));
			}
			// Parents are matched by position: copy i stands for original i, since nothing has
			// been removed yet. Starting at 1 leaves the first copy's parent as its constructor
			// set it.
			for (int index = 1; index < list.Count; index++)
			{
				GroupOrElementInfo[] sourceNodes = nodes;
				list[index].Parent = list[Array.IndexOf(sourceNodes, nodes[index].Parent)];
			}
			// Walks backward so RemoveAt does not shift the indexes still to visit; index 0 is
			// never tested.
			for (int num = list.Count - 1; num > 0; num--)
			{
				if (list[num].Type != GroupNodeType.Element)
				{
					continue;
				}
				int serialNumber = 0;
				// If either module is null, serialNumber stays 0 and every element is removed.
				// Only the first settings entry is read, and a null serial counts as 0.
				if (serialModule != null && deviceModule != null)
				{
					list[num].ElmComSettings.Settings.TryGetValue(serialModule.ModuleInfo, out IAutoGRAPHSettings[] value);
					if (value != null)
					{
						serialNumber = ((DevComSettings)(object)value[0]).serialNumber.GetValueOrDefault();
						if (serialNumber > 0 && !((IDeviceDataBase)(object)deviceModule.Module).CheckDeviceAccess(serialNumber))
						{
							serialNumber = 0;
						}
					}
				}
				if (serialNumber == 0)
				{
					list.RemoveAt(num);
				}
			}
			foreach (ElementNode item6 in list)
			{
				// A node with no surviving children gets null rather than an empty array.
				IEnumerable<GroupOrElementInfo> source = list.Where((ElementNode childNode) => childNode.Parent == item6);
				item6.Children = (source.Any() ? source.ToArray(list.Count) : null);
			}
			// Example: a group whose elements have serials 5 (accessible) and 0 keeps one child; a
			// group left with none is dropped here.
			ElementNode[] array3 = (from childGroup in list
			where childGroup.HasVisibleContent()
			select childGroup).ToArray(list.Count);
			array3.FillChildrens();
			return array3;
		}

		internal static GroupOrElementInfo[] BuildFilteredTree(this ElementNode[] nodes, InstalledModule serialModule, InstalledModule deviceModule)
		{
			List<ElementNode> list = new List<ElementNode>(nodes.Length);
			foreach (ElementNode node in nodes)
			{
				list.Add(new ElementNode(node));
			}
			// Unlike the builder above, every node with a parent is remapped, and index 0 is also
			// checked for removal below.
			for (int index = 0; index < nodes.Length; index++)
			{
				if (nodes[index].Parent != null)
				{
					GroupOrElementInfo[] sourceNodes = nodes;
					list[index].Parent = list[Array.IndexOf(sourceNodes, nodes[index].Parent)];
				}
			}
			for (int num = list.Count - 1; num >= 0; num--)
			{
				if (list[num].Type != GroupNodeType.Element)
				{
					continue;
				}
				int serialNumber = 0;
				if (serialModule != null && deviceModule != null)
				{
					list[num].ElmComSettings.Settings.TryGetValue(serialModule.ModuleInfo, out IAutoGRAPHSettings[] value);
					if (value != null)
					{
						serialNumber = ((DevComSettings)(object)value[0]).serialNumber.GetValueOrDefault();
						if (serialNumber > 0 && !HasLinkedDeviceAccess(deviceModule, serialNumber))
						{
							serialNumber = 0;
						}
					}
				}
				if (serialNumber == 0)
				{
					list.RemoveAt(num);
				}
			}
			foreach (ElementNode item6 in list)
			{
				IEnumerable<GroupOrElementInfo> source = list.Where((ElementNode childNode) => childNode.Parent == item6);
				item6.Children = (source.Any() ? source.ToArray(list.Count) : null);
			}
			ElementNode[] array3 = (from childGroup in list
			where childGroup.HasVisibleContent()
			select childGroup).ToArray(list.Count);
			array3.FillChildrens();
			return array3;
		}

		/// <summary>
		/// Elements always count; a group counts only if some descendant, searched recursively, is
		/// an element.
		/// </summary>
		private static bool HasVisibleContent(this GroupOrElementInfo info)
		{
			if (info.Type != GroupNodeType.Group)
			{
				return true;
			}
			if (info.Children != null)
			{
				return info.Children.Any((GroupOrElementInfo childElement) => childElement.HasVisibleContent());
			}
			return false;
		}

		/// <summary>
		/// Grants access if any linked module whose Module is IDeviceDataBase accepts the serial;
		/// false when none does or none are linked.
		/// </summary>
		private static bool HasLinkedDeviceAccess(InstalledModule module, int serialNumber)
		{
			foreach (InstalledModule linkedModule in module.GetLinkedModules(typeof(IDeviceDataHandler)))
			{
				if (linkedModule.Module is IDeviceDataBase deviceData && deviceData.CheckDeviceAccess(serialNumber))
				{
					return true;
				}
			}
			return false;
		}
	}
}
