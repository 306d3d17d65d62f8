/*
 * Import model: Driving wraps a Global section carrying the accel_mode string.
 */
using System.Runtime.CompilerServices;

namespace ZennoDor.Classes.Import
{
    public class Global
    {
        public string accel_mode { get; set; }
    }

    public class Driving
    {
        public Global global { get; set; }
    }
}
