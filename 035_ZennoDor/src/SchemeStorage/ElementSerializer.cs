using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using ZennoDor.Extenders;
#if !FULL
using GarraTix;
#endif

namespace ZennoDor.SchemeStorage;

public partial class ElementSerializer : IElementSerializer
{
    private readonly IElementSettingsSerializer elementSettingsSerializer;
    private readonly GroupInternalSerializer groupSerializer;
    private readonly ElementInternalSerializer elementSerializer;

    public ElementSerializer(IElementSettingsSerializer elementSettingsSerializer)
    {
        if (elementSettingsSerializer is null)
            throw new ArgumentNullException();
        this.elementSettingsSerializer = elementSettingsSerializer;
        groupSerializer = new GroupInternalSerializer(this.elementSettingsSerializer);
        elementSerializer = new ElementInternalSerializer(this.elementSettingsSerializer);
    }

    public byte[] Serialize(GroupStore store)
        => (store.IsGroup() ? groupSerializer : elementSerializer).Serialize(store);

    /// <summary>
    /// Reads what Serialize wrote: the GZip data starts with 0 for a group, 1 for an element.
    /// </summary>
    public GroupStore Deserialize(Stream stream)
    {
        MemoryStream memoryStream = new();
        using (GZipStream gZipStream = new(stream, CompressionMode.Decompress, leaveOpen: true))
            gZipStream.CopyTo(memoryStream);
        memoryStream.Position = 0;
        byte[] kindBytes = new byte[4];
        if (memoryStream.Read(kindBytes, 0, kindBytes.Length) < kindBytes.Length)
            throw new Exception("Невозможно прочитать заголовки!");
        return (kindBytes.GetIntsFromBytes()[0] == 0 ? groupSerializer : elementSerializer).Deserialize(memoryStream);
    }

    private static int CheckedLength(Stream stream, int length, string message)
    {
        if (length < 0 || (stream.CanSeek && length > stream.Length - stream.Position))
            throw new Exception(message);
        return length;
    }

    protected partial class GroupInternalSerializer
    {
        protected readonly IElementSettingsSerializer ElementSettingsSerializer;

        public GroupInternalSerializer(IElementSettingsSerializer elementSettingsSerializer)
        {
            ElementSettingsSerializer = elementSettingsSerializer;
        }

        public virtual GroupStore? Deserialize(MemoryStream stream)
        {
            GroupStore store = new();
            ReadHeaders(store, stream);
            GetSettingStores(stream, out var gcSettings, out var giSettings, out _, out _);
            store.GrpComSettings = gcSettings.ToArray(gcSettings.Count);
            store.GrpIndSettings = giSettings.ToArray(giSettings.Count);
            return store;
        }

        public virtual byte[] Serialize(GroupStore store)
        {
            List<MemoryStream> settingStreams = GetSettingStreams(store);
            try
            {
                using MemoryStream memoryStream = new(GetStartCapacity(store, settingStreams));
                using (GZipStream gZipStream = new(memoryStream, CompressionMode.Compress))
                using (var bw = new BinaryWriter(gZipStream))
                {
                    WriteCommonInfo(store, bw);
                    Write(bw, settingStreams);
                }
                return memoryStream.ToArrayWithoutTime();
            }
            finally
            {
                foreach (Stream settingsStream in settingStreams)
                    settingsStream.Close();
            }
        }

