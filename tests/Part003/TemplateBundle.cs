using System;
using System.IO;
using System.Linq;
using System.Text;
using GarraTix;
using Ionic.Zip;
using MsgPack.Serialization;
using Polenter.Serialization;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.SchemeStorage;

namespace Tests.Part003
{
    /// <summary>
    /// A tiny template bundle as the converter reads it (Templates/&lt;tpl&gt;.bundle): the scheme's store as
    /// &lt;guid&gt;.json by the program's XML serializer, naming the four modules the loading requires by their
    /// module keys (class and name, each with its GUID), and a devices entry by 035's ElementSerializer: the root group the converter imports the setup
    /// files' devices under.
    /// </summary>
    internal static class TemplateBundle
    {
        // 035's element serializer with the settings serializer 004 registers for it (RegisterAGSpecific)
        internal static ElementSerializer Elements() => new ElementSerializer(new MsgPackElementSettingsSerializer(MessagePackSerializer.Get<AutoGRAPHSettings[]>(
            new SerializationContext { SerializerOptions = { DisableRuntimeCodeGeneration = true }, SerializationMethod = SerializationMethod.Map })));

        internal static void Make(string path)
        {
            var store = new SchemeStore
            {
                GUID = Guid.NewGuid(),
                Modules = new[] { "TripsSelector", "DeviceSelector", "DeviceDataBase", "DeviceDataHandler" }
                    .Select(n => new CustomStoreModule { ClassName = n, ModuleName = n, ModuleGuid = Guid.NewGuid() }).ToArray()
            };
            var elements = Elements();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var zip = new ZipFile(Encoding.GetEncoding(1251)))
            using (var scheme = new MemoryStream())
            {
                new SharpSerializer(GlobalSettings.getSerializerXmlSettings()).Serialize(store, scheme);
                zip.AddEntry(store.GUID + ".json", scheme.ToArray());
                zip.AddEntry("devices0", elements.Serialize(new GroupStore { Name = "Devices", GUID = Guid.NewGuid() }));
                zip.Save(path);
            }
        }
    }
}
