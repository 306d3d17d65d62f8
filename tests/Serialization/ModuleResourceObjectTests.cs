using System;
using System.Collections.Generic;
using System.IO;
using GarraTix;
using MsgPack.Serialization;
using Xunit;

namespace Tests.Serialization
{
    public class ModuleResourceObjectTests
    {
        /// <summary>001's module resources packed and unpacked with the MessagePack context the code registers (Map, native DateTime).</summary>
        [Fact]
        public void ModuleResourceObject_PackUnpack_KeepsSortedTextsLookupsAndRuntimeTypedTemplates()
        {
            var resources = new ModuleResourceObject(null)
            {
                Values = new SortedDictionary<string, SortedDictionary<string, string[]>>
                {
                    ["Form1"] = new SortedDictionary<string, string[]> { ["b"] = new[] { "B1" }, ["a"] = new[] { "A1", "A2" } }
                },
                Lookups = new SortedDictionary<string, SortedDictionary<string, object[]>>
                {
                    ["Kinds"] = new SortedDictionary<string, object[]> { ["x"] = new object[] { 3, "three", null } }
                },
                UserControlNames = new[] { "Panel1" },
                templates = new Dictionary<string, DateTime> { ["created"] = new DateTime(2026, 1, 2, 3, 4, 5, 6, DateTimeKind.Local) }
            };
            var context = new SerializationContext
            {
                SerializerOptions = { DisableRuntimeCodeGeneration = true },
                DefaultDateTimeConversionMethod = DateTimeConversionMethod.Native,
                SerializationMethod = SerializationMethod.Map
            };
            var serializer = MessagePackSerializer.Get<ModuleResourceObject>(context);

            var stream = new MemoryStream();
            serializer.Pack(stream, resources);
            stream.Position = 0;
            var loaded = serializer.Unpack(stream);

            Assert.Equal(new[] { "a", "b" }, loaded.Values["Form1"].Keys);
            Assert.Equal(new[] { "A1", "A2" }, loaded.Values["Form1"]["a"]);
            Assert.Equal(new object[] { 3, "three", null }, loaded.Lookups["Kinds"]["x"]);
            Assert.Null(loaded.Controls);
            Assert.Equal(new[] { "Panel1" }, loaded.UserControlNames);
            var created = Assert.IsType<Dictionary<string, DateTime>>(loaded.templates)["created"];
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5, 6), created);
            Assert.Equal(DateTimeKind.Local, created.Kind);
        }
    }
}
