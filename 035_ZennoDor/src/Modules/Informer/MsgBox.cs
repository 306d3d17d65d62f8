using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using DevExpress.XtraEditors;
using System;

namespace ZennoDor.Modules.Informer
{
	/// <summary>
	/// Окно, отображающее сообщение без дополнительных действий.
	/// В этом окне также таймер, по истечении времени работы которого сообщение само уносится.
	/// </summary>
	public sealed partial class MsgBox : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Сообщение
        /// </summary>
        Msg mesg;
		/// <summary>
		/// служебная переменная, необходимая для правильного закрытия формы
		/// </summary>
		bool isReallyClosed;

		/// <summary>
		/// Единственный экземпляр класса
		/// </summary>
		static MsgBox instance;

        /// <summary>
        /// Оставшееся время
        /// </summary>
        TimeSpan remString;
        
		[Translatable]
		public string MessageName = "";


		/// <summary>
		/// Деактивированный конструктор
		/// </summary>
		[Obsolete("Use constructor with parameters", true)]
        public MsgBox()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Конструктор с сообщением
		/// </summary>
        /// <param name="msg">Сообщение для вывода</param>
        private MsgBox(Msg msg)
		{
			InitializeComponent();
			mesg = msg;
        }

        #region SHOW-блок
        /// <summary>
        /// Возвращает окно сообщения с указанным текстом (по паттерну Singleton со сменой содержимого)
        /// </summary>
        /// <param name="mesg">Сообщение для вывода</param>
        internal static MsgBox ShowMe(Msg mesg)
        {
            // One window is reused; a later message replaces the content and clears the close
            // flag, which the previous close left set.
            if (instance == null)
                instance = new MsgBox(mesg);
            else
            {
                instance.mesg = mesg;
                instance.isReallyClosed = false;
            }

            return instance;
        }

        internal new void Show()
        {
            Icon = mesg.IsError ? Resources.messageBoxCriticalIcon : Resources.messageBoxInformationIcon;

            // Inform-only messages have no button and close only on timeout.
            okButton.Visible = !mesg.IsOnlyInform;
            if (okButton.Visible)
                okButton.Focus();

            msgRrichEditControl.HtmlText = mesg.MessageBoxText;

            remString = mesg.RemainedTime;

            // ShowDialog blocks until the form closes, so the timer runs only while the dialog is
            // open.
            timeoutTimer.Start();
            ShowDialog();
            timeoutTimer.Stop();
        }
        #endregion
        
        #region handle-блок
        void HandleOkButton_Click(object sender, System.EventArgs e)
		{
			isReallyClosed = true;
			Close();
		}

		void FormCancelMessageBox_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is refused unless the OK button or the timeout set the flag, so the window's
			// close box and Escape cannot dismiss the message.
			if (!isReallyClosed)
				e.Cancel = true;
		}

		void FormCancelMessageBox_Load(object sender, System.EventArgs e)
		{
            StyleMaster.Centre(this);
		}

		void MessageTextControl_PopupMenuShowing(object sender, DevExpress.XtraRichEdit.PopupMenuShowingEventArgs e)
		{
            // Clearing the items leaves the read-only text with no context menu.
            e.Menu.Items.Clear();
        }

		#endregion


		private void TimeoutTimer_Tick(object sender, System.EventArgs e)
		{
            // The title shows the time left before this tick subtracts a second, so a RemainedTime
            // of 3 s shows 3, 2, 1 and 0, and the dialog closes on the fifth tick.
            this.Text = string.Format(MessageName + " - {0}", remString);
            remString = remString.Subtract(interval);

			// The dialog stays open while the remaining time is zero or more and closes once it
			// goes negative.
			if (remString.TotalSeconds >= 0)
				return;

			isReallyClosed = true;
			Close();
		}

        readonly TimeSpan interval = new TimeSpan(0, 0, 0, 1);

	}
}
