using ServerProtocol.Structure;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    // The rights manager sends the rights of a right holder under the holder's name and type (SchemeUserRightsManagerElement).
    public partial class MivotixObjectRights
    {
        public MivotixObjectRights()
        {
        }

        public MivotixObjectRights(IMivotixObject mivotixObject) : base(mivotixObject)
        {
        }
    }
}
