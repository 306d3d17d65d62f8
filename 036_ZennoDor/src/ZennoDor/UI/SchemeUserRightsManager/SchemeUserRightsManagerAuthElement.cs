using AG = ZennoDor;
using Remote = ServerProtocol.Universal;
using Transport = ServerProtocol.Universal;

namespace ZennoDor.UI.SchemeUserRightsManager
{
}
