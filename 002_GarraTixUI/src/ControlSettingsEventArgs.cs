/*
 * Immutable event data that carries a shell provider, the current and previously edited settings
 * objects, an element type and a Guid. All values are set once in the constructor and exposed
 * through private-setter properties.
 */
using System;

namespace GarraTix.UI
{
	public class ControlSettingsEventArgs : EventArgs
	{
		public IZennoDor ShellProvider
		{
			get;
			private set;
		}
		public object SettingsObject
		{
			get;
			private set;
		}
		public object PrevEditedSettingsObject
		{
			get;
			private set;
		}
		public ElementType Element
		{
			get;
			private set;
		}
		public Guid Guid
		{
			get;
			private set;
		}

		/// <summary>
		/// Stores each argument as given, with no null checks.
		/// </summary>
		public ControlSettingsEventArgs(GarraTix.IZennoDor shellProvider, object settingsObject, ElementType element, Guid guid, object prevEditedSettingsObject)
		{
			this.ShellProvider = (IZennoDor)shellProvider;
			this.SettingsObject = settingsObject;
			this.PrevEditedSettingsObject = prevEditedSettingsObject;
			this.Element = element;
			this.Guid = guid;
		}
	}
}
