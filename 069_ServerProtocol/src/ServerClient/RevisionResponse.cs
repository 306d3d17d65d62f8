/*
 * Response naming one scheme revision: adds a plain revision number, with no JSON key attribute,
 * to what SchemeResponse provides.
 */
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerClient
{
    internal class RevisionResponse : SchemeResponse, ISchemeRevisionNumberProvider
    {
        private int revision;

        public RevisionResponse()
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
