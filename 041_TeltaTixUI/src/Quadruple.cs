namespace TeltaTix.UI
{
	/// <summary>Four values of one pie slice: the activity's name, its seconds and its two colours.</summary>
	internal sealed class Quadruple<T1, T2, T3, T4>
	{
		public Quadruple(T1 first, T2 second, T3 third, T4 fourth)
		{
			First = first;
			Second = second;
			Third = third;
			Fourth = fourth;
		}

		public T1 First { get; }
		public T2 Second { get; }
		public T3 Third { get; }
		public T4 Fourth { get; }
	}
}
