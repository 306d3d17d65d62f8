using GarraTix;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor
{
	/// <summary>
	/// An element or group as it is copied to the clipboard or exported, with its subtree: its name, id, kind, image
	/// and number, the settings of its modules (common ones under the module class's type name, individual ones under
	/// the installed module's name), and the KML object and style of a geofence as KML text.
	/// </summary>
	[Serializable]
	public class ElementExchangeItem
	{
		public string Name;
		public Guid ID;
		public GroupNodeType Type;
		public int ImageIndex;
		public int hue;
		public string Number;
		public ElementType ElementType;
		public List<(string, object)> ElmComSettings = new List<(string, object)>();
		public List<(string, object)> ElmIndSettings = new List<(string, object)>();
		public List<(string, object)> GrpComSettings = new List<(string, object)>();
		public List<(string, object)> GrpIndSettings = new List<(string, object)>();
		public string KMLTypeStr;
		public byte[] kmlObject;
		public byte[] kmlStyle;
		public ElementExchangeItem[] Childs = new ElementExchangeItem[0];

		public ElementExchangeItem()
		{
		}

		/// <summary>
		/// Takes the node and, for a group, the nodes under it (found by their parent's id).
		/// </summary>
		public ElementExchangeItem(ElementTreeViewNode node, ElementType elementType, Dictionary<Guid, ElementTreeViewNode> nodesById)
		{
			Name = node.Name;
			ID = node.ID;
			Type = node.Type;
			ImageIndex = node.ImageIndex;
			hue = node.hue.ToArgb();
			Number = node.Number;
			ElementType = elementType;
			if (node.ElmComSettings?.Settings != null)
				ElmComSettings.AddRange(node.ElmComSettings.Settings.Select(s => (s.Key.TypeFullName, (object)s.Value)));
			if (node.ElmIndSettings?.Settings != null)
				ElmIndSettings.AddRange(node.ElmIndSettings.Settings.Select(s => (s.Key.Name, (object)s.Value)));
			if (node.GrpComSettings?.Settings != null)
				GrpComSettings.AddRange(node.GrpComSettings.Settings.Select(s => (s.Key.TypeFullName, (object)s.Value)));
			if (node.GrpIndSettings?.Settings != null)
				GrpIndSettings.AddRange(node.GrpIndSettings.Settings.Select(s => (s.Key.Name, (object)s.Value)));
			if (node.Type == GroupNodeType.Group && nodesById != null)
				Childs = nodesById.Values.Where(n => n.ParentID == node.ID && n.ID != node.ID)
					.Select(n => new ElementExchangeItem(n, elementType, nodesById)).ToArray();
		}
	}
}
