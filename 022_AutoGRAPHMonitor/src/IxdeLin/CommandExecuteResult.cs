/*
 * Base result type carrying one error string; the parameterless constructor leaves Error null,
 * while derived types may set it.
 */
namespace IxdeLin
{
	public class CommandExecuteResult
	{
		private string error;

		public string Error
		{
			get
			{
				return error;
			}
			set
			{
				error = value;
			}
		}

		public CommandExecuteResult()
		{
		}

		public CommandExecuteResult(string error)
		{
			Error = error;
		}
	}
}
