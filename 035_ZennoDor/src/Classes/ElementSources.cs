/*
 * Chooses one element type's node array and GUID-to-info lookup and answers lookups by GUID. The
 * data comes either from the global settings or from five caller-supplied node/dictionary pairs.
 * GetElementNodeInfo has two modes: setup mode reads ElementTreeViewNodes, while the normal mode
 * reads ElementGuids. Neither constructor assigns ElementTreeViewNodes, so setup-mode lookups
 * depend on it being set through its protected setter first.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.Classes;

public class ElementSources
{
	public ElementNode[] ElementNodes { get; private set; }

	public Dictionary<Guid, GroupOrElementInfo> ElementGuids { get; private set; }

	public Dictionary<Guid, ElementTreeViewNode> ElementTreeViewNodes { get; protected set; }

	public ElementSources(ElementType elementType, GlobalSettings settings)
	{
		Elements elements = settings.GetElements(elementType);
		// When the settings hold no Elements for this type, both properties stay null, and a
		// non-setup lookup then throws on the null dictionary.
		if (elements != null)
		{
			ElementNodes = elements.Nodes;
			ElementGuids = elements.ElementGuids;
		}
	}

	public ElementSources(ElementType elementType, ElementNode[] deviceNodes, Dictionary<Guid, GroupOrElementInfo> deviceGuids, ElementNode[] geoFenceNodes, Dictionary<Guid, GroupOrElementInfo> geoFenceGuids, ElementNode[] driverNodes, Dictionary<Guid, GroupOrElementInfo> driverGuids, ElementNode[] implementNodes, Dictionary<Guid, GroupOrElementInfo> implementGuids, ElementNode[] taskNodes, Dictionary<Guid, GroupOrElementInfo> taskGuids)
	{
		// An ElementType outside these five cases leaves both properties null.
		switch (elementType)
		{
		case ElementType.Devices:
			ElementNodes = deviceNodes;
			ElementGuids = deviceGuids;
			break;
		case ElementType.GeoFences:
			ElementNodes = geoFenceNodes;
			ElementGuids = geoFenceGuids;
			break;
		case ElementType.Drivers:
			ElementNodes = driverNodes;
			ElementGuids = driverGuids;
			break;
		case ElementType.Implements:
			ElementNodes = implementNodes;
			ElementGuids = implementGuids;
			break;
		case ElementType.Tasks:
			ElementNodes = taskNodes;
			ElementGuids = taskGuids;
			break;
		}
	}

	public GroupOrElementInfo GetElementNodeInfo(bool setup, Guid guid)
	{
		if (setup)
		{
			if (ElementTreeViewNodes.TryGetValue(guid, out var value))
			{
				// Setup mode returns a new ElementNode built from the tree-view node without its
				// settings, rather than a stored object.
				ElementNode elementNode = new ElementNode(value, copySettings: false);
				// An empty ParentID marks a root. The parent is found by scanning every tree-view
				// node for a matching ID, and only the first match is used. The parent copy gets
				// no parent of its own, so only one level is attached.
				if (value.ParentID != Guid.Empty)
				{
					foreach (ElementTreeViewNode value2 in ElementTreeViewNodes.Values)
					{
						if (value2.ID == value.ParentID)
						{
							elementNode.Parent = new ElementNode(value2, copySettings: false);
							break;
						}
					}
				}
				return elementNode;
			}
			return null;
		}
		if (!ElementGuids.TryGetValue(guid, out var element2))
		{
			return null;
		}
		return element2;
	}
}
