using System;
using DryIoc;

namespace ZennoDor.UI.StartForm
{
    public class AuthStartElement : AuthStartElementBase
    {
        public AuthStartElement()
        {

        }

        protected override void CallNextForm(ServerProtocol.Universal.IDataLoader dataLoader)
        {
            ZennoDor.Classes.GlobalSettings.Container.Resolve<IFormCommandHandler>().Execute(new LoginFormCommand(() => dataLoader)).Subscribe(
                _ => { base.SendMessageUp(new StartElementMessageArgs(this, dataLoader)); },
                ex => { Utils.MessageForm.Show(ex); });
        }
    }
}
