/*
 * Defines two editor payloads: MRuleValue, a rule type with its text and icon, and MRuleEditor, an
 * id and unit with an array of targets.
 */
using AutoGRAPH.Extensions;
using DBLayer;
using Map.Extensions.Builders;
using Shared;

using D = DBLayer;
using AM = AutoGRAPHMonitor;
using Newtonsoft.Json.Linq;
using NLog;
using Newtonsoft.Json;
using GarraTix;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Bson;
using GarraTix.Classes;
using ZennoDor.Classes;

namespace Map.Extensions.Models
{
    public class MRuleValue : MRuleBase
    {
        public int id { get; set; }

        /// <summary>
        /// Stores the RuleType as its integer value. The constructor is internal, so only this
        /// assembly builds values.
        /// </summary>
        internal MRuleValue(AM.RuleType id, string text, string icon = null)
        {
            this.id = (int)id;
            this.text = text;
            imageUrl = icon;
        }
    }

    public class MRuleEditor
    {
        public int id { get; set; }
        public string unit { get; set; }
        public MRuleTargetEx[] items;
    }
}
