/*
 * Holds which footer items are hidden, keyed by name.
 */
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Models
{
	public class JFooterState
	{
		public Dictionary<string, bool> Hidden { get; set; }

		public override string ToString()
		{
			// With Hidden null the whole chain is null and the result is just "Count: ".
			return "Count: " + Hidden?.Keys?.Count();
		}
	}
}
