/*
 * Sends a chosen message for one node as an XML document over HTTP POST, and keeps a log of each
 * outcome in a grid that is saved to the temp folder. SetInfo fills the message list from the
 * settings and stores the node, station and settings on fields and control tags. The Send click
 * copies the editor values into a DataForProcess on the UI thread, then runs BuildXml, which calls
 * SendRequest, on a worker task. ProcessResult runs as that task's continuation, reads the reply
 * through BuildResponse and StatusReport, and records a LogItem through AddLog. AddLog moves to
 * the UI thread and rewrites the log file. It relies on LoadLog, run once on the first Load,
 * having set the binding source to a List<LogItem>.
 */
using System;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

using GarraTix;
using ZennoDor.Modules.OnlineDeviceProvider;
using IServerInfo = GarraTix.UI.IServerInfo;

namespace AutoGRAPHSkywave {
    public partial class SkywavePanel : ModuleControl {
        /// <summary>
        /// Node the panel sends for. It is null after SetInfo receives null, and ProcessResult
        /// reads its GUID and Name for every log entry.
        /// </summary>
        private GroupOrElementInfo _info;
        /// <summary>
        /// Searched by btn_Send_Click for a module that implements IServerInfo.
        /// </summary>
        private IZennoDor _core;
        /// <summary>
        /// Appended directly to Path.GetTempPath(). AddLog writes this file and LoadLog reads it
        /// back.
        /// </summary>
        private const string _logName = "\\Skywave.log";
        private IContainer components;
        private LayoutControl layoutControl1;
        private LayoutControlGroup Root;
        private TabbedControlGroup tabbedControlGroup1;
        private LayoutControlGroup layoutControlGroup1;
        private SimpleButton btnSend;
        private CheckEdit chkIsDelivery;
        private LookUpEdit lookUpEdit1;
        private LayoutControlItem itemMessage;
        private LayoutControlItem itemIsDelivery;
        private LayoutControlItem itemSend;
        private LayoutControlGroup layoutControlGroup2;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn colDT;
        private GridColumn colIsDelivery;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private GridColumn colMsgType;
        private LayoutControlItem itemGrid;
        private GridColumn colDeviceName;
        private TextEdit txtNodeName;
        private LayoutControlItem itemNodeName;
        private TextEdit txtStation;
        private LayoutControlItem itemStation;
        private ButtonEdit buttonEdit1;
        private SimpleButton btnServer;
        private LayoutControlItem itemServerPath;
        private LayoutControlItem itemServer;
        private BindingSource bindingSource1;
        private SpinEdit spSysType;
        private SpinEdit spDType;
        private SpinEdit spDPri;
        private LayoutControlItem itemDPri;
        private LayoutControlItem itemSysType;
        private LayoutControlItem itemDType;
        private GridColumn colResult;

        /// <summary>
        /// Passed to SendRequest as the destination that WebRequest.Create opens.
        /// </summary>
        private readonly string xmlTemplate = "12345678";
        private readonly string chinese = "中文";

        public SkywavePanel() {
            InitializeComponent();
        }

        /// <summary>
        /// When info is non-null, settings must also be non-null and hold at least one message,
        /// because First() throws on an empty list. The station number is kept in txtStation.Tag
        /// because the Send click casts that tag, not the text, to int. The settings are kept in
        /// lookUpEdit1.Tag, where the click and ProcessResult read them.
        /// </summary>
        internal void SetInfo(IZennoDor core, GroupOrElementInfo info, int station, GrpComSettings settings) {
            _core = core;

            // Disabling the Messages group leaves Send unclickable, so no send can start without a
            // node.
            if (info == null) {
                layoutControlGroup1.Enabled = false;
                lookUpEdit1.Properties.DataSource = null;
                _info = null;
                return;
            }

            txtNodeName.Text = info.FullName;
            _info = info;
            txtStation.Text = station.ToString();
            txtStation.Tag = station;
            lookUpEdit1.Tag = settings;

            lookUpEdit1.Properties.DataSource = settings.Messages;
            // Preselects the first message so that EditValue holds a Guid, which the Send click
            // casts directly.
            lookUpEdit1.EditValue = settings.Messages.First().ID;

            layoutControlGroup1.Enabled = true;
        }

        /// <summary>
        /// The button is disabled before the task starts and enabled again only by ProcessResult,
        /// so a second send cannot overlap the first. The spinner decimals are truncated to int,
        /// and all values are captured here so the worker never reads a control.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e) {
            btnSend.Enabled = false;
            var id = (Guid)lookUpEdit1.EditValue;
            // The ?. operator yields null when DataSource is not a MessageItem[], and the handler
            // then returns without sending.
            var item = (lookUpEdit1.Properties.DataSource as MessageItem[])?.FirstOrDefault(a => a.ID == id);
            if (item == null) {
                return;
            }

