/*
 * Request about one scheme revision: adds a plain revision number to the Guid Id inherited from
 * SchemeRequest, with no JSON key attribute.
 */
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerClient
{
    internal class RevisionRequest : SchemeRequest, ISchemeRevisionNumberProvider
    {
        private int revision;

        public RevisionRequest()
        {
        }

        public int Revision
        {
            get
            {
                return revision;
            }
            set
            {
                revision = value;
            }
        }
    }
}
