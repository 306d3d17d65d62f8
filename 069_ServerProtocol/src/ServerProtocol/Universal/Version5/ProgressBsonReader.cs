/*
 * JSON reader that wraps a BsonReader reading from a ProgressBinaryReader over a ProgressStream,
 * so BSON can be parsed while a download reports progress. Nearly every member passes straight to
 * the inner BsonReader. ProgressEventEnabled only marks ReadAsBytes calls for progress, and
 * ProgressDelegate is pushed down through the binary reader to the stream, so this reader turns
 * progress on only around ReadAsBytes.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;

namespace ServerProtocol.Universal.Version5
{
	internal class ProgressBsonReader : JsonReader
	{
		// ReSharper disable once InconsistentNaming
		private readonly BsonReader _bsonReader;
		private readonly ProgressBinaryReader _progressBinaryReader;
		private InternalProgressDelegate _progressDelegate;

		/// <summary>
		/// Setting this does not touch the stream; it only decides whether ReadAsBytes turns
		/// progress on for its duration.
		/// </summary>
		public bool ProgressEventEnabled { get; set; }

		public InternalProgressDelegate ProgressDelegate
		{
			get => _progressDelegate;
			set
			{
				_progressDelegate = value;
				// The delegate travels from this reader to the binary reader to the stream, where
				// the stream hands it to its read helper.
				_progressBinaryReader.ProgressDelegate = _progressDelegate;
			}
		}

		public ProgressBsonReader(ProgressStream stream)
		{
			_progressBinaryReader = new ProgressBinaryReader(stream);
			_bsonReader = new BsonReader(_progressBinaryReader);
		}

		public ProgressBsonReader(ProgressStream stream, bool readRootValueAsArray,
			DateTimeKind dateTimeKindHandling)
		{
			_progressBinaryReader = new ProgressBinaryReader(stream);
			_bsonReader = new BsonReader(_progressBinaryReader, readRootValueAsArray, dateTimeKindHandling);
		}

		/// <summary>
		/// With the flag on, the binary reader's switch, which is the stream's switch, is set for
		/// this call and cleared in finally, so the bytes read beneath it report progress and later
		/// reads do not.
		/// </summary>
		public override byte[] ReadAsBytes()
		{
			if (!ProgressEventEnabled)
			{
				return base.ReadAsBytes();
			}

			try
			{
				_progressBinaryReader.ProgressEventEnabled = true;
				return base.ReadAsBytes();
			}
			finally
			{
				_progressBinaryReader.ProgressEventEnabled = false;
			}
		}

		public void Dispose()
		{
			((IDisposable)_bsonReader).Dispose();
		}

		public override int? ReadAsInt32()
		{
			return _bsonReader.ReadAsInt32();
		}

		public override string ReadAsString()
		{
			return _bsonReader.ReadAsString();
		}

		public override double? ReadAsDouble()
		{
			return _bsonReader.ReadAsDouble();
		}

		public override bool? ReadAsBoolean()
		{
			return _bsonReader.ReadAsBoolean();
		}

		public override decimal? ReadAsDecimal()
		{
			return _bsonReader.ReadAsDecimal();
		}

		public DateTime? ReadAsDateTime()
		{
			return _bsonReader.ReadAsDateTime();
		}

		public override DateTimeOffset? ReadAsDateTimeOffset()
		{
			return _bsonReader.ReadAsDateTimeOffset();
		}

		public void Skip()
		{
			_bsonReader.Skip();
		}

		private new bool CloseInput
		{
			get => _bsonReader.CloseInput;
			set => _bsonReader.CloseInput = value;
		}

		/// <summary>
		/// Members declared with new hide the JsonReader members of the same name instead of
		/// overriding them, so they reach the inner BsonReader only when called through a
		/// ProgressBsonReader reference; through a JsonReader reference the base values apply.
		/// </summary>
		public new bool SupportMultipleContent
		{
			get => _bsonReader.SupportMultipleContent;
			set => _bsonReader.SupportMultipleContent = value;
		}

		public override char QuoteChar => _bsonReader.QuoteChar;

		public new DateTimeZoneHandling DateTimeZoneHandling
		{
			get => _bsonReader.DateTimeZoneHandling;
			set => _bsonReader.DateTimeZoneHandling = value;
		}

		public new DateParseHandling DateParseHandling
		{
			get => _bsonReader.DateParseHandling;
			set => _bsonReader.DateParseHandling = value;
		}

		public new FloatParseHandling FloatParseHandling
		{
			get => _bsonReader.FloatParseHandling;
			set => _bsonReader.FloatParseHandling = value;
		}

		public new string DateFormatString
		{
			get => _bsonReader.DateFormatString;
			set => _bsonReader.DateFormatString = value;
		}

		public new int? MaxDepth
		{
			get => _bsonReader.MaxDepth;
			set => _bsonReader.MaxDepth = value;
		}

		public override JsonToken TokenType => _bsonReader.TokenType;

		public override object Value => _bsonReader.Value;
		
		public override Type ValueType => _bsonReader.ValueType;

		public override int Depth => _bsonReader.Depth;

		public override string Path => _bsonReader.Path;
		
		protected new CultureInfo Culture
		{
			get => _bsonReader.Culture;
			set => _bsonReader.Culture = value;
		}

		/// <summary>
		/// Token reading is delegated entirely, so TokenType, Value and Depth above describe the
		/// inner reader's current token.
		/// </summary>
		public override bool Read()
		{
			return _bsonReader.Read();
		}

		public override void Close()
		{
			_bsonReader.Close();
		}

		public bool ReadRootValueAsArray
		{
			get => _bsonReader.ReadRootValueAsArray;
			set => _bsonReader.ReadRootValueAsArray = value;
		}

		public DateTimeKind DateTimeKindHandling
		{
			get => _bsonReader.DateTimeKindHandling;
			set => _bsonReader.DateTimeKindHandling = value;
		}
	}
}
