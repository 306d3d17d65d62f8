/*
 * Maps a named value kept per IDC and Service. It holds an ESDataType tag together with both a
 * string and a binary payload column.
 */
using GarraTix.Extenders;
using EntityFramework.Extensions;
using Newtonsoft.Json;
using Shared;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MsgPack.Serialization;

namespace DBLayer
{
	[Table("ESData")]
	public class DBESData : BaseLoggableEntity, INameItem
	{
		public int IDC { get; set; }

		public string Service { get; set; }

		public string Name { get; set; }

		public ESDataType DataType { get; set; }

		public string DataString { get; set; }

		public byte[] DataBinary { get; set; }
	}
}
