// Stand-in for DevExpress.XtraEditors (see DevExpress.XtraEditors.cs): a node of the bread crumb editor's path.
namespace DevExpress.XtraEditors
{
	/// <summary>
	/// A node of a bread crumb path: the caption shown, the value that names it in the path and a tag; with
	/// PopulateOnDemand its children are asked for when it is opened. Properties are the settings of the editor
	/// that holds it (null until it is added to one).
	/// </summary>
	public partial class BreadCrumbNode
	{
		public string Caption { get; set; }
		public object Value { get; set; }
		public object Tag { get; set; }
		public bool PopulateOnDemand { get; set; }
		public Repository.RepositoryItemBreadCrumbEdit Properties { get; protected internal set; }
	}
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>The settings of a bread crumb editor (its owner editor is the base item's).</summary>
	public partial class RepositoryItemBreadCrumbEdit : RepositoryItem
	{
	}
}
