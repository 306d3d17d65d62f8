/*
 * Abstract request base that adds a transaction Guid to SchemeRevisionRequest; FilesRequest and
 * SectionsRequest build on it.
 */
using System;
using ServerProtocol.Universal.Version5.Scheme;

namespace ServerClient
{
    internal abstract class TransactionResponseBase : SchemeRevisionRequest, ITransactionNumberProvider
    {
        private Guid transaction;

        protected TransactionResponseBase()
        {
        }

        public Guid Transaction
        {
            get
            {
                return transaction;
            }
            set
            {
                transaction = value;
            }
        }
    }
}
