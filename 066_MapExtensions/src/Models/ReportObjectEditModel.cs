using AG = Shared;

namespace Map.Extensions.Models {
	/// <summary>
	/// Editable report object with organization number, name, ownership flag and raw data, exposed
	/// as an INameItem.
	/// </summary>
	public class ReportObjectEditModel: AG.INameItem {
		public int ID { get; set; }
		public int IDC { get; set; }
		public string Name { get; set; }
		public bool IsOwn { get; set; }
		public string Data { get; set; }
	}
}
