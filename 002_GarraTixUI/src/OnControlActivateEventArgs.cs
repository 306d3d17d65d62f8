/*
 * Event data carrying one arbitrary parameters object, read-only after construction.
 */
using System;

namespace GarraTix.UI
{
	public class OnControlActivateEventArgs : EventArgs
	{
		private object parameters;
		public object Parameters => parameters;

		public OnControlActivateEventArgs(object parameters)
		{
			this.parameters = parameters;
		}
	}
}
