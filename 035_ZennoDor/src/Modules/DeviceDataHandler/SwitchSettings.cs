using System;
using System.Collections.Generic;
using GarraTix;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace ZennoDor.Modules.DeviceDataHandler;

/// <title>Параметры выбранного типа результирующей величины</title>

public sealed partial class SwitchSettings : DisplaySettings
{
    #region Свойства

    /// <summary>
    /// Учитывать длительность фиксации состояния при объединении интервалов событий?
    /// </summary>
    public bool stateFixation { get; set; }

    /// <summary>
    /// Длительность фиксации состояния включения. Если включение не фиксируется, то начало и конец интервала события встречаются.
    /// </summary>
    public int switchOnFixationTime { get; set; }

    /// <summary>
    /// Длительность фиксации состояния выключения. Если выключение не фиксируется, то конец предыдущего интервала и начало следующего встречаются.
    /// </summary>
    public int switchOffFixationTime { get; set; }

    /// <summary>
    /// Использовать прилипание интервалов?
    /// </summary>
    public bool sticking { get; set; }

    /// <summary>
    /// Прилипание начала интервала после включения - он растянется в прошлое.
    /// </summary>
    public TimeShiftType stickingAfterSwitchOnSign { get; set; }

    /// <summary>
    /// Прилипание начала интервала после включения - интервалы НЕ изменяются или растягивается В ПРОШЛОЕ.
    /// Диапозон 0 - 30 секунд дополняется значением из поля stickingAfterSwitchOn.
    /// </summary>
    public int stickingAfterSwitchOnAbs { get; set; }

    /// <summary>
    /// Kept only for reading old data: the getter always returns 0 so the old value is never
    /// written back, and the setter splits a signed number into sign and magnitude.
    /// </summary>
    [Obsolete("Use stickingAfterSwitchOnSign and stickingAfterSwitchOnAbs")]
    public int stickingAfterSwitchOn
    {
        get => 0;
        set
        {
            // Zero means no sticking and leaves the new fields as they are, so reading an old 0
            // after the new fields cannot reset them.
            if (value == 0) return;
            // A positive value maps to Back and a negative one to Forward; for example -15 gives
            // Forward and an absolute value of 15.
            stickingAfterSwitchOnSign = value >= 0 ? TimeShiftType.Backward : TimeShiftType.Forward;
            stickingAfterSwitchOnAbs = Math.Abs(value);
        }
    }

    /// <summary>
    /// Прилипание конца интервала после выключения - он растянется в будущее.
    /// </summary>
    public TimeShiftType stickingAfterSwitchOffSign { get; set; }

    /// <summary>
    /// Прилипание конца интервала после выключения - интервалы НЕ изменяются или растягивается В БУДУЩЕЕ.
    /// Диапозон 0 - 30 секунд дополняется значением из поля stickingAfterSwitchOff.
    /// </summary>
    public int stickingAfterSwitchOffAbs { get; set; }

    /// <summary>
    /// [УСТАРЕЛО. Больше использовать метод ProcessingIgnoreRestore]
    /// Прилипание конца интервала после выключения - интервалы НЕ изменяются или растягивается В БУДУЩЕЕ.
    /// Диапозон 31 секунда - 16777215 (FFFFFF - цвет) секунд дополняется значением из поля stickingAfterSwitchOffAbs.
    /// Используется совместно со свойством "Использовать сброс состояний", которое в данной версии необходимо,
    /// чтобы избежать сброса состояний ДО ИХ ПОЯВЛЕНИЯ, т.к. в ином случае выключенное состояние высвечивается ниже и кратковременное включение не видно.
    /// </summary>
    [Obsolete("Use stickingAfterSwitchOffSign and stickingAfterSwitchOffAbs")]
    public int stickingAfterSwitchOff
    {
        // Same pattern as stickingAfterSwitchOn: reading always returns 0, and only nonzero input
        // is moved into the sign and magnitude fields.
        get => 0;
        set
        {
            if (value == 0) return;
            // Positive values become Back and negative values Forward, the same mapping as for
            // switch-on; for example 40 gives Back and 40.
            stickingAfterSwitchOffSign = value >= 0 ? TimeShiftType.Backward : TimeShiftType.Forward;
            stickingAfterSwitchOffAbs = Math.Abs(value);
        }
    }

    /// <summary>
    /// Сбрасывать исходные состояния, когда одновременно имеет место другое состояние - разрешить?
    /// </summary>
    public bool reset { get; set; }

    /// <summary>
    /// Условие 1 сброса состояний.
    /// </summary>
    public string resetCondition1 { get; set; }

    /// <summary>
    /// Условие 2 сброса состояния
    /// </summary>
    public string resetCondition2 { get; set; }

    /// <summary>
    /// Для отметки состояний включения меток использовать фильтрацию от считывателя RFID карт?
    /// </summary>
    public bool rfidFiltration { get; set; } = true;

    /// <summary>
    /// Обработка активных состояний
    /// </summary>
    public StatusesDefinedType onStatusesDefined{ get; set; }

    /// <summary>
    /// Имя файла или название свойства с изображением 
    /// </summary>
    public string? image{ get; set; }

