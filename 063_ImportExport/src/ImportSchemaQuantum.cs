/*
 * Imports a schema from a ZIP archive that may also hold only elements for an organization that
 * already exists. Entries are read from the archive first; then a single transaction imports or
 * finds the organization, imports each kind of element present, copies stored organization
 * settings and replaces its properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.IO;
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
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using AG = ZennoDor.Modules.DeviceDataHandler;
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
    public class ImportSchemaQuantum : ImportSchemaBase
    {
        public ImportSchemaQuantum(DBLayer.Interfaces.IUserInfo user, string clientVersion) : base(user, clientVersion)
        {
        }

        public GarraTix.Classes.SchemaOperationResult Import(Guid? targetUID, Stream stm)
        {
            logger.Warn("Import/Schema [{0}]: Import schema from quantum ZIP file ({1} bytes)", targetUID ?? Guid.Empty, stm.CanSeek ? stm.Length.ToString() : "?");
            var start = DateTime.Now;
            GetFromZipResult entries;
            // The archive is read and closed before the transaction begins.
            using (var zip = ReadZip(stm))
                entries = new GetFromZipResult(zip, targetUID);

            DBOrg org;
            using (var storage = GlobalSettings.Container.Resolve<DBStorage>(IfUnresolved.Throw))
                org = storage.InTransaction(tr =>
                {

                    // Without a schema entry the existing organization with the entry UID is used
                    // instead; if neither exists the import throws and nothing is written.
                    var schemaName = Shared.Validators.ThrowIfNull((entries.Schema != null ? importSchema(tr, null, entries.Schema.fromZip(), entries.UID) : tr.Orgs.FirstOrDefault(p => p.UID == entries.UID)),"Schema not found");
                    // Each element kind is imported only when the archive holds entries of that
                    // kind.
                    if (entries.Devices.Any()) importDevices(tr, schemaName, elementLoader.Load(entries.Devices));
                    if (entries.Geofences.Any()) importElements<DBGeoObject>(tr, schemaName, elementLoader.Load(entries.Geofences));
                    if (entries.Drivers.Any()) importElements<DBDriver>(tr, schemaName, elementLoader.Load(entries.Drivers));
                    if (entries.Implements.Any()) importElements<DBImplement>(tr, schemaName, elementLoader.Load(entries.Implements));
                    if (entries.Tasks.Any()) importElements<DBTask>(tr, schemaName, elementLoader.Load(entries.Tasks));

                    logger.Info("Import/Schema [{0}]: commit, {1} ms", schemaName.ID, (int) DateTime.Now.Subtract(start).TotalMilliseconds);
                    schemaName.SyncLast = null;
                    schemaName.SyncRevision = 0;

                    // Besides CopyTo, three settings are assigned explicitly from the stored
                    // object.
                    if (entries.StoredObject != null)
                    {
                        entries.StoredObject?.CopyTo(schemaName, true);
                        schemaName.CarStateColors = entries.StoredObject.CarStateColors;
                        schemaName.CacheSettings = entries.StoredObject.CacheSettings;
                        schemaName.ExternalServices = entries.StoredObject.ExternalServices;
                    }
                    tr.Update(schemaName);
                    // Organization changes are saved before its properties are replaced.
                    tr.SaveChanges();

                    if (entries.StoredProperties != null)
                    {
                        logger.Info("Import/Schema [{0}]: import properties", schemaName.ID);
                        // remove and replace old properties
                        tr.OrgProperties.Where(p => p.UID==schemaName.UID).DeleteByQuery();
                        // IDs are reset to 0 so the stored properties are inserted as new rows,
                        // bound to the target organization's UID.
                        foreach (var item in entries.StoredProperties) { item.ID = 0; item.UID = schemaName.UID; }
                        tr.Save(entries.StoredProperties, true);
                    }
                    return schemaName;

                });
            logger.Info("Import/Schema [{0}]: completed, {1} ms", org.ID, (int) DateTime.Now.Subtract(start).TotalMilliseconds);
            return new GarraTix.Classes.SchemaOperationResult(true) {ServerVersion = WebConsts.CurrentVersionText, ID = org.ID, UID = org.UID, Name = org.Name};
        }
    }
    
}