        protected void ReadHeaders(GroupStore store, MemoryStream stream)
        {
            byte[] int32NameBytes = new byte[4];
            if (stream.Read(int32NameBytes, 0, int32NameBytes.Length) < int32NameBytes.Length)
                throw new Exception("Невозможно прочитать заголовки!");
            byte[] nameBytes = new byte[CheckedLength(stream, int32NameBytes.GetIntsFromBytes()[0], "Невозможно прочитать заголовки!")];
            if (stream.Read(nameBytes, 0, nameBytes.Length) < nameBytes.Length)
                throw new Exception("Невозможно прочитать заголовки!");

            byte[] int32GuidBytes = new byte[4];
            if (stream.Read(int32GuidBytes, 0, int32GuidBytes.Length) < int32GuidBytes.Length)
                throw new Exception("Невозможно прочитать заголовки!");
            byte[] guidBytes = new byte[CheckedLength(stream, int32GuidBytes.GetIntsFromBytes()[0], "Невозможно прочитать заголовки!")];
            if (stream.Read(guidBytes, 0, guidBytes.Length) < guidBytes.Length)
                throw new Exception("Невозможно прочитать заголовки!");

            byte[] int32PGuidBytes = new byte[4];
            if (stream.Read(int32PGuidBytes, 0, int32PGuidBytes.Length) < int32PGuidBytes.Length)
                throw new Exception("Невозможно прочитать заголовки!");
            byte[] pGuidBytes = new byte[CheckedLength(stream, int32PGuidBytes.GetIntsFromBytes()[0], "Невозможно прочитать заголовки!")];
            if (stream.Read(pGuidBytes, 0, pGuidBytes.Length) < pGuidBytes.Length)
                throw new Exception("Невозможно прочитать заголовки!");

            store.Name = Encoding.Unicode.GetString(nameBytes);
            store.GUID = new(guidBytes);
            store.ParentGUID = new(pGuidBytes);
        }

        protected void GetSettingStores(MemoryStream stream,
            out List<CustomStoreModuleClass> grpComSettings, out List<CustomSettingsStore> grpIndSettings,
            out List<CustomStoreModuleClass> elmComSettings, out List<CustomSettingsStore> elmIndSettings)
        {
            using BinaryReader br = new(stream, Encoding.Unicode);
            grpComSettings = new();
            grpIndSettings = new();
            elmComSettings = new();
            elmIndSettings = new();
            try
            {
                int lengthCount = br.ReadInt32();
                if (lengthCount < 0 || lengthCount > (stream.Length - stream.Position) / sizeof(long))
                    throw new Exception("Невозможно прочитать настройки!");
                long[] lengths = new long[lengthCount];

                int i = 0;
                while (i < lengths.Length)
                    lengths[i++] = br.ReadInt64();

                foreach (long length in lengths)
                {
                    if (length < 0 || length > stream.Length - stream.Position)
                        throw new Exception("Невозможно прочитать настройки!");
                    using MemoryStream partStream = new(stream.GetBuffer(), (int)stream.Position, (int)length, false);
                    byte[] partTypeNameLengthBytes = new byte[4];
                    if (partStream.Read(partTypeNameLengthBytes, 0, partTypeNameLengthBytes.Length)
                        < partTypeNameLengthBytes.Length)
                        throw new Exception("Невозможно прочитать настройки!");
                    var partType = (SettingsType)BitConverter.ToInt32(partTypeNameLengthBytes, 0);
                    partStream.Position = 0;

                    if (partType is SettingsType.IndividualControl or SettingsType.CommonModuleClass)
                        switch (partType)
                        {
                            case SettingsType.IndividualControl:
                                grpIndSettings.Add(new(ElementSettingsSerializer, partStream));
                                break;

                            case SettingsType.CommonModuleClass:
                                grpComSettings.Add(new(ElementSettingsSerializer, partStream));
                                break;
                        }
                    else
                        switch (partType)
                        {
                            case SettingsType.CommonModuleClass_forElement:
                                elmComSettings.Add(new(ElementSettingsSerializer, partStream));
                                break;

                            case SettingsType.IndividualControl_forElement:
                                elmIndSettings.Add(new(ElementSettingsSerializer, partStream));
                                break;
                        }
                    stream.Seek(length, SeekOrigin.Current);
                }
            }
            catch (EndOfStreamException)
            {
                throw new Exception("Невозможно прочитать настройки!");
            }
            catch (ObjectDisposedException)
            {
                throw new Exception("Невозможно прочитать настройки!");
            }
        }

        protected virtual List<MemoryStream> GetSettingStreams(GroupStore store)
        {
            CustomStoreModuleClass[]? grpComSettings = store.GrpComSettings;
            CustomSettingsStore[]? grpIndSettings = store.GrpIndSettings;
            var settingStreams = new List<MemoryStream>((grpComSettings is not null
                                                            ? grpComSettings.Length : 0)
                                                         + (grpIndSettings is not null
                                                            ? grpIndSettings.Length : 0));
            if (grpComSettings is not null)
            {
                store.GrpComSettings = grpComSettings.OrderBy(a => a.Key).ToArray(grpComSettings.Length);
                settingStreams.AddRange(grpComSettings
                   .Select(a => a.ToStream(ElementSettingsSerializer, SettingsType.CommonModuleClass)));
            }
            if (grpIndSettings is not null)
            {
                store.GrpIndSettings = grpIndSettings.OrderBy(a => a.Key).ToArray(grpIndSettings.Length);
                settingStreams.AddRange(grpIndSettings
                   .Select(a => a.ToStream(ElementSettingsSerializer, SettingsType.IndividualControl)));
            }
            return settingStreams;
        }

