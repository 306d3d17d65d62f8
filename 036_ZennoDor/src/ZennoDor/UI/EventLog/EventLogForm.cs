/*
 * Hosts log viewers as tabs in a DevExpress tabbed view. On load, the first tab shows the
 * program's in-memory messages. The tab context menu gains an "open file" item and, only when a
 * tab was hit, a "show file in folder" item. Opening files adds one tab per chosen file, with its
 * path as the tooltip. Every viewer's TimeSelected event goes to one shared handler. The designer
 * setup turns off docking, floating and pinning, so documents stay as plain tabs in one group.
 */
using GarraTix;
using ZennoDor.UI.Extenders;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.EventLog;

/// <summary>
/// Event data for a viewer's TimeSelected event: a single TimeSpan fixed at construction.
/// </summary>
public class TimeSelectedEventArgs : EventArgs
{
    private readonly TimeSpan time;

    public TimeSpan Time => this.time;

    public TimeSelectedEventArgs(TimeSpan time)
    {
        this.time = time;
    }
}

public partial class EventLogForm : XtraForm
{
    private EventLogControl log;
    private IContainer m_Container;
    private DocumentManager documentManager1;
    private TabbedView tabbedView1;
    private DocumentGroup documentGroup1;

    /// <summary>
    /// These captions are read when the first tab is built and each time the menu opens, so
    /// changing them affects only later uses.
    /// </summary>
    [Translatable]
    public string str_ProgramLog = "Лог программы";

    [Translatable]
    public string str_ShowFileInFolder = "Открыть файл в папке";

    [Translatable]
    public string str_OpenFile = "Загрузить файл";

    public EventLogForm()
    {
        this.InitializeComponent();
    }

    /// <summary>The program's own log (the messages kept in memory) is the first document.</summary>
    private void EventLogForm_Load(object sender, EventArgs e)
    {
        this.log = new EventLogControl(this.str_ProgramLog, ZennoDor.Classes.InMemoryTarget.Messages);
        this.log.TimeSelected += new EventHandler<TimeSelectedEventArgs>(this.eventLogControl_TimeSelected);
        // Translation runs on the control before it is added as a tab.
        TranslateExtendersUi.TranslateForm(this.log);
        this.tabbedView1.AddDocument(this.log, this.str_ProgramLog);
        this.tabbedView1.ActivateDocument(this.log);
    }

    /// <summary>
    /// Shown fires after Load, so the program log exists here. It scrolls to the newest messages
    /// once the window first appears.
    /// </summary>
    private void EventLogForm_Shown(object sender, EventArgs e) => this.log.ScrollToEnd();

    private void tabbedView1_PopupMenuShowing(
      object sender,
      PopupMenuShowingEventArgs e)
    {
        List<DXMenuItem> items = new List<DXMenuItem>();
        BaseDocument hitDocument = e.HitInfo.Document;
        // The hit document is null when the menu opens away from a tab. In that case only the
        // open-file item is offered.
        if (hitDocument != null)
        {
            CommandMenuItem showFileItem = new CommandMenuItem(this.str_ShowFileInFolder);
            showFileItem.Click += new EventHandler(this.showFileToolStripMenuItem_Click);
            items.Add(showFileItem);
        }
        CommandMenuItem openFileItem = new CommandMenuItem(this.str_OpenFile);
        openFileItem.Click += new EventHandler(this.uploadToolStripMenuItem_Click);
        items.Add(openFileItem);
        // Inserting at positions 0, 1, … keeps the added items on top, in list order, ahead of the
        // view's own items.
        for (int index = 0; index < items.Count; ++index)
            ((DXSubMenuItem)e.Menu).Items.Insert(index, items[index]);
        // The item at index items.Count is the first of the view's own items. Marking it
        // BeginGroup draws a separator between the two groups.
        DXMenuItem dxMenuItem = ((DXSubMenuItem)e.Menu).Items[items.Count];
        if (dxMenuItem == null)
            return;
        dxMenuItem.BeginGroup = true;
    }

