using System;

namespace ZennoDor.Modules.StagesViewer
{
	/// <summary>
	/// A row of the stages viewer's switch list: a parameter that has statuses, or the group that holds such parameters
	/// (group rows carry no parameter name). The list is rebuilt only when a row differs from the shown one.
	/// </summary>
	public class SwitchTreeListNode : CustomTreeListNode
	{
		public SwitchTreeListNode(string groupName, string name, string alias, string groupDescription, string description, bool isGroup, int id, int parentId)
			: base(groupName, name, alias, groupDescription, description, isGroup, id, parentId)
		{
		}

		public override bool IsSame(CustomTreeListNode anotherNode)
		{
			SwitchTreeListNode an = anotherNode as SwitchTreeListNode;
			if (an == null)
				return false;
			return groupName == an.groupName && name == an.name && alias == an.alias && isGroup == an.isGroup
				&& String.Compare(Description, an.Description) == 0 && String.Compare(groupDescription, an.groupDescription) == 0
				&& ID == an.ID && ParentID == an.ParentID;
		}
	}
}
