using System.Collections.Generic;

namespace DataLoader
{
    /// <summary>
    /// Before a data request is read: the bytes expected per device serial.
    /// </summary>
    public delegate void FileTotalInfoDelegate(Dictionary<int, int> expected);
}
