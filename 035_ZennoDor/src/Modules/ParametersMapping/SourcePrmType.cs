/*
 * Lists the kinds of source parameter in parameters mapping, covering distance, tank, fuel fills
 * and drains, engine, machine hours, motion states and user parameters. The implicit values run
 * from Distance at 0 to FuelLess at 21.
 */
using GarraTix;

namespace ZennoDor.Modules.ParametersMapping
{
    public enum SourcePrmType
    {
        Distance,
        MotoHourAdd,
        Tank,
        FuelUp,
        FuelUpCount,
        FuelUpVol,
        FuelDn,
        FuelDnCount,
        FuelDnVol,
        Engine,
        MotoHour,
        FuelConsume,
        EngineOn,
        Implement,
        GeoFence,
        Driver,
        NoLoad,
        Idle,
        Park,
        Motion,
        UserPrm,
        FuelLess
    }
}
