/*
 * Describes a tare step as a span from Start to End paired with one required reading; a null
 * reading throws ArgumentNullException.
 */
using System;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
	public class TareStep
	{
		public DateTime Start { get; private set; }
		public DateTime End { get; private set; }
		public TareGraphValue Value { get; private set; }

		public TareStep(DateTime start, DateTime end, TareGraphValue value)
		{
			Start = start;
			End = end;
			Value = value ?? throw new ArgumentNullException(nameof(value));
		}
	}
}
