/*
 * Lets the user pick a message type for the bound group, builds an XML DL request from the group's
 * settings and the spin and check values, POSTs it to the settings' gateway URL on a worker task,
 * and logs the outcome. BindElement must run before a send, because it fills Group, the element
 * index kept in TargetDeviceIDTextEdit.Tag and the message list with its settings in
 * MessageTypeList.Tag. The click handler packs these into an ElementContext, CreateMessage builds
 * and sends the request off the UI thread, and HandleRequest comes back through Invoke to
 * re-enable the button and append a LogItem. Log rows live in a List<LogItem> behind
 * bindingSource1, which is loaded from an XML file in the temp folder on first Load and rewritten
 * in full on every append.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.OnlineDeviceProvider;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.Net;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Drawing;

namespace AutoGRAPHSkywave.UI
{
    public partial class SkywavePanel : ModuleControl
    {
        #region variables

        /// <summary>
        /// Target set by BindElement; null means nothing is bound and the sending tab is disabled.
        /// HandleRequest reads its GUID and Name for each log row, and sLogin_Click passes it to
        /// the server lookup.
        /// </summary>
        private GroupOrElementInfo Group;
        /// <summary>
        /// Module host, kept by BindElement and used only by sLogin_Click to find an IServerInfo
        /// module.
        /// </summary>
        private GarraTix.IZennoDor Shell;


        /// <summary>
        /// Appended directly to Path.GetTempPath() by both AppendMessage and ReGetLogs, so the
        /// writer and the reader use the same path.
        /// </summary>
        private const string LogFile = @"\Skywave.log";
        private readonly string format = @"
MsgHeader:
	TF~{0}~{1}{2}	TN~{3}~{4}
	OFR~0~{5}
	DATETIME~0~{6}
	REFNO~0~0
	TYPE~0~{7}
	PRIORITY~0~{8}
	CONFIDENTIAL~0~N
	DATACODING~0~0
	CONTENTTYPE~0~0
	CLASS~0~0

MsgDestination:
	NDD~{9}~{10}

MsgText:
	CONTENT~0~{11}~InfoType:{12}
";
        #endregion

        public SkywavePanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With a null group it disables the send tab, clears the list and returns. Otherwise it
        /// shows the group's full name and stores access as both text and an int Tag, which the
        /// click handler casts back. It expects rsp.Messages to hold at least one item, since First
        /// throws on an empty sequence.
        /// </summary>
        internal void BindElement(GarraTix.IZennoDor Shell, GroupOrElementInfo Group, int access, GrpComSettings rsp)
        {
            this.Shell = Shell;
            if (Group == null)
            {
                layoutControlGroup5.Enabled = false;
                MessageTypeList.Properties.DataSource = null;
                this.Group = null;
                return;
            }

            TargetDeviceShowTextEdit.Text = Group.FullName;
            this.Group = Group;
            TargetDeviceIDTextEdit.Text = access.ToString();
            TargetDeviceIDTextEdit.Tag = access;
            MessageTypeList.Tag = rsp;
            MessageTypeList.Properties.DataSource = rsp.Messages;
            // ValueMember is "ID", so EditValue holds the message ID that SendMessageBtnClick and
            // the Get...MessageTypeId helpers cast to Guid.
            MessageTypeList.EditValue = rsp.Messages.First().ID;
            layoutControlGroup5.Enabled = true;
        }

        #region bindingSource Add
        /// <summary>
        /// Disables the button and resolves the selected message by ID from the list's data source.
        /// The send itself runs in CreateMessage on a pool thread, and HandleRequest runs as its
        /// continuation and re-enables the button.
        /// </summary>
        private void SendMessageBtnClick(object sender, EventArgs e)
        {
            SendMessageBtn.Enabled = false;
            var guid = (Guid)this.MessageTypeList.EditValue;

            var messages = this.MessageTypeList.Properties.DataSource as MessageItem[];
            if (messages == null) return;

            var msg = messages.FirstOrDefault(q => q.ID == guid);
            if (msg == null) return;

            // Field mapping: TestMode becomes IsDirty, delivery time becomes Mode, resend count
            // becomes Level and validity becomes Offset. The spin values are decimals shown with
            // an N00 mask and cast to int here.
            Task.Factory.StartNew<Tuple<ElementContext, string>>(CreateMessage, new ElementContext(this.MessageTypeList.Tag as GrpComSettings, msg, Group, (int)TargetDeviceIDTextEdit.Tag)
            {
                IsDirty = TestMode.Checked,
                Mode = (int)SpinDeliveryTime.Value,
                Level = (int)SpinResendNum.Value,
                Offset = (int)SpinValidityTime.Value
            })
            .ContinueWith(HandleRequest);
        }

        /// <summary>
        /// Encodes the body with Encoding.Default and decodes the reply as UTF-8. GetResponse
        /// throws a WebException on an HTTP error status, which faults the task so HandleRequest
        /// shows that message instead of parsing.
        /// </summary>
        private string SendMsgToSkywave(string url, string data)
        {
            var request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = "POST";

            using (var stream = request.GetRequestStream())
            {
                byte[] bytes = Encoding.Default.GetBytes(data);
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush();
            }
            using (var stream = (request.GetResponse() as HttpWebResponse).GetResponseStream())
            {
                var buffer = new byte[1024 * 32];
                int realSize = 0;
                var ms = new MemoryStream();
                // Read returns 0 only at the end of the stream, so the loop collects the whole
                // reply into memory in 32 KB chunks.
                while ((realSize = stream.Read(buffer, 0, buffer.Length)) > 0)
                    ms.Write(buffer, 0, realSize);
                var result = Encoding.UTF8.GetString(ms.ToArray());
                // Each reply overwrites the file the previous send wrote.
                File.WriteAllText(Path.GetTempPath() + @"\Skywave_response.txt", result);

                return result;
            }
        }

        /// <summary>
        /// Reads the reply first as a StatusReport, which counts as a success and gives "" when it
        /// has a ForwardMessage, then as a Fault giving "code:message"; if neither parses, it returns ""
        /// and the reply counts as a success.
        /// </summary>
        private string GetError(string res)
        {
            try
            {
                XmlSerializer xz = new XmlSerializer(typeof(StatusReport));
                var st = xz.Deserialize(new StringReader(res)) as StatusReport;

                // Indexing throws when ForwardMessage is null or empty, which sends control to the
                // Fault attempt even when the reply was a valid StatusReport.
                var f = st.ForwardMessage[0];
                return "";
            }
            catch
            {
                try
                {
                    XmlSerializer xz = new XmlSerializer(typeof(Fault));
                    var st = xz.Deserialize(new StringReader(res)) as Fault;
                    return $"{st.FaultCode}:{st.FaultMessage}";
                }
                catch
                {

                    return "";
                }
            }
        }

        /// <summary>
        /// Runs on the continuation's thread, so each read or write of controls and of the bound
        /// list goes through Invoke.
        /// </summary>
        private void HandleRequest(Task<Tuple<ElementContext, string>> task)
        {
            // The button is re-enabled first, so it comes back even if the send failed.
            this.Invoke(new Action(EnableBtn));

            // A transport or build failure shows only the base exception's message and adds no log
            // row.
            if (task.IsFaulted)
            {
                XtraMessageBox.Show(task.Exception.GetBaseException().Message);
                return;
            }

            var error = GetError(task.Result.Item2);

            if (!string.IsNullOrEmpty(error))
            {
                // Reads the combo's selection on the UI thread, and the row's type name is then
                // looked up by that ID in the settings' message list.
                var t = (Guid)this.Invoke(new Func<Guid>(GetFailedMessageTypeId));
                this.Invoke(new Action<LogItem>(AppendMessage), new LogItem()
                {
                    DeviceID = Group.GUID,
                    DeviceName = Group.Name,
                    DT = DateTime.Now,
                    IsDelivery = task.Result.Item1.IsDirty,
                    MsgType = (this.MessageTypeList.Tag as GrpComSettings).Messages.First(q => q.ID == t).Name,
                    MsgTypeID = t,
                    Result = error,
                    isOK = false
                });
                XtraMessageBox.Show(error);
            }
            else
            {
                // 解析返回的XML
                try
                {
                    var t = (Guid)this.Invoke(new Func<Guid>(GetSentMessageTypeId));
                    // Parses the reply a second time, taking the first ForwardMessage, and the
                    // row's timestamp comes from its Status. A parse failure or a missing entry
                    // lands in the catch below, where it is shown and not logged.
                    var msg = (new XmlSerializer(typeof(StatusReport)).Deserialize(new StringReader(task.Result.Item2)) as StatusReport).ForwardMessage.FirstOrDefault();

                    LogItem log = new LogItem()
                    {
                        DeviceID = Group.GUID,
                        DeviceName = Group.Name,
                        DT = msg.Status.DateTime,
                        IsDelivery = task.Result.Item1.IsDirty,
                        msg = msg,
                        MsgType = (this.MessageTypeList.Tag as GrpComSettings).Messages.First(q => q.ID == t).Name,
                        MsgTypeID = t,
                        isOK = true
                    };
                    this.Invoke(new Action<LogItem>(AppendMessage), log);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show("解析XML失败" + ex.Message);

                }
            }
        }

        /// <summary>
        /// Must run on the UI thread after ReGetLogs has set the list. Each call serializes the
        /// whole list, so the file always mirrors the grid.
        /// </summary>
        private void AppendMessage(LogItem item)
        {
            var listsourse = (this.bindingSource1.DataSource as List<LogItem>);
            listsourse.Add(item);

            using (var ms = new MemoryStream())
            {
                new XmlSerializer(typeof(List<LogItem>), new Type[] { typeof(LogItem) })
                    .Serialize(ms, this.bindingSource1.DataSource as List<LogItem>);

                File.WriteAllBytes(Path.GetTempPath() + LogFile, ms.ToArray());
            }

            gridControl1.RefreshDataSource();
        }

        /// <summary>
        /// Paints failed rows (isOK false) pink. The focused row is skipped so the selection
        /// highlight stays visible, and handles that don't map to a LogItem are left as they are.
        /// </summary>
        private void gridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            var rowView = gridView1.GetRow(e.RowHandle) as LogItem;
            if (e.RowHandle == gridView1.FocusedRowHandle || rowView == null || rowView.isOK) return;
            e.Appearance.BackColor = Color.LightPink;
        }

        /// <summary>
        /// A missing or unreadable file falls back to an empty list, so AppendMessage always finds
        /// a List&lt;LogItem&gt; after Load.
        /// </summary>
        private void ReGetLogs()
        {
            try
            {
                bindingSource1.DataSource = new XmlSerializer(typeof(List<LogItem>), new Type[] { typeof(LogItem) })
                                                                .Deserialize(new MemoryStream(File.ReadAllBytes(Path.GetTempPath() + LogFile))) as List<LogItem>;
            }
            catch
            {
                bindingSource1.DataSource = new List<LogItem>();
            }
        }
        #endregion

        private void SkywavePanel_Load(object sender, EventArgs e)
        {
            if (DesignMode) return;
            // Unsubscribing makes the log load only once, even if Load is raised again.
            Load -= SkywavePanel_Load;
            ReGetLogs();
        }

        private void EnableBtn()
        {
            SendMessageBtn.Enabled = true;
        }

        /// <summary>
        /// Called through Invoke from HandleRequest on the failure path so that the control is read
        /// on its owning thread.
        /// </summary>
        private Guid GetFailedMessageTypeId()
        {
            return (Guid)this.MessageTypeList.EditValue;
        }

        /// <summary>
        /// Same read as GetFailedMessageTypeId, used on the success path.
        /// </summary>
        private Guid GetSentMessageTypeId()
        {
            return (Guid)this.MessageTypeList.EditValue;
        }

        #region 
        /// <summary>
        /// Runs on the worker thread and only reads param, so it touches no controls. The request
        /// is built line by line, with station ID and password placed as attributes on the ND
        /// element.
        /// </summary>
        private Tuple<ElementContext, string> CreateMessage(object e)
        {
            var param = e as ElementContext;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<DL>");
            sb.AppendLine(ResourceStrings.LookupString(34685));
            sb.AppendFormat("	<ND Username=\"{0}\" Password=\"{1}\">" + Environment.NewLine, param.Settings.StationID, param.Settings.StationPassword);

            string category = "1-qay";
            // Category 0 uses a resource string. Any value other than 1 or 2, including 3, ends up
            // with the "1-qay" default.
            switch (param.Message.Category)
            {
                case 0:
                    category = ResourceStrings.LookupString(34588);
                    break;
                case 1:
                    category = "2-way";
                    break;
                case 2:
                    category = "IP-directed";
                    break;
                case 3:
                    category = "1-qay";
                    break;
            }

            string priority = "m";
            // Any priority outside 0 to 2 keeps "m"; for example, 5 gives "m".
            switch (param.Message.Priority)
            {
                case 0:
                    priority = "l";
                    break;
                case 1:
                    priority = "m";
                    break;
                case 2:
                    priority = "h";
                    break;
            }

            // Each nonzero value adds a resource prefix, the number and a shared resource suffix,
            // in Mode, Offset, Level order. With the default delivery time of 120 and zero resend
            // and validity, only the Mode piece appears; an all-zero set gives "".
            string extra = "";
            if (param.Mode != 0)
            {
                extra = extra + ResourceStrings.LookupString(34608) + param.Mode.ToString() + ResourceStrings.LookupString(34603);
            }
            if (param.Offset != 0)
            {
                extra = extra + ResourceStrings.LookupString(34606) + param.Offset.ToString() + ResourceStrings.LookupString(34603);
            }
            if (param.Level != 0)
            {
                extra = extra + ResourceStrings.LookupString(32984) + param.Level.ToString() + ResourceStrings.LookupString(34603);
            }
            // The resource string serves as a composite format that receives category, priority
            // and extra as arguments 0, 1 and 2.
            sb.AppendFormat(ResourceStrings.LookupString(32979) + Environment.NewLine, category, priority, extra);
            sb.AppendFormat("	    <AccessLevel>{0}</AccessLevel>" + Environment.NewLine, param.ElementIndex);
            // AlertCode is written only for categories other than 1 and 2.
            if (param.Message.Category != 1 && param.Message.Category != 2)
            {
                sb.AppendFormat("     <AlertCode>{0}</AlertCode>" + Environment.NewLine, param.Message.AlertCode);
            }
            // The content is escaped with SecurityElement.Escape, so characters such as & and < in
            // the message text can't break the element.
            sb.AppendFormat("	    <Content InfoType=\"{1}\">{0}</Content>" + Environment.NewLine, System.Security.SecurityElement.Escape(param.Message.Content), param.Message.InfoType);
            sb.AppendLine("	</ND>");
            // Test mode adds one extra resource line just before the closing tag.
            if (param.IsDirty)
            {
                sb.AppendLine(ResourceStrings.LookupString(32874));
            }
            sb.AppendLine("</DL>");

            // The context travels with the raw reply so HandleRequest can read IsDirty for the log
            // row.
            return new Tuple<ElementContext, string>(param, SendMsgToSkywave(param.Settings.Gateway, sb.ToString()));

        }

        /// <summary>
        /// Takes the first module that implements IServerInfo and asks it for the servers of the
        /// bound group. It then searches that module's loaders for one whose host and port match
        /// the first endpoint, and it returns early when there is no module, no result or an empty
        /// endpoint map.
        /// </summary>
        private void sLogin_Click(object sender, EventArgs e)
        {
            var moduleId = Shell.GetModulesGuidArray(m => m is IServerInfo).FirstOrDefault();
            if (moduleId == Guid.Empty) return;

            var serverInfo = Shell.GetModuleInfo(moduleId).module as IServerInfo;
            var servers = (Shell.GetModuleInfo(moduleId).module as IServerInfo).GetServersFromNodes(new GroupOrElementInfo[] { Group }, null);
            if (servers == null) return;

            // A null ServerItems map is treated as empty, so the Any check ends the handler.
            var items = servers.ServerItems ?? new Dictionary<HostEndPoint, ServerDeviceItem[]>();
            if (!items.Any()) return;

            var endpoint = items.Keys.First();
            serverInfo.GetLoaders().FirstOrDefault(loader =>
            {
                var host = loader.GetServerInfo();
                return host.Host == endpoint.hostName && host.Port == endpoint.port;
            });
        }
        #endregion
    }
}
