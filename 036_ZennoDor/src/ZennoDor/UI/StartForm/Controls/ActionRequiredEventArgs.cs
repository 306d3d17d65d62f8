/*
 * Event data that carries one action string, fixed when the object is constructed.
 */
using System;

namespace ZennoDor.UI.StartForm.Controls
{
	public class ActionRequiredEventArgs : EventArgs
	{
		private readonly string _action;
		
		public string Action => _action;

		public ActionRequiredEventArgs(string action)
		{
			_action = action;
		}
	}
}
