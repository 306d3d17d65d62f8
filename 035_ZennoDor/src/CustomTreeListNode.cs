using System.Collections.Generic;

namespace ZennoDor
{
	/// <summary>
	/// A row of the program's bound tree lists (the values indicator's parameters, the stages viewer's switches): its
	/// group, name, alias and description, whether it is a group row, and its key and its parent's key in the list.
	/// A list is rebuilt only when its rows differ from the shown ones (sameList).
	/// </summary>
	public abstract class CustomTreeListNode
	{
		protected CustomTreeListNode(string groupName, string name, string alias, string groupDescription, string description, bool isGroup, int id, int parentId)
		{
			this.groupName = groupName;
			this.name = name;
			this.alias = alias;
			this.groupDescription = groupDescription;
			Description = description;
			this.isGroup = isGroup;
			ID = id;
			ParentID = parentId;
		}

		public string groupName { get; set; }
		public string name { get; set; }
		public string alias { get; set; }
		public string groupDescription { get; set; }
		public string Description { get; set; }
		public bool isGroup { get; set; }
		public int ID { get; set; }
		public int ParentID { get; set; }

		/// <summary>Whether the other row shows the same as this one.</summary>
		public abstract bool IsSame(CustomTreeListNode anotherNode);

		/// <summary>Both lists hold rows that are the same one by one.</summary>
		public static bool sameList<T>(IList<T> list, IList<T> anotherList) where T : CustomTreeListNode
		{
			if (list == null || anotherList == null || list.Count != anotherList.Count)
				return false;
			for (int i = 0; i < list.Count; i++)
				if (!list[i].IsSame(anotherList[i]))
					return false;
			return true;
		}
	}
}
