using System;
using GarraTix;
using AutoGRAPH.Extensions;
using DBLayer;

namespace Map.Extensions.Builders
{
	/// <summary>
	/// JSTreeItem for client-server communication
	/// </summary>
	public class JTreeItem
	{
		public int id { get; set; }

		public int? parentId { get; set; }

		public string img { get; set; }

		public string text { get; set; }

		public TreePropertiesItem data { get; set; }

		/// <summary>
		/// TRUE : element is group
		/// FALSE : element is vehicle
		/// </summary>
		internal bool grp { get; set; }

		/// <summary>
		/// Only the serializer may use this constructor; calling it in code is a compile error.
		/// </summary>
		[Obsolete("ONLY FOR DESERIALIZATION", true)]
		public JTreeItem()
		{
		}

		/// <param name="id">Node ID</param>
		/// <param name="text">Node text</param>
		/// <param name="isGroup">TRUE : element is group, FALSE : element is car</param>
		/// <param name="imageUrl">Image link</param>
		public JTreeItem(int id, string text, bool isGroup, string imageUrl = null)
		{
			this.id = id;
			this.text = text;
			// A missing image becomes an empty string so the field is never null.
			this.img = imageUrl ?? "";
			this.grp = isGroup;
		}
	}

}
