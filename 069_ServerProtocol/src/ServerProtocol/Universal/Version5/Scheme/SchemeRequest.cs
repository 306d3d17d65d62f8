/*
 * Base request carrying only a Guid Id, which satisfies IUniqueObject. Revision and file requests
 * extend it with their own fields.
 */
using System;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerProtocol.Universal.Version5.Scheme
{
    public class SchemeRequest : IUniqueObject
    {
        private Guid id;

        public SchemeRequest()
        {
        }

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
