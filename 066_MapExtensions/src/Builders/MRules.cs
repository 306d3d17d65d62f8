/*
 * Holds node shapes for the client tree. MRuleTarget nests its child nodes through items, and its
 * id and text can only be set from this assembly. MRuleTargetEx is flat and links to its parent
 * through parentId.
 */
namespace Map.Extensions.Builders
{
	public class MRuleBase
	{
		public string text { get; protected set; }

		public string imageUrl { get; set; }
	}

	public class MRuleTarget : MRuleBase
	{
		public string id { get; protected set; }

		public MRuleTarget[] items { get; set; }

		public int n { get; set; }

		public string vrn { get; set; }

		public object data { get; set; }

		internal MRuleTarget(string _id, string _text)
		{
			id = _id;
			text = _text;
		}
	}

	public class MRuleTargetEx
	{
		public string id { get; set; }

		public string parentId { get; set; }

		public string imageUrl { get; set; }

		public string text { get; set; }

		public DBLayer.JSTreeNodeType type { get; set; }

		public TreePropertiesItem data { get; set; }

		internal bool isGroup { get; set; }

		public MRuleTargetEx()
		{
		}

		public MRuleTargetEx(string id, string text, bool isGroup, string imageUrl = null)
		{
			this.id = id;
			this.text = text;
			this.imageUrl = imageUrl;
			this.isGroup = isGroup;
			// The client node type follows the group flag: Group for groups and Car otherwise.
			this.type = isGroup ? DBLayer.JSTreeNodeType.Group : DBLayer.JSTreeNodeType.Car;
		}
	}
}
