namespace WebMapRSNET
{

	using Monitoring;

	// Интерфейс обработки правил.

	internal interface IRuleChecker
	{
		/// <summary>
		/// Hands out the next notification produced by rule checks.
		/// </summary>
		NotifyContainer Dequeue();
	}

}
