/*
 * Request body that pairs an object's identity, taken from a base object, with a list of attribute
 * names serialised under the JSON key "names".
 */
using Newtonsoft.Json;
using ServerProtocol.Structure;
using System.Collections.Generic;

namespace ServerClient
{
    class AttributeNamesRequest : MivotixObject
    {
        private List<string> attrs;

        public AttributeNamesRequest(IMivotixObject baseObj, List<string> attrs)
            : base(baseObj)
        {
            // The caller's list is kept by reference, not copied.
            this.Attributes = attrs;
        }

        /// <summary>
        ///     Список атрибутов
        /// </summary>
        [JsonProperty(PropertyName = "names")]
        public List<string> Attributes
        {
            get { return this.attrs;}
            set { this.attrs = value;}
        }
    }
}
