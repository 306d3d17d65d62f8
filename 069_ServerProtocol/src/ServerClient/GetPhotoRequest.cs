using Newtonsoft.Json;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;
using ServerProtocol.Universal.Version5;
using System;

namespace ServerClient
{
    /// <summary>
	/// Запрос фото с видеокамер
	/// </summary>
	class PhotoShotsRequest : DeviceId
	{
		/// <summary>
		/// Serialized under "shot_location".
		/// </summary>
		private PhotoSource source;
		/// <summary>
		/// Null until it is set. It is sent as a JSON array under "shots".
		/// </summary>
		private PhotoShot[] infos;

        /// <summary>
        /// Источник информации
        /// </summary>
		[JsonProperty("shot_location")]
		public PhotoSource Source
		{
			get { return source; }
			set { source = value; }
		}

        /// <summary>
        /// Информация по фотографиям
        /// </summary>
		[JsonProperty("shots")]
		public PhotoShot[] Shots
		{
			get { return infos; }
			set { infos = value; }
		}
	}

	/// <summary>
	/// Информация об фото
	/// </summary>
	class PhotoShot
	{
		#region Constructors
		public PhotoShot()
		{ }

		/// <summary>
		/// Copies the four identifying fields. Any other data in PhotoInfo is not carried over.
		/// </summary>
		public PhotoShot(PhotoInfo source)
		{
			this.DisplaySerial = source.DisplaySerial;
			this.Camera = source.Camera;
			this.ShotDateTime = source.ShotDateTime;
			this.ShotNumber = source.ShotNumber;
		}
		#endregion

		#region Properties

		private int displaySerial;
		/// <summary>
		/// Серийный номер устройствы с которого сделан снимок
		/// </summary>
		[JsonProperty("display_serial")]
		public int DisplaySerial
		{
			get { return this.displaySerial; }
			set { this.displaySerial = value; }
		}

		/// <summary>
		/// The address fits in a byte, so values range from 0 to 255.
		/// </summary>
		private byte camera;
		/// <summary>
		/// Адрес камеры, с которой сделан снимок
		/// </summary>
		[JsonProperty("camera_address")]
		public byte Camera
		{
			get { return this.camera; }
			set { this.camera = value; }
		}

		private DateTime shotDateTime;
		/// <summary>
		/// Момент съема
		/// </summary>
		[JsonProperty("shot_date"), JsonConverter(typeof(LocalIsoDateTimeConverter))]
		public DateTime ShotDateTime
		{
			get { return this.shotDateTime; }
			set { this.shotDateTime = value; }
		}

		private int shotNumber;
		/// <summary>
		/// Номер снимка, для одного устройства и адреса камеры
		/// </summary>
		[JsonProperty("shot_number")]
		public int ShotNumber
		{
			get { return this.shotNumber; }
			set { this.shotNumber = value; }
		}
		#endregion
	}
}
