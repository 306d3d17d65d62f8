/*
 * Gives the signature of a function that takes an Array between indices fi and li, with optional
 * stages, weights and parameter kind.
 */
using GarraTix;
using System;

namespace ZennoDor
{
    public delegate object ArrayFinder(Array arr, int fi, int li,
        StatusStage[] stages = default, int status = -1,
        DataArrays arrays = default,
        double[] weightSumArr = null, double[] weightArr = null,
        DeviceParameterKind kind = DeviceParameterKind.Any);
}
