namespace GarraTix.UI
{
    using System.Windows.Forms;

    using AG = ZennoDor;
    using Transport = ServerProtocol.Universal;
}
