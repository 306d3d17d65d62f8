/*
 * Turns loading-task log message objects into display text that can be translated. Each translator
 * checks the runtime type of a message. On a match it calls SetTranslatedFormatString with one of
 * its translatable strings and returns true. Otherwise it returns false and leaves the message
 * untouched. LogMessageTranslator chains several translators and stops at the first one that
 * accepts, so when two translators handle the same type, the order they were given in decides
 * which text is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using RennoNo.Module.Loading;
using LoadingTask = RennoNo.Module.Loading.LoadingTask;

namespace RennoNo.Module
{
    public class LogMessageTranslator : ILogMessageTranslator
    {
        /// <summary>
        /// Copied into a new array at construction, so later changes to the source sequence or
        /// array do not change the chain.
        /// </summary>
        private readonly ILogMessageTranslator[] m_Translators;

        public LogMessageTranslator(IEnumerable<ILogMessageTranslator> translators)
        {
            m_Translators = translators.ToArray();
        }
        public LogMessageTranslator(params ILogMessageTranslator[] translators)
        {
            m_Translators = translators.ToArray();
        }

        /// <summary>
        /// Any stops at the first true, so later translators are not called for that message; an
        /// empty chain returns false.
        /// </summary>
        public bool Translate(LogMessageEventArgsBase logMessage)
        {
            return m_Translators.Any(l => l.Translate(logMessage));
        }
    }

    public class BasicLogMessageTranslator : ILogMessageTranslator
    {
        [Translatable] public string str_FileLoaded = @"File has been loaded";
        [Translatable] public string str_StartLoading = @"Starting file loading";
        [Translatable] public string str_GettingAccess = @"Getting exclusive access";
        [Translatable] public string str_AccessObtained = @"Exclusive access obtained";

        /// <summary>
        /// The checks run in order and the first match wins, so if one listed message type derives
        /// from another listed one, the earlier check decides. Virtual, so a subclass can change
        /// the mapping.
        /// </summary>
        public virtual bool Translate(LogMessageEventArgsBase logMessage)
        {
            string translatedFormatString = null; 
            if (logMessage is LoadingTask.FileLoadedLogMessageEventArgs) 
            { 
                translatedFormatString = str_FileLoaded; 
            } 
            else if (logMessage is LoadingTask.StartLoadingLogMessageEventArgs) 
            { 
                translatedFormatString = str_StartLoading; 
            } 
            else if (logMessage is LoadingTask.GettingExclusiveAccessLogMessageEventArgs) 
            { 
                translatedFormatString = str_GettingAccess; 
            } 
            else if (logMessage is LoadingTask.ExclusiveAccessObtainedLogMessageEventArgs) 
            { 
                translatedFormatString = str_AccessObtained; 
            }

            // Null means no listed type matched; returning false lets a chain try its next
            // translator.
            if (translatedFormatString == null)
            {
                return false;
            }
            logMessage.SetTranslatedFormatString(translatedFormatString);
            return true;
        }
    }

    public class AttemptFailedLogMessageTranslator : ILogMessageTranslator
    {
        /// <summary>
        /// Two sentences joined by the platform newline, so the message shows on two lines.
        /// </summary>
        [Translatable] public string str_AttemptFailed = @"Attempt to connect failed." + Environment.NewLine +
                                                         @"The data loading for the device won't be completed.";
        public bool Translate(LogMessageEventArgsBase logMessage)
        {
            if (logMessage is LoadingTask.AttemptFailedLogMessageEventArgs)
            {
                logMessage.SetTranslatedFormatString(str_AttemptFailed);
                return true;
            }
            return false;
        }
    }

    public class EmptyFileLoadedLogMessageTranslator : ILogMessageTranslator
    {
        [Translatable] public string str_EmptyFileLoaded = @"File is empty";
        public bool Translate(LogMessageEventArgsBase logMessage)
        {
            if (logMessage is LoadingTask.EmptyFileLoadedLogMessageEventArgs)
            {
                logMessage.SetTranslatedFormatString(str_EmptyFileLoaded);
                return true;
            }
            return false;
        }
    }

    public class TaskEndedLogMessageTranslator : ILogMessageTranslator
    {
        [Translatable] public string str_LoadedFilesCount = @"Loaded files: {0}";
        [Translatable] public string str_LoadingCompleted = @"Loading has been completed";
        [Translatable] public string str_LoadingCancelled = @"Loading has been cancelled";
        [Translatable] public string str_LoadingFailed = @"Loading has failed";

        public virtual bool Translate(LogMessageEventArgsBase logMessage)
        {
            // The as cast gives null for any other message type, which ends the method early.
            var taskEndedLogMessage = logMessage as LoadingTask.TaskEndedLogMessageEventArgs;
            if (taskEndedLogMessage == null)
            {
                return false;
            }
            // Built before the subtype is checked; for example LoadedFilesCount 3 gives "Loaded
            // files: 3".
            string loadedFilesCountMessage = string.Format(str_LoadedFilesCount, taskEndedLogMessage.LoadedFilesCount);

            string message = null;
            if (logMessage is LoadingTask.TaskCompletedLogMessageEventArgs)
            {
                message = str_LoadingCompleted;
            }
            else if (logMessage is LoadingTask.TaskCancelledLogMessageEventArgs)
            {
                message = str_LoadingCancelled;
            }
            else if (logMessage is LoadingTask.TaskFailedLogMessageEventArgs)
            {
                message = str_LoadingFailed;
            }
            // A TaskEnded message that is none of the three subtypes returns false and stays
            // untranslated here.
            if (message != null)
            {
                // For example a completed task with 3 files gets "Loading has been completed.
                // Loaded files: 3".
                logMessage.SetTranslatedFormatString(string.Join(". ", message, loadedFilesCountMessage));
                return true;
            }
            return false;
        }
    }

    public class FileSizeLogMessageTranslator : ILogMessageTranslator
    {
        /// <summary>
        /// A verbatim string, so its embedded line breaks are part of the message text.
        /// </summary>
        [Translatable] public string str_FileSizeWarningMessage =
            @"The loaded file is slightly larger than 130 bytes, that was accessed. The logging on the device has probably ended (file may contain wrong data).
The device password changed however.
Try to log on the device again, open the same device and connect. The connection might close at the first attempt. If the file is larger than 130 bytes the logging should be working.";
        [Translatable] public string str_CheckFileSizeWarningMessage =
			@"Checking the exact size of the last file of the device before continuing";
        public virtual bool Translate(LogMessageEventArgsBase logMessage)
        {
            // Stays null unless one of the two warning types matched.
            string sFormat = null;
            if (logMessage is LoadingTask.FileSizeWarningLogMessageEventArgs)
            {
                sFormat = str_FileSizeWarningMessage;
            }
            else if (logMessage is LoadingTask.CheckFileSizeWarningLogMessageEventArgs)
            {
                sFormat = str_CheckFileSizeWarningMessage;
            }
            if (sFormat == null)
            {
                return false;
            }
            logMessage.SetTranslatedFormatString(sFormat);
            return true;
        }
    }
}
