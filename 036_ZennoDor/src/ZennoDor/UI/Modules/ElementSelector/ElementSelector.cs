/*
 * Supplies the element selector panel's node filters and the small helper types it uses to rebuild
 * and search its trees. The filters compare tree nodes or virtual trees with the panel's active
 * group id, selected device guid and selected path or name. GroupTreeListNode holds one group
 * level: its full path, its child groups by key and its element entries. NodeKey remembers one
 * element node by guid and path. SourceGroupKey remembers a source node's date, source type and
 * binary format, and later picks the same or nearest matching child under the remembered parent.
 */
#pragma warning disable CS1591
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.ElementSelector;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.ElementSelector
{
	#region Element selector elements

	public partial class ElementSelectorPanel : ModuleControl
	{
		private static SourceType[] sourceTypes = (SourceType[])Enum.GetValues(typeof(SourceType));// Все предустановленные источники

		#region Filters
		private bool MatchesVirtualTree(VirtualTree e)
		{
			return e.Guid == activeGroupId;
		}

		/// <summary>
		/// Matches on path alone, so a node with that path passes whatever its device guid.
		/// </summary>
		private bool MatchesGroupPath(ElementTreeListNode e)
		{
			return e.path == SelectedElementName;
		}

		/// <summary>
		/// Both guid and path must match, so the same path under another device is rejected.
		/// </summary>
		private bool MatchesSelectedElement(ElementTreeListNode e)
		{
			return e.GUID == DeviceGuid && e.path == SelectedElementPath;
		}

		private bool IsSelectedElementNode(ElementTreeListNode e)
		{
			return e.GUID == DeviceGuid && e.path == SelectedElementPath;
		}

		private bool MatchesGroupPathNode(ElementTreeListNode e)
		{
			return e.path == SelectedElementName;
		}

		private bool IsSelectedElement(ElementTreeListNode e)
		{
			return e.GUID == DeviceGuid && e.path == SelectedElementPath;
		}

		private bool MatchesSelectedElementPath(ElementTreeListNode e)
		{
			return e.GUID == DeviceGuid && e.path == SelectedElementPath;
		}

		private GroupOrElementInfo GetSelectedElementInfo(Guid e)
		{
			return Shell.GetElementNodeInfo(ElementType.ETypeElement, e);
		}

		private bool IsVirtualTreeGuid(VirtualTree e)
		{
			return e.Guid == activeGroupId;
		}
		#endregion
	}
	/// <summary>
	/// Names the parameter or alias to group by; byAlias tells which of the two the string holds.
	/// </summary>
	public sealed class GroupingInfo
	{
		public string paramNameOrAlias;
		public bool byAlias;
		public GroupingInfo(string paramNameOrAlias, bool byAlias)
		{
			this.paramNameOrAlias = paramNameOrAlias;
			this.byAlias = byAlias;
		}
	}
	public sealed class GroupTreeListNode
	{
		public string Name;
		public string path;
		public bool isUnknown;
		public Image statusImage;
		public Color hue;
		public Dictionary<string, GroupTreeListNode> groups
			= new Dictionary<string, GroupTreeListNode>();

		public List<GroupOrElementInfo> elements
			= new List<GroupOrElementInfo>();

		public int ImageIndex;
		public GroupTreeListNode(string Name, string path, bool IsUnknown, Image statusImage, Color hue, int ImageIndex)
		{
			this.Name = Name;
			// Builds the group's full path from the parent path. For example, parent "A" and name
			// "B" give Path.Combine("A", "B"), while a null or empty parent path leaves just "B".
			this.path = string.IsNullOrEmpty(path) ? Name : Path.Combine(path, Name);
			this.statusImage = statusImage;
			this.ImageIndex = ImageIndex;
			this.hue = hue;
			this.isUnknown = IsUnknown;
		}
	}
	#endregion
}
#region NodeKey
internal sealed class NodeKey
{
	public Guid ExpectedGuid;
	public string NodePath;
	public NodeKey(ElementTreeListNode node)
	{
		ExpectedGuid = node.GUID;
		NodePath = node.path;
	}

