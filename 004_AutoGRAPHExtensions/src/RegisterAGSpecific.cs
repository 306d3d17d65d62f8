/*
 * Configures a DryIoc container and process-wide state for this application, and returns the same
 * container so calls can be chained. It first sets static parallelism limits. It then registers
 * serialization, address base, map, storage and export services, and finally sets up the report
 * engine, which has a separate container of its own. The static limits, the assembly resolver and
 * the report settings apply to the whole process, not just to c.
 */
using System;
using System.IO;
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Classes.Exporters;
using ZennoDor.FastReportsExtFunctions;
using ZennoDor.SchemeStorage;
using DryIoc;
using Maler;
using MsgPack.Serialization;
using NLog;

namespace AutoGRAPH.Extensions
{
    public static class RegisterAGSpecific
    {
        public static IContainer UseAGSpecific(this IContainer c)
        {
            // These limits are static, so every component in the process that reads them shares
            // these values.
            MaxDegreeOfParallelism.CreateValuatorsDeviceDataHandler = 3;
            MaxDegreeOfParallelism.StorageHelpers = 3;
            MaxDegreeOfParallelism.FindIntersectGeofence = 3;
            MaxDegreeOfParallelism.SerializationThreadsCount = 2;
            MaxDegreeOfParallelism.TabularComputingPrms = 2;
            MaxDegreeOfParallelism.TabularComputingFiles = 2;
            MaxDegreeOfParallelism.AreaCalculation = 2;
            MaxDegreeOfParallelism.ElementNodeExtenders = 3;
            MaxDegreeOfParallelism.CreateTrackStatuses = 2;

            // A single shared context has runtime code generation turned off and writes objects as
            // maps keyed by member name; the settings array serializer is built from it once, as a
            // singleton.
            c.UseInstance(new SerializationContext { SerializerOptions = { DisableRuntimeCodeGeneration = true }, SerializationMethod = SerializationMethod.Map });
            c.RegisterDelegate(r => MessagePackSerializer.Get<AutoGRAPHSettings[]>(r.Resolve<SerializationContext>()), Reuse.Singleton);

            c.Register<IElementSettingsSerializer, MsgPackElementSettingsSerializer>(Reuse.Singleton);
            c.RegisterDelegate<ISchemeSerializer>(r => new SharpSchemeSerializer(GlobalSettings.getSerializerXmlSettings()), Reuse.Singleton);
            c.Register<IElementSerializer, ElementSerializer>(Reuse.Singleton);

            c.Register<IAddressBaseProvider, AddressBaseProvider>(Reuse.Singleton);
            // This registration is transient, so every resolve asks the provider again. The
            // settings collection below is null when there is no address base collection, and it
            // needs allowDisposableTransient because DryIoc by default refuses disposable
            // transients.
            c.RegisterDelegate<AddressBaseAga2.IAddressBaseCollection>(r => r.Resolve<IAddressBaseProvider>().GetAddressBaseCollection(), Reuse.Transient);
            c.RegisterDelegate(r => r.Resolve<AddressBaseAga2.IAddressBaseCollection>()?.GetSettingsFindAddressCollection(), setup: Setup.With(allowDisposableTransient: true));

            c.UseInstance<IAddressBaseLoader>(new AddressBaseLoaderStub());
            c.RegisterDelegate<IDataViewerFormatters>(r => new DataViewerFormatters(r.Resolve<ILocale>().LocalizationStorage.CommonFields, r.Resolve<IAddressBaseProvider>()), Reuse.Transient);

            c.Register<IStageHintRenderer, StageHintRendererStub>(Reuse.Singleton);
            c.Register<IMapAdapter, MapAdapter>(Reuse.Singleton);
            c.Register<IAreaPolygonStore, AreaPolygonStoreDB>(Reuse.Singleton);

            // Scoped, so each open scope gets its own instance.
            c.RegisterDelegate(r => new BaseMemberStorage(r.Resolve<ILogger>(), r.Resolve<ILocale>().LocalizationStorage), Reuse.Scoped);

            c.Register<DBLayer.ISystemParams, SystemParams>(Reuse.Singleton);
            c.Register<IVectorRenderFactory, VectorRenderFactory>(Reuse.Singleton);
            c.Register<IObjectExporterFactory, ObjectExporterFactory>(Reuse.Singleton);
            // Each call adds another handler, so calling this method twice registers the resolver
            // twice.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => AssemblyResolver.GetByName(args.Name);
            // The report functions get their own container with async-flow scopes, so
            // registrations made on c are not visible to them; the container is assigned before
            // RegisterFastReportsFunctions runs.
            FastReportsExtFunctions.Container = new Container(scopeContext: new AsyncExecutionFlowScopeContext());

            FastReportsExtFunctions.RegisterFastReportsFunctions();
            // The font list and temporary report files both go to the system temp path.
            FastReport.Utils.Config.FontListFolder = Path.GetTempPath();
            FastReport.Utils.Config.TempFolder = Path.GetTempPath();
            FastReport.Utils.Config.WebMode = true;
            return c;
        }
    }
}
