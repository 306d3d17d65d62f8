/*
 * Exposes technical-inspection data through ITechControlProvider by forwarding each per-Guid query
 * to the module held in Shell.settings.techControlModule. That module is cast to ITechControl on
 * every access instead of being cached. The counter data-set name and its default column types
 * come from TechInspectionRegistry constants.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using GarraTix.ModuleProviders;
using GarraTix.Classes.Calcs.OperationField;

namespace ZennoDor.Classes.ModuleProviders;

public class TechControlProvider : ModuleProvider, ITechControlProvider
{
    /// <summary>
    /// This is a direct cast, so it throws InvalidCastException if the module does not implement
    /// ITechControl.
    /// </summary>
    private ITechControl techControl
    {
        get
        {
            return (ITechControl)Shell.settings.techControlModule.Module;
        }
    }

    public TechControlProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule)
    {
    }

    public DateTime GetNextInspDateTime(Guid guid)
    {
        return techControl.GetPredictableNextInspectionDateTime(guid);
    }

    public InspectionCalcStatus GetCalcStatus(Guid guid)
    {
        return techControl.GetCalcStatus(guid);
    }

    public InspectionNotification GetNotification(Guid guid)
    {
        return techControl.GetNotification(guid);
    }

    public string CounterDataSetName
    {
        get { return TechInspectionRegistry.CounterDataSet; }
    }

    public Dictionary<string, double> GetValues(Guid guid)
    {
        return techControl.GetCurrentValues(guid);
    }

    /// <summary>
    /// Six fixed entries map counter data-set column names to value types: Guid for the counter id,
    /// string for name and UM, and double for the current, reference and hysteresis values.
    /// </summary>
    private static readonly Dictionary<string, Type> countersDSDefaultParameters = new()
    {
        {TechInspectionRegistry.CounterGuid, typeof (Guid)}, {TechInspectionRegistry.CounterName, typeof (string)},
        {TechInspectionRegistry.CounterUM, typeof (string)},
        {TechInspectionRegistry.CurrentValue, typeof (double)}, {TechInspectionRegistry.ReferenceValue, typeof (double)},
        {TechInspectionRegistry.HysteresisValue, typeof (double)}
    };
    /// <summary>
    /// The same static instance is returned on every call, so a change made by one caller is seen
    /// by all later callers.
    /// </summary>
    public Dictionary<string, Type> GetCountersDSParameters()
    {
        return countersDSDefaultParameters;
    }
}
