/*
 * Turns a template bundle into a scheme-opening result and prepares converted schemes for saving.
 * LoadTemplates opens the zip and reads the scheme store from the GUID-named JSON entry. It
 * deserializes the per-folder element stores through load. A subclass's Process builds a fresh
 * settings service from that result with createSchema, then runs the saved scheme bytes through
 * fixSchemaSettings before handing them to the saver. The storage and element serializer are
 * resolved once in the constructor and shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Models;
using ZennoDor;
using ZennoDor.SchemeStorage;
using DryIoc;
using Ionic.Zip;
using NLog;

namespace CLConverter.SchemaConverter
{
    abstract class SchemaConvertBase
    {
        protected readonly SchemaSaverBase schemaSaver;
        protected readonly ILogger logger;
        /// <summary>
        /// When true the subclasses delete each processed source file; otherwise they may rename
        /// it.
        /// </summary>
        protected readonly bool isDelete;

        protected readonly string shellFolder;
        /// <summary>
        /// Copied into UseCardField of every import item the subclasses build.
        /// </summary>
        protected readonly bool useCard;

        private readonly IStorage storage;
        private readonly IElementSerializer elementSerializer;

        /// <summary>Загружает и созраняет схему</summary>
        internal abstract void Process(string targetSchema, string[] iniFiles, string renameTo, SchemeOpeningResult sor);

        protected SchemaConvertBase(IResolver resolver, ILogger logger, SchemaSaverBase schemaSaver, bool isDelete, string shellFolder, bool useCard)
        {
            this.schemaSaver = schemaSaver;
            this.logger = logger;
            this.isDelete = isDelete;
            this.shellFolder = shellFolder;
            this.useCard = useCard;

            storage = resolver.Resolve<IStorage>();
            elementSerializer = resolver.Resolve<IElementSerializer>();
        }


        /// <summary>Создаёт схему с переданными параметрами</summary>
        protected GlobalSettingsService createSchema(Guid uid, string schemaName, SchemeOpeningResult sor)
        {
            // A new service is created per call and rooted at shellFolder.
            var gs = new GlobalSettingsService(shellFolder);

            gs.LoadScheme(sor);

            // Set after LoadScheme so the template's name, caption and GUID are replaced by the
            // caller's values.
            gs.CurrentScheme.Name = gs.CurrentScheme.Caption = schemaName;
            gs.CurrentScheme.GUID = uid;

            return gs;
        }

        /// <summary>Загрузить шаблоны</summary>
        internal SchemeOpeningResult LoadTemplates(string templateDirectory, string templateName)
        {
            // The suffix check ignores case: "plant.BUNDLE" is kept as is, while "plant" becomes
            // "plant.bundle".
            if (!templateName.EndsWith(".bundle", true, CultureInfo.InvariantCulture))
                templateName += ".bundle";

            templateName = Path.Combine(templateDirectory, templateName);

            if (!File.Exists(templateName))
            {
                logger.Error("Файл шаблона '{0}' не найден", templateName);
                return null;
            }

            // Entry names in the archive are read with code page 1251.
            using (var archive = new ZipFile(templateName, Encoding.GetEncoding(1251)))
            {
                SchemeStore schemeStore;

                // The scheme store is the first entry whose bare name parses as a GUID and whose
                // extension is exactly ".json", in any folder; other JSON entries are not used
                // here.
                var tasks = archive.FirstOrDefault(p => Guid.TryParse(Path.GetFileNameWithoutExtension(p.FileName), out var result) && Path.GetExtension(p.FileName) == ".json");

                using (var stream = new MemoryStream())
                {
                    tasks?.Extract(stream);

                    // No matching entry, or an empty one, leaves the stream empty and makes the
                    // whole method return null.
                    if (stream.Length == 0)
                        return null;

                    stream.Position = 0;

                    schemeStore = storage.Load<SchemeStore>("", stream, true);
                }


                // Each store is filled from entries whose path begins with its folder prefix, so
                // "devices/a.json" goes to DevicesStore; the desktop layout comes from the scheme
                // store, and the security and desktop view stores start empty.
                return new SchemeOpeningResult
                {
                    TasksStore = load(archive.Where(p => !p.IsDirectory && p.FileName.StartsWith("tasks"))),
                    SchemeStore = schemeStore,
                    DesktopStore = new DesktopStore { LayoutString = schemeStore.LayoutString },
                    DevicesStore = load(archive.Where(p => !p.IsDirectory && p.FileName.StartsWith("devices"))),
                    DriversStore = load(archive.Where(p => !p.IsDirectory && p.FileName.StartsWith("drivers"))),
                    SecurityStore = new SecurityStore(),
                    ImplementsStore = load(archive.Where(p => !p.IsDirectory && p.FileName.StartsWith("implements"))),
                    GeoFencesStore = load(archive.Where(p => !p.IsDirectory && p.FileName.StartsWith("geofences"))),
                    DesktopViewStore = new DesktopStore()
                };
            }
        }

        /// <summary>
        /// Deserializes every given entry and splits the results: objects that are ElementStore
        /// become the elements, everything else becomes the groups.
        /// </summary>
        private ElementsStore load(IEnumerable<ZipEntry> entries)
        {
            var groups = entries.Select(p =>
            {
                using (var stream = new MemoryStream())
                {
                    p.Extract(stream);
                    stream.Position = 0;
                    return elementSerializer.Deserialize(stream);
                }
            }).ToArray();

            var elements = groups.OfType<ElementStore>().ToArray();

            return new ElementsStore(groups.Except(elements).ToArray(), elements);
        }

        /// <summary>Подменяет пути к изображениям в схеме для корректной работы со схемой в этом модуле</summary>
        protected byte[] fixSchemaSettings(byte[] scheme)
        {
            //Подменяем пути к изображениям в схеме
            var ms = new MemoryStream();

            ms.Write(scheme, 0, scheme.Length);
            ms.Position = 0;

            var settingsXml = new XmlDocument();
            // With no resolver the document does not fetch external resources it references.
            settingsXml.XmlResolver = null;
            settingsXml.Load(ms);

            // Every USER_image source is reduced to its file name under Images/Temp, so
            // "C:\pics\logo.png" becomes "Images\Temp\logo.png" on Windows.
            foreach (var imgNode in settingsXml.SelectNodes("//USER_image").Cast<XmlNode>().ToArray())
            {
                var sourceAtt = imgNode.Attributes["Source"];

                sourceAtt.Value = "Images" + Path.DirectorySeparatorChar + "Temp" + Path.DirectorySeparatorChar + Path.GetFileName(imgNode.Attributes["Source"].Value);
            }

            ms = new MemoryStream();
            settingsXml.Save(ms);

            return ms.ToArray();
        }
    }    
}
