using System.Threading.Tasks;

namespace AutoGRAPHMsgManager
{
    // The message editor (MsgCreator), which nothing in the code opens: the module's bar button opens it over the
    // panel with the chosen server's users as its destinations, and the editor saves through the panel.
    public partial class MsgManagementPanel
    {
        internal void ShowCreator()
        {
            if (!Loaded)
            {
                SetStatus(NotLoggedError);
                return;
            }
            Task.Factory.StartNew(LoadUserList).ContinueWith(task => Invoke(new System.Action(() =>
                MsgCreator.GetInstance(this, task.Result, form => _au.TranslateForm(form)).Show(this))));
        }
    }
}