	// whether the node is the one the key was taken from (its element and its place in the tree)
	public bool NotAllowed(ElementTreeListNode node) => node.GUID == ExpectedGuid && node.path == NodePath;
}
#endregion
#region SourceGroupKey
internal sealed class SourceGroupKey : IEquatable<SourceGroupKey>
{
	private readonly TreeListNode parentNode;
	private readonly DateTime dateTime;
	private readonly SourceType sourceType;
	private readonly BinFormatType binFormat;
	private readonly List<ElementTreeListNode> treeListdataNodes;
	private readonly bool lastBinFile;
	/// <summary>
	/// The nodes list is indexed by TreeListNode.Id, so each node's Id must be a valid index into
	/// it. With a null node the key stays empty and FindMatchingNode returns null. With a node that
	/// has no source info, the key holds that node and the default source type, so FindMatchingNode
	/// returns the node itself. Otherwise the key holds the node's parent and its source fields.
	/// </summary>
	public SourceGroupKey(TreeListNode dataNode, List<ElementTreeListNode> nodes, bool lastSource)
	{
		this.parentNode = dataNode;
		this.dateTime = DateTime.MinValue;
		this.treeListdataNodes = nodes;
		this.lastBinFile = lastSource;
		if (dataNode == default)
			return;
		var src = nodes[dataNode.Id].sourceInfo;
		if (src == default)
			return;
		this.parentNode = dataNode.ParentNode;
		this.dateTime = src.dateTime;
		this.sourceType = src.sourceType;
		this.binFormat = src.binFormatType;
	}
	public TreeListNode FindMatchingNode
	{
		get
		{
			TreeListNode result = default;
			TreeListNode nearestBefore = default;
			double minSecond = Double.MaxValue;
			double maxSecond = Double.MinValue;
			if (this.parentNode == default)
				return this.parentNode;
			if (sourceType == default(SourceType))
				return this.parentNode;
			// Only for the last source is everything under the parent expanded before the search.
			if (lastBinFile)
				this.parentNode.ExpandAll();
			foreach (TreeListNode dataNode in parentNode.Nodes)
			{
				if (treeListdataNodes[dataNode.Id].sourceInfo.Equals(dateTime, sourceType, binFormat))
					return dataNode;
			}
			// No exact match was found, so this pass looks for children with the same type and
			// format, ranked by time offset. The earliest at or after the remembered date wins,
			// and failing that the latest before it. For example, with the date 10:00 and children
			// at 9:58, 10:05 and 10:20, the offsets are -120, 300 and 1200 seconds, so 10:05 is
			// chosen.
			foreach (TreeListNode dataNode in parentNode.Nodes)
			{
				SourceInfo src = treeListdataNodes[dataNode.Id].sourceInfo;
				if (src == default)
					continue;
				if (src.sourceType == sourceType && src.binFormatType == binFormat)
				{
					var sinceDatesFinding = src.dateTime - dateTime;
					double sec = sinceDatesFinding.TotalSeconds;
					if (sec >= 0)
					{
						if (minSecond > sec)
						{
							minSecond = sec;
							result = dataNode;
						}
						continue;
					}
					if (maxSecond < sec)
					{
						maxSecond = sec;
						nearestBefore = dataNode;
					}
				}
			}
			if (result != default)
				return result;
			if (nearestBefore != default)
				return nearestBefore;
			// No child shares the type and format, so the parent itself is returned.
			return parentNode;
		}
	}
	/// <summary>
	/// Compares only the date, source type, format and last-source flag; the remembered parent node
	/// and nodes list play no part.
	/// </summary>
	public bool Equals(SourceGroupKey tb)
	{
		bool result = dateTime == tb.dateTime;
		if (!result)
			return false;
		if (sourceType != tb.sourceType)
			return false;
		if (binFormat != tb.binFormat)
			return false;
		return lastBinFile == tb.lastBinFile;
	}
}
#endregion
