/*
 * Signature of a function that fills output arrays from an expression and a return type. It
 * returns a bool and hands back the data type and element type through ref parameters.
 */
using GarraTix;
using ZennoDor.Classes;
using System;
using System.Collections.Generic;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public delegate bool DirectFill(string expression, ReturnType returnType, DataArrays arrays,
        HandlerArrays harrays, ref CrdIndependentFields.DataType dataType,
        Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> elmByIDDict, string format,
        Array arr, bool[] bitArr, ValueUpdateType[] updated_arr,
        AGBitArray trueTypesArray, AGBitArray canSetRecordsArray, ref ElementType autoType);
}
