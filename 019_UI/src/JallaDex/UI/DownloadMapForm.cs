/*
 * Lists the files a server offers in two tabs, one for base maps and one for PN files, and marks
 * each file by comparing it with what is already on disk. On load it builds two local folders
 * under the parent's common data folder and gives each to a listing control. It then starts two
 * background workers that share one DoWork and one completion handler. Each worker returns a
 * MapJobResult, and the handler sends it to the tab that matches its Kind. ResetWorkers unhooks
 * and cancels both workers, so any late result is dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

using JallaDex;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraWaitForm;

namespace JallaDex.UI
{
    public partial class DownloadMapForm:XtraForm
    {
        /// <summary>
        /// Supplies the common data folder, the scheme GUID and the proxy provider; Load
        /// dereferences it, so it must be set before the form loads.
        /// </summary>
        private GarraTix.IZennoDor _Parent;
        const string USER_AGENT="Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)";
        /// <summary>
        /// Each worker field is non-null only from StartProcessDownloadFilesFromServer until its
        /// completion handler or ResetWorkers clears it, and CanDownload relies on this.
        /// </summary>
        private ProgressWorker ProcessDownload;
        private ProgressWorker ProcessPNDownload;
        private IContainer components;
        private ProgressPanel waitPanel;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private ucDownloadFileFromServer ucDownloadFileFromServer1;
        private ucDownloadFileFromServer ucDownloadFileFromServer2;
        private Encoding TextEncoding=Encoding.Unicode;
        /// <summary>
        /// Passed as Limit in both MapJobArguments; DoWork does not read Limit.
        /// </summary>
        private int ProxyPort=10;

        public DownloadMapForm()
	    {
            InitializeComponent();
	    }
        void DownloadMapForm_Load(object sender , EventArgs e)
        {
            string baseMapFolder=Path.Combine(_Parent.CommonDataFolder , StringTable.Lookup(21001));
            string pnFolder=Path.Combine(_Parent.CommonDataFolder , StringTable.Lookup(21004));
            ucDownloadFileFromServer1.SetLocalFolder(baseMapFolder , true);
            ucDownloadFileFromServer2.SetLocalFolder(pnFolder , false);
            StartProcessDownloadFilesFromServer(baseMapFolder , pnFolder);
        }
        internal void SetSelectedTabIndex(int n)
        {
            // Negative indexes are ignored, so passing -1 keeps the current tab.
            if(n>-1) { xtraTabControl1.SelectedTabPageIndex=n;}
        }
        internal int GetSelectedTabIndex()
        {
            return xtraTabControl1.SelectedTabPageIndex;
        }
        /// <summary>
        /// True only when neither form worker is pending and both listing controls report idle.
        /// </summary>
        internal bool CanDownload()
        {
            return(ProcessDownload==null 
                && ProcessPNDownload==null 
                && ucDownloadFileFromServer1.IsIdle()
                && ucDownloadFileFromServer2.IsIdle());
        }
        internal void ResetWorkers()
        {
            // The handler is unhooked before cancelling, so a worker that finishes afterward never
            // reaches ProcessDownload_RunWorkerCompleted or the listing controls.
            if(ProcessDownload!=null)
            {
                ProcessDownload.RunWorkerCompleted-=ProcessDownload_RunWorkerCompleted;
                ProcessDownload.RequestCancel();
                ProcessDownload=null;
            }
            if(ProcessPNDownload!=null)
            {
                ProcessPNDownload.RunWorkerCompleted-=ProcessDownload_RunWorkerCompleted;
                ProcessPNDownload.RequestCancel();
                ProcessPNDownload=null;
            }
            ucDownloadFileFromServer1.CancelWorkers();
            ucDownloadFileFromServer2.CancelWorkers();
        }

        /// <summary>
        /// Falls back to a plain WebClient when the proxy provider throws or returns null, and
        /// traces the error message.
        /// </summary>
        private System.Net.WebClient GetClient()
        {
            WebClient t=null;
            try{    
                t=((GarraTix.UI.IZennoDor)(object)_Parent).ProxyProvider.CreateWebClient(GarraTix.ProxyTarget.MyMaps);
            }catch(Exception er){t=null;
            Trace.WriteLine("Error creating a web client. "+er.Message);}
            if(t==null)return new WebClient();
            return t;
        }
        void StartProcessDownloadFilesFromServer(string baseMapFolder , string pnFolder)
        {
            ProcessDownload=new ProgressWorker();
            ProcessDownload.WorkerSupportsCancellation=true;
            ProcessDownload.DoWork+=ProcessDownload_DoWork;
            ProcessDownload.RunWorkerCompleted+=ProcessDownload_RunWorkerCompleted;
            ProcessPNDownload=new ProgressWorker();
            ProcessPNDownload.WorkerSupportsCancellation=true;
            ProcessPNDownload.DoWork+=ProcessDownload_DoWork;
            ProcessPNDownload.RunWorkerCompleted+=ProcessDownload_RunWorkerCompleted;
            // Centres the panel by halving the spare room; for example, a form width of 570 and a
            // panel width of 180 give (570-180)>>1 = 195.
            waitPanel.Location=new Point((Width-waitPanel.Width)>>1,(Height-waitPanel.Height)>>1);
            waitPanel.Visible=true;
            // Both workers run the same DoWork, which uses each request's Kind to choose the
            // parsing routine; the second argument is the server URL from the string table.
            ProcessDownload.StartWork(new MapJobArguments(DownloadManager.BaseMap , StringTable.Lookup(20872) , baseMapFolder , ProxyPort) , 0);
            ProcessPNDownload.StartWork(new MapJobArguments(DownloadManager.PNFile , StringTable.Lookup(20911) , pnFolder , ProxyPort) , 0);
        }

        /// <summary>
        /// Appends one DownloadItem per matching server file to Source and recurses into
        /// directories; returns without adding anything when the listing is null or empty.
        /// </summary>
        void ProcessDownloadPNFile(List<DownloadItem> Source , string ServerURL , string MyMapsFolder)
        {
            ServerFileItem[] items=GetServerFiles(ServerURL);
            if(items==null || items.Length==0)return;
            Guid scheme=_Parent.SchemeGuid;
            ServerFileItem srv;
            DateTime dtm;
            for(int i=0;i<items.Length;i++)
            {
                srv=items[i];

                if(srv.IsDirectory){
                    ProcessDownloadPNFile(Source , srv.Url , MyMapsFolder);
                    continue;
                }
                if(Path.GetExtension(srv.Url).ToLower()!=StringTable.Lookup(20805))continue;
                DownloadState fs=DownloadState.None;
                string[] files=null;

                // Builds three local paths from the server name: a sidecar file with extension
                // 20808, an image with the server extension, and a scheme-specific data file.
                string PFTXTH=Path.Combine(MyMapsFolder , Path.ChangeExtension(srv.Name , StringTable.Lookup(20808)));
                string PFIMGH=Path.Combine(MyMapsFolder , Path.ChangeExtension(srv.Name , StringTable.Lookup(20805)));
                string PFDH=Path.Combine(MyMapsFolder , DownloadItem.BuildFileName(scheme , srv.Name , true));
                // With a sidecar: if the server copy is newer than the sidecar, the state is
                // HasUpdate unless both the image and the data file exist and the image is at
                // least as new. For example, sidecar created on day 1, server on day 3, image on
                // day 4 gives Current. If the server copy is not newer, the state is Current when
                // both files exist, else Missing.
                if(File.Exists(PFTXTH)){
                    files=new string[]{PFTXTH};
                    DateTime check=File.GetCreationTime(PFTXTH);
                    if(srv.Timestamp>check)
                    {
                        if( File.Exists(PFIMGH) && File.Exists(PFDH))
                        {
                            check=File.GetCreationTime(PFIMGH);
                            fs=(srv.Timestamp>check?DownloadState.HasUpdate:DownloadState.Current);
                        }
                        else fs=DownloadState.HasUpdate;
                    }
                    else fs=((File.Exists(PFIMGH) && File.Exists(PFDH))?DownloadState.Current:DownloadState.Missing);

                    string PFS=Path.Combine(MyMapsFolder , DownloadItem.BuildFileName(scheme , srv.Name , false));
                    string PFC=Path.Combine(MyMapsFolder , DownloadItem.BuildFileName(Guid.Empty , srv.Name , false));
                    // Duplicate overrides the earlier state when both the scheme-specific file and
                    // the Guid.Empty file exist; this is checked only when a sidecar exists.
                    if(File.Exists(PFS) && File.Exists(PFC))fs=DownloadState.Duplicate;
                }
                else if(File.Exists(PFIMGH) && File.Exists(PFDH))
                {
                    dtm=File.GetCreationTime(PFIMGH);
                    fs=((srv.Timestamp>dtm)?DownloadState.HasUpdate:DownloadState.Current);
                }
                // Every matching file is added, even with state None; files holds the sidecar path
                // only when one exists.
                Source.Add(new DownloadItem(DownloadManager.PNFile , srv , fs , files , scheme));
            }
        }
        void ProcessDownload_RunWorkerCompleted(object sender , RunWorkerCompletedEventArgs e)
        {
            ProgressWorker Source=sender as ProgressWorker;
            if((sender as ProgressWorker)==ProcessDownload)
                ProcessDownload=null;
            if(Source==ProcessPNDownload)
                ProcessPNDownload=null;
            // The wait panel hides only after both workers have finished.
            if(ProcessDownload==null && ProcessPNDownload==null)waitPanel.Visible=false;
            // A single-pass loop whose breaks skip the display when the worker was cancelled or
            // returned no MapJobResult.
            while(true)
            {
                if(Source.CancelRequested)break;
                MapJobResult Result=e.Result as MapJobResult;
                if(Result==null)break;
                // Any kind other than BaseMap is shown on the second tab.
                if(Result.Kind==DownloadManager.BaseMap)
                    ucDownloadFileFromServer1.ShowListing(Result);
                else ucDownloadFileFromServer2.ShowListing(Result);
                break;
            }
        }
        void ProcessDownload_DoWork(object sender , DoWorkEventArgs e)
        {
            MapJobArguments Request=e.Argument as MapJobArguments;
            List<DownloadItem> Result=new List<DownloadItem>();
            string Error=string.Empty;
            try
            {
                // BaseMap requests go to ProcessPNFileFeed and every other kind to
                // ProcessDownloadPNFile. An exception keeps only its message, and items gathered
                // before it are still returned.
                if(Request.Kind==DownloadManager.BaseMap) ProcessPNFileFeed(Result , Request.SourcePath, Request.TargetPath);
                else ProcessDownloadPNFile(Result , Request.SourcePath, Request.TargetPath);
            }catch(Exception er){Error=er.Message;}
            // Files is null when nothing was found, otherwise sorted by Name; Paths is always null
            // here.
            e.Result=new MapJobResult(Request.Kind , Result.Count>0 ? Result.OrderBy(X=>X.Name).ToArray() : null , Error , null);
            return;
        }
        protected override void Dispose(bool disposing)
        {
            if(disposing && components!=null)components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            waitPanel=new ProgressPanel();
            xtraTabControl1=new XtraTabControl();
            xtraTabPage1=new XtraTabPage();
            ucDownloadFileFromServer1=new ucDownloadFileFromServer();
            xtraTabPage2=new XtraTabPage();
            ucDownloadFileFromServer2=new ucDownloadFileFromServer();
            ((ISupportInitialize)xtraTabControl1).BeginInit();
            xtraTabControl1.SuspendLayout();
            xtraTabPage1.SuspendLayout();
            xtraTabPage2.SuspendLayout();
            SuspendLayout();
            waitPanel.Appearance.BackColor=Color.Transparent;
            waitPanel.Appearance.Options.UseBackColor=true;
            waitPanel.AppearanceCaption.Font=new Font(StringTable.Lookup(20747) , 12f , FontStyle.Regular , GraphicsUnit.Point);
            waitPanel.AppearanceCaption.Options.UseFont=true;
            waitPanel.AppearanceDescription.Font=new Font(StringTable.Lookup(20747) , 8.25f , FontStyle.Regular , GraphicsUnit.Point);
            waitPanel.AppearanceDescription.Options.UseFont=true;
            waitPanel.Location=new Point(142 , 137);
            waitPanel.Name=StringTable.Lookup(20653);
            waitPanel.ShowCaption=false;
            waitPanel.Size=new Size(180 , 66);
            waitPanel.TabIndex=1;
            xtraTabControl1.Dock=DockStyle.Fill;
            xtraTabControl1.Location=new Point(0 , 0);
            xtraTabControl1.Name=StringTable.Lookup(20669);
            xtraTabControl1.SelectedTabPage=xtraTabPage1;
            xtraTabControl1.Size=new Size(570 , 373);
            xtraTabControl1.TabIndex=2;
            xtraTabControl1.TabPages.AddRange(new XtraTabPage[]{xtraTabPage1 , xtraTabPage2});
            xtraTabPage1.Controls.Add(ucDownloadFileFromServer1);
            xtraTabPage1.Name=StringTable.Lookup(20738);
            xtraTabPage1.Size=new Size(568 , 348);
            xtraTabPage1.Text=StringTable.Lookup(20767);
            ucDownloadFileFromServer1.Dock=DockStyle.Fill;
            ucDownloadFileFromServer1.Location=new Point(0 , 0);
            ucDownloadFileFromServer1.Margin=new Padding(48 , 22 , 48 , 22);
            ucDownloadFileFromServer1.Name=StringTable.Lookup(20686);
            ucDownloadFileFromServer1.Size=new Size(568 , 348);
            ucDownloadFileFromServer1.TabIndex=0;
            xtraTabPage2.Controls.Add(ucDownloadFileFromServer2);
            xtraTabPage2.Name=StringTable.Lookup(20786);
            xtraTabPage2.Size=new Size(568 , 348);
            xtraTabPage2.Text=StringTable.Lookup(20794);
            ucDownloadFileFromServer2.Dock=DockStyle.Fill;
            ucDownloadFileFromServer2.Location=new Point(0 , 0);
            ucDownloadFileFromServer2.Margin=new Padding(48 , 22 , 48 , 22);
            ucDownloadFileFromServer2.Name=StringTable.Lookup(20772);
            ucDownloadFileFromServer2.Size=new Size(568 , 348);
            ucDownloadFileFromServer2.TabIndex=1;
            AutoScaleDimensions=new SizeF(96f , 96f);
            AutoScaleMode=AutoScaleMode.Dpi;
            ClientSize=new Size(570 , 373);
            Controls.Add(waitPanel);
            Controls.Add(xtraTabControl1);
            IconOptions.ShowIcon=false;
            Name=StringTable.Lookup(20734);
            StartPosition=FormStartPosition.Manual;
            Text=StringTable.Lookup(20718);
            Load+=DownloadMapForm_Load;
            ((ISupportInitialize)xtraTabControl1).EndInit();
            xtraTabControl1.ResumeLayout(false);
            xtraTabPage1.ResumeLayout(false);
            xtraTabPage2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

/// <summary>
/// Carries the kind, items, error text and paths from DoWork back to the completion handler.
/// </summary>
internal class MapJobResult{
    internal DownloadManager Kind;
    internal DownloadItem[] Files;
    internal string ErrorMessage;
    internal string[] Paths;
    internal MapJobResult(DownloadManager kind , DownloadItem[] files , string error , string[] paths){
        this.Kind = kind;
        this.Files = files;
        this.ErrorMessage = error;
        this.Paths = paths;
    }
}

/// <summary>
/// Input for DoWork: the kind, the server URL as SourcePath, the local folder as TargetPath, and
/// Limit.
/// </summary>
internal class MapJobArguments{
    internal string SourcePath;
    internal string TargetPath;
    internal int Limit;
    internal DownloadManager Kind;
    internal MapJobArguments(DownloadManager kind , string sourcePath , string targetPath , int limit){
        this.Kind = kind;
        this.SourcePath = sourcePath;
        this.TargetPath = targetPath;
        this.Limit = limit;
    }
}
