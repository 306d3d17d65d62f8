/*
 * Turns a set of named field values into C# source text for one generated class. The constructor
 * walks the fields once and builds three things: field declarations, per-field accessor properties
 * and per-field setter methods. It also records the last non-null field. GenerateFullClass fills a
 * resource template with these pieces, and GenerateSelfBlock emits a property that reads that last
 * field.
 */
using GarraTix;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace ZennoDor.Classes
{
    internal sealed class AssemblyClassGenerator
    {
        readonly string ClassName;
        readonly string Fields;
        readonly string SetterMethodBody;
        readonly string SetterMethodName;

        readonly string internalClassPrefix;

        readonly string LastParmTypeName;
        readonly string LastParmName;

        readonly int FieldCount;

        internal AssemblyClassGenerator(AssemblyCompilerParams fields, string className, string internalClassPrefix)
        {
            this.internalClassPrefix = internalClassPrefix;
            ClassName = className;
            SetterMethodName = "Set_" + ClassName;
            var fieldsTextBuilder = new StringBuilder();
            var setterBodyBuilder = new StringBuilder();
            // i is the field's position among all fields and j is the case label in its setter;
            // before the tabular boundary the two are equal.
            int i = 0, j = 0;
            var startSetterBody = @"public static object ";
            var tabularSetter = "switch (index){";
            var endSetterBody = "}} default: { throw (new System.IndexOutOfRangeException(\"Not found \" + System.Environment.NewLine + Environment.StackTrace)); } }} }";
            foreach (var f in fields)
            {
                if (f.Value != null)
                {
                    var fieldType = f.Value.GetType().TypeName();
                    string val;
                    var e = f.Value as IEnumerable;//List<PAIR>
                    // Strings are kept out of this branch because they are IEnumerable too; other
                    // collections become an initializer such as new T{ 1, 2, } with each element
                    // rendered by AsString.
                    if (!(f.Value is string) && (e != null))
                    {
                        var ie = e.GetEnumerator();
                        var sb = new StringBuilder();
                        sb.AppendFormat(@"new {0}{{ ", fieldType);
                        ie.Reset();
                        while (ie.MoveNext())
                        {
                            sb.AppendFormat(@"{0}, ", ie.Current.AsString());
                        }
                        sb.Append("}" + AGStrings.C);
                        val = sb.ToString();
                    }
                    else
                        val = f.Value.AsString();
                    // Runs once, at the first non-null field whose position reaches tabularCount,
                    // and j restarts at zero there: with tabularCount 2 the field at i 2 gets j 0.
                    // Later setters return oParameters[index] and close with the short suffix
                    // instead of the throwing default.
                    if (i >= fields.tabularCount && endSetterBody != "}}")
                    {
                        //Добавились табличные поля
                        j = i - fields.tabularCount;
                        startSetterBody = @"public static ";
                        tabularSetter = "return oParameters[index];";
                        endSetterBody = "}}";
                    }
                    setterBodyBuilder.AppendFormat("{6}{3}{2} {1}Setter_{0}(object[] oParameters, int index) {{ {7}case {4}: {{ return (({0})oParameters[0]).{1}; }} {8}{5}",
                        className, f.Key, fieldType, startSetterBody, j, System.Environment.NewLine, "\t", tabularSetter, endSetterBody);
                    if (string.IsNullOrWhiteSpace(val))
                        fieldsTextBuilder.AppendFormat("{3}public {0} {1};{2}", fieldType, f.Key, System.Environment.NewLine, "\t");
                    else
                        fieldsTextBuilder.AppendFormat("{4}public {0} {1} = {2};{3}", fieldType, f.Key, val, System.Environment.NewLine, "\t");
                    // FieldN uses the position i, so N matches the field's place in the input even
                    // when earlier null fields were skipped.
                    fieldsTextBuilder.AppendFormat("{3}public {0} Field{2} => {1};{4}", fieldType, f.Key, i, "\t", System.Environment.NewLine);
                    LastParmTypeName = fieldType;
                    LastParmName = f.Key;
                }
                ++i;
                ++j;
            }
            FieldCount = i;
            Fields = fieldsTextBuilder.ToString();
            SetterMethodBody = setterBodyBuilder.ToString();
        }
        internal string GenerateSelfBlock()
        {
            // Uses the last non-null field seen by the constructor; if every value was null, the
            // type name and field name come out empty in the text.
            return string.Format("public object self {{ get {{ return ({0}){1}.{2}; }} }}", LastParmTypeName, ClassName, LastParmName);
        }
        internal string GenerateFullClass()
        {
            // Template slots: {0} class name, {1} field text, {2} Set_ method name, {3} setter
            // methods, {4} internal class prefix, {5} field count including null ones.
            return string.Format(Properties.Resources.TemplateSingleClass, ClassName, Fields, SetterMethodName, SetterMethodBody, this.internalClassPrefix, FieldCount);
        }
    }
}
