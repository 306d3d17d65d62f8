/*
 * Event data for one loaded file: the host name and its FileLoadedInfo. Both are set only through
 * private setters in the constructor, so they cannot change after the event is raised.
 */
using System;

namespace RennoNo.Module.Loading.LoadingTask
{
   public class FileLoadedEventArgs : EventArgs
   {
      #region Fields

      private String host;
      private FileLoadedInfo fileLoadedInfo;

      #endregion

      #region Constructors

      public FileLoadedEventArgs(String host, FileLoadedInfo fileLoadedInfo)
      {
         Host = host;
         FileLoadedInfo = fileLoadedInfo;
      }

      #endregion

      #region Pproperties

      public String Host
      {
         get { return host; }
         private set { host = value; }
      }

      public FileLoadedInfo FileLoadedInfo
      {
         get { return fileLoadedInfo; }
         private set { fileLoadedInfo = value; }
      }

      #endregion
   }
}
