/*
 * Wraps a single int, type, with no checks; it reads 0 until set.
 */
namespace ZennoDor.Classes.Import
{
    public class DriverActivity
    {
        int _type;

        public int type { get => _type; set => _type = value; }


    }
}
