namespace AlnoVik.UI
{
	// A device element with its serial number, as the users control pairs them.
	internal sealed class Pair<TFirst, TSecond>
	{
		public TFirst First { get; }
		public TSecond Second { get; }

		public Pair(TFirst first, TSecond second)
		{
			First = first;
			Second = second;
		}
	}
}
