/*
 * Data types for version 5 scheme exchanges: the latest scheme revision, a full-access check, a
 * revision-number base for collections, the scheme list, the revision list and a request that
 * carries user and section rights. Newtonsoft.Json attributes map their members to JSON keys.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    /// <summary>
    /// Until set, KeyRevision and Revision read 0, OwnerName and Header read null,
    /// ModificationDateTime reads DateTime.MinValue and IsKeyRevision reads false.
    /// </summary>
    public class LastSchemeRevison:SchemeResponse,ISchemeRevision, ISchemeRevisionNumberProvider, IHasOwnerName, ISchemeLastKeyRevisionNumberProvider
    {
        private int KVKey = 0;
        public int KeyRevision
        {
            get { return KVKey; }
            set { KVKey = value; }
        }
        private int RevisionKey = 0;
        public int Revision
        {
            get { return RevisionKey; }
            set { RevisionKey = value; }
        }

        private string OwnerKey = null;
        public string OwnerName
        {
            get { return OwnerKey; }
            set { OwnerKey = value; }
        }

        private DateTime MDTKey = DateTime.MinValue;
        public DateTime ModificationDateTime
        {
            get { return MDTKey; }
            set { MDTKey = value; }
        }
        private string HeaderKey = null;
        public string Header
        {
            get { return HeaderKey; }
            set { HeaderKey = value; }
        }
        private bool IsKeyRevisionKey = false;
        public bool IsKeyRevision
        {
            get { return IsKeyRevisionKey; }
            set { IsKeyRevisionKey = value; }
        }
    }

    public class SchemeUserFullAccessRightsResult : SchemeResponse
    {
        public SchemeUserFullAccessRightsResult()
        {}


        /// <summary>
        /// Computed from the inherited Result and not stored: it is true only when Result equals
        /// SchemeAccessResult.Ok, and any other value gives false.
        /// </summary>
        public bool HasFullAccess
        {
            get { return Result == SchemeAccessResult.Ok; }
        }
    }
    /// <summary>
    /// Derived collections inherit Revision and KeyRevision as plain auto-properties, which read 0
    /// until assigned.
    /// </summary>
    public abstract class SchemeItemCollectionBase : SchemeResponse, ISchemeRevisionNumberProvider, ISchemeLastKeyRevisionNumberProvider
    {
        protected SchemeItemCollectionBase()
        { }

        /// <summary>
        /// Сборка
        /// </summary>
        public int Revision
        {
            get;
            set;
        }
        public int KeyRevision
        {
            get;
            set;
        }
    }
    public class SchemeList : IMivotixObject, IMivotixName
    {
        /// <summary>
        /// Name and Type are forwarded to this inner object, so their values live there. The field
        /// is readonly, so the inner instance is never replaced.
        /// </summary>
        readonly IMivotixObject MivotixObject = new MivotixObject();
        public string Name
        {
            get { return MivotixObject.Name; }
            set { MivotixObject.Name = value; }
        }

        public ObjectType Type
        {
            get { return MivotixObject.Type; }
            set { MivotixObject.Type = value; }
        }

        /// <summary>
        /// SchemeList does not derive from SchemeResponse, so it declares its own Result under the
        /// key result.
        /// </summary>
        [JsonProperty("result")]
        public SchemeAccessResult Result
        {
            get;
            set;
        }

        /// <summary>
        /// There is no initializer, so Schemes stays null until it is assigned.
        /// </summary>
        [JsonProperty("schemes")]
        public List<SchemeInfo> Schemes
        {
            get;
            set;
        }
    }

    public class SchemeRevisionList : SchemeResponse
    {
        /// <summary>
        /// Revisions is null until it is assigned.
        /// </summary>
        [JsonProperty("revisions")]
        public List<SchemeRevision> Revisions
        {
            get;
            set;
        }
    }
    public class SchemeUserRightsCollection:SchemeRequest
    {
        /// <summary>
        /// Both lists start empty, so callers can add to them without a null check.
        /// </summary>
        public SchemeUserRightsCollection()
        {
            UserRights = new List<MivotixObjectRights>();
            SectionRightsList = new List<SectionRights>();
        }
        /// <summary>
        /// Ignore drops the key only when the value equals its default, which is null for a list.
        /// An empty list is still written as [].
        /// </summary>
        [JsonProperty("objects", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<MivotixObjectRights> UserRights
        {
            get;
            set;
        }
        [JsonProperty("sections", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<SectionRights> SectionRightsList
        {
            get;
            set;
        }
    }
}
