using GarraTix.Classes;

namespace Map.Extensions.Models {
	/// <summary>
	/// Name item with an integer ID that also carries a comment.
	/// </summary>
	public class ReportObjectItemModel: NameItem {
		public string Comment { get; set; }

		public ReportObjectItemModel(int _ID, string _Name, string comment) : base(_ID, _Name) {
			Comment = comment;
		}
	}
}
