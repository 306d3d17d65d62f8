/*
 * Holds an extension method that picks a file item by module folder and file name.
 */
using System.Linq;
using DataLoader;
using ZennoDor.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.SchemeRecovery;
using ZennoDor.UI.SchemeUserRightsManager;
using ZennoDor.UI.StartForm;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using GarraTix;
using System;
using System.IO;

namespace ZennoDor.UI
{
  public static class MainFormExtenders
  {
    internal static T FindFileItem<T>(this T[] files, string modulePath, string parameterName) where T : GetFileItem
    {
      string filePath = modulePath;
      string fileName = parameterName;
      
      // A file matches when its name starts with modulePath followed by GlobalSettings.DSC,
      // ignoring case, and its last path segment equals that of parameterName, ignoring case. With
      // no match the result is null.
      return files.FirstOrDefault(f => f.FileName.StartsWith(filePath + GlobalSettings.DSC.ToString(), StringComparison.CurrentCultureIgnoreCase) && string.Compare(Path.GetFileName(f.FileName), Path.GetFileName(fileName), true) == 0);
    }
  }
}
