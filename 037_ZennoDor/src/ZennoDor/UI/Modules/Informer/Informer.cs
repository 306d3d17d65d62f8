using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GarraTix.UI;
using ZennoDor.Modules.Informer;

namespace ZennoDor.UI.Modules.Informer
{
    public class Informer : ZennoDor.Modules.Informer.Informer
    {
        private Timer _informerTimer;

        public Informer(GarraTix.IZennoDor shell) : base(shell)
        {
        }

        /// <summary>
        /// Проверят запущен ли процесс проверки сообщений
        /// </summary>
        public override bool IsCheckingStarted => _informerTimer != null && !_isCheckingStopped;
        /// <summary>
        /// Метод запуска процесса проверки входящих сообщений
        /// </summary>
        public override void StartChecking()
        {
            _informerTimer = new Timer(CheckMessages, null, Timeout.Infinite, Timeout.Infinite);
            _informerTimer.Change(0, Timeout.Infinite);
        }
        /// <summary>
        /// Метод останавливает поток проверки входящих сообщений
        /// </summary>
        public override void StopChecking()
        {
            // Имелась возможность, что проверка сообщений такая быстрая,
            // что _informerTimer еще не успевал быть присвоен
            if (_informerTimer == null)
                return;

            _informerTimer.Dispose();

            _isCheckingStopped = true;
        }

        /// <inheritdoc />
        public override void CheckMessages(object user)
        {
            foreach (var loader in _loaders)
            {
                _loader = loader;

                ShowMessages(GetUserMessages(_loader.UserLogin));
            }

            if (!_isCheckingStopped)
                _informerTimer.Change(1800000, Timeout.Infinite); // 30 min
        }

        /// <summary>
        /// Вывод полученных сообщений
        /// </summary>
        /// <param name="msgs">Список сообщений для вывода</param>
        public override void ShowMessages(List<GarraTix.Classes.Msg> msgs)
        {
            if (msgs == null || !msgs.Any()) return;

            foreach (var msg in msgs)
            {
                _shell.InvokeMethod((Action)(() =>
                {
                    // Готовим форму
                    var form = MsgBox.ShowMessage(msg);
                    ((IZennoDor)_shell).TranslateForm(form);

                    // Показываем форму
                    form.Populate();
                }));

                ReadMessage(msg);
            }
        }
    }



}
