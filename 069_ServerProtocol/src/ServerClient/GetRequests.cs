/*
 * Defines two request payloads that take an object's name and type through the base constructor
 * and add optional fields serialized by Newtonsoft.Json; a false flag or a null name list is left
 * out of the JSON, so a request with nothing set adds none of these keys.
 */
using System;
using System.Collections.Generic;
using ServerProtocol.Structure;
using Newtonsoft.Json;

namespace ServerClient
{
    class AttributesRequest : MivotixObject
    {

        private bool _withValues;
        private List<string> _attributes;
        

        /// <summary>
        /// Copies only the origin's name and type; nothing else from the origin is carried over.
        /// </summary>
        public AttributesRequest(IMivotixObject origin)
            :this(origin.Name, origin.Type)  {}

        public AttributesRequest(string name, ObjectType type) : base(name, type) {}

        /// <summary>
        /// DefaultValueHandling.Ignore drops the key while the value is false, so get_with_values
        /// appears only when set to true.
        /// </summary>
        [JsonProperty(PropertyName = "get_with_values", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool WithValues
        {
            get { return _withValues; }
            set {_withValues = value;}
        }

        /// <summary>
        /// A null list omits names entirely, but an empty list is still written as an empty array.
        /// </summary>
        [JsonProperty(PropertyName = "names", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Attributes
        {
            get { return  _attributes;}
            set { _attributes = value;}
        }
    }

    class ObjectRequest : MivotixObject
    {
        private bool _recursively;

        public ObjectRequest(IMivotixObject origin)
            : base(origin.Name, origin.Type) {}


        public ObjectRequest(string name, ObjectType type) : base(name, type) {}

        /// <summary>
        /// Like get_with_values, recursive is written only when true.
        /// </summary>
        [JsonProperty(PropertyName = "recursive", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool Recursively
        {
            get { return _recursively; }
            set { _recursively = value; }
        }
    }


}
