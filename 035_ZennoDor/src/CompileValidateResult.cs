/*
 * Pairs one element's validation messages with its module and element identity and formats them as
 * text in two layouts. Both constructors store the given message list rather than copying it.
 * GetMessages and GetModuleMessages yield lazily, so they read the list as it is when they are
 * enumerated.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor;

public class CompileValidateResult
{
    public readonly Guid ElementID;
    public readonly ElementType ElementType;
    public readonly string ElementName;
    public readonly Guid ModuleID;
    public readonly string ModuleName;
    public readonly List<string> Messages;
    public readonly int? SerialNo;

    public bool NotEmpty => Messages is not null && Messages.Count > 0;

    public CompileValidateResult(GlobalSettings globalSettings, Guid elementID, ElementType elementType,
        string elementName, Guid moduleID, string moduleName, List<string> messages)
    {
        ElementID = elementID;
        ElementType = elementType;
        ElementName = elementName;
        ModuleID = moduleID;
        ModuleName = moduleName;
        Messages = messages;
        // SerialNo is set only for Function elements, and the lookup passes ElementType.Block; for
        // any other type it stays null.
        if (elementType == ElementType.Function)
        {
            SerialNo = globalSettings.GetSerialNumber(elementID, ElementType.Block);
        }
    }

    public CompileValidateResult(GlobalSettings globalSettings, Guid elementID, ElementType elementType,
        string elementName, CompileValidateModulesResult compileValidateModule)
    {
        ElementID = elementID;
        ElementType = elementType;
        ElementName = elementName;
        ModuleID = compileValidateModule.ModuleID;
        ModuleName = compileValidateModule.ModuleName;
        // Shares the module result's list, which that class copied from its own caller.
        Messages = compileValidateModule.Messages;
        if (elementType == ElementType.Function)
        {
            SerialNo = globalSettings.GetSerialNumber(elementID, ElementType.Block);
        }
    }

    public IEnumerable<string> GetMessages()
    {
        if (NotEmpty)
        {
            // Example: message "Bad link" in module M, element Function F yields "Bad link In
            // module M ( id ) , element Function ( F )."
            const string messageFragment1 = "{0} {1}";
            var messageFragment2 = $"In module {ModuleName} ( {ModuleID} ) , element {ElementType} ( {ElementName} ).";
            foreach (var message in Messages)
            {
                yield return string.Format(messageFragment1, message, messageFragment2);
            }
        }
    }

    internal IEnumerable<string> GetModuleMessages()
    {
        if (NotEmpty)
        {
            foreach (var message in Messages)
            {
                // Yields "module (id): message: element (id)" for each message, and nothing when
                // Messages is null or empty.
                yield return $"{ModuleName} ({ModuleID}): {message}: {ElementName} ({ElementID})";
            }
        }
    }
}
