/*
 * Holds the Russian default texts for a rules and notification settings area as public string
 * fields, each marked with the Translatable attribute from GarraTix. It also holds one array of
 * lookup items that pairs uppercase variable tokens with camel-case names. Every field gets its
 * value from an initializer, so each new instance starts with the same defaults. The shared static
 * Default instance exposes these values without callers building their own.
 */
using System;
using GarraTix;

namespace Web.Localization
{
	/// <summary>
	/// Every member is an instance field rather than a constant, so separate instances can hold
	/// different texts for the same key while Default keeps the initializer values.
	/// </summary>
	[Translatable]
	public class MRules
	{
		[Translatable]
		public String Parameter = "Параметр";

		[Translatable]
		public String Condition = "Условие";

		[Translatable]
		public String Action = "Действие";

		[Translatable]
		public String Value = "Значение";

		/// <summary>
		/// Enabled and On both hold "Включено" today, but they are separate keys, so changing one
		/// does not change the other.
		/// </summary>
		[Translatable]
		public String Enabled = "Включено";

		[Translatable]
		public String Target = "Цель";

		[Translatable]
		public String Severity = "Важность";

		[Translatable]
		public String SendTo = "Отправить";

		[Translatable]
		public String ToJournal = "В журнал";

		[Translatable]
		public String ShowPopup = "Показывать";

		[Translatable]
		public String ShowPush = "Push";

		[Translatable]
		public String MessageTemplate = "Текст сообщения";

		[Translatable]
		public String FromTemplate = "От";

		[Translatable]
		public String Subject = "Тема";

		[Translatable]
		public String Message = "Сообщение";

		/// <summary>
		/// NoStatus, Resolve and ResolveStatus are three distinct keys even where their texts look
		/// related; merging them would remove keys that other code may read by name.
		/// </summary>
		[Translatable]
		public String NoStatus = "Нет";

		[Translatable]
		public String Resolve = "Снять";

		[Translatable]
		public String ResolveStatus = "Снятие";

		/// <summary>
		/// The three severity texts, normal, warning and error, form a group and sit next to each
		/// other.
		/// </summary>
		[Translatable]
		public String SevNormal = "Обычное";

		[Translatable]
		public String SevWarning = "Предупреждение";

		[Translatable]
		public String SevError = "Ошибка";

		[Translatable]
		public String NotifyToUsers = "Уведомлять пользователей";

		[Translatable]
		public String NotifyAlsoTo = "Уведомлять также на";

		[Translatable]
		public String NotifySchedule = "Дни недели";

		[Translatable]
		public String ModeByDays = "По дням";

		[Translatable]
		public String ModeCustom = "Частный";

		[Translatable]
		public String Channel = "Канал";

		[Translatable]
		public String Targets = "Номер/адрес";

		/// <summary>
		/// PeriodDaily and PeriodMonthly are the two period labels shown here, and PeriodType is
		/// the caption that goes with them.
		/// </summary>
		[Translatable]
		public String PeriodDaily = "Ежедневный";

		[Translatable]
		public String PeriodMonthly = "Ежемесячный";

		[Translatable]
		public String PeriodType = "Период";

		[Translatable]
		public String Limits = "Лимиты";

		[Translatable]
		public String SetLimits = "Установить лимиты";

		[Translatable]
		public String Statistics = "Статистика";

		[Translatable]
		public String VariablesCaption = "Доступные переменные";

		[Translatable]
		public String TableParamsCaption = "Таблица описания параметров";

		[Translatable]
		public String TableProperties = "Свойства таблицы";

		[Translatable]
		public String SplitterHint = "Перетащить разделитель";

		[Translatable]
		public String IgnoreTooFast = "Игнорировать слишком быстро";

		[Translatable]
		public String Via = "Через";

		[Translatable]
		public String SendTestMessage = "Отправить тестовое сообщение";

		[Translatable]
		public String To = "На";

		/// <summary>
		/// OnCompleted and OffCompleted below are separate keys from On and Off, with past-tense
		/// wording instead of a state.
		/// </summary>
		[Translatable]
		public String On = "Включено";

		[Translatable]
		public String Off = "Выключено";

		[Translatable]
		public String OffCompleted = "Выключилось";

		[Translatable]
		public String OnCompleted = "Включилось";

		[Translatable]
		public String InCurrentMonth = "В текущем месяце";

		[Translatable]
		public String FileName = "Файл вложения";

		[Translatable]
		public String EventOccurOnly = "Только при событии";

		/// <summary>
		/// EventStart, EventEnd and EventBoth cover both edges of an event: its start, its end, or
		/// both.
		/// </summary>
		[Translatable]
		public String EventStart = "При наступлении события";