        protected virtual void WriteCommonInfo(GroupStore store, BinaryWriter bw)
        {
            bw.Write(store.IsGroup() ? 0 : 1);
            byte[] nameBytes = Encoding.Unicode.GetBytes(store.Name);
            byte[] nameLenghtBytes = BitConverter.GetBytes(nameBytes.Length);
            bw.Write(nameLenghtBytes);
            bw.Write(nameBytes);
            bw.Write(16);
            bw.Write(store.GUID.ToByteArray());
            bw.Write(16);
            bw.Write(store.ParentGUID.ToByteArray());
        }

        protected virtual void Write(BinaryWriter bw, ICollection<MemoryStream> settingStreams)
        {
            bw.Write(settingStreams.Count);
            foreach (var stream in settingStreams)
                bw.Write(stream.Length);
            {
                foreach (MemoryStream stream in settingStreams)
                {
                    stream.Position = 0;
                    stream.WriteTo(bw.BaseStream);
                }
            }
        }

        protected virtual int GetStartCapacity(GroupStore store, List<MemoryStream> settingStreams)
        {
            const int TYPE_SIZE = 4;
            const int FIVE_ARRAY_SIZE = 128;
            int size = TYPE_SIZE + FIVE_ARRAY_SIZE;

            int lenghtArrayLength = 8 * settingStreams.Count;
            int streamsTotalLenght = lenghtArrayLength + (int)settingStreams.Sum(a => a.Length);
            const float FILLAGE = 0.3f;
            size += (int)(streamsTotalLenght * FILLAGE);

            return size;
        }
    }

    protected class ElementInternalSerializer : GroupInternalSerializer
    {
        public ElementInternalSerializer(IElementSettingsSerializer elementSettingsSerializer) : base(elementSettingsSerializer)
        {
        }

        public override GroupStore? Deserialize(MemoryStream stream)
        {
            ElementStore store = new();
            ReadHeaders(store, stream);

            var tuple = ReadKmlSettings(stream);
            KML.KMLBaseObject? kmlObj = tuple.Item1;
            KML.KMLStyle? kmlStyle = tuple.Item2;

            GetSettingStores(stream, out var gcSettings, out var giSettings, out var ecSettings, out var eiSettings);

            if (kmlStyle is not null)
                ElementStore.TransferKmlStyleToSettings(kmlStyle, gcSettings);
            if(kmlObj is not null)
            {
                kmlObj.ParentGUID = store.ParentGUID;
                ElementStore.TransferKmlObjectToSettings(kmlObj, ecSettings);
            }

            store.GrpComSettings = gcSettings.ToArray(gcSettings.Count);
            store.GrpIndSettings = giSettings.ToArray(giSettings.Count);
            store.ElmComSettings = ecSettings.ToArray(ecSettings.Count);
            store.ElmIndSettings = eiSettings.ToArray(eiSettings.Count);

            return store;

        }

        protected Tuple<KML.KMLBaseObject?, KML.KMLStyle?> ReadKmlSettings(Stream stream)
        {
            byte[] count32Bytes = new byte[4];
            if (stream.Read(count32Bytes, 0, count32Bytes.Length) < count32Bytes.Length)
                throw new Exception("Невозможно прочитать объект!");

            byte[] count32Value = new byte[CheckedLength(stream, count32Bytes.GetIntsFromBytes()[0], "Невозможно прочитать объект!")];
            if (stream.Read(count32Value, 0, count32Value.Length) < count32Value.Length)
                throw new Exception("Невозможно прочитать объект!");

            XElement xml = XElement.Parse(Encoding.Unicode.GetString(count32Value));
            KML.KMLBaseObject? kmlObj = (xml.Name.LocalName == "xml") ? default : KML.KMLBaseObject.Parse(xml);

            byte[] count32Bytes_ = new byte[4];
            if (stream.Read(count32Bytes_, 0, count32Bytes_.Length) < count32Bytes_.Length)
                throw new Exception("Невозможно прочитать объект!");

            byte[] count32Value_ = new byte[CheckedLength(stream, count32Bytes_.GetIntsFromBytes()[0], "Невозможно прочитать объект!")];
            if (stream.Read(count32Value_, 0, count32Value_.Length) < count32Value_.Length)
                throw new Exception("Невозможно прочитать объект!");

            XElement xml_ = XElement.Parse(Encoding.Unicode.GetString(count32Value_));
            KML.KMLStyle? kmlStyle = (xml_.Name.LocalName == "xml") ? default : new KML.KMLStyle(xml_);

            return new(kmlObj, kmlStyle);
        }

