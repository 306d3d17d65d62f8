/*
 * Keeps four numeric counters as properties over private fields: cfl is an int and the other three
 * are doubles. Nothing is checked, and each reads zero until assigned.
 */
namespace ZennoDor.Classes.Import
{
    public class Counters
    {
        int _cfl;
        double _cneh;
        double _cnkb;
        double _cnm;

        public int cfl { get => _cfl; set => _cfl = value; }
        public double cneh { get => _cneh; set => _cneh = value; }
        public double cnkb { get => _cnkb; set => _cnkb = value; }
        public double cnm { get => _cnm; set => _cnm = value; }
    }
}
