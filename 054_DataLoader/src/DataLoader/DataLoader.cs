/*
 * Builds and parses the binary packets exchanged with a data server. Request classes write their
 * fields into byte arrays with BitConverter (host byte order) and Extenders.Combine. Response
 * classes are filled either from a device result object or by reading fields off a socket in fixed
 * wire order. Each request records the server version it was built for. Its response keeps a
 * FromRequest link, so Repeat can hand back the same request and Continue can build a fresh one
 * for the same serial. Failed helpers turn a request into an unsuccessful response that carries
 * the request's identity. ResponseUser also converts a 7-by-24 hour schedule to and from bytes and
 * derives an int hash from a password.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;

namespace DataLoader
{
	#region Data request/response packets

	#region ResponseData

	/// <summary>
	/// Response to a RequestData, built from a device result and the request that asked for it;
	/// only the first returned file's content is carried in Data.
	/// </summary>
	public sealed class ResponseData : ResponseDataHeader
	{
		public byte[] Data;
		/// <summary>
		/// Stays null when built with the parameterless constructor or when the device returned no
		/// files.
		/// </summary>
		public readonly RGetDataFile[] AllFiles;

		/// <summary>
		/// Reads through FromRequest, so it needs FromRequest to be set, which the internal
		/// constructor does.
		/// </summary>
		public int RequestSize { get { return FromRequest.RequestSize; } }
		
		public ResponseData() { }
		internal ResponseData(RGetDataDevice from, RequestData request)
		{
			ID				= from.ID;
			// Flags start from the device result; the file checks below only add bits to it.
			Flags			= from.Result.ToServerFlags();
			// Starts as the offset the client already holds and is reset to 0 further down when
			// the server is sending a different file.
			ClientFileLength = (int)request.lastFileLength;
			FromRequest		= request;
			Tag				= request.Tag;

			// With DataFiles null the lifted comparison is false, so FileName, ServerFileLength,
			// Data and AllFiles keep their defaults.
			if (from.DataFiles?.Length > 0)
			{
				var df		= from.DataFiles[0];
				
				if (!df.IsOldFormat)
					Flags |= ServerFlags.IsSBIN;

				// Six characters (two-digit day, month and year), the same shape RequestData
				// demands for lastFileName, so the two can be compared directly.
				FileName	= df.DT.ToString("ddMMyy");
				ServerFileLength	= df.Length;
				Data		= df.Content;
				
				// The client's length only counts as an offset into the same file; for example, a
				// request naming another day's file with length 500 gets ClientFileLength 0, so
				// the whole server file counts as new.
				if (FileName != request.lastFileName)
					ClientFileLength	= 0;

				// Only the first file is delivered, so this bit tells the caller that another
				// request will return more.
				if (from.DataFiles.Length > 1)
					Flags |= ServerFlags.MoreFilesExists;

				AllFiles	= from.DataFiles.ToArray();
			}
		}
		

		public override string ToString()
		{
			return $"{ID}, FileName={FileName}, Client={ClientFileLength}, Server={ServerFileLength}, Data={Data?.Length ?? 0}, Flags={Flags}";
		}
	}

	#endregion ResponseData

	#region RequestData

	/// <summary>
	/// Request for a device's data. It remembers the last file name and length the client holds and
	/// serializes them into Data for the chosen server version.
	/// </summary>
	public sealed class RequestData : IDPassPair
	{
		public readonly string lastFileName	= "";
		public readonly long lastFileLength	= 0;
		internal ServerVersion requestVersion;

		public object Tag;
		internal readonly byte[] Data;
		public int RequestSize;
		
		const string ERR_INVALID_FILEDATE	= "Invalid lastFileName format (must be DDMMYY): {0}";
		
		
		/// <summary>
		/// lastFileName must be null, empty or exactly six characters, otherwise
		/// InvalidDataException is thrown before any field is set.
		/// </summary>
		internal RequestData(ServerVersion version, int serial, string pass, string lastFileName = "", int lastFileLength = 0)
		{
			byte[] lb	= null;
			
			if (!string.IsNullOrEmpty(lastFileName))
			{
				if (lastFileName.Length != 6)
					throw new InvalidDataException(string.Format(ERR_INVALID_FILEDATE, lastFileName));

				lb	= System.Text.Encoding.Default.GetBytes(lastFileName);
			}
			else
				lb	= new byte[6];

			this.lastFileLength	= lastFileLength;
			this.lastFileName	= lastFileName;
			ID		= serial;
			Pass		= pass;
			requestVersion	= version;
			// Only V3 and V4 build a packet; any other version leaves Data null and RequestSize 0.
			switch(version)
			{
				case ServerVersion.V3:
					var pb	= System.Text.Encoding.Default.GetBytes(pass);
					// Array.Resize truncates or zero-pads the password to exactly eight bytes, so
					// a 5-character ASCII password gets three trailing zeros.
					if (pb.Length != 8)
						Array.Resize(ref pb, 8);
				
					// V3 layout is size int, serial, 8-byte password, 6-byte name and last length
					// as int: 4+4+8+6+4 = 26 bytes.
					Data	= Extenders.Combine(
							BitConverter.GetBytes(Version3.Consts.REQUEST_SIZE),
							BitConverter.GetBytes(serial),
							pb,
							lb,
							BitConverter.GetBytes(lastFileLength));

					RequestSize	= Data.Length;
					break;

				case ServerVersion.V4:
					// V4 drops the password: 4+4+6+4 = 18 bytes.
					Data	= Extenders.Combine(
							BitConverter.GetBytes(Version4.Consts.REQUEST_DATA_SIZE),
							BitConverter.GetBytes(serial),
							lb,
							BitConverter.GetBytes(lastFileLength));

					RequestSize	= Data.Length;
					break;
			}
		}

		/// <summary>
		/// Makes a response of any header type flagged UnableProcessRequest. For ResponseData, Data
		/// is an empty array so callers can read Data.Length without a null check.
		/// </summary>
		internal T Failed<T>() where T : ResponseDataHeader, new()
		{
			var rd			= new T {
				ID			= ID,
				FileName	= "",
				Flags		= ServerFlags.UnableProcessRequest,
				Pass		= Pass,
				FromRequest	= this,
				Tag			= Tag,
			};
			
			if (rd is ResponseData)
				(rd as ResponseData).Data = new byte[0];

			return rd;
		}

		public override string ToString()
		{
			return base.ToString() + " (" + (lastFileName ?? "-")  + ")";
		}
	}

	#endregion RequestData
	#endregion Data request/response packets

	#region File request/response packets

	#region RequestDeleteFile

	/// <summary>
	/// Identifies a file by user, device and source, and serializes a delete packet; RequestPutFile
	/// reuses the identity and the header layout.
	/// </summary>
	public class RequestDeleteFile
	{
		public int			DeviceID;
		public string		FileName;
		public string		User;
		public int			UserType;
		public FileSource	Source = FileSource.None;
		
		public RequestDeleteFile(string user, string fileName)
		{
			FileName	= fileName;
			User		= user;
		}
		public RequestDeleteFile(int deviceID, string fileName, FileSource source)
		{
			FileName	= fileName;
			DeviceID	= deviceID;
			Source		= source;
		}

		public RequestDeleteFile(string fileName)
		{
			FileName	= fileName;
			User		= "";
		}
		
		public RequestDeleteFile(ResponseFileItem from)
		{
			FileName	= from.FileName;
			DeviceID	= from.DeviceID;
			User		= from.User;
			Source		= from.Source;
		}

		public RequestDeleteFile(ResponseFileItem from, string user)
		{
			FileName	= from.FileName;
			DeviceID	= from.DeviceID;
			Source		= from.Source;
			User		= user;
		}

		/// <summary>
		/// The user name becomes variable-length UTF-16 and the file name is UTF-16 truncated or
		/// zero-padded to 256 bytes. The leading int is 276 plus the user byte count, so user "ab"
		/// (4 bytes) gives 280. Source is shifted left one bit, leaving bit 0 clear, which
		/// RequestPutFile sets for put mode.
		/// </summary>
		public virtual byte[] ToRequest()
		{
			byte[] b1	= System.Text.Encoding.Convert(System.Text.Encoding.Default, System.Text.Encoding.Unicode, System.Text.Encoding.Default.GetBytes(User ?? ""));
			byte[] b2	= System.Text.Encoding.Convert(System.Text.Encoding.Default, System.Text.Encoding.Unicode, System.Text.Encoding.Default.GetBytes(FileName));
			
			Array.Resize(ref b2, 256);
			
			return Extenders.Combine(
				BitConverter.GetBytes(276 + b1.Length),		// 0x114(276) + User.Length
				BitConverter.GetBytes(DeviceID),
				BitConverter.GetBytes((ushort)((ushort)Source << 1)),
				BitConverter.GetBytes((ushort)b1.Length),		// UserName length
				b1,
				b2,
				BitConverter.GetBytes(0),				// always 0
				BitConverter.GetBytes(0)				// always 0
			);
		}

		/// <summary>
		/// Case-insensitive key made from user, device, source number and file name; null User,
		/// device 5, source numbered 2 and "A.TXT" give "-5-2-a.txt". FileName must not be null.
		/// </summary>
		public string UniqID
		{
			get
			{
				return (User ?? "").ToLower() + "-" + DeviceID.ToString() + "-" + ((int)Source).ToString() + "-" + FileName.ToLower();
			}
		}
	}

	#endregion RequestDeleteFile
	
	#region RequestBase & ResponseBase

	public class RequestBase : IDPassPair
	{
		internal ServerVersion requestVersion;
	}

	public class ResponseBase : IDPassPair
	{
		public bool IsSuccess;
	}

	#endregion RequestBase & ResponseBase

	#region RequestLastPosition & ResponseLastPosition

	/// <summary>
	/// Asks for a device's last known position; the packet shape depends on the server version.
	/// </summary>
	public sealed class RequestLastPosition : RequestBase
	{
		/// <summary>
		/// Each size value equals the whole packet length including the size field itself: V3 is
		/// 4+4+8 = 16 and V4 is 4+4 = 8.
		/// </summary>
		internal static int	DATA_SIZE_3	= 16;
		internal static int	DATA_SIZE_4	= 8;

		public	byte[]	Data;
		
		public RequestLastPosition(ServerVersion version, int serial, string pass)
		{
			ID = serial;
			Pass = pass;
			
			// The assignment stores the version for Continue and then branches on it.
			switch (requestVersion = version)
			{
				case ServerVersion.V3:
					// V3 carries the password in the packet, so an empty one is rejected here
					// rather than sent.
					if (string.IsNullOrEmpty(Pass))
						throw new InvalidDataException(string.Format(ERR_INVALID_PASS, ID));
				
					byte[] pb	= System.Text.Encoding.Default.GetBytes(Pass);
					if (pb.Length != 8)
						Array.Resize(ref pb, 8);

					Data	= Extenders.Combine(
						BitConverter.GetBytes(DATA_SIZE_3),				// size of data - 16
						BitConverter.GetBytes(ID),					// serial
						pb							// device password
					);
					break;

				case ServerVersion.V4:
					Data	= Extenders.Combine(
							BitConverter.GetBytes(DATA_SIZE_4),	// size of data - 8
							BitConverter.GetBytes(ID)				// serial
					);
					break;
			}
		}


		internal ResponseLastPosition Failed()
		{
			return new ResponseLastPosition {
				ID			= ID,
				Pass		= Pass,
				IsSuccess	= false,
			};
		}
	}

	/// <summary>
	/// Last position read from a socket, with raw integer fields scaled into degrees, speed and a
	/// UTC time.
	/// </summary>
	public sealed class ResponseLastPosition : ResponseBase
	{
		internal static int		DATA_SIZE_3	= 20;
		internal static int		DATA_SIZE_4 = 34;

		internal RequestLastPosition FromRequest;
		public DateTime			DT;
		public double			Lat;
		public double			Lng;
		public readonly byte?	LHDOP;
		public readonly double?		Speed;
		public readonly int?		Azimuth;
		public readonly int?		Altitute;
		public readonly byte?		Inputs;
		public readonly int?	Flags;
		public readonly bool	Success;

		internal ResponseLastPosition()
		{
		}
		
		/// <summary>
		/// Fields must be read in exactly this order and width, since each read advances the socket
		/// stream.
		/// </summary>
		internal ResponseLastPosition(System.Net.Sockets.Socket sck, DateTime DT_FROM)
		{
			ID		= sck.ReadInt32();
			// The two bytes are consumed so that the following fields start at the right place.
			short DT2		= sck.ReadInt16();
			int DT1		= sck.ReadInt32();
			
			// DT1 is seconds after DT_FROM.
			DT		= DT_FROM.AddSeconds(DT1);
			// Coordinates arrive as millionths of a degree, so raw 55750000 becomes 55.75.
			Lat		= sck.ReadInt32() / 1000000.0;
			Lng		= sck.ReadInt32() / 1000000.0;
			LHDOP		= sck.ReadBytes(1)[0];
			// Speed arrives in tenths, so raw 123 becomes 12.3.
			Speed		= sck.ReadInt16() / 10.0;
			Azimuth	= sck.ReadInt16();
			Altitute	= sck.ReadInt32();
			Inputs		= sck.ReadBytes(1)[0];
			Flags	= sck.ReadInt16();

			// A zero or negative timestamp means no position, so Success stays false.
			Success	= 0 < DT1;
		}
		
		/// <summary>
		/// Builds a new packet for the same version, serial and password; FromRequest must be set,
		/// otherwise this throws.
		/// </summary>
		public RequestLastPosition Continue()
		{
			return new RequestLastPosition(FromRequest.requestVersion, FromRequest.ID, FromRequest.Pass);
		}
		
		/// <summary>
		/// Returns the same request instance, so resending it sends identical bytes.
		/// </summary>
		public RequestLastPosition Repeat()
		{
			return FromRequest;
		}
		

		public override string ToString()
		{
			return $"{ID}: {DT.ToString("dd.MM.yyyy HH:mm:ss")} UTC => {Lat} / {Lng}";
		}
	}

	#endregion RequestLastPosition & ResponseLastPosition

	#region RequestLastValue
	
	/// <summary>
	/// Version-independent request for a device's latest values, always an 8-byte packet of size
	/// and serial.
	/// </summary>
	public sealed class RequestLastValue : RequestBase
	{
		internal static int	DATA_SIZE	= 8;
		
		public byte[] Data;
		
		public RequestLastValue(int serial)
		{
			ID = serial;

			Data	= Extenders.Combine(
				BitConverter.GetBytes(8),	// size of data - 8
				BitConverter.GetBytes(ID)			// serial
			);
		}
		
		/// <summary>
		/// Items is an empty array rather than null, so callers can enumerate a failed result.
		/// </summary>
		internal ResponseLastValue Failed()
		{
			var lv		= new ResponseLastValue();
			lv.ID		= ID;
			lv.IsSuccess = false;
			lv.Items	= new ResponseLastValueItem[0];
			return lv;
		}
	}

	#region ResponseLastValue
	
	public class ResponseLastValue : ResponseBase
	{
		internal RequestLastValue FromRequest;
		public ResponseLastValueItem[] Items;
		
		internal ResponseLastValue()
		{
		}

		public RequestLastValue Continue()
		{
			return new RequestLastValue(FromRequest.ID);
		}
		
		public RequestLastValue Repeat()
		{
			return FromRequest;
		}

		public override string ToString()
		{
			return string.Format($"{ID}: IsSuccess={IsSuccess}");
		}
	}

	#endregion ResponseLastValue

	#region ResponseLastValueItem
	
	public class ResponseLastValueItem
	{
		public DateTime?	DT;
		public int		Value;
		public byte		Mode;

		internal ResponseLastValueItem(DateTime? dt, int value, byte mode)
		{
			DT		= dt;
			Value	= value;
			Mode	= mode;
		}

		/// <summary>
		/// A missing timestamp prints as N/A instead of throwing on DT.Value.
		/// </summary>
		public override string ToString()
		{
			return string.Format("DT={0}, Value={1}, Mode={2}", DT.HasValue ? DT.Value.ToString("dd.MM.yyyy HH:mm:ss") + " UTC" : "N/A", Value, Mode);
		}
	}

	#endregion ResponseLastValueItem

	#endregion RequestLastValue

	#region ResponsePutFile

	/// <summary>
	/// Upload request. Length -1 means the whole Data array. The split and progress fields are only
	/// stored here and shown by ToString.
	/// </summary>
	public sealed class RequestPutFile : RequestDeleteFile
	{
		public byte[]	Data;
		public int	Offset	= 0;
		public int	Length	= -1;

		public int SplitTo	= 0;
		public int Sent		= 0;
		internal int Rest		= 0;

		internal int CurrentBlockLength = 0;

		public RequestPutFile(string toUser, string fileName, byte[] data, int offset = 0, int length = -1)
			: base(toUser, fileName)
		{
			Data = data;
			Offset = offset;
			Length = length;
		}
		
		public RequestPutFile(int DeviceID, string fileName, byte[] data, FileSource source = FileSource.None, int offset = 0, int length = -1)
			: base(DeviceID, fileName, source)
		{
			Data = data;
			Offset = offset;
			Length = length;
		}


		public RequestPutFile(string fileName, byte[] data, int offset = 0, int length = -1)
			: base(fileName)
		{
			User		= "";
			Data		= data;
			Offset		= offset;
			Length		= length;
		}

		public RequestPutFile(string fileName, byte[] data, int splitTo)
			: base(fileName)
		{
			User		= "";
			Data		= data;
			Offset		= 0;
			Length		= -1;
			SplitTo		= splitTo;
		}

		/// <summary>
		/// Same header as a delete, with bit 0 of the mode word set for put mode; Source numbered 3
		/// gives (3&lt;&lt;1)|1 = 7. The last two ints are Offset and the byte count, where a
		/// negative Length falls back to Data.Length.
		/// </summary>
		public override byte[] ToRequest()
		{
			byte[] b1	= System.Text.Encoding.Convert(System.Text.Encoding.Default, System.Text.Encoding.Unicode, System.Text.Encoding.Default.GetBytes(User ?? ""));
			byte[] b2	= System.Text.Encoding.Convert(System.Text.Encoding.Default, System.Text.Encoding.Unicode, System.Text.Encoding.Default.GetBytes(FileName));
			
			Array.Resize(ref b2, 256);
			
			return Extenders.Combine(
				BitConverter.GetBytes(276 + b1.Length),		// 0x114(276) + User.Length
				BitConverter.GetBytes(DeviceID),
				BitConverter.GetBytes((ushort)(1 | (ushort)Source << 1)),	// b1 - putmode, b2-7 file source
				BitConverter.GetBytes((ushort)b1.Length),		// UserName length
				b1,
				b2,
				BitConverter.GetBytes(Offset),
				BitConverter.GetBytes(Length < 0 ? Data.Length : Length)
			);
		}

		/// <summary>
		/// Header for one explicit chunk. Bit 0 is set only when isFileCompleted is true, so a
		/// middle chunk from source 3 sends 6 and the last one sends 7. Offset and length are taken
		/// from the arguments, not the fields.
		/// </summary>
		public byte[] ToRequest(int offset, int length, bool isFileCompleted = true)
		{
			byte[] b1	= System.Text.Encoding.Convert(System.Text.Encoding.Default, System.Text.Encoding.Unicode, System.Text.Encoding.Default.GetBytes(User ?? ""));
			byte[] b2	= System.Text.Encoding.Convert(System.Text.Encoding.Default, System.Text.Encoding.Unicode, System.Text.Encoding.Default.GetBytes(FileName));
			
			Array.Resize(ref b2, 256);
			
			return Extenders.Combine(
				BitConverter.GetBytes(276 + b1.Length),		// 0x114(276) + User.Length
				BitConverter.GetBytes(DeviceID),
				BitConverter.GetBytes((ushort)((isFileCompleted ? 1 : 0) | (ushort)Source << 1)),	// b1 - putmode, b2-7 file source
				BitConverter.GetBytes((ushort)b1.Length),		// UserName length
				b1,
				b2,
				BitConverter.GetBytes(offset),
				BitConverter.GetBytes(length)
			);
		}

		public override string ToString()
		{
			return FileName + ", offs=" + Offset.ToString() + ", length=" + Length.ToString() + ", splitTo=" + SplitTo.ToString() + ", sent=" + Sent.ToString() + ", rest=" + Rest.ToString();
		}
	}

	#endregion RequestPutFile
	
	#region GetFileItem & ResponseFileItem

	/// <summary>
	/// Describes one file entry; setting FileName also recomputes Path.
	/// </summary>
	public class GetFileItem
	{
		private string _FileName;

		public int Offset;
		public int Length;

		public DateTime Modified;

		public string User;
		public RObjectType	UserType;
		public int DeviceID;
		public byte[] Data;
		public UserRights	UserRights;

		public object Tag;
		
		
		public string[] Path { get; private set; }

		public string FileName
		{
			get
			{
				return _FileName;
			}
			set
			{
				_FileName	= value;
				// Path holds the directory parts split on either slash, so "a/b/c.txt" gives
				// ["a","b"], a bare "c.txt" gives an empty array, and a null or empty name gives
				// an empty array.
				Path		= string.IsNullOrEmpty(value) ? new string[0] : System.IO.Path.GetDirectoryName(_FileName).Split(new string[] { @"\", "/" }, StringSplitOptions.RemoveEmptyEntries);
			}
		}
		
		public FileSource Source	= FileSource.None;

		protected GetFileItem()
		{
		}

		internal GetFileItem(FileBodyMultiItem from)
		{
			FileName	= from.FileName;
			Offset		= from.Offset;
			Source		= from.Source;
			DeviceID	= from.ID;
			Modified	= from.Modified;
			Tag			= from.Tag;
		}

		internal GetFileItem(string fileName)
		{
			FileName	= fileName;
		}

		/// <summary>
		/// User comes from the inherited name when there is one, otherwise from fromObject. Offset
		/// and Modified come from the parent request, and the long file length is narrowed to int.
		/// </summary>
		internal GetFileItem(RUserFile fileObject, ResponseFileItem parentRequest, string fromObject)
		{
			FileName	= fileObject.FileName;

			Data		= fileObject.Content;
			Offset		= parentRequest.Offset;
			Length		= (int)fileObject.Length;
			User		= string.IsNullOrEmpty(fileObject.InheritedName) ?
				fromObject :
				fileObject.InheritedName;
			UserType	= fileObject.InheritedType;
			Modified	= parentRequest.Modified;
		}
		

		public override string ToString()
		{
			return FileName + ", " + Length.ToString() + ", " + User;
		}
	}

	public class ResponseFileItem : GetFileItem
	{
		public string	Hash;

		public ResponseFileItem()
			: base()
		{
		}
		
		public ResponseFileItem(string userName, string fileName)
		{
			User	= userName;
			FileName	= fileName;
		}

		public override string ToString()
		{
			return $"{FileName} => Length={Length}, DT={Modified.ToString("dd.MM.yyyy HH:mm:ss")} UTC, [{UserType}/{User}]";
		}
	}
	#endregion GetFileItem & ResponseFileItem

	#region RequestFileBody & ResponseFileBody

	/// <summary>
	/// Result of an upload. Offset and Length are copied unchanged from the request, so Length can
	/// still be -1 meaning the whole buffer.
	/// </summary>
	public sealed class ResponsePutFile : ResponseDeleteFile
	{
		public int Offset;
		public int Length;

		internal ResponsePutFile(RequestPutFile from)
			: base(from)
		{
			Offset = from.Offset;
			Length = from.Length;
		}

		public ResponsePutFile() { }
		internal ResponsePutFile(string fileName) : base(fileName) { }

		public override string ToString()
		{
			return FileName + " (" + Length.ToString() + " bytes): " + (IsOK ? "OK" : Result.ToString());
		}
	}

	#region FileBodyMultiple

	/// <summary>
	/// One entry of a multi-file body request. The identity fields are fixed at construction, while
	/// Offset, Length, User and Modified stay writable; GetFileItem maps ID to DeviceID.
	/// </summary>
	internal sealed class FileBodyMultiItem
	{
		internal readonly int		ID;
		internal readonly string	FileName;
		internal readonly FileSource Source;
		internal int				Offset;
		internal int				Length;
		internal string				User;
		internal DateTime			Modified;
		internal readonly object		Tag;

		internal FileBodyMultiItem(string FileName, FileSource Source, int ID, object Tag)
		{
			this.FileName	= FileName;
			this.Source		= Source;
			this.ID			= ID;
			this.Tag		= Tag;
		}

		internal FileBodyMultiItem(string FileName)
		{
			this.FileName	= FileName;
		}
		

		public override string ToString()
		{
			return ID.ToString() + ": " + FileName + ", " + Source.ToString() + ", user=" + User;
		}
	}

	#endregion FileBodyMultiple

	#endregion RequestFileBody & ResponseFileBody

	#endregion File request/response packets

	/// <summary>
	/// User account record: login, password hash, activity window, weekly hour schedule, rights and
	/// serial numbers.
	/// </summary>
	public sealed class ResponseUser
	{
		internal const int	DEVICE_DISABLED = -2147483648;
		
		public string			Login;
		public int[]			Hash;
		public DateTime?		ActiveFrom;
		public DateTime?		ActiveTo;
		public Dictionary<int, bool[]> WeekSchedule;	// 7 days, each with 24 hourly flags
		public UserRights		Rights;

		public int[]				Serials;
		internal ServerFlags		ResponseFlags;

		
		public string	ParentLogin;
		public string	ShortLogin;
		

		private const int DAYS	= 7,
			HOURS = 24;
		

		public override string ToString()
		{
			return Login + ": Serials=" + (Serials?.Length ?? 0).ToString();
		}
		
		
		/// <summary>
		/// The default schedule allows every hour of all seven days.
		/// </summary>
		public ResponseUser()
		{
			WeekSchedule	= new Dictionary<int, bool[]>();
			
			for (int i = 0; i < DAYS; i++)
				WeekSchedule.Add(i, Enumerable.Range(0, HOURS).Select(p => true).ToArray());
		}

		/// <summary>
		/// Reads the account fields in wire order from the socket. Each read advances the stream,
		/// so the order and widths here must match the server.
		/// </summary>
		internal ResponseUser(System.Net.Sockets.Socket sck)
		{
			int
			flag	= sck.ReadInt32();
			byte
			pacSizeWithRights= sck.ReadBytes(1)[0];
				ResponseFlags	= (ServerFlags)sck.ReadInt16();
			// The length prefix counts bytes of UTF-16 text, so it is halved to get characters: 10
			// bytes give 5 characters.
			Login	= sck.ReadUnicodeString(sck.ReadInt16() / 2);
			// Five ints hold 20 bytes, the size of the SHA-1 hash that MakeHash produces.
			Hash	= new int[5];
				for (int i = 0; i < Hash.Length; i++)
					Hash[i] = sck.ReadInt32();

			int
			activeFrom		= sck.ReadInt32();
				// A non-positive value leaves the bound null; a positive one is seconds after
				// DT_FROM.
				if (activeFrom > 0)
					ActiveFrom	= DataLoaderBase.DT_FROM.AddSeconds(activeFrom);

			int
			activeTo		= sck.ReadInt32();
				if (activeTo > 0)
					ActiveTo	= DataLoaderBase.DT_FROM.AddSeconds(activeTo);
			
				// 168 bytes is one flag byte for each of 7 days × 24 hours.
				WeekSchedule	= scheduleFromByteArray(sck.ReadBytes(168));
				Rights			= (UserRights)sck.ReadInt32();
			
			int
			serialsLen		= sck.ReadInt32();
			
			// The length field is in bytes, so 12 means three 4-byte serials.
			Serials	= new int[serialsLen / 4];

			ParentLogin		= getParentUser();
			ShortLogin		= getShortUser();
		}
		
		
		/// <summary>
		/// The bytes are day-major, with index day*24+hour, so byte 30 is day 1, hour 6. Any
		/// non-zero byte counts as allowed, and buff needs at least 168 bytes.
		/// </summary>
		internal static Dictionary<int, bool[]> scheduleFromByteArray(byte[] buff)
		{
			Dictionary<int, bool[]>
			result	= new Dictionary<int, bool[]>();

			bool[]
			rr;

			for(int i = 0; i < DAYS; i++)
			{
				rr	= new bool[HOURS];
				
				for (int j = 0; j < HOURS; j++)
					rr[j]	= buff[i * HOURS + j] > 0;

				result.Add(i, rr);
			}

			return result;
		}

		/// <summary>
		/// Part after the first '@': "user@org" gives "org"; a login with no '@' gives "".
		/// </summary>
		private string getParentUser()
		{
			if (string.IsNullOrEmpty(Login))
				return "";
			
			else
			{

				int i	= Login.IndexOf("@");

				if (i < 0)
					return "";
				
				else
					return Login.Substring(i + 1, Login.Length - i - 1);
			}
		}

		/// <summary>
		/// Part before the first '@': "user@org" gives "user"; a login with no '@' is returned
		/// whole.
		/// </summary>
		private string getShortUser()
		{
			if (string.IsNullOrEmpty(Login))
				return "";
			
			else
			{
				int i	= Login.IndexOf("@");

				if (i < 0)
					return Login;
				
				else
					return Login.Substring(0, i);
			}
		}
		
		/// <summary>
		/// Inverse of scheduleFromByteArray, writing 1 or 0 per hour. WeekSchedule must have keys 0
		/// to 6 with at least 24 flags each, or the lookups throw.
		/// </summary>
		internal byte[] ScheduleToBytes()
		{
			byte[] bs	= new byte[DAYS * HOURS];

			for (int i = 0; i < DAYS; i++)
			{
				for (int j = 0; j < HOURS; j++)
					bs[i * HOURS + j]	= WeekSchedule[i][j] ? (byte)1 : (byte)0;
			}


			return bs;
		}
		

		/// <summary>
		/// Hashes the UTF-16 bytes of the password with SHA-1 and returns five ints. Each int reads
		/// its four hash bytes big-endian: bytes 01 02 03 04 become 0x01020304. The double byte
		/// swap gives that result on hosts of either endianness.
		/// </summary>
		public static int[] MakeHash(string pass)
		{
			byte[] pb	= System.Text.Encoding.Convert(System.Text.Encoding.Default, System.Text.Encoding.Unicode, System.Text.Encoding.Default.GetBytes(pass));
			byte[] hs	= System.Security.Cryptography.SHA1.Create().ComputeHash(pb);
			
			int[] result= new int[hs.Length / 4];
			
			for(int i = 0; i < result.Length; i++)
			{
				uint tmp;

				result[i]	= BitConverter.ToInt32(
					new byte[4] {
						(byte)((tmp = BitConverter.ToUInt32(hs, i * 4)) >> 24),
						(byte)((tmp >> 16) & 0xFF),
						(byte)((tmp >> 8) & 0xFF),
						(byte)(tmp & 0xFF)
				}, 0);
			}

			return result;
		}
	}
}
