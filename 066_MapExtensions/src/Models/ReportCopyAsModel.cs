/*
 * Holds the organization number and report identity used when copying a report. Only IsOwn can be
 * changed after construction.
 */
using DBLayer.Interfaces;

namespace Map.Extensions.Models {
	public class ReportCopyAsModel {
		public int IDC { get; }
		public bool IsOwn { get; set; }
		public string ID { get; }
		public string Name { get; }

		public ReportCopyAsModel(int idc, ReportFileItem repItem) {
			IDC = idc;
			ID = repItem.ID;
			Name = repItem.Name;
		}
	}
}
