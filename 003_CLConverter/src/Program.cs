/*
 * Command-line entry point that turns source files into schemes built from a template, then saves
 * them to disk or uploads them. Main first fills the DryIoc container and GlobalSettings with real
 * services and stubs. Then, inside a scope that supplies a Russian locale, it parses and checks
 * the arguments and lists the source files. It picks a disk or web saver and a many-files or
 * one-file converter, loads the template and hands everything to Process. A failed check logs an
 * error and returns without converting.
 */
using AutoGRAPH;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Models;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Classes.Storage;
using CLConverter.SchemaConverter;
using DryIoc;
using NLog;
using NLog.Fluent;
using PerformanceCounters;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CLConverter
{
  class Program
  {
    /// <summary>
    /// Non-private properties of resolved objects are injected, and any that cannot be resolved are
    /// left at their default instead of failing the resolution; scopes follow the async execution
    /// flow.
    /// </summary>
    private static readonly IContainer container = new Container(rules => rules.With(
            propertiesAndFields: PropertiesAndFields.Properties(withPrivate: false, withFinal: true, ifUnresolved: IfUnresolved.ReturnDefault)), scopeContext: new AsyncExecutionFlowScopeContext());
    private static void Main(string[] args)
    {
      // Ends with a directory separator so it can be used as a folder prefix for GlobalSettings
      // and the storage.
      string appDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;



      Logger logger = LogManager.GetLogger("CLConverter");

      GlobalSettings.Container = container;

      GlobalSettings.commonDataFolder = appDir;
      GlobalSettings.modulesFolder = AssemblyCompiler.AssembliesDirectory = appDir;
      // The container registers itself as the IResolver, so resolved services can look up further
      // dependencies through it.
      Registrator.UseInstance<IResolver>(container, container);
      container.UseAGSpecific();
      Map.Extensions.Services.EncryptorRegister.UseEncryptor(container);
      Registrator.UseInstance<NLog.ILogger>(container, logger);

      // Stubs supply empty data or defaults for rendering, allowed organizations and system
      // parameters.
      Registrator.UseInstance<IVectorRenderFactory>(container, new VectorRenderFactoryStub());
      Registrator.UseInstance<DBLayer.Interfaces.IAllowedOrgStore>(container, new AllowedOrgStoreStub());
      Registrator.UseInstance<DBLayer.ISystemParams>(container, new SystemParamsStub());
      Registrator.UseInstance<GarraTix.IStorage>(container, new LocalDiskStorage(logger, GlobalSettings.serializerXmlSettings, GlobalSettings.serializerBinarySettings,
        30, appDir));
      Registrator.UseInstance<IFileTimeSpanLoader>(container, new FileTimeSpanLoader());
      Registrator.UseInstance<GarraTix.Classes.ITimeZoneProvider>(container, new FixedTimeZoneProvider(TimeZoneInfo.Local));
      Registrator.UseInstance<GarraTix.IPhotoStorage>(container, new PhotoStorage(null));
      var db = ConfigurationManager.ConnectionStrings["DBStorage"];
      // Each resolution builds a new read-only DB storage from the 'DBStorage' connection string.
      // Its provider name must match a SupportedDBType member name, or Enum.Parse throws.
      container.RegisterDelegate(r => new DBLayer.DBStorageReadonly(db.ConnectionString, (DBLayer.SupportedDBType)Enum.Parse(typeof(DBLayer.SupportedDBType), db.ProviderName)), Reuse.Transient);

      container.UsePerformanceCounters();

      using (new AutoGRAPH.Extensions.Extenders.LocalScope().Register<GarraTix.ILocale, LocaleImpl>(new LocaleImpl("ru")))
      {
        if (args == null || args.Length == 0)
        {
          Console.WriteLine("Template Generation for sleepcontrol FOC " + Environment.NewLine +
            "-tpl=<template name>:  Name of a template (*.ag)" + Environment.NewLine +
            "-source=<path><files mask>:  Path and mask source file" + Environment.NewLine +
            "-target-dir=<path>: Path to store generated schemes or" + Environment.NewLine +
            "-target-web: Target host, specified in the app.config file" + Environment.NewLine +
            "-card: Adds a card to the settings with a driver" + Environment.NewLine +
            "-target-schema=<cat/name/guid/@ID>: Path to target schema." +
            " If included, the scheme is merged with this scheme and only it is updated or uploaded." +
            " You can set a category ('cat') and a scheme name ('name'), or its guid ('guid'), or ID in server DB ('@ID')" + Environment.NewLine +
            "-delete: Delete target scheme if there is one" + Environment.NewLine +
            "-rename=<new name>: Change filename or scheme name in normal and merge mode" + Environment.NewLine);

          return;
        }
        Arguments arguments = new Arguments(args);

        if (string.IsNullOrEmpty(arguments.TemplateName))
        {
          logger.Error("Parm {0} is empty", Arguments.PARM_TPL);
          return;
        }

        if (string.IsNullOrEmpty(arguments.MaskSource))
        {
          logger.Error("Parm {0} is empty", Arguments.PARM_SOURCE);
          return;
        }
        // A target folder is required only when '-target-web' is absent.
        if (string.IsNullOrEmpty(arguments.TargetDir) && !arguments.TargetWeb)
        {
          logger.Error("Parm {0} is empty", Arguments.PARM_TARGET_DIR);
          return;
        }

        string templatesPath = Path.Combine(appDir, "Templates");
        if (!Directory.Exists(templatesPath))
        {
          logger.Error($"Директория шаблонов не найдена", templatesPath);
          return;
        }

        // The mask is split into a folder and a pattern: 'C:\in\*.ini' gives the folder 'C:\in'
        // and the filter '*.ini'. A mask without a folder part gives an empty folder, which
        // Directory.Exists rejects.
        string sourceDir = Path.GetDirectoryName(arguments.MaskSource);
        string sourceFilter = Path.GetFileName(arguments.MaskSource);
        if (!Directory.Exists(sourceDir))
        {
          logger.Error("Директория источник не найдена", sourceDir);
          return;
        }
        // Only the top folder is searched, and an empty match list still goes on to Process.
        string[] sourceFileNames = Directory.EnumerateFiles(sourceDir, sourceFilter, SearchOption.TopDirectoryOnly).ToArray();
        // A missing or empty 'idRole' setting means 0, and SchemaSaverWeb then sends no priority
        // header; a non-numeric value makes int.Parse throw.
        int idRole = string.IsNullOrEmpty(ConfigurationManager.AppSettings["idRole"]) ? 0 : int.Parse(ConfigurationManager.AppSettings["idRole"]);
        SchemaSaverBase saver;
        // When both switches are given, '-target-web' wins over '-target-dir='.
        if (!arguments.TargetWeb)
          saver = new SchemaSaverDisk(logger, arguments.TargetDir);
        else
          saver = new SchemaSaverWeb(logger, idRole);
        SchemaConvertBase converter;
        if (string.IsNullOrEmpty(arguments.TargetSchema))
          converter = new SchemaConvertToManyFiles(container, logger, saver, arguments.IsDelete, appDir, arguments.UseCard);
        else
          converter = new SchemaConvertToOneFile(container, logger, saver, arguments.IsDelete, appDir, arguments.UseCard);
        SchemeOpeningResult tpl = converter.LoadTemplates(templatesPath, arguments.TemplateName);
        // A null template result ends the run before any source is processed.
        if (tpl == null) return;
        converter.Process(arguments.TargetSchema, sourceFileNames, arguments.RenameTo, tpl);
      }
    }
  }
  /// <summary>
  /// Loader that caches nothing: Load returns an empty array and Save discards its input.
  /// </summary>
  class FileTimeSpanLoaderStub : ZennoDor.Classes.Storage.IFileTimeSpanLoader
  {

    public FileTimeSpanCache[] Load(SearchSourceInfo[] sourcesInfo)
    {
      return new FileTimeSpanCache[0];
    }

    public void Save(SearchSourceInfo[] sourcesInfo, GarraTix.ITimeFiltrationSettings affectTimeSettings)
    {
    }
  }
}
