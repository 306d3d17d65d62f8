// Stand-in for the tachograph card downloader (Tacho.Downloader: reads a driver card's files through a PC/SC card
// reader into a .ddd file), a device that can't be had here: it lists the card readers (this machine has none) and a
// read reports that no card is present, as the downloader does for an empty reader. It reads no card and makes no data.
using System;
using System.Collections.Generic;
using System.IO;

namespace Tacho.Downloader
{
	/// <summary>The card's elementary files the downloader reports progress on.</summary>
	public enum EFID
	{
		ICC = 0x0002,
		IC = 0x0005,
		ApplicationIdentification = 0x0501,
		CardCertificate = 0xC100,
		CACertificate = 0xC108,
		Identification = 0x0520,
		CardDownload = 0x050E,
		DrivingLicenceInfo = 0x0521,
		EventsData = 0x0502,
		FaultsData = 0x0503,
		DriverActivityData = 0x0504,
		VehiclesUsed = 0x0505,
		Places = 0x0506,
		CurrentUsage = 0x0507,
		ControlActivityData = 0x0508,
		SpecificConditions = 0x0522,
	}

	public enum TA_CardType
	{
		Unknown,
		DriverCard,
		WorkshopCard,
		ControlCard,
		CompanyCard,
	}

	/// <summary>How a read ended.</summary>
	public enum DDDEventType
	{
		NoCardPresent,
		Downloaded,
	}

	public class CardHolder
	{
		public string FirstName { get; set; }
		public string LastName { get; set; }
	}

	public class CardInfo
	{
		public string ID { get; set; }
	}

	public class CardIdentification
	{
		public CardHolder Holder { get; set; } = new CardHolder();
		public CardInfo Card { get; set; } = new CardInfo();
	}

	/// <summary>The files read from the card, in the order read; ToDDDFile writes them as a .ddd file (tag, length, data).</summary>
	public class DDDBlocks : List<KeyValuePair<EFID, byte[]>>
	{
		public byte[] ToDDDFile()
		{
			using (var stream = new MemoryStream())
			{
				foreach (var block in this)
				{
					var data = block.Value ?? new byte[0];
					stream.WriteByte((byte)((int)block.Key >> 8));
					stream.WriteByte((byte)block.Key);
					stream.WriteByte(0);
					stream.WriteByte((byte)(data.Length >> 8));
					stream.WriteByte((byte)data.Length);
					stream.Write(data, 0, data.Length);
				}
				return stream.ToArray();
			}
		}
	}

	public class DDDFileDownloadResult
	{
		public DDDEventType Result { get; set; }
		public CardIdentification Identification { get; set; }
		public DDDBlocks Blocks { get; set; } = new DDDBlocks();
	}

	/// <summary>Asks for the card's PIN, given what the card says of itself.</summary>
	public delegate string PinCodeRequest(TA_CardType cardType, string cardId, DateTime creationDateTime, string holderFirstName, string holderLastName, string serialNumber, int version);

	public delegate void FileDownloaderProgress(EFID eid, int value, int progress);

	public class DDDFileDownloader
	{
		public DDDFileDownloader(string readerName)
		{
			ReaderName = readerName;
		}

		public string ReaderName { get; }

		/// <summary>Raised for each file read from the card.</summary>
#pragma warning disable CS0067
		public event FileDownloaderProgress OnFileDownloaderProgress;
#pragma warning restore CS0067

		/// <summary>The card readers of this machine: none.</summary>
		public static string[] EnumReaders() => new string[0];

		/// <summary>Reads the card in the reader: this machine has no reader, so no card is present.</summary>
		public DDDFileDownloadResult Read(PinCodeRequest pinCodeRequest) => new DDDFileDownloadResult { Result = DDDEventType.NoCardPresent };
	}
}
