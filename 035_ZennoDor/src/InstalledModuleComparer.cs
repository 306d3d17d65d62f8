/*
 * Orders installed modules by module name, then type full name, then parent presence, then
 * caption, then name; each key is compared only while all earlier keys tie.
 */
using System;
using System.Collections.Generic;

namespace ZennoDor;

public sealed class InstalledModuleComparer : IComparer<InstalledModule>
{
    public int Compare(InstalledModule iModule1, InstalledModule iModule2)
    {
        int num = string.Compare(iModule1.ModuleInfo.ModuleName, iModule2.ModuleInfo.ModuleName, StringComparison.CurrentCultureIgnoreCase);
        if (num == 0)
        {
            num = string.Compare(iModule1.ModuleInfo.TypeFullName, iModule2.ModuleInfo.TypeFullName, StringComparison.CurrentCultureIgnoreCase);
        }

        // On equal names, a module with a parent sorts after one without, so such a pair returns 1
        // here or -1 below.
        if (num == 0 && iModule1.parentModule != null && iModule2.parentModule == null)
        {
            num = 1;
        }

        if (num == 0 && iModule1.parentModule == null && iModule2.parentModule != null)
        {
            num = -1;
        }

        if (num == 0)
        {
            num = string.Compare(iModule1.Caption, iModule2.Caption, StringComparison.CurrentCultureIgnoreCase);
        }

        if (num == 0)
        {
            // This last tiebreak is case-sensitive, unlike every earlier key.
            num = string.Compare(iModule1.Name, iModule2.Name, StringComparison.CurrentCulture);
        }

        return num;
    }
}
