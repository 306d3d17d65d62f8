using System;

namespace GarraTix
{
	/// <summary>
	/// The interface a module works with the program through; each module gets its own.
	/// </summary>
	public interface IZennoDor
	{
		/// <summary>
		/// Sends a message (with a parameter) to the module of this interface.
		/// </summary>
		void SendMessage(object sender, string message, object parameter);

		Guid[] GetModulesGuidArray(Func<IAutoGRAPHModule, bool> filter);

		object ExecuteByAnotherProvider(Func<IZennoDor, object> method, Guid moduleGuid);
	}
}
