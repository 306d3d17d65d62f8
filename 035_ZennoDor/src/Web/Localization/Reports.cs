/*
 * Holds a set of public string fields, each set when a Reports object is constructed by passing a
 * string literal and an integer to wb.hab and keeping what that call returns. The class and every
 * string field carry the GarraTix.Translatable attribute. The fields are instance fields with
 * initializers, so the calls run in declaration order each time new Reports() executes. The shared
 * Default instance is built once by the static initializer before Default is first read. Callers
 * read the strings through Default or through an instance of their own, and nothing in the class
 * assigns them again.
 */
using System;
using System.Collections.Generic;

namespace Web.Localization
{
    /// <summary>
    /// The attribute sits on the class as well as on each string field, and no member of the class
    /// reads it, so any effect comes from code that inspects it.
    /// </summary>
    [GarraTix.Translatable]
    public class Reports
    {
        /// <summary>
        /// Each field follows one pattern: the attribute, a public String that is not readonly, and
        /// an initializer that calls wb.hab with a literal and an integer. Because the field is not
        /// readonly, any holder of the instance can overwrite the value after construction.
        /// </summary>
        [GarraTix.Translatable]
        public String SplitToTripsDisabled = wb.hab("CAgKFAwBFAEQbA5/DXwTA0g9SiYjTBt2CglWLwMQHRAIUy0XKx0jbiErVLWJX2AoX5V9YV16VxwILVMBXCQpICSDNlwzYjUkWpeeZF4CbxK8CSQIKxQLPQBXOxsyI05AHlEVQgVRDVMJT2lOLlIwGAFtLTBbNGcfXTtcJBBbOTg4WjxXPyMeA0wGNEgcHlBReEQUGldFUxZCQxQqBGchLwNOCwUkA3pSZCw+XD5WHm8sGFw8P1Q2QQBCKS7Hl9bD0cblFUKRkod3AVMHGRhePUkqSSpfP1MPG8zM/XM0y/mulIRZ34TK2Kqdd14KDCQhIFN3YCksGgRRXDZYXigiUQRrVw0CDyEvXSMJGlR2Uy9xAgkfb0NfVlIpO1UmGA==", 58131);
        [GarraTix.Translatable]
        public String SplitToTrips = wb.hab("BAEUHQo8HQgKCRAQNAQbPw==", 60344);
        [GarraTix.Translatable]
        public String TripsNoSplit = wb.hab("DhgbCDAEBBsWXjEYJyA8E14FNg==", 60900);
        /// <summary>
        /// Every initializer here runs during construction. An exception thrown by wb.hab for any
        /// one field stops the whole instance from being built, and for Default it surfaces as a
        /// TypeInitializationException when Default is read.
        /// </summary>
        [GarraTix.Translatable]
        public String DragHint_1 = wb.hab("CDsMGShODyhMMWMfYwijxBkaCRBUOQArXR0kFzskKZINaZNUCKmfDuXQU+7TYMVdEE1MYAAJThAfFQwJMgk0AB4dUzhyLzsHLxQGJwVEPwk8GzhJADZPOA19W0JWOU84JS4CXkAcWQQIQEw/CR8bFT9bWlRbMFFIV3NRMCQYCA8aRWMWDyMwFQJUICYaQByCX1OtjT4GGAlNVFMKWBRNGUArWkIRPjgwKj8VJk1rNyArHDlQWlIwJjwBJwQcWl9DO1dmChosEkRfCFIkOlE/LSttK2lAVj8UHFcM2oqj3rCdD4Hp0cygXqFkqbyztcHZ9M+0yLbw5q6Pqrj/0NWZOGJLCC43Cho3UUFcMU48AwOt3ZGU5qyn8K7Bt+HQnLa7Uxg1TTcKd0otVCgAdxcrHQwpWxZmPw4HQ3sBMw==", 61278);
        /// <summary>
        /// Even short labels are produced by a call at construction time rather than declared
        /// const. They cannot be used where C# needs a compile-time constant, such as attribute
        /// arguments or switch case labels.
        /// </summary>
        [GarraTix.Translatable]
        public String Run = wb.hab("AxIBERI=", 58988);
        [GarraTix.Translatable]
        public String SeparateWindow = wb.hab("Dz4XJwADBBQDVCoyAzwRAyg+WytBMF9YU1hUMiQTFjtD", 58259);
        [GarraTix.Translatable]
        public String CarList = wb.hab("DAMeOB4rDTtdFyYqFA==", 58968);
        [GarraTix.Translatable]
        public String SaveListAs = wb.hab("CUgLBEEWNxUNCQkCUxcjKhc=", 58674);
        [GarraTix.Translatable]
        public String DeleteList = wb.hab("CRwKFD0MMF4PHA8uMQ==", 60558);
        [GarraTix.Translatable]
        public String List = wb.hab("OBo0", 57685);
        [GarraTix.Translatable]
        public String LastRun = wb.hab("Eh8CQAIXFA==", 57726);
        /// <summary>
        /// The integer argument differs from field to field but is not unique. Inherited and
        /// ReportListChanged both pass 60977 while passing different literals.
        /// </summary>
        [GarraTix.Translatable]
        public String Inherited = wb.hab("CB8IIisLDhgeHQ==", 60977);
        [GarraTix.Translatable]
        public String EmailNotSet = wb.hab("EDE7BDY+BBwpDTc+JBUU", 62137);
        [GarraTix.Translatable]
        public String What = wb.hab("AjM8", 61228);
        [GarraTix.Translatable]
        public String When = wb.hab("ABIa", 58923);
        [GarraTix.Translatable]
        public String Unknown = wb.hab("EgcREh0Y", 58580);
        [GarraTix.Translatable]
        public String NoGroup = wb.hab("EA0TC0M=", 63611);
        [GarraTix.Translatable]
        public String WhenThen = wb.hab("ABIcVjUNGTg=", 61893);
        [GarraTix.Translatable]
        public String ReportType = wb.hab("AxMLCkUcJRY8", 61844);
        [GarraTix.Translatable]
        public String ZIPPack = wb.hab("CDE9EwAzVD5/DQ==", 61185);
        [GarraTix.Translatable]
        public String ZIPPassword = wb.hab("CDS7IiKbAR5zNbw6TWT=", 58432);
        [GarraTix.Translatable]
        public String Period = wb.hab("CTIKPlQACx8fDQ==", 60337);
        [GarraTix.Translatable]
        public String Report = wb.hab("DRgOBCgH", 57354);
        [GarraTix.Translatable]
        public String RunPeriod = wb.hab("Dx0CE08QCw0NdAoZIw==", 62755);
        [GarraTix.Translatable]
        public String OneTime = wb.hab("AwkLClgBFQ==", 59901);
        [GarraTix.Translatable]
        public String Daily = wb.hab("EBsZFg==", 61437);
        [GarraTix.Translatable]
        public String Weekly = wb.hab("Bg0BAxcS", 63569);
        [GarraTix.Translatable]
        public String Monthly = wb.hab("EwAbB0M=", 62546);
        /// <summary>
        /// RepeatEvery and the four Repeat variants below are separate fields with separate calls.
        /// None is built from another, so editing one call leaves the others unchanged.
        /// </summary>
        [GarraTix.Translatable]
        public String RepeatEvery = wb.hab("DAwKEyksCh8=", 61922);
        [GarraTix.Translatable]
        public String RepeatEveryDay = wb.hab("DAwKEyksCh8BfyEa", 59860);
        [GarraTix.Translatable]
        public String RepeatEveryWeek = wb.hab("DAwKEyksCh8DDQ==", 60464);
        [GarraTix.Translatable]
        public String RepeatEveryMonth = wb.hab("DAwKEyksCh8BCBc=", 58817);
        [GarraTix.Translatable]
        public String RepeatEveryDayOfMonth = wb.hab("DAwKEyksCh8BfyEacW8cAwE=", 61478);
        [GarraTix.Translatable]
        public String DayOfMonth = wb.hab("BwBxHA8LFzU=", 62446);
        [GarraTix.Translatable]
        public String WeekOfMonth = wb.hab("AwIcBnEPFjU=", 61868);
        /// <summary>
        /// Day passes the same integer, 58932, as FormatDay further down, but a different first
        /// argument. The two fields do not depend on each other.
        /// </summary>
        [GarraTix.Translatable]
        public String Day = wb.hab("EB8Z", 58932);
        [GarraTix.Translatable]
        public String EnabledUntil = wb.hab("CAscAiwHCSUPGgY=", 59596);
        [GarraTix.Translatable]
        public String EMailList = wb.hab("OBolWCIKEx4P", 60617);
        [GarraTix.Translatable]
        public String UserList = wb.hab("DBgXFXs9Biwd", 59979);
        [GarraTix.Translatable]
        public String Schedule = wb.hab("AxMcHA0rEhMP", 62403);
        [GarraTix.Translatable]
        public String Format = wb.hab("Bw0dFiwL", 60098);
        [GarraTix.Translatable]
        public String StartFrom = wb.hab("Eh8NLHQOByIV", 57724);
        [GarraTix.Translatable]
        public String NextRun = wb.hab("ECoIFy4DBw==", 63649);
        [GarraTix.Translatable]
        public String Geofences = wb.hab("FxgGFysHEAQYCA==", 59559);
        [GarraTix.Translatable]
        public String ValidationMailList = wb.hab("EAAIHC8cAFM+ATkEeiQCFA==", 63132);
        [GarraTix.Translatable]
        public String ValidationUserList = wb.hab("EAAIHC8cAFMsGjMWNRI=", 60402);
        [GarraTix.Translatable]
        public String ValidationCarList = wb.hab("EAAIHC8cAFM+HD48ChE=", 59683);
        /// <summary>
        /// DeleteListConfirm and DeleteScheduleConfirm, like DeleteScheduleGroupConfirm later, are
        /// independent fields. The class does not choose between them, so the reading code picks
        /// the one it needs.
        /// </summary>
        [GarraTix.Translatable]
        public String DeleteListConfirm = wb.hab("CRwKFD0MMF4PHA8uMVkeNAAZFFhZ", 61875);
        [GarraTix.Translatable]
        public String DeleteScheduleConfirm = wb.hab("CRwKFD0MMF4OHwcvJDkSJRUeEFlZ", 59965);
        [GarraTix.Translatable]
        public String ListEmpty = wb.hab("GAEUDjANGQ==", 62096);
        [GarraTix.Translatable]
        public String ReportNotSelected = wb.hab("DRgOBCgHVjw3Eh0rMAYvDg==", 62060);
        [GarraTix.Translatable]
        public String NoObjects = wb.hab("EA0dFiwH", 58775);
        [GarraTix.Translatable]
        public String SReportError = wb.hab("ChQOKy4EG3cTBg==", 59624);
        [GarraTix.Translatable]
        public String SReportStarting = wb.hab("ChQOKy4EG3EQGgI5PBE=", 60078);
        [GarraTix.Translatable]
        public String SReportCompleted = wb.hab("ChQOKy4EG3kdCAMuKQ4I", 57403);
        [GarraTix.Translatable]
        public String PeriodExample = wb.hab("CTIKPlQnCw0fDTU9JxMUUQoKCQ==", 62366);
        [GarraTix.Translatable]
        public String ReportListChanged = wb.hab("Ax8KMC0IEBd8Fw==", 60977);
        [GarraTix.Translatable]
        public String Subject = wb.hab("DhAWBjcaFA==", 63087);
        [GarraTix.Translatable]
        public String ReportQueued = wb.hab("Ax8KMC0IEBdvCRkz", 63623);
        [GarraTix.Translatable]
        public String StoreInDB = wb.hab("ChQVODEFAh4G", 63163);
        [GarraTix.Translatable]
        public String FolderName = wb.hab("BwEbOzkGEBgZCQ==", 63707);
        [GarraTix.Translatable]
        public String FilePrefix = wb.hab("BwEeNi8LFxc=", 63520);
        [GarraTix.Translatable]
        public String FileSuffix = wb.hab("BwEeNi8NBBws", 58136);
        /// <summary>
        /// Example passes 62366, the same integer as PeriodExample, with a different literal.
        /// Changing either call affects only its own field.
        /// </summary>
        [GarraTix.Translatable]
        public String Example = wb.hab("FCoZByw0AAk=", 62366);
        [GarraTix.Translatable]
        public String StoreToFolder = wb.hab("ChQYKzsXADg3CgQY", 60674);
        [GarraTix.Translatable]
        public String FormatDay = wb.hab("Bw0dFiwLLRI=", 58932);
        [GarraTix.Translatable]
        public String FormatMonth = wb.hab("Bw0dFiwLLhw=", 63014);
        [GarraTix.Translatable]
        public String FormatYear = wb.hab("Bw0dFiwLLhEG", 59874);
        [GarraTix.Translatable]
        public String FormatHour = wb.hab("Bw0dFiwLLxcE", 58327);
        [GarraTix.Translatable]
        public String FormatMinute = wb.hab("Bw0dFiwLLgMJFxkz", 61321);
        [GarraTix.Translatable]
        public String FormatSecond = wb.hab("Bw0dFiwLLRwZDQ==", 62930);
        /// <summary>
        /// The Format fields from FormatDay to FormatGroupID are plain independent initializers
        /// like the rest. Nothing in this class combines them, so any joining or ordering of these
        /// strings happens in the code that reads them.
        /// </summary>
        [GarraTix.Translatable]
        public String FormatValues = wb.hab("Bw0dFiwLLg8IAzM5", 59403);
        [GarraTix.Translatable]
        public String FormatPeriodStart = wb.hab("Bw0dFiwLLg0fADULNh4OAAw=", 58332);
        [GarraTix.Translatable]
        public String FormatPeriodEnd = wb.hab("Bw0dFiwLLg0fADULIQcVDg==", 60540);
        [GarraTix.Translatable]
        public String FormatReportList = wb.hab("Bw0dFiwLLjoDH1kZMhcvDg==", 60827);
        [GarraTix.Translatable]
        public String FormatReportTask = wb.hab("Bw0dFiwLLjoDH0knPB0BCQ==", 62592);
        [GarraTix.Translatable]
        public String FormatOrgName = wb.hab("Bw0dFiwLLjgLE1k1OwMA", 61983);
        [GarraTix.Translatable]
        public String FormatOrgID = wb.hab("Bw0dFiwLLjgLE1kIEg==", 62054);
        [GarraTix.Translatable]
        public String FormatGroupID = wb.hab("Bw0dFiwLLjUBH1kIEg==", 60022);
        /// <summary>
        /// At and AtDayOfMonth make identical calls, with the same literal and the same integer,
        /// 58797. They are still separate fields: each receives the return value of its own call
        /// and can be reassigned without affecting the other.
        /// </summary>
        [GarraTix.Translatable]
        public String At = wb.hab("AA==", 58797);
        [GarraTix.Translatable]
        public String AtDayOfMonth = wb.hab("AA==", 58797);
        [GarraTix.Translatable]
        public String AtDayOfMonthHint = wb.hab("DAcOGzcADB0EWCAOKx5BAxkPAgYbDkNICQo=", 63128);
        [GarraTix.Translatable]
        public String FixPeriod = wb.hab("Dg4MHjE=", 59220);
        /// <summary>
        /// UDStart, UDEnd, UDRelative and UDBefore are four unrelated initializers. Their shared
        /// name prefix creates no link in code, and none of them reads another.
        /// </summary>
        [GarraTix.Translatable]
        public String UDStart = wb.hab("CAwUHREOEg==", 61498);
        [GarraTix.Translatable]
        public String UDEnd = wb.hab("CAwUHhs=", 58621);
        [GarraTix.Translatable]
        public String UDRelative = wb.hab("AwMcEzwLFhc=", 62434);
        [GarraTix.Translatable]
        public String UDBefore = wb.hab("CQwVHTwB", 57947);
        [GarraTix.Translatable]
        public String DeleteScheduleGroupConfirm = wb.hab("CRwKFD0MMF4OHwcvJDkSJRUeEFlRDQw5Lg==", 63692);
        [GarraTix.Translatable]
        public String ContainVirtualGroups = wb.hab("DBwWCX0bCjg1CwgxPzEdD0c=", 59512);
        [GarraTix.Translatable]
        public String DynamicByTrips = wb.hab("CBEWOy8LFxcbPR8cIDwDAQ==", 59171);
        [GarraTix.Translatable]
        public String BySettings = wb.hab("AjwCAjcIEh4FJhwA", 59191);
        [GarraTix.Translatable]
        public String UnsubscribeFromScheduledReports = wb.hab("HBESNxYsGhcIDQ==", 59208);
        [GarraTix.Translatable]
        public String Unsubscribe = wb.hab("BRIYGQg0HhweES4h", 62363);
        [GarraTix.Translatable]
        public String EmailNotFound = wb.hab("EDE7BDYkFBwpDXIfKxw=", 57991);
        [GarraTix.Translatable]
        public String UserNotFound = wb.hab("GAAOHi48MR0FBCEIOw==", 62128);
        [GarraTix.Translatable]
        public String Successfully = wb.hab("DxcZHy4AAh0+", 58714);
        [GarraTix.Translatable]
        public String GroupSettingsEnabled = wb.hab("EBEWOy8LFxcYBT8vOwEJAAoJBg==", 57959);
        /// <summary>
        /// NoReports passes the same first argument as NoObjects but a different integer, 58716
        /// instead of 58775. The two fields are kept separate and are set by separate calls.
        /// </summary>
        [GarraTix.Translatable]
        public String NoReports = wb.hab("EA0dFiwH", 58716);
        [GarraTix.Translatable]
        public String MaxReports = wb.hab("EwEfBikF", 58488);
        /// <summary>
        /// OnSchedule and OffSchedule, like SchedulesEnable and SchedulesDisable below, are
        /// distinct fields. The class holds no flag that picks between them, so the caller decides
        /// which one to read.
        /// </summary>
        [GarraTix.Translatable]
        public String OnSchedule = wb.hab("GC4bHA0rHBwP", 63731);
        [GarraTix.Translatable]
        public String OffSchedule = wb.hab("GC4bHA0rEBoO", 58903);
        [GarraTix.Translatable]
        public String SchedulesEnable = wb.hab("DxcZHy4AHCQCK0gCLDwAFQ==", 63501);
        [GarraTix.Translatable]
        public String SchedulesDisable = wb.hab("DxcZHy4AHDkQHRMyMQI=", 57988);
        [GarraTix.Translatable]
        public String CantFindReportTemplate = wb.hab("CAEOHT5ILhsXCGI4JQ25/oBgvNW+otOjHA==", 63560);
        [GarraTix.Translatable]
        public String ReportIsFaulty = wb.hab("Ax8KMC0IEBcyGjQd", 57840);
        [GarraTix.Translatable]
        public String ReportTargetDirectory = wb.hab("Ax8KMC0IEBcsBBQYOR4uAQAPByY8", 61949);
        /// <summary>
        /// MCHPShort and MCHPLong are set by separate calls with different arguments. Neither value
        /// is derived from the other.
        /// </summary>
        [GarraTix.Translatable]
        public String MCHPShort = wb.hab("EAYTAwEEAh4=", 63696);
        [GarraTix.Translatable]
        public String MCHPLong = wb.hab("EAYTAwEEAh5RTg==", 58881);
        /// <summary>
        /// ExecType and the three ET fields after it follow the same pattern as the rest. The class
        /// keeps no mapping from any value to one of these strings.
        /// </summary>
        [GarraTix.Translatable]
        public String ExecType = wb.hab("AxgKIQEA", 59700);
        [GarraTix.Translatable]
        public String ETScheduler = wb.hab("AxgKHCA9ABA4Gws=", 63026);
        [GarraTix.Translatable]
        public String ETManual = wb.hab("AxgKHDIbBhg=", 62819);
        [GarraTix.Translatable]
        public String ETFast = wb.hab("BwcZHzAE", 60633);

        /// <summary>
        /// Default is the only member without the attribute, and the only static one. Its reference
        /// is readonly, but its string fields are public and writable, so an assignment made
        /// through Default is seen by every later reader of Default. Building it runs all the
        /// instance initializers above, in declaration order.
        /// </summary>
        public static readonly Reports Default = new Reports();
    }
}
