/*
 * A flat request payload with lower-case member names, holding an organisation id as a string, a
 * user, object and geofence selections with subgroup and display switches, four date strings and
 * status names.
 */
using Shared;
using System;

namespace Map.Extensions.Models
{
    public class OTLModel
    {
        public string id { get; set; } //orgid

        public int iduser { get; set; }

        public Guid objID { get; set; }

        public bool objSubgroups { get; set; }

        public Guid geoFilterID { get; set; }

        public bool geoFilterSubgroups { get; set; }

        public Guid geoViewID { get; set; }

        public bool geoViewSubgroups { get; set; }

        public bool geoViewLabels { get; set; }

        public bool geoViewIcons { get; set; }

        public string SD { get; set; }

        public string ED { get; set; }

        public string VSD { get; set; }

        public string VED { get; set; }

        /// <summary>
        /// The same name appears as a string array on the token data that OneTimeLinkModel fills.
        /// </summary>
        public string[] statuses { get; set; }
    }
}
