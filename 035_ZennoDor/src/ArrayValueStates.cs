using System.Collections.Generic;
using System.Drawing;
using GarraTix;

namespace ZennoDor {
	/// <summary>
	/// The state test of the on/off finders of ArrayOperations: isOn is true when a sample is in
	/// the state the finder looks for.
	/// </summary>
	internal interface IValue<T> {
		bool isOn(T value);
	}

	/// <summary>On: the sample holds a value (not the type's default; a string also not empty).</summary>
	internal sealed class OnValue<T> : IValue<T> {
		public bool isOn(T value) {
			return value is string text ? text.Length > 0 : !EqualityComparer<T>.Default.Equals(value, default(T));
		}
	}

	/// <summary>Off: the sample holds no value.</summary>
	internal sealed class OffValue<T> : IValue<T> {
		private readonly OnValue<T> on = new OnValue<T>();

		public bool isOn(T value) {
			return !on.isOn(value);
		}
	}

	internal sealed class ImageOnValue : IValue<Image> {
		public bool isOn(Image value) {
			return value != null;
		}
	}

	internal sealed class ImageOffValue : IValue<Image> {
		public bool isOn(Image value) {
			return value == null;
		}
	}

	/// <summary>A location is on when an address was found for it (as getAsDouble counts it).</summary>
	internal sealed class LocationOnValue : IValue<Location> {
		public bool isOn(Location value) {
			return value.HasAddress;
		}
	}

	internal sealed class LocationOffValue : IValue<Location> {
		public bool isOn(Location value) {
			return !value.HasAddress;
		}
	}
}
