/*
 * Maps each log message type to a format string. The strings are public fields marked
 * [Translatable] and start with English defaults. Translate matches the message's runtime type,
 * hands the chosen string to the message through SetTranslatedFormatString and returns true; for
 * any type it does not know it returns false and leaves the message unchanged. Each string's
 * placeholders must line up with the arguments that the matching type's GetMessage passes to
 * String.Format.
 */
using GarraTix;

namespace RennoNo.UI.Module
{
    public class PhotoLoaderLogMessageTranslator : ILogMessageTranslator
    {
        /// <summary>
        /// Public, non-readonly fields, so their text can be replaced at run time; any replacement
        /// must keep the same placeholders.
        /// </summary>
        [Translatable]
        public string str_NoSelectedDevices = "Please, select the logger(s)";
        [Translatable]
        public string str_NoAvailableServersOrNoRights = "There are no available servers or you don't have the necessary access rights";
        [Translatable]
        public string str_NoServersSupportingPhoto = "Error! The logger(s) do not support the camera, please update firmware";
        [Translatable]
        public string str_ChoosePhotosToLoad = "Choose the photos";
        [Translatable] 
        public string str_RequestingPhotoList = "Loading photos list";
        /// <summary>
        /// {0} is the total and {1} the new count, matching the argument order of
        /// PhotoListLoadedLogMessageEventArgs.
        /// </summary>
        [Translatable]
        public string str_PhotoListLoaded = "Found {0} photos, new {1}";
        /// <summary>
        /// {0} receives the count given to DownloadingPhotosLogMessageEventArgs.
        /// </summary>
        [Translatable]
        public string str_LoadingPhotos = "Photos loading. Selected {0}";
        [Translatable]
        public string str_PhotosLoaded = "{0} new photos loaded";
        [Translatable]
        public string str_OperationWasCanceled = "The operation was canceled";
        [Translatable]
        public string str_OperationCompleted = "The operation is completed";
        /// <summary>
        /// {0} receives the device serial number.
        /// </summary>
        [Translatable]
        public string str_ConnectionMissing = "Connection to a device {0} has been lost";
        /// <summary>
        /// {0} receives the error message text, which may be empty.
        /// </summary>
        [Translatable]
        public string str_ErrorHasOccured = "An error has occured: {0}";

        /// <summary>
        /// Virtual, so a subclass can replace or extend the mapping.
        /// </summary>
        public virtual bool Translate(
            LogMessageEventArgsBase logMessage
        )
        {
            string formatString = null;
            // Every message class is sealed and none derives from another, so at most one case
            // matches and the case order does not matter.
            switch (logMessage)
            {
                case NoSelectedDevicesLogMessageEventArgs _:
                    {
                        formatString = str_NoSelectedDevices;
                        break;
                    }
                case NoAvailableServersLogMessageEventArgs _:
                    {
                        formatString = str_NoAvailableServersOrNoRights;
                        break;
                    }
                case NoServersSupportingPhotoLogMessageEventArgs _:
                    {
                        formatString = str_NoServersSupportingPhoto;
                        break;
                    }
                case NoSelectedPhotoLogMessageEventArgs _:
                    {
                        formatString = str_ChoosePhotosToLoad;
                        break;
                    }
                case RequestingPhotoListLogMessageEventArgs _:
                    {
                        formatString = str_RequestingPhotoList;
                        break;
                    }
                case PhotoListLoadedLogMessageEventArgs _:
                    {
                        formatString = str_PhotoListLoaded;
                        break;
                    }
                case DownloadingPhotosLogMessageEventArgs _:
                    {
                        formatString = str_LoadingPhotos;
                        break;
                    }
                case PhotosDownloadedLogMessageEventArgs _:
                    {
                        formatString = str_PhotosLoaded;
                        break;
                    }
                case OperationCancelledLogMessageEventArgs _:
                    {
                        formatString = str_OperationWasCanceled;
                        break;
                    }
                case OperationCompletedLogMessageEventArgs _:
                    {
                        formatString = str_OperationCompleted;
                        break;
                    }
                case DeviceConnectionMissingLogMessageEventArgs _:
                    {
                        formatString = str_ConnectionMissing;
                        break;
                    }
                case ErrorHasOccuredLogMessageEventArgs _:
                    {
                        formatString = str_ErrorHasOccured;
                        break;
                    }
            }

            // Null here means no case matched; this includes a null logMessage, because type
            // patterns never match null, so the method returns false rather than throwing.
            if (formatString != null)
            {
                logMessage.SetTranslatedFormatString(formatString);
                return true;
            }

            return false;
        }
    }
}
