/*
 * Response describing one scheme revision: its number, modification time, header, owner name and
 * whether it is a key revision. Every property reads and writes straight through to one private
 * SchemeRevision, so this type holds no values of its own.
 */
using System;
using ServerProtocol.Universal.Version5;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerClient
{
    internal class RevisionInfoResponse : SchemeResponse, ISchemeRevision, ISchemeRevisionNumberProvider, IHasOwnerName
    {
        /// <summary>
        /// Created together with the response and never replaced, since the field is readonly. All
        /// five properties share it, so setting Revision here is the same as setting it on that
        /// object.
        /// </summary>
        private readonly SchemeRevision revision = new SchemeRevision();

        public RevisionInfoResponse()
        {
        }

        public int Revision
        {
            get
            {
                return revision.Revision;
            }
            set
            {
                revision.Revision = value;
            }
        }

        public DateTime ModificationDateTime
        {
            get
            {
                return revision.ModificationDateTime;
            }
            set
            {
                revision.ModificationDateTime = value;
            }
        }

        public string Header
        {
            get
            {
                return revision.Header;
            }
            set
            {
                revision.Header = value;
            }
        }

        public string OwnerName
        {
            get
            {
                return revision.OwnerName;
            }
            set
            {
                revision.OwnerName = value;
            }
        }

        public bool IsKeyRevision
        {
            get
            {
                return revision.IsKeyRevision;
            }
            set
            {
                revision.IsKeyRevision = value;
            }
        }
    }
}
