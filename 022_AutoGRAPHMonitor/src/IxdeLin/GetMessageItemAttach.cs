/*
 * Holds a count and a size for message attachments; int and Int32 are the same type, and neither
 * value is checked.
 */
using System;

namespace IxdeLin
{
	public class GetMessageItemAttach
	{
		private int count;
		private Int32 size;

		public int Count
		{
			get
			{
				return count;
			}
			set
			{
				count = value;
			}
		}

		public Int32 Size
		{
			get
			{
				return size;
			}
			set
			{
				size = value;
			}
		}
	}
}
