/*
 * Imports an organization scheme into the database, either from scheme items sent by a server or
 * from a template directory on disk. Both importers run inside one storage transaction and call
 * the inherited steps in the same order: the scheme record first, then devices, then geofences,
 * implements, drivers and tasks. The pre-import actions adjust each element's stored settings
 * before it is saved. GetFromZipResult finds the scheme, the element entries and the optional
 * encrypted database info inside a ZIP archive.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Ionic.Zip;
using GarraTix;
using GarraTix.Classes;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.SerialNumberSelector;
using ZennoDor.SchemeStorage;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPH.Extensions.Models;
using DBLayer;
using DBLayer.Interfaces;
using ServerProtocol.Universal.Version5.SchemeItems;
using EntityFramework.Extensions;
using DryIoc;
using Shared;

namespace ImportExport
{
    /// <summary>
    /// Pre-import action that drops a stored compiled assembly from the DeviceDataHandler settings
    /// when that assembly belongs to a different version.
    /// </summary>
    public class PreImportClearAssemblies : IPreImportAction
    {
        /// <summary>
        /// The version number that the stored settings' INTERNAL_VERSION_ID is compared against.
        /// </summary>
        private readonly int currentAssemblyVersionID;

        internal PreImportClearAssemblies(int currentAssemblyVersionID)
        {
            this.currentAssemblyVersionID = currentAssemblyVersionID;
        }

        public void Invoke(BaseOrganizationItem item, GroupStore store)
        {
            // A store with no DeviceDataHandler settings is left unchanged.
            var drSettings = store.GrpComSettings.GetSettingsByClass<CalcPrmsSettings>("DeviceDataHandler"); if (drSettings == null) return;
            // If the stored version is 3 and the current one is 4, RawAssembly becomes null. If
            // both are 4, the assembly is kept.
            if (drSettings.INTERNAL_VERSION_ID != currentAssemblyVersionID) { drSettings.RawAssembly = null; }
        }
    }

    /// <summary>
    /// Pre-import action that copies the serial number held in a device's settings onto its
    /// database record.
    /// </summary>
    public class PreImportDeviceUpdateSerial : IPreImportAction
    {
        public void Invoke(BaseOrganizationItem item, GroupStore store)
        {
            // Only device items are handled, and only when their store is an ElementStore, because
            // ElmComSettings exists only there.
            if (item.Type != GroupNodeType.Device) return;
            if (!(store is ElementStore elStore)) return;

            //IN CASE OF CURRENT AUTOGRAPH SERIAL NUMBER IS NOT SAME WITH ONE ASSIGNED IN GROUPSTORE
            var snSettings = elStore.ElmComSettings.GetSettingsByClass<DevComSettings>("SerialNumber");
            // With no SerialNumber settings, IDDEV keeps its value. A null serialNumber writes the
            // default of its underlying type. The cast assumes every device item is a DBCar and
            // throws otherwise.
            if (snSettings != null)
            {
                ((DBCar)item).IDDEV = snSettings.serialNumber.GetValueOrDefault();
            }
        }
    }

    /// <summary>
    /// Holds the ZIP entries and the stored database info for one scheme, all resolved once in the
    /// constructor.
    /// </summary>
    class GetFromZipResult
    {
        internal readonly Guid UID;
        internal readonly ZipEntry Schema;
        internal readonly ZipEntry[] Devices;
        internal readonly ZipEntry[] Geofences;
        internal readonly ZipEntry[] Implements;
        internal readonly ZipEntry[] Drivers;
        internal readonly ZipEntry[] Tasks;
        internal readonly DBOrg StoredObject;
        internal readonly DBOrgProperty[] StoredProperties;

        /// <summary>
        /// With no targetUID, the UID is taken from the name of the archive's .info entry.
        /// </summary>
        internal GetFromZipResult(ZipFile zf, Guid? targetUID)
        {
            //Getting necessary metadata from ZIP archive
            if (targetUID == null)
            {
                // The first entry whose extension is .info, in any case, is used. Its name without
                // the extension must parse as a GUID, or FileNotFoundException is thrown.
                ZipEntry infoEntry = zf.FirstOrDefault(p => string.Compare(Path.GetExtension(p.FileName), ".info", StringComparison.InvariantCultureIgnoreCase) == 0).ThrowIfNull("Schema .info file not found");
                if (Guid.TryParse(Path.GetFileNameWithoutExtension(infoEntry.FileName), out Guid containerUID)) targetUID = containerUID;
                else throw new FileNotFoundException("Schema .info file not found");
            }

            // Guid.ToString gives the hyphenated lowercase form, so a UID produces
            // "<that-guid>.xml". The lookup below ignores case.
            string schemeFileName = targetUID.Value.ToString() + ".xml";

            // Throws when the scheme XML is missing, so every later use of Schema can rely on it
            // being non-null.
            Schema = zf.FirstOrDefault(p => string.Compare(p.FileName, schemeFileName, true, CultureInfo.InvariantCulture) == 0).ThrowIfNull($"Schema file {schemeFileName} not found");
            // Element entries are matched by folder prefix and type suffix, ignoring case.
            // "Devices/x.devices.agd" matches, "Devices/x.drivers.agd" does not. With no matches
            // the array is empty, not null.
            Devices = zf.Where(p => p.FileName.StartsWith("Devices", true, CultureInfo.InvariantCulture) && p.FileName.EndsWith(".devices.agd", true, CultureInfo.InvariantCulture)).ToArray();
            Geofences = zf.Where(p => p.FileName.StartsWith("GeoFences", true, CultureInfo.InvariantCulture) && p.FileName.EndsWith(".geofences.agd", true, CultureInfo.InvariantCulture)).ToArray();
            Drivers = zf.Where(p => p.FileName.StartsWith("Drivers", true, CultureInfo.InvariantCulture) && p.FileName.EndsWith(".drivers.agd", true, CultureInfo.InvariantCulture)).ToArray();
            Implements = zf.Where(p => p.FileName.StartsWith("Implements", true, CultureInfo.InvariantCulture) && p.FileName.EndsWith(".implements.agd", true, CultureInfo.InvariantCulture)).ToArray();
            Tasks = zf.Where(p => p.FileName.StartsWith("Tasks", true, CultureInfo.InvariantCulture) && p.FileName.EndsWith(".tasks.agd", true, CultureInfo.InvariantCulture)).ToArray();
            UID = (Guid)targetUID;
            // This extension check is case-sensitive, unlike the others. The entry is optional:
            // without it StoredObject and StoredProperties stay null.
            ZipEntry dbinfoEntry = zf.FirstOrDefault(p => Path.GetExtension(p.FileName) == ".dbinfo");
            if (dbinfoEntry != null)
            {
                try
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        dbinfoEntry.Extract(ms);
                        // The bytes are decrypted with the container's IEncryptor, then gunzipped,
                        // read as UTF-8 and parsed as JSON. The order reverses how the data was
                        // packed.
                        SaveSchemeDBInfo info = Json_Extenders.FromJson<SaveSchemeDBInfo>(Encoding.UTF8.GetString(GlobalSettings.Container.Resolve<DBLayer.Interfaces.IEncryptor>().Decrypt(ms.ToArray()).GZipUnpack()));

                        StoredObject = info.Org;
                        StoredProperties = info.Properties;
                        // Cache settings and state colours are attached only when the info carries
                        // an organization record.
                        if (StoredObject != null)
                        {
                            StoredObject.CacheSettings = info.CacheSettings;
                            StoredObject.CarStateColors = info.CarStateColors;
                        }
                    }
                }catch(Exception ex)
                {
                    // Any failure from extraction, decryption, decompression or parsing becomes a
                    // WebException that keeps the original as its inner exception.
                    throw new WebException("Can't parse .dbinfo file", ex);
                }
            }
        }
    }

    static partial class Extenders
    {
        /// <summary>
        /// Extracts the whole entry into memory and returns its bytes.
        /// </summary>
        [DebuggerStepThrough]
        internal static byte[] fromZip(this ZipEntry entry)
        {
            MemoryStream ms=new MemoryStream();
            entry.Extract(ms);
            ms.Position = 0;
            return ms.ToArray();
        }
    }

    /// <summary>
    /// Imports a scheme whose sections and elements arrive as SchemeItem objects instead of files.
    /// </summary>
    public class ImportSchemaFromAGServer : ImportSchemaBase
    {
        public ImportSchemaFromAGServer(IUserInfo user, string clientVersion) : base(user, clientVersion)
        {
        }

        /// <summary>
        /// Picks the sections of one type and the items whose parent is one of those sections, then
        /// deserializes both. For example, with section A of type Device and section B of type
        /// Driver, an item with ParentId A goes only into the Device store.
        /// </summary>
        private ElementsStore convertItems(SchemeSection[] sections, SchemeItem[] items, SectionType sType)
        {
            SchemeSection[] Sections = sections.Where(p => p.SectionType == sType).ToArray();
            HashSet<Guid> groupPelriMex = new HashSet<Guid>(Sections.Select(p => p.Id));
            // Sections are SchemeItems too, so they are excluded here to keep them out of the
            // element list.
            SchemeItem[] Items = items.Where(p => !(p is SchemeSection) && groupPelriMex.Contains(p.ParentId)).ToArray();

            return new ElementsStore(convertElements<GroupStore, SchemeSection>(Sections), convertElements<ElementStore, SchemeItem>(Items));
        }

        /// <summary>
        /// Deserializes each item's Content with the container's serializer. An object that is not
        /// a T becomes null in the result instead of throwing.
        /// </summary>
        private T[] convertElements<T, IT>(IT[] items) where T : GroupStore where IT : SchemeItem
        {
            IElementSerializer serializer = GlobalSettings.Container.Resolve<IElementSerializer>();
            SchemeItem currentElement = null;
            try
            {
                return items.Select(p => {
                    // Records the item in progress so the error message can name its ContentId and
                    // ParentId. ToArray forces the lazy Select to run inside the try, so its
                    // exceptions are caught here.
                    currentElement = p;
                    return serializer.Deserialize(new MemoryStream(p.Content)) as T; 
                }).ToArray();
            }
            catch (Exception ex)
            {
                throw new WebException($"Can't deserialize [E]: {currentElement?.ContentId} [parentId={currentElement?.ParentId}]: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Builds the scheme record from the Scheme section and adds every element type to it.
        /// Returns the created DBOrg.
        /// </summary>
        public DBOrg Import(
            Guid targetUID,
            SchemeItem[] items,
            int? idgroup = null
            )
        {
            logger.Warn("Import/Schema [{0}]: Import schema from {1} element(s)", targetUID, items.Length);

            // Sections are split out once and reused by every convertItems call below.
            SchemeSection[] sections = items.OfType<SchemeSection>().ToArray();

            DateTime dt = DateTime.Now;
            DBOrg result;
            using (DBStorage storage = GlobalSettings.Container.Resolve<DBStorage>())
            {
                // Every import step runs inside storage.InTransaction, and the record returned by
                // the lambda becomes the result.
                result = storage.InTransaction((tr) =>
                {
                    // Exactly one section of type Scheme is expected. Without one the import
                    // throws before anything is written.
                    SchemeSection SchemeSection = sections.FirstOrDefault(p => p.SectionType == SectionType.Scheme).ThrowIfNull("Section Schema not found");
                    DBOrg baseRecord = importSchema(tr, idgroup, SchemeSection.Content, targetUID);

                    //FIRST, WE IMPORT DEVICES - the reason for is that every next setting (such a drivers, implements, etc) waits for serialNumber to appear
                    importDevices(tr, baseRecord, convertItems(sections, items, SectionType.Device));

                    //NOW, WHEN WE ARE SURE WE ARE OPERATING WITH CORRECT SERIALNUMBER, COMPLETING RECORD
                    importElements<DBGeoObject>(tr, baseRecord, convertItems(sections, items, SectionType.GeoFence));
                    importElements<DBImplement>(tr, baseRecord, convertItems(sections, items, SectionType.Implement));
                    importElements<DBDriver>(tr, baseRecord, convertItems(sections, items, SectionType.Driver));
                    importElements<DBTask>(tr, baseRecord, convertItems(sections, items, SectionType.Task));

                    // The time logged here is measured before the transaction returns. The later
                    // log line also includes the time spent finishing it.
                    logger.Info("Import/Schema [{0}]: commit, {1} ms", baseRecord.ID, (int)DateTime.Now.Subtract(dt).TotalMilliseconds);
                    return baseRecord;
                }
                );
            }

            logger.Info("Import/Schema [{0}]: completed, {1} ms", result.ID, (int)DateTime.Now.Subtract(dt).TotalMilliseconds);
            return result;
         }
    }

    /// <summary>
    /// Imports a scheme from a template folder under the system templates path.
    /// </summary>
    public class ImportSchemaFromTemplate : ImportSchemaBase
    {
        private readonly ISystemPaths systemPaths;

        public ImportSchemaFromTemplate(ISystemPaths systemPaths, IUserInfo user, string clientVersion): base(user, clientVersion)
        {
            this.systemPaths = systemPaths;
        }

        public SchemaOperationResult Import(Guid? templateGUID,
            Guid targetUID,
            string forceName = null)
        {
            // Templates live under <Templates>/Schemes, one folder per template, each named by its
            // GUID.
            string templatePath = Path.Combine(systemPaths.Templates, "Schemes");

            if (templateGUID == null)
            {
                // With no GUID given, the first folder whose name parses as a GUID is used. Other
                // folders map to Guid.Empty and are skipped. If none parse, FirstOrDefault yields
                // Guid.Empty, which the next check catches.
                templateGUID = Directory.EnumerateDirectories(templatePath, "*.*").Select(p => Guid.TryParse(Path.GetFileName(p), out Guid res)? res:Guid.Empty).FirstOrDefault(p=>p!=Guid.Empty);
                if (templateGUID == Guid.Empty)
                {
                    string error = $"Can't find templates at {systemPaths.Templates}";
                    logger.Warn(error);
                    return new SchemaOperationResult(false, error);
                }
            }

            logger.Warn("Import/Schema [{0}]: Import template {1} from {2} ({3})", targetUID, templateGUID, templatePath);

            templatePath = Path.Combine(templatePath, templateGUID.ToString());


            // These four subfolders must exist before anything is written. A missing one returns a
            // failed result instead of throwing. Tasks is not checked here.
            string[] subdirs = new[] { "Devices", "GeoFences", "Drivers", "Implements" };
            foreach (string subdir in subdirs)
            {
                if (!Directory.Exists(Path.Combine(templatePath, subdir)))
                {
                    string error = string.Format("Import [{0}]: Subdirectory '{3}' not found (template={1}, dir={2}), can't import", targetUID, templateGUID, templatePath, subdir);
                    logger.Warn(error);
                    return new SchemaOperationResult(false, error);
                }
            }

            DateTime dt = DateTime.Now;
            DBOrg baseRecord;
            using (DBStorage storage = GlobalSettings.Container.Resolve<DBStorage>())
            {
                baseRecord = storage.InTransaction((tr) =>
                {
                    // The scheme XML is named after the template GUID and sits inside the template
                    // folder. forceName is passed through to the scheme import.
                    DBOrg record = importSchema(tr, null, File.ReadAllBytes(Path.Combine(templatePath,templateGUID + ".xml")), targetUID, forceName);
                    // The subdirs indexes must match the array order above. Devices are imported
                    // first, as in the server import, and here drivers come before implements.
                    importDevices(tr, record, elementLoader.Load(Path.Combine(templatePath, subdirs[0]), ".devices.agd"));
                    importElements<DBGeoObject>(tr, record, elementLoader.Load(Path.Combine(templatePath, subdirs[1]), ".geofences.agd"));
                    importElements<DBDriver>(tr, record, elementLoader.Load(Path.Combine(templatePath, subdirs[2]), ".drivers.agd"));
                    importElements<DBImplement>(tr, record, elementLoader.Load(Path.Combine(templatePath, subdirs[3]), ".implements.agd"));
                    importElements<DBTask>(tr, record, elementLoader.Load(Path.Combine(templatePath, "Tasks"), ".tasks.agd"));
                    logger.Info("Import/Schema [{0}]: commit, {1} ms", record.ID, (int)DateTime.Now.Subtract(dt).TotalMilliseconds);
                    return record;
                }
                );
            }

            logger.Info("Import/Schema [{0}]: completed, {1} ms", baseRecord.ID, (int)DateTime.Now.Subtract(dt).TotalMilliseconds);
            // On success the result carries the current server version and the new record's ID,
            // UID and Name.
            return new SchemaOperationResult(true, null) { ServerVersion = WebConsts.CurrentVersionText, ID = baseRecord.ID, UID = baseRecord.UID, Name = baseRecord.Name };
        }
    }
}
