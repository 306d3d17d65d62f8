using System;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// One parameter as CalcPrmsSettings compiles it (its ClassifyParameters makes one for each): the parameter,
    /// the field set its expressions' classes derive from (CrdIndependentFields, CrdDependentFields,
    /// TskDependentFields...) and the type of the value they are given.
    /// </summary>
    internal sealed class PrmCompileInfo
    {
        internal readonly DeviceParameter fme;
        internal readonly Type fmf;
        internal readonly Type fmg;

        internal PrmCompileInfo(DeviceParameter fme, Type fmf, Type fmg)
        {
            this.fme = fme;
            this.fmf = fmf;
            this.fmg = fmg;
        }
    }
}
