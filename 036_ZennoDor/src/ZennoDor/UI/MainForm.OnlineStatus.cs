using System;
using GarraTix;

namespace ZennoDor.UI
{
    // the online part of the status bar as the shell sets it (ShellProvider.SetOnlineText/SetOnlinePosition): on the
    // window's thread, through the forwarders MainForm.Forwarders holds
    public partial class MainForm
    {
        string IProgressStatus.OnlineText { set { var c = new MessageForwardClosure { Owner = this, Message = value }; if (InvokeRequired) BeginInvoke(c.ApplyMessage); else c.ApplyMessage(); } }

        string IProgressStatus.OnlineHint { set { var c = new TextForwardClosure { Owner = this, Text = value }; if (InvokeRequired) BeginInvoke(c.ApplyTextValue); else c.ApplyTextValue(); } }

        int IProgressStatus.OnlinePosition { set { var c = new IndexForwardClosure { Owner = this, Index = value }; if (InvokeRequired) BeginInvoke(c.ApplyIndex); else c.ApplyIndex(); } }
    }
}
