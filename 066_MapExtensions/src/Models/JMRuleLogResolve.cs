/*
 * Holds five public settable values, four strings and the integer ST, with no logic of its own.
 */
using AutoGRAPH.Extensions;
using DBLayer;
using DBLayer.Extenders;
using IxdeLin;

namespace Map.Extensions.Models
{
	public class JMRuleLogResolve
	{
		public string U { get; set; }
		public string IP { get; set; }
		public string T { get; set; }
		public string DT { get; set; }
		public int ST { get; set; }
	}
}
