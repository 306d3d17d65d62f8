/*
 * Filters mobile column sets by stage name.
 */
using System;
using System.Linq;
using DBLayer;

namespace Map.Extensions.Extenders
{
    public static class MobileColumnsExtenders
    {
        public static MobileColumnItems[] RemoveByName(this MobileColumnItems[] from, string stageName)
        {
            if (from == null){ from = new MobileColumnItems[0]; }
            // Keeps the sets whose Stage differs from stageName, ignoring case in the current
            // culture. Sets without a stage are also dropped when stageName is null or empty.
            return from.Where(p => (!string.IsNullOrEmpty(stageName) || !string.IsNullOrEmpty(p.Stage)) && string.Compare(stageName, p.Stage, StringComparison.CurrentCultureIgnoreCase) != 0).ToArray();
        }

    }
}
