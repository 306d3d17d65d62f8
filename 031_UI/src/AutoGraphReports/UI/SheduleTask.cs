/*
 * Wraps a base schedule task for the UI: it copies the task's settings, wraps each base report in
 * a UI SheduledReport, and keeps the reports' provider in step with its own. ParseSheduledTimes
 * fills the sorted list of daily slots that CalculateNextSheduledTime reads, together with
 * SheduleDTType and RepeatRate (a day count or a bit mask), to set NextSheduledTime. Execute needs
 * that time: it names a timestamped output folder after it, runs each valid report, mails the
 * folder's files (optionally zipped) and then computes the next time. Failures go both to the
 * provider's logger and to a shared text log through AppendToLog.
 */
using GarraTix;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using MsgPack.Serialization;
using Polenter.Serialization;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using FastReport.Data;

namespace AutoGraphReports.UI
{
    public class SheduleTask : AutoGraphReports.SheduleTask
    {
        /// <summary>
        /// Reports of this task as UI wrappers; this is the list Execute runs and IsCorrect checks.
        /// </summary>
        private List<SheduledReport> _SReportsListUI;
        /// <summary>
        /// Labels indexed to match RepeatRate's weekday bits: index 0 is bit 0, Monday, through
        /// index 6, Sunday, the same mapping CalculateNextSheduledTime uses.
        /// </summary>
        private readonly string[] _dayOfTheWeek = new string[] { str_Mo, str_Tu, str_We, str_Th, str_Fr, str_Sa, str_Su };
        /// <summary>
        /// Лог файл
        /// </summary>
        private static string _logPath;
        /// <summary>
        /// Message IsCorrect(out) gives when any report in the list fails its own check; its
        /// default text is Russian and the attribute marks it for translation.
        /// </summary>
        [TranslatableAttribute]
        public string str_OneOrMoreReportsAreIncorrect = "В настройках задачи присутствуют ошибки, проверьте правильность заполснения полей для каждого отчета";
        private IZennoDor _baseShellProvider;
        /// <summary>
        /// Time of the previous run; when it has a value, ByRepeatRate mode counts from it instead
        /// of from the current time.
        /// </summary>
        public DateTime? PrevSheduledTime;
        #region Public Properties
        public List<SheduledReport> SReportsListUI
        {
            get { return _SReportsListUI; }
            set { _SReportsListUI = value; }
        }

        /// <summary>
        /// Marked to be skipped by both serializers, so after loading a task the provider has to be
        /// assigned again before DefaultExportDirectory, logging or mailing are used.
        /// </summary>
        [MessagePackIgnore, ExcludeFromSerialization]
        public IZennoDor baseShellProvider
        {
            get
            {
                return _baseShellProvider;
            }
            set
            {
                // Passes the provider on to every report already in the list; reports added later
                // through AddNewSheduledReport do not receive it here.
                _baseShellProvider = value;
                if (SReportsListUI != null)
                    foreach (SheduledReport report in SReportsListUI)
                        report.baseShellProvider = value;
                // The log path is static, so the last task given a non-null provider decides the
                // file every AppendToLog call writes to; a null provider leaves the previous path
                // in place.
                if (baseShellProvider != null)
                    _logPath = Path.Combine(baseShellProvider.UserDataFolder, "Logs", "logs.txt");
            }
        }
        /// <summary>
        /// Text depends on SheduleDTType and RepeatRate; an empty string means no period is set.
        /// </summary>
        public string RepeatedRateStr { get { return GetRepeatedRateStr(); } }

        /// <summary>
        /// Used when ExportDirectory is empty; it reads the provider, so it throws if none is set.
        /// </summary>
        public string DefaultExportDirectory { get { return Path.Combine(baseShellProvider.UserDataFolder, "ExportedReports", "SheduleTasks"); } }

