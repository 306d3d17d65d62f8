using System;

namespace BrariNo
{
	/// <summary>
	/// An object rented from an IObjectPool; Dispose hands it back to the pool.
	/// </summary>
	public sealed class ObjectPoolItem<T> : IDisposable where T : class
	{
		private readonly Action<T> giveBack;

		public T Value { get; }

		public ObjectPoolItem(T value, Action<T> giveBack)
		{
			Value = value;
			this.giveBack = giveBack;
		}

		public void Dispose() => giveBack?.Invoke(Value);
	}
}
