/*
 * Gives the reports module its place in the host and its helpers. ElementsInfo turns each
 * accessible device node into a flat record of guid, parent guid, group flag and a device number
 * read from the properties registry. Reporter fills the IViewer and IAutoGRAPHModule contracts: it
 * keeps the shell provider passed to Initialize, answers layout class-name and settings requests,
 * and holds the translatable message texts. Most of its other contract methods do nothing or
 * return null. ViewSettings is the viewer settings object handed out for SettingsType.Viewer, and
 * CreateStyleCollection builds a two-colour report style set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;
using GarraTix;
using FastReport;
using FastReport.Export.Html;
using FastReport.Utils;

namespace AutoGraphReports
{
	/// <summary>
	/// Flat snapshot of one device tree node. Its values are read once in the constructor and do
	/// not follow later changes to the node.
	/// </summary>
	public class ElementsInfo
	{
		public Guid Guid { get; set; }
		/// <summary>
		/// Left at Guid.Empty for a node whose Parent is null, so root nodes share that parent
		/// value.
		/// </summary>
		public Guid ParentGuid { get; set; }
		public string Name { get; set; }
		/// <summary>
		/// True only when Children is non-null and has at least one entry; a node with an empty
		/// child collection counts as a plain element.
		/// </summary>
		public bool IsGroup { get; set; }
		public string Number { get; set; }

		public ElementsInfo(GroupOrElementInfo elem, IZennoDor baseShellProvider)
		{
			Guid = elem.GUID;
			Name = elem.Name;
			if (elem.Parent != null)
				ParentGuid = elem.Parent.GUID;
			// The null check comes first so Any is never called on a null collection.
			if ((elem.Children != null) && elem.Children.Any())
				IsGroup = true;
			// The constructor makes one registry lookup per element, so converting n nodes costs n
			// lookups of the "DeviceNum" property for each node's Guid.
			var regNumber = new RegistryProperty("DeviceNum");
			baseShellProvider.PropertiesRegistry.GetProps(ElementType.Device, Guid, false, regNumber, default(DateTime));
			// Number is taken only when the property comes back with type PropType.None and a
			// non-null value. Any other outcome leaves Number null.
			Number = (regNumber.type == PropType.None) && (regNumber.value != null) ? regNumber.value.ToString() : null;
		}

		/// <summary>
		/// ToList runs the projection at once, so every registry lookup happens here. A deferred
		/// sequence would repeat them on each enumeration.
		/// </summary>
		static List<ElementsInfo> ConvertElements(IEnumerable<GroupOrElementInfo> source, IZennoDor baseShellProvider)
		{
			return source.Select(info => new ElementsInfo(info, baseShellProvider)).ToList();
		}
		public static List<ElementsInfo> GetDevicesArray(IZennoDor baseShellProvider)
		{
			// Returns a List in the order that GetAccessibleDeviceNodes yields its nodes.
			return ConvertElements(baseShellProvider.GetAccessibleDeviceNodes(), baseShellProvider);
		}

		public override string ToString()
		{
			// Doubled braces write literal braces around the text. Number and IsGroup are left out
			// of this string.
			return string.Format("{{name: “{0}”; guid: “{1}”; parent_guid: “{2}”;}}", Name, Guid, ParentGuid);
		}
	}

    [ModuleInfo("Reports", "Basic", "Generating, creating and editing reports", "Reporter", false)]
    public class Reporter : IViewer, IAutoGRAPHModule
    {
        /// <summary>
        /// Null until Initialize stores the provider the host passes in.
        /// </summary>
        public IZennoDor shellProvider;

		protected string UserTemplatePath;
		protected string BasicTemplatePath;

		/// <summary>
		/// Source change notifications are accepted and ignored.
		/// </summary>
		void IViewer.InvalidSources(IZennoDor shellProvider, SourceChangeType sourceChangeType, Guid changedElementGuid)
		{
		}

		/// <summary>
		/// The parameter shadows the field of the same name, so the assignment needs this. to reach
		/// the field.
		/// </summary>
		public virtual void Initialize(IZennoDor shellProvider)
		{
			this.shellProvider = shellProvider;
		}

		/// <summary>
		/// Each match returns an empty first item and a class name. Types are compared with ==, so
		/// only these exact interface types match, and any other type gives null.
		/// </summary>
		Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type forInterface)
		{
			if (forInterface == typeof(IDeviceSelector))
				return new Tuple<string, string>(string.Empty, "ListLeftStatic");
			if (forInterface == typeof(IGeoFenceSelector))
				return new Tuple<string, string>(string.Empty, "ListStatic");
			if (forInterface == typeof(ITripsSelector))
				return new Tuple<string, string>(string.Empty, "ListRistBottom");
			if (forInterface == typeof(IViewersPlayer))
				return new Tuple<string, string>(string.Empty, "LeftStatic");
			return null;
		}

        /// <summary>
        /// Viewer settings are supplied for any element type, the module's common settings (ModComSettings) where the
        /// host asks for them, Common at Module; every other combination returns null.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType types, ElementType element)
        {
            switch (types)
            {
                case SettingsType.Viewer:
                    return new IAutoGRAPHSettings[] { new ViewSettings() };
                case SettingsType.Common:
                        // Element types other than Module fall through to the break and get
                        // null.
                        if (element == ElementType.Module)
                        return new IAutoGRAPHSettings[] { new ModComSettings() };
                    break;
            }
            return null;
        }

		/// <summary>
		/// Always reports false and hands back the same settings object it received, unchanged.
		/// </summary>
		SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settings, List<string> stopCodes, Guid senderGuid)
		{
			return new SettingsValidateResult(false, settings);
		}

		/// <summary>
		/// No-op, so settings changes reported by the host have no effect here.
		/// </summary>
		public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
		}

		/// <summary>
		/// Does nothing; shellProvider keeps its reference after Close.
		/// </summary>
		public virtual void Close(IZennoDor shellProvider)
        {
        }

        /// <summary>
        /// This overload and the next differ only in the shape of the link map. Both leave every
        /// ref argument as the caller passed it.
        /// </summary>
        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string moduleInfoModuleID, Dictionary<string, string> linksUidsNewOld, object sourceSettingsObject, object filterSettingsObject, ref object sourceCommitedSettings, ref object filterCommitedSettings, ref object sourceUnCommitedSettings, ref object filterUnCommitedSettings, int currentImportStep)
        {
        }

		void IAutoGRAPHModule.ImportSettings(ElementType elementType, string moduleInfoModuleID, Dictionary<string, Dictionary<string, ElementImportData>> linksUidsNewOld, object sourceSettingsObject, object filterSettingsObject, ref object sourceCommitedSettings, ref object filterCommitedSettings, ref object sourceUnCommitedSettings, ref object filterUnCommitedSettings, int currentImportStep)
        {
        }

		/// <summary>
		/// Returns null rather than an empty sequence, so a caller that enumerates the result must
		/// check for null first.
		/// </summary>
		IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings( IZennoDor shellProvider, Guid changedSelectorGUID )
		{
			return null;
		}

		/// <summary>
		/// The str_ fields are public instance strings marked Translatable, and their literals are
		/// the default English texts. Several are fragments joined with other values, and their
		/// leading and trailing spaces are part of that join.
		/// </summary>
		[Translatable]

        public string str_NotDefined = "Not defined";
        [Translatable]
        public string str_NextTimeCalculationError = "Error in calculating the next start time of the task";
        [Translatable]
        public string str_TaskNameNotDefined = "Task name is not specified";
        [Translatable]
        public string str_TaskTimeNotDefined = "Time is not specified for the task";
        [Translatable]
        public string str_TaskPeriodNotDefined = "Reports period is not set for the task";
        [Translatable]
        public string str_ReportsListNotDefined = "List of reports is not set for the task";
        [Translatable]
        public string str_Mo = "Every Monday";
        [Translatable]
        public string str_Tu = "Every Tuesday";
        [Translatable]
        public string str_We = "Every Wednesday";
        [Translatable]
        public string str_Th = "Every Thursday";
        [Translatable]
        public string str_Fr = "Every Friday";
        [Translatable]
        public string str_Sa = "Every Saturday";
        [Translatable]
        public string str_Su = "Every Sunday";
        /// <summary>
        /// Joined with a count and str_Days, 7 gives "Reports are created, every 7 days".
        /// </summary>
        [Translatable]
        public string str_Periodicity = "Reports are created, every ";
        [Translatable]
        public string str_Days = " days";
        [Translatable]
        public string str_ByDayOfTheWeek = "By day of the week";
        [Translatable]
        public string str_ByDaysOfTheMonth = "By days of the month";
        [Translatable]
        public string str_Last = "Last";
        [Translatable]
        public string str_ErrorDuringTaskExecution = "Error in task implementation. ";
        [Translatable]
        public string str_SMTPConnectionError = "SMTP server connection error";
        [Translatable]
        public string str_SheduledReports = "Scheduled Reports";
        [Translatable]
        public string str_SheduledReportsByTask = "Scheduled reports job";
        [Translatable]
        public string str_ErrorInTask = "Error in reports generation task. ";
        [Translatable]
        public string str_FailedToGenerateReports = "Failed to generate reports. ";
        [Translatable]
        public string str_SendMailError = "Messages were not sent.";
        [Translatable]
        public string str_ReportNotFound = "Report not found";
        [Translatable]
        public string str_Arbitrary = "Arbitrary";
        /// <summary>
        /// Paired with str_To, as in str_From + a + str_To + b, which reads "From a to b".
        /// </summary>
        [Translatable]
        public string str_From = "From ";
        [Translatable]
        public string str_To = " to ";
        [Translatable]
        public string str_Min = "Min ";
        [Translatable]
        public string str_CurrentDay = "Current day";
        [Translatable]
        public string str_CurrentWeek = "Current week";
        [Translatable]
        public string str_CurrentMonth = "Current month";
        [Translatable]
        public string str_PreviousDay = "Previous day";
        [Translatable]
        public string str_PreviousWeek = "Previous week";
        [Translatable]
        public string str_PreviousMonth = "Previous month";
        [Translatable]
        public string str_ReportNotSet = "Report for display is not specified";
        [Translatable]
        public string str_ListOfTransportNotSet = "List of transport units is not defined";
        [Translatable]
        public string str_ReportPeriodError = "Reports period is not defined";
        [Translatable]
        public string str_DevicesNotFound = "No transport units found available for selection.";
        [Translatable]
        public string str_FailedToLoadTemplate = "Failed to load the report template ";
        /// <summary>
        /// Paired with str_Format: str_ExportError + "PDF" + str_Format gives "Unable to save the
        /// file in PDF format."
        /// </summary>
        [Translatable]
        public string str_ExportError = "Unable to save the file in ";
        [Translatable]
        public string str_Format = " format.";
        [Translatable]
        public string str_Task = "Task ";
        [Translatable]
        public string str_ErrorText = "Error: ";
        [Translatable]
        public string str_ErrorTextBySystem = "System error: ";
        [Translatable]
        public string str_Reports = "Reports";

        /// <summary>
        /// A built-in style set: the report styles (BasicReportGenerator.AGStyles) in the enum's order, named
        /// after it (the generators and the style painter find them so). Captions, group rows and footers
        /// are written in mainColor, column captions and groups filled with it; even rows and the page
        /// fill take subColor; data rows stay white.
        /// </summary>
        public static AGStyleCollection CreateStyleCollection(Guid guid, Color mainColor, Color subColor)
        {
            // Style names come from the enum member names, so renaming a member also renames its
            // style.
            StyleCollection styles = new StyleCollection();
            // Enum.GetValues yields members in order of their underlying values. A new member
            // still gets a style here, with the default colours, unless it is added to a case.
            foreach (BasicReportGenerator.AGStyles kind in Enum.GetValues(typeof(BasicReportGenerator.AGStyles)))
            {
                // Defaults are a white fill and black text. Kinds not named in the switch, such as
                // plain odd data rows, keep them.
                Style style = new Style { Name = kind.ToString(), Fill = new SolidFill(Color.White), TextFill = new SolidFill(Color.Black) };
                switch (kind)
                {
                    case BasicReportGenerator.AGStyles.AG_Report_Caption:
                    case BasicReportGenerator.AGStyles.AG_Report_SubCaption:
                    case BasicReportGenerator.AGStyles.AG_Report_Footer:
                    case BasicReportGenerator.AGStyles.AG_Page_Footer:
                        style.TextFill = new SolidFill(mainColor);
                        break;
                    case BasicReportGenerator.AGStyles.AG_Data_Caption:
                    case BasicReportGenerator.AGStyles.AG_Group:
                        style.Fill = new SolidFill(mainColor);
                        style.TextFill = new SolidFill(Color.White);
                        break;
                    case BasicReportGenerator.AGStyles.AG_Even_Data:
                    case BasicReportGenerator.AGStyles.AG_Even_Data_Left:
                    case BasicReportGenerator.AGStyles.AG_Even_Data_Right:
                    case BasicReportGenerator.AGStyles.AG_Fill:
                        style.Fill = new SolidFill(subColor);
                        break;
                }
                styles.Add(style);
            }
            // The guid is passed through unchanged and only identifies the collection.
            return new AGStyleCollection(guid, styles);
        }


    }

    /// <summary>
    /// Viewer settings state: the time span and source, which transport units are checked, which
    /// reports are shown, and the last report and page viewed, with separate fields for the
    /// operative view.
    /// </summary>
    public sealed class ViewSettings : IAutoGRAPHSettings
    {

        /// <summary>
        /// Descriptions and Image are always null for this settings object.
        /// </summary>
        public string[] Descriptions { get { return null; } }
        public Image Image { get { return null; } }

        public TimeSpanMode Mode { get; set; }
        public SourceType sourceType { get; set; }
        /// <summary>
        /// startDateTime and endDateTime are not set by the constructor and start at
        /// DateTime.MinValue.
        /// </summary>
        public DateTime startDateTime { get; set; }
        public DateTime endDateTime { get; set; }

        public bool TripsSeparate { get; set; }

        public bool ShowMaps { get; set; }

        public bool AllTS { get; set; }

        public List<string> VisibleList { get; set; }

        public List<Guid> CheckedTSList { get; set; }

		public Guid FocusedGuid { get; set; }

        public string LastReportID { get; set; }
        public int LastPageIndex { get; set; }

        public List<string> tripsReportCheckedList { get; set; }
        public List<string> tabularReportCheckedList { get; set; }
        public List<string> OperativeVisibleList { get; set; }
        public string LastOperativeReportID { get; set; }
        public bool OperativeTripsSeparate { get; set; }
        /// <summary>
        /// The property initializer makes this 1 instead of the int default of 0.
        /// </summary>
        public int OperativeTripsSeparateIndex { get; set; } = 1;
        public bool OperativeLoadMaps { get; set; }
        
        /// <summary>
        /// Only VisibleList, OperativeVisibleList and CheckedTSList are created here.
        /// tripsReportCheckedList and tabularReportCheckedList stay null until assigned, and
        /// LastReportID and LastOperativeReportID start null. A fresh object uses the
        /// SinceWeekStarting span over the Logs source.
        /// </summary>
        public ViewSettings()
        {
            VisibleList = new List<string>();
            OperativeVisibleList = new List<string>();
            Mode = TimeSpanMode.SinceWeekStarting;
            sourceType = SourceType.Logs;
            CheckedTSList = new List<Guid>();
        }
    }
}
