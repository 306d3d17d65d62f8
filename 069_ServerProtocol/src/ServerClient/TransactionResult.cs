/*
 * Outcome of a transaction: the Guid from TransactionIdBase, written under transaction, plus a
 * SchemeAccessResult that has no JsonProperty key of its own here.
 */
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerClient
{
    internal class TransactionResult : TransactionIdBase, ISchemeResponse, IUniqueObject, ISchemeResult
    {
        private SchemeAccessResult result;

        public TransactionResult()
        {
        }

        public SchemeAccessResult Result
        {
            get
            {
                return result;
            }
            set
            {
                result = value;
            }
        }
    }
}
