/*
 * Wraps one named settings entry and its binary form in this layout: the settings type as a 4-byte
 * int, the name's byte count as a 4-byte int, the name in UTF-16, then the settings written by an
 * IElementSettingsSerializer. Serialize builds Content from NewSettings. The byte constructor
 * reads only the name back out, and Deserialize skips the header to read NewSettings.
 */
using System;
using System.IO;
using ZennoDor.Extenders;
using ZennoDor.SchemeStorage;
using GarraTix;

namespace ZennoDor.UI.SchemesSynchronization
{
	public class SettingsSync : StoreSettingsBase
	{
		private string name;
		private SettingsType settingsType;

		/// <summary>
		/// Joins the settings type's text and the name with no separator.
		/// </summary>
		public string Id =>
			SettingsType + Name;
		
		public string Name
		{
			get => name;
			set => name = value;
		}

		public SettingsType SettingsType
		{
			get => settingsType;
			set => settingsType = value;
		}

		public override string Key
		{
			get => Name;
			set => Name = value;
		}

		public byte[] Content;

		protected SettingsSync() {}

		public SettingsSync(byte[] data, SettingsType settingsType)
		{
			Content = data;
			this.SettingsType = settingsType;
			
			using (var stream = new MemoryStream(data))
			{
				// Skips the stored type, which the caller supplies instead; data shorter than 8
				// bytes fails the next read check.
				stream.Seek(4, SeekOrigin.Begin);

				var dataSize = new byte[4];

				if (stream.Read(dataSize, 0, dataSize.Length) < dataSize.Length)
					throw new Exception("Неожиданный размер данных.");

				var length = dataSize.GetIntsFromBytes()[0];
				var nameData = new byte[length];

				if (stream.Read(nameData, 0, nameData.Length) < nameData.Length)
					throw new Exception("Неожиданный размер данных.");

				Name = System.Text.Encoding.Unicode.GetString(nameData);
			}
		}
		
		public SettingsSync(string name, SettingsType settingsType)
		{
			this.Name = name;
			this.SettingsType = settingsType;
		}

		public void Serialize(IElementSettingsSerializer serializer)
		{
			var resultStream = new MemoryStream();
			var settingsTypeData = BitConverter.GetBytes((int)SettingsType);
			var nameData = System.Text.Encoding.Unicode.GetBytes(Key);
			// The length prefix counts bytes, not characters: a two-letter name gives 4, so the
			// settings begin at offset 12.
			var resultData = BitConverter.GetBytes(nameData.Length);
			resultStream.Write(settingsTypeData, 0, settingsTypeData.Length);
			resultStream.Write(resultData, 0, resultData.Length);
			resultStream.Write(nameData, 0, nameData.Length);
			using (MemoryStream settings = new MemoryStream())
			{
				serializer.Serialize(settings, NewSettings);
				settings.WriteTo(resultStream);
			}
			Content = resultStream.ToArray();
		}

		/// <summary>
		/// Читает настройки (NewSettings) из содержимого: тип настроек, длина и имя, затем сами настройки
		/// </summary>
		public void Deserialize(IElementSettingsSerializer serializer)
		{
			// Without Content, NewSettings is left as it was.
			if (Content == null)
				return;
			using (var stream = new MemoryStream(Content))
			{
				stream.Seek(sizeof(int), SeekOrigin.Begin);
				var dataSize = new byte[sizeof(int)];
				if (stream.Read(dataSize, 0, dataSize.Length) < dataSize.Length)
					throw new Exception("Неожиданный размер данных.");
				// Jumps over the name bytes, leaving the stream at the start of the serialized
				// settings.
				stream.Seek(dataSize.GetIntsFromBytes()[0], SeekOrigin.Current);
				NewSettings = serializer.Deserialize(stream);
			}
		}

		public override string ToString() => $"Id:{Id}) Content:{Content?.Length}";
	}
}