        /// <summary>
        /// Shows the time in the current culture's default format, or the not-defined label when no
        /// next time has been computed.
        /// </summary>
        public string NextSheduledTimeStr { get { return (NextSheduledTime != null) ? NextSheduledTime.ToString() : str_NotDefined; } }
        #endregion
        /// <summary>
        /// Builds from a base task without a provider argument: settings are copied field by field
        /// and each base report is wrapped in a UI SheduledReport.
        /// </summary>
        public SheduleTask(AutoGraphReports.SheduleTask task) : base()
        {
            IsActive = task.IsActive;
            baseShellProvider = _baseShellProvider;
            MailPort = task.MailPort;
            needZip = task.needZip;
            ExportDirectory = task.ExportDirectory;
            ConnectionType = task.ConnectionType;
            MailPassword = task.MailPassword;
            EmailList = task.EmailList;
            SheduleDTType = task.SheduleDTType;
            SMTPServer = task.SMTPServer;
            MailAddress = task.MailAddress;
            MailOwnSettings = task.MailOwnSettings;
            RepeatRate = task.RepeatRate;
            // A new list, so this task does not share its list with the source task.
            SReportsListUI = new List<SheduledReport>();
            foreach (AutoGraphReports.SheduledReport report in task.SReportsList)
                SReportsListUI.Add(new SheduledReport(_baseShellProvider, report));
            SheduledTimes = task.SheduledTimes;
            TaskName = task.TaskName;
        }

        /// <summary>
        /// Copies from another UI task. The report list is assigned by reference, so both tasks
        /// share one list and the same report objects.
        /// </summary>
        public SheduleTask(IZennoDor _baseShellProvider, SheduleTask task) : base()
        {
            IsActive = task.IsActive;
            // Assigned while SReportsListUI is still null, so the setter updates no reports; the
            // shared reports keep the provider they already have.
            baseShellProvider = _baseShellProvider;
            MailPort = task.MailPort;
            ConnectionType = task.ConnectionType;
            RepeatRate = task.RepeatRate;
            TaskName = task.TaskName;
            MailAddress = task.MailAddress;
            SMTPServer = task.SMTPServer;
            needZip = task.needZip;
            SReportsListUI = task.SReportsListUI;
            SheduledTimes = task.SheduledTimes;
            ExportDirectory = task.ExportDirectory;
            SheduleDTType = task.SheduleDTType;
            EmailList = task.EmailList;
            MailOwnSettings = task.MailOwnSettings;
            MailPassword = task.MailPassword;
        }

        /// <summary>
        /// Copies a base task and wraps its reports; the provider is set before the list exists, so
        /// each wrapped report receives it through its own constructor instead of through the
        /// setter.
        /// </summary>
        public SheduleTask(IZennoDor _baseShellProvider, AutoGraphReports.SheduleTask task) : base()
        {
            IsActive = task.IsActive;
            baseShellProvider = _baseShellProvider;
            MailPort = task.MailPort;
            needZip = task.needZip;
            ExportDirectory = task.ExportDirectory;
            ConnectionType = task.ConnectionType;
            MailPassword = task.MailPassword;
            EmailList = task.EmailList;
            SheduleDTType = task.SheduleDTType;
            SMTPServer = task.SMTPServer;
            MailAddress = task.MailAddress;
            MailOwnSettings = task.MailOwnSettings;
            RepeatRate = task.RepeatRate;
            SReportsListUI = new List<SheduledReport>();
            foreach (AutoGraphReports.SheduledReport report in task.SReportsList)
                SReportsListUI.Add(new SheduledReport(_baseShellProvider, report));
            SheduledTimes = task.SheduledTimes;
            TaskName = task.TaskName;
        }

        /// <summary>
        /// Appends without passing the task's provider to the report.
        /// </summary>
        public void AddNewSheduledReport(SheduledReport report)
        {
            SReportsListUI.Add(report);
        }

        /// <summary>
        /// Replaces SheduledTimes with the valid slots of a semicolon-separated string. Example:
        /// "18:00;08:30:45;;abc;1.02:00" gives [08:30, 18:00]: Split drops the empty entry, "abc"
        /// fails to parse and "1.02:00" is a day or longer.
        /// </summary>
        public void ParseSheduledTimes(string TimesStr)
        {
            SheduledTimes = new List<TimeSpan>();
            string[] timesArr = TimesStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < timesArr.Length; i++)
            {
                TimeSpan tS;
                if (TimeSpan.TryParse(timesArr[i], out tS))
                {
                    // Drops the seconds so slots fall on whole minutes, e.g. 08:30:45 becomes
                    // 08:30:00.
                    tS = tS - new TimeSpan(0, 0, tS.Seconds);
                    // A value of one day or more is not a time of day and is skipped.
                    if (tS >= new TimeSpan(1, 0, 0, 0)) continue;
                    SheduledTimes.Add(tS);
                    continue;
                }
                else continue;
            }
            // Ascending order is relied on by CalculateNextSheduledTime: the first slot that
            // matches is the earliest one, and SheduledTimes[0] is the day's first run.
            SheduledTimes.Sort();
        }

