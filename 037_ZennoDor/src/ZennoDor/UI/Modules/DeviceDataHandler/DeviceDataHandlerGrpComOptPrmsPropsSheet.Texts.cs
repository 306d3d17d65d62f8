/*
 * Holds the display texts and choice lists for a property sheet of device data-handler parameters,
 * and the constructor that prepares the sheet at run time. Most public fields carry the
 * Translatable attribute, and each LookUpEditItem pairs an enum or boolean value with its caption,
 * which keeps stored values apart from shown wording. Three image collections are set to sizes of
 * 32 by 32, 16 by 16 and 32 by 16 pixels. The private dictionary maps each ReturnType to its
 * column headers, with Date, Time and TimeCount all given FormatNames. Field initializers run
 * before the constructor body, so every one of these values exists before the constructor starts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList.Nodes;
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraEditors.Repository;
using static GarraTix.AppObjectsEventsTranslation;
using System.Windows.Forms.VisualStyles;
using System.Xml.Linq;
using System.Linq.Expressions;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
	/// <summary>
	/// Лист свойств параметров устройства
	/// </summary>
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
	{
		#region Переводные строки
		/// <summary>
		/// Сообщение об ошибке - неверное имя группы
		/// </summary>
		[Translatable]
		public string str_InvalidGroupNameError = "В имени группы содержится недопустимый символ";

		/// <summary>
		/// Сообщение о недопустимых символах в имени параметра
		/// </summary>
		[Translatable]
		public string str_NameASCIISymbolsWarning = "Имя должна включать только латинские буквы, цифры и символы \"_\" и \".\"";

		/// <summary>
		/// Сообщение об ошибке - уже есть группа с таким именем
		/// </summary>
		[Translatable]
		public string str_SameGroupNameError = "Уже есть группа с таким именем";

		/// <summary>
		/// Информация - параметр можно переименовать только в свойствах
		/// </summary>
		[Translatable]
		public string str_RenameParameterInfo = "Параметр можно переименовать в свойствах";

		/// <summary>
		/// Сообщение - вставка невозможна из-за того, что данные не группы
		/// </summary>
		[Translatable]
		public string str_CantPaste = "Невозможна вставка группы из-за данных";

		/// <summary>
		/// Бит (вывод в таблицу)
		/// </summary>
		[Translatable]
		public string str_bit = "бит";

		/// <summary>
		/// Подсказка в случае запрета редактирования, т.к. группа указана параметром File List, File Name High или File Name Low
		/// </summary>
		[Translatable]
		public string StrGroupEditingToolTip = "Редактирование невозможно, т.к. группа указана параметром File List, File Name High " +
			"или File Name Low.";

		/// <summary>
		/// Привязанные к компонентам элементы LookUpEdit для вариантов BIN-типа параметра
		/// </summary>
		[Translatable]
		public LookUpEditItem[] typeLookUpEditItems = {new LookUpEditItem(DeviceParameterType.Bit, "Бит"),
													   new LookUpEditItem(DeviceParameterType.Byte, "Байт"),
													   new LookUpEditItem(DeviceParameterType.UInt16, "Байты 0-1"),
													   new LookUpEditItem(DeviceParameterType.Int16, "Знаковые байты 0-1"),
													   new LookUpEditItem(DeviceParameterType.UInt32, "Байты 0-3"),
													   new LookUpEditItem(DeviceParameterType.Int32, "Знаковые байты 0-3")};

		/// <summary>
		/// Привязанные к компонентам элементы LookUpEdit для вариантов типа параметра list
		/// </summary>
		[Translatable]
		public LookUpEditItem[] listLookUpEditItems = {new LookUpEditItem(DevPrmsType.ValueList, "Список"),
													   new LookUpEditItem(DevPrmsType.StatusDefinedByHardware, "Программная статусность"),
													   new LookUpEditItem(DevPrmsType.StatusDeterminedByHardware, "Аппаратная статусность")};

		/// <summary>
		/// Привязанные к компонентам элементы LookUpEdit для вариантов ряда значений параметра
		/// </summary>
		[Translatable]
		public LookUpEditItem[] rowLookUpEditItems = {new LookUpEditItem(ValueRow.OneValue, "Одно значение"),
													  new LookUpEditItem(ValueRow.Array, "Массив"),
													  new LookUpEditItem(ValueRow.FilledArray, "Заполненный массив"),
													  new LookUpEditItem(ValueRow.File, "Файл")};

		/// <summary>
		/// Привязанные к компонентам элементы LookUpEdit для вариантов итогового значения (сложения) параметра
		/// </summary>
		[Translatable]
		public LookUpEditItem[] totalLookUpEditItems = {new LookUpEditItem(TotalValueType.NotSpecified, "Не вычислять"),
													    new LookUpEditItem(TotalValueType.Number, "Число в пакете"),
													    new LookUpEditItem(TotalValueType.NumberOfObservationsWithDuplication, "Количество подряд идущих"),
													    new LookUpEditItem(TotalValueType.TimeFirst, "Время первого наблюдения, сек"),
													    new LookUpEditItem(TotalValueType.TimeLast, "Время последнего наблюдения, сек"),
													    new LookUpEditItem(TotalValueType.Total, "Сумма"),
													    new LookUpEditItem(TotalValueType.NumberOfOnes, "Количество единиц")};

		/// <summary>
		/// Привязанные к компонентам элементы LookUpEdit для вариантов Package Update
		/// </summary>
		[Translatable]
		public LookUpEditItem[] updateLookUpEditItems = {new LookUpEditItem(PackageUpdate.SameAsSource, "Как в источнике"),
														 new LookUpEditItem(PackageUpdate.AtCompletion, "В конец"),
														 new LookUpEditItem(PackageUpdate.AtBeginning, "В начало")};

		/// <summary>
		/// Привязанные к компонентам элементы LookUpEdit для вариантов выравнивания
		/// </summary>
		[Translatable]
		public LookUpEditItem[] alignmentLookUpEditItems = {new LookUpEditItem(HAlignment.LeftAlignment, "По левому краю"),
															new LookUpEditItem(HAlignment.RightAlignment, "По правому краю"),
															new LookUpEditItem(HAlignment.WidthAlignment, "По ширине"),
															new LookUpEditItem(HAlignment.Center, "По центру")};

		/// <summary>
		/// Сообщение об ошибке - неверное значение
		/// </summary>
		[Translatable]
		public string str_InvalidValue = "Некорректное значение";

		/// <summary>
		/// Привязанные к компонентам элементы LookUpEdit для вариантов Kind параметра
		/// </summary>
		[Translatable]
		public LookUpEditItem[] kindLookUpEditItems = {new LookUpEditItem(DeviceParameterKind.Other, "Прочий"+Environment.NewLine+"инструментальный"),
													   new LookUpEditItem(DeviceParameterKind.Measured, "Измеряемый"+Environment.NewLine+"инструментальный"),
													   new LookUpEditItem(DeviceParameterKind.Extracted, "Извлекаемый"+Environment.NewLine+"инструментальный"),
													   new LookUpEditItem(DeviceParameterKind.Command, "Команда устройству"+Environment.NewLine+"в режиме ответа"),
													   new LookUpEditItem(DeviceParameterKind.ExtractedParameter, "Промежуточный"+Environment.NewLine+"инструментальный"),
													   new LookUpEditItem(DeviceParameterKind.ParameterOfGeneralPurpose, "Команда устройству"+Environment.NewLine+"в режиме общего назначения"),
													   new LookUpEditItem(DeviceParameterKind.Auxiliary, "Вспомогательный"+Environment.NewLine+"инструментальный")};

		/// <summary>
		/// Пропорциональное значение
		/// </summary>
		[Translatable]
		public LookUpEditItem[] proportionLookUpEditItems = {new LookUpEditItem(false, "Не пропорционально"),
															 new LookUpEditItem(true, "Пропорционально")};

		/// <summary>
		/// Привязанные к компонентам элементы LookUpEdit для вариантов определения статусов
		/// </summary>
		[Translatable]
		public LookUpEditItem[] statusDefinedLookUpEditItems = {new LookUpEditItem(StatusesDefinedType.NotSpecified, "Не определено"),
																new LookUpEditItem(StatusesDefinedType.NotLowOptions, "Не низкие значения"),
																new LookUpEditItem(StatusesDefinedType.NotHighOptions, "Не высокие значения"),
																new LookUpEditItem(StatusesDefinedType.NotMidOptions, "Не средние значения"),
																new LookUpEditItem(StatusesDefinedType.NotLowAndHighOptions, "Не низкие и высокие значения"),
																new LookUpEditItem(StatusesDefinedType.NotLowAndMidOptions, "Не низкие и средние значения"),
																new LookUpEditItem(StatusesDefinedType.NotMidAndHighOptions, "Не средние и высокие значения"),
																new LookUpEditItem(StatusesDefinedType.OnlyLowOptions, "Только низкие значения"),
																new LookUpEditItem(StatusesDefinedType.OnlyHighOptions, "Только высокие значения"),
																new LookUpEditItem(StatusesDefinedType.OnlyMidOptions, "Только средние значения"),
																new LookUpEditItem(StatusesDefinedType.All, "Все значения"),
																new LookUpEditItem(StatusesDefinedType.LowHighMid, "Низкое, высокое и среднее")};

		/// <summary>
		/// Сообщение о смене типа параметра list
		/// </summary>
		[Translatable]
		public string str_ChangeTypeQuestion = "Изменение типа параметра без очистки поля \"Данные\" может привести" + Environment.NewLine + "к неверным предварительным интерпретациям и ошибкам. Продолжить?";

		/// <summary>
		/// Заголовки для вкладки *Параметры*
		/// </summary>
		[Translatable]
        public string[] arr_ParametersHeaders = { "Значение", "Действие при смене", "Объем числового значения", "Порядок байт", "Смещение" };

		/// <summary>
		/// Заголовки для вкладки *Префиксы*
		/// </summary>
		[Translatable]
        public string[] arr_PrefixesHeaders = { "Символьное представление", "Значение", "Обязательность" };

		/// <summary>
		/// Заголовки для вкладки *Форматирование*
		/// </summary>
		[Translatable]
		public string[] arr_FormatsHeaders = {"Символьное представление программы", "Объем числового значения", "Формат"};

		/// <summary>
		/// Заголовки для вкладки *Действия*
		/// </summary>
		[Translatable]
        public string[] arr_OperationsHeaders = { "Действие при смене", "Формат" };

		/// <summary>
		/// Подзаголовки для вкладки *Форматирование*
		/// </summary>
		public string[] arr_FormatsSubHeaders = {"Число", "Диапазон", "Дата 1", "Дата 2", "Время", "День", "Месяц", "Год", "Строка", "Содержимое", "Строка списка", "Устройства", "Прочее"};

		/// <summary>
		/// Информация о характерных размерах ячеек Детали для группового добавления и суммирования
		/// </summary>
		[Translatable]
		public PrmTotalAddInfo[] addGridControlArray ={new PrmTotalAddInfo("Количество повторений", false, null, ValueRow.Array),
													   new PrmTotalAddInfo("Последняя смена", false, false, ValueRow.File),
													   new PrmTotalAddInfo("Время смены", false, null, ValueRow.FilledArray)};

		/// <summary>
		/// Привязанные к компонентам элементы LookUpEdit (действие при залипании после смены знака)
		/// </summary>
		[Translatable]
		public LookUpEditItem[] stickingAfterSwitchSignLookUpEditItems = {new LookUpEditItem(ZennoDor.Modules.DeviceDataHandler.TimeShiftType.ByUTCOffset, "Учитывать смещение времени"),
																		  new LookUpEditItem(ZennoDor.Modules.DeviceDataHandler.TimeShiftType.ByDifferenceBetweenTimes, "По разнице времени приема")};

		/// <summary>
		/// Привязанные к компонентам элементы LookUpEdit (вид обнаружения происходящих изменений)
		/// </summary>
		[Translatable]
		public LookUpEditItem[] detectionTypeLookUpEditItems = {new LookUpEditItem(ChangesDetectionType.GreaterOrLess, "Путем однократного сравнения"),
																new LookUpEditItem(ChangesDetectionType.Cumulative, "Путем суммирования смен предыдущих значений"),
																new LookUpEditItem(ChangesDetectionType.SpecificValues, "Только смены на указанные значения")};

		/// <summary>
		/// Привязанные к компонентам элементы LookUpEdit (смена знака дифференциала разницы значений при повышении)
		/// </summary>
		[Translatable]
		public LookUpEditItem[] tolerantBackChangeSignForRaisingLookUpEditItems = {new LookUpEditItem(TolerantBackChangeType.ToPositive, "На положительный"),
																				   new LookUpEditItem(TolerantBackChangeType.ToNegative, "На отрицательный")};

		/// <summary>
		/// Привязанные к компонентам элементы LookUpEdit (смена знака дифференциала разницы значений при понижении)
		/// </summary>
		[Translatable]
		public LookUpEditItem[] tolerantBackChangeSignForLoweringLookUpEditItems = {new LookUpEditItem(TolerantBackChangeType.ToPositive, "На положительный"),
																					new LookUpEditItem(TolerantBackChangeType.ToNegative, "На отрицательный")};
		/// <summary>
		/// Привязанные к компонентам элементы LookUpEdit для параметра расположения картинки
		/// </summary>
		[Translatable]
		public LookUpEditItem[] imagePositionLookUpEditItems = {new LookUpEditItem(ImagePosition.Nothing, "Не указано"),
																new LookUpEditItem(ImagePosition.Center, "В структуру по центру"),
																new LookUpEditItem(ImagePosition.TopLocated, "В структуру вверху"),
																new LookUpEditItem(ImagePosition.BottomLocated, "В структуру внизу"),
																new LookUpEditItem(ImagePosition.NextToParameter, "Рядом с параметром")};
		/// <summary>
		/// Привязанные к компонентам элементы LookUpEdit для параметра выравнивания картинки
		/// </summary>
		[Translatable]
		public LookUpEditItem[] imageAlignmentLookUpEditItems = {new LookUpEditItem(Alignment2D.Nothing, "Не указано"),
																 new LookUpEditItem(Alignment2D.Center, "По центру"),
																 new LookUpEditItem(Alignment2D.LeftLocated, "Слева"),
																 new LookUpEditItem(Alignment2D.TopLocated, "Вверху"),
																 new LookUpEditItem(Alignment2D.RightLocated, "Справа"),
																 new LookUpEditItem(Alignment2D.BottomLocated, "Внизу"),
																 new LookUpEditItem(Alignment2D.TopLeft, "Вверху слева"),
																 new LookUpEditItem(Alignment2D.TopRight, "Вверху справа"),
																 new LookUpEditItem(Alignment2D.BottomLeft, "Внизу слева")};

		/// <summary>
		/// Привязанные к компонентам элементы LookUpEdit для вариантов оператора
		/// </summary>
		public LookUpEditItem[] operatorLookUpEditItems = {new LookUpEditItem(Operator.NotSpecified, "Не указана"),
														   new LookUpEditItem(Operator.CycleCounterReset, "Сбросить счетчик цикла"),
														   new LookUpEditItem(Operator.CycleCounterDecrease, "Уменьшить счетчик цикла"),
														   new LookUpEditItem(Operator.CycleCounterIncrease, "Увеличить счетчик цикла"),
														   new LookUpEditItem(Operator.CyclicControlCommand, "Команда циклического контроля"),
                                                           new LookUpEditItem(Operator.CycleCounterSet, "Установить счетчик цикла")};

		/// <summary>
		/// Описания форматов
		/// </summary>
		[Translatable]
		public string[] arr_formatsDescriptions = {"Представление числа в десятичной системе счисления: " + Environment.NewLine +
																 "<0> - ожидаемая разрядность числа;" + Environment.NewLine +
																 "<.1.> - знак в виде \".\"" + Environment.NewLine +
																 "Пример: число 1.23450001 8-разрядный;" + Environment.NewLine +
																 "формат <0><.1.> дает результат 1.2345;" + Environment.NewLine +
																 "формат <00><.1.> дает результат 01.234;" + Environment.NewLine +
																 "формат <00><.2> дает результат 01.23;" + Environment.NewLine +
																 "формат <00><.3> дает результат 01.234." + Environment.NewLine +
																 "Если не задан показатель точности," + Environment.NewLine +
																 "точность выбирается автоматически," + Environment.NewLine +
																 "исходя из числа значащих разрядов.",

														   "Представление числа в двоичной системе счисления: " + Environment.NewLine +
																 "<0b> - ожидаемая разрядность числа." + Environment.NewLine +
																 "Пример: для 8-разрядного артибута" + Environment.NewLine +
																 "23 формат <0b0000> дает 0001 0111." + Environment.NewLine +
																 "Если разрядность атрибута" + Environment.NewLine +
																 "составляет менее 8-разрядов, будут" + Environment.NewLine +
																 " отброшены дробный остаток.",

														   "Представление времени в виде: " + Environment.NewLine +
															     "<%H%:%M%:%S> - секунды",

														   "Представление времени в виде: " + Environment.NewLine +
															     "<%H%:%M%:%S.1> - секунды с десятыми долями",

														   "Представление времени в виде: " + Environment.NewLine +
															     "<%H%:%M%:%S.2> - секунды с сотыми долями",

														   "Представление времени в виде: " + Environment.NewLine +
															     "<%H%:%M%:%S.3> - секунды с тысячными долями",

														   "Представление времени в виде: " + Environment.NewLine +
															     "<%H%:%M%:%S.4> - секунды тысячными и десятитысячными долями",

														   "Представление даты в формате: " + Environment.NewLine +
															     "<%Y%.%M%.%D%> - год, месяц, день." + Environment.NewLine +
															     "Исходная информация представлена в " + Environment.NewLine +
															     "виде даты UTC, приведенные секунды.",

														   "Представление даты в формате: " + Environment.NewLine +
															     "<%D%.%M%.%Y%> - день, месяц, год." + Environment.NewLine +
															     "Исходная информация представлена в " + Environment.NewLine +
															     "виде даты UTC, приведенные секунды.",

														   "Если формат задан как <0>, то" + Environment.NewLine +
																 "результат операции представления в виде строки для" + Environment.NewLine +
																 "устройства (<DevicePrmStrRepresentation>)" + Environment.NewLine +
																 "приводит к записи в строковый элемент," + Environment.NewLine +
																 "переменной выражения или ссылке" + Environment.NewLine +
																 "аналогичному знаку исключения" + Environment.NewLine +
																 "условия <NOT_SET_???>.",

														   "Вывод формата для чисел с плавающей запятой." + Environment.NewLine +
																 "<#0.##>: ожидаемая разрядность числа с точкой.",

														   "Спец-формат для recognitionExample (поле выполнения, оценка («Распознано») и т.д.).",

														   "<S> - перевод в строку", "<<X>> - перевод в список",

														   "Для целых величин, например: <L> - длинное целое" + Environment.NewLine + "<H> - короткое целое",

														   "<PrmQnt> - Количество параметров",

														   "Для вывода состояния устройства в списке и структуре",

														   "Только в окне команд устройства" + Environment.NewLine + "<SystemPathAndName> - <g>:<d>"+ Environment.NewLine + "<TimeFrom1970><tab><none><carriageReturn><lineFeed>" + Environment.NewLine + "<g>" + Environment.NewLine + "<d>" + Environment.NewLine + "<DeviceSerialNumber>" + Environment.NewLine + "<tab>" + Environment.NewLine + "<TimeFrom1970>" + Environment.NewLine + "no serial number",

														    "Только в окне команд устройствa" + Environment.NewLine + "<SystemPathAndName> - <g>:<d>" + Environment.NewLine + "<TimeFrom1970><tab><tab><carriageReturn><lineFeed>" + Environment.NewLine + "<tab>" + Environment.NewLine + "<TimeFrom1970>" + Environment.NewLine + "<g>" + Environment.NewLine + "<d>" + Environment.NewLine + "<DeviceSerialNumber>" + Environment.NewLine + "no serial number",

														    "Только в окне команд устройства" + Environment.NewLine + "<SystemPathAndName> - <g>:<d>" + Environment.NewLine + "<TimeFrom1970><tab><none><carriageReturn><lineFeed>" + Environment.NewLine + "<tab>" + Environment.NewLine + "<TimeFrom1970>" + Environment.NewLine + "<none>" + Environment.NewLine + "no test group name",

														    "Только в окне команд устройства" + Environment.NewLine + "<SystemPathAndName> - <g>:<d>" + Environment.NewLine + "<TimeFrom1970><tab><tab><tab><carriageReturn><lineFeed>" + Environment.NewLine + "<time><tab><command><tab><sequenceNumber><carriageReturn><lineFeed>" + Environment.NewLine + "<tab>" + Environment.NewLine + "<time> - time of entering a command for hand input, the time of sending the command to the device - for the rest" + Environment.NewLine + "Example: 14:09:37.479" + Environment.NewLine + "<TimeFrom1970>" + Environment.NewLine + "<command>" + Environment.NewLine + "<sequenceNumber>",

														    "Только в окне команд устройства" + Environment.NewLine + "<SystemPathAndName> - <g>:<d>" + Environment.NewLine + "<TimeFrom1970><tab><tab><tab><carriageReturn><lineFeed>" + Environment.NewLine + "<time><tab><command><tab><sequenceNumber><carriageReturn><lineFeed>" + Environment.NewLine + "<time> - time of entering a command for hand input, the time of sending the command to the device - for the rest" + Environment.NewLine + "Example: 14:09:37.479" + Environment.NewLine + "<command>" + Environment.NewLine + "<sequenceNumber>",

														    "Только в окне команд устройства" + Environment.NewLine + "<SystemPathAndName> - <g>:<d>" + Environment.NewLine + "<TimeFrom1970><tab><none><carriageReturn><lineFeed>" + Environment.NewLine + "<tab>" + Environment.NewLine + "<TimeFrom1970>" + Environment.NewLine + "no parameter",

														    "Только в окне команд устройства" + Environment.NewLine + "<SystemPathAndName> - <g>:<d>" + Environment.NewLine + "<TimeFrom1970><tab><none><carriageReturn><lineFeed>" + Environment.NewLine + "<tab>" + Environment.NewLine + "<TimeFrom1970>" + Environment.NewLine + "<none>" + Environment.NewLine + "no parameter value",

														    "Только в окне команд устройства" + Environment.NewLine + "<SystemPathAndName> - <g>:<d>" + Environment.NewLine + "<TimeFrom1970><tab><none><carriageReturn><lineFeed>" + Environment.NewLine + "<tab>" + Environment.NewLine + "no time" + Environment.NewLine + "<TimeFrom1970>" + Environment.NewLine + "<none>" + Environment.NewLine + "no test group values",

														    "Формат, разделенный на две строки",

														    "Формат, разделенный на пять строк",

														    "Формат, разделенный на девять строк",

														    "Не для полей таблицы",

														    "Не для полей таблицы" + Environment.NewLine + "Только 16-разрядные числа",

														    "Не для полей таблицы",
														    "Не для полей таблицы" + Environment.NewLine + "Для строки символов, используется в SystemEntryFormatter",

														    "Первая позиция – ширина, задание внутренний формат и смещение начала;" + Environment.NewLine + "вторая – разрядность атрибута, третья – заголовок." +
																				 Environment.NewLine + "Например: <WIDTH=12 FORMAT=50 START=0> <,B16> <Czas Pomiaru>" +
																				 Environment.NewLine + "Ширина полей и имя константы не меняются по умолчанию и" + Environment.NewLine + "могут задаваться пользователем." + Environment.NewLine + "Если выравнивание по левой границе, за указанным форматом следует <L>;" +
																				 Environment.NewLine + "если выравнивание по правой границе, то <R>; если по центру, то <C>.",

														    "Происходит равномерное распределение колонок" + Environment.NewLine + "по ширине выделения при вставке данных в формате" + Environment.NewLine + "таблицы. <L> - = фиксированная ширина." + Environment.NewLine + "Например: <!C1!L,N=TV,W=300!:C2!!Test Line Descriptins!>" + Environment.NewLine + "W используется для установки ширины и должен быть указан только в первой строке." + Environment.NewLine + "Остальные параметры могут быть перезаписаны.",

														    "<Channels> - Количество каналов",
														    "Только в окне команд устройства" + Environment.NewLine + "<SystemPathAndName> - <g>:<d>" + Environment.NewLine + "<time><tab><command><tab><sequenceNumber><sem><data><carriageReturn><lineFeed>" + Environment.NewLine + "<tab>" + Environment.NewLine + "<time> - time of entering a command for hand input, the time of sending the command to the device - for the rest" + Environment.NewLine + "Example: 14:09:37.479" + Environment.NewLine + "<command>" + Environment.NewLine + "<sequenceNumber>" + Environment.NewLine + "<data> - the data from incoming package of the device, it is used with the source group in the \"Share\" property",
														    "Только в окне команд устройства" + Environment.NewLine + "<SystemPathAndName> - <g>:<d>" + Environment.NewLine + "<TimeFrom1970><tab><time><carriageReturn><lineFeed>" + Environment.NewLine + "<tab>" + Environment.NewLine + "<time> - received package time" + Environment.NewLine + "<TimeFrom1970>" + Environment.NewLine + "Example: 14:09:37.479",
														    "Только в окне команд устройства" + Environment.NewLine + "<SystemPathAndName> - <g>:<d>" + Environment.NewLine + "<time><carriageReturn><lineFeed>" + Environment.NewLine + "<time> - received package time" + Environment.NewLine + "Example: 14:09:37.479",

														    "Только в DataHandlerDevCmdFileFormatter" + Environment.NewLine + "<Data file path and name> - <YYMMDD>T<hhmmss>S" + Environment.NewLine + "<TimeFrom1970><tab><PublicationDate><tab><PublicationTime>" + Environment.NewLine + "<carriageReturn><lineFeed>" + Environment.NewLine + "<tab>" + Environment.NewLine + "<TimeFrom1970>" + Environment.NewLine + "<PublicationDate>" + Environment.NewLine + "<PublicationTime>",
														    "<ToD1>" + Environment.NewLine + "<ToD2>" + Environment.NewLine + "<MonthN>" + Environment.NewLine + "<YYYY>" + Environment.NewLine + "<%H%:%M%:%S>",
														    "This format is only for 8-bit counters",
														    "",
														    "",
														    "",
														    "",
														    "",
														    "",

		};

		/// <summary>
		/// Варианты заголовков
		/// </summary>
		readonly Dictionary<ReturnType, string[]> returnTypeItems = new Dictionary<ReturnType, string[]> {{ ReturnType.Basic, new string[] { "Коды", "Наименования", "Выбор", "EN", "DE", "FR", "ES" } },
																					 {ReturnType.Date, FormatNames },
																					 {ReturnType.Time, FormatNames },
																					 {ReturnType.TimeCount, FormatNames },
																					 {ReturnType.Content, new string[] { "Выбор", "Количество", "Параметр", "Код", "Подпись", "Диапазоны", "Обязательно", "EN", "DE", "FR", "ES", "Первичен", "Описания" } },
																					 {ReturnType.Number, new string[] { "Выбор", "Подпись", "Код", "" } },
																					 {ReturnType.Composite, new string[] { "Выбор", "EN", "DE", "FR", "ES", "Первая строка заголовка", "Левая колонка", "Вторая строка заголовка", "Центральная колонка", "Третья строка заголовка", "Правая колонка", "" } },
																					 {ReturnType.StringUnicode, new string[] { "Выбор" } },
																					 {ReturnType.NoEscapeStringUnicode, new string[] { "Выбор" } },
																					 {ReturnType.Binary, new string[] { "Выбор" } },
																					 {ReturnType.Boolean, new string[] { "Выбор" } },
																					 {ReturnType.String, new string[] { "Выбор", "Коды" } },
																					 {ReturnType.PrintedString, new string[] { "Выбор", "Коды", "Внешний вид"} },
																				   };

		/// <summary>
		/// Контейнер для изображений большого размера
		/// </summary>
		readonly Extenders.ImageCollection largeImages = new Extenders.ImageCollection(false) { ImageSize = new System.Drawing.Size(32, 32) };

		/// <summary>
		/// Контейнер для изображений малого размера
		/// </summary>
		readonly Extenders.ImageCollection smallImages = new Extenders.ImageCollection(false) { ImageSize = new System.Drawing.Size(16, 16) };

		/// <summary>
		/// Контейнер для изображений среднего размера
		/// </summary>
		readonly Extenders.ImageCollection wideImages = new Extenders.ImageCollection() { ImageSize = new System.Drawing.Size(32, 16) };

		/// <summary>
		/// Репозиторий для задания свойств ячеек
		/// </summary>
		readonly RepositoryItem readOnlyEditor = new RepositoryItem();
		#endregion
		#region Конструкторы
		/// <summary>
		/// Builds the sheet in two steps: it first runs the designer setup, then fills wideImages,
		/// but the fill happens only outside design mode. Because C# runs field initializers before
		/// a constructor body, wideImages has already been created with its 32 by 16 size when the
		/// fill uses it, and the translatable strings and lookup arrays already hold their default
		/// captions.
		/// </summary>
		public DeviceDataHandlerGrpComOptPrmsPropsSheet()
		{
			// InitializeComponent is the standard WinForms designer routine that creates and lays
			// out the sheet's controls. Calling it first means the fill step below runs against a
			// sheet whose designer-built members already exist.
			InitializeComponent();

			// The hatch-style fill is skipped whenever DesignMode is true. In that case the sheet
			// keeps the designer layout, and wideImages stays as the field initializer left it.
			if (!DesignMode)
			{
				// Passes the 32 by 16 wideImages collection and exchangeIconRepository to
				// Extenders.fillHatchStyles. Of the three image collections, wideImages is the
				// only one built with the parameterless ImageCollection constructor, while
				// largeImages and smallImages pass false. It is also the only one used in this
				// constructor.
				Extenders.fillHatchStyles(wideImages, exchangeIconRepository);
			}
		}
        #endregion
    }
}
