/*
 * Wraps one photo for the loader grid. It can be built from a downloaded file item, or from a
 * photo list entry; in the second case it creates its own file item with the listed size and the
 * OnlineDBGet source. It adds values for display: the short file name, the size in KB, the local
 * time and a device alias. A photo whose Status is Loaded cannot be selected.
 */
using System;
using ZennoDor.Modules.OnlineDeviceProvider;
using System.IO;

using DataLoader;
using ServerProtocol.Universal;
using GarraTix;
using PhotoInfo = GarraTix.PhotoInfo;
using IDataLoader = DataLoader.IDataLoader;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
  public class PhotoInfoExt : PhotoInfo
  {
    public ResponseFileItem FileItem;

    public PhotoRequestResult PhotoRequestResult;
    private bool selected;

    public string ShortFileName => Path.GetFileName(FullFileName);

    /// <summary>
    /// Converts the byte length to kilobytes. For example, 2048 bytes gives 2.0, and a null
    /// FileItem gives 0.
    /// </summary>
    public double FileSizeKB => (FileItem == null) ? 0 : FileItem.Length / 1024.0;

    public DateTime DateTimeLocal => DT.ToLocalTime();

    public bool Selected
    {
      get => selected;
      // While Status is Loaded, any value set here is stored as false. Setting Status to Loaded
      // later does not clear a selection that was already made.
      set => selected = (Status != PhotoStatuses.Loaded) && value;
    }

    PhotoStatuses photoLoadStatus;

    public PhotoStatuses Status
    {
      get => photoLoadStatus;
      set => photoLoadStatus = value;
    }
    
    double percent;

    public double Percent
    {
      get => percent;
      set => percent = value;
    }

    string deviceName;
    string deviceNumber;

    public IDataLoader Loader;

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
    /// A name of "Cam" with number "3" gives "Cam#3". A null or empty number gives just "Cam".
    /// </summary>
    public string DeviceAlias => DeviceName + (string.IsNullOrEmpty(DeviceNumber) ? "" : "#" + DeviceNumber);

    /// <summary>
    /// Starts at -1, and neither constructor changes it.
    /// </summary>
    public int RowHandle = -1;

    /// <summary>
    /// Создает совершенно отдельный объект для текущей фотографии
    /// </summary>
    /// <param name="serialNo">SerialNo облака</param>
    public PhotoInfoExt(ResponseFileItem fileItem, int serialNo, string deviceName, string deviceNumber, IDataLoader loader)
    {
      FileItem = fileItem;

      FullFileName = fileItem.FileName;
      SerialNo = serialNo;
      this.deviceName = deviceName;
      Loader = loader;

      // The camera, time and photo number are parsed from the short file name. If parsing returns
      // null, those members keep their defaults.
      var tuple = PhotoInfo.ParsePhotoFileName(ShortFileName);
      if (tuple != null)
      {
        CameraNum = tuple.CameraNum;
        DT = tuple.DT;
        PhotoNum = tuple.PhotoNum;
      }


      this.deviceNumber = deviceNumber;
    }

    /// <param name="serialNo">SerialNo облака</param>
    public PhotoInfoExt(PhotoListEntry photoListEntry, int serialNo, string deviceName, string deviceNumber, IDataLoader loader, PhotoRequestResult photoRequestResult)
    {
      PhotoRequestResult = photoRequestResult;

      CameraNum = photoListEntry.Camera;
      DT = photoListEntry.DT;

      // The file name is built from the list entry and the serial number. The file item below
      // reuses it, so these two lines must stay in this order.
      FullFileName = photoListEntry.AggregateFullFileName(serialNo);
      SerialNo = serialNo;

      // The created item gets an empty first argument, the serial number as its DeviceID, and the
      // size from the list as its Length, so FileSizeKB works for listed photos too.
      var responseFileItem = new ResponseFileItem("", FullFileName);
      responseFileItem.DeviceID = serialNo;
      responseFileItem.Source = FileSource.OnlineDBGet;
      responseFileItem.Length = photoListEntry.Size;

      FileItem = responseFileItem;

      PhotoNum = photoListEntry.Id;
      this.deviceName = deviceName;
      this.deviceNumber = deviceNumber;
      Loader = loader;
    }

    // the names the photo loader view's device requests read: the rows marked, by device, by time taken
    public bool Visible => Selected;
    public int DFID => SerialNo;
    public DateTime CreatedUTC => DT;
  }
}
