/*
 * Holds the settings for one generated expression class: its name, return, parameter and exception
 * types, byte order, a set of offsets, compiler parameters and optional per-field parameters. The
 * constructor copies its arguments into fields and derives desktopMethod by prefixing the address
 * with "bj_". isCompiled and expressionSourcefile are never set by the constructor and stay
 * writable for later steps.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using ZennoDor.Classes;

internal sealed class ExpressionClassInfo
{
    internal readonly string expressionClassName;
    internal AssemblyCompilerParams parameters;
    internal readonly Dictionary<string, AssemblyCompilerParams> fields;
    internal readonly bool isFixedMember;
    internal Type returnDataType;
    internal Type parmDataType;
    internal Type exceptionType;
    internal bool isCompiled;
    internal string expressionSourcefile;
    internal bool isBigEndian;
    internal HashSet<int> offsetsFrequency;
    internal bool hasReturn;

    /// <summary>
    /// ParserDtoBuilder writes this same "C_" prefix as a literal when it names its DTO class.
    /// </summary>
    internal const string PrefixClassName = "C_";

    internal string desktopMethod { get; private set; }

    internal ExpressionClassInfo(string address, string className, Type returnType, Type parmType, Type exType, bool big,
        List<int> offsets, bool hasReturn, AssemblyCompilerParams parms,
        Dictionary<string, AssemblyCompilerParams> classFields = null, bool isFixedMember = false)
    {
        expressionClassName = className;
        desktopMethod = "bj_" + address;


        this.isFixedMember = isFixedMember;
        isBigEndian = big;
        returnDataType = returnType;
        parmDataType = parmType;
        this.hasReturn = hasReturn;
        this.exceptionType = exType;
        parameters = parms;
        // classFields defaults to null, so code reading fields must allow for null.
        fields = classFields;

        // A null offsets list leaves offsetsFrequency null, and duplicates collapse, e.g. [4, 4,
        // 8] becomes {4, 8}.
        if (offsets != null)
            offsetsFrequency = new HashSet<int>(offsets);
    }
}