        /// <summary>
        /// Sets NextSheduledTime from the current time, or from PrevSheduledTime, and returns
        /// whether a time was found. Branches that move to a later day read SheduledTimes[0], so an
        /// empty slot list throws there; the catch logs it, clears the time and returns false. A
        /// mask with no matching day also ends with false.
        /// </summary>
        public bool CalculateNextSheduledTime()
        {
            bool calculatedSuccessfully = false;
            try
            {
                // Cleared first so a mode that finds nothing leaves no stale time behind.
                NextSheduledTime = null;
                DateTime currTime = DateTime.Now;
                SheduleDTTypes sheduleType = SheduleDTType;
                switch (sheduleType)
                {
                    #region SheduleDTTypes.ByRepeatRate
                    case SheduleDTTypes.ByRepeatRate:
                        if (PrevSheduledTime != null)
                        {
                            foreach (TimeSpan timeOfDay in SheduledTimes)
                            {
                                // Interval mode after a previous run: if a slot is after the
                                // previous run's time of day, it is used on the previous run's date.
                                // Otherwise the run moves RepeatRate days past the previous run's
                                // date.
                                if (PrevSheduledTime.Value.TimeOfDay < timeOfDay)
                                {
                                    NextSheduledTime = PrevSheduledTime.Value.Date + timeOfDay;
                                    calculatedSuccessfully = true;
                                    return calculatedSuccessfully; ;
                                }
                            }
                            // Example with RepeatRate 3 and slots 08:00 and 18:00: a previous run
                            // at 18:00 has no later slot, so the next run is three days after its
                            // date at 08:00.
                            NextSheduledTime = PrevSheduledTime.Value.Date.AddDays(RepeatRate) + SheduledTimes[0];
                        }
                        else
                        {
                            foreach (TimeSpan timeOfDay in this.SheduledTimes)
                            {
                                // Example with slots 08:00 and 18:00: if the current time plus
                                // AddTime has time of day 12:30, the run is today at 18:00; at
                                // 19:00 no slot is left and it falls through to tomorrow at 08:00.
                                // A slot equal to that time still counts.
                                if (currTime.Add(AddTime).TimeOfDay <= timeOfDay)
                                {
                                    NextSheduledTime = currTime.Date + timeOfDay;
                                    calculatedSuccessfully = true;
                                    return calculatedSuccessfully; ;
                                }
                            }
                            // Without a previous run this branch uses the next day, whatever
                            // RepeatRate is.
                            NextSheduledTime = currTime.AddDays(1).Date + this.SheduledTimes[0];
                        }
                        break;
                    #endregion
                    #region SheduleDTTypes.ByDaysOfTheWeek
                    case SheduleDTTypes.ByDaysOfTheWeek:

                        // .NET numbers Sunday as 0; this remaps to Monday 0 through Sunday 6 to
                        // line up with RepeatRate's bits.
                        int currDayOfWeek = (int)currTime.DayOfWeek;
                        currDayOfWeek = currDayOfWeek == 0 ? 6 : currDayOfWeek - 1;
                        bool[] DaysOfWeek = new bool[7];
                        // Example: RepeatRate 5 (binary 101) sets bits 0 and 2, so Monday and
                        // Wednesday are run days.
                        for (int i = 0; i < 7; i++)
                            DaysOfWeek[i] = ((RepeatRate >> i) & 1) == 1;
                        // Today is only considered if its bit is set and a slot is still ahead.
                        if (DaysOfWeek[currDayOfWeek])
                            foreach (TimeSpan timeOfDay in SheduledTimes)
                            {
                                if (currTime.Add(AddTime).TimeOfDay <= timeOfDay)
                                {
                                    NextSheduledTime = currTime.Date + timeOfDay;
                                    calculatedSuccessfully = true;
                                    return calculatedSuccessfully; ;
                                }
                            }
                        // Looks up to seven days ahead; i = 7 is the same weekday next week,
                        // reached when today is the only run day and its slots are past. With none
                        // of bits 0 to 6 set nothing matches and the time stays null.
                        for (int i = 1; i < 8; i++)
                        {
                            if (DaysOfWeek[(currDayOfWeek + i) % 7])
                            {
                                NextSheduledTime = currTime.AddDays(i).Date + this.SheduledTimes[0];
                                calculatedSuccessfully = true;
                                return calculatedSuccessfully; ;
                            }
                        }
                        break;
                    #endregion    
                    #region SheduleDTTypes.ByDayOfMonth
                    case SheduleDTTypes.ByDayOfMonth:

                        // Zero-based, so bit 0 is the 1st of the month.
                        int currDay = currTime.Day - 1;
                        // Bits 0 to 30 stand for days 1 to 31; bit 31 stands for the last day of
                        // whatever month it is. Shifting an int by 31 reads the sign bit, so a
                        // negative RepeatRate has the last-day flag set.
                        bool[] DaysOfMonth = new bool[32];
                        for (int i = 0; i < 32; i++)
                            DaysOfMonth[i] = ((RepeatRate >> i) & 1) == 1;
                        if (DaysOfMonth[currDay])
                            foreach (TimeSpan timeOfDay in this.SheduledTimes)
                            {
                                if (currTime.Add(AddTime).TimeOfDay <= timeOfDay)
                                {
                                    NextSheduledTime = currTime.Date + timeOfDay;
                                    calculatedSuccessfully = true;
                                    return calculatedSuccessfully; ;
                                }
                            }
                        int daysInCurrMonth = DateTime.DaysInMonth(currTime.Year, currTime.Month);
                        // Scans the rest of this month. Example in a 30-day month on the 10th
                        // (currDay 9): i runs 1 to 20, checking indexes 10 to 29, i.e. days 11 to
                        // 30; the first set bit wins, at SheduledTimes[0].
                        for (int i = 1; i < (daysInCurrMonth + 1 - currDay); i++)
                        {
                            // The bound stops a day number the month lacks, such as the 31st in
                            // April, from being chosen.
                            if ((currDay + i) % 32 < daysInCurrMonth && DaysOfMonth[(currDay + i) % 32])
                            {
                                NextSheduledTime = currTime.AddDays(i).Date + this.SheduledTimes[0];
                                calculatedSuccessfully = true;
                                return calculatedSuccessfully; ;
                            }
                        }

                        // When no numbered day remains, the last-day flag picks this month's final
                        // day, unless today is already that day.
                        if (currDay != daysInCurrMonth - 1 && DaysOfMonth[31])
                        {
                            NextSheduledTime = new DateTime(currTime.Year, currTime.Month, daysInCurrMonth) + this.SheduledTimes[0];
                            calculatedSuccessfully = true;
                            return calculatedSuccessfully; ;
                        }

                        // Scans the next two months in day order. Starting from the 1st of the
                        // current month before AddMonths avoids the day clamping that AddMonths
                        // on, say, the 31st would cause, so AddDays(j) lands exactly on day j + 1.
                        // Two months are enough for day 31, since of any two consecutive months at
                        // least one has 31 days.
                        for (int i = 1; i < 3; i++)
                        {
                            DateTime dtAddedMonthes = currTime.AddMonths(i);
                            int daysInAddedMonthes = DateTime.DaysInMonth(dtAddedMonthes.Year, dtAddedMonthes.Month);
                            for (int j = 0; j < 32; j++)
                            {
                                if (DaysOfMonth[j])
                                {
                                    // The last-day flag yields the added month's final day, e.g.
                                    // the 28th or 29th in February.
                                    if ((j == 31))
                                    {
                                        NextSheduledTime = new DateTime(currTime.Year, currTime.Month, 1).AddMonths(i).AddDays(daysInAddedMonthes - 1) + this.SheduledTimes[0];
                                        calculatedSuccessfully = true;
                                        return calculatedSuccessfully; ;
                                    }
                                    else
                                    {
                                        // Skips day numbers the added month lacks: with only the
                                        // 31st set and April next, i = 1 finds nothing and i = 2
                                        // gives May 31.
                                        if ((j + 1) % 32 <= daysInAddedMonthes)
                                        {
                                            NextSheduledTime = new DateTime(currTime.Year, currTime.Month, 1).AddMonths(i).AddDays(j) + this.SheduledTimes[0];
                                            calculatedSuccessfully = true;
                                            return calculatedSuccessfully; ;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    #endregion
                    default:
                        break;
                }
                // True only when some branch above set a time.
                calculatedSuccessfully = NextSheduledTime.HasValue;
            }
            catch (Exception e)
            {
                // Errors go both to the provider's logger and to the shared text log.
                baseShellProvider.Logger.LogError(str_NextTimeCalculationError + ". Задача: " + TaskName, e);
                AppendToLog(str_NextTimeCalculationError + ". Задача: " + TaskName, e);
                NextSheduledTime = null;
                calculatedSuccessfully = false;
            }
            return calculatedSuccessfully;
        }

        /// <summary>
        /// A task counts as ready only when it has a next time and its fields and every report
        /// check out.
        /// </summary>
        public bool IsCorrect()
        {
            return NextSheduledTime != null && IsCorrect(out var _);
        }

        /// <summary>
        /// Checks fields in priority order and keeps only the first failing message; the report
        /// check afterwards overwrites it if any report fails. Returns true exactly when Message
        /// stays empty.
        /// </summary>
        public bool IsCorrect(out string Message)
        {
            Message = "";
            if (String.IsNullOrEmpty(TaskName))
            {
                Message = str_TaskNameNotDefined;
            }
            else if (SheduledTimes.Count == 0)
            {
                Message = str_TaskTimeNotDefined;
            }
            else if (RepeatRate == 0 || String.IsNullOrEmpty(GetRepeatedRateStr()))
            {
                // A period counts as missing when RepeatRate is 0 or its description is empty,
                // e.g. ByRepeatRate with a negative count.
                Message = str_TaskPeriodNotDefined;
            }
            else if (SReportsListUI.Count == 0)
            {
                Message = str_ReportsListNotDefined;
            }
            // Runs even when an earlier check failed, so its message takes precedence.
            foreach (SheduledReport report in SReportsListUI)
            {
                if (!report.IsCorrect())
                    Message = str_OneOrMoreReportsAreIncorrect;
            }
            return String.IsNullOrEmpty(Message);
        }
        /// <summary>
        /// Builds the label for the schedule period, e.g. ByDaysOfTheWeek with RepeatRate 5 gives
        /// the week label, " - ", then the Monday and Wednesday labels joined by ", ".
        /// </summary>
        public string GetRepeatedRateStr()
        {
            int i;
            string resultStr = "";
            switch (SheduleDTType)
            {
                case SheduleDTTypes.ByRepeatRate:
                    // Non-positive counts give an empty string.
                    if (RepeatRate > 0)
                        resultStr = str_Periodicity + " - " +
                            RepeatRate.ToString() + ", " + str_Days;
                    break;
                case SheduleDTTypes.ByDaysOfTheWeek:
                    resultStr = str_ByDayOfTheWeek + " - ";
                    for (i = 0; i < 7; i++)
                    {
                        // Only bits 0 to 6 are read in weekly mode.
                        if ((RepeatRate >> i & 1) != 1) continue;
                        else resultStr += _dayOfTheWeek[i] + ", ";
                    }
                    // Removes the trailing ", "; RepeatRate 0 yields an empty string instead.
                    resultStr = "" + (RepeatRate == 0 ? "" : resultStr.Remove(resultStr.Length - 2));
                    break;
                case SheduleDTTypes.ByDayOfMonth:
                    resultStr = str_ByDaysOfTheMonth + " - ";
                    for (i = 0; i < 32; i++)
                        if ((RepeatRate >> i & 1) == 1)
                            resultStr = resultStr + ((i == 31) ? str_Last + ", " : (i + 1).ToString() + ", ");
                    resultStr = "" + (RepeatRate == 0 ? "" : resultStr.Remove(resultStr.Length - 2));
                    break;
                default:
                    break;
            }
            return resultStr;
        }

        #region SendReports

        /// <summary>
        /// Manual run: validates first and, on failure, shows a modal error box as well as
        /// returning the message.
        /// </summary>
        internal bool RunChecked(out string Message)
        {
            if (!IsCorrect(out string message2))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(str_TaskIncorrect + ": " + message2, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Message = str_TaskIncorrect + ": " + message2;
                return false;
            }

            // Execute refuses to run without a next time and stamps the output folder with it, so
            // it is set to now.
            NextSheduledTime = DateTime.Now;
            // FastReport's progress display is switched off during Execute and set back to true
            // afterwards, not to whatever it was before.
            FastReport.EnvironmentSettings envSettings = new FastReport.EnvironmentSettings();
            envSettings.ReportSettings.ShowProgress = false;
            bool itemResult = Execute(out Message);
            envSettings.ReportSettings.ShowProgress = true;
            return itemResult;
        }

        /// <summary>
        /// Runs without validation and drops the message; NextSheduledTime must already be set or
        /// Execute returns false at once.
        /// </summary>
        internal void Run()
            => Execute(out var _);

        /// <summary>
        /// Runs every valid report into a new folder, mails the results, and recomputes the next
        /// time whether the run succeeds or throws. Returns false with a message when there is no
        /// next time, the folder ends up empty, or an exception is caught.
        /// </summary>
        internal bool Execute(out string ExMsg)
        {
            string EMessage = string.Empty;
            ExMsg = EMessage;
            bool result = true;
            try
            {
                if (!NextSheduledTime.HasValue)
                {
                    ExMsg = str_NextTimeCalculationError;
                    return false;
                }

                // Folder name is TaskName, an underscore and the scheduled time as
                // yyyy-MM-dd_HH-mm-ss, ending in a separator; CurrExportDirectory is shared with
                // the reports and SendMailWithReports.
                CurrExportDirectory =
                    Path.Combine(
                        String.IsNullOrEmpty(ExportDirectory) ? DefaultExportDirectory : ExportDirectory, TaskName +
                        "_" + NextSheduledTime.Value.ToString("yyyy-MM-dd_HH-mm-ss") + Path.DirectorySeparatorChar);
                Directory.CreateDirectory(CurrExportDirectory);
                foreach (SheduledReport report in SReportsListUI)
                {
                    // Invalid reports are skipped without failing the run.
                    if (report.IsCorrect())
                        report.RunScheduledTask(this);
                }
                // Mail goes out before the empty-folder check, so recipients still get a failure
                // notice when nothing was generated.
                if (EmailList != null && EmailList.Any())
                    SendMailWithReports(EmailList);
                // Only the folder's top level is looked at; success needs at least one file there.
                if (!Directory.GetFiles(CurrExportDirectory).Any())
                {
                    result = false;
                    ExMsg = str_FailedToGenerateReports;
                }
                // Advances the schedule after every run.
                CalculateNextSheduledTime();
            }
            catch (Exception e)
            {
                baseShellProvider.Logger.LogError(str_ErrorDuringTaskExecution + ". Задача: " + TaskName, e);
                AppendToLog(str_ErrorDuringTaskExecution + ". Задача: " + TaskName, e);
                ExMsg = e.Message;
                CalculateNextSheduledTime();
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Builds one SMTP client, optionally zips the folder, then sends a separate message to
        /// each address; a failure for one address is logged and the rest are still tried.
        /// </summary>
        private void SendMailWithReports(IEnumerable<string> EList)
        {

            SmtpClient smtpClient;
            try
            {
                // ConnectionType 1 turns SSL on; any other value leaves it off.
                if (MailOwnSettings)
                {
                    smtpClient = new SmtpClient
                    {
                        Host = SMTPServer,
                        Port = MailPort,
                        EnableSsl = ConnectionType == 1,
                        Credentials = new NetworkCredential(MailAddress, MailPassword)
                    };
                }
                else
                {
                    // The program's mail account for reports, from its settings (ReportsMail*).
                    smtpClient = new SmtpClient
                    {
                        Host = ConfigurationManager.AppSettings["ReportsMailHost"],
                        Port = int.Parse(ConfigurationManager.AppSettings["ReportsMailPort"]),
                        EnableSsl = true,
                        Credentials = new NetworkCredential(ConfigurationManager.AppSettings["ReportsMailLogin"], ConfigurationManager.AppSettings["ReportsMailPassword"])
                    };
                }

            }
            catch (Exception E)
            {
                // Any failure while building the client, such as a missing or non-numeric
                // ReportsMailPort, ends the method with no mail sent.
                baseShellProvider.Logger.LogError(TaskName + ": " + str_SMTPConnectionError, E);
                AppendToLog(str_SMTPConnectionError, E);
                return;
            }

            // Stored in the export folder itself; it is created only when zipping is on and the
            // folder has files.
            string zipPath = Path.Combine(CurrExportDirectory, "Reports.zip");
            if (needZip)
            {
                if (Directory.GetFiles(CurrExportDirectory).Any())
                {
                    // Entry names are encoded with code page 866.
                    using (ZipFile zip = new ZipFile(Encoding.GetEncoding(866)))
                    {
                        // The file list is read before the archive is saved, so Reports.zip does
                        // not include itself.
                        string[] dirFiles = Directory.GetFiles(CurrExportDirectory);
                        string fileName;

                        for (int i = 0; i < dirFiles.Length; i++)
                        {
                            fileName = dirFiles[i];
                            // An empty directory path in the archive puts every file at its root.
                            zip.AddFile(fileName, string.Empty);
                        }
                        zip.Save(zipPath);
                    }
                }
            }

            using IEnumerator<string> enumerator = EList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                string str = enumerator.Current;
                try
                {
                    // The sender matches the account the client logs in with; the body is the
                    // success text, or, if the folder holds no files, the failure text with the
                    // task name.
                    MailMessage mail = new MailMessage(MailOwnSettings ? MailAddress : ConfigurationManager.AppSettings["ReportsMailLogin"], str,
                        str_SheduledReports, (Directory.GetFiles(CurrExportDirectory).Any()) ?
                           str_SheduledReportsByTask + ": " + TaskName : str_ErrorInTask + " " + TaskName + ": " + str_FailedToGenerateReports);
                    // Fixed headers plus the provider's scheme file name and GUID are added to
                    // each message.
                    mail.Headers.Add("WIO-UID", "1205");
                    mail.Headers.Add("WIO-FILE", baseShellProvider.SchemeFileName); mail.Headers.Add("WIO-SCHEME", baseShellProvider.SchemeGuid.ToString());
                    if (needZip)
                    {
                        if (File.Exists(zipPath))
                            mail.Attachments.Add(new Attachment(zipPath));
                    }
                    else
                    {
                        // Without zipping, every file in the folder is attached separately.
                        string[] dirFiles = Directory.GetFiles(CurrExportDirectory);
                        for (int i = 0; i < dirFiles.Length; i++)
                            mail.Attachments.Add(new Attachment(dirFiles[i]));
                    }
                    smtpClient.Send(mail);
                }
                catch (Exception E)
                {
                    baseShellProvider.Logger.LogError(str_SendMailError + " " + str + ". Задача: " + TaskName, E);
                    AppendToLog(str_SendMailError + ": " + str, E);
                }
            }
        }

        /// <summary>
        /// Static so it can be called without a task; writes the time and message, the exception
        /// message and, if present, the inner exception message on separate lines.
        /// </summary>
        internal static void AppendToLog(string Message, Exception E)
        {
            string log = DateTime.Now.ToString() + " - " + Message + "\n" + E.Message;
            string inLogMessage;
            if (E.InnerException != null) inLogMessage = log + "\n" + E.InnerException.Message;
            else inLogMessage = log;

            // FileMode.Append creates the file if it is missing and writes at its end; the path
            // comes from the static field the provider setter fills.
            using (FileStream fs = new FileStream(_logPath, FileMode.Append))
            using (StreamWriter writer = new StreamWriter(fs))
            {
                writer.WriteLine(inLogMessage);
            }
        }
        #endregion

    }
}
