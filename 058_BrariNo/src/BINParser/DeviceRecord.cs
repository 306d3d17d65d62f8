using GarraTix;

namespace BINParser
{
	/// <summary>
	/// A device record with its raw fields: the attribute, the two data words and the flags, as read from the
	/// device's binary data; its type, whether its checksum and time are valid, and the device's inputs.
	/// </summary>
	public partial class DeviceRecord : DeviceRecordLite
	{
		public int ATTR;
		public long DATA_1;
		public long DATA_2;
		public int FLAGS;
		public RecordType TypeId;
		public bool CRCValid;
		public bool TimeValid;
		public uint Inputs;
		/// <summary>The record's position in its file.</summary>
		public int Index;
		/// <summary>The record is of the SBIN form (16 bytes, with ATTR and FLAGS), as read from or to be written to an SBIN file.</summary>
		public bool IsSBIN;

		/// <summary>The record is a main (navigation) record of the device.</summary>
		public bool IsDevMain => TypeId == RecordType.Main;

		/// <summary>
		/// The other record repeats this one: the same kind, time and raw fields.
		/// </summary>
		public bool Cloned(DeviceRecord other)
		{
			return other != null && other.GetType() == GetType() && other.DT == DT && other.TypeId == TypeId
				&& other.ATTR == ATTR && other.DATA_1 == DATA_1 && other.DATA_2 == DATA_2 && other.FLAGS == FLAGS;
		}
	}
}
