using System;

namespace ZennoDor.Classes
{
    /// <summary>
    /// Which list an expression to compile comes from: the scheme's standard expressions keep their class
    /// names; the others (a preview, a trial compile) get the date-ticks postfix so their classes stand apart.
    /// </summary>
    [Flags]
    internal enum AssemblyCompilerMode
    {
        Standart = 1,
    }
}
