using System;
using System.Collections.Generic;
using KML;

namespace GarraTix
{
	/// <summary>
	/// A node of an element tree (devices, geofences, drivers…): a group or an element, with its
	/// parent and children, and the KML object and style it is drawn with.
	/// </summary>
	public class GroupOrElementInfo
	{
		public Guid GUID;
		public string Name;
		public GroupNodeType Type;
		public GroupOrElementInfo Parent;
		public GroupOrElementInfo[] Children;
		public KMLBaseObject kmlObject;
		public KMLStyle kmlStyle;
		/// <summary>The kind of element the node is (DeviceDataHandler reports a group's children of kind DataLoadingTask). Only read: no code sets it yet.</summary>
		public ElementType type;

		public GroupOrElementInfo()
		{
		}

		public GroupOrElementInfo(GroupNodeType type, string name, GroupOrElementInfo parent)
		{
			GUID = Guid.NewGuid();
			Type = type;
			Name = name;
			Parent = parent;
		}

		public GroupOrElementInfo(GroupNodeType type, Guid guid, string name)
		{
			GUID = guid;
			Type = type;
			Name = name;
		}

		public GroupOrElementInfo(GroupOrElementInfo node)
		{
			GUID = node.GUID;
			Name = node.Name;
			Type = node.Type;
			Parent = node.Parent;
			Children = node.Children;
			kmlObject = node.kmlObject;
			kmlStyle = node.kmlStyle;
			type = node.type;
		}

		/// <summary>
		/// The names of the groups above the node, from the top one down, joined by '/'; empty for a
		/// node without a parent.
		/// </summary>
		public string GroupPath
		{
			get
			{
				if (Parent == null)
					return string.Empty;
				var parentPath = Parent.GroupPath;
				return parentPath.Length == 0 ? Parent.Name : parentPath + "/" + Parent.Name;
			}
		}

		/// <summary>
		/// The group path and the name of the node.
		/// </summary>
		public string FullName
		{
			get
			{
				var groupPath = GroupPath;
				return groupPath.Length == 0 ? Name : groupPath + "/" + Name;
			}
		}

		/// <summary>
		/// Makes the node's channel tracker again (DeviceDataHandler calls it on each dispatcher node when the dispatchers'
		/// references change). No code tells what a channel tracker holds, and no element list of ElementType.Dispatcher is
		/// built (so no node is given to it): there is nothing to make.
		/// </summary>
		public void CreateChannelTracker()
		{
		}

		/// <summary>
		/// The node and all the nodes under it.
		/// </summary>
		public List<GroupOrElementInfo> ToList()
		{
			var list = new List<GroupOrElementInfo> { this };
			if (Children != null)
				foreach (var child in Children)
					list.AddRange(child.ToList());
			return list;
		}
	}
}
