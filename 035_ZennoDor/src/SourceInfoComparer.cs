using System;
using System.Collections.Generic;
using GarraTix;

namespace ZennoDor
{
    /// <summary>
    /// Orders a device's sources by time, then kind, format and file, then the data store they came from; two sources
    /// compare equal when all of these match (the data handler's provider drops such duplicates).
    /// </summary>
    public sealed class SourceInfoComparer : IComparer<SourceInfo>
    {
        public int Compare(SourceInfo x, SourceInfo y)
        {
            if (ReferenceEquals(x, y))
                return 0;
            if (x == null)
                return -1;
            if (y == null)
                return 1;
            int result = x.dateTime.CompareTo(y.dateTime);
            if (result == 0)
                result = x.sourceType.CompareTo(y.sourceType);
            if (result == 0)
                result = x.binFormatType.CompareTo(y.binFormatType);
            if (result == 0)
                result = string.Compare(x.fileName, y.fileName, StringComparison.OrdinalIgnoreCase);
            if (result == 0)
                result = x.dataBaseGuid.CompareTo(y.dataBaseGuid);
            return result;
        }
    }
}
