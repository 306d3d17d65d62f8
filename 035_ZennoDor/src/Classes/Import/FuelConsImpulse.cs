/*
 * Holds two numeric settings whose public camelCase names differ from their snake_case backing
 * fields. Both read zero until set and accept any value, including negatives.
 */
namespace ZennoDor.Classes.Import
{
    public class FuelConsImpulse
    {
        double _max_impulses;
        int _skip_zero;

        public double maxImpulses { get => _max_impulses; set => _max_impulses = value; }
        public int skipZero{ get => _skip_zero; set => _skip_zero= value; }
    }
}
