/*
 * Read-only row for a rule link, copied from a JMRuleViewItem in its constructor. The caller
 * supplies IsCurrent, Description is set to "", a null TargetIcon becomes "", and Value takes the
 * source's Value1.
 */
using System;
using System.ComponentModel.DataAnnotations;
using GarraTix.Extenders;
using DBLayer;
using Map.Extensions.Extenders;
using System.Linq;
using static AutoGRAPH.Extensions.Localizer;
using AutoGRAPH.Extensions;

namespace Map.Extensions.Models
{
    public sealed class MRuleRuleLinkEditModel
	{
		public int ID { get; }
		public bool State { get; }
		public string Target { get; }
		public string TargetIcon { get; }
		public string Parameter { get; }
		public string Condition { get; }
		public string Description { get; }
		public bool IsCurrent { get; }
		public JMRuleViewItemParam Value { get; }

		/// <summary>
		/// Calling it from code is a compile error. The get-only properties keep their defaults
		/// when this constructor runs.
		/// </summary>
		[Obsolete("ONLY FOR DESERIALIZE", true)]
		public MRuleRuleLinkEditModel()
		{
		}

		public MRuleRuleLinkEditModel(JMRuleViewItem from, bool isCurrent)
		{
            ID = from.ID;
            Target = from.TargetName;
            State = from.State;
            Parameter = from.Parameter;
            Condition = from.Condition;
            TargetIcon = from.TargetIcon ?? "";
            Value = from.Value1;
			IsCurrent = isCurrent;
			Description = "";
		}
    }
}
