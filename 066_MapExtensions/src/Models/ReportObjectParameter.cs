using DBLayer;

namespace Map.Extensions.Models {
	/// <summary>
	/// Name item with a string ID, used for a report object parameter.
	/// </summary>
	public class ReportObjectParameter : NameItemString {
		public ReportObjectParameter(string _ID, string _Name) : base(_ID, _Name) { }
	}
}
