using System;
using System.IO;
using System.Linq;
using GarraTix;
using MsgPack.Serialization;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.SchemeStorage;

namespace Tests.Part035
{
    // A scheme as the program stores it (036's scheme storage, bootstrap and backup): the scheme store through
    // SharpSchemeSerializer with GlobalSettings' XML settings, each group and element through ElementSerializer
    // over MsgPackElementSettingsSerializer with the program's MsgPack context.
    public class SchemeStorageTests
    {
        private static readonly ISchemeSerializer SchemeSerializer = new SharpSchemeSerializer(GlobalSettings.serializerXmlSettings);

        private static readonly IElementSerializer ElementSerializer = new ElementSerializer(new MsgPackElementSettingsSerializer(
            MessagePackSerializer.Get<AutoGRAPHSettings[]>(new SerializationContext
            {
                SerializerOptions = { DisableRuntimeCodeGeneration = true },
                DefaultDateTimeConversionMethod = DateTimeConversionMethod.Native,
                SerializationMethod = SerializationMethod.Map
            })));

        private static AutoGRAPHSettings[] Calc(int hours) => new[]
        {
            new AutoGRAPHSettings(new OnlineCalcSettings { previewMode = RecentDataPreviewMode.FromTime, fixedPeriodHours = hours, fromTime = TimeSpan.FromMinutes(90), entriesLimit16bit = 5000 })
        };

        private static void AssertCalc(int hours, StoreSettingsBase store)
        {
            var s = Assert.IsType<OnlineCalcSettings>(Assert.Single(store.NewSettings).Settings);
            Assert.Equal(RecentDataPreviewMode.FromTime, s.previewMode);
            Assert.Equal(hours, s.fixedPeriodHours);
            Assert.Equal(TimeSpan.FromMinutes(90), s.fromTime);
            Assert.Equal(5000, s.entriesLimit16bit);
        }

        private static GroupStore RoundTrip(GroupStore store)
        {
            using (var ms = new MemoryStream(ElementSerializer.Serialize(store)))
                return ElementSerializer.Deserialize(ms);
        }

        [Fact]
        public void SchemeStore_SavedAndLoaded_KeepsIdentityCaptionAndClassSettings()
        {
            var store = new SchemeStore
            {
                GUID = Guid.NewGuid(),
                Created = new DateTime(2026, 1, 2, 3, 4, 5),
                CreatedByVersion = "6.1",
                Caption = new StoreMultiCaption { UseIndividualCaption = true, IndividualCaption = "Fleet" },
                ClassesSettings = new[] { new CustomStoreModuleClass("Handler||handler.dll", Calc(6)) },
                LayoutString = "layout"
            };

            SchemeStore loaded;
            using (var ms = new MemoryStream(SchemeSerializer.Serialize(store)))
                loaded = SchemeSerializer.Deserialize<SchemeStore>(ms);

            Assert.Equal(store.GUID, loaded.GUID);
            Assert.Equal(store.Created, loaded.Created);
            Assert.Equal("6.1", loaded.CreatedByVersion);
            Assert.Equal("Fleet", loaded.Caption.IndividualCaption);
            Assert.Equal("layout", loaded.LayoutString);
            var cls = Assert.Single(loaded.ClassesSettings);
            Assert.Equal("Handler", cls.ClassName);
            Assert.Equal("handler.dll", cls.FileName);
            AssertCalc(6, cls);
        }

        [Fact]
        public void Group_SavedAndLoaded_KeepsNameParentAndGroupSettings()
        {
            var group = new GroupStore
            {
                Name = "Trucks", GUID = Guid.NewGuid(), ParentGUID = Guid.NewGuid(),
                GrpComSettings = new[] { new CustomStoreModuleClass("Handler", Calc(3)) },
                GrpIndSettings = new[] { new CustomSettingsStore("Viewer", Calc(4)) }
            };

            var loaded = RoundTrip(group);

            Assert.True(loaded.IsGroup());
            Assert.Equal(("Trucks", group.GUID, group.ParentGUID), (loaded.Name, loaded.GUID, loaded.ParentGUID));
            var com = Assert.Single(loaded.GrpComSettings);
            Assert.Equal("Handler", com.ClassName);
            AssertCalc(3, com);
            var ind = Assert.Single(loaded.GrpIndSettings);
            Assert.Equal("Viewer", ind.ModuleName);
            AssertCalc(4, ind);
        }