    private void showFileToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // This acts on the active tab, which need not be the one that was right-clicked. A tab
        // whose control is not an EventLogControl is ignored.
        object control = this.tabbedView1.Documents.FirstOrDefault<BaseDocument>(x => x.IsActive)?.Control;
        if (control == null)
            return;
        (control as EventLogControl)?.ShowFile();
    }

    private void uploadToolStripMenuItem_Click(object sender, EventArgs e)
    {
        OpenFileDialog openFileDialog = new OpenFileDialog()
        {
            CheckFileExists = true,
            InitialDirectory = Environment.ExpandEnvironmentVariables("%LOCALAPPDATA%\\Temp"),
            Multiselect = true,
            Filter = "Log files|*.etl;*.xml|All files|*.*"
        };
        if (openFileDialog.ShowDialog(this) != DialogResult.OK)
            return;
        string[] fileNames = openFileDialog.FileNames;
        // Each file gets its own tab, and each tab is activated in turn, so the last file ends up
        // active.
        for (int index = 0; index < fileNames.Count<string>(); ++index)
        {
            string itemArgument = fileNames[index];
            EventLogControl eventLogControl = new EventLogControl(itemArgument);
            eventLogControl.TimeSelected += new EventHandler<TimeSelectedEventArgs>(this.eventLogControl_TimeSelected);
            TranslateExtendersUi.TranslateForm(eventLogControl);
            // The tab is given a null caption. Its tooltip shows the full path only when
            // AddDocument returns a Document.
            Document document = this.tabbedView1.AddDocument(eventLogControl, null) as Document;
            if (document != null)
                document.Tooltip = itemArgument;
            this.tabbedView1.ActivateDocument(eventLogControl);
        }
    }

    private void eventLogControl_TimeSelected(object sender, TimeSelectedEventArgs e)
    {
    }

    protected override void Dispose(bool disposing)
    {
        // The container owns the document manager, view and group created in InitializeComponent,
        // so disposing it releases them.
        if (disposing && this.m_Container != null)
            this.m_Container.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// The single DockingContainer holds the one DocumentGroup, so every added document lands as a
    /// tab in that group.
    /// </summary>
    private void InitializeComponent()
    {
        DockingContainer dockingContainer = new DockingContainer();
        this.m_Container = new System.ComponentModel.Container();
        this.documentManager1 = new DocumentManager(this.m_Container);
        this.tabbedView1 = new TabbedView(this.m_Container);
        this.documentGroup1 = new DocumentGroup(this.m_Container);
        ((ISupportInitialize)this.documentGroup1).BeginInit();
        ((ISupportInitialize)this.documentManager1).BeginInit();
        ((ISupportInitialize)this.tabbedView1).BeginInit();
        this.SuspendLayout();
        this.documentManager1.ContainerControl = this;
        this.documentManager1.View = this.tabbedView1;
        this.documentManager1.ViewCollection.AddRange(new BaseView[1]
        {
      this.tabbedView1
        });
        this.tabbedView1.DocumentGroups.AddRange(new DocumentGroup[1]
        {
      this.documentGroup1
        });
        this.tabbedView1.DocumentProperties.AllowAnimation = false;
        this.tabbedView1.DocumentProperties.AllowDock = false;
        this.tabbedView1.DocumentProperties.AllowDockFill = false;
        this.tabbedView1.DocumentProperties.AllowFloat = false;
        this.tabbedView1.DocumentProperties.AllowFloatOnDoubleClick = false;
        this.tabbedView1.DocumentProperties.ShowInDocumentSelector = false;
        this.tabbedView1.DocumentProperties.ShowPinButton = false;
        this.tabbedView1.DocumentSelectorProperties.ShowPreview = false;
        dockingContainer.Element = this.documentGroup1;
        this.tabbedView1.RootContainer.Nodes.AddRange(new DockingContainer[1]
        {
      dockingContainer
        });
        this.tabbedView1.ShowDockGuidesOnPressingShift = DevExpress.Utils.DefaultBoolean.True;
        this.tabbedView1.ShowDocumentSelectorMenuOnCtrlAltDownArrow = DevExpress.Utils.DefaultBoolean.True;
        this.tabbedView1.UseDocumentSelector = DevExpress.Utils.DefaultBoolean.True;
        this.tabbedView1.PopupMenuShowing += new PopupMenuShowingEventHandler(this.tabbedView1_PopupMenuShowing);
        this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.ClientSize = new System.Drawing.Size(981, 587);
        this.IconOptions.ShowIcon = false;
        this.MinimizeBox = false;
        this.Name = "EventLogForm";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Лог программы";
        this.Load += new EventHandler(this.EventLogForm_Load);
        this.Shown += new EventHandler(this.EventLogForm_Shown);
        ((ISupportInitialize)this.documentGroup1).EndInit();
        ((ISupportInitialize)this.documentManager1).EndInit();
        ((ISupportInitialize)this.tabbedView1).EndInit();
        this.ResumeLayout(false);
    }
}
