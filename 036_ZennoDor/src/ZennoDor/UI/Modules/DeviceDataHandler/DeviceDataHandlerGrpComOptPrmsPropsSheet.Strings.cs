/*
 * Holds the display texts and fixed option lists for a device-parameter property sheet control.
 * Most public fields either pair an enum or bool key with a Russian caption in LookUpEditItem
 * arrays, or list header captions in string arrays. A private dictionary maps each of thirteen
 * distinct ReturnType keys to an array of unit captions, and the float, double and decimal keys
 * all point at the one static FormatNames array. Three image collections and a default repository
 * editor are created as well. All of these are field initializers, so they run before the
 * constructor calls InitializeComponent and then, outside design mode, fills WideImageList with
 * hatch styles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
{
    // Сообщение для неуникального имени группы.
    [Translatable]
    public string str_InvalidGroupNameError = "Неуникальное имя, группа уже существует!";
    // Сообщение для неподходящего имени группы
    [Translatable]
    public string str_NameASCIISymbolsWarning = "Допустимы только символы из кодовой таблицы ASC-II!";
    /// <summary>
    /// As a public instance field rather than a const, each of these messages can be reassigned on
    /// any one instance of the control.
    /// </summary>
    [Translatable]
    public string str_SameGroupNameError = @"Таких группы не существует!";
    [Translatable]
    public string str_RenameParameterInfo = @"Переименуйте группу прежде чем переходить к параметрам!";
    [Translatable]
    public string str_CantPaste = @"Нельзя вставить группу в группу!";
    [Translatable]
    public string str_bit = "бит";
    /// <summary>
    /// Unlike the multi-line captions below, which join their parts with Environment.NewLine, this
    /// one embeds \r\n directly, so its break is the same on every platform. The Ukrainian text
    /// says the group object has priority over the document and so cannot be edited.
    /// </summary>
    [Translatable]
    public string StrGroupEditingToolTip = "Об'єкту групи задано пріоритет відносно документу,\r\nтому його не можна редагувати";

    /// <summary>
    /// Each LookUpEditItem pairs a DeviceParameterType value with the caption shown for it. There
    /// are six entries, from Const through Total.
    /// </summary>
    [Translatable]
    public LookUpEditItem[] typeLookUpEditItems =
    {
        new (DeviceParameterType.Const, "константа"),
        new (DeviceParameterType.Readed, "опрошенный"),
        new (DeviceParameterType.Controlled, "контролируемый"),
        new (DeviceParameterType.Calculated, "вычисляемый"),
        new (DeviceParameterType.Reference, "ссылочный"),
        new (DeviceParameterType.Total, @"итоговый")
    };
    
    /// <summary>
    /// These captions are plural, for example "константы", because they name whole lists of
    /// parameters by DevPrmsType. typeLookUpEditItems above uses singular captions for a single
    /// parameter's DeviceParameterType.
    /// </summary>
    [Translatable]
    public LookUpEditItem[] listLookUpEditItems =
    {
        new (DevPrmsType.Const, "константы"),
        new (DevPrmsType.Calc, "вычисляемые"),
        new (DevPrmsType.Refs, "ссылочные")
    };

    /// <summary>
    /// ValueRow.OneRow, TwoRows and Detailed reappear as the last argument of the
    /// addGridControlArray entries further down. ValueRow.Null, captioned as "none", has no entry
    /// there.
    /// </summary>
    [Translatable] 
    public LookUpEditItem[] rowLookUpEditItems =
    {
        new (ValueRow.Null, "нет"),
        new (ValueRow.OneRow, "в одной строке"),
        new (ValueRow.TwoRows, "в двух строках и списком"),
        new (ValueRow.Detailed, "во всех строках")
    };

    /// <summary>
    /// Seven TotalValueType options, starting with Null captioned "нет". rowLookUpEditItems and
    /// operatorLookUpEditItems use the same caption for their empty choice.
    /// </summary>
    [Translatable] 
    public LookUpEditItem[] totalLookUpEditItems =
    {
        new (TotalValueType.Null, "нет"),
        new (TotalValueType.NumberOfRecorded, "количество набранных значений"),
        new (TotalValueType.NumberOfCorrect, "количество корректных значений"),
        new (TotalValueType.TransitCount, "итог по флагу"),
        new (TotalValueType.Inegrator, "интегратор"),
        new (TotalValueType.Proportion, "пропорция"),
        new (TotalValueType.Procent, "процент")
    };
    
    [Translatable]
    public LookUpEditItem[] updateLookUpEditItems =
    {
        new LookUpEditItem(PackageUpdate.EveryPackage, "каждый пакет"),
        new LookUpEditItem(PackageUpdate.FilterChanged, "изменение фильтра"),
        new LookUpEditItem(PackageUpdate.FrameClosed, "закрытие кадра")
    };

    [Translatable]
    public LookUpEditItem[] alignmentLookUpEditItems =
    {
        new LookUpEditItem(HAlignment.Style, "по стилю"),
        new LookUpEditItem(HAlignment.Left, "по левому краю"),
        new LookUpEditItem(HAlignment.Center, "по центру"),
        new LookUpEditItem(HAlignment.Right, "по правому краю")
    };

    // Сообщение о неверном значении.
    [Translatable]
    public string str_InvalidValue = "Неверное значение!";

    /// <summary>
    /// Each caption is two lines joined with Environment.NewLine: the kind's name, then in brackets
    /// the value types it suits. For example, the TransitionCounter caption shows the
    /// transition-counter name on the first line and, on the second, that it fits integer,
    /// floating-point and bit types.
    /// </summary>
    [Translatable]
    public LookUpEditItem[] kindLookUpEditItems =
    {
        new LookUpEditItem(DeviceParameterKind.Digital,
            "цифровая константа" + Environment.NewLine + "(подходит для любого типа значения)"),
        new LookUpEditItem(DeviceParameterKind.Binary,
            "битовая константа" + Environment.NewLine + "(подходит для любого типа значения)"),
        new LookUpEditItem(DeviceParameterKind.Hexadecimal,
            "шестнадцатеричная константа" + Environment.NewLine + "(подходит для любого типа значения)"),
        new LookUpEditItem(DeviceParameterKind.TimeVariable,
            "константа времени" + Environment.NewLine + "(подходит для типа &quot;дата/время&quot;)"),
        new LookUpEditItem(DeviceParameterKind.TransitionCounter, 
            "счётчик перехода" + Environment.NewLine + "(подходит для типов целого, с плавающей точкой и битового)"),
        new LookUpEditItem(DeviceParameterKind.MinimumValue,
            "минимальное значение" + Environment.NewLine + "(подходит для цифровой константы)"),
        new LookUpEditItem(DeviceParameterKind.MaximumValue,
            "максинмальное значение" + Environment.NewLine + "(подходит для цифровой константы)")
    };

    /// <summary>
    /// Keyed by bool rather than an enum. The captions for false and true come from
    /// ResourceStrings.DecryptString, called once when the field is initialized, instead of being
    /// written as literals.
    /// </summary>
    [Translatable] 
    public LookUpEditItem[] proportionLookUpEditItems =
    {
        new LookUpEditItem(false, global::ResourceStrings.DecryptString("", 62563)),
        new LookUpEditItem(true, global::ResourceStrings.DecryptString("", 62233))
    };

    /// <summary>
    /// Twelve StatusesDefinedType options with one caption each. Unlike kindLookUpEditItems, these
    /// captions stay on a single line even when long, as with the VKG_FI_IP_2_MA entry.
    /// </summary>
    [Translatable] 
    public LookUpEditItem[] statusDefinedLookUpEditItems =
    {
        new LookUpEditItem(StatusesDefinedType.StandardIndication, @"стандартное индицирование"),
        new LookUpEditItem(StatusesDefinedType.Independent, @"независимая настройка"),
        new LookUpEditItem(StatusesDefinedType.FormalContact, @"обработка формальных дискретных выходов"),
        new LookUpEditItem(StatusesDefinedType.RelativeSet, @"работа с уставками"),
        new LookUpEditItem(StatusesDefinedType.Flowmeter, @"расходомер-счётчик"),
        new LookUpEditItem(StatusesDefinedType.FormalContactWS, @"настройка чувствительности и обработка формальных значений каналов стартстопного реле"),
        new LookUpEditItem(StatusesDefinedType.Relay, @"настройка чувствительности каналов стартстопного реле"),
        new LookUpEditItem(StatusesDefinedType.BistableRelay, @"источник обработки формальных значений 2-х канального биcтабильного реле"),
        new LookUpEditItem(StatusesDefinedType.CheckingAForm, @"проверка формы сигнала"),
        new LookUpEditItem(StatusesDefinedType.HartDevice, @"устройство поддерживающее команду 28 протокола HART"),
        new LookUpEditItem(StatusesDefinedType.VKG_FI_IP_2_MA, @"значение тока у преобразователя тока или силы (расход) у расходомера с функцией измерения силы тока"),
        new LookUpEditItem(StatusesDefinedType.ControlPosition, @"контролируемое положение")
    };

    /// <summary>
    /// Built from two parts joined with Environment.NewLine, so the question shows on two lines. It
    /// asks whether the user is changing the parameter's type or wants to create a new parameter.
    /// </summary>
    [Translatable]
    public string str_ChangeTypeQuestion = "Вы меняете тип параметра," + Environment.NewLine + @"или хотите создать новый параметр?";
    /// <summary>
    /// This array and the next three hold five, three, three and two captions. The hexadecimal
    /// caption appears in all four of them.
    /// </summary>
    [Translatable]
    public string[] arr_ParametersHeaders = { @"Шестнадцатеричный", @"Символьный", @"С плавающей точкой", @"Целочисленный", @"Дата/время" };
    [Translatable]
    public string[] arr_PrefixesHeaders = { @"Приставка 2-10", @"Шестнадцатеричный", @"Битовый" };
    [Translatable]
    public string[] arr_FormatsHeaders = { @"Предопределённый", @"С плавающей точкой", @"Шестнадцатеричный" };
    [Translatable]
    public string[] arr_OperationsHeaders = { @"Сложение", @"Шестнадцатеричный" };
    /// <summary>
    /// Thirteen sub-headers, mostly Latin-script designations. Unlike the header arrays around it,
    /// this field has no [Translatable] attribute.
    /// </summary>
    public string[] arr_FormatsSubHeaders = { "Напряжение/ток", "SRD-993", "РС-4", "VU 101A", "INT", "PICV № 2", "OМ-1700/2800/221/001", "LMK-R8", "UDS", "DRCTZD", "КСТА-ВПРО", "MINMSKAPVU101A", "KSKP" };
    /// <summary>
    /// Each PrmTotalAddInfo entry takes a caption, a bool, a third value and a ValueRow. Only the
    /// second entry, for daily totals, passes false instead of null as the third value, so that
    /// slot accepts null. Each entry uses a different ValueRow.
    /// </summary>
    [Translatable]
    public PrmTotalAddInfo[] addGridControlArray =
    {
        new (@"Колно в нижней строке", false, null, ValueRow.OneRow),
        new (@"Используется для суточных итогов", false, false, ValueRow.Detailed),
        new (@"Колно в нижней строке по умолчанию", false, null, ValueRow.TwoRows)
    };
    /// <summary> Значения из списка действий при смене знака </summary>
    [Translatable]
    public LookUpEditItem[] stickingAfterSwitchSignLookUpEditItems =
    {
        new (TimeShiftType.NoShift, @"смещения нет"),
        new (TimeShiftType.ChangeSecond, @"изменение cекунд")
    };
    /// <summary> Значения списка типа детектирования </summary>
    [Translatable]
    public LookUpEditItem[] detectionTypeLookUpEditItems =
    {
        new LookUpEditItem(ChangesDetectionType.ThroughReference, @"параметром, задающим опорное значение"),
        new LookUpEditItem(ChangesDetectionType.ToolDeviation, @"порогом, задающим величину отклонения от опорного значения"),
        new LookUpEditItem(ChangesDetectionType.SwitchingToArrayOfReference, @"выбором из массива опорных значений")
    };
    /// <summary> Значения списка обработки обратной смены знака ТВ при повышении  </summary>
    [Translatable]
    public LookUpEditItem[] tolerantBackChangeSignForRaisingLookUpEditItems =
    {
        new (TolerantBackChangeType.DeterminePeak, @"определять пик"),
        new (TolerantBackChangeType.IgnoreNegativeGradient, @"игнорировать отрицательный градиент")
    };
    /// <summary> Значения списка обработки обратной смены знака ТВ при понижении  </summary>
    [Translatable] 
    public LookUpEditItem[] tolerantBackChangeSignForLoweringLookUpEditItems =
    {
        new (TolerantBackChangeType.DeterminePeak, "определять минимум"),
        new (TolerantBackChangeType.IgnoreNegativeGradient, @"игнорировать положительный градиент")
    };

    /// <summary> Значения списка позиций изображения строки </summary>
    [Translatable]
    public LookUpEditItem[] imagePositionLookUpEditItems =
    {
        new LookUpEditItem(ImagePosition.Alone, @"одно изображение (без подтипов)"),
        new LookUpEditItem(ImagePosition.Left, @"слева от текста"),
        new LookUpEditItem(ImagePosition.Right,  @"справа от текста"),
        new LookUpEditItem(ImagePosition.Top,  @"сверху от текста"),
        new LookUpEditItem(ImagePosition.Bottom, @"снизу от текста")
    };
    
    ///<summary>Значения списка выравнивания изображения</summary>
    [Translatable]
    public LookUpEditItem[] imageAlignmentLookUpEditItems =
    {
        new LookUpEditItem(Alignment2D.Stretch, @"растянуть"),
        new LookUpEditItem(Alignment2D.Left, @"слева"),
        new LookUpEditItem(Alignment2D.CenterLeft, @"по центру слева"),
        new LookUpEditItem(Alignment2D.Center, @"по центру внизу"),
        new LookUpEditItem(Alignment2D.CenterRight, global::ResourceStrings.DecryptString("", 58761)),
        new LookUpEditItem(Alignment2D.Right, @"справа"),
        new LookUpEditItem(Alignment2D.BottomLeft, global::ResourceStrings.DecryptString("", 60700)),
        new LookUpEditItem(Alignment2D.BottomCenter, global::ResourceStrings.DecryptString("", 61405)),
        new LookUpEditItem(Alignment2D.BottomRight, global::ResourceStrings.DecryptString("", 63467))
    };
    
    ///<summary>Список операторов</summary>
    public LookUpEditItem[] operatorLookUpEditItems =
    {
        new (Operator.Null, "нет"),
        new (Operator.Multiplication, "умножение"),
        new (Operator.WholeStiffDifferent, "хиты разные"),
        new (Operator.UnconditionalTotal, "безусловное сложение"),
        new (Operator.TheMaximumValue, @"q = max(a,b)"),
        new (Operator.LowestValue, @"q = min(a,b)")
    };

    /// <summary>
    /// Forty-seven descriptions: 43 literals followed by four captions from
    /// ResourceStrings.DecryptString. The literal "Not guiden" is spelled the same way at the end
    /// of the ReturnType.NotGuide list in HeadersByReturnType.
    /// </summary>
    [Translatable]
    public string[] arr_formatsDescriptions =
    {
        @"ТСМ '50М''",
        @"ТСМ '100'",
        @"ТСП '50П'",
        @"ТСП '100П'",
        @"ТСМ '50М' DIN (для ИКТ - РАСКО 5808-511)",
        @"ТСМ '100' DIN (для ИКТ - РАСКО 5808-511)",
        @"ТСП '50П' DIN (для ИКТ - РАСКО 5808-511)",
        @"ТСП '100П' DIN (для ИКТ - РАСКО 5808-511)",
        @"50М L GOST",
        @"ТСП '50П' Pt50",
        @"Cu50",
        @"Cu100 (ТСП '100М',Pt100)",
        @"Ni50 (ТСМ '50Н', Ni100)",
        @"Ni100 (ТСМ '100Н')",
        @"Cu53",
        @"СХА-100 Pt100",
        @"ТСП '500П'",
        @"Cu10 (ТСП '10М')",
        @"Ni120 (ТСМ'120Н')",
        @"К (ХА) ТЭР",
        @"Т (МК) ТЭР",
        @"J (ЖК) ТЭР",
        @"S (ТПП) ТЭР",
        @"R (ТПР) ТЭР",
        @"В (ТПР) ТЭР",
        @"А1 (ВР5-20)",
        @"А2 (ВР20-5)",
        @"А3 (ВР5-20)",
        @"L (НК)",
        @"u (НК)",
        @"Е (ХК)",
        @"К (ХА) IEC584",
        @"Т (МК) IEC584",
        @"J (ЖК) IEC584",
        @"S (ТПП) IEC584",
        @"R (ТПР) IEC584",
        @"В (ТПР) IEC584",
        @"N (НН) IEC584",
        @"М1 (50М) СЭВ",
        @"М2 (100М) СЭВ",
        @"П1 (50П,Pt50) СЭВ",
        @"П2 (100П,Рt100) СЭВ",
        @"Not guiden",
        global::ResourceStrings.DecryptString("", 61916),
        global::ResourceStrings.DecryptString("", 59376),
        global::ResourceStrings.DecryptString("", 59330),
        global::ResourceStrings.DecryptString("", 61783)
    };
    
    // Коллекция, сопоставляющая типам возвращаемых значений соответствующие знаки единиц измерений
    private readonly Dictionary<ReturnType, string[]> HeadersByReturnType = new()
    {
        { ReturnType.ForIntType, new [] {"‰", "%", "мм вд.ст.", "мВ/В", "количество", "%.", "—"} },
        { ReturnType.ForFloatType, FormatNames },
        { ReturnType.ForDoubleType, FormatNames },
        { ReturnType.ForDecimalType, FormatNames },
        { ReturnType.ForStringType, new [] {"Кусок", "Секция", "Поле", "Сигнал", "Состояние", "Строка", "Размер", "Район", "Местность", "Раб. участок", "Уч. дор.", "%", "Номер"} },
        { ReturnType.ForByteType, new [] {"байт", "кбайт", "Мбайт", "Гбайт"} },
        { ReturnType.ForDateTimeType, new [] {"Внутреннее время", "посекундное время по модулю 60", "Юлианское число дней, прошедших с момента создания календаря",
            global::ResourceStrings.DecryptString("", 63382), global::ResourceStrings.DecryptString("", 59092), global::ResourceStrings.DecryptString("", 60374),
            global::ResourceStrings.DecryptString("", 59773), global::ResourceStrings.DecryptString("", 61065), global::ResourceStrings.DecryptString("", 58407),
            global::ResourceStrings.DecryptString("", 60142), global::ResourceStrings.DecryptString("", 59604), global::ResourceStrings.DecryptString("", 61372)} },
        { ReturnType.ForBooleanType, new [] {"Кусок"} },
        { ReturnType.ForLongType, new [] {"Кусок"} },
        { ReturnType.ForUShortType, new [] {"Кусок"} },
        { ReturnType.ForSByteType, new [] {"Кусок"} },
        { ReturnType.ForShortType, new [] {"Кусок", "%"} },
        { ReturnType.NotGuide, new []{"Кусок", "мА (4 - 20)", "Not guiden"} }
    };

    /// <summary>
    /// The three image collections differ in ImageSize: 32×32 here, 16×16 and 32×16 below. The
    /// first two pass false to the constructor; the wide one uses the parameterless constructor.
    /// </summary>
    private readonly GarraTix.Extenders.ImageCollection LargeImageList = new (false) { ImageSize = new Size(32, 32) };
    private readonly GarraTix.Extenders.ImageCollection SmallImageList = new (false) { ImageSize = new Size(16, 16) };
    /// <summary>
    /// This is the collection the constructor hands to Extenders.fillHatchStyles. At 32 by 16, its
    /// images are twice as wide as they are tall.
    /// </summary>
    private readonly GarraTix.Extenders.ImageCollection WideImageList = new () { ImageSize = new Size(32, 16) };
    /// <summary>
    /// A RepositoryItem with default settings. Because the field is readonly, the reference stays
    /// the same for the control's whole lifetime.
    /// </summary>
    private readonly RepositoryItem DefaultEditor = new ();

    /// <summary>
    /// The constructor sets up the designer-built controls first, and only then fills
    /// WideImageList, and only when not in design mode.
    /// </summary>
    public DeviceDataHandlerGrpComOptPrmsPropsSheet()
    {
        // C# runs every field initializer above before this body. So all lookup arrays, the unit
        // dictionary and the image collections already exist when InitializeComponent executes.
        InitializeComponent();
        // When the control is hosted in a forms designer, DesignMode is true and the hatch fill is
        // skipped. At run time, WideImageList and repositoryImageComboBox5 are passed together to
        // Extenders.fillHatchStyles.
        if (!DesignMode)
            Extenders.fillHatchStyles(WideImageList, repositoryImageComboBox5);
    }
}
