/*
 * Turns a remote schema and its store info into a list row with the schema ID, display name and
 * last modification time shifted by the offset.
 */
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor;
using DBLayer;
using Newtonsoft.Json;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;


namespace Map.Extensions.Models
{
    public class JRemoteSchemaItem
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public string LastModified { get; set; }
        public bool Linked { get; set; }
        public bool SyncEnabled { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public JRemoteSchemaItem() { }

        public JRemoteSchemaItem(SchemeInfo p, SchemeStoreInfo ssi, TimeSpan UTCOffset)
        {
            ID = p.Id;
            // The name falls back to the schema's Guid string when the caption is null.
            Name = ssi.Caption == null ? p.Id.ToString() : ssi.Caption.ToString();
            // Linked and SyncEnabled are not set here, so they stay false unless assigned after
            // construction.
            LastModified = ssi.Modified.Add(UTCOffset).ToShortDateTimeString();
        }
    }
}
