using System;

namespace GarraTix
{
	public enum GroupNodeType
	{
		None,
		Element,
		GNT_ELEMENT,
		GNT_GROUP,
		Group,
		ITEM,
		Item,
		Node,
		OrganizationTreeElement,
		OrganizationTreeGroup,
	}
}
