/*
 * Transaction response holding a read-only list of per-item results, kept out of the JSON.
 * Subclasses may override Responses to build that list from their own deserialized lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerProtocol.Universal.Version5.Scheme
{
    public class SchemeChangeItemsResponse : SchemeTransactionResponse
    {
        private readonly ReadOnlyCollection<SchemeChangeItemResponse> responses;

        public SchemeChangeItemsResponse()
        {
            responses = null;
        }

        /// <summary>
        /// The list must not be null. AsReadOnly wraps it without copying, so later changes to that
        /// list show through Responses.
        /// </summary>
        internal SchemeChangeItemsResponse(Guid id, Guid transaction, SchemeAccessResult result, List<SchemeChangeItemResponse> responses)
        {
            Id = id;
            Transaction = transaction;
            Result = result;
            this.responses = responses.AsReadOnly();
        }

        [JsonIgnore]
        public virtual ReadOnlyCollection<SchemeChangeItemResponse> Responses
        {
            get
            {
                return responses;
            }
        }
    }
}
