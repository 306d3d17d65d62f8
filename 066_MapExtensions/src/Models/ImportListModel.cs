/*
 * Holds the settings for one import entry: organization and group numbers, a host with login and
 * password, a period and a group name.
 */
namespace Map.Extensions.Models {
	public class ImportListModel {
		public int IDORG { get; set; }
		public string Host { get; set; }
		public string Login { get; set; }
		public string Password { get; set; }
		public int Period { get; set; }
		public string GroupName { get; set; }
		public int IDG { get; set; }
	}
}
