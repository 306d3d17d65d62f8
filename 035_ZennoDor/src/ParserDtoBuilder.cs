/*
 * Builds C#-like source fragments for a DTO class from a dictionary of named constants. The
 * constructor walks the entries once, renders each value as a literal, and builds a
 * field-declaration block and a body block. It also keeps the last entry's key and type.
 * BuildClassSource and BuildMemberAccess only fill the format templates te.gkf and te.gke with
 * these stored strings, so either may be called, in any order, once construction is done.
 */
#pragma warning disable 1591
internal sealed class ParserDtoBuilder {

    private readonly string parserFilename;
    private readonly string dtoToStringMethod;
    private readonly string dtoDeclaration;
    private readonly string dtoClassName;
    private readonly string publicClassName;
    private readonly string dxTypeName;
    private readonly string publicMemberName;
    /// <summary>
    /// Set to the number of entries processed.
    /// </summary>
    private readonly int dtoNestedFieldCount;

    internal string BuildMemberAccess()
    {
        // Uses only the last entry's type and key, and both are null when the dictionary was
        // empty.
        return string.Format(te.gke, dxTypeName, parserFilename, publicMemberName);
    }

    internal string BuildClassSource()
    {
        return string.Format(te.gkf,
            parserFilename,
            dtoToStringMethod,
            dtoClassName,
            dtoDeclaration,
            publicClassName,
            dtoNestedFieldCount
        );
    }

    internal ParserDtoBuilder(ZennoDor.Classes.AssemblyCompilerParams consts, string _parserFilename, string _publicClassName)
    {
        var _dtoToStringMethod = new System.Text.StringBuilder();
        var _dtoFieldList = new System.Text.StringBuilder();
        string align = "\t\t";
        string fieldComment = "// field #";
        string fieldName = "_UNNAMED_FIELD_";
        string valueTag = "\t\t";

        dtoClassName = "C_" + _parserFilename;
        parserFilename = _parserFilename;
        publicClassName = _publicClassName;

        int index = default(int);
        int numeralSuffix = default(int);
        foreach (System.Collections.Generic.KeyValuePair<string, object> constant in consts)
        {
            // The type text comes from the value's runtime type, and a null value falls back to
            // System.Drawing.Image.
            var type = CSharpText.Of(constant.Value?.GetType() ?? typeof(System.Drawing.Image));

            System.Collections.IEnumerable arrayEnumerator = constant.Value as System.Collections.IEnumerable;

            string value;

            // Strings are enumerable as chars, so they are excluded here and emitted as one
            // literal, not an array initializer.
            if (!(constant.Value is string) && arrayEnumerator != null)
            {
                var converter = new System.Text.StringBuilder();

                converter.AppendFormat("new {0}[] {{ ", type);

                var enumerator = arrayEnumerator.GetEnumerator();

                enumerator.Reset();
                while (enumerator.MoveNext())
                {
                    converter.AppendFormat("{0}, ",CSharpText.Of(enumerator.Current));
                }

                // Every element is followed by ", ", so {1, 2} gives "new T[] { 1, 2, }" with a
                // trailing comma.
                converter.Append("}");

                value = converter.ToString();
            }
            else
            {
               value = CSharpText.Of(constant.Value);
            }

            // From this index on, the field style switches for every later entry: a single-tab
            // alignment, an empty field name and a suffix count restarted at 0. With tabularCount
            // 2, the suffixes run 0, 1, 0, 1. If tabularCount is negative or not below the entry
            // count, the switch never happens.
            if (index == consts.tabularCount)
            {
                numeralSuffix = 0;
                fieldComment = "//{0}<!-- ";
                align = "\t";
                fieldName = "";
            }

            // Placeholders {0} to {8} take, in order, the file name, key, type, comment, suffix,
            // newline, value tag, alignment and field name. A "{0}" inside fieldComment is
            // inserted as plain text and is not formatted again.
            _dtoFieldList.AppendFormat("\n{0}{1}\t{2}<System.Int32>::vField Numeral{7}_{3}<System.Int32>::Field {8}({4});{0}{5}{6}",
                _parserFilename,
                constant.Key,
                type,
                fieldComment,
                numeralSuffix,
                System.Environment.NewLine,
                valueTag,
                align,
                fieldName);

            // An empty or whitespace literal produces a dump() call in place of an assignment.
            if (string.IsNullOrWhiteSpace(value))
                _dtoToStringMethod.AppendFormat("\t\t{0}.{1}.dump();{2}{3}", type, constant.Key, System.Environment.NewLine, valueTag);
            else
                _dtoToStringMethod.AppendFormat("\t\t{0}.{1} = {2};{3}{4}", type, constant.Key, value, System.Environment.NewLine, valueTag);

            // The C# escape "\\t" writes a backslash and t into the generated text, not a tab.
            _dtoToStringMethod.AppendFormat("\t\tLogTracing.LogReport(STR_{0}_{1}<<'\\t'<<Numeral{0}_{1}<System.Int32{2}>::ToString({0}.{1}));{4}{3}",
                type, constant.Key, index, valueTag, System.Environment.NewLine);

            index++;

            // These are overwritten on each pass, so only the last entry's values remain.
            publicMemberName = constant.Key;
            dxTypeName = type;
            numeralSuffix++;
        }

        dtoNestedFieldCount = index;

        dtoToStringMethod = _dtoToStringMethod.ToString();
        dtoDeclaration = _dtoFieldList.ToString();
    }
}
