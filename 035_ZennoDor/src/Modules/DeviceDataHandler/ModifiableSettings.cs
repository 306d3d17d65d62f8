using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace ZennoDor.Modules.DeviceDataHandler;

/// <summary>
/// The settings of a parameter whose values are modified after they are computed: filtration of values and spikes,
/// averaging and noise reduction, taring, limits, zeroizing, correction and the detection of level changes (raising
/// and lowering, each with its condition, criteria, divisors and limits). Each expression is compiled into the
/// container beside it. Written from its callers (DeviceParameter, CalcPrmsSettings, 036's parameter sheet, 066).
/// </summary>
public sealed class ModifiableSettings : DisplaySettings
{
    public bool averaging { get; set; }
    public bool contrastLevelChange { get; set; }
    public bool contrastLevelChangeLowering { get; set; }
    public bool detectionOfLevelChange { get; set; }
    public bool limitation { get; set; }
    public bool noiseReduction { get; set; }
    public bool passEdgeValues { get; set; }
    public bool redetection { get; set; }
    public bool redetectionLowering { get; set; }
    public bool skipCorrectValues { get; set; }
    public bool spikePassEdgeValues { get; set; }
    public bool spikesFiltration { get; set; }
    public bool taring { get; set; }
    public bool valuesFiltration { get; set; }
    public bool zeroize { get; set; }

    public double averagingInterval { get; set; }
    public double noiseTolerance { get; set; }
    public double spikeAveragingInterval { get; set; }
    public double spikeTolerance { get; set; }
    public double minimalRaising { get; set; }
    public double minimalLowering { get; set; }
    public double redetectionLimit { get; set; }
    public double redetectionLimitLowering { get; set; }
    public double tolerantBackChangeAbs { get; set; }
    public double tolerantBackChangeAbsLowering { get; set; }
    public double tolerantBackChangeTime { get; set; }
    public double tolerantBackChangeTimeLowering { get; set; }
    public double cr1AccumulationLimit { get; set; }
    public double cr1AccumulationLimitRaising { get; set; }
    public double cr2AccumulationLimit { get; set; }
    public double cr2AccumulationLimitRaising { get; set; }

    public int skipCorrectBeforeInterval { get; set; }
    public int skipCorrectAfterInterval { get; set; }

    public ChangesDetectionType raisingDetectionType { get; set; }
    public ChangesDetectionType loweringDetectionType { get; set; }
    public TolerantBackChangeType tolerantBackChangeSign { get; set; }
    public TolerantBackChangeType tolerantBackChangeSignLowering { get; set; }

    // the name of the property table the values are tared by
    public string tareTable { get; set; }

    public string correctValueCondition { get; set; }
    public AssemblyContainer correctAsm { get; set; } = new AssemblyContainer();
    public string zeroizeCondition { get; set; }
    public AssemblyContainer zeroizeAsm { get; set; } = new AssemblyContainer();
    public string lMinimalValueExpression { get; set; }
    public AssemblyContainer lMinimalValueAsm { get; set; } = new AssemblyContainer();
    public string lMaximalValueExpression { get; set; }
    public AssemblyContainer lMaximalValueAsm { get; set; } = new AssemblyContainer();
    public string detectCondition { get; set; }
    public AssemblyContainer detectCondAsm { get; set; } = new AssemblyContainer();
    public string criterion1Condition { get; set; }
    public AssemblyContainer criterionAsm { get; set; } = new AssemblyContainer();
    public string cr1DivisorExpression { get; set; }
    public AssemblyContainer cr1DivisorAsm { get; set; } = new AssemblyContainer();
    public string cr1DetectionLimitExpression { get; set; }
    public AssemblyContainer cr1LimitAsm { get; set; } = new AssemblyContainer();
    public string cr2DivisorExpression { get; set; }
    public AssemblyContainer cr2DivisorAsm { get; set; } = new AssemblyContainer();
    public string cr2DetectionLimitExpression { get; set; }
    public AssemblyContainer cr2LimitAsm { get; set; } = new AssemblyContainer();
    public string detectConditionRaising { get; set; }
    public AssemblyContainer detectCondRaisingAsm { get; set; } = new AssemblyContainer();
    public string criterion1ConditionRaising { get; set; }
    public AssemblyContainer criterionRaisingAsm { get; set; } = new AssemblyContainer();
    public string cr1DivisorExpressionRaising { get; set; }
    public AssemblyContainer cr1DivisorRaisingAsm { get; set; } = new AssemblyContainer();
    public string cr1DetectionLimitExpressionRaising { get; set; }
    public AssemblyContainer cr1LimitRaisingAsm { get; set; } = new AssemblyContainer();
    public string cr2DivisorExpressionRaising { get; set; }
    public AssemblyContainer cr2DivisorRaisingAsm { get; set; } = new AssemblyContainer();
    public string cr2DetectionLimitExpressionRaising { get; set; }
    public AssemblyContainer cr2LimitRaisingAsm { get; set; } = new AssemblyContainer();

    [JsonIgnore]
    private IEnumerable<AssemblyContainer> containers => new[] { correctAsm, zeroizeAsm, lMinimalValueAsm, lMaximalValueAsm, detectCondAsm, criterionAsm, cr1DivisorAsm, cr1LimitAsm, cr2DivisorAsm, cr2LimitAsm, detectCondRaisingAsm, criterionRaisingAsm, cr1DivisorRaisingAsm, cr1LimitRaisingAsm, cr2DivisorRaisingAsm, cr2LimitRaisingAsm };

    [JsonIgnore]
    private IEnumerable<string> expressions => new[] { correctValueCondition, zeroizeCondition, lMinimalValueExpression, lMaximalValueExpression, detectCondition, criterion1Condition, cr1DivisorExpression, cr1DetectionLimitExpression, cr2DivisorExpression, cr2DetectionLimitExpression, detectConditionRaising, criterion1ConditionRaising, cr1DivisorExpressionRaising, cr1DetectionLimitExpressionRaising, cr2DivisorExpressionRaising, cr2DetectionLimitExpressionRaising };

    [JsonIgnore]
    public override bool hasRefs => base.hasRefs || containers.Any(c => c.hasRefs);

    public override HashSet<string> GetDependencies()
    {
        var hashSet = new HashSet<string>(base.GetDependencies());
        foreach (var c in containers)
            hashSet.UnionWith(c.GetDependencies());
        return hashSet;
    }

    public override HashSet<int> GetIndexGFFromSettings()
    {
        var hashSet = new HashSet<int>(base.GetIndexGFFromSettings());
        foreach (var e in expressions)
            hashSet.UnionWith(DeviceParameter.GetIndexGFFromExpression(e));
        return hashSet;
    }

    public override bool UsedMCHP()
    {
        return base.UsedMCHP() || expressions.Any(DeviceParameter.UsedMCHP);
    }
}
