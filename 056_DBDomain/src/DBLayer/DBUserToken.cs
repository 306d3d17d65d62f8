/*
 * Maps one UserToken row, a token string tied to a user through IDUSER, with the device type,
 * device identifier, user agent and last address stored with it.
 */
using Shared;
using System.ComponentModel.DataAnnotations.Schema;

namespace DBLayer
{
	[Table("UserToken")]
	public class DBUserToken : BaseLoggableEntity
	{
		public string Token { get; set; }

		public int IDUSER { get; set; }

		public ClientType DeviceType { get; set; }

		public string DeviceUID { get; set; }

		public string UserAgent { get; set; }

		public string LastAddress { get; set; }


		/// <summary>
		/// Navigation through IDUSER, kept out of JSON and MessagePack output.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		[MsgPack.Serialization.MessagePackIgnore]
		[ForeignKey("IDUSER")]
		public DBUser User { get; set; }


	}
}
