/*
 * Imports an organization schema from a ZIP archive into storage inside one transaction. The
 * archive must hold a schema XML entry; device, geofence, driver, implement and task entries are
 * each optional. The schema is imported first because every later step needs the new organization.
 * Geofences come as KML: folders become group records and placemarks become node records. Each
 * record's settings are rebuilt from embedded metadata plus geometry and style taken from the KML.
 * The per-thread XML serializer is created lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Principal;
using System.IO;
using System.Text.RegularExpressions;
using System.Globalization;
using Polenter.Serialization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using NLog;
using DryIoc;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Ionic.Zip;
using EntityFramework.Extensions;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using AG = ZennoDor.Modules.DeviceDataHandler;
using System.Diagnostics;
using BrariNo;
using System.Xml.Serialization;
using MsgPack;
using System.ComponentModel;
using System.Data;
using DBLayer;
using DBLayer.Interfaces;
using System.Data.Common;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using static ImportExport.Extenders;

namespace ImportExport
{
    public class ImportSchemaNonQuantum : ImportSchemaBase
    {
        /// <summary>
        /// One serializer per thread, so concurrent imports never share an instance; each thread
        /// creates its own the first time it parses settings.
        /// </summary>
        [ThreadStatic]
        private static SharpSerializer serializerXml;

        #region constructors
        ///////////////////////////////////////////////////////////
        public ImportSchemaNonQuantum(DBLayer.Interfaces.IUserInfo user, string clientVersion) : base(user, clientVersion)
        {
        }
        #endregion


        #region public methods
        public GarraTix.Classes.SchemaOperationResult Import(Guid targetUID, Stream zipFileStream, string forceName = null)
        {
            logger.Warn("Import/Schema [{0}]: Import schema from quantum ZIP file ({1} bytes)", targetUID, zipFileStream.CanSeek ? zipFileStream.Length.ToString() : "?");
            // An empty target UID is replaced by a fresh one, so the call always creates an
            // organization with a usable identity.
            if (targetUID == Guid.Empty) targetUID = Guid.NewGuid();
            var start = DateTime.Now;
            DBOrg org;
            // All imports and the final save run in one storage transaction, so a throw anywhere
            // leaves nothing partially imported.
            using (var storage = GlobalSettings.Container.Resolve<DBStorage>(IfUnresolved.Throw))
                org = storage.InTransaction(tr =>
                {
                    using (var zip = ReadZip(zipFileStream))
                    {
                        // Suffixes are matched case-insensitively, and ".security.xml" is excluded
                        // because it also ends in ".xml". Only the first match counts, and a
                        // missing schema entry throws before anything is written.
                        var schemaName = Shared.Validators.ThrowIfNull(zip.FirstOrDefault(p => p.FileName.EndsWith(".xml", true,  CultureInfo.InvariantCulture) && !p.FileName.EndsWith(".security.xml", true, CultureInfo.InvariantCulture)),"Can't find schema element");
                        var devicesName = zip.FirstOrDefault(p => p.FileName.EndsWith(".devices.agd", true, CultureInfo.InvariantCulture));
                        var geofencesName = zip.FirstOrDefault(p => p.FileName.EndsWith(".geofences.kml", true, CultureInfo.InvariantCulture));
                        var driversName = zip.FirstOrDefault(p => p.FileName.EndsWith(".drivers.agd", true, CultureInfo.InvariantCulture));
                        var implementsName = zip.FirstOrDefault(p => p.FileName.EndsWith(".implements.agd", true, CultureInfo.InvariantCulture));
                        var tasksName = zip.FirstOrDefault(p => p.FileName.EndsWith(".tasks.agd", true, CultureInfo.InvariantCulture));

                        // Without forceName the organization is named after the entry file name
                        // minus its extension, e.g. "Farm.xml" gives "Farm".
                        var newOrg = importSchema(tr, null, schemaName.fromZip(), targetUID, forceName??Path.GetFileNameWithoutExtension(schemaName.FileName));
                        // Each optional entry is imported only if present, always after the
                        // schema, since every step needs newOrg.
                        if (devicesName != null) importDevices(tr, newOrg, elementLoader.Load(devicesName.fromZip()));
                        if (geofencesName != null) importGeoFences(tr, newOrg, geofencesName.fromZip());
                        if (driversName != null) importElements<DBDriver>(tr, newOrg, elementLoader.Load(driversName.fromZip()));
                        if (implementsName != null) importElements<DBImplement>(tr, newOrg, elementLoader.Load(implementsName.fromZip()));
                        if (tasksName != null) importElements<DBTask>(tr, newOrg, elementLoader.Load(tasksName.fromZip()));

                        logger.Info("Import/Schema [{0}]: commit, {1} ms", newOrg.ID, (int) DateTime.Now.Subtract(start).TotalMilliseconds);
                        // Sync markers are reset so the imported organization starts with no sync
                        // history.
                        newOrg.SyncLast = null;
                        newOrg.SyncRevision = 0;
                        tr.Save(newOrg, true);
                        return newOrg;

                    }
                });
            logger.Info("Import/Schema [{0}]: completed, {1} ms", org.ID, (int) DateTime.Now.Subtract(start).TotalMilliseconds);
            return new GarraTix.Classes.SchemaOperationResult(true) {ServerVersion = WebConsts.CurrentVersionText, ID = org.ID, UID = org.UID, Name = org.Name};
        }

        // PRIVATE METHODS PART
        private ImportResult importGeoFences(DBStorage stg, DBOrg org, byte[] from)
        {
            var start = DateTime.Now;
            logger.Info("Import/{0} [{1}]: begin", typeof(DBGeoObject).Name, org.ID);
            KML.KMLFile alFile;
            // The whole KML byte array is parsed in memory before any records are touched.
            using (var ms = new MemoryStream(from)) alFile = storage.KMLLoad(ms);

            // dst.objects maps UIDs to records; the group and item methods read it to resolve
            // parent IDs and to update rather than duplicate.
            var dst = new Params<DBGeoObject>(org.ID, stg, null);
            var byGroupGroups = new  Dictionary<Guid, ZennoDor.GroupStore>();
            var byGroupElements = new Dictionary<Guid, ZennoDor.ElementStore>();

            // Only top-level folders are walked here, with an empty parent GUID; nested folders
            // and placemarks are reached by recursion.
            foreach (var groupAsFolder in alFile.Items.OfType<KML.KMLFolder>())
                importGeofenceGroup(dst, alFile.Styles, groupAsFolder, Guid.Empty, (uid, settings) => 
                {
                    if (settings is ZennoDor.ElementStore asElement)
                    {
                        if (byGroupElements.ContainsKey(uid) == false) byGroupElements.Add(uid, asElement);
                    }
                    else
                    {
                        if (byGroupGroups.ContainsKey(uid) == false) byGroupGroups.Add(uid, settings);
                    }

                });
            dst.stg.SaveChanges();
            updateProperties(dst);
            // The set is built lazily from every ID in the file, folders and placemarks alike,
            // with duplicates removed.
            dst.dropOrphaned(logger, DBStorage_Objects_Extenders.DeleteItem, () => new HashSet<Guid>(alFile.FlattenWithGroups().Select(p => p.ID).Distinct()));

            // Nodes and groups are counted from storage after the import, so the result includes
            // records that existed before it.
            var ret = new ImportResult(stg.Geos.Count(p => p.IDC == org.ID && p.Type == GarraTix.GroupNodeType.Node), stg.Geos.Count(p => p.IDC == org.ID && p.Type == GarraTix.GroupNodeType.Group));
            // When a root geofence group exists it is renamed to the organization's name.
            stg.GetRootGroup<DBGeoObject>(org.ID).IfNotNull(item => stg.Rename(item, org.Name).SaveChanges());
            logger.Debug("Import/{0} [{1}]: completed, {2} ms", typeof(DBGeoObject).Name, org.ID, (int) DateTime.Now.Subtract(start).TotalMilliseconds);
            return ret;
        }

        private void importGeofenceGroup(Params<DBGeoObject> parms, Dictionary<string, KML.KMLStyle> styles, KML.KMLFolder group, Guid parentGUID, Action<Guid, ZennoDor.GroupStore> postUpdate = null)
        {
            // Top-level folders, with an empty parent GUID, and parents not yet in the map both
            // give a null parent ID.
            var parentNullableID = (parentGUID != Guid.Empty && parms.objects.TryGetValue(parentGUID, out DBGeoObject parentObj))==true ? (int?) parentObj.ID : null;

            // A folder whose UID is already mapped updates that record; otherwise a new group
            // record is created, with ID 0 marking it unsaved.
            if (parms.objects.TryGetValue(group.ID, out DBGeoObject thisObject) == false)
                thisObject = new DBGeoObject() {Type = GarraTix.GroupNodeType.Group, UID = group.ID, IDC = parms.orgId};

            logger.Debug("Import/{4}/grp  [{0}]: [{1}] {2} ({3})", parms.orgId, group.ID, group.Name, thisObject.ID == 0 ? "create" : "update", typeof(DBGeoObject).Name);

            // Group settings come only from the folder's "Settings" metadata; if that is missing
            // or fails to parse, both setting arrays stay null.
            var packKMLSettings = group.Metadata.TryGetValue("Settings", out KML.KMLMetaItem settingsData) ? getSettings<ZennoDor.GroupSettingsStore>(settingsData.Value) : null;
            var settings = new ZennoDor.GroupStore { Name=group.Name.TrimTo(256),GUID=thisObject.UID, ParentGUID=parentGUID, GrpComSettings=packKMLSettings?.GrpComSettings, GrpIndSettings= packKMLSettings?.GrpIndSettings};
            thisObject.ConfigStore = settings.Serialize();

            thisObject.Name = settings.Name;
            thisObject.IDG = parentNullableID;
            // Only new records are added to the map, since existing ones were found there.
            if (thisObject.ID == 0) parms.objects.Add(thisObject.UID, thisObject);
            // The group is saved before its children because they look it up in parms.objects and
            // read its ID as their parent ID.
            parms.stg.Save(thisObject, true);
            foreach (var item in group.Items.OfType<KML.KMLFolder>())
                importGeofenceGroup(parms, styles, item, group.ID, postUpdate);

            // Subfolders are handled before placemarks, so the whole subtree is saved depth-first.
            foreach (var item in group.Items.OfType<KML.KMLGeoObject>())
                importGeofenceItem(parms, styles, item, group.ID, postUpdate);

        }

        private void importGeofenceItem(Params<DBGeoObject> parms, Dictionary<string, KML.KMLStyle> styles, KML.KMLGeoObject item, Guid parentGUID, Action<Guid, ZennoDor.GroupStore> postUpdate = null)
        { 
            // No empty-GUID check here: placemarks are only reached from a folder, so the parent
            // is always the folder just saved.
            var parentNullableID = parms.objects.TryGetValue(parentGUID, out DBGeoObject parentObj) == true ? (int?)parentObj.ID : null;

            if (parms.objects.TryGetValue(item.ID, out DBGeoObject thisObject) == false)
                thisObject = new DBGeoObject() { Type = GarraTix.GroupNodeType.Node, UID = item.ID, IDC = parms.orgId };

            logger.Debug("Import/{4}/item [{0}]: [{1}] {2} ({3})", parms.orgId, item.ID, item.Name, thisObject.ID == 0 ? "create" : "update", typeof(DBGeoObject).Name);

            //settings:
            var packKMLSettings = item.Metadata.TryGetValue("Settings", out KML.KMLMetaItem settingsData) ? getSettings<ZennoDor.ElementSettingsStore>(settingsData.Value) : null;
            // Geometry and style from the KML overwrite the matching slots of any imported
            // settings; other imported slots are kept.
            var settings = new ZennoDor.ElementStore
            {
                Name = item.Name,
                ElmComSettings = updateArrays(packKMLSettings?.ElmComSettings, 2, (newSettings) =>
                {
                    // Slot 0 takes the geometry; slot 1 is always replaced by an empty appearance
                    // object.
                    newSettings[0] = new GarraTix.AutoGRAPHSettings(new AG.GFIndSettings { GeoFence = convertToGeofence(item) });
                    newSettings[1] = new GarraTix.AutoGRAPHSettings(new AG.GFIndSettingsAppearance {  });
                }),
                ElmIndSettings=packKMLSettings?.ElmIndSettings,
                GrpComSettings = updateArrays(packKMLSettings?.GrpComSettings, 4, (newSettings) =>
                {
                    // Slot 3 takes the placemark's style; an unknown style ID leads to the default
                    // style in convertToGeoFenceStyle.
                    newSettings[3] = new GarraTix.AutoGRAPHSettings(new AG.GFStyleSettings { Style = convertToGeoFenceStyle(styles.TryGetValue(item.StyleID, out KML.KMLStyle style) ? style : null) });
                }),
                GrpIndSettings=packKMLSettings?.GrpIndSettings,
                GUID=item.ID, ParentGUID = parentGUID

            };
            thisObject.ConfigStore = settings.Serialize();

            // The stored name is cut to 256 characters, but the name inside the serialized
            // settings is not.
            thisObject.Name = item.Name.TrimTo(256);
            thisObject.IDG = parentNullableID;
            if (thisObject.ID == 0) parms.objects.Add(thisObject.UID, thisObject);
            parms.stg.Save(thisObject, false);
        }


        /// <summary>
        /// Returns default(T) for null or empty content and whenever both parse attempts fail, so
        /// callers must accept null.
        /// </summary>
        private static T getSettings<T>(string xmlContent)
        {
            T ret = default(T);
            if (serializerXml == null) serializerXml = new SharpSerializer(GlobalSettings.getSerializerXmlSettings());
            if (string.IsNullOrEmpty(xmlContent)) return ret;
            try
            {
                // Any text before the first '<' is dropped before parsing; with no '<' the whole
                // string is used.
                int startPos = xmlContent.IndexOf("<");
                ret = (T)serializerXml.Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(xmlContent.Substring(startPos < 0 ? 0 : startPos))));
            }
            catch (Exception ex) {
                try
                {
                    // The fallback sends the text through the default code page and UTF-8 again,
                    // skips bytes before the first '<', converts the rest from the default code
                    // page to UTF-8 and parses once more.
                    byte[] fromCurDomain = System.Text.Encoding.Default.GetBytes(System.Text.Encoding.UTF8.GetString(System.Text.Encoding.Default.GetBytes(xmlContent)));
                    byte[] toUTF8 = System.Text.Encoding.Convert(System.Text.Encoding.Default, System.Text.Encoding.UTF8, fromCurDomain.SkipWhile(c => c != '<').ToArray());
                    ret = (T)serializerXml.Deserialize(new MemoryStream(toUTF8));
                }
                catch(Exception ex2)
                {
                    return default(T);
                }
            }
            return ret;
        }

        /// <summary>
        /// Guarantees a DeviceDataHandler entry whose NewSettings has at least fixArraySize slots,
        /// lets the updater fill it, then replaces every remaining null with an empty
        /// AutoGRAPHSettings.
        /// </summary>
        private ZennoDor.CustomStoreModuleClass[ ] updateArrays(ZennoDor.CustomStoreModuleClass[] settings, int fixArraySize, Action<GarraTix.AutoGRAPHSettings[]> ddhSettingsUpdater)
        {
            var ret = settings != null ? settings.ToList() : null;
            if (ret == null)
            {
                ret = new List<ZennoDor.CustomStoreModuleClass>();
            }
            var retList = ret;

            // An existing entry keyed by the DeviceDataHandler name is reused; otherwise one is
            // created and appended to the list.
            var ddh = retList.FirstOrDefault(p => p.Key == nameof(DeviceDataHandler)) ?? new ZennoDor.CustomStoreModuleClass { Key = nameof(DeviceDataHandler), ClassName = nameof(DeviceDataHandler) }.Apply(p => retList.Add(p));

            if (ddh.NewSettings==null) ddh.NewSettings = new GarraTix.AutoGRAPHSettings[fixArraySize];
            // Longer arrays are kept as they are; shorter ones grow with their elements kept. For
            // example, length 2 with fixArraySize 4 becomes length 4, slots 2 and 3 null until
            // filled.
            if (ddh.NewSettings.Length<fixArraySize)
            {
                var resized = ddh.NewSettings;
                Array.Resize<GarraTix.AutoGRAPHSettings>(ref resized, fixArraySize);
                ddh.NewSettings = resized;
            }
            ddhSettingsUpdater(ddh.NewSettings);
            for(var i=0; i<ddh.NewSettings.Length; i++)
                if (ddh.NewSettings[i]==null) ddh.NewSettings[i] = new GarraTix.AutoGRAPHSettings();

            return retList.ToArray();
        }

        /// <summary>
        /// Polygons keep their holes, polylines map directly and points become circles; any other
        /// KML type gives null.
        /// </summary>
        private GarraTix.AgGeoFence convertToGeofence(KML.KMLGeoObject from)
        {
            if (from is KML.KMLPolygon asPolygon) return new GarraTix.AgGeoFence {
                GeoObjects = new List<GarraTix.AgGeoObject> { new GarraTix.AgGeoObjectPolygon(asPolygon) },
                Holes = asPolygon.Holes != null && asPolygon.Holes.Any() ? asPolygon.Holes.Select<List<KML.KMLSinglePoint>,GarraTix.AgGeoObject>(p => new GarraTix.AgGeoObjectPolygon(p)).ToList() : new List<GarraTix.AgGeoObject>() };
            if (from is KML.KMLPolyline asPolyline) return new GarraTix.AgGeoFence { GeoObjects = new List<GarraTix.AgGeoObject> { new GarraTix.AgGeoObjectPolyline(asPolyline) } };
            if (from is KML.KMLPoint asPoint) return new GarraTix.AgGeoFence { GeoObjects = new List<GarraTix.AgGeoObject> { new GarraTix.AgGeoObjectCircle(asPoint) } };
            return null;
        }
        private GarraTix.AgGeoFenceStyle convertToGeoFenceStyle(KML.KMLStyle style)
        {
            // Without a style the fallback is yellow and red with width 1.
            return style != null ? new GarraTix.AgGeoFenceStyle(style) : new GarraTix.AgGeoFenceStyle(System.Drawing.Color.Yellow, System.Drawing.Color.Red, 1);
        }
        #endregion

    }
    
}
