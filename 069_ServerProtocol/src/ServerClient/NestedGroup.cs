/*
 * Named group holding sub-groups as a list of MivotixObjectInherited. It has the same shape as
 * MemberGroup apart from the list's JSON key.
 */
using Newtonsoft.Json;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using System.Collections.Generic;

namespace ServerClient
{
    internal class NestedGroup : IMivotixName
    {
        private string name;
        private List<MivotixObjectInherited> groups;
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        /// <summary>
        /// Newtonsoft.Json maps this list to the JSON key "groups", and nothing checks it for null.
        /// </summary>
        [JsonProperty("groups")]
        public List<MivotixObjectInherited> Groups
        {
            get
            {
                return this.groups;
            }
            set
            {
                this.groups = value;
            }
        }
    }
}
