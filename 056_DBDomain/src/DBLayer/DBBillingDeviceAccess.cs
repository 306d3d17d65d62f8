using System;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace DBLayer
{
	/// <summary>
	/// A change of a car's billing state or plan (table "DeviceAccess").
	/// </summary>
	[Table("DeviceAccess")]
	public class DBBillingDeviceAccess : BaseUIDEntity
	{
		public int IDORG { get; set; }

		public int? IDCAR { get; set; }

		public int? IDPP { get; set; }

		[ConvertKind(DateTimeKind.Utc)]
		public DateTime DT { get; set; }

		public int Action { get; set; }

		public int Value { get; set; }

		public int? IDUSER { get; set; }

		public string Comment { get; set; }

		[ConvertKind(DateTimeKind.Utc)]
		public DateTime Created { get; set; }

		[ForeignKey("IDCAR"), JsonIgnore, MessagePackIgnore]
		public DBCar Car { get; set; }

		[ForeignKey("IDUSER"), JsonIgnore, MessagePackIgnore]
		public DBUser User { get; set; }

		/// <summary>
		/// Names filled by GetDeviceAccesses after the query: the car, its group, the user's login.
		/// </summary>
		[NotMapped]
		public string _Object { get; set; }

		[NotMapped]
		public string _Group { get; set; }

		[NotMapped]
		public string _UserLogin { get; set; }
	}
}
