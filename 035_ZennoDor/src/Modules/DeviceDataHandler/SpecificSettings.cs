using System.Collections.Generic;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Polenter.Serialization;

namespace ZennoDor.Modules.DeviceDataHandler;

/// <title>Параметры выбранного типа результирующей величины</title>

public sealed class SpecificSettings : DisplaySettings
{
    #region Свойства

    /// <summary>
    /// Тип результирующих данных
    /// </summary>
    public SpecificType type { get; set; }

    /// <summary>
    /// Являются ли результирующие данные объекта непосредственно результатом интегрирования
    /// </summary>
    [MessagePackIgnore, ExcludeFromSerialization, JsonIgnore]
    public bool specificValueType
    {
        // The three bool views all map onto the one serialized field type, so only one can read
        // true at a time.
        get => type == SpecificType.SpecificValue;
        // Setting false is ignored rather than clearing type, so a deserializer or binding that
        // writes false to the other flags cannot undo the one written true.
        set { if (value) type = SpecificType.SpecificValue; }
    }

    /// <summary>
    /// Являются ли результирующие данные объекта дискретной производной
    /// </summary>
    [MessagePackIgnore, ExcludeFromSerialization, JsonIgnore]
    public bool discreteDerivativeType
    {
        get => type == SpecificType.DiscreteDerivative;
        set { if (value) type = SpecificType.DiscreteDerivative; }
    }

    /// <summary>
    /// Использовать взвешенную разбивку интеграла по событиям дискретных параметров?
    /// </summary>
    [MessagePackIgnore, ExcludeFromSerialization, JsonIgnore]
    public bool weightedPartitionType
    {
        // Of the three flags set to true in turn, the last one written decides type.
        get => type == SpecificType.WeightedPartition;
        set { if (value) type = SpecificType.WeightedPartition; }
    }

    /// <summary>
    /// Дискретный параметр временной выборки преобразовать к пройденному пути?
    /// </summary>
    public bool propToDistance { get; set; }

    /// <summary>
    /// Предел при достижении которого считается что интегрируемая величина достигла порогового значения
    /// </summary>
    public double accumulationLimit { get; set; }

    /// <summary>
    /// Условие 1 наращивания суммы объекта
    /// </summary>
    public string? calculationCondition1 { get; set; }

    /// <summary>
    /// Условие 2 наращивания суммы объекта
    /// </summary>
    public string? calculationCondition2 { get; set; }

    /// <summary>
    /// Объект - массив с возможностью накопления?
    /// </summary>
    public bool accumulableArray { get; set; }
    /// <summary>
    /// These members have no attributes, so they are serialized with the rest of the settings.
    /// </summary>
    public bool differenceValue { get; set; }
    public string? divisorExpression { get; set; }
    public AssemblyContainer divisorAsm { get; set; }
    public AssemblyContainer calc1Asm { get; set; }
    public AssemblyContainer calc2Asm { get; set; }

    /// <summary>
    /// Возвращает True, если обьект содержит в себе ссылки на внешние объекты
    /// </summary>
    [JsonIgnore]
    public override bool hasRefs =>
        base.hasRefs ||
        divisorAsm.hasRefs ||
        calc1Asm.hasRefs ||
        calc2Asm.hasRefs;

    #endregion

    #region Функции

    /// <summary>
    /// Устанавливает значения, которые хранятся в этом объекте, а не подставляются с помощью AssemblyContainer:
    /// providers и refs для расчетов внутренних Expression
    /// </summary>
    override public HashSet<string> GetDependencies()
    {
        // Collects the base dependencies first, then those of the three compiled expressions; the
        // set removes names repeated across them.
        var hashSet = new HashSet<string>();
        hashSet.UnionWith(base.GetDependencies());

        hashSet.UnionWith(divisorAsm.GetDependencies());
        hashSet.UnionWith(calc1Asm.GetDependencies());
        hashSet.UnionWith(calc2Asm.GetDependencies());

        return hashSet;
    }

    /// <summary>
    /// Заполняет массив индексов измерительного прибора на которые ссылаются параметры устройства
    /// </summary>
    override public HashSet<int> GetIndexGFFromSettings()
    {
        var hashSet = new HashSet<int>();
        hashSet.UnionWith(base.GetIndexGFFromSettings());

        // Indexes come from the expression text rather than from the compiled containers, so they
        // follow the strings even if asm holds something else.
        hashSet.UnionWith(DeviceParameter.GetIndexGFFromExpression(divisorExpression));
        hashSet.UnionWith(DeviceParameter.GetIndexGFFromExpression(calculationCondition1));
        hashSet.UnionWith(DeviceParameter.GetIndexGFFromExpression(calculationCondition2));

        return hashSet;
    }

    /// <summary>
    /// True when the base settings or any of the divisor and condition expressions use MCHP.
    /// </summary>
    override public bool UsedMCHP()
    {
        return
            base.UsedMCHP() ||
            DeviceParameter.UsedMCHP(divisorExpression) ||
            DeviceParameter.UsedMCHP(calculationCondition1) ||
            DeviceParameter.UsedMCHP(calculationCondition2);
    }

    #endregion

    #region Конструкторы

    /// <summary>
    /// Конструктор по умолчанию
    /// </summary>
    public SpecificSettings()
    {
        // The containers are created before init and in every constructor, so hasRefs and
        // GetDependencies can dereference them without null checks.
        divisorAsm = new AssemblyContainer();
        calc1Asm = new AssemblyContainer();
        calc2Asm = new AssemblyContainer();

        init();
    }

    /// <summary>
    /// Конструктор для создания этого объекта из обьекта базового класса
    /// </summary>
    /// <param name="value">Объект базового класса</param>
    public SpecificSettings(TotalSettings value) : base(value)
    {
        divisorAsm = new AssemblyContainer();
        calc1Asm = new AssemblyContainer();
        calc2Asm = new AssemblyContainer();

        // A plain TotalSettings carries no specific fields, so defaults are applied; a
        // SpecificSettings source is copied field by field instead.
        if (value is not SpecificSettings d)
        {
            init();
            return;
        }

        type = d.type;
        propToDistance = d.propToDistance;
        accumulationLimit = d.accumulationLimit;
        calculationCondition1 = d.calculationCondition1;
        calculationCondition2 = d.calculationCondition2;
        accumulableArray = d.accumulableArray;
        differenceValue = d.differenceValue;
        divisorExpression = d.divisorExpression;
        // Only asm is copied into fresh containers, so the copy never shares a container object
        // with the source.
        divisorAsm.asm = d.divisorAsm.asm;
        calc1Asm.asm = d.calc1Asm.asm;
        calc2Asm.asm = d.calc2Asm.asm;

    }

    #endregion

    #region Локальные функции

    /// <summary>
    /// Устанавливает свойства по умолчанию
    /// </summary>
    private void init()
    {
        // Default threshold for the accumulated value; a source that is already SpecificSettings
        // keeps its own limit and divisor.
        accumulationLimit = 0.02;

        // Длительность в часах
        divisorExpression = "Duration.TotalHours";
    }

    #endregion

}
