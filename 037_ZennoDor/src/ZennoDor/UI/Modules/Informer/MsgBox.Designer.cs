namespace ZennoDor.UI.Modules.Informer
{
    using GarraTix;

    using DevExpress.XtraEditors;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Класс, служащий визуальным выводом сообщений
    /// </summary>
    public sealed class MsgBox : XtraForm
    {
        private GarraTix.Classes.Msg msg;
        private bool abnormalClosingFlag;
        private static MsgBox instance;
        private System.TimeSpan remainingTime;
        private System.ComponentModel.IContainer components;
        public DevExpress.XtraEditors.SimpleButton okButton;
        public DevExpress.XtraRichEdit.RichEditControl msgRrichEditControl;
        private System.Windows.Forms.Timer timer;
        [Translatable]
        public string MessageName = "";
        private readonly System.TimeSpan oneSecond = new System.TimeSpan( 0, 0, 0, 1 );

        /// <summary>
        /// Конструктор для конструктора форм
        /// </summary>
        [System.Obsolete("Use constructor with parameters", true)]
        public MsgBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Базовый конструктор инициализации формы
        /// </summary>
        /// <param name="msgParam">Параметры сообщения</param>
        private MsgBox(GarraTix.Classes.Msg msgParam)
        {
            this.InitializeComponent();
            this.msg = msgParam;
        }


        /// <summary>
        /// Метод создания объекта, если его ещё нет, или задания параметров,
        /// если объект уже создан
        /// </summary>
        /// <param name="msgParam"></param>
        /// <returns></returns>
        internal static MsgBox ShowMessage( GarraTix.Classes.Msg msgParam )
        {
            if( MsgBox.instance == null )
                MsgBox.instance = new MsgBox( msgParam );
            else
            {
                MsgBox.instance.msg = msgParam;
                MsgBox.instance.abnormalClosingFlag = false;
            }
            return MsgBox.instance;
        }

        /// <summary>
        /// Производит вывод сообщения
        /// </summary>
        internal void Populate()
        {
            this.Icon = this.msg.Important ?
                    System.Drawing.SystemIcons.Warning
                :   System.Drawing.SystemIcons.Information;

            this.okButton.Visible = !( this.msg.Modal);
            if( this.okButton.Visible )
                this.okButton.Focus();

            this.msgRrichEditControl.RtfText = this.msg.Text;

            this.remainingTime = this.msg.Duration;
            this.timer.Start();
            this.ShowDialog();
            this.timer.Stop();
        }

        /// <summary>
        /// Обработчик нажатия кнопки закрытия формы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOkByttonClick( object sender, System.EventArgs e )
        {
            this.abnormalClosingFlag = true;// Нормальное закрытие формы
            this.Close();
        }

        /// <summary>
        /// Обработчик принудительного закрытия формы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MsgBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            if( !this.abnormalClosingFlag )
                e.Cancel = true;
        }

        /// <summary>
        /// Обработчик перемещения формы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MsgForm_Move(object sender, System.EventArgs e)
        {
            this.CenterToParent();
        }

        private void MsgLabel_PopupMenuShowing(object sender, DevExpress.XtraRichEdit.PopupMenuShowingEventArgs e)
        {
            DevExpress.Utils.Menu.DXSubMenuItem menu = ( DevExpress.Utils.Menu.DXSubMenuItem ) e.Menu;
            menu.Items.Clear();
        }

        private void timer_Tick(object sender, System.EventArgs e)
        {
            this.Text = $"{this.MessageName} : ({this.remainingTime})";
            this.remainingTime = this.remainingTime.Subtract( this.oneSecond );
            if( this.remainingTime.TotalSeconds < 0 )
            {
                this.abnormalClosingFlag = true;
                this.Close();
            }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && this.components != null )
                this.components.Dispose();
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MsgBox ) );
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.msgRrichEditControl = new DevExpress.XtraRichEdit.RichEditControl();
            this.timer = new System.Windows.Forms.Timer( this.components );
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources( this.okButton, ResourceStrings.Decrypt( "", 58975 ) );
            this.okButton.Name = ResourceStrings.Decrypt( "", 58975 );
            this.okButton.Click += new System.EventHandler( this.OnOkByttonClick );
            // 
            // msgRrichEditControl
            // 
            this.msgRrichEditControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.msgRrichEditControl.AllowDrop = false;
            resources.ApplyResources( this.msgRrichEditControl, ResourceStrings.Decrypt( "", 59549 ) );
            this.msgRrichEditControl.Appearance.Text.BackColor = ( System.Drawing.Color ) resources.GetObject( ResourceStrings.Decrypt( "", 58029 ) );
            this.msgRrichEditControl.Appearance.Text.Options.UseBackColor = true;
            this.msgRrichEditControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.msgRrichEditControl.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
            this.msgRrichEditControl.Name = ResourceStrings.Decrypt( "", 59549 );
            this.msgRrichEditControl.Options.Behavior.Zooming = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.msgRrichEditControl.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.msgRrichEditControl.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.msgRrichEditControl.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.msgRrichEditControl.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.msgRrichEditControl.ReadOnly = true;
            this.msgRrichEditControl.ShowCaretInReadOnly = false;
            this.msgRrichEditControl.PopupMenuShowing += new DevExpress.XtraRichEdit.PopupMenuShowingEventHandler( this.MsgLabel_PopupMenuShowing );
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler( this.timer_Tick );
            // 
            // MsgBox
            // 
            this.AcceptButton = this.okButton;
            this.Appearance.BackColor = ( System.Drawing.Color ) resources.GetObject( ResourceStrings.Decrypt( "", 58727 ) );
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources( this, ResourceStrings.Decrypt( "", 58386 ) );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add( this.msgRrichEditControl );
            this.Controls.Add( this.okButton );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ResourceStrings.Decrypt( "", 61237 );
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.MsgBox_FormClosing );
            this.Move += new System.EventHandler( this.MsgForm_Move );
            this.ResumeLayout( false );
        }
    }
}
