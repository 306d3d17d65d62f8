/*
 * Groups the inputs of one compute step into a single mutable object: init info, a disposable
 * resource, online infos, two numbers, a report time span and Guid-keyed data and slave sources.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using ZennoDor;

internal class ComputeContext {
    public InitComputeInfo InitInfo;
    /// <summary>
    /// This class never disposes the resource, so whoever builds the context owns its release.
    /// </summary>
    public IDisposable Resource;
    public OnlineInfo[] OnlineInfos;
    public int FirstNumber;
    public int SecondNumber;
    public ReportTimeSpan TimeSpan;
    /// <summary>
    /// Both dictionaries are stored by reference, so later changes to them show through here.
    /// </summary>
    public Dictionary<Guid, DataArrays> DataArrays;
    public Dictionary<Guid, SlaveSourcesInfo> SlaveSources;

    public ComputeContext(InitComputeInfo initInfo, IDisposable resource, OnlineInfo[] onlineInfos, int firstNumber, int secondNumber, ReportTimeSpan timeSpan, Dictionary<Guid, DataArrays> dataArrays, Dictionary<Guid, SlaveSourcesInfo> slaveSources) {
        InitInfo = initInfo;
        Resource = resource;
        OnlineInfos = onlineInfos;
        FirstNumber = firstNumber;
        SecondNumber = secondNumber;
        TimeSpan = timeSpan;
        DataArrays = dataArrays;
        SlaveSources = slaveSources;
    }
}
