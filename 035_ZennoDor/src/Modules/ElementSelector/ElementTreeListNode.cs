/*
 * Holds one row of the element tree list: a node's identity, display text, status flags,
 * measurements and view data, plus a static table of comparers used to order rows. Each property
 * just reads or writes its private backing field, and the comparers read only those properties. A
 * node is built in one of two ways. It can be a placeholder root terminal made from a text and a
 * pair of ids, or it can be made from a GroupOrElementInfo whose GUID, Name and Type are copied.
 */
using System;
using GarraTix.Extenders;
using MsgPack.Serialization;
using GarraTix;
using System.Drawing;
using Polenter.Serialization;

namespace ZennoDor.Modules.ElementSelector
{
	public class ElementTreeListNode
	{
		/// <summary>
		/// Both attributes keep GUID out of MessagePack and SharpSerializer output, so a node read
		/// back from either format keeps the Guid.Empty its fields start with.
		/// </summary>
		[ExcludeFromSerialization]
		[MessagePackIgnore]
		public Guid GUID
		{
			get => GUID_;
			set => GUID_ = value;
		}

		public string Name
		{
			get => Name_;
			set => Name_ = value;
		}
		public string Number
		{
			get => Number_;
			set => Number_ = value;
		}

		public string Identifier
		{
			get => Identifier_;
			set => Identifier_ = value;
		}
		public int? SerialNo
		{
			get => SerialNo_;
			set => SerialNo_ = value;
		}
		public bool Receiving
		{
			get => Receiving_;
			set => Receiving_ = value;
		}
		public bool Message
		{
			get => Message_;
			set => Message_ = value;
		}
		public int ImageIndex
		{
			get => ImageIndex_;
			set => ImageIndex_ = value;
		}

		public GroupNodeType Type;


		public int ID
		{
			get => ID_;
			set => ID_ = value;
		}
		public int ParentID
		{
			get => ParentID_;
			set => ParentID_ = value;
		}
		public decimal Square
		{
			get => Square_;
			set => Square_ = value;
		}
		public decimal Perimeter
		{
			get => Perimeter_;
			set => Perimeter_ = value;
		}
		public System.TimeSpan ActualData
		{
			get => ActualData_;
			set => ActualData_ = value;
		}
		public System.TimeSpan ActualCoords
		{
			get => ActualCoords_;
			set => ActualCoords_ = value;
		}

		public SourceInfo sourceInfo;
		public Color hue;
		public int foundIndex;
		public OnlineInfo onlineInfo;
		public ViewProperties viewProps;

		private Guid GUID_;
		private string Name_;
		private string Number_;
		private string Identifier_;
		private int? SerialNo_;
		private bool Receiving_;
		private bool Message_;
		private int ImageIndex_;
		private int ID_;
		private int ParentID_;
		private decimal Square_;
		private decimal Perimeter_;
		private System.TimeSpan ActualData_;
		private System.TimeSpan ActualCoords_;
		/// <summary>
		/// Путь к ноду
		/// </summary>
		public string path;

		public bool isUnknown;
		public System.Drawing.Image statusImage;

		public ElementTreeListNode()
		{
			GUID = Guid.Empty;
		}

		/// <summary>
		/// Builds a placeholder root terminal row that shows the given text, with an empty
		/// SourceInfo and no GUID.
		/// </summary>
		public ElementTreeListNode(string noSourcesText, int ID, int ParentID)
		{
			GUID = Guid.Empty;
			Name = noSourcesText;
			this.ID = ID;
			this.ParentID = ParentID;
			sourceInfo = new SourceInfo();
			Type = GroupNodeType.RootTerminal;
		}

		/// <summary>
		/// Copies identity and type from the group or element info; ParentID stays 0 and sourceInfo
		/// stays null here.
		/// </summary>
		public ElementTreeListNode(GroupOrElementInfo node, int ID)
		{
			GUID = node.GUID;
			Name = node.Name;
			this.ID = ID;
			Type = node.Type;
		}

		/// <summary>
		/// One comparer per sort key. The first orders by Name and falls back to Number, then
		/// Identifier, only on a tie, so two nodes with the same Name compare by Number.
		/// Nullable.Compare puts a null SerialNo before any value, and bool CompareTo puts false
		/// before true.
		/// </summary>
		public static readonly NodeComparer[] CompareNodes = { (node1, node2) =>
		{

			var res = node1.Name.NumCompare(node2.Name);

			if (res == 0)
			{
				res = node1.Number.NumCompare(node2.Number);
				if (res == 0)
				{
					res = node1.Identifier.NumCompare(node2.Identifier);
				}
			}
			return res;
		},
															   (node1,node2) => node1.Number.NumCompare(node2.Number),
															   (node1,node2) => Nullable.Compare(node1.SerialNo, node2.SerialNo),
															   (node1,node2) => node1.ActualCoords.CompareTo(node2.ActualCoords),
															   (node1,node2) => node1.ActualData.CompareTo(node2.ActualData),
															   (node1, node2) => node1.Receiving.CompareTo(node2.Receiving),
															   (node1, node2) => node1.Message.CompareTo(node2.Message),
															   (node1, node2) => node1.Identifier.NumCompare(node2.Identifier),
															   (node1, node2) => node1.Square.CompareTo(node2.Square),
															   (node1,node2) => node1.Perimeter.CompareTo(node2.Perimeter)};
		public delegate int NodeComparer(ElementTreeListNode node1, ElementTreeListNode node2);
	}
}
