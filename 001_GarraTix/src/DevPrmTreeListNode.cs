namespace GarraTix
{
	/// <summary>
	/// A row of the tree of a device's parameters (a group or a parameter with its kind of added value):
	/// what it shows, the caption of the added value, and its place in the tree (ID, ParentID).
	/// </summary>
	public class DevPrmTreeListNode
	{
		public DevPrmsGroupInfo grpOrPrmInfo;
		public AddValueType addValueType;
		public string addValueCaption;
		public int ID;
		public int ParentID;

		public DevPrmTreeListNode()
		{
		}

		public DevPrmTreeListNode(DevPrmsGroupInfo grpOrPrmInfo, AddValueType addValueType, string addValueCaption, int id, int parentId)
		{
			this.grpOrPrmInfo = grpOrPrmInfo;
			this.addValueType = addValueType;
			this.addValueCaption = addValueCaption;
			ID = id;
			ParentID = parentId;
		}

		public string name => grpOrPrmInfo?.name;

		/// <summary>The caption of the group or parameter alone (without the added value's).</summary>
		public string simpleCaption => grpOrPrmInfo?.caption;

		public bool IsGroup => !(grpOrPrmInfo is DevPrmInfo);

		/// <summary>The name of the group or parameter alone (without the added value's).</summary>
		public string simpleName => grpOrPrmInfo?.name;

		/// <summary>A parameter known by its alias only (a column added by alias has no name).</summary>
		public bool ByAlias => grpOrPrmInfo is DevPrmInfo prm && string.IsNullOrEmpty(prm.name) && !string.IsNullOrEmpty(prm.alias);
	}
}
