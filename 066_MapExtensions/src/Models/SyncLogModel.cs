/*
 * Holds the sync log for one tree node, with its ID, node type, name and items. Each item is a
 * compact record of one attempt: result, shifted time, message, organisation name and host. Name
 * and Items start empty rather than null, so an unfilled model still serializes with values.
 */
using AutoGRAPH.Extensions;
using DBLayer;
using Newtonsoft.Json;
using Shared;
using System;
using System.Linq;


namespace Map.Extensions.Models
{
    public class SyncLogModel
    {
        public int ID { get; set; }
        public JSTreeNodeType NodeType { get; set; }
        public string Name { get; set; } = "";
        public JSyncLogItem[] Items { get; set; } = new JSyncLogItem[0];

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public SyncLogModel() { }
        public SyncLogModel(int id, JSTreeNodeType nodeType)
        {
            this.ID = id;
            NodeType = nodeType;
        }
    }


    public class JSyncLogItem
    {
        public int ID { get; set; }
        public bool R { get; set; }
        public JDateTime DT { get; set; }
        public string M { get; set; }
        public string O { get; set; }
        public string H { get; set; }

        /// <summary>
        /// A null message or host becomes an empty string, while orgName is stored as passed.
        /// </summary>
        public JSyncLogItem(DBSyncLog from, string orgName, TimeSpan UTCOffset)
        {
            ID = from.ID;
            DT = new JDateTime(from.DT.Add(UTCOffset));
            R = from.Result;
            M = from.Message == null ? "" : from.Message;
            O = orgName;
            H = from.Host == null ? "" : from.Host;
        }
    }
}