        [Fact]
        public void Element_SavedAndLoaded_ComesBackAsAnElement_WithItsOwnSettingsApartFromTheGroupOnes()
        {
            var element = new ElementStore
            {
                Name = "Truck 7", GUID = Guid.NewGuid(), ParentGUID = Guid.NewGuid(),
                GrpComSettings = new[] { new CustomStoreModuleClass("Handler", Calc(1)) },
                ElmComSettings = new[] { new CustomStoreModuleClass("Handler", Calc(2)) },
                ElmIndSettings = new[] { new CustomSettingsStore("Viewer", Calc(3)) }
            };

            var loaded = Assert.IsType<ElementStore>(RoundTrip(element));

            Assert.Equal(("Truck 7", element.GUID, element.ParentGUID), (loaded.Name, loaded.GUID, loaded.ParentGUID));
            AssertCalc(1, Assert.Single(loaded.GrpComSettings));
            Assert.Empty(loaded.GrpIndSettings);
            AssertCalc(2, Assert.Single(loaded.ElmComSettings));
            var ind = Assert.Single(loaded.ElmIndSettings);
            Assert.Equal("Viewer", ind.ModuleName);
            AssertCalc(3, ind);
        }

        // A device's parameter mapping saved with the element comes back with it
        [Fact]
        public void Element_SavedAndLoaded_KeepsItsParameterMapping()
        {
            var mapping = new ZennoDor.Modules.ParametersMapping.DeviceMappingSettings();
            mapping.Mapping["Tank"] = new ZennoDor.Modules.ParametersMapping.ParamMappingSettings("Tank", "Tank2");
            var element = new ElementStore { Name = "Truck 7", GUID = Guid.NewGuid(), ElmIndSettings = new[] { new CustomSettingsStore("Mapping", new[] { new AutoGRAPHSettings(mapping) }) } };

            var loaded = Assert.IsType<ZennoDor.Modules.ParametersMapping.DeviceMappingSettings>(Assert.Single(Assert.Single(((ElementStore)RoundTrip(element)).ElmIndSettings).NewSettings).Settings);

            Assert.Equal("Tank2", Assert.Single(loaded.Mapping).Value.PrmName);
        }

        [Fact]
        public void StoredDataThatIsNotAnElement_GivesTheHeadersError()
        {
            // compressed, but the name's length runs past the data: the headers are cut short
            var ms = new MemoryStream();
            using (var gz = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Compress, true))
                gz.Write(new byte[] { 0, 0, 0, 0, 100, 0, 0, 0, 65 }, 0, 9);
            ms.Position = 0;
            var ex = Assert.Throws<Exception>(() => ElementSerializer.Deserialize(ms));
            Assert.Equal("Невозможно прочитать заголовки!", ex.Message);
        }

        // The JSON form of a scheme reads back what it writes; a file naming a type that no scheme holds
        // (System.Version, where the reader takes any object) is refused.
        [Fact]
        public void JsonSchemeStore_SavedAndLoaded_KeepsIdentityAndClassSettings()
        {
            var json = new JsonSchemeSerializer();
            var store = new SchemeStore
            {
                GUID = Guid.NewGuid(),
                Caption = new StoreMultiCaption { UseIndividualCaption = true, IndividualCaption = "Fleet" },
                ClassesSettings = new[] { new CustomStoreModuleClass("Handler||handler.dll", Calc(6)) }
            };

            SchemeStore loaded;
            using (var ms = new MemoryStream(json.Serialize(store)))
                loaded = json.Deserialize<SchemeStore>(ms);

            Assert.Equal(store.GUID, loaded.GUID);
            Assert.Equal("Fleet", loaded.Caption.IndividualCaption);
            AssertCalc(6, Assert.Single(loaded.ClassesSettings));
        }

        [Fact]
        public void JsonScheme_NamingATypeNoSchemeHolds_IsRefused()
        {
            var text = "{\"$type\":\"System.Version, mscorlib\",\"Major\":1,\"Minor\":2}";
            using (var ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text)))
                Assert.Throws<Newtonsoft.Json.JsonSerializationException>(() => new JsonSchemeSerializer().Deserialize<object>(ms));
        }

        [Fact]
        public void SchemeSection_HoldingAnotherStore_LoadsAsNull()
        {
            var security = new SecurityStore { ModulesSettings = new CustomSecurityStoreModule[0] };
            using (var ms = new MemoryStream(SchemeSerializer.Serialize(security)))
                Assert.Null(SchemeSerializer.Deserialize<SchemeStore>(ms));
        }
    }
}
