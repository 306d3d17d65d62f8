namespace AlnoVik
{
	/// <summary>
	/// The device rows of 047's users control: made empty and filled by serial (the device identifier), name, type
	/// code and type description, and read by Id/Serial
	/// </summary>
	public sealed partial class DeviceItem
	{
		public DeviceItem()
		{
		}

		public int Id { get => ID; set => ID = value; }

		public int Serial { get => ID; set => ID = value; }

		public int serial { get => ID; set => ID = value; }

		public string name { get; set; }

		public int TypeCode { get; set; }

		public string typeDescription { get; set; }
	}

	/// <summary>
	/// 047's users control marks a file for upload as Selected (IsChecked) and sums its Size (Length)
	/// </summary>
	public sealed partial class UserFileItem
	{
		public bool Selected { get => IsChecked; set => IsChecked = value; }

		public int? Size { get => Length; set => Length = value; }
	}

	/// <summary>
	/// 047's users control hands the week schedule in and reads it back as Schedules
	/// </summary>
	public partial class UserWeeklySchedule
	{
		public System.Collections.Generic.Dictionary<int, bool[]> Schedules { get => schedules; set => schedules = value; }
	}
}