        protected override List<MemoryStream> GetSettingStreams(GroupStore store)
        {
            ElementStore? elementStore = store as ElementStore;
            var settingStreams = new List<MemoryStream>((store.GrpComSettings is not null
                                                            ? store.GrpComSettings.Length : 0)
                                                         + (store.GrpIndSettings is not null
                                                            ? store.GrpIndSettings.Length : 0)
                                                         + (elementStore?.ElmComSettings is not null
                                                            ? elementStore.ElmComSettings.Length : 0)
                                                         + (elementStore?.ElmIndSettings is not null
                                                            ? elementStore.ElmIndSettings.Length : 0));
            if (store.GrpComSettings is not null)
                settingStreams.AddRange(store.GrpComSettings!.OrderBy(a => a.Key)
                   .Select(a => a.ToStream(ElementSettingsSerializer, SettingsType.CommonModuleClass)));

            if (store.GrpIndSettings is not null)
                settingStreams.AddRange(store.GrpIndSettings!.OrderBy(a => a.Key)
                   .Select(a => a.ToStream(ElementSettingsSerializer, SettingsType.IndividualControl)));

            if (elementStore?.ElmComSettings is not null)
                settingStreams.AddRange(elementStore.ElmComSettings!.OrderBy(a => a.Key)
                   .Select(a => a.ToStream(ElementSettingsSerializer, SettingsType.CommonModuleClass_forElement)));

            if (elementStore?.ElmIndSettings is not null)
                settingStreams.AddRange(elementStore.ElmIndSettings!.OrderBy(a => a.Key)
                   .Select(a => a.ToStream(ElementSettingsSerializer, SettingsType.IndividualControl_forElement)));
            return settingStreams;
        }

        protected override int GetStartCapacity(GroupStore store, List<MemoryStream> settingStreams)
        {
            ElementStore? elementStore = store as ElementStore;
            int basedCapacity = base.GetStartCapacity(store, settingStreams);
            const int KML_SIZE_LIMIT = 1000;
            basedCapacity += (elementStore?.GetKmlBaseObject() is not null) ? KML_SIZE_LIMIT : default;
            basedCapacity += (elementStore?.GetKmlStyle() is not null) ? KML_SIZE_LIMIT : default;
            return basedCapacity;
        }

        protected override void WriteCommonInfo(GroupStore store, BinaryWriter bw)
        {
            base.WriteCommonInfo(store, bw);
            ElementStore? elementStore = store as ElementStore;
            byte[] elementBytes;
            KML.KMLBaseObject? kmlobj = (store is ElementStore el) ? el.GetKmlBaseObject() : default;
            KML.KMLStyle? kmlStyle = elementStore?.GetKmlStyle();
            XElement kmlObjXml = kmlobj?.ToXElement()!
                ?? new XElement("xml");
            elementBytes = Encoding.Unicode.GetBytes(kmlObjXml.ToString(SaveOptions.DisableFormatting));
            byte[] lenghtBytes = BitConverter.GetBytes(elementBytes.Length);
            bw.Write(lenghtBytes);
            bw.Write(elementBytes);
            {
                XElement? xStyleXml = kmlStyle?.ToXElement();
                XElement kmlStyleXml = xStyleXml
                    ?? new XElement("xml");
                elementBytes = Encoding.Unicode.GetBytes(kmlStyleXml.ToString(SaveOptions.DisableFormatting));
            }
            lenghtBytes = BitConverter.GetBytes(elementBytes.Length);
            bw.Write(lenghtBytes);
            bw.Write(elementBytes);
        }
    }
}
