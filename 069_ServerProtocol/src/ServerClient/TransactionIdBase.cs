/*
 * Carries a transaction Guid as Id, written under transaction through GuidStringConverter.
 */
using System;
using ServerProtocol.Universal.Version5.SchemeItems;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class TransactionIdBase : IUniqueObject
    {
        private Guid id;

        public TransactionIdBase()
        {
        }

        /// <summary>
        /// DefaultValueHandling.Ignore leaves the key out while Id is Guid.Empty.
        /// </summary>
        [JsonProperty(PropertyName = "transaction", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [JsonConverter(typeof(GuidStringConverter))]
        public Guid Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
    }
}