    /// <summary>
    /// Позиционирование изображения относительно точки отрисовки текста
    /// </summary>
    public ImagePosition imagePosition{ get; set; }

    /// <summary>
    /// Выравнивание изображения относительно точки отрисовки текста
    /// </summary>
    public Alignment2D imageAlignment{ get; set; }

    /// <summary>
    /// Свойства включенных состояний
    /// </summary>
    [MessagePackRuntimeCollectionItemType]
    public List<SwitchStatusProps> onStatuses{ get; set; }

    /// <summary>
    /// Свойства выключенного состояния
    /// </summary>
    [MessagePackRuntimeCollectionItemType]
    public List<SwitchStatusProps> offStatus{ get; set; }
    
    /// <summary>
    /// These hold the compiled forms of resetCondition1 and resetCondition2; they are set in every
    /// constructor and never left null.
    /// </summary>
    public AssemblyContainer reset1Asm { get; set; }
    public AssemblyContainer reset2Asm { get; set; }

    /// <summary>
    /// Возвращает True, если обьект содержит в себе ссылки на внешние объекты
    /// </summary>
    [JsonIgnore]
    public override bool hasRefs => base.hasRefs || reset1Asm.hasRefs || reset2Asm.hasRefs;

    #endregion

    #region Функции

    /// <summary>
    /// Устанавливает значения, которые хранятся в этом объекте, а не подставляются с помощью AssemblyContainer:
    /// providers и refs для расчетов внутренних Expression
    /// </summary>
    override public HashSet<string> GetDependencies()
    {
        // The base dependencies come first, then the two reset expressions; the set removes any
        // name they share.
        var hashSet = new HashSet<string>();
        hashSet.UnionWith(base.GetDependencies());

        hashSet.UnionWith(reset1Asm.GetDependencies());
        hashSet.UnionWith(reset2Asm.GetDependencies());

        return hashSet;
    }

    /// <summary>
    /// Заполняет массив индексов измерительного прибора на которые ссылаются параметры устройства
    /// </summary>
    override public HashSet<int> GetIndexGFFromSettings()
    {
        var hashSet = new HashSet<int>();
        hashSet.UnionWith(base.GetIndexGFFromSettings());

        // Indexes are read from the condition text itself, not from reset1Asm or reset2Asm.
        hashSet.UnionWith(DeviceParameter.GetIndexGFFromExpression(resetCondition1));
        hashSet.UnionWith(DeviceParameter.GetIndexGFFromExpression(resetCondition2));

        return hashSet;
    }

    /// <summary>
    /// True when the base settings or either reset condition uses MCHP.
    /// </summary>
    public override bool UsedMCHP()
    {
        return
            base.UsedMCHP() ||
            DeviceParameter.UsedMCHP(resetCondition1) ||
            DeviceParameter.UsedMCHP(resetCondition2);
    }
    #endregion


    #region Конструкторы

    /// <summary>
    /// Конструктор по умолчанию
    /// </summary>
    public SwitchSettings()
    {
        // The default constructor does not set onStatuses or offStatus, so both lists stay null
        // until they are assigned or deserialized.
        reset1Asm = new AssemblyContainer();
        reset2Asm = new AssemblyContainer();

        init();
    }

    /// <summary>
    /// Конструктор для создания этого объекта из обьекта базового класса
    /// </summary>
    /// <param name="value">Объект базового класса</param>
    public SwitchSettings(TotalSettings value) : base(value)
    {
        reset1Asm = new AssemblyContainer();
        reset2Asm = new AssemblyContainer();

        // For a source that is not SwitchSettings, only the base fields are kept, and init fills
        // in the switch defaults.
        if (value is not SwitchSettings d)
        {
            init();
            return;
        }

        stateFixation = d.stateFixation;
        switchOnFixationTime = d.switchOnFixationTime;
        switchOffFixationTime = d.switchOffFixationTime;
        sticking = d.sticking;
        stickingAfterSwitchOnSign = d.stickingAfterSwitchOnSign;
        stickingAfterSwitchOnAbs = d.stickingAfterSwitchOnAbs;
        stickingAfterSwitchOffSign = d.stickingAfterSwitchOffSign;
        stickingAfterSwitchOffAbs = d.stickingAfterSwitchOffAbs;
        reset = d.reset;
        resetCondition1 = d.resetCondition1;
        resetCondition2 = d.resetCondition2;
        // Only the compiled asm is copied into new containers, so each instance owns its own
        // container.
        reset1Asm.asm = d.reset1Asm.asm;
        reset2Asm.asm = d.reset2Asm.asm;
        onStatusesDefined = d.onStatusesDefined;
        rfidFiltration = d.rfidFiltration;
        image = d.image;
        imagePosition = d.imagePosition;
        imageAlignment = d.imageAlignment;
        // The status lists are assigned by reference, so the copy and the source share and modify
        // the same lists.
        onStatuses = d.onStatuses;
        offStatus = d.offStatus;
    }

    /// <summary>
    /// The switch defaults: sticking stretches into the past (the sign an old zero value maps to).
    /// </summary>
    private void init()
    {
        stickingAfterSwitchOnSign = TimeShiftType.Backward;
        stickingAfterSwitchOffSign = TimeShiftType.Backward;
    }

    #endregion
}
