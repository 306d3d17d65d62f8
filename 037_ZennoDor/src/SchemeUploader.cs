/*
 * Uploads the current scheme's files to a server for a list of users. LoadData reads the scheme,
 * info, security, desktop and section element files from the paths a name generator gives and
 * packs them into put requests. Each request's remote name is built from the scheme caption.
 * UploadSchemes takes a batch of such requests and handles each user in turn: it deletes that
 * user's existing scheme files, reassigns the requests to the user, sends them and reports results
 * on the main window's thread. WaitForEvent signals the shared UploadGate, which the upload loop
 * polls after each user so it can stop early.
 */
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.UI;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.SchemesSynchronization;
using DataLoader;
using DevExpress.XtraEditors;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

internal sealed partial class SchemeUploader : UploadOperation
{
    private IFullSchemeFileNameGenerator schemeFileNameGenerator;

    /// <summary>
    /// Passes the connection settings to the base constructor, which stores them and resets
    /// UploadGate so a new uploader starts unsignalled.
    /// </summary>
    internal SchemeUploader(string Url, int Port, string User, string Pass)
        : base(Url, Port, User, Pass)
    {
    }

    /// <summary>
    /// Signals UploadGate so that UploadSchemes stops after the user it is currently sending.
    /// Sleep(0) yields the rest of the time slice to other ready threads. The method returns true
    /// in every case.
    /// </summary>
    private bool WaitForEvent(int iMillisecondsTimeout)
    {
        bool b = this.UploadGate.Set();
        System.Threading.Thread.Sleep(0);
        return true;
    }

