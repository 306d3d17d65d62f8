// Stand-in for the vector map engine's conversion settings (Maler.ConvertMapToMp and its list), which
// no file of the code holds: how each source file of a vector map is converted to the engine's .mp
// form (its figure, object type and the table fields for labels, street, house number and type).
// Kept as JSON (Newtonsoft) or, the older form, as a text file of ';'-separated lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Maler
{
    /// <summary>A table field shown as a label on the map, with its caption.</summary>
    public class DesignerLabelMp
    {
        public string FieldDb { get; set; }
        public string Caption { get; set; }

        public DesignerLabelMp() { }

        public DesignerLabelMp(string fieldDb, string caption)
        {
            FieldDb = fieldDb;
            Caption = caption;
        }
    }

    /// <summary>The conversion of one source file.</summary>
    public class ConvertMapToMp
    {
        public string FileName { get; set; }
        public TypeGeoObject TypeFigure { get; set; }
        public int TypeObject { get; set; }
        public List<DesignerLabelMp> DesignerLabel { get; set; } = new List<DesignerLabelMp>();
        public string FieldDbTypeFromDb { get; set; } = string.Empty;
        public string FieldDbStreet { get; set; } = string.Empty;
        public string FieldDbNumber { get; set; } = string.Empty;

        public ConvertMapToMp() { }

        public ConvertMapToMp(string fileName, TypeGeoObject typeFigure, int typeObject)
        {
            FileName = fileName;
            TypeFigure = typeFigure;
            TypeObject = typeObject;
        }

        /// <summary>A copy with the file, figure and type; the fields start empty.</summary>
        public ConvertMapToMp(ConvertMapToMp source) : this(source.FileName, source.TypeFigure, source.TypeObject) { }

        public bool EqualsName(string fileName) => string.Equals(FileName, fileName, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// The older text form names a field by its column number: each such number becomes the
        /// name of that column of the file (a number out of range is dropped).
        /// </summary>
        public void ConvertIdx(string[] columns)
        {
            if (columns == null) return;
            string name(string field) => int.TryParse(field, out var i) ? (i >= 0 && i < columns.Length ? columns[i] : string.Empty) : field;
            foreach (var label in DesignerLabel)
                label.FieldDb = name(label.FieldDb);
            FieldDbTypeFromDb = name(FieldDbTypeFromDb);
            FieldDbStreet = name(FieldDbStreet);
            FieldDbNumber = name(FieldDbNumber);
        }
    }

    /// <summary>The outcome of reading or writing the settings.</summary>
    public class ConvertMapToMpResult
    {
        public bool IsError { get; set; }
        public string Message { get; set; }
        public ConvertMapToMpAll ConvertMapToMpAll { get; set; }
    }

    /// <summary>The conversions of all files of one map folder.</summary>
    public class ConvertMapToMpAll
    {
        public int Version { get; set; }
        public List<ConvertMapToMp> ConvertMapToMps { get; set; } = new List<ConvertMapToMp>();

        public ConvertMapToMpAll() { }

        public ConvertMapToMpAll(List<ConvertMapToMp> convertMapToMps, int version)
        {
            ConvertMapToMps = convertMapToMps;
            Version = version;
        }

        public static ConvertMapToMpResult LoadFromJson(string path) => Run(() => JsonConvert.DeserializeObject<ConvertMapToMpAll>(File.ReadAllText(path)));

        /// <summary>Lines "file;figure;type;label field;type field;street field;number field".</summary>
        public static ConvertMapToMpResult LoadFromTxt(string path) => Run(() => new ConvertMapToMpAll(
            File.ReadAllLines(path).Where(l => l.Trim().Length > 0).Select(l =>
            {
                var p = l.Split(';');
                var c = new ConvertMapToMp(p[0], (TypeGeoObject)Enum.Parse(typeof(TypeGeoObject), p[1], true), int.Parse(p[2]));
                string at(int i) => p.Length > i ? p[i] : string.Empty;
                if (at(3).Length > 0) c.DesignerLabel.Add(new DesignerLabelMp(at(3), string.Empty));
                c.FieldDbTypeFromDb = at(4);
                c.FieldDbStreet = at(5);
                c.FieldDbNumber = at(6);
                return c;
            }).ToList(), 0));

        public static ConvertMapToMpResult SaveToJson(ConvertMapToMpAll all, string path) => Run(() =>
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(all, Formatting.Indented));
            return all;
        });

        private static ConvertMapToMpResult Run(Func<ConvertMapToMpAll> job)
        {
            try
            {
                return new ConvertMapToMpResult { ConvertMapToMpAll = job() };
            }
            catch (Exception e)
            {
                return new ConvertMapToMpResult { IsError = true, Message = e.Message };
            }
        }
    }
}
