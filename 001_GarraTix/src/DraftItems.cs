using System;

namespace GarraTix
{
	/// <summary>
	/// The headers of a device file's records, read without their data: per record its type, time,
	/// whether its checksum and time are valid, whether it repeats the one before, its HDOP and inputs.
	/// </summary>
	public class DraftItems
	{
		public int itemsCount;

		public RecordType[] TypeId;

		public DateTime[] DT;

		public bool[] CRCValid;

		public bool[] TimeValid;

		public bool[] IsSame;

		public byte[] HDOP;

		public uint[] Inputs;

		public DraftItems(int count)
		{
			itemsCount = count;
			TypeId = new RecordType[count];
			DT = new DateTime[count];
			CRCValid = new bool[count];
			TimeValid = new bool[count];
			IsSame = new bool[count];
			HDOP = new byte[count];
			Inputs = new uint[count];
		}
	}
}
