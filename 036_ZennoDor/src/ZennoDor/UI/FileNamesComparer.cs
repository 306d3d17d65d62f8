/*
 * Orders file paths by name without extension, ignoring case, and compares extensions only on a
 * tie.
 */
using System.Collections.Generic;
using System.IO;

namespace ZennoDor.UI
{
    public sealed class FileNamesComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            var getFileNameWithoutExtension = string.Compare(Path.GetFileNameWithoutExtension(x), Path.GetFileNameWithoutExtension(y), true);

            // For example, "Report.txt" and "report.csv" tie on name, so ".csv" sorts before
            // ".txt".
            return getFileNameWithoutExtension != 0 ? getFileNameWithoutExtension : string.Compare(Path.GetExtension(x), Path.GetExtension(y), true);
        }
    }
}
