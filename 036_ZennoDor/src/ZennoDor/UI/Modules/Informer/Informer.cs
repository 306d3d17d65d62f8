/*
 * Polls each registered server loader for the user's messages on a timer. Each message is shown in
 * a translated dialog through the shell and then marked read. StartChecking runs the first pass at
 * once, each pass re-arms the timer for 30 minutes later, and StopChecking ends the cycle by
 * disposing the timer and setting the stop flag.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using DataLoader;
using System.Threading;
using System.Linq;

namespace ZennoDor.UI.Modules.Informer
{
    public class Informer : ZennoDor.Modules.Informer.Informer
    {
        private Timer _checkTimer;

        public Informer(GarraTix.IZennoDor shell) : base(shell) { }

        public override bool IsCheckingStarted => _checkTimer != null && !_isCheckingStopped;

        public override void StartChecking()
        {
            // The timer is created disabled and then given a zero due time with no period, so it
            // fires once at once; later runs come only from the re-arm in CheckMessages.
            _checkTimer = new Timer(CheckMessages, null, Timeout.Infinite, Timeout.Infinite);
            _checkTimer.Change(0, Timeout.Infinite);
        }

        public override void StopChecking()
        {
            if (_checkTimer == null)
                return;

            _checkTimer.Dispose();
            _isCheckingStopped = true;
        }

        public override void CheckMessages(object user)
        {
            foreach (var loader in _loaders)
            {
                // Each loader becomes the current _loader before the messages for its login are
                // fetched.
                _loader = loader;
                ShowMessages(GetUserMessages(_loader.UserLogin));
            }
            if (!_isCheckingStopped)
            {
                // 1800000 ms is 30 minutes. The timer is re-armed as a one-shot after the pass
                // finishes, so passes never overlap.
                _checkTimer.Change(1800000, Timeout.Infinite);
            }
        }

        public override void ShowMessages(List<Msg> msgs)
        {
            // A null or empty list shows nothing and marks nothing read.
            if (msgs == null || !msgs.Any())
            {
                return;
            }

            foreach (var msg in msgs)
            {
                // The dialog is built and shown through the shell's InvokeMethod, not directly on
                // the timer callback thread.
                _shell.InvokeMethod(new Action(() =>
                {
                    var msgBox = MsgBox.GetInstance(msg);
                    ((GarraTix.UI.IZennoDor)_shell).TranslateForm(msgBox);
                    msgBox.ShowMessage();
                }));
                ReadMessage(msg);
            }
        }
    }
}
