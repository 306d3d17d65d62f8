/*
 * Holds one scheme item's Guid, its section type and its raw bytes; all three are settable after
 * construction.
 */
using System;

using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
	public class ItemContent
	{
		#region Properties

		public Guid Id
		{
			get;
			set;
		}

		public SectionType SectionType
		{
			get;
			set;
		}

		public byte[] Content
		{
			get;
			set;
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Leaves Content null, for items whose bytes are not loaded yet.
		/// </summary>
		public ItemContent(Guid id, SectionType sectionType)
			: this(id, sectionType, null)
		{
		}

		public ItemContent(Guid id, SectionType sectionType, byte[] content)
		{
			Id = id;
			SectionType = sectionType;
			Content = content;
		}

		#endregion
	}
}