		[Translatable]
		public String EventEnd = "При окончании события";

		[Translatable]
		public String EventBoth = "Оба";

		/// <summary>
		/// ScheduleStart, ScheduleEnd and ScheduleBoth are the matching three choices for the edges
		/// of a schedule interval.
		/// </summary>
		[Translatable]
		public String ScheduleStart = "С начала интервала";

		[Translatable]
		public String ScheduleEnd = "В конце интервала";

		[Translatable]
		public String ScheduleBoth = "В начале и в конце";

		[Translatable]
		public String ListElements = "Элементы списка";

		[Translatable]
		public String ConditionList = "Оцениваемый список";

		/// <summary>
		/// ConditionInList and ConditionNotInList are the two list-membership texts used with
		/// ConditionList.
		/// </summary>
		[Translatable]
		public String ConditionInList = "Входит в";

		[Translatable]
		public String ConditionNotInList = "Не входит в";

		[Translatable]
		public String UsedInCars = "Используется в";

		[Translatable]
		public String Unresolved = "Нереализовано";

		[Translatable]
		public String WindowSize = "Размеры окна параметров";

		/// <summary>
		/// Each item pairs an uppercase token with a camel-case name, and the tokens are kept
		/// exactly as written. The array is built by a field initializer, so every new MRules gets
		/// its own array. Changing an element through Default is seen by everyone who reads
		/// Default.
		/// </summary>
		[Translatable]
		public GarraTix.LookUpEditItem[] Variables = new GarraTix.LookUpEditItem[]{
			new GarraTix.LookUpEditItem("DATE", "Date"),
			new GarraTix.LookUpEditItem("LOCATIONSHORT", "Addr"),
			new GarraTix.LookUpEditItem("NAME", "Name"),
			new GarraTix.LookUpEditItem("FULLNAME", "FullName"),
			new GarraTix.LookUpEditItem("FIRSTNAME", "FirstName"),
			new GarraTix.LookUpEditItem("SURNAME", "SurName"),
			new GarraTix.LookUpEditItem("LOGIN", "Login"),
			new GarraTix.LookUpEditItem("PHONE1", "Phone1"),
			new GarraTix.LookUpEditItem("PHONE2", "Phone2"),
			new GarraTix.LookUpEditItem("PHONE3", "Phone3"),
			new GarraTix.LookUpEditItem("CAR", "Car"),
			new GarraTix.LookUpEditItem("PLATE", "Plate"),
			new GarraTix.LookUpEditItem("SENSORNAME", "SensorName"),
			new GarraTix.LookUpEditItem("VALUE", "Value"),
			new GarraTix.LookUpEditItem("VALUEUNIT", "ValueUnit"),
			new GarraTix.LookUpEditItem("DEVICE", "Device"),
			new GarraTix.LookUpEditItem("DEVICENUM", "DeviceNum"),
			new GarraTix.LookUpEditItem("DEVICEID", "DeviceID"),
			new GarraTix.LookUpEditItem("STARTTIME", "StartTime"),
			new GarraTix.LookUpEditItem("ENDTIME", "EndTime"),
			new GarraTix.LookUpEditItem("STARTINTERVAL", "StartInterval"),
			new GarraTix.LookUpEditItem("ENDINTERVAL", "EndInterval"),
			new GarraTix.LookUpEditItem("SCHEDULEINTERVAL", "ScheduleInterval"),
			new GarraTix.LookUpEditItem("SPEED", "Speed"),
			new GarraTix.LookUpEditItem("DURATION", "Duration"),
			new GarraTix.LookUpEditItem("PARAMETEVALUE", "ParameterValue"),
			new GarraTix.LookUpEditItem("LIMIT", "Limit"),
			new GarraTix.LookUpEditItem("CHANNEL", "Channel")
		};

		[Translatable]
		public String ForLanguage = "для языка";

		[Translatable]
		public String OnlyIf = "Только если";

		/// <summary>
		/// Several texts here, such as IfSpeedIn, EventTime and CheckTime, end in a comparison or
		/// unit word, so the text is complete only once a value follows it.
		/// </summary>
		[Translatable]
		public String IfSpeedIn = "Если скорость равно";

		[Translatable]
		public String CountCars = "Количество машин";

		[Translatable]
		public String EventTime = "Время события меньше";

		[Translatable]
		public String CheckTime = "Проверять не чаще, чем раз в";

		/// <summary>
		/// Only the reference is readonly. The fields are public and writable, so assigning to a
		/// field of Default changes that text for every reader of Default.
		/// </summary>
		public static readonly MRules Default = new MRules();
	}
}
