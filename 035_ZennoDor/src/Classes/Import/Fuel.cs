/*
 * Import model for fuel settings: Fuel holds an integer calcTypes and four nested parameter
 * objects, and FuelConsMath carries idling, suburban and urban doubles that default to 0.
 */
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;

namespace ZennoDor.Classes.Import
{
    public class FuelConsMath
    {
        public double idling { get; set; } = 0;
        public double suburban { get; set; } = 0;
        public double urban { get; set; } = 0;
    }

    public class Fuel
    {
        public int calcTypes { get; set; } = 0;
        public FuelConsImpulse fuelConsImpulse { get; set; }
        public FuelConsMath fuelConsMath { get; set; }
        public FuelConsRates fuelConsRates { get; set; }
        public FuelLevelParams fuelLevelParams { get; set; }
    }
}