            // The StartNew overload with a state argument passes the DataForProcess in as an
            // object. ContinueWith runs ProcessResult on a pool thread whether the task completed
            // or faulted.
            Task.Factory
                .StartNew(a => {
                    var args = (DataForProcess)a;
                    return BuildXml(args);
                }, new DataForProcess(lookUpEdit1.Tag as GrpComSettings, item, _info, (int)txtStation.Tag) {
                    IsDelivery = chkIsDelivery.Checked,
                    Priority = (int)spDPri.Value,
                    SendType = (int)spDType.Value,
                    SystemType = (int)spSysType.Value
                })
                .ContinueWith(ProcessResult);
        }

        /// <summary>
        /// Runs on the worker thread and blocks until the whole reply has been read. Before
        /// sending, it writes a copy of the request to SkywaveReq.xml with the password masked. The
        /// lazy match with Singleline stops at the first closing tag, even across line breaks. For
        /// example, &lt;StationPassword&gt;abc&lt;/StationPassword&gt; is saved as
        /// &lt;StationPassword&gt;***&lt;/StationPassword&gt;. The body that is actually sent is
        /// unchanged.
        /// </summary>
        private string SendRequest(string pDest, string pContent) {
            var webReq = WebRequest.Create(pDest) as HttpWebRequest;
            webReq.Method = "POST";
            File.WriteAllText(Path.GetTempPath() + "\\SkywaveReq.xml",
                Regex.Replace(pContent, "<StationPassword>.*?</StationPassword>", "<StationPassword>***</StationPassword>", RegexOptions.Singleline));

            // The request stream must be written and closed before GetResponse is called.
            using (Stream emaSt = webReq.GetRequestStream()) {
                // The body is encoded as UTF-8, matching the XML prolog in BuildXml.
                var code = Encoding.UTF8.GetBytes(pContent);
                emaSt.Write(code, 0, code.Length);
                emaSt.Flush();
            }

            // HttpWebRequest throws WebException for an error status. That faults the task, and
            // ProcessResult handles it in its IsFaulted branch.
            var webResponse = webReq.GetResponse() as HttpWebResponse;
            using (var stream = webResponse.GetResponseStream()) {
                try {
                    // Reads 32 KB chunks until Read returns 0 and decodes only after that. This
                    // way a multi-byte UTF-8 character split across two chunks is still decoded
                    // correctly.
                    var buffer = new byte[32768];
                    int read;
                    var ouput = new MemoryStream();
                    while ((read = stream.Read(buffer, 0, buffer.Length)) > 0) {
                        ouput.Write(buffer, 0, read);
                    }
                    var result = Encoding.UTF8.GetString(ouput.ToArray());
                    // The reply is saved unmasked and overwrites the file on every call.
                    File.WriteAllText(Path.GetTempPath() + "\\SkywaveRes.xml", result);
                    return result;
                } finally {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Returns a non-empty text only when the reply parses as a Fault. A StatusReport with a
        /// ForwardMessage, or a reply that parses as neither, gives an empty string, and the caller
        /// treats that as a successful send.
        /// </summary>
        private string BuildResponse(string pLongXml) {
            try {
                var status = new XmlSerializer(typeof(StatusReport)).Deserialize(new StringReader(pLongXml)) as StatusReport;
                // A null status or a null ForwardMessage array throws NullReferenceException, and
                // an empty array throws IndexOutOfRangeException. Either one sends control on to
                // the Fault attempt.
                ForwardMessage forward = status.ForwardMessage[0];
                return "";
            } catch {
                try {
                    var fault = new XmlSerializer(typeof(Fault)).Deserialize(new StringReader(pLongXml)) as Fault;
                    return string.Format("Skywave 发送失败, 错误码：{0}, 错误描述：{1}", fault.FaultCode, fault.FaultMessage);
                } catch (Exception) {
                    return "";
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread, so each UI read or write goes through Invoke, which blocks until
        /// the UI thread has run it.
        /// </summary>
        private void ProcessResult(Task<Tuple<DataForProcess, string>> pResult) {
            var r = base.Invoke(new Action(() => btnSend.Enabled = true));

            // GetBaseException unwraps the task's AggregateException to the innermost error, such
            // as the WebException from GetResponse. IsDelivery is not set in this entry, so it
            // keeps its default.
            if (pResult.IsFaulted) {
                string sendErr = "Skywave 发送失败：" + pResult.Exception.GetBaseException().Message;
                // EditValue is read when the reply arrives. The log therefore records whichever
                // message type is selected at that moment.
                var failedType = (Guid)base.Invoke(new Func<Guid>(() => (Guid)lookUpEdit1.EditValue));
                AddLog(new LogItem() {
                    DeviceID = _info.GUID,
                    DeviceName = _info.Name,
                    DT = DateTime.Now,
                    MsgType = ((lookUpEdit1.Tag as GrpComSettings).Messages.First(a => a.ID == failedType)).Name,
                    MsgTypeID = failedType,
                    Result = sendErr,
                    isOK = false
                });
                base.Invoke(new Action(() => XtraMessageBox.Show(sendErr)));
                return;
            }

            // A failure from BuildXml or SendRequest is handled above, so pResult.Result is read
            // here only for a task that completed.
            string err = BuildResponse(pResult.Result.Item2);
            // A non-empty text means the reply parsed as a Fault.
            if (!string.IsNullOrEmpty(err)) {
                var msgType = (Guid)base.Invoke(new Func<Guid>(() => (Guid)lookUpEdit1.EditValue));
                AddLog(new LogItem() {
                    DeviceID = _info.GUID,
                    DeviceName = _info.Name,
                    DT = DateTime.Now,
                    IsDelivery = pResult.Result.Item1.IsDelivery,
                    MsgType = ((lookUpEdit1.Tag as GrpComSettings).Messages.First(a => a.ID == msgType)).Name,
                    MsgTypeID = msgType,
                    Result = err,
                    isOK = false
                });

                var dr = XtraMessageBox.Show(err);
            } else {
                try {
                    // The reply is parsed again here. A reply that matched neither type, or a null
                    // ForwardMessage, throws inside this try and shows the "sent but parsing
                    // failed" message without logging. The entry's time comes from the reply's
                    // status, not from the local clock.
                    var status = new XmlSerializer(typeof(StatusReport)).Deserialize(new StringReader(pResult.Result.Item2)) as StatusReport;
                    ForwardMessage forward = status.ForwardMessage.FirstOrDefault();
                    var msgType = (Guid)base.Invoke(new Func<Guid>(() => (Guid)lookUpEdit1.EditValue));
                    AddLog(new LogItem() {
                        DeviceID = _info.GUID,
                        DeviceName = _info.Name,
                        DT = forward.Status.DateTime,
                        IsDelivery = pResult.Result.Item1.IsDelivery,
                        msg = forward,
                        MsgType = ((lookUpEdit1.Tag as GrpComSettings).Messages.First(a => a.ID == msgType)).Name,
                        MsgTypeID = msgType,
                        isOK = true
                    });
                } catch (Exception ex) {
                    XtraMessageBox.Show("Skywave 发送成功，但解析返回结果失败。错误信息：" + ex.Message);

                }
            }
        }

        /// <summary>
        /// Called from the worker thread; the call is passed to the UI thread before the bound
        /// list and the grid are touched.
        /// </summary>
        private void AddLog(LogItem pLog) {
            // If called off the UI thread, the method re-invokes itself on the UI thread and the
            // second pass does the work.
            if (InvokeRequired) {
                Invoke(new Action<LogItem>(AddLog), pLog);
                return;
            }
            (bindingSource1.DataSource as List<LogItem>).Add(pLog);
            gridControl1.RefreshDataSource();

            // Each call serializes the whole list again and replaces the file, so the file always
            // matches the grid.
            var ser = new XmlSerializer(typeof(List<LogItem>), extraTypes: new[] { typeof(LogItem) });
            var ouput = new MemoryStream();
            ser.Serialize(ouput, (bindingSource1.DataSource as List<LogItem>));
            File.WriteAllBytes(Path.GetTempPath() + _logName, ouput.ToArray());
        }

        /// <summary>
        /// Any failure, such as a missing file or unreadable XML, starts the log with an empty
        /// list.
        /// </summary>
        private void LoadLog() {
            try {
                var ser = new XmlSerializer(typeof(List<LogItem>), extraTypes: new[] { typeof(LogItem) });
                bindingSource1.DataSource = ser.Deserialize(new MemoryStream(File.ReadAllBytes(Path.GetTempPath() + _logName))) as List<LogItem>;
            } catch (Exception) {
                bindingSource1.DataSource = new List<LogItem>();
            }
        }

        /// <summary>
        /// Runs inside the task. A network exception from SendRequest passes through and faults the
        /// task. The tuple returns the input together with the reply so that ProcessResult can read
        /// IsDelivery.
        /// </summary>
        private Tuple<DataForProcess, string> BuildXml(object pSetting) {
            var para = (pSetting as DataForProcess);

            var result = new StringBuilder();
            result.AppendLine("<?xml version='1.0' encoding='UTF-8' ?>");
            var root = result.AppendLine("<EMCMessage>");

            // The station ID and password from the settings form the AccessControl block, which
            // SendRequest masks in its saved copy.
            var header = result.AppendFormat("<AccessControl>" + Environment.NewLine +
                    "<StationID>{0}</StationID>" + Environment.NewLine +
                    "<StationPassword>{1}</StationPassword>" + Environment.NewLine +
                    "</AccessControl>" + Environment.NewLine,
                para.OrgSetting.StationID,
                para.OrgSetting.StationPassword
            );

            // Categories 0 to 3 map to Distress, Routine, Safety and Urgency. Any other value
            // keeps the Urgency default, so Category 7 gives Urgency.
            var msgType = "Urgency";
            switch (para.MessageItem.Category) {
                case 0: {
                        msgType = "Distress";
                    }
                    break;
                case 1: {
                        msgType = "Routine";
                    }
                    break;
                case 2: {
                        msgType = "Safety";
                    }
                    break;
                case 3: {
                        msgType = "Urgency";
                    }
                    break;
            }

            var priority = "中";
            switch (para.MessageItem.Priority) {
                case 0: {
                        priority = "低";
                    }
                    break;
                case 1: {
                        priority = "中";
                    }
                    break;
                case 2: {
                        priority = "高";
                    }
                    break;
            }

            var ocs = "";
            if (para.Priority != 0) {
                ocs += "ec-pPriority：" + para.Priority + "; ";
            }
            if (para.SystemType != 0) {
                ocs += "OCSystem：" + para.SystemType + "; ";
            }
            if (para.SendType != 0) {
                ocs += "SendType：" + para.SendType + "; ";
            }

            // Only {0} appears in this template, so MessageNumber receives the category name. For
            // example, Category 0 gives <MessageNumber>Distress</MessageNumber>.
            var body = result.AppendFormat("<OriginatingCaptureSystem>" + Environment.NewLine +
                           "<MessageNumber>{0}</MessageNumber>" + Environment.NewLine +
                           "</OriginatingCaptureSystem>" + Environment.NewLine,
               msgType, priority, ocs
           );

            var footer = result.AppendFormat("<MessageIdNumber>{0}</MessageIdNumber>" + Environment.NewLine,
               para.MessageId
           );

            // AlertCode is written for every category except Routine (1) and Safety (2). That
            // covers 0, 3 and any unmapped value.
            if (para.MessageItem.Category != 1 && para.MessageItem.Category != 2) {
                footer = result.AppendFormat("<AlertCode>{0}</AlertCode>" + Environment.NewLine,
                    para.MessageItem.AlertCode
                );
            }

            // Content is escaped for XML; InfoType is inserted as-is.
            var bodyText = result.AppendFormat("<HumanText>" + Environment.NewLine +
                "<Content>{0}</Content>" + Environment.NewLine +
                "<InformationType>{1}</InformationType>" + Environment.NewLine, SecurityElement.Escape(para.MessageItem.Content), para.MessageItem.InfoType);
            result.AppendLine("</HumanText>");

            // An empty Delivery element is added only when the delivery checkbox was checked at
            // send time.
            if (para.IsDelivery) {
                var aaa = result.AppendLine("<Delivery>" + Environment.NewLine +
                        "</Delivery>");
            }
            var end = result.AppendLine("</EMCMessage>");

            // The POST happens here, inside the worker task, so the UI stays responsive while the
            // request waits.
            return new Tuple<DataForProcess, string>(para, SendRequest(xmlTemplate, result.ToString()));
        }

        /// <summary>
        /// The handler unsubscribes itself so that LoadLog runs only on the first Load. In the
        /// designer it returns early, so no file is read at design time.
        /// </summary>
        private void Load_Begin(object sender, EventArgs e) {
            if (DesignMode) {
                return;
            }
            Load -= Load_Begin;
            LoadLog();
        }

        /// <summary>
        /// Failed entries are drawn pink, except on the focused row, which keeps its focus
        /// appearance. GetRow gives null for a handle that is not a LogItem row, and that cell is
        /// left as drawn.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
            var entity = gridView1.GetRow(e.RowHandle) as LogItem;
            if (e.RowHandle == gridView1.FocusedRowHandle || entity == null) {
                return;
            }
            if (!entity.isOK) {
                e.Appearance.BackColor = Color.LightPink;
            }
        }

        /// <summary>
        /// Uses the first module that implements IServerInfo. FirstOrDefault on an empty list gives
        /// Guid.Empty, which ends the handler. The server lookup is made for the current node only.
        /// </summary>
        private void btn_Send_Click(object sender, EventArgs e) {
            var core = _core;

            var moduleGuid = core
                .GetModulesGuidArray(m => m is IServerInfo)
                .FirstOrDefault();

            if (moduleGuid == Guid.Empty) {
                return;
            }

            var virtual2module = core.GetModuleInfo(moduleGuid).module as IServerInfo;

            var getServersFromNodesResult = (core.GetModuleInfo(moduleGuid).module as IServerInfo).GetServersFromNodes(new GroupOrElementInfo[] { _info }, null);
            if (getServersFromNodesResult == null) {
                return;
            }

            Dictionary<HostEndPoint, ServerDeviceItem[]> servers = getServersFromNodesResult.ServerItems ?? new Dictionary<HostEndPoint, ServerDeviceItem[]>();

            if (!servers.Any()) {
                return;
            }
            var source = servers.Keys.First();

            // Endpoints are compared by their string form, so two separate instances of the same
            // address still match.
            var loader = virtual2module.GetLoaders().FirstOrDefault(g => g.EndPoint.ToString() == source.ToString());
        }

        /// <summary>
        /// components owns bindingSource1, so disposing it also releases the binding source.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a Messages tab and a Servers tab. The grid is bound to bindingSource1, and its
        /// column FieldName values must match LogItem property names. The N0 mask limits the
        /// spinners to whole numbers. spDPri starts at 120 and the other spinners start at 0. Load
        /// is wired to Load_Begin here.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            layoutControl1 = new LayoutControl();
            spSysType = new SpinEdit();
            spDType = new SpinEdit();
            spDPri = new SpinEdit();
            buttonEdit1 = new ButtonEdit();
            btnServer = new SimpleButton();
            txtStation = new TextEdit();
            txtNodeName = new TextEdit();
            gridControl1 = new GridControl();
            bindingSource1 = new BindingSource(components);
            gridView1 = new GridView();
            colDT = new GridColumn();
            colIsDelivery = new GridColumn();
            repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            repositoryItemLookUpEdit1 = new RepositoryItemLookUpEdit();
            colMsgType = new GridColumn();
            colDeviceName = new GridColumn();
            colResult = new GridColumn();
            btnSend = new SimpleButton();
            chkIsDelivery = new CheckEdit();
            lookUpEdit1 = new LookUpEdit();
            Root = new LayoutControlGroup();
            tabbedControlGroup1 = new TabbedControlGroup();
            layoutControlGroup1 = new LayoutControlGroup();
            itemGrid = new LayoutControlItem();
            itemNodeName = new LayoutControlItem();
            itemStation = new LayoutControlItem();
            itemDPri = new LayoutControlItem();
            itemSysType = new LayoutControlItem();
            itemDType = new LayoutControlItem();
            itemIsDelivery = new LayoutControlItem();
            itemSend = new LayoutControlItem();
            itemMessage = new LayoutControlItem();
            layoutControlGroup2 = new LayoutControlGroup();
            itemServerPath = new LayoutControlItem();
            itemServer = new LayoutControlItem();
            ((ISupportInitialize)repositoryItemLookUpEdit1).BeginInit();
            ((ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)spSysType.Properties).BeginInit();
            ((ISupportInitialize)spDType.Properties).BeginInit();
            ((ISupportInitialize)spDPri.Properties).BeginInit();
            ((ISupportInitialize)buttonEdit1.Properties).BeginInit();
            ((ISupportInitialize)txtStation.Properties).BeginInit();
            ((ISupportInitialize)txtNodeName.Properties).BeginInit();
            ((ISupportInitialize)gridControl1).BeginInit();
            ((ISupportInitialize)bindingSource1).BeginInit();
            ((ISupportInitialize)gridView1).BeginInit();
            ((ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((ISupportInitialize)chkIsDelivery.Properties).BeginInit();
            ((ISupportInitialize)lookUpEdit1.Properties).BeginInit();
            ((ISupportInitialize)Root).BeginInit();
            ((ISupportInitialize)tabbedControlGroup1).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)itemGrid).BeginInit();
            ((ISupportInitialize)itemNodeName).BeginInit();
            ((ISupportInitialize)itemStation).BeginInit();
            ((ISupportInitialize)itemDPri).BeginInit();
            ((ISupportInitialize)itemSysType).BeginInit();
            ((ISupportInitialize)itemDType).BeginInit();
            ((ISupportInitialize)itemIsDelivery).BeginInit();
            ((ISupportInitialize)itemSend).BeginInit();
            ((ISupportInitialize)itemMessage).BeginInit();
            ((ISupportInitialize)layoutControlGroup2).BeginInit();
            ((ISupportInitialize)itemServerPath).BeginInit();
            ((ISupportInitialize)itemServer).BeginInit();
            SuspendLayout();
            // layoutControl1
            layoutControl1.Controls.Add(spSysType);
            layoutControl1.Controls.Add(spDType);
            layoutControl1.Controls.Add(spDPri);
            layoutControl1.Controls.Add(buttonEdit1);
            layoutControl1.Controls.Add(btnServer);
            layoutControl1.Controls.Add(txtStation);
            layoutControl1.Controls.Add(txtNodeName);
            layoutControl1.Controls.Add(gridControl1);
            layoutControl1.Controls.Add(btnSend);
            layoutControl1.Controls.Add(chkIsDelivery);
            layoutControl1.Controls.Add(lookUpEdit1);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = Root;
            layoutControl1.Size = new Size(637, 404);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // spSysType
            spSysType.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spSysType.Location = new Point(184, 83);
            spSysType.Name = "spSysType";
            spSysType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            spSysType.Properties.IsFloatValue = false;
            spSysType.Properties.Mask.EditMask = "N0";
            spSysType.Size = new Size(76, 20);
            spSysType.StyleController = layoutControl1;
            spSysType.TabIndex = 16;
            // spDType
            spDType.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spDType.Location = new Point(307, 83);
            spDType.Name = "spDType";
            spDType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            spDType.Properties.IsFloatValue = false;
            spDType.Properties.Mask.EditMask = "N0";
            spDType.Size = new Size(73, 20);
            spDType.StyleController = layoutControl1;
            spDType.TabIndex = 15;
            // spDPri
            spDPri.EditValue = new decimal(new int[] { 120, 0, 0, 0 });
            spDPri.Location = new Point(53, 83);
            spDPri.Name = "spDPri";
            spDPri.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            spDPri.Properties.IsFloatValue = false;
            spDPri.Properties.Mask.EditMask = "N0";
            spDPri.Size = new Size(82, 20);
            spDPri.StyleController = layoutControl1;
            spDPri.TabIndex = 14;
            // buttonEdit1
            buttonEdit1.Location = new Point(60, 33);
            buttonEdit1.Name = "buttonEdit1";
            buttonEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            buttonEdit1.Properties.ReadOnly = true;
            buttonEdit1.Size = new Size(451, 20);
            buttonEdit1.StyleController = layoutControl1;
            buttonEdit1.TabIndex = 13;
            // btnServer
            btnServer.Location = new Point(515, 33);
            btnServer.Name = "btnServer";
            btnServer.Size = new Size(111, 22);
            btnServer.StyleController = layoutControl1;
            btnServer.TabIndex = 12;
            btnServer.Text = "Send";
            btnServer.Click += btn_Send_Click;
            // txtStation
            txtStation.Location = new Point(508, 33);
            txtStation.Name = "txtStation";
            txtStation.Properties.Appearance.Options.UseTextOptions = true;
            txtStation.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtStation.Size = new Size(118, 20);
            txtStation.StyleController = layoutControl1;
            txtStation.TabIndex = 11;
            // txtNodeName
            txtNodeName.Location = new Point(85, 33);
            txtNodeName.Name = "txtNodeName";
            txtNodeName.Properties.ReadOnly = true;
            txtNodeName.Size = new Size(377, 20);
            txtNodeName.StyleController = layoutControl1;
            txtNodeName.TabIndex = 10;
            // gridControl1
            gridControl1.DataSource = bindingSource1;
            gridControl1.Location = new Point(11, 107);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemCheckEdit1 });
            gridControl1.Size = new Size(615, 286);
            gridControl1.TabIndex = 9;
            gridControl1.ViewCollection.AddRange(new BaseView[] { gridView1 });
            // gridView1
            gridView1.Columns.AddRange(new GridColumn[] { colDT, colIsDelivery, colMsgType, colDeviceName, colResult });
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsBehavior.ReadOnly = true;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsView.ShowIndicator = false;
            gridView1.CustomDrawCell += gridView1_CustomDrawCell;
            // colDT
            colDT.AppearanceCell.Options.UseTextOptions = true;
            colDT.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            colDT.AppearanceHeader.Options.UseTextOptions = true;
            colDT.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colDT.Caption = "Send time";
            colDT.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            colDT.DisplayFormat.FormatType = FormatType.DateTime;
            colDT.FieldName = "DT";
            colDT.Name = "colDT";
            colDT.OptionsColumn.FixedWidth = true;
            colDT.Visible = true;
            colDT.VisibleIndex = 0;
            colDT.Width = 100;
            // colIsDelivery
            colIsDelivery.AppearanceHeader.Options.UseTextOptions = true;
            colIsDelivery.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            colIsDelivery.Caption = "Delivery";
            colIsDelivery.ColumnEdit = repositoryItemCheckEdit1;
            colIsDelivery.FieldName = "IsDelivery";
            colIsDelivery.Name = "colIsDelivery";
            colIsDelivery.OptionsColumn.FixedWidth = true;
            colIsDelivery.Visible = true;
            colIsDelivery.VisibleIndex = 1;
            colIsDelivery.Width = 45;
            // repositoryItemCheckEdit1
            repositoryItemCheckEdit1.AutoHeight = false;
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // colMsgType
            colMsgType.Caption = "Message type";
            colMsgType.FieldName = "MsgType";
            colMsgType.Name = "colMsgType";
            colMsgType.Visible = true;
            colMsgType.VisibleIndex = 2;
            colMsgType.Width = 204;
            // colDeviceName
            colDeviceName.Caption = "Device";
            colDeviceName.FieldName = "DeviceName";
            colDeviceName.Name = "colDeviceName";
            colDeviceName.Visible = true;
            colDeviceName.VisibleIndex = 3;
            colDeviceName.Width = 111;
            // colResult
            colResult.Caption = "Result";
            colResult.FieldName = "Result";
            colResult.Name = "colResult";
            colResult.Visible = true;
            colResult.VisibleIndex = 4;
            colResult.Width = 153;
            // btnSend
            btnSend.AutoWidthInLayoutControl = true;
            btnSend.Location = new Point(511, 57);
            btnSend.Name = "btnSend";
            btnSend.Size = new Size(115, 22);
            btnSend.StyleController = layoutControl1;
            btnSend.TabIndex = 7;
            btnSend.Text = "Send";
            btnSend.Click += simpleButton1_Click;
            // chkIsDelivery
            chkIsDelivery.Enabled = false;
            chkIsDelivery.Location = new Point(384, 83);
            chkIsDelivery.Name = "chkIsDelivery";
            chkIsDelivery.Properties.Caption = "Delivery report";
            chkIsDelivery.Size = new Size(242, 19);
            chkIsDelivery.StyleController = layoutControl1;
            chkIsDelivery.TabIndex = 6;
            // lookUpEdit1
            lookUpEdit1.Location = new Point(85, 57);
            lookUpEdit1.Name = "lookUpEdit1";
            lookUpEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lookUpEdit1.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("Name", "Name"),
                new LookUpColumnInfo("Content", "Content")
            });
            lookUpEdit1.Properties.DisplayMember = "Name";
            lookUpEdit1.Properties.ShowFooter = false;
            lookUpEdit1.Properties.ShowHeader = false;
            lookUpEdit1.Properties.ValueMember = "ID";
            lookUpEdit1.Size = new Size(422, 20);
            lookUpEdit1.StyleController = layoutControl1;
            lookUpEdit1.TabIndex = 4;
            // Root
            Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new BaseLayoutItem[] { tabbedControlGroup1 });
            Root.Location = new Point(0, 0);
            Root.Name = "Root";
            Root.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            Root.Size = new Size(637, 404);
            Root.TextVisible = false;
            // tabbedControlGroup1
            tabbedControlGroup1.Location = new Point(0, 0);
            tabbedControlGroup1.Name = "tabbedControlGroup1";
            tabbedControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            tabbedControlGroup1.SelectedTabPage = layoutControlGroup1;
            tabbedControlGroup1.SelectedTabPageIndex = 0;
            tabbedControlGroup1.Size = new Size(633, 400);
            tabbedControlGroup1.TabPages.AddRange(new BaseLayoutItem[] { layoutControlGroup1, layoutControlGroup2 });
            // layoutControlGroup1
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
                itemGrid, itemNodeName, itemStation, itemDPri, itemSysType, itemDType, itemIsDelivery, itemSend, itemMessage
            });
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Size = new Size(619, 364);
            layoutControlGroup1.Text = "Messages";
            // itemGrid
            itemGrid.Control = gridControl1;
            itemGrid.Location = new Point(0, 74);
            itemGrid.Name = "itemGrid";
            itemGrid.Size = new Size(619, 290);
            itemGrid.TextSize = new Size(0, 0);
            itemGrid.TextVisible = false;
            // itemNodeName
            itemNodeName.Control = txtNodeName;
            itemNodeName.Location = new Point(0, 0);
            itemNodeName.Name = "itemNodeName";
            itemNodeName.Size = new Size(455, 24);
            itemNodeName.Text = "Object";
            itemNodeName.TextSize = new Size(71, 13);
            // itemStation
            itemStation.Control = txtStation;
            itemStation.Location = new Point(455, 0);
            itemStation.MaxSize = new Size(164, 0);
            itemStation.MinSize = new Size(164, 24);
            itemStation.Name = "itemStation";
            itemStation.Size = new Size(164, 24);
            itemStation.SizeConstraintsType = SizeConstraintsType.Custom;
            itemStation.Text = "Station";
            itemStation.TextAlignMode = TextAlignModeItem.AutoSize;
            itemStation.TextSize = new Size(37, 13);
            itemStation.TextToControlDistance = 5;
            // itemDPri
            itemDPri.Control = spDPri;
            itemDPri.Location = new Point(0, 50);
            itemDPri.MaxSize = new Size(128, 24);
            itemDPri.MinSize = new Size(128, 24);
            itemDPri.Name = "itemDPri";
            itemDPri.Size = new Size(128, 24);
            itemDPri.SizeConstraintsType = SizeConstraintsType.Custom;
            itemDPri.Text = "Priority";
            itemDPri.TextAlignMode = TextAlignModeItem.AutoSize;
            itemDPri.TextSize = new Size(37, 13);
            itemDPri.TextToControlDistance = 5;
            // itemSysType
            itemSysType.Control = spSysType;
            itemSysType.Location = new Point(128, 50);
            itemSysType.MaxSize = new Size(125, 24);
            itemSysType.MinSize = new Size(125, 24);
            itemSysType.Name = "itemSysType";
            itemSysType.Size = new Size(125, 24);
            itemSysType.SizeConstraintsType = SizeConstraintsType.Custom;
            itemSysType.Text = "System";
            itemSysType.TextAlignMode = TextAlignModeItem.AutoSize;
            itemSysType.TextSize = new Size(40, 13);
            itemSysType.TextToControlDistance = 5;
            // itemDType
            itemDType.Control = spDType;
            itemDType.Location = new Point(253, 50);
            itemDType.MaxSize = new Size(120, 24);
            itemDType.MinSize = new Size(120, 24);
            itemDType.Name = "itemDType";
            itemDType.Size = new Size(120, 24);
            itemDType.SizeConstraintsType = SizeConstraintsType.Custom;
            itemDType.Text = "SendType";
            itemDType.TextAlignMode = TextAlignModeItem.AutoSize;
            itemDType.TextSize = new Size(38, 13);
            itemDType.TextToControlDistance = 5;
            // itemIsDelivery
            itemIsDelivery.Control = chkIsDelivery;
            itemIsDelivery.Location = new Point(373, 50);
            itemIsDelivery.Name = "itemIsDelivery";
            itemIsDelivery.Size = new Size(246, 24);
            itemIsDelivery.TextSize = new Size(0, 0);
            itemIsDelivery.TextVisible = false;
            // itemSend
            itemSend.Control = btnSend;
            itemSend.Location = new Point(500, 24);
            itemSend.MaxSize = new Size(119, 26);
            itemSend.MinSize = new Size(119, 26);
            itemSend.Name = "itemSend";
            itemSend.Size = new Size(119, 26);
            itemSend.SizeConstraintsType = SizeConstraintsType.Custom;
            itemSend.TextSize = new Size(0, 0);
            itemSend.TextVisible = false;
            // itemMessage
            itemMessage.Control = lookUpEdit1;
            itemMessage.Location = new Point(0, 24);
            itemMessage.Name = "itemMessage";
            itemMessage.Size = new Size(500, 26);
            itemMessage.Text = "Message type";
            itemMessage.TextSize = new Size(71, 13);
            // layoutControlGroup2
            layoutControlGroup2.Items.AddRange(new BaseLayoutItem[] { itemServerPath, itemServer });
            layoutControlGroup2.Location = new Point(0, 0);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Size = new Size(619, 364);
            layoutControlGroup2.Text = "Servers";
            // itemServerPath
            itemServerPath.Control = buttonEdit1;
            itemServerPath.Location = new Point(0, 0);
            itemServerPath.Name = "itemServerPath";
            itemServerPath.Size = new Size(504, 364);
            itemServerPath.Text = "Server";
            itemServerPath.TextAlignMode = TextAlignModeItem.AutoSize;
            itemServerPath.TextSize = new Size(44, 13);
            itemServerPath.TextToControlDistance = 5;
            // itemServer
            itemServer.Control = btnServer;
            itemServer.Location = new Point(504, 0);
            itemServer.MaxSize = new Size(115, 26);
            itemServer.MinSize = new Size(115, 26);
            itemServer.Name = "itemServer";
            itemServer.Size = new Size(115, 364);
            itemServer.SizeConstraintsType = SizeConstraintsType.Custom;
            itemServer.TextSize = new Size(0, 0);
            itemServer.TextVisible = false;
            // SkywavePanel
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControl1);
            Name = "SkywavePanel";
            Size = new Size(637, 404);
            Text = "Skywave";
            Load += Load_Begin;
            ((ISupportInitialize)repositoryItemLookUpEdit1).EndInit();
            ((ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)spSysType.Properties).EndInit();
            ((ISupportInitialize)spDType.Properties).EndInit();
            ((ISupportInitialize)spDPri.Properties).EndInit();
            ((ISupportInitialize)buttonEdit1.Properties).EndInit();
            ((ISupportInitialize)txtStation.Properties).EndInit();
            ((ISupportInitialize)txtNodeName.Properties).EndInit();
            ((ISupportInitialize)gridControl1).EndInit();
            ((ISupportInitialize)bindingSource1).EndInit();
            ((ISupportInitialize)gridView1).EndInit();
            ((ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            ((ISupportInitialize)chkIsDelivery.Properties).EndInit();
            ((ISupportInitialize)lookUpEdit1.Properties).EndInit();
            ((ISupportInitialize)Root).EndInit();
            ((ISupportInitialize)tabbedControlGroup1).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)itemGrid).EndInit();
            ((ISupportInitialize)itemNodeName).EndInit();
            ((ISupportInitialize)itemStation).EndInit();
            ((ISupportInitialize)itemDPri).EndInit();
            ((ISupportInitialize)itemSysType).EndInit();
            ((ISupportInitialize)itemDType).EndInit();
            ((ISupportInitialize)itemIsDelivery).EndInit();
            ((ISupportInitialize)itemSend).EndInit();
            ((ISupportInitialize)itemMessage).EndInit();
            ((ISupportInitialize)layoutControlGroup2).EndInit();
            ((ISupportInitialize)itemServerPath).EndInit();
            ((ISupportInitialize)itemServer).EndInit();
            ResumeLayout(false);
        }
    }
}
