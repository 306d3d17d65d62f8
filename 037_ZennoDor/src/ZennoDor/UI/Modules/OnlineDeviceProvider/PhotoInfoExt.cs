/*
 * Wraps one photo's metadata for the online device loader, built either from a received file item
 * or from a device photo list entry, and adds selection, load status, progress and device labels
 * to the inherited PhotoInfo fields. Both constructors fill FullFileName, SerialNo, camera, photo
 * number and time, and both attach a ResponseFileItem. The read-only properties are worked out on
 * each read.
 */
using System;
using System.IO;
using GarraTix;
using DataLoader;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider;

public class PhotoInfoExt : PhotoInfo
{
    public ResponseFileItem FileItem;
    public PhotoRequestResult PhotoRequestResult;
    private bool selected;
    private PhotoStatuses status;
    private double percent;
    private string deviceName;
    private string deviceNumber;
    public IDataLoader Loader;

    public string ShortFileName => Path.GetFileName(FullFileName);

    /// <summary>
    /// Length is divided by 1024, so 2048 gives 2.0; with no file item the size reads as 0.
    /// </summary>
    public double FileSizeKB => FileItem == null ? 0.0 : (double) FileItem.Length / 1024.0;

    public DateTime DateTimeLocal => DT.ToLocalTime();

    public bool Selected
    {
        get => selected;
        // A photo already Loaded cannot be selected: any value stored then becomes false. Setting
        // Status to Loaded later does not clear an existing selection.
        set => selected = Status != PhotoStatuses.Loaded && value;
    }

    public PhotoStatuses Status
    {
        get => status;
        set => status = value;
    }

    public double Percent
    {
        get => percent;
        set => percent = value;
    }

    public string DeviceName
    {
        get => deviceName;
        set => deviceName = value;
    }

    public string DeviceNumber
    {
        get => deviceNumber;
        set => deviceNumber = value;
    }

    /// <summary>
    /// For example, name "Cam" with number "3" gives "Cam #3"; a null or empty number gives just
    /// the name.
    /// </summary>
    public string DeviceAlias => DeviceName + (string.IsNullOrEmpty(DeviceNumber) ? "" : " #" + DeviceNumber);

    /// <summary>
    /// Starts at -1 until a row handle is assigned.
    /// </summary>
    public int RowHandle = -1;

    public PhotoInfoExt(
        ResponseFileItem fileItem,
        int serialNo,
        string deviceName,
        string deviceNumber,
        IDataLoader loader)
    {
        FileItem = fileItem;
        // fileItem is dereferenced here, so it must not be null.
        FullFileName = fileItem.FileName;
        SerialNo = serialNo;
        DeviceName = deviceName;
        DeviceNumber = deviceNumber;
        Loader = loader;
        // ShortFileName depends on the FullFileName set above, so this parse must come after it.
        // When parsing returns null, camera, time and photo number keep their defaults.
        PhotoInfo photoInfo = ParsePhotoFileName(ShortFileName);
        if (photoInfo != null)
        {
            CameraNum = photoInfo.CameraNum;
            DT = photoInfo.DT;
            PhotoNum = photoInfo.PhotoNum;
        }
    }

    public PhotoInfoExt(
        PhotoListEntry photoListEntry,
        int serialNo,
        string deviceName,
        string deviceNumber,
        IDataLoader loader,
        PhotoRequestResult photoRequestResult)
    {
        PhotoRequestResult = photoRequestResult;
        DeviceName = deviceName;
        Loader = loader;
        DeviceNumber = deviceNumber;
        FullFileName = photoListEntry.AggregateFullFileName(serialNo);
        PhotoNum = photoListEntry.Id;
        CameraNum = (int)photoListEntry.Camera;
        // A file item is built from the list entry so that FileSizeKB and the source and device
        // fields work the same as for a received file.
        FileItem = new ResponseFileItem("", FullFileName)
        {
            DeviceID = serialNo,
            Source = FileSource.OnlineDevice,
            Length = photoListEntry.Size
        };
        DT = photoListEntry.DT;
        SerialNo = serialNo;
    }
}
