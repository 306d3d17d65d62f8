/*
 * Pairs an element id with its chain of path nodes for the client.
 */
using System;

namespace Map.Extensions.Models
{
	public class JElementPathItem
	{
		public int ID { get; set; }
		public JNodeEx[] Items { get; set; }

		[Obsolete("ONLY FOR DESERIALIZE", true)]
		public JElementPathItem() { }

		public JElementPathItem(int id, JNodeEx[] items)
		{
			ID = id;
			Items = items;
		}
	}
}
