/*
 * Finds camera photos on disk in a tree of device, year, month and day folders under the folder
 * from getPhotoFolder. GetPhoto reads the first JPEG whose name starts with the shot time and ends
 * with the camera number, and returns null when nothing matches or an error is logged.
 * EnumPhotoFiles walks the days of a range, skips whole years or months whose folder is absent,
 * and keeps the files whose parsed time falls inside the range.
 */
using GarraTix;
using ZennoDor.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZennoDor.UI.Classes
{
  public class PhotoStorage : ZennoDor.Classes.PhotoStorage
  {
    public PhotoStorage(ZennoDor.Classes.GlobalSettings globalSettings) : base(globalSettings) {  }

    public override byte[] GetPhoto(int serialNo, DateTime photoUDT, int cameraNum)
    {
      var photoFolder = getPhotoFolder;
      if (!String.IsNullOrWhiteSpace(photoFolder))
      {
        try
        {
          //Находим папку по присланной дате
          string dateFolder = String.Format("{0}\\{1}\\{2:yyyy}\\{2:MM}\\{2:dd}", photoFolder, serialNo, photoUDT);
          
          //Находим файл по времени
          if (Directory.Exists(dateFolder))
          {
            // The mask fixes hour, minute, second and camera suffix, so 14:05:09 with camera 1
            // gives "14-05-09*_01.jpg".
            FileInfo fileInfo = new DirectoryInfo(dateFolder).GetFiles($"{photoUDT:HH'-'mm'-'ss}*_0{cameraNum}.jpg", SearchOption.TopDirectoryOnly).FirstOrDefault();
            if (fileInfo != null)
            {
              return File.ReadAllBytes(fileInfo.FullName);
            }
          }
        }
        catch (Exception ex)
        {
          GlobalSettings.LogError(ex.Message);
        }
      }
      return null;
    }

    public override List<PhotoInfo> EnumPhotoFiles(int serialNo, DateTime sdUTC, DateTime edUTC, string SerialNoFormat)
    {
      var res = new List<PhotoInfo>();

      var photoFolder = getPhotoFolder;
      if (String.IsNullOrEmpty(photoFolder) || serialNo == 0) return res;

      string deviceFolder = Path.Combine(photoFolder, String.Format(SerialNoFormat, serialNo));
      if (!Directory.Exists(deviceFolder) || edUTC <= sdUTC) return res;

      var photoFiles = new List<FileInfo>();

      var d = sdUTC.Date;
      var d2 = edUTC.Date;
      int year = 0;
      int month = 0;
      string yearFolder = null;
      string monthFolder = null;
      do
      {
        // год
        if (d.Year != year || yearFolder == null)
        {
          yearFolder = Path.Combine(deviceFolder, string.Format("{0:yyyy}", d));
          if (!Directory.Exists(yearFolder))
          {
            // A missing year folder jumps to January 1 of the next year, so 2023-05-10 becomes
            // 2024-01-01; the loop condition still stops after edUTC's date.
            d = new DateTime(d.Year, 1, 1).AddYears(1);
            continue;
          }
          else
          {
            year = d.Year;
            // Clearing the month forces the month folder to be rebuilt under the new year.
            month = 0;
            monthFolder = null;
          }
        }
        // месяц
        if (d.Month != month  || monthFolder == null)
        {
          monthFolder = Path.Combine(yearFolder, string.Format("{0:MM}", d));
          if (!Directory.Exists(monthFolder))
          {
            // A missing month folder jumps to the first of the next month, so 2024-03-15 becomes
            // 2024-04-01.
            d = new DateTime(d.Year, d.Month, 1).AddMonths(1);
            continue;
          }
          else
          {
            month = d.Month;
          }
        }
        // день
        {
          var dayFolder = Path.Combine(monthFolder, string.Format("{0:dd}", d));
          if (Directory.Exists(dayFolder))
          {
            var dirInfo = new DirectoryInfo(dayFolder);
            photoFiles.AddRange(dirInfo.GetFiles("??-??-?? ??-??-??__???.jpg", SearchOption.TopDirectoryOnly));
          }
        }
        // следующий день
        d = d.AddDays(1);
      }
      while (d <= d2);

      try //Парсим имя файла, проверяем найденное время чтоб оно было в предоставленном диапазоне
      {
        res.AddRange(
        photoFiles.Select(e => PhotoInfo.ParsePhotoFileName(e.Name, e.FullName, serialNo))
        .Where(e => e != null && e.DT > sdUTC && e.DT < edUTC));
      }
      catch
      {

      }
      return res;
    }
  }
}
