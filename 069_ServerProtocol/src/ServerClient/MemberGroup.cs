/*
 * Named group whose members are a list of MivotixObjectInherited. Both properties are plain
 * get/set with no validation, so either may be null.
 */
using Newtonsoft.Json;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using System.Collections.Generic;

namespace ServerClient
{
    internal class MemberGroup : IMivotixName
    {
        private string name;
        private List<MivotixObjectInherited> groupMembers;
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
        /// Newtonsoft.Json reads and writes this list under the JSON key "members" rather than
        /// under the property name.
        /// </summary>
        [JsonProperty("members")]
        public List<MivotixObjectInherited> GroupMembers
        {
            get
            {
                return this.groupMembers;
            }
            set
            {
                this.groupMembers = value;
            }
        }
    }
}
