/*
 * Turns a flat array of element nodes into a filtered tree for the UI. BuildFilteredTree works on
 * copies and relinks their parents. It drops elements whose digital serial number resolves to
 * zero, rebuilds children from what remains, and keeps only nodes that are elements or lead to one
 * before FillChildrens runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarraTix;
using GarraTix.UI;
using ZennoDor.Extenders;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using BrariNo;

namespace ZennoDor.UI.Classes
{
	public static class ElementNodeExtenders
	{
		/* автоматическое заполнение списка имеющихся БО */
		#region ElementNodeExtenders BuildFilteredTree

		internal static GroupOrElementInfo[] BuildFilteredTree(this ElementNode[] elementNodes, InstalledModule digitalDevicesRepositoryModule, InstalledModule analogueDevicesRepositoryModule)
		{
			List<ElementNode> list = new List<ElementNode>(elementNodes.Length);
			ElementNode copyNode;
			for (int index = 0; index < elementNodes.Length; ++index)
			{
				copyNode = elementNodes[index];
				list.Add(new ElementNode(copyNode));
			}
			// Parents are relinked before any removal, so list and elementNodes still share
			// indices at this point.
			for (int i = 0; i < elementNodes.Length; ++i)
			{
				if (elementNodes[i].Parent != null)
				{
					list[i].Parent = list[Array.IndexOf<GroupOrElementInfo>(elementNodes, elementNodes[i].Parent)];
				}
			}
			// Walks backwards so RemoveAt(i) does not shift indices still to be visited.
			for (int i = list.Count - 1; i >= 0; i--)
			{
				if (list[i].Type == GroupNodeType.Element)
				{
					var serialNumberUsedForElementCreation = 0;
					// If either module is null, or the element has no settings for the digital
					// module, the serial stays 0 and the element is dropped.
					if (digitalDevicesRepositoryModule != null
						&& analogueDevicesRepositoryModule != null)
					{
						list[i].ElmComSettings.Settings.TryGetValue(digitalDevicesRepositoryModule.ModuleInfo, out var digitalComSettings);
						if (digitalComSettings != null)
						{
							var digitalSerialNumber = ((Modules.SerialNumberSelector.DevComSettings) digitalComSettings[0]).serialNumber.GetValueOrDefault();
							serialNumberUsedForElementCreation = digitalSerialNumber;
							// A positive serial survives only if some linked module grants access;
							// for example, serial 1234 refused by all of them becomes 0.
							if (digitalSerialNumber > 0
								&& !analogueDevicesRepositoryModule.CheckLinkedDeviceAccess(digitalSerialNumber))
							{
								serialNumberUsedForElementCreation = 0;
							}
						}
					}

					var removableElement = serialNumberUsedForElementCreation == 0;
					if (removableElement)
					{
						list.RemoveAt(i);
					}
				}
			}

			foreach (var elementNode in list)
			{
				// Children come from the surviving copies only, so removed elements vanish from
				// their parents; a node with none gets null.
				elementNode.Children = list.Where(e => e.Parent == elementNode).ToArray(list.Count).Any()
					? list.Where(e => e.Parent == elementNode).ToArray<GroupOrElementInfo>(list.Count)
					: null;
			}

			var returnList = list.Where(e => e.IsNodeWithAccessibleElement()).ToArray(list.Count);

			returnList.FillChildrens();

            return returnList;
		}

		private static bool IsNodeWithAccessibleElement(this GroupOrElementInfo e)
		{
            if (e.Type == GroupNodeType.Element)
                return true;
            if (e.Children != null
                && e.Children.Any(IsNodeWithAccessibleElement))
            {
                return true;
            }
            return false;
		}

		private static bool CheckLinkedDeviceAccess(this InstalledModule digitalDevicesRepositoryModule, int serialNumber)
		{
			foreach (var linkedAnalogueRepositoryModule in digitalDevicesRepositoryModule.GetLinkedModules(typeof(IDeviceDataHandler)))
			{
				var checkingModule = linkedAnalogueRepositoryModule.Module as IDeviceDataBase;
				if (checkingModule != null)
				{
					if (checkingModule.CheckDeviceAccess(serialNumber))
					{
						return true;
					}
				}
			}
			return false;
		}

		#endregion ElementNodeExtenders BuildFilteredTree
	}
}