    private UploadOperation UploadSchemes(object Source)
    {
        // Source must be an UploadBatch. Anything else, null included, makes the as-cast yield
        // null, and the method throws ArgumentNullException.
        UploadBatch te = Source as UploadBatch;
        if (te == null)
            throw new ArgumentNullException("");

        // One data loader, wrapped by the proxy provider, serves every user in the batch. It is
        // built from the host, port and credentials stored by the base constructor.
        IDataLoader dl = new ShellProvider().ProxyProvider.AttachProxy(DataLoaderFactory.Create(ServerVersion.Universal, Host, Port, UserName, Password, false), ProxyTarget.DataLoader);
        try
        {
            int SentCount = 0;
            DateTime DateTimeStart = DateTime.Now;
            int BytesAll = te.PutRequests.Sum<RequestPutFile>(e => e.Data.Length) * te.FileNames.Length;

            foreach (string User in te.FileNames)
            {
                AGScheme ag = AppBootstrap.Settings.CurrentScheme;
                // The user's existing files for the current scheme are deleted before sending, so
                // the server holds only the fresh set. The delete call is skipped when none are
                // found.
                List<string> schemeFiles = FindSchemeFiles(dl, User, ag);

                if (schemeFiles.Any())
                {
                    dl.DeleteFile(User, schemeFiles.ToArray());
                }

                // The same request objects are reused for every user, so their User is overwritten
                // before each send. After the loop they carry the last processed user's name.
                foreach (RequestPutFile e in te.PutRequests)
                    e.User = User;

                int SentBytes = 0;
                ResponsePutFile[] resppf;

                resppf = dl.PutFile(te.PutRequests, (string FileName, uint Adding) =>
                                        { SentCount += SentBytes; }).ToArray<ResponsePutFile>();
                SentCount += SentBytes;

                // WaitOne(0) polls without blocking. Once WaitForEvent has set the gate, the loop
                // leaves after the current user's send and skips that user's popup and failure
                // check.
                if (UploadGate.WaitOne(0))
                    break;

                foreach (RequestPutFile a in te.PutRequests)
                {
                    // Sent is cleared so the next user's send starts each request from zero.
                    a.Sent = 0;
                }

                // The format receives the user as {0}, the scheme caption as {1} and a line break
                // as {2}. A further line break is appended to the format string itself.
                AppBootstrap.MainWindow.ShowPopup(
                    PopupTitle,
                    string.Format(PopupMessageFormat + Environment.NewLine, User,
                                  ((MultiCaption)AppBootstrap.Settings.CurrentScheme).Caption,
                                  Environment.NewLine),
                    PopupType.Info,
                    null
                );

                // Only the first failing response is shown. Invoke runs the message box on the
                // main window's thread and blocks this loop until the box is closed.
                if (resppf.Any(a => !a.IsOK))
                    ((Control)AppBootstrap.MainWindow).Invoke(
                        new Action(
                            delegate
                            {
                                XtraMessageBox.Show(ResultPrefix + resppf.First(a => !a.IsOK).Result.ToString(),
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        )
                    );
            }
        }
        catch (DataLoaderException ex)
        {
            // The server error code is matched against the known error list so its display text
            // can be shown. An unmatched code falls back to the exception message.
            LookUpEditItem error = GlobalSettings.CommonFields.DataLoaderErrors
                                   .FirstOrDefault(a => (DataLoader.ServerErrorCode)a.Value == ex.ErrorCode);
            // Any exception raised while showing the message is discarded, so reporting the error
            // cannot itself escape the method.
            try
            {
                ((Control)AppBootstrap.MainWindow).Invoke(
                    new Action(
                        delegate
                        {
                            XtraMessageBox.Show(error != null
                                    ? error.Display
                                    : ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    )
                );
            }
            catch
            {
            }
        }
        catch (Exception ex)
        {
            try
            {
                ((Control)AppBootstrap.MainWindow).Invoke(
                             new Action(
                                 delegate { XtraMessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); }
                                )
                             );
            }
            catch
            {
            }
        }
        finally
        {
            // Hides the batch's progress popup after success, after an early stop and after every
            // caught error.
            te.ProgressPopup.Hide();
        }

        // Returns the uploader itself, which matches the result type StartAsync produces.
        return this;
    }

    private static SectionType MapSectionName(string SectionName)
    {
        // The comparisons are exact and case-sensitive. For example, "pictures", null or any
        // unlisted name yields NotSet.
        return SectionName == "Pictures"
            ? ServerProtocol.Universal.Version5.SchemeItems.SectionType.Picture
            : SectionName == "Documents"
                ? ServerProtocol.Universal.Version5.SchemeItems.SectionType.Document
                : SectionName == "Sounds"
                    ? ServerProtocol.Universal.Version5.SchemeItems.SectionType.Sound
                    : SectionName == "Videos"
                        ? ServerProtocol.Universal.Version5.SchemeItems.SectionType.Video
                        : SectionName == "URLs"
                            ? ServerProtocol.Universal.Version5.SchemeItems.SectionType.URL
                            : ServerProtocol.Universal.Version5.SchemeItems.SectionType.NotSet;
    }

    /// <summary>
    /// Builds the request list in a fixed order: the security file, the info file, then the
    /// Pictures, Documents, Sounds, Videos and URLs element directories, then the desktop, with the
    /// scheme file last. Each remote name joins a string from ResourceStrings, the scheme caption
    /// and the local file name.
    /// </summary>
    private RequestPutFile[] LoadData(DesktopStore ds, IFullSchemeFileNameGenerator genName)
    {
        List<RequestPutFile> FilesPackPutFile = new List<RequestPutFile>();
        ZennoDor.AGScheme ag;
            string sd;  Guid sg;
            string sf;  string sfi; 
            string sfd; string sfj;
            string ElementsDirectoryPictures;
            string ElementsDirectoryDocuments;
            string ElementsDirectorySounds;
            string ElementsDirectoryVideos;
            string ElementsDirectoryURLs;

            // Every path below is derived from the generator's schemes directory and the current
            // scheme's GUID. Only the desktop name is built from the GUID alone.
            sd = genName.SchemesDir;
            ag = AppBootstrap.Settings.CurrentScheme;
            sg = ag.GUID;
            sf = genName.GetSchemeFileName(sd, sg);        //Схема с сервера и для отправки
            sfi = genName.GetInfoFileName(sd, sg);         //Инфо
            sfd = genName.GetDesktopFileName(sg);          //Декстоп с сервера и для отправки (не обязательно)
            sfj = genName.GetSecurityFileName(sd, sg);     //Security
            ElementsDirectoryPictures  = genName.GetElementsDirectory(sd, sg, ServerProtocol.Universal.Version5.SchemeItems.SectionType.Picture);   //parth to pictures
            ElementsDirectoryDocuments = genName.GetElementsDirectory(sd, sg, ServerProtocol.Universal.Version5.SchemeItems.SectionType.Document);  //parth to documents
            ElementsDirectorySounds    = genName.GetElementsDirectory(sd, sg, ServerProtocol.Universal.Version5.SchemeItems.SectionType.Sound);     //parth to sounds
            ElementsDirectoryVideos    = genName.GetElementsDirectory(sd, sg, ServerProtocol.Universal.Version5.SchemeItems.SectionType.Video);     //parth to videos
            ElementsDirectoryURLs      = genName.GetElementsDirectory(sd, sg, ServerProtocol.Universal.Version5.SchemeItems.SectionType.URL);       //parth to URLs

            // The security and info files are optional and are skipped when absent. The third
            // argument is MaxFileSize for data above 100000 bytes and 0 otherwise: a 250000-byte
            // file gives 100000, and a 5000-byte file gives 0.
            if (File.Exists(sfj))
            {
                byte[] data = File.ReadAllBytes(sfj);
                FilesPackPutFile.Add(new RequestPutFile(Path.Combine(ResourceStrings.Decrypt("", 58801), ((ZennoDor.MultiCaption)ag).Caption, Path.GetFileName(sfj)), data, data.Length > MaxFileSize ? MaxFileSize : 0));
            }
            if (File.Exists(sfi))
            {
                byte[] data = File.ReadAllBytes(sfi);
                FilesPackPutFile.Add(new RequestPutFile(Path.Combine(ResourceStrings.Decrypt("", 58801), ((ZennoDor.MultiCaption)ag).Caption, Path.GetFileName(sfi)), data, data.Length > MaxFileSize ? MaxFileSize : 0));
            }
            // Directory.GetFiles lists only top-level files and throws if the directory does not
            // exist, so every element directory must be present. An empty directory adds nothing.
            string[] files;
            // загрузка каталога с реальными ссылками на картинку
            files = Directory.GetFiles(ElementsDirectoryPictures);
            foreach (string fi in files)
            {
                // Each file is read fully into memory, so the whole pack is held in memory until
                // the requests are sent.
                byte[] data = System.IO.File.ReadAllBytes(fi);
                FilesPackPutFile.Add(new RequestPutFile(Path.Combine(ResourceStrings.Decrypt("", 61445), ((ZennoDor.MultiCaption)ag).Caption, Path.GetFileName(fi)), data, data.Length > MaxFileSize ? MaxFileSize : 0));
            }
            // загрузка каталога с реальными ссылками на документы
            files = Directory.GetFiles(ElementsDirectoryDocuments);
            foreach (string fi in files)
            {
                byte[] data = System.IO.File.ReadAllBytes(fi);
                FilesPackPutFile.Add(new RequestPutFile(Path.Combine(ResourceStrings.Decrypt("", 62728), ((ZennoDor.MultiCaption)ag).Caption, Path.GetFileName(fi)), data, data.Length > MaxFileSize ? MaxFileSize : 0));
            }
            // загрузка каталога с реальными ссылками на аудио файлы
            files = Directory.GetFiles(ElementsDirectorySounds);
            foreach (string fi in files)
            {
                byte[] data = System.IO.File.ReadAllBytes(fi);
                FilesPackPutFile.Add(new RequestPutFile(Path.Combine(ResourceStrings.Decrypt("", 59503), ((ZennoDor.MultiCaption)ag).Caption, Path.GetFileName(fi)), data, data.Length > MaxFileSize ? MaxFileSize : 0));
            }
            // nгрузка каталога с реальными ссылками на видео файлы
            files = Directory.GetFiles(ElementsDirectoryVideos);
            foreach (string fi in files)
            {
                byte[] data = System.IO.File.ReadAllBytes(fi);
                FilesPackPutFile.Add(new RequestPutFile(Path.Combine(ResourceStrings.Decrypt("", 62805), ((ZennoDor.MultiCaption)ag).Caption, Path.GetFileName(fi)), data, data.Length > MaxFileSize ? MaxFileSize : 0));
            }
            // nгрузка каталога с реальными ссылками на Web ресурсы онлайн
            files = Directory.GetFiles(ElementsDirectoryURLs);
            foreach (string fi in files)
            {
                byte[] data = System.IO.File.ReadAllBytes(fi);
                FilesPackPutFile.Add(new RequestPutFile(Path.Combine(ResourceStrings.Decrypt("", 61302), ((ZennoDor.MultiCaption)ag).Caption, Path.GetFileName(fi)), data, data.Length > MaxFileSize ? MaxFileSize : 0));
            }
            // The desktop is sent only when a store is given and its file exists on disk. The
            // bytes come from the store, while the file supplies only its name.
            if (ds != null && File.Exists(sfd))
            {
                byte[] data = ds.GetBytes();
                FilesPackPutFile.Add(new RequestPutFile(Path.Combine(ResourceStrings.Decrypt("", 59314), ((ZennoDor.MultiCaption)ag).Caption, Path.GetFileName(sfd)), data, data.Length > MaxFileSize ? MaxFileSize : 0));
            }
            // The scheme file is added last, after all elements and the desktop.
            if (File.Exists(sf))
            {
                byte[] data = File.ReadAllBytes(sf);
                FilesPackPutFile.Add(new RequestPutFile(Path.Combine(ResourceStrings.Decrypt("", 58801), ((ZennoDor.MultiCaption)ag).Caption, Path.GetFileName(sf)), data, data.Length > MaxFileSize ? MaxFileSize : 0));
            }

        return FilesPackPutFile.ToArray();
    }
}
