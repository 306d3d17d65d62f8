using System;
using System.Collections.Generic;

namespace AutoGraphReports
{
    /// <summary>
    /// A scheduled task as the module settings keep it (ModComSettings.SheduledTasksList): its name,
    /// run times and days, the reports it builds, where it exports them and whom it mails them to.
    /// The UI (031) derives the task that computes the next run and runs it.
    /// </summary>
    public class SheduleTask
    {
        public static string str_Mo = "Mo";
        public static string str_Tu = "Tu";
        public static string str_We = "We";
        public static string str_Th = "Th";
        public static string str_Fr = "Fr";
        public static string str_Sa = "Sa";
        public static string str_Su = "Su";
        public static string str_Last = "Last";
        public static string str_Days = "days";
        public static string str_Periodicity = "Periodicity";
        public static string str_ByDayOfTheWeek = "By days of the week";
        public static string str_ByDaysOfTheMonth = "By days of the month";
        public static string str_NotDefined = "Not defined";
        public static string str_Error = "Error";
        public static string str_TaskIncorrect = "The task is incorrect";
        public static string str_TaskNameNotDefined = "The task name is not set";
        public static string str_TaskTimeNotDefined = "The run time is not set";
        public static string str_TaskPeriodNotDefined = "The run days are not set";
        public static string str_ReportsListNotDefined = "No reports are chosen";
        public static string str_NextTimeCalculationError = "The next run time cannot be calculated";
        public static string str_ErrorInTask = "Error in task";
        public static string str_ErrorDuringTaskExecution = "Error while running the task";
        public static string str_FailedToGenerateReports = "The reports could not be built";
        public static string str_SMTPConnectionError = "Cannot connect to the mail server";
        public static string str_SendMailError = "Cannot send mail to";
        public static string str_SheduledReports = "Scheduled reports";
        public static string str_SheduledReportsByTask = "Scheduled reports of the task";

        /// <summary>A run time closer to now than this is left for the next day.</summary>
        public static TimeSpan AddTime = TimeSpan.FromMinutes(1);

        public string TaskName { get; set; }
        public bool IsActive { get; set; }

        /// <summary>The times of day (below 24:00, sorted) the task runs at.</summary>
        public List<TimeSpan> SheduledTimes { get; set; }

        /// <summary>The run times as the task form shows and reads them (ParseSheduledTimes): "hh:mm" joined by ";".</summary>
        public string Times => SheduledTimes == null ? string.Empty : string.Join(";", SheduledTimes.ConvertAll(t => t.ToString(@"hh\:mm")));

        public SheduleDTTypes SheduleDTType { get; set; }

        /// <summary>Days between runs (ByRepeatRate), or the bits of the week days (ByDaysOfTheWeek, bit 0 Monday)
        /// or month days (ByDayOfMonth, bit 31 the last day) it runs on.</summary>
        public int RepeatRate { get; set; }

        public DateTime? NextSheduledTime { get; set; }

        public List<SheduledReport> SReportsList { get; set; }

        /// <summary>The folder the reports are exported to; the default folder when empty.</summary>
        public string ExportDirectory { get; set; }

        /// <summary>The folder of the current run.</summary>
        public string CurrExportDirectory { get; set; }

        public bool needZip { get; set; }

        public string[] EmailList { get; set; }

        /// <summary>True: mail through SMTPServer:MailPort as MailAddress; ConnectionType 1 is SSL.</summary>
        public bool MailOwnSettings { get; set; }
        public string SMTPServer { get; set; }
        public int MailPort { get; set; }
        public int ConnectionType { get; set; }
        public string MailAddress { get; set; }
        public string MailPassword { get; set; }

        public SheduleTask()
        {
            SheduledTimes = new List<TimeSpan>();
            SReportsList = new List<SheduledReport>();
            EmailList = new string[0];
            IsActive = true;
        }

        /// <summary>A copy of task with the given reports.</summary>
        public SheduleTask(SheduleTask task, List<SheduledReport> reports)
        {
            TaskName = task.TaskName;
            IsActive = task.IsActive;
            SheduledTimes = task.SheduledTimes;
            SheduleDTType = task.SheduleDTType;
            RepeatRate = task.RepeatRate;
            NextSheduledTime = task.NextSheduledTime;
            SReportsList = reports;
            ExportDirectory = task.ExportDirectory;
            needZip = task.needZip;
            EmailList = task.EmailList;
            MailOwnSettings = task.MailOwnSettings;
            SMTPServer = task.SMTPServer;
            MailPort = task.MailPort;
            ConnectionType = task.ConnectionType;
            MailAddress = task.MailAddress;
            MailPassword = task.MailPassword;
        }
    }
}
