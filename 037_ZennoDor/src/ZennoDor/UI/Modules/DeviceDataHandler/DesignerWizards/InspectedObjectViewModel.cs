/*
 * Wraps device-monitoring data for the designer wizard UI. LookUpParameter turns a DevPrmInfo into
 * a display item whose text carries the unit. InspectedObjectViewModel and its ParameterViewModel
 * items copy an InspectedObject into editable, bindable form and back. The constructors read the
 * stored object, while ToInspectedObject and ToTechControlParameter build a new stored object from
 * whatever the UI changed. For the parameter named "Дата/Время" the stored double thresholds are
 * shown as TimeSpan values, using a packed number in which a day counts as 12 units, an hour as
 * one unit and a minute as a hundredth.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GarraTix;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// Предстваление для параметра, используемого для поиска
    /// </summary>
    public class LookUpParameter
    {
        private const string DateTimeCaption = "DateTime";

        /// <summary>
        /// Название параметра (используется в выключающих списках)
        /// </summary>

        private string caption;
        public string Caption { 
            get {
                return caption;
            }
            set {
                caption = value;
            }
        }
        /// <summary>
        /// Имя параметра
        /// </summary>

        private string fieldName;
        public string Name {
            get {
                return fieldName;
            }
            set {
                fieldName = value;
            }
        }

        /// <summary>
        /// Флаг, указывающий, что параметр создан дизайнером
        /// </summary>

        private bool isByDesigner;
        public bool IsByDesigner
        {
            get
            {
                return isByDesigner;
            }
            private set
            {
                isByDesigner = value;
            }
        }
        /// <summary>
        /// Флаг, указывающий, что параметр обязателен
        /// </summary>

        private bool isRequired;
        public bool IsRequired
        {
            get
            {
                return isRequired;
            }
            private set
            {
                isRequired = value;
            }
        }

        /// <summary>
        /// Builds the caption from caption and unit, e.g. caption "Давление" with unit "кПа" gives
        /// "Давление, кПа"; a blank or whitespace unit, or the "Дата/Время" parameter, leaves the
        /// caption unchanged. Name takes the alias of the DevPrmInfo, not its name.
        /// </summary>
        public LookUpParameter(DevPrmInfo prmInfo)
        {
            var captionView = prmInfo.caption;
            if (!String.IsNullOrWhiteSpace(prmInfo.unit))
            {
                if (prmInfo.name != "Дата/Время") // для даты/времени не добавляем единицы измерения
                {
                    captionView += ", " + prmInfo.unit;
                }
            }
            Caption = captionView;
            Name = prmInfo.alias;
            IsByDesigner = prmInfo.byDesigner;
            IsRequired = prmInfo.required;
        }
        
        /// <summary>
        /// Returning Caption lets list and lookup controls that call ToString show the captioned
        /// text.
        /// </summary>
        override public string ToString()
        {
            return Caption;
        }
    }

    public class InspectedObjectViewModel
    {
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Initialized to an empty BindingList so the parameterless constructor still yields a
        /// usable list, and so edits in a bound grid raise list-change notifications.
        /// </summary>
        public BindingList<ParameterViewModel> Parameters {
            get; 
            set; }=new BindingList<ParameterViewModel>();
        public InspectedObjectViewModel()
        {
        }
        /// <summary>
        /// Wraps each TechControlParameter in its own ParameterViewModel, keeping the source order.
        /// </summary>
        public InspectedObjectViewModel(InspectedObject inspectedObject)
        {
            Name = inspectedObject.Name;
            Description = inspectedObject.Description;
            foreach (TechControlParameter techControlParameter in inspectedObject.Parameters)
            {
                ParameterViewModel param = new ParameterViewModel(techControlParameter);
                Parameters.Add(param);
            }
        }
        /// <summary>
        /// Creates a fresh InspectedObject and a fresh parameter array; the object passed to the
        /// constructor is not updated.
        /// </summary>
        public InspectedObject ToInspectedObject()
        {
            InspectedObject inspectedObject = new InspectedObject()
            {
                Name = Name,
                Description = Description,
                Parameters = Parameters
                .Select(p => p.ToTechControlParameter())
                .ToArray<TechControlParameter>()
            };
            return inspectedObject;
        }
    }

    /// <summary>
    /// Модель отображения контролируемого параметра
    /// Используется для настройки контроля и хранение настроек контроля
    /// </summary>
    public class ParameterViewModel
    {
        private const string DateTimeParamName = "DateTime";
        private string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
		/// <summary>
		/// Interval, Reminder and Alert are typed as ValueType because they hold either a TimeSpan
		/// for "Дата/Время" or the plain numeric value for other parameters.
		/// </summary>
		private ValueType interval;
        public ValueType Interval
        {
            get
            {
                return interval;
            }
            set
            {
                interval = value;
            }
        }
		private ValueType reminder;
        public ValueType Reminder
        {
            get
            {
                return reminder;
            }
            set
            {
                reminder = value;
            }
        }
		private ValueType alert;
        public ValueType Alert
        {
            get
            {
                return alert;
            }
            set
            {
                alert = value;
            }
        }

        public ParameterViewModel() { 
        }
		
		public ParameterViewModel(TechControlParameter techControlParameter)
        {
            Name = techControlParameter.Name;
            if (Name == "Дата/Время")
            {
                Interval = ToDouble(techControlParameter.Interval);
                Alert = ToDouble(techControlParameter.Alert);
                Reminder = ToDouble(techControlParameter.Reminder);
            }
            else
            {
                Interval = techControlParameter.Interval;
                Alert = techControlParameter.Alert;
                Reminder = techControlParameter.Reminder;
            }
        }
        public TechControlParameter ToTechControlParameter()
        {
            return new TechControlParameter()
            {
                Name = Name,
                Interval = Interval is TimeSpan ? ToDouble((TimeSpan)Interval) : Convert.ToDouble(Interval),
                Reminder = Reminder is TimeSpan ? ToDouble((TimeSpan)Reminder) : Convert.ToDouble(Reminder),
                Alert = Alert is TimeSpan ? ToDouble((TimeSpan)Alert) : Convert.ToDouble(Alert)
            };
        }
        /// <summary>
        /// Packs a TimeSpan as days*12 + hours + minutes/100, e.g. 1 day 3 h 30 min gives 12 + 3 +
        /// 0.30 = 15.30; seconds and smaller parts are dropped.
        /// </summary>
        private static double ToDouble(TimeSpan ts)
        {

            int mins = ts.Minutes;
            int hours = ts.Hours;
            int days = ts.Days;
            double result = days * 12 + hours + mins * 0.01;
            return result;
        }
        /// <summary>
        /// Reverses the packing: 15.30 gives days = (int)(15.30/12) = 1, hours = (int)(15.30 % 12)
        /// = 3, minutes = round(0.30*100) = 30, i.e. 1 day 03:30.
        /// </summary>
        private static TimeSpan ToDouble(double value)
        {
            int days = (int)(value / 12);
            int hours = (int)(value % 12);
            int mins = (int)Math.Round((value - (int)value)*100);
            return new TimeSpan(days,hours,mins,0);
        }

    }
}
