/*
 * Holds one module's ID, name and messages; the constructor copies the given list, so later edits
 * to the caller's list don't appear here.
 */
using System;
using System.Collections.Generic;

namespace ZennoDor;

public class CompileValidateModulesResult
{
    public readonly Guid ModuleID;
    public readonly string ModuleName;
    public readonly List<string> Messages;

    public CompileValidateModulesResult(Guid moduleID, string moduleName, List<string> messages)
    {
        ModuleID = moduleID;
        ModuleName = moduleName;
        Messages = new List<string>(messages);
    }
}
