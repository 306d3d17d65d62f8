/*
 * Wraps one settings record as a byte blob: a 4-byte SettingsType, a 4-byte length, that many
 * bytes of UTF-16 key text, then the serializer's payload. The byte constructor reads only the key
 * from the blob into Name. Deserialize reads the key again and hands the rest of the stream to the
 * serializer to fill NewSettings. Serialize writes the same layout back into Content from
 * SettingsType, Key and NewSettings, so Deserialize and Serialize round-trip through Content. Key
 * and Name share one field.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using GarraTix;
using ZennoDor.SchemeStorage;
using ZennoDor.Extenders;

namespace ZennoDor.UI.SchemesSynchronization
{
    public class SettingsSync : StoreSettingsBase
    {
        private string name;

        private SettingsType settingsType;

        public byte[] Content;

        /// <summary>
        /// Combines type and name, so two records with the same name but different SettingsType get
        /// different Ids.
        /// </summary>
        public string Id => $"{SettingsType}{Name}";

        public string Name { get => this.name; set => this.name = value; }
        public SettingsType SettingsType { get => this.settingsType; set => this.settingsType = value; }

        /// <summary>
        /// Key aliases Name, so setting Key in Deserialize replaces Name as well.
        /// </summary>
        public override string Key { get => Name; set => Name = value; }

        protected SettingsSync() { }

        /// <summary>
        /// The stored type prefix is skipped, not read, so the settingsType argument decides
        /// SettingsType even if the blob holds a different value. Content keeps a reference to the
        /// array passed in.
        /// </summary>
        public SettingsSync(byte[] data, SettingsType settingsType)
        {
            Content = data;
            SettingsType = settingsType;

            using (MemoryStream memoryStream = new MemoryStream(data))
            {
                memoryStream.Seek(sizeof(Int32), SeekOrigin.Begin);

                byte[] buf = new byte[4];

                // Fewer than four bytes after the type prefix means the blob is too short to hold
                // the key length.
                if (memoryStream.Read(buf, 0, buf.Length) < buf.Length)
                    throw new Exception("Folder parse exception");
            
                // The length is a byte count, not a character count, so a two-character UTF-16
                // name is stored as 4.
                byte[] name = new byte[buf.GetIntsFromBytes()[0]];
            
                if (memoryStream.Read(name, 0, name.Length) < name.Length)
                    throw new Exception("Folder parse exception");
            
                Name = Encoding.Unicode.GetString(name);
            }
        }

        public SettingsSync(string name, SettingsType settingsType)
        {
            Name = name;
            SettingsType = settingsType;
        }

        /// <summary>
        /// Requires Content to be set. After the key is read, the stream sits at the start of the
        /// settings payload, which is what the serializer receives.
        /// </summary>
        public void Deserialize(IElementSettingsSerializer serializer)
        {
            using (MemoryStream memoryStream = new MemoryStream(Content))
            {
                memoryStream.Seek(sizeof(Int32), SeekOrigin.Begin);

                byte[] buf = new byte[4];

                if (memoryStream.Read(buf, 0, buf.Length) < buf.Length)
                    throw new Exception("Settings items parse exception");
                
                byte[] key = new byte[buf.GetIntsFromBytes()[0]];

                if (memoryStream.Read(key, 0, key.Length) < key.Length)
                    throw new Exception("Settings items parse exception");

                Key = Encoding.Unicode.GetString(key);

                NewSettings = serializer.Deserialize(memoryStream);
            }
        }

        public void Serialize(IElementSettingsSerializer serializer)
        {
            using (var memoryStream = new MemoryStream())
            {
                byte[] buf;

                byte[] key;

                // The type goes first so the layout matches the prefix that the constructor and
                // Deserialize skip.
                buf = BitConverter.GetBytes((int)SettingsType);
                memoryStream.Write(buf, 0, buf.Length);
                
                key = Encoding.Unicode.GetBytes(Key);
                buf = BitConverter.GetBytes(key.Length);
                memoryStream.Write(buf, 0, buf.Length);
                memoryStream.Write(key, 0, key.Length);

                using (MemoryStream settingsMemoryStream = new MemoryStream())
                {
                    // Settings are written to a separate stream and then appended, so the payload
                    // follows the key bytes.
                    serializer.Serialize(settingsMemoryStream, NewSettings);
                    settingsMemoryStream.WriteTo(memoryStream);
                }
                
                Content = memoryStream.ToArray();
            }
        }

        public override string ToString()
        {
            return $"{Id}, Content length: {Content?.Length}";
        }
    }
}
