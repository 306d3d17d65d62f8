/*
 * Data classes for user-rights results in scheme responses, which Json.NET fills through
 * parameterless constructors and public setters. SchemeUserRightsResult holds per-object results
 * under "objects" and per-section results under "sections", and each SectionRightsResult holds its
 * own "objects" list with a Guid Id. SectionRights pairs a section Id with MivotixObjectRights
 * under "objects", and SchemeUserRightsCollectionResult adds a Result to a
 * SchemeUserRightsCollection. Every list property is null until set, so a missing key leaves it
 * null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Version5.Scheme;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    public class SectionRights : IUniqueObject
    {
        public SectionRights()
        {
            
        }

        /// <summary>
        /// Copies only the section's Id; UserRights stays null until it is set.
        /// </summary>
        public SectionRights(SchemeSection section)
        {
            Id = section.Id;
        }

        private Guid _id;
        private List<MivotixObjectRights> _userRightsList; 

        public Guid Id
        {
            get { return _id; }
            set { _id = value;}
        }

        [JsonProperty("objects")]
        public List<MivotixObjectRights> UserRights
        {
            get { return _userRightsList; }
            set { _userRightsList = value; }
        }
    }

    public class SchemeUserRightsCollectionResult : SchemeUserRightsCollection, ISchemeResponse
    {
        public SchemeUserRightsCollectionResult()
        {
            
        }

        private  SchemeAccessResult _result;
        public SchemeAccessResult Result
        {
            get { return _result; }
            set { _result = value; }
        }
    }

    public class SchemeUserRightsResult : SchemeResponse
    {
        public SchemeUserRightsResult()
        {

        }

        private List<MivotixObjectResult> _userRightsList;
        private List<SectionRightsResult> _sectionsList;

        /// <summary>
        /// Uses the same JSON name "objects" as SectionRightsResult.UserRights, but at the top
        /// level of the response.
        /// </summary>
        [JsonProperty("objects")]
        public List<MivotixObjectResult> UserRights
        {
            get { return _userRightsList; }
            set { _userRightsList = value; }
        }

        [JsonProperty("sections")]
        public List<SectionRightsResult> SectionRightsList
        {
            get { return _sectionsList; }
            set { _sectionsList = value;}
        }
    }

    public class SectionRightsResult : IUniqueObject
    {
        private Guid _id;
        private List<MivotixObjectResult> _userRightsList;

        public SectionRightsResult()
        {
            
        }

        public Guid Id
        {
            get { return _id; }
            set { _id = value;}
        }

        [JsonProperty("objects")]
        public List<MivotixObjectResult> UserRights
        {
            get { return _userRightsList; }
            set { _userRightsList = value;}
        }
    }

    /// <summary>
    /// A MIVOTIX object plus the access result the server returned for it, read from "result".
    /// </summary>
    public class MivotixObjectResult : MivotixObject
    {
        private SchemeAccessResult _result;

        public MivotixObjectResult()
        {
            
        }

        /// <summary>
        /// Result plays no part in equality, which comes from MivotixObject, so two results with
        /// the same Name and Type compare equal whatever their Result.
        /// </summary>
        [JsonProperty("result")]
        public SchemeAccessResult Result
        {
            get { return _result; }
            set { _result = value; }
        }
    }
}
