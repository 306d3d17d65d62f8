/*
 * Lets the user compose a rich-text message, tick recipients in a checked tree, choose a
 * visibility window and play time, and then save and send it or preview it. GetInstance hands out
 * one shared form and resets its user list, panel, translation callback and default dates on every
 * call. The send handler checks, in order, for non-empty text, at least one ticked user and a
 * start date before the end date, stopping at the first failure with a message box. It then runs
 * the panel's SaveMessage on a background task and reports the outcome through a continuation on
 * the UI thread. The preview handler builds the same message from the current inputs and shows it
 * in a preview window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GarraTix;
using GarraTix.Classes;
using AutoGRAPHMsgManager.UI;

namespace AutoGRAPHMsgManager
{
    public partial class MsgCreator : XtraForm
    {
        /// <summary>
        /// Texts shown in the message boxes raised by the send handler's checks and its result.
        /// </summary>
        [Translatable]
        public string EnterMessageError = "Stai Cercando di mandare un messaggio vuoto";
        [Translatable]
        public string SelectUsersError = "Seleziona uno o più utenti a cui mandare il messaggio";
        [Translatable]
        public string DatesError = "La prima data deve essere precedente alla seconda";
        [Translatable]
        public string SuccesfullySend = "Messaggio correttamente inviato";
        [Translatable]
        public string SendingFailedError = "Invio messaggio fallito, verificare rete e riprovare.";

        /// <summary>
        /// Form returned by GetInstance; it is replaced once closing has disposed it.
        /// </summary>
        static private MsgCreator _instance;
        private readonly List<TreeListDataClass> AllUsersForTreeEdits = new List<TreeListDataClass>();
        private MsgManagementPanel _msgManagementPanel;
        private Action<XtraForm> _translateForm;

        /// <summary>
        /// Passing true makes any call to this constructor a compile error, so callers have to go
        /// through GetInstance.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public MsgCreator()
        {
            InitializeComponent();
        }

        private MsgCreator(IEnumerable<TreeListDataClass> userNames)
        {
            InitializeComponent();
            AllUsersForTreeEdits.AddRange(userNames);
            // The tree reads each entry's Username as its key and ParentId as its parent, as set
            // in the designer.
            TreeEdit_Destinations.DataSource = AllUsersForTreeEdits;
        }

        public static MsgCreator GetInstance(MsgManagementPanel panel, IEnumerable<string> userNames, Action<XtraForm> translateForm)
        {
            IEnumerable<TreeListDataClass> userNamesObj = userNames.Select(username => new TreeListDataClass(username));
            // One shared form, made anew once a close has disposed it. On reuse, the user list is
            // refilled in place, because the tree's data source is that same list object.
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new MsgCreator(userNamesObj);
            }
            else
            {
                _instance.AllUsersForTreeEdits.Clear();
                _instance.AllUsersForTreeEdits.AddRange(userNamesObj);
                _instance.TreeEdit_Destinations.RefreshDataSource();
            }
            _instance._msgManagementPanel = panel;
            _instance._translateForm = translateForm;

            // Defaults: if the form is opened at 10:00, the window runs from 10:00 today to 10:00
            // seven days later, and the play time is 00:00:05 on today's date, so its time of day
            // is five seconds.
            DateTime now = DateTime.Now;
            _instance.DateEdit_From.EditValue = now;
            _instance.DateEdit_To.EditValue = now.AddDays(7);
            _instance.TimeEdit_PlayTime.EditValue = now.Date.AddSeconds(5);

            return _instance;
        }
        
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // An empty rich-text body stops the send before recipients are examined.
            if (string.IsNullOrEmpty(RichEditControl_Preview.Text))
            {
                DialogResult messageResult = XtraMessageBox.Show(EnterMessageError);
                return;
            }

            List<TreeListNode> checkedUsers = TreeEdit_Destinations.GetAllCheckedNodes();
            if (checkedUsers.Count == 0)
            {
                DialogResult messageResult = XtraMessageBox.Show(SelectUsersError);
                return;
            }
            
            DateTime dateFrom = DateEdit_From.DateTime;
            DateTime dateTo = DateEdit_To.DateTime;
            // Equal dates are rejected as well, so the window must have a length greater than
            // zero.
            if (dateFrom >= dateTo)
            {
                DialogResult messageResult = XtraMessageBox.Show(DatesError);
                return;
            }

            // Each ticked node yields one recipient Msg built from its key field, which is the
            // username.
            List<Msg> destinatios = checkedUsers.Select(node => new Msg(node.GetKeyField())).ToList();

            // The continuation runs on the form's synchronization context, so the message box and
            // Close happen on the UI thread.
            Task saveAndSend = Task
                .Factory
                .StartNew(() => _msgManagementPanel.SaveMessage(
                    new Msg((bool)Check_AlwaysPlay.EditValue, (bool)Check_OnlyOnce.EditValue, TimeEdit_PlayTime.Time.TimeOfDay, RichEditControl_Preview.Document.RtfText), 
                    dateFrom, dateTo, destinatios))
                .ContinueWith(task =>
                {
                    if (task.Result)
                    {
                        DialogResult messageResult = XtraMessageBox.Show(SuccesfullySend);
                        this.Close();
                    }
                    else
                    {
                        // On failure the form stays open with its inputs, so the user can press
                        // send again.
                        DialogResult messageResult = XtraMessageBox.Show(SendingFailedError);
                        return;
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SimpleButton_Preview_Click(object sender, EventArgs e)
        {
            MsgBoxPreview preview = MsgBoxPreview.GetInstance(new Msg(
                    (bool) Check_AlwaysPlay.EditValue,
                    (bool) Check_OnlyOnce.EditValue,
                    TimeEdit_PlayTime.Time.TimeOfDay,
                    RichEditControl_Preview.Document.RtfText
                ));
            // The caller's translation callback is applied to the preview before it is shown.
            _translateForm(preview);
            preview.ShowPreview();
        }
    }
}
