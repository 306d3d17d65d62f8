/*
 * Shows one frame per chosen camera in a flow layout, each frame holding the photo taken closest
 * before a reference time. When control settings are requested, the camera layout and two display
 * options are read from the user's PhotoViewer settings. They are written back by OnFormUnLoad,
 * which runs when customization ends, when Apply is pressed and whenever a frame raises
 * OnSettingsChanged. The host supplies the photo folder, the session id, the time zone through
 * RefreshFrames and the reference time, and SetReferenceTime then has every frame run
 * ProcessPhoto. ProcessPhoto uses FindNearestPhotoFile, which walks a year, month and day folder
 * tree backwards for up to one hour. Frames come from the saved layout, the camera picker, or a
 * default layout built from the cameras that have files on disk.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using DevExpress.Utils.Win;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace AutoGRAPHPhotoViewer.UI;
public partial class PhotoViewerPanel:ModuleControl
{
    /// <summary>
    /// Format strings read by id from LocalizedStrings; the two camera-folder masks take
    /// cameraCount, the camera filters take a camera number, and the date masks take the values
    /// that FindNearestPhotoFile passes to them.
    /// </summary>
    private static readonly string AvailableCameraFolderMask = LocalizedStrings.GetString(28720);
    private static readonly string AvailableCameraFilter     = LocalizedStrings.GetString(28762);
    private static readonly string AvailableCameraMask       = LocalizedStrings.GetString(28744);
    private static readonly string AvailableCameraSuffix     = LocalizedStrings.GetString(28736);
    private static readonly string CameraFolderMask          = LocalizedStrings.GetString(28780);
    private static readonly string ProjectFilterWtCam        = LocalizedStrings.GetString(28772);
    private static readonly string CameraCountFilter         = LocalizedStrings.GetString(28790);
    private static readonly string YearMask                  = LocalizedStrings.GetString(29070);
    private static readonly string MonthMask                 = LocalizedStrings.GetString(29057);
    private static readonly string DayMask                   = LocalizedStrings.GetString(29077);
    private static readonly string DatetimeMask              = LocalizedStrings.GetString(29096);
    private static readonly string DatetimeMaskExtd          = LocalizedStrings.GetString(29124);
    private static readonly string DatetimeMaskExtd2         = LocalizedStrings.GetString(29180);
    /// <summary>
    /// Camera numbers 1 to 16 in order; the picker's item index plus one is therefore the camera
    /// number, and GetAvailableCameras probes the same range.
    /// </summary>
    private readonly List<int> cameraNumSource        = new() {1 ,2 ,3 ,4 ,5 ,6 ,7 ,8 ,9 ,10 ,11 ,12 ,13 ,14 ,15 ,16};
    /// <summary>
    /// Host services; most methods here dereference it without a check, so it must be set before
    /// settings, photos or frames are handled.
    /// </summary>
    internal GarraTix.UI.IZennoDor? Shell;
    internal string?          PhotoFolder;
    /// <summary>
    /// Passed into the camera folder masks in GetAvailableCameras and FindNearestPhotoFile.
    /// </summary>
    private  int              cameraCount;
    /// <summary>
    /// Session id given to every frame; AddPhotoFrame copies it into new frames and SetSessionId
    /// pushes it to existing ones.
    /// </summary>
    private  Guid             clientId;
    /// <summary>
    /// Set only by RefreshFrames and used by ProcessPhoto to turn a photo's UTC time into local
    /// time, so RefreshFrames has to run before photos are loaded.
    /// </summary>
    private  TimeZoneInfo     timeZoneInfo;
    /// <summary>
    /// Reference time the photos are matched against; MinValue means none is set yet, and
    /// AddPhotoFrame then skips loading a photo.
    /// </summary>
    private  DateTime         offsetDt         = DateTime.MinValue;
    /// <summary>
    /// Logged, followed by the photo item, when a found file cannot be shown.
    /// </summary>
    [Translatable] public       string           str_InvalidPhotoFile = "Not a photo file";
    /// <summary>
    /// Set once the picker's ItemCheck handler has been attached, so later popups do not attach it
    /// again.
    /// </summary>
    private                     bool             cameraNumRepoItemPopulated;
    public PhotoViewerPanel()
    {
        InitializeComponent();
        // Done after InitializeComponent so that the picker lists cameras 1 to 16.
        chkeCmbCameraNum.Properties.DataSource = cameraNumSource;
    }
    #region FormLoadingEvents
    private void OnFormLoad(object? sender,System.EventArgs e) { }
    private void OnGetControlSettings(object? sender,ControlSettingsEventArgs e)
    {
        // Only the first entry of the user-level, inherited PhotoViewer settings is used, and only
        // if it is an ElmIndSettings; otherwise the panel stays empty.
        IAutoGRAPHSettings?[]? settings = Shell!.GetMySettings(SettingsType.PhotoViewer,ElementType.User,Guid.Empty,InheritType.Inherit);
        if(settings is null||!settings.Any()||settings.First() is not ElmIndSettings elmIndSettings)
        {
            return;
        }
        List<CameraInfo> cameraInfos = elmIndSettings.CamerasInfos;
        // Batches the layout so it is recalculated once after all saved frames are added rather
        // than once per frame.
        lytCtrllCameraLayout.BeginUpdate();
        foreach(CameraInfo cameraInfo in cameraInfos)
        {
            AddPhotoFrame(cameraInfo.CameraNum,cameraInfo.Bounds,cameraInfo.Rotation);
        }
        lytCtrllCameraLayout.EndUpdate();
        // Writes the loaded camera numbers into the picker text, e.g. cameras 2 and 5 give "2, 5,
        // ".
        OnchkeCmbeCameraNumEditValueChanged(cameraInfos.Select(ci => ci.CameraNum));
        // When no frame was restored, customization mode is opened so the user can build a layout.
        // The handler is detached while Checked is set and then called directly, so it runs
        // exactly once.
        if(!layoutControlGroup2.Items.Any())
        {
            bbine_CustomizeCameraLayout.CheckedChanged -= OnbbiGridCustomize;
            bbine_CustomizeCameraLayout.Checked        =  true;
            bbine_CustomizeCameraLayout.CheckedChanged += OnbbiGridCustomize;
            OnbbiGridCustomize(bbine_CustomizeCameraLayout,null);
        }
        // Setting Checked fires the wired CheckedChanged handlers, and the explicit calls below
        // apply the option to the new frames in either case.
        ckedtShowCameraNumber.Checked    = elmIndSettings.ShowCameraNum;
        OnckedtShowCameraNumberEditValueChanged(ckedtShowCameraNumber,EventArgs.Empty);
        ckedtShowTimeDiffFromPrevPhoto.Checked = elmIndSettings.ShowTimeAndOffset;
        OncheckEdit1EditValueChanged(ckedtShowCameraNumber,EventArgs.Empty);
    }
    #endregion
    #region General UI Methods
    /// <summary>
    /// Toggles customization: when checked, it shows the button panel and lets frames be dragged in
    /// place without the customization form. When unchecked, it hides the panel, clears the
    /// selection and saves the layout through OnFormUnLoad.
    /// </summary>
    private void OnbbiGridCustomize(object? sender,ItemClickEventArgs? e)
    {
        if(bbine_CustomizeCameraLayout.Checked)
        {
            windowsUIButtonPanel1.Visible = true;
            ((ILayoutControl)lytCtrllCameraLayout).EnableCustomizationForm = false;
            ((ILayoutControl)lytCtrllCameraLayout).EnableCustomizationMode = true;
        }
        else
        {
            windowsUIButtonPanel1.Visible = false;
            ((ILayoutControl)lytCtrllCameraLayout).EnableCustomizationMode = false;
            lytCtrllCameraLayout.Root.ClearSelection();
            OnFormUnLoad();
        }
    }
    /// <summary>
    /// Leaves customization mode, which saves the current layout. The check item is cleared with
    /// its handler detached and the handler is then called once by hand.
    /// </summary>
    private void OnbtnResetCameraLayoutClick(object? sender,System.EventArgs e)
    {
        bbine_CustomizeCameraLayout.CheckedChanged -= OnbbiGridCustomize;
        bbine_CustomizeCameraLayout.Checked        =  false;
        bbine_CustomizeCameraLayout.CheckedChanged += OnbbiGridCustomize;
        OnbbiGridCustomize(bbine_CustomizeCameraLayout,null);
    }
    private void OnbtnApplyCameraLayoutClick(object? sender,System.EventArgs e)
    {
        ApplyCameraLayout();
    }
    private void OnbtnCreateDefaultCamLayoutClick(object? sender,System.EventArgs e)
    {
        CreateDefaultCameraLayout();
    }
    /// <summary>
    ///    Shows or hides the camera number on every photo frame
    /// </summary>
    private void OnckedtShowCameraNumberEditValueChanged(object? sender , System.EventArgs e)
    {
        // Only layout items that host a CameraViewUC are affected, and only those in the camera
        // group.
        foreach(CameraViewUC cameraVWUC in layoutControlGroup2.Items.OfType<LayoutControlItem>()
                                                                  .Select(item => item.Control)
                                                                  .OfType<CameraViewUC>())
        {
            cameraVWUC.ShowText(ckedtShowCameraNumber.Checked);
        }
    }
    private void OncheckEdit1EditValueChanged(object? sender , System.EventArgs e)
    {
        foreach(CameraViewUC cameraVWUC in layoutControlGroup2.Items.OfType<LayoutControlItem>()
                                                                  .Select(item => item.Control)
                                                                  .OfType<CameraViewUC>())
        {
            cameraVWUC.ShowImageTimeText(ckedtShowTimeDiffFromPrevPhoto.Checked);
        }
    }
    /// <summary>
    /// Saves the layout and options when they differ from the stored settings. It reads the same
    /// settings entry as OnGetControlSettings and returns without saving if that entry is missing.
    /// It is also the OnSettingsChanged handler of every frame, so it can run many times per
    /// session.
    /// </summary>
    private void OnFormUnLoad()
    {
        IAutoGRAPHSettings?[]? settings = Shell!.GetMySettings(SettingsType.PhotoViewer,ElementType.User,Guid.Empty,InheritType.Inherit);
        if(settings is null||!settings.Any()||lytCtrllCameraLayout.Items is null||settings.First() is not ElmIndSettings elmIndSettings)
        {
            return;
        }
        var   cameraInfos = new List<CameraInfo>();
        // Every item of the whole layout control is scanned, but only items hosting a CameraViewUC
        // are saved, with their current position, size and rotation.
        foreach(LayoutControlItem item in lytCtrllCameraLayout.Items.OfType<LayoutControlItem>())
        {
            Rectangle rectangle = new(item.X, item.Y, item.Width, item.Height);
            if(item.Control is CameraViewUC photoFrame)
            {
                cameraInfos.Add(new CameraInfo(photoFrame.CameraNum, rectangle, photoFrame.rotation));
            }
        }
        var hasUpdates    = false;
        var layoutChanged = false;
        int i          = 0;
        // Layouts are compared item by item in order; a different count, or any camera number,
        // bounds or rotation differing at the same index, counts as a change. For example, two
        // frames that swap places change their bounds and so trigger a save.
        if(cameraInfos.Count!=elmIndSettings.CamerasInfos.Count)
        {
            layoutChanged = true;
        }
        else
        {
            for(; i<cameraInfos.Count; i++)
            {
                CameraInfo displayInfo  = cameraInfos[i];
                CameraInfo displayInfo2 = elmIndSettings.CamerasInfos[i];
                if(displayInfo.CameraNum!=displayInfo2.CameraNum
                ||  displayInfo.Bounds!=displayInfo2.Bounds
                ||  displayInfo.Rotation!=displayInfo2.Rotation)
                {
                    layoutChanged = true;

                    break;
                }
            }
        }
        if(layoutChanged)
        {
            elmIndSettings.CamerasInfos     = cameraInfos;
            hasUpdates                      = true;
        }
        if(elmIndSettings.ShowCameraNum!=ckedtShowCameraNumber.Checked)
        {
            elmIndSettings.ShowCameraNum    = ckedtShowCameraNumber.Checked;
            hasUpdates                      = true;
        }
        if(elmIndSettings.ShowTimeAndOffset!=ckedtShowTimeDiffFromPrevPhoto.Checked)
        {
            elmIndSettings.ShowTimeAndOffset = ckedtShowTimeDiffFromPrevPhoto.Checked;
            hasUpdates                      = true;
        }

        // The settings are written only when the layout or one of the two options changed,
        // avoiding a save on every call.
        if(hasUpdates)
        {
            Shell!.SetMySettings(new ElmIndSettings[]{ elmIndSettings},SettingsType.PhotoViewer,ElementType.User,Guid.Empty);
        }
    }
    #endregion
    #region External Update Methods
    /// <summary>
    ///     Reads the root photo folder from the viewer
    /// </summary>
    internal void LoadPhotoFolder()
    {
        // Only the first root folder is used; a null or empty list leaves PhotoFolder empty, and
        // photo lookups then find nothing.
        string[] rootFolders = ((IViewerProvider)Shell!.Viewer).GetPhotoFolders();
        PhotoFolder = rootFolders is null||!rootFolders.Any() ? string.Empty : rootFolders[0];
    }
    /// <summary>
    ///     Display photos for the given recording time in each camera frame
    /// </summary>
    internal void SetReferenceTime(DateTime dateTime)
    {
        // MinValue is ignored, so the earlier reference time and the photos already shown stay in
        // place.
        if(dateTime==DateTime.MinValue)
        {
            return;
        }
        offsetDt = dateTime;
        foreach(CameraViewUC cameraVWUC in lytCtrllCameraLayout.Items.OfType<LayoutControlItem>()
                                                            .Select(item => item.Control)
                                                            .OfType<CameraViewUC>())
        {
            ProcessPhoto(cameraVWUC);
        }
    }
    /// <summary>
    /// Stores the id for frames created later and updates the frames already in the layout.
    /// </summary>
    internal void SetSessionId(Guid newClientId)
    {
        clientId = newClientId;
        foreach(CameraViewUC cameraVWUC in lytCtrllCameraLayout.Items.OfType<LayoutControlItem>()
                                                            .Select(item => item.Control)
                                                            .OfType<CameraViewUC>())
        {
            cameraVWUC.ModuleGuid = newClientId;
        }
    }
    #endregion
    #region Process Photo
    private void ProcessPhoto(CameraViewUC viewCamera)
    {
        // On a match, Item1 is the file path and Item2 is the searched time that matched, not a
        // time read from the file.
        Tuple<string , DateTime>? photoItem = FindNearestPhotoFile(cameraCount,viewCamera.CameraNum,offsetDt,PhotoFolder);
        if(photoItem is not null&&File.Exists(photoItem.Item1))
        {
            try
            {
                // A file that cannot be opened as a bitmap, or a failing time conversion, ends in
                // the catch block: the frame is reset and a warning is logged.
                Image image = new Bitmap(photoItem.Item1);
                DateTime localTime = TimeZoneInfo.ConvertTimeFromUtc(photoItem.Item2,timeZoneInfo);
                // The last argument is the photo time minus the reference time, which is zero or
                // negative because the search only goes backwards. For example, a photo at
                // 10:14:50 for a reference of 10:15:30 gives -40 seconds.
                viewCamera.RefreshImage(image,photoItem.Item1,localTime
                                       ,photoItem.Item2-offsetDt);
            }
            catch(Exception)
            {
                viewCamera.ResetCamera();
                Shell!.Logger.LogWarn(str_InvalidPhotoFile+@"/Name: "+photoItem);
            }
        }
        else
        {
            viewCamera.ResetCamera();
        }
    }
    /// <summary>
    /// Lists the cameras from 1 to 16 that have at least one matching file anywhere below the
    /// camera folder. The list is empty when no photo folder is set or when that folder does not
    /// exist. Each camera triggers its own recursive file search.
    /// </summary>
    private List<int> GetAvailableCameras()
    {
        var cameraNums = new List<int>();
        if(string.IsNullOrEmpty(PhotoFolder))
        {
            return cameraNums;
        }
        string camPath = PhotoFolder;
        camPath = Path.Combine(camPath,string.Format(AvailableCameraFolderMask,cameraCount));
        if(!Directory.Exists(camPath))
        {
            return cameraNums;
        }
        for(var i = 1;i<17;i++)
        {
            string filt = AvailableCameraFilter;
            filt += string.Format(AvailableCameraMask,i)+AvailableCameraSuffix;
            if(Directory.GetFiles(camPath,filt,SearchOption.AllDirectories).Any())
            {
                cameraNums.Add(i);
            }
        }
        return cameraNums;
    }
    /// <summary>
    /// Finds the newest photo file of one camera taken at or before myDate and less than an hour
    /// earlier, or returns null. It steps back through the folders named by YearMask, MonthMask and
    /// DayMask below the camera folder. In each day it first filters files by hour, then by minute,
    /// then by second, so hours and minutes with no files are skipped whole. Camera -1 and an empty
    /// root path return null at once.
    /// </summary>
    private static Tuple<string, DateTime>? FindNearestPhotoFile(int cameraCount
                                                                ,int cam
                                                                ,DateTime myDate
                                                                ,string? rootpath)
    {
        if(string.IsNullOrEmpty(rootpath))
        {
            return null;
        }
        if(cam==-1)
        {
            return null;
        }
        //The timespan of the nearest photo to look for
        var ts = new TimeSpan(1, 0, 0);
        string rootfolder = rootpath;
        rootfolder = Path.Combine(rootfolder, string.Format(CameraFolderMask,cameraCount));
        if(!Directory.Exists(rootfolder))
        {
            return null;
        }
        // File name prefix shared by every filter below: the project filter followed by the camera
        // number.
        var    name   = ProjectFilterWtCam;
        name += string.Format(CameraCountFilter,cam);
        var          mydate = myDate;
        // Year loop; each level below moves mydate back to the last second of the previous hour,
        // day, month or year once it has exhausted its own unit.
        do
        {
            string datefolder = rootfolder;
            int    year       = mydate.Year;
            datefolder+= string.Format(YearMask,year);
            if(Directory.Exists(datefolder))
            {
                do
                {
                    string month = datefolder;
                    month+=string.Format(MonthMask,mydate.Month);
                    if(Directory.Exists(month))
                    {
                        do
                        {
                            string day = month;
                            day+=string.Format(DayMask,mydate.Day);
                            if(Directory.Exists(day))
                            {
                                do
                                {
                                    var  filter = name;
                                    // Hour-level filter with a two-digit year; if no file of this
                                    // hour exists, the minute search is skipped and the walk moves
                                    // to the previous hour.
                                    filter+=string.Format(DatetimeMask,mydate.Year%100,mydate.Month,mydate.Day,mydate.Hour);
                                    string[] filearray = Directory.GetFiles(day,filter,SearchOption.TopDirectoryOnly);
                                    if(filearray.Any())
                                    {
                                        do
                                        {
                                            var filter2 = name;
                                            filter2+=string.Format( DatetimeMaskExtd
                                                                  , mydate.Year%100
                                                                  , mydate.Month
                                                                  , mydate.Day
                                                                  , mydate.Hour
                                                                  , mydate.Minute
                                                                  );
                                            // Minute-level filter; the second search runs only if
                                            // this minute has files.
                                            filearray = Directory.GetFiles(day,filter2,SearchOption.TopDirectoryOnly);
                                            if(filearray.Any())
                                            {
                                                do
                                                {
                                                    var filter3 = name;
                                                    filter3+=string.Format( DatetimeMaskExtd2
                                                                          , mydate.Year%100
                                                                          , mydate.Month
                                                                          , mydate.Day
                                                                          , mydate.Hour
                                                                          , mydate.Minute
                                                                          , mydate.Second);
                                                    // Second-level filter; the first file found for this
                                                    // exact second is returned.
                                                    filearray = Directory.GetFiles(day,filter3,SearchOption.TopDirectoryOnly);
                                                    if(filearray.Any())
                                                    {
                                                        // Do-while bodies run once before their condition is
                                                        // tested, so an outer step can push mydate past the
                                                        // hour; this check keeps such a match from being
                                                        // returned.
                                                        if((myDate-mydate)<ts)
                                                        {
                                                            return new Tuple<string, DateTime>(filearray[0], mydate);
                                                        }
                                                    }
                                                    // Second 0 ends this minute and hands control to the
                                                    // minute step below.
                                                    if(mydate.Second==0)
                                                    {
                                                        break;
                                                    }
                                                    mydate = mydate.AddSeconds(-1.0);
                                                }
                                                while((myDate-mydate)<ts);
                                            }
                                            if(mydate.Minute==0)
                                            {
                                                break;
                                            }
                                            // Moves to the last second of the previous minute; for
                                            // example, 10:15:30 or 10:15:00 both become 10:14:59.
                                            mydate = mydate.AddSeconds(-mydate.Second-1);
                                        }
                                        while((myDate-mydate)<ts);
                                    }
                                    // Hour 0 ends this day and hands control to the day step.
                                    if(mydate.Hour==0)
                                    {
                                        break;
                                    }
                                    // Moves to the last second of the previous hour; for example,
                                    // 10:14:59 becomes 10:00:59 and then 09:59:59.
                                    mydate = mydate.AddMinutes(-mydate.Minute);
                                    mydate = mydate.AddSeconds(-mydate.Second-1);
                                }
                                while((myDate-mydate)<ts);
                            }
                            // Day 1 ends this month and hands control to the month step.
                            if(mydate.Day==1)
                            {
                                break;
                            }
                            // Moves to 23:59:59 of the previous day.
                            mydate = mydate.AddHours(-mydate.Hour);
                            mydate = mydate.AddMinutes(-mydate.Minute);
                            mydate = mydate.AddSeconds(-mydate.Second-1);
                        }
                        while((myDate-mydate)<ts);
                    }
                    // Month 1 ends this year and hands control to the year step.
                    if(mydate.Month==1)
                    {
                        break;
                    }
                    // Moves to day 1 at 00:00:00 and then one second back, that is, 23:59:59 on
                    // the last day of the previous month, whatever its length.
                    mydate = mydate.AddDays(-mydate.Day+1);
                    mydate = mydate.AddHours(-mydate.Hour);
                    mydate = mydate.AddMinutes(-mydate.Minute);
                    mydate = mydate.AddSeconds(-mydate.Second-1);
                }
                while((myDate-mydate)<ts);
            }
            // The walk never goes below the year 2012: once that year has been searched without a
            // match, the result is null.
            if(year==2012)
            {
                return null;
            }
            // Moves to 23:59:59 on 31 December of the previous year.
            mydate = mydate.AddMonths(-mydate.Month+1);
            mydate = mydate.AddDays(-mydate.Day+1);
            mydate = mydate.AddHours(-mydate.Hour);
            mydate = mydate.AddMinutes(-mydate.Minute);
            mydate = mydate.AddSeconds(-mydate.Second-1);
        }
        while((myDate-mydate)<ts);
        return null;
    }
    #endregion
    #region Frame Creation Methods
    /// <summary>
    /// Adds one frame for a camera to the camera group. An empty rectangle gives a default size of
    /// 320 by 256 and lets the flow layout place the frame; saved bounds restore its position and
    /// size. The frame gets the current display options and session id, and it loads a photo right
    /// away if a reference time is set.
    /// </summary>
    private void AddPhotoFrame(int camNum
                              ,Rectangle bounds
                              ,int rotation)
    {
        var item = new LayoutControlItem
    {
            Name = @"Frame"+camNum};
        item.TextVisible = false;
        if(bounds.Equals(Rectangle.Empty))
        {
            item.Size = new Size(320 , 256);
        }
        else
        {
            item.X    = bounds.X;
            item.Y    = bounds.Y;
            item.Size = bounds.Size;
        }
        var photoFrame = new CameraViewUC(camNum, rotation)
                         {
                             Name       = @"PhotoFrame"+camNum,
                             _ShellResource = Shell,
                             ModuleGuid = clientId
                         };
        // Any settings change reported by the frame is saved at once through OnFormUnLoad.
        photoFrame.OnSettingsChanged += OnFormUnLoad;
        Shell!.TranslateForm(photoFrame);
        photoFrame.ShowText(ckedtShowCameraNumber.Checked);
        photoFrame.ShowImageTimeText(ckedtShowTimeDiffFromPrevPhoto.Checked);
        item.Control = photoFrame;
        layoutControlGroup2.Items.AddRange(new BaseLayoutItem[]{ item });
        // Refits the group after each added frame so the flow layout takes the new item's size
        // into account.
        layoutControlGroup2.BestFit();
        if(offsetDt!=DateTime.MinValue)
        {
            ProcessPhoto(photoFrame);
        }
    }
    /// <summary>
    /// Replaces the frames with one default-sized frame for each camera that has photos in the
    /// folder, and shows those cameras in the picker.
    /// </summary>
    private void CreateDefaultCameraLayout()
    {
        List<int> cameras = GetAvailableCameras();
        layoutControlGroup2.BeginUpdate();
        // ToList copies the items because hiding them changes the group's item collection.
        foreach(LayoutControlItem item in layoutControlGroup2.Items.OfType<LayoutControlItem>().ToList())
        {
            item.HideToCustomization();
        }
        // Clearing the hidden items after hiding removes the old frames for good instead of
        // leaving them available to customization.
        lytCtrllCameraLayout.HiddenItems?.Clear();
        foreach(int camera in cameras)
        {
            AddPhotoFrame(camera,Rectangle.Empty,0);
        }
        layoutControlGroup2.EndUpdate();
        OnchkeCmbeCameraNumEditValueChanged(cameras);
    }
    /// <summary>
    /// Keeps the frames as they are now placed: the layout is saved without leaving customization
    /// mode.
    /// </summary>
    private void ApplyCameraLayout()
    {
        // Saves without unchecking the customize item, so the panel stays in customization mode.
        OnFormUnLoad();
    }
    #endregion
    /// <summary>
    /// Refreshes the frames after a source change: photo times are shown in the time zone of the
    /// selected device, and each frame reloads its photo for the reference time.
    /// </summary>
    internal void RefreshFrames()
    {
        Guid device = ((IViewerProvider)Shell!.Viewer).GetCurrentDSGroupOrDevice();
        // Falls back to the local time zone when the host reports no zone for the device.
        timeZoneInfo = Shell.GetDeviceTimeZone(device) ?? TimeZoneInfo.Local;
        SetReferenceTime(offsetDt);
    }
    /// <summary>
    /// Removes every frame showing the given camera. Matches are collected first because hiding
    /// them changes the collection being read, and then they are cleared from the hidden items.
    /// </summary>
    private void CreateEmptyLayout(int cameraNum)
    {
        layoutControlGroup2.BeginUpdate();
        var layoutControlItems = new List<LayoutControlItem>();
        foreach(LayoutControlItem item in layoutControlGroup2.Items.OfType<LayoutControlItem>())
        {
            if(item.Control is not CameraViewUC photoFrame)
            {
                continue;
            }
            if(photoFrame.CameraNum==cameraNum)
            {
                layoutControlItems.Add(item);
            }
        }
        foreach(LayoutControlItem item in layoutControlItems)
        {
            item.HideToCustomization();
        }
        layoutControlGroup2.EndUpdate();
        lytCtrllCameraLayout.HiddenItems?.Clear();
    }
    /// <summary>
    /// Builds the picker's edit value as comma-separated camera numbers, each followed by ", ". For
    /// example, 1, 3 and 4 give "1, 3, 4, ", and an empty list gives an empty string.
    /// </summary>
    private void OnchkeCmbeCameraNumEditValueChanged(IEnumerable<int> cameras)
    {
        IEnumerable<int> cams = cameras;
        var   str  = string.Empty;
        str = cams.Aggregate(str,(current, cam)
                                  => current+cam.ToString()+@", ");
        chkeCmbCameraNum.SetEditValue(str);
    }
    private void OnmenuMouseClick(object? sender,MouseEventArgs e)
    {
        // Only a right click opens the menu, at the click point converted to screen coordinates.
        if(e.Button==MouseButtons.Right)
        {
            bbiMenu.ShowPopup(lytCtrllCameraLayout.PointToScreen(e.Location));
        }
    }
    /// <summary>
    /// On the first popup, finds the check list inside the picker's popup window and hooks its
    /// ItemCheck event. If no check list is found, the flag is still set and no second attempt is
    /// made.
    /// </summary>
    private void OnchkeCmbPopupContainerEdit1Popup(object? sender,EventArgs e)
    {
        if(cameraNumRepoItemPopulated)
        {
            return;
        }
        Control c = ((IPopupControl)chkeCmbCameraNum).PopupWindow;
        var c0 =  GetPopupContainerControl(c);
        if(c0 is not null)
        {
            var c1 = GetCheckListBoxControl(c0);
            if(c1 is not null)
            {
                c1.ItemCheck += OnchkListCameraNum_SelectedValueChanged;
            }
        }
        cameraNumRepoItemPopulated = true;
    }
    private static PopupContainerControl? GetPopupContainerControl(Control control)
    {
        return control.Controls.OfType<PopupContainerControl>()
                       .Select(popupContainerControl => popupContainerControl)
                       .FirstOrDefault();
    }
    private static CheckedListBoxControl? GetCheckListBoxControl(Control control)
    {
        return control.Controls.OfType<CheckedListBoxControl>()
                       .Select(checkedListBoxControl => checkedListBoxControl)
                       .FirstOrDefault();
    }
    /// <summary>
    /// Turns a picker change into frames: a checked item adds one frame at default size, and an
    /// unchecked item removes all frames for that camera. Index 0 maps to camera 1, following the
    /// order of cameraNumSource; any other check state changes nothing.
    /// </summary>
    private void OnchkListCameraNum_SelectedValueChanged(object? sender,DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
    {
        CheckState state = e.State;
        if(state==CheckState.Checked)
        {
            AddPhotoFrame(e.Index+1,Rectangle.Empty,0);

            return;
        }
        if(e.State is CheckState.Unchecked)
        {
            CreateEmptyLayout(e.Index+1);
        }
    }
}
