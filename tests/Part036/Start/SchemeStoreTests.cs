using System;
using System.IO;
using System.Linq;
using ZennoDor;
using ZennoDor.SchemeStorage;
using ZennoDor.UI.SchemeStorage;
using ZennoDor.UI.SchemesSynchronization;
using Xunit;

namespace Tests.Part036.Start
{
    /// <summary>
    /// A new scheme saved and opened again through the program's scheme store (QuantSchemeStorage over the files
    /// content store, as AppBootstrap's CreateSchemeStorage joins them), in a schemes folder of its own.
    /// </summary>
    public class SchemeStoreTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "start-schemes-" + Guid.NewGuid().ToString("N"));

        sealed class Folders : FullSchemeFileNameGenerator
        {
            readonly string dir;
            public Folders(string dir) => this.dir = dir;
            public override string SchemesDir => Path.Combine(dir, "Schemes");
            public override string DesktopDir => Path.Combine(dir, "desktops");
        }

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        [Fact]
        public void NewSchemeIsSavedListedAndOpenedAgain()
        {
            var logger = NLog.LogManager.GetLogger("start-test");
            var folders = new Folders(dir);
            // the scheme list reads each scheme's info with the serializer the program registers (RegisterServices)
            var serializer = new SharpSchemeSerializer(ZennoDor.Classes.GlobalSettings.serializerXmlSettings);
            DryIoc.Registrator.RegisterInstance<ISchemeSerializer>(ZennoDor.Classes.GlobalSettings.Container ??= new DryIoc.Container(), serializer, DryIoc.IfAlreadyRegistered.Replace);
            var storage = new QuantSchemeStorage(logger, folders, new FilesSchemeContentStorage(logger, folders),
                new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(folders)), serializer,
                new ElementSerializer(new MsgPackElementSettingsSerializer(MsgPack.Serialization.MessagePackSerializer.Get<GarraTix.AutoGRAPHSettings[]>(new MsgPack.Serialization.SerializationContext()))));

            // as the start form's new scheme and the save under a name leave it: no modules, no elements yet
            var scheme = new AGScheme("Fleet", Guid.NewGuid()) { UseIndividualCaption = true, IndividualCaption = "Fleet" };
            scheme.SetTimeAttributes();
            var empty = new ElementsStore { Groups = new GroupStore[0], Elements = new ElementStore[0] };
            var opening = new SchemeOpeningResult
            {
                SchemeStore = new SchemeStore(scheme, new SchemeSettingsStore(), null, null, false, null, null, null),
                SecurityStore = new SecurityStore(),
                DevicesStore = empty, GeoFencesStore = empty, DriversStore = empty, ImplementsStore = empty, TasksStore = empty
            };

            Assert.True(storage.Save(scheme.GUID, opening));

            var listed = Assert.Single(storage.GetSchemes());
            Assert.Equal(scheme.GUID, listed.GUID);
            Assert.Equal("Fleet", listed.Caption);
            Assert.True(storage.Exists(scheme.GUID));
            Assert.Equal(scheme.GUID, storage.Load(scheme.GUID).SchemeStore.GUID);

            // "-filepath;fleet" on the command line: the start opens the stored scheme of that name (case aside)
            DryIoc.Registrator.RegisterInstance<ISchemeStorage>(ZennoDor.Classes.GlobalSettings.Container, storage, DryIoc.IfAlreadyRegistered.Replace);
            ZennoDor.UI.Classes.GlobalSettings.CommandLineSchema = "fleet";
            try
            {
                new SchemeOpeningController(null, null, null, null, null, null).ResolveSchemeGuid(null, out Guid opened);
                Assert.Equal(scheme.GUID, opened);
            }
            finally
            {
                ZennoDor.UI.Classes.GlobalSettings.CommandLineSchema = "";
            }
        }
    }
}
