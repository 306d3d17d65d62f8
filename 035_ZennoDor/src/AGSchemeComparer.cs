using System;
using System.Collections.Generic;

namespace ZennoDor
{
    /// <summary>
    /// The order of schemes in the scheme menus: by caption, as the current culture sorts text, ignoring case.
    /// </summary>
    public sealed class AGSchemeComparer : IComparer<AGScheme>
    {
        public int Compare(AGScheme x, AGScheme y) => string.Compare(x?.Caption, y?.Caption, StringComparison.CurrentCultureIgnoreCase);
    }
}
