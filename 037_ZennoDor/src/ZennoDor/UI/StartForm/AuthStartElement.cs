using System;

namespace ZennoDor.UI.StartForm
{
    public class AuthStartElement : AuthStartElementBase
    {
        public AuthStartElement()
        {

        }

        protected override void CallNextForm(ServerProtocol.Universal.IDataLoader dataLoader)
        {
            // the next element is the server's schemes list for this logon (036's start form goes on by GoToNextElement)
            OnGoToNextElement(new StartElementEventArgs(new LoadSchemesStartElement(authControl1.ConnectionInfo, dataLoader, new LocalSchemesProvider())));
        }
    }
}
