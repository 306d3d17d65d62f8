/*
 * Holds one grid row per scanned file: the file name, its column names, an output path and its
 * ConvertMapToMp entry. The type and figure properties read and write that entry directly, while
 * the four column choices are kept in the row itself. ApplyColumnsFromMap copies saved choices in
 * when the row is built. ToDesignerLabel and the Get methods hand the choices back for saving, and
 * each of them accepts only a name present in columnNames.
 */
using Maler;
using System;
using System.Data;

namespace JallaDex.UI
{
    public partial class ConvertTypeMapForm
    {
        public class ImportMapParam
        {
            private string _fileName;
            private string _columnTypeFromDb;
            private string _columnName;
            private string _columnStreet;
            private string _columnNumber;

            /// <summary>
            /// The same object that Load found or created; editing type or figure in the grid
            /// changes it in place.
            /// </summary>
            internal Maler.ConvertMapToMp convertMap;
            internal string[] columnNames;
            /// <summary>
            /// Holds the output path built in Load, which is the source path with a .mp or .geo
            /// extension.
            /// </summary>
            internal string jsonPath;
            internal DataTable dataTable;
            internal bool isLoaded;


            internal ImportMapParam(string fileName, string[] columns, string convertFile, ConvertMapToMp convert)
            {
                this.FileName = fileName;
                this.convertMap = convert;
                this.columnNames = columns;
                this.jsonPath = convertFile;
                // The choices start empty, and ApplyColumnsFromMap overwrites only those whose
                // saved column exists.
                this.ColumnTypeFromDb = string.Empty;
                this.ColumnName = string.Empty;
                this.ColumnStreet = string.Empty;
                this.ColumnNumber = string.Empty;
            }

            public string FileName { get => _fileName; set => _fileName = value; }
            public int type { get => convertMap.TypeObject; set => convertMap.TypeObject = value; }
            public string ColumnTypeFromDb { get => _columnTypeFromDb; set => _columnTypeFromDb = value; }
            public TypeGeoObject figure { get => convertMap.TypeFigure; set => convertMap.TypeFigure = value; }
            public string ColumnName { get => _columnName; set => _columnName = value; }
            public string ColumnStreet { get => _columnStreet; set => _columnStreet = value; }
            public string ColumnNumber { get => _columnNumber; set => _columnNumber = value; }

            /// <summary>
            /// Returns null when there are no columns or the choice is not one of them, and
            /// SaveParams then adds no label. For example, with columns {"NAME","STREET"} and
            /// ColumnName "NAME" it returns a label for "NAME".
            /// </summary>
            internal DesignerLabelMp ToDesignerLabel()
            {
                if (columnNames == null) return null;
                if (Array.IndexOf(columnNames, ColumnName) != -1)
                {
                    return new DesignerLabelMp(this.ColumnName, string.Empty);
                }
                return null;
            }

            /// <summary>
            /// Returns the street choice only when it is among the file's columns; otherwise it
            /// returns an empty string.
            /// </summary>
            internal string GetStreet()
            {
                if (columnNames == null) return string.Empty;
                if (Array.IndexOf(columnNames, ColumnStreet) != -1)
                {
                    return ColumnStreet;
                }
                return string.Empty;
            }

            internal string GetNumber()
            {
                if (columnNames == null) return string.Empty;
                if (Array.IndexOf(columnNames, ColumnNumber) != -1)
                {
                    return ColumnNumber;
                }
                return string.Empty;
            }

            internal string GetTypeFromDb()
            {
                if (columnNames == null) return string.Empty;
                if (Array.IndexOf(columnNames, ColumnTypeFromDb) != -1)
                {
                    return ColumnTypeFromDb;
                }
                return string.Empty;
            }

            /// <summary>
            /// Only the first saved designer label is consulted. Each saved field is applied only
            /// when the file still has that column, so settings from a file whose columns changed
            /// are partly dropped.
            /// </summary>
            internal void ApplyColumnsFromMap()
            {
                if (columnNames == null) return;
                string label = string.Empty;
                if (convertMap.DesignerLabel.Count > 0)
                {
                    label = convertMap.DesignerLabel[0].FieldDb;
                }
                if (Array.IndexOf(columnNames, label) != -1)
                {
                    this.ColumnName = label;
                }
                if (Array.IndexOf(columnNames, convertMap.FieldDbStreet) != -1)
                {
                    this.ColumnStreet = convertMap.FieldDbStreet;
                }
                if (Array.IndexOf(columnNames, convertMap.FieldDbNumber) != -1)
                {
                    this.ColumnNumber = convertMap.FieldDbNumber;
                }
                if (Array.IndexOf(columnNames, convertMap.FieldDbTypeFromDb) != -1)
                {
                    this.ColumnTypeFromDb = convertMap.FieldDbTypeFromDb;
                }
            }
        }
    }
}
