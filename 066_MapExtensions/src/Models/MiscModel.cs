/*
 * Shape of an app manifest. It has description texts keyed by string and named parameters. Each
 * parameter has its own description texts, a data type string and optional validation rules.
 */
using System.Collections.Generic;

namespace Map.Extensions.Models
{
    public class AppManifest
    {
        public Dictionary<string, string> Description { get; set; }

        public Dictionary<string, AppManifestParam> Params { get; set; }
    }

    public class AppManifestParam
    {
        public Dictionary<string, string> Description { get; set; }
        public string DataType { get; set; }

        public AppManifestParamValidation Validation { get; set; }
    }

    public class AppManifestParamValidation
    {
        public bool Required { get; set; }
        /// <summary>
        /// Min and Max are nullable. Null means that bound is not set.
        /// </summary>
        public int? Min { get; set; }
        public int? Max { get; set; }
        public string Regex { get; set; }
    }
}
