// Stand-in for the DotNetDBF library, which NuGet does not serve here: a writer of dBASE III tables
// (.dbf) with only the members that 035's ToDbfExtenders and PropertyInfoExtenders call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace DotNetDBF
{
	/// <summary>The field types the callers name; each value is the type letter a .dbf field descriptor holds.</summary>
	public enum NativeDbType : byte
	{
		Char = (byte)'C',
		Float = (byte)'F',
		Logical = (byte)'L',
		Numeric = (byte)'N',
	}

	/// <summary>A column of the table: name (at most 10 characters), type, width and decimals.</summary>
	public class DBFField
	{
		public DBFField(string fieldName, NativeDbType type) : this(fieldName, type, type == NativeDbType.Logical ? 1 : 10, 0)
		{
		}

		public DBFField(string fieldName, NativeDbType type, int fieldLength) : this(fieldName, type, fieldLength, 0)
		{
		}

		public DBFField(string fieldName, NativeDbType type, int fieldLength, int decimalCount)
		{
			if (string.IsNullOrEmpty(fieldName) || fieldName.Length > 10)
				throw new ArgumentException("A field name has 1 to 10 characters", nameof(fieldName));
			Name = fieldName;
			DataType = type;
			FieldLength = fieldLength;
			DecimalCount = decimalCount;
		}

		public string Name { get; }

		public NativeDbType DataType { get; }

		public int FieldLength { get; set; }

		public int DecimalCount { get; }
	}

	/// <summary>Collects records and writes them, with the header that describes the fields, to a stream.</summary>
	public class DBFWriter
	{
		private readonly List<object[]> records = new List<object[]>();

		public DBFField[] Fields { get; set; }

		public Encoding CharEncoding { get; set; } = Encoding.ASCII;

		public void AddRecord(object[] values)
		{
			if (Fields == null)
				throw new InvalidOperationException("Fields must be set before records are added");
			if (values == null || values.Length != Fields.Length)
				throw new ArgumentException("A record has one value for each field", nameof(values));
			records.Add(values);
		}

		public void Write(Stream stream)
		{
			var writer = new BinaryWriter(stream);
			int recordLength = 1;
			foreach (var field in Fields)
				recordLength += field.FieldLength;
			DateTime now = DateTime.Now;
			writer.Write((byte)0x03);
			writer.Write((byte)(now.Year - 1900));
			writer.Write((byte)now.Month);
			writer.Write((byte)now.Day);
			writer.Write(records.Count);
			writer.Write((short)(32 + 32 * Fields.Length + 1));
			writer.Write((short)recordLength);
			writer.Write(new byte[20]);
			foreach (var field in Fields)
			{
				var name = new byte[11];
				Encoding.ASCII.GetBytes(field.Name, 0, field.Name.Length, name, 0);
				writer.Write(name);
				writer.Write((byte)field.DataType);
				writer.Write(new byte[4]);
				writer.Write((byte)field.FieldLength);
				writer.Write((byte)field.DecimalCount);
				writer.Write(new byte[14]);
			}
			writer.Write((byte)0x0D);
			foreach (var record in records)
			{
				writer.Write((byte)' ');
				for (int i = 0; i < Fields.Length; i++)
					writer.Write(FormatValue(Fields[i], record[i]));
			}
			writer.Write((byte)0x1A);
			writer.Flush();
		}

		/// <summary>The value as the field's fixed-width bytes: text left-aligned, numbers right-aligned, a missing value blank.</summary>
		private byte[] FormatValue(DBFField field, object value)
		{
			string text;
			bool missing = value == null || value is DBNull;
			switch (field.DataType)
			{
				case NativeDbType.Logical:
					text = missing ? "?" : Convert.ToBoolean(value, CultureInfo.InvariantCulture) ? "T" : "F";
					break;
				case NativeDbType.Numeric:
				case NativeDbType.Float:
					text = missing ? "" : Convert.ToDecimal(value, CultureInfo.InvariantCulture)
						.ToString("F" + field.DecimalCount, CultureInfo.InvariantCulture);
					if (text.Length > field.FieldLength)
						throw new ArgumentException($"The value {text} does not fit the field {field.Name}");
					text = text.PadLeft(field.FieldLength);
					break;
				default:
					text = missing ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
					break;
			}
			var bytes = new byte[field.FieldLength];
			for (int i = 0; i < bytes.Length; i++)
				bytes[i] = (byte)' ';
			byte[] encoded = (field.DataType == NativeDbType.Char ? CharEncoding : Encoding.ASCII).GetBytes(text);
			Array.Copy(encoded, bytes, Math.Min(encoded.Length, bytes.Length));
			return bytes;
		}
	}
}
