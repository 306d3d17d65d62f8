using System;
using System.Collections.Generic;
using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;

/// <summary>
/// Содержит общую логику классов, управляющих взведением права на глобальных и внутренних элементах в Менеджере прав пользователя схем.
/// </summary>
internal abstract class StrategyForRightSet : RightsCollection
{
    private readonly RightsResolverBase strategyForRightSetCalcMachine;
    private readonly TreeMivotixObjectAdvBase node;
    private readonly RightType rightType;

    protected RightsResolverBase StrategyForRightSetCalcMachine => this.strategyForRightSetCalcMachine;

    public TreeMivotixObjectAdvBase Node => this.node;

    public RightType RightType => this.rightType;

    protected StrategyForRightSet(RightsResolverBase strategyForRightSetCalcMachine, TreeMivotixObjectAdvBase node, RightType rightType)
    {
        if (strategyForRightSetCalcMachine == null)
        {
            throw new ArgumentNullException("strategyForRightSetCalcMachine");
        }
        if (node == null)
        {
            throw new ArgumentNullException("node");
        }
        this.strategyForRightSetCalcMachine = strategyForRightSetCalcMachine;
        this.node = node;
        this.rightType = rightType;
    }

    /// <summary>
    /// Получить список всех источников, определяющих состояние права
    /// </summary>
    public abstract IEnumerable<EffectiveRight> GetRightSources();

    /// <summary>
    /// Определить текущее состояние права
    /// </summary>
    public abstract RightStateAdvanced GetCurrentRightState();

    /// <summary>
    /// Можно ли изменить состояние права у текущей ноды.
    /// Если состояние права можно изменить, то перед завершением работы метода состояние должно быть изменено.
    /// </summary>
    public bool ChangeRightStateForNode()
    {
        if (this.node.ReadOnly)
        {
            return false;
        }

        if (!this.CanCurrentNodeRightStateChange())
        {
            return false;
        }

        this.SetRightStateWithCascadingChanges();

        return true;
    }

    protected abstract bool CanCurrentNodeRightStateChange();

    protected abstract void SetRightStateWithCascadingChanges();

    protected static RightStateAdvanced GetNextRightState(RightStateAdvanced currentState)
    {
        switch (currentState)
        {
            case RightStateAdvanced.GrantedReadOnly:
                currentState = RightStateAdvanced.GrantedReadWrite;
                break;
            case RightStateAdvanced.GrantedReadWrite:
                currentState = RightStateAdvanced.Revoked;
                break;
            case RightStateAdvanced.Revoked:
                currentState = RightStateAdvanced.GrantedReadOnly;
                break;
            default:
                currentState = RightStateAdvanced.GrantedReadOnly;
                break;
        }
        return currentState;
    }
}
