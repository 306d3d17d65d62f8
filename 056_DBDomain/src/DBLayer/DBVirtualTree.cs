/*
 * Entity classes for two parallel kinds of named trees: car trees, whose IDC links to a DBOrg, and
 * GF trees, whose items point at DBGeoObject rows. The tree rows share DBVirtualTreeBase, and the
 * item rows share DBVirtualItemBase. Each item finds its tree by IDTREE, its target object by
 * IDITEM and its parent item by IDP, and Childs is the inverse of Parent. Every navigation
 * property is excluded from JSON and MessagePack output, so serialized rows carry only the key
 * columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace DBLayer
{
	public abstract class DBVirtualTreeBase : BaseLoggableEntity, Shared.INameItem
	{
		public int IDC { get; set; }

		public string Name { get; set; }

		public string Icon { get; set; }

		public int? IDUSER { get; set; }

	}


	[Table("VirtualTreeCar")]
	public class DBVirtualTreeCar : DBVirtualTreeBase
	{
		[Newtonsoft.Json.JsonIgnore]
		[MsgPack.Serialization.MessagePackIgnore]
		[ForeignKey("IDC")]
		public DBOrg Org { get; set; }


	}

	[Table("VirtualTreeCarItem")]
	public class DBVirtualTreeCarItem : DBVirtualItemBase
	{
		[Newtonsoft.Json.JsonIgnore]
		[MsgPack.Serialization.MessagePackIgnore]
		[ForeignKey("IDTREE")]
		public DBVirtualTreeCar Tree { get; set; }


		[Newtonsoft.Json.JsonIgnore]
		[MsgPack.Serialization.MessagePackIgnore]
		[ForeignKey("IDITEM")]
		public DBCar Object { get; set; }


		[Newtonsoft.Json.JsonIgnore]
		[MsgPack.Serialization.MessagePackIgnore]
		[ForeignKey("IDP")]
		public DBVirtualTreeCarItem Parent { get; set; }


		[Newtonsoft.Json.JsonIgnore]
		[MsgPack.Serialization.MessagePackIgnore]
		[InverseProperty("Parent")]
		public List<DBVirtualTreeCarItem> Childs { get; set; }



	}

	[Table("VirtualTreeGF")]
	public class DBVirtualTreeGF : DBVirtualTreeBase
	{


	}

	[Table("VirtualTreeGFItem")]
	public class DBVirtualTreeGFItem : DBVirtualItemBase
	{
		[Newtonsoft.Json.JsonIgnore]
		[MsgPack.Serialization.MessagePackIgnore]
		[ForeignKey("IDTREE")]
		public DBVirtualTreeGF Tree { get; set; }

		[Newtonsoft.Json.JsonIgnore]
		[MsgPack.Serialization.MessagePackIgnore]
		[ForeignKey("IDITEM")]
		public DBGeoObject Object { get; set; }



		[Newtonsoft.Json.JsonIgnore]
		[MsgPack.Serialization.MessagePackIgnore]
		[ForeignKey("IDP")]
		public DBVirtualTreeGFItem Parent { get; set; }

		[Newtonsoft.Json.JsonIgnore]
		[MsgPack.Serialization.MessagePackIgnore]
		[InverseProperty("Parent")]
		public List<DBVirtualTreeGFItem> Childs { get; set; }


	}


	/// <summary>
	/// IDP and IDITEM are nullable, so an item may have no parent item or no linked object, while
	/// IDTREE is required and ties every item to one tree.
	/// </summary>
	public abstract class DBVirtualItemBase : BaseLoggableEntity, Shared.INameItem
	{
		public int? IDP { get; set; }

		public int? IDITEM { get; set; }

		public int IDTREE { get; set; }

		public string Name { get; set; }

		public int? _OLDID { get; set; }

		/// <summary>
		/// Options is marked with ConvertJson, so one VirtualTreeItemOptions instance is kept in a
		/// single column.
		/// </summary>
		[EntityFramework.Extensions.ConvertJson(false)]
		public VirtualTreeItemOptions Options { get; set; }

	}

	public class VirtualTreeItemOptions
	{
		public string Host { get; set; }
		public string Token { get; set; }

		/// <summary>
		/// Valid only when both Host and Token are non-empty; a null options object must be checked
		/// by the caller before this call.
		/// </summary>
		public bool IsValid() { return !string.IsNullOrEmpty(Host) && !string.IsNullOrEmpty(Token); }

	}

}
