/*
 * Tables of per-type delegates let callers read, change, summarise and interpolate a data array
 * held only as Array, by picking the entry for its element type. Every table has 13 entries in one
 * fixed order: bool, byte, int, long, double, DateTime, TimeSpan, Guid, Quadro<Guid>, string,
 * Image, Coordinates, Location. The aliases near the end index smoother by ReturnType, so its
 * Double and Coordinates values have to match those slots. Per-element entries take an index i,
 * and range entries scan b..e inclusive or a list of StatusStage rows. The integrate entries fill
 * a caller's integral buffer that the avg entries read, so integrate must run first on the same
 * range and axis.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using GarraTix;

namespace ZennoDor {
	/// <summary>
	/// All state is in static fields built by initializers in textual order. Where an operation
	/// does not fit a type, its slot returns a fixed empty value (MinValue, Empty, null or 0) or
	/// does nothing instead of being left null. Callers can therefore index any table with any type
	/// slot without a null check.
	/// </summary>
	public static class ArrayOperations {
		/// <summary>
		/// Threshold for TimeSpan gap markers: the negative of half the tick count of 1 January
		/// 2000, a very large negative span. summ for TimeSpan stops and returns TimeSpan.MinValue
		/// as soon as it meets a value below it. That catches the TimeSpan.MinValue that reset
		/// writes into gaps, while ordinary negative spans of everyday size are still summed.
		/// </summary>
		private static TimeSpan maxEmptyRun = -TimeSpan.FromTicks(new DateTime(2000, 1, 1).Ticks >> 1);

		/// <summary>
		/// Each slot wraps the untyped array in an ArrayOperator&lt;T&gt; whose T is the slot's
		/// type, so the slot chosen and the array's element type have to agree.
		/// </summary>
		internal static OperatorCreator[] operatorCreators = new OperatorCreator[13] {
				delegate(Array a) { return new ArrayOperator<bool>(a); },
				delegate(Array a) { return new ArrayOperator<byte>(a); },
				delegate(Array a) { return new ArrayOperator<int>(a); },
				delegate(Array a) { return new ArrayOperator<long>(a); },
				delegate(Array a) { return new ArrayOperator<double>(a); },
				delegate(Array a) { return new ArrayOperator<DateTime>(a); },
				delegate(Array a) { return new ArrayOperator<TimeSpan>(a); },
				delegate(Array a) { return new ArrayOperator<Guid>(a); },
				delegate(Array a) { return new ArrayOperator<Quadro<Guid>>(a); },
				delegate(Array a) { return new ArrayOperator<string>(a); },
				delegate(Array a) { return new ArrayOperator<Image>(a); },
				delegate(Array a) { return new ArrayOperator<Coordinates>(a); },
				delegate(Array a) { return new ArrayOperator<Location>(a); }
			};

		/// <summary>
		/// Adds v into a[i] in place and returns the new element, boxed. The bool slot ORs instead
		/// of adding. Integer sums wrap in an unchecked context: byte 250 plus 10 stores 4. v must
		/// box exactly the slot's type, because unboxing a boxed long as int throws
		/// InvalidCastException. The DateTime, Guid, Quadro, string, Image and Location slots leave
		/// the array untouched and return their empty value.
		/// </summary>
		internal static ArrayModifier[] add = new ArrayModifier[13] {
				delegate(Array a, object v, int i) { return ((bool[])a)[i] |= (bool)v; },
				delegate(Array a, object v, int i) { return ((byte[])a)[i] += (byte)v; },
				delegate(Array a, object v, int i) { return ((int[])a)[i] += (int)v; },
				delegate(Array a, object v, int i) { return ((long[])a)[i] += (long)v; },
				delegate(Array a, object v, int i) { return ((double[])a)[i] += (double)v; },
				delegate { return DateTime.MinValue; },
				delegate(Array a, object v, int i) { return ((TimeSpan[])a)[i] += (TimeSpan)v; },
				delegate { return Guid.Empty; },
				delegate { return Quadro<Guid>.Empty; },
				delegate { return null; },
				delegate { return null; },
				delegate(Array a, object v, int i) { return ((Coordinates[])a)[i] += (Coordinates)v; },
				delegate { return Location.Empty; }
			};

		/// <summary>
		/// Running-total form of add: a[i] += acc[0], then the new a[i] is copied back into the
		/// one-element acc. Calling it for i = 0, 1, 2 turns a into prefix sums. Example, int: a =
		/// {1, 2, 3} and acc = {0} give a = {1, 3, 6} and acc = {6}. Slots with no arithmetic only
		/// set acc[0] to their empty value and leave a alone.
		/// </summary>
		internal static ArrayAccumulator[] addTo = new ArrayAccumulator[13] {
				delegate(Array a, Array acc, int i) { ((bool[])acc)[0] = ((bool[])a)[i] |= ((bool[])acc)[0]; },
				delegate(Array a, Array acc, int i) { ((byte[])acc)[0] = ((byte[])a)[i] += ((byte[])acc)[0]; },
				delegate(Array a, Array acc, int i) { ((int[])acc)[0] = ((int[])a)[i] += ((int[])acc)[0]; },
				delegate(Array a, Array acc, int i) { ((long[])acc)[0] = ((long[])a)[i] += ((long[])acc)[0]; },
				delegate(Array a, Array acc, int i) { ((double[])acc)[0] = ((double[])a)[i] += ((double[])acc)[0]; },
				delegate(Array a, Array acc, int i) { ((DateTime[])acc)[0] = DateTime.MinValue; },
				delegate(Array a, Array acc, int i) { ((TimeSpan[])acc)[0] = ((TimeSpan[])a)[i] += ((TimeSpan[])acc)[0]; },
				delegate(Array a, Array acc, int i) { ((Guid[])acc)[0] = Guid.Empty; },
				delegate(Array a, Array acc, int i) { ((Quadro<Guid>[])acc)[0] = Quadro<Guid>.Empty; },
				delegate(Array a, Array acc, int i) { ((string[])acc)[0] = null; },
				delegate(Array a, Array acc, int i) { ((Image[])acc)[0] = null; },
				delegate(Array a, Array acc, int i) { ((Coordinates[])acc)[0] = ((Coordinates[])a)[i] += ((Coordinates[])acc)[0]; },
				delegate(Array a, Array acc, int i) { ((Location[])acc)[0] = Location.Empty; }
			};

		/// <summary>
		/// Like add, but the sum is clamped into [low, high] where those bounds are given, then
		/// written back and returned. The high test sits in the else branch of the low test, so
		/// when low &gt; high the low bound wins. TimeSpan bounds are in seconds. Example, int:
		/// a[i] = 8, v = 5, high = 10 stores 10. The byte slot casts the sum to byte before
		/// clamping, so 250 + 10 is already 4 when compared. bool and Coordinates ignore the
		/// bounds.
		/// </summary>
		internal static ArrayLimitedModifier[] addLimited = new ArrayLimitedModifier[13] {
				delegate(Array a, object v, double? low, double? high, int i) { return ((bool[])a)[i] |= (bool)v; },
				delegate(Array a, object v, double? low, double? high, int i) { byte r = (byte)(((byte[])a)[i] + (byte)v); if(low.HasValue && r < low.Value) r = (byte)low.Value; else if(high.HasValue && r > high.Value) r = (byte)high.Value; ((byte[])a)[i] = r; return r; },
				delegate(Array a, object v, double? low, double? high, int i) { int r = ((int[])a)[i] + (int)v; if(low.HasValue && r < low.Value) r = (int)low.Value; else if(high.HasValue && r > high.Value) r = (int)high.Value; ((int[])a)[i] = r; return r; },
				delegate(Array a, object v, double? low, double? high, int i) { long r = ((long[])a)[i] + (long)v; if(low.HasValue && r < low.Value) r = (long)low.Value; else if(high.HasValue && r > high.Value) r = (long)high.Value; ((long[])a)[i] = r; return r; },
				delegate(Array a, object v, double? low, double? high, int i) { double r = ((double[])a)[i] + (double)v; if(low.HasValue && r < low.Value) r = low.Value; else if(high.HasValue && r > high.Value) r = high.Value; ((double[])a)[i] = r; return r; },
				delegate { return DateTime.MinValue; },
				delegate(Array a, object v, double? low, double? high, int i) { TimeSpan r = ((TimeSpan[])a)[i] + (TimeSpan)v; if(low.HasValue && r.TotalSeconds < low.Value) r = TimeSpan.FromSeconds(low.Value); else if(high.HasValue && r.TotalSeconds > high.Value) r = TimeSpan.FromSeconds(high.Value); ((TimeSpan[])a)[i] = r; return r; },
				delegate { return Guid.Empty; },
				delegate { return Quadro<Guid>.Empty; },
				delegate { return null; },
				delegate { return null; },
				delegate(Array a, object v, double? low, double? high, int i) { return ((Coordinates[])a)[i] += (Coordinates)v; },
				delegate { return Location.Empty; }
			};

		/// <summary>
		/// Running clamped total: r = a[i] + acc[0] is clamped as in addLimited, then stored in
		/// both a[i] and acc[0]. The clamped value is what is carried forward, so a total that hit
		/// high restarts from high on the next step. Example, double, high = 10: a = {4, 4, 4} and
		/// acc = {0} give a = {4, 8, 10}.
		/// </summary>
		internal static ArrayLimitedAccumulator[] addLimitedTo = new ArrayLimitedAccumulator[13] {
				delegate(Array a, Array acc, double? low, double? high, int i) { ((bool[])acc)[0] = ((bool[])a)[i] |= ((bool[])acc)[0]; },
				delegate(Array a, Array acc, double? low, double? high, int i) { byte r = (byte)(((byte[])a)[i] + ((byte[])acc)[0]); if(low.HasValue && r < low.Value) r = (byte)low.Value; else if(high.HasValue && r > high.Value) r = (byte)high.Value; ((byte[])a)[i] = r; ((byte[])acc)[0] = r; },
				delegate(Array a, Array acc, double? low, double? high, int i) { int r = ((int[])a)[i] + ((int[])acc)[0]; if(low.HasValue && r < low.Value) r = (int)low.Value; else if(high.HasValue && r > high.Value) r = (int)high.Value; ((int[])a)[i] = r; ((int[])acc)[0] = r; },
				delegate(Array a, Array acc, double? low, double? high, int i) { long r = ((long[])a)[i] + ((long[])acc)[0]; if(low.HasValue && r < low.Value) r = (long)low.Value; else if(high.HasValue && r > high.Value) r = (long)high.Value; ((long[])a)[i] = r; ((long[])acc)[0] = r; },
				delegate(Array a, Array acc, double? low, double? high, int i) { double r = ((double[])a)[i] + ((double[])acc)[0]; if(low.HasValue && r < low.Value) r = low.Value; else if(high.HasValue && r > high.Value) r = high.Value; ((double[])a)[i] = r; ((double[])acc)[0] = r; },
				delegate(Array a, Array acc, double? low, double? high, int i) { ((DateTime[])acc)[0] = DateTime.MinValue; },
				delegate(Array a, Array acc, double? low, double? high, int i) { TimeSpan r = ((TimeSpan[])a)[i] + ((TimeSpan[])acc)[0]; if(low.HasValue && r.TotalSeconds < low.Value) r = TimeSpan.FromSeconds(low.Value); else if(high.HasValue && r.TotalSeconds > high.Value) r = TimeSpan.FromSeconds(high.Value); ((TimeSpan[])a)[i] = r; ((TimeSpan[])acc)[0] = r; },
				delegate(Array a, Array acc, double? low, double? high, int i) { ((Guid[])acc)[0] = Guid.Empty; },
				delegate(Array a, Array acc, double? low, double? high, int i) { ((Quadro<Guid>[])acc)[0] = Quadro<Guid>.Empty; },
				delegate(Array a, Array acc, double? low, double? high, int i) { ((string[])acc)[0] = null; },
				delegate(Array a, Array acc, double? low, double? high, int i) { ((Image[])acc)[0] = null; },
				delegate(Array a, Array acc, double? low, double? high, int i) { ((Coordinates[])acc)[0] = ((Coordinates[])a)[i] += ((Coordinates[])acc)[0]; },
				delegate(Array a, Array acc, double? low, double? high, int i) { ((Location[])acc)[0] = Location.Empty; }
			};

		/// <summary>
		/// Subtracts v from a[i] in place and, unlike add, returns the value a[i] held before. The
		/// bool slot uses XOR, so v = true flips the element. Example, int: a[i] = 10 and v = 3
		/// return 10 and leave 7 in the array. The same rule holds for v: it must box the slot's
		/// exact type.
		/// </summary>
		internal static ArrayModifier[] subtract = new ArrayModifier[13] {
				delegate(Array a, object v, int i) { bool old = ((bool[])a)[i]; ((bool[])a)[i] ^= (bool)v; return old; },
				delegate(Array a, object v, int i) { byte old = ((byte[])a)[i]; ((byte[])a)[i] -= (byte)v; return old; },
				delegate(Array a, object v, int i) { int old = ((int[])a)[i]; ((int[])a)[i] -= (int)v; return old; },
				delegate(Array a, object v, int i) { long old = ((long[])a)[i]; ((long[])a)[i] -= (long)v; return old; },
				delegate(Array a, object v, int i) { double old = ((double[])a)[i]; ((double[])a)[i] -= (double)v; return old; },
				delegate { return DateTime.MinValue; },
				delegate(Array a, object v, int i) { TimeSpan old = ((TimeSpan[])a)[i]; ((TimeSpan[])a)[i] -= (TimeSpan)v; return old; },
				delegate { return Guid.Empty; },
				delegate { return Quadro<Guid>.Empty; },
				delegate { return null; },
				delegate { return null; },
				delegate(Array a, object v, int i) { Coordinates old = ((Coordinates[])a)[i]; ((Coordinates[])a)[i] -= (Coordinates)v; return old; },
				delegate { return Location.Empty; }
			};

		/// <summary>
		/// Moving difference. Before the call acc[0] holds the previous element's original value;
		/// a[i] -= acc[0] runs, and acc[0] then takes a[i]'s original value for the next call.
		/// Walking i upward turns a into neighbour differences. Example, int: a = {5, 8, 12} and
		/// acc = {0} give a = {5, 3, 4} and acc = {12}. The first element is left as is only if acc
		/// starts at zero.
		/// </summary>
		internal static ArrayAccumulator[] subtractTo = new ArrayAccumulator[13] {
				delegate(Array a, Array acc, int i) { bool old = ((bool[])a)[i]; ((bool[])a)[i] ^= ((bool[])acc)[0]; ((bool[])acc)[0] = old; },
				delegate(Array a, Array acc, int i) { byte old = ((byte[])a)[i]; ((byte[])a)[i] -= ((byte[])acc)[0]; ((byte[])acc)[0] = old; },
				delegate(Array a, Array acc, int i) { int old = ((int[])a)[i]; ((int[])a)[i] -= ((int[])acc)[0]; ((int[])acc)[0] = old; },
				delegate(Array a, Array acc, int i) { long old = ((long[])a)[i]; ((long[])a)[i] -= ((long[])acc)[0]; ((long[])acc)[0] = old; },
				delegate(Array a, Array acc, int i) { double old = ((double[])a)[i]; ((double[])a)[i] -= ((double[])acc)[0]; ((double[])acc)[0] = old; },
				delegate(Array a, Array acc, int i) { ((DateTime[])acc)[0] = DateTime.MinValue; },
				delegate(Array a, Array acc, int i) { TimeSpan old = ((TimeSpan[])a)[i]; ((TimeSpan[])a)[i] -= ((TimeSpan[])acc)[0]; ((TimeSpan[])acc)[0] = old; },
				delegate(Array a, Array acc, int i) { ((Guid[])acc)[0] = Guid.Empty; },
				delegate(Array a, Array acc, int i) { ((Quadro<Guid>[])acc)[0] = Quadro<Guid>.Empty; },
				delegate(Array a, Array acc, int i) { ((string[])acc)[0] = null; },
				delegate(Array a, Array acc, int i) { ((Image[])acc)[0] = null; },
				delegate(Array a, Array acc, int i) { Coordinates old = ((Coordinates[])a)[i]; ((Coordinates[])a)[i] -= ((Coordinates[])acc)[0]; ((Coordinates[])acc)[0] = old; },
				delegate(Array a, Array acc, int i) { ((Location[])acc)[0] = Location.Empty; }
			};

		/// <summary>
		/// Rate per second from the stored earlier reading v to a[e], over the time from udt[b] to
		/// udt[e]. Equal timestamps return 0 rather than dividing by zero. If udt[b] is later than
		/// udt[e], dt and the sign flip. bool counts as 1 or 0, and DateTime and TimeSpan
		/// differences are taken in seconds. Example, int: v = 10 and a[e] = 40, 15 s apart, give
		/// 2. Slots from Guid onward return 0.
		/// </summary>
		internal static ArrayRateGetter[] rate = new ArrayRateGetter[13] {
				delegate(Array a, object v, int b, int e, DateTime[] udt) { if(udt[e] == udt[b]) return 0d; double dt = (udt[e] - udt[b]).TotalSeconds; return ((((bool[])a)[e] ? 1 : 0) - ((bool)v ? 1 : 0)) / dt; },
				delegate(Array a, object v, int b, int e, DateTime[] udt) { if(udt[e] == udt[b]) return 0d; double dt = (udt[e] - udt[b]).TotalSeconds; return (((byte[])a)[e] - (byte)v) / dt; },
				delegate(Array a, object v, int b, int e, DateTime[] udt) { if(udt[e] == udt[b]) return 0d; double dt = (udt[e] - udt[b]).TotalSeconds; return (((int[])a)[e] - (int)v) / dt; },
				delegate(Array a, object v, int b, int e, DateTime[] udt) { if(udt[e] == udt[b]) return 0d; double dt = (udt[e] - udt[b]).TotalSeconds; return (((long[])a)[e] - (long)v) / dt; },
				delegate(Array a, object v, int b, int e, DateTime[] udt) { if(udt[e] == udt[b]) return 0d; double dt = (udt[e] - udt[b]).TotalSeconds; return (((double[])a)[e] - (double)v) / dt; },
				delegate(Array a, object v, int b, int e, DateTime[] udt) { if(udt[e] == udt[b]) return 0d; double dt = (udt[e] - udt[b]).TotalSeconds; return (((DateTime[])a)[e] - (DateTime)v).TotalSeconds / dt; },
				delegate(Array a, object v, int b, int e, DateTime[] udt) { if(udt[e] == udt[b]) return 0d; double dt = (udt[e] - udt[b]).TotalSeconds; return (((TimeSpan[])a)[e] - (TimeSpan)v).TotalSeconds / dt; },
				delegate { return 0d; },
				delegate { return 0d; },
				delegate { return 0d; },
				delegate { return 0d; },
				delegate { return 0d; },
				delegate { return 0d; }
			};

		/// <summary>
		/// Change from a[b] to a[e], boxed in the type the subtraction yields. byte and bool give
		/// int, so 50 minus 200 is -150 and not a wrapped byte. DateTime gives TimeSpan, and
		/// Coordinates uses its own minus operator. ssArr and status are not read.
		/// </summary>
		internal static ArraySummator[] diff = new ArraySummator[13] {
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return (((bool[])a)[e] ? 1 : 0) - (((bool[])a)[b] ? 1 : 0); },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return ((byte[])a)[e] - ((byte[])a)[b]; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return ((int[])a)[e] - ((int[])a)[b]; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return ((long[])a)[e] - ((long[])a)[b]; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return ((double[])a)[e] - ((double[])a)[b]; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return ((DateTime[])a)[e] - ((DateTime[])a)[b]; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return ((TimeSpan[])a)[e] - ((TimeSpan[])a)[b]; },
				delegate { return Guid.Empty; },
				delegate { return Quadro<Guid>.Empty; },
				delegate { return null; },
				delegate { return null; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return ((Coordinates[])a)[e] - ((Coordinates[])a)[b]; },
				delegate { return Location.Empty; }
			};

		/// <summary>
		/// Stores the boxed v at a[i]. v must box exactly the slot's type, so an int passed to the
		/// long slot throws InvalidCastException. A null v is stored as is for string and Image,
		/// while unboxing null for a value-type slot throws NullReferenceException.
		/// </summary>
		public static ArraySetter[] set = new ArraySetter[13] {
				delegate(Array a, object v, int i) { ((bool[])a)[i] = (bool)v; },
				delegate(Array a, object v, int i) { ((byte[])a)[i] = (byte)v; },
				delegate(Array a, object v, int i) { ((int[])a)[i] = (int)v; },
				delegate(Array a, object v, int i) { ((long[])a)[i] = (long)v; },
				delegate(Array a, object v, int i) { ((double[])a)[i] = (double)v; },
				delegate(Array a, object v, int i) { ((DateTime[])a)[i] = (DateTime)v; },
				delegate(Array a, object v, int i) { ((TimeSpan[])a)[i] = (TimeSpan)v; },
				delegate(Array a, object v, int i) { ((Guid[])a)[i] = (Guid)v; },
				delegate(Array a, object v, int i) { ((Quadro<Guid>[])a)[i] = (Quadro<Guid>)v; },
				delegate(Array a, object v, int i) { ((string[])a)[i] = (string)v; },
				delegate(Array a, object v, int i) { ((Image[])a)[i] = (Image)v; },
				delegate(Array a, object v, int i) { ((Coordinates[])a)[i] = (Coordinates)v; },
				delegate(Array a, object v, int i) { ((Location[])a)[i] = (Location)v; }
			};

		/// <summary>
		/// Reads a[i] boxed as its own type; the counterpart of set.
		/// </summary>
		public static ArrayGetter[] get = new ArrayGetter[13] {
				delegate(Array a, int i) { return ((bool[])a)[i]; },
				delegate(Array a, int i) { return ((byte[])a)[i]; },
				delegate(Array a, int i) { return ((int[])a)[i]; },
				delegate(Array a, int i) { return ((long[])a)[i]; },
				delegate(Array a, int i) { return ((double[])a)[i]; },
				delegate(Array a, int i) { return ((DateTime[])a)[i]; },
				delegate(Array a, int i) { return ((TimeSpan[])a)[i]; },
				delegate(Array a, int i) { return ((Guid[])a)[i]; },
				delegate(Array a, int i) { return ((Quadro<Guid>[])a)[i]; },
				delegate(Array a, int i) { return ((string[])a)[i]; },
				delegate(Array a, int i) { return ((Image[])a)[i]; },
				delegate(Array a, int i) { return ((Coordinates[])a)[i]; },
				delegate(Array a, int i) { return ((Location[])a)[i]; }
			};

		/// <summary>
		/// Reads a[i] as a long. Integers come through unchanged, and double is truncated toward
		/// zero: 2.9 gives 2 and -2.9 gives -2. TimeSpan becomes whole seconds, truncated, so 90.7
		/// s gives 90. DateTime always gives 0. Guid, Quadro, string, Image, Coordinates and
		/// Location give 1 when set and 0 when empty.
		/// </summary>
		internal static ArrayGetterAsLong[] getAsLong = new ArrayGetterAsLong[13] {
				delegate(Array a, int i) { return ((bool[])a)[i] ? 1L : 0L; },
				delegate(Array a, int i) { return ((byte[])a)[i]; },
				delegate(Array a, int i) { return ((int[])a)[i]; },
				delegate(Array a, int i) { return ((long[])a)[i]; },
				delegate(Array a, int i) { return (long)((double[])a)[i]; },
				delegate(Array a, int i) { return 0L; },
				delegate(Array a, int i) { return (long)((TimeSpan[])a)[i].TotalSeconds; },
				delegate(Array a, int i) { return ((Guid[])a)[i] == Guid.Empty ? 0L : 1L; },
				delegate(Array a, int i) { return ((Quadro<Guid>[])a)[i] == Quadro<Guid>.Empty ? 0L : 1L; },
				delegate(Array a, int i) { return string.IsNullOrEmpty(((string[])a)[i]) ? 0L : 1L; },
				delegate(Array a, int i) { return ((Image[])a)[i] == null ? 0L : 1L; },
				delegate(Array a, int i) { return ((Coordinates[])a)[i] == Coordinates.Empty ? 0L : 1L; },
				delegate(Array a, int i) { return ((Location[])a)[i].HasAddress ? 1L : 0L; }
			};

		/// <summary>
		/// Same mapping as getAsLong but without truncation: TimeSpan gives fractional seconds,
		/// presence-type slots give 1 or 0, and DateTime gives 0.
		/// </summary>
		public static ArrayGetterAsDouble[] getAsDouble = new ArrayGetterAsDouble[13] {
				delegate(Array a, int i) { return ((bool[])a)[i] ? 1d : 0d; },
				delegate(Array a, int i) { return ((byte[])a)[i]; },
				delegate(Array a, int i) { return ((int[])a)[i]; },
				delegate(Array a, int i) { return ((long[])a)[i]; },
				delegate(Array a, int i) { return ((double[])a)[i]; },
				delegate(Array a, int i) { return 0d; },
				delegate(Array a, int i) { return ((TimeSpan[])a)[i].TotalSeconds; },
				delegate(Array a, int i) { return ((Guid[])a)[i] == Guid.Empty ? 0d : 1d; },
				delegate(Array a, int i) { return ((Quadro<Guid>[])a)[i] == Quadro<Guid>.Empty ? 0d : 1d; },
				delegate(Array a, int i) { return string.IsNullOrEmpty(((string[])a)[i]) ? 0d : 1d; },
				delegate(Array a, int i) { return ((Image[])a)[i] == null ? 0d : 1d; },
				delegate(Array a, int i) { return ((Coordinates[])a)[i] == Coordinates.Empty ? 0d : 1d; },
				delegate(Array a, int i) { return ((Location[])a)[i].HasAddress ? 1d : 0d; }
			};

		/// <summary>
		/// a[e] minus a[b] as a double. Integer slots convert the earlier value to double before
		/// subtracting, so the result cannot wrap. DateTime and TimeSpan differences are in hours,
		/// not in seconds as in rate: two DateTimes 90 minutes apart give 1.5. Slots from Guid
		/// onward give 0.
		/// </summary>
		public static ArrayDifferAsDouble[] getDiffAsDouble = new ArrayDifferAsDouble[13] {
				delegate(Array a, int b, int e) { return (((bool[])a)[e] ? 1d : 0d) - (((bool[])a)[b] ? 1d : 0d); },
				delegate(Array a, int b, int e) { return ((byte[])a)[e] - (double)((byte[])a)[b]; },
				delegate(Array a, int b, int e) { return ((int[])a)[e] - (double)((int[])a)[b]; },
				delegate(Array a, int b, int e) { return ((long[])a)[e] - (double)((long[])a)[b]; },
				delegate(Array a, int b, int e) { return ((double[])a)[e] - ((double[])a)[b]; },
				delegate(Array a, int b, int e) { return (((DateTime[])a)[e] - ((DateTime[])a)[b]).TotalHours; },
				delegate(Array a, int b, int e) { return (((TimeSpan[])a)[e] - ((TimeSpan[])a)[b]).TotalHours; },
				delegate(Array a, int b, int e) { return 0d; },
				delegate(Array a, int b, int e) { return 0d; },
				delegate(Array a, int b, int e) { return 0d; },
				delegate(Array a, int b, int e) { return 0d; },
				delegate(Array a, int b, int e) { return 0d; },
				delegate(Array a, int b, int e) { return 0d; }
			};

		/// <summary>
		/// Smallest value over b..e or over the StatusStage rows, boxed. double goes through
		/// arrayMinDouble so that NaN and infinities are skipped. bool compares false below true,
		/// and Guid, Quadro and string use their own CompareTo. Image, Coordinates and Location
		/// return null.
		/// </summary>
		public static ArrayFinder[] min = new ArrayFinder[13] {
				arrayMin<bool>, arrayMin<byte>, arrayMin<int>, arrayMin<long>, arrayMinDouble,
				arrayMin<DateTime>, arrayMin<TimeSpan>, arrayMin<Guid>, arrayMin<Quadro<Guid>>, arrayMin<string>,
				delegate { return null; },
				delegate { return null; },
				delegate { return null; }
			};

		/// <summary>
		/// Mirror of min, keeping the largest value with the same per-type choices.
		/// </summary>
		public static ArrayFinder[] max = new ArrayFinder[13] {
				arrayMax<bool>, arrayMax<byte>, arrayMax<int>, arrayMax<long>, arrayMaxDouble,
				arrayMax<DateTime>, arrayMax<TimeSpan>, arrayMax<Guid>, arrayMax<Quadro<Guid>>, arrayMax<string>,
				delegate { return null; },
				delegate { return null; },
				delegate { return null; }
			};

		/// <summary>
		/// Time-weighted mean read from the buffer filled by the matching integrate entry:
		/// (integral[e] - integral[b]) / (axis[e] - axis[b]). integrate writes only
		/// integral[b+1..e], so integral[b] is whatever the caller left there. Numeric slots return
		/// the raw double, so an axis span of zero yields NaN or infinity. The TimeSpan slot turns
		/// such a result into TimeSpan.Zero and otherwise reads the quotient as seconds. Example:
		/// integral 0 to 300 over axis 0 to 60 gives 5.
		/// </summary>
		internal static ArrayFinder[] avg = new ArrayFinder[13] {
				integralAverage, integralAverage, integralAverage, integralAverage, integralAverage,
				delegate { return DateTime.MinValue; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) { double v = (integral[e] - integral[b]) / (axis[e] - axis[b]); return double.IsInfinity(v) || double.IsNaN(v) ? TimeSpan.Zero : TimeSpan.FromSeconds(v); },
				delegate { return Guid.Empty; },
				delegate { return Quadro<Guid>.Empty; },
				delegate { return null; },
				delegate { return null; },
				delegate { return Coordinates.Empty; },
				delegate { return null; }
			};

		/// <summary>
		/// Fills integral[b+1..e] with the running integral of the values over axis and returns a
		/// fixed dummy (0f, TimeSpan.Zero or an empty value). The useful output is the buffer.
		/// DeviceParameterKind chooses the rule, as traced in integrateBool and integrateByte.
		/// </summary>
		internal static ArrayFinder[] integrate = new ArrayFinder[13] {
				integrateBool, integrateByte, integrateInt, integrateLong, integrateDouble,
				delegate { return DateTime.MinValue; },
				integrateTimeSpan,
				delegate { return Guid.Empty; },
				delegate { return Quadro<Guid>.Empty; },
				delegate { return null; },
				delegate { return null; },
				delegate { return Coordinates.Empty; },
				delegate { return null; }
			};

		/// <summary>
		/// Local time of the first matching sample. The second type argument supplies the isOn test
		/// that findFirst applies; Image and Location have their own test types. The index steps
		/// back one sample for On_Off kinds.
		/// </summary>
		internal static ArrayFinder[] firstOn = new ArrayFinder[13] {
				firstOnTime<bool, OnValue<bool>>, firstOnTime<byte, OnValue<byte>>, firstOnTime<int, OnValue<int>>, firstOnTime<long, OnValue<long>>,
				firstOnTime<double, OnValue<double>>, firstOnTime<DateTime, OnValue<DateTime>>, firstOnTime<TimeSpan, OnValue<TimeSpan>>,
				firstOnTime<Guid, OnValue<Guid>>, firstOnTime<Quadro<Guid>, OnValue<Quadro<Guid>>>, firstOnTime<string, OnValue<string>>,
				firstOnTime<Image, ImageOnValue>, firstOnTime<Coordinates, OnValue<Coordinates>>, firstOnTime<Location, LocationOnValue>
			};

		/// <summary>
		/// Same search with the OffValue tests. It uses shiftsStartAll, so Alarm, Alarm_2 and
		/// Mecha_Triple kinds also step back one sample, not only On_Off kinds.
		/// </summary>
		internal static ArrayFinder[] firstOff = new ArrayFinder[13] {
				firstOffTime<bool, OffValue<bool>>, firstOffTime<byte, OffValue<byte>>, firstOffTime<int, OffValue<int>>, firstOffTime<long, OffValue<long>>,
				firstOffTime<double, OffValue<double>>, firstOffTime<DateTime, OffValue<DateTime>>, firstOffTime<TimeSpan, OffValue<TimeSpan>>,
				firstOffTime<Guid, OffValue<Guid>>, firstOffTime<Quadro<Guid>, OffValue<Quadro<Guid>>>, firstOffTime<string, OffValue<string>>,
				firstOffTime<Image, ImageOffValue>, firstOffTime<Coordinates, OffValue<Coordinates>>, firstOffTime<Location, LocationOffValue>
			};

		/// <summary>
		/// Same index as firstOn, but returns arrays.run at that index instead of a time, or 0 when
		/// there is no run array.
		/// </summary>
		public static ArrayFinder[] firstOnDist = new ArrayFinder[13] {
				firstOnRun<bool, OnValue<bool>>, firstOnRun<byte, OnValue<byte>>, firstOnRun<int, OnValue<int>>, firstOnRun<long, OnValue<long>>,
				firstOnRun<double, OnValue<double>>, firstOnRun<DateTime, OnValue<DateTime>>, firstOnRun<TimeSpan, OnValue<TimeSpan>>,
				firstOnRun<Guid, OnValue<Guid>>, firstOnRun<Quadro<Guid>, OnValue<Quadro<Guid>>>, firstOnRun<string, OnValue<string>>,
				firstOnRun<Image, ImageOnValue>, firstOnRun<Coordinates, OnValue<Coordinates>>, firstOnRun<Location, LocationOnValue>
			};

		/// <summary>
		/// Same index as firstOff, returning arrays.run there, or 0 without a run array.
		/// </summary>
		public static ArrayFinder[] firstOffDist = new ArrayFinder[13] {
				firstOffRun<bool, OffValue<bool>>, firstOffRun<byte, OffValue<byte>>, firstOffRun<int, OffValue<int>>, firstOffRun<long, OffValue<long>>,
				firstOffRun<double, OffValue<double>>, firstOffRun<DateTime, OffValue<DateTime>>, firstOffRun<TimeSpan, OffValue<TimeSpan>>,
				firstOffRun<Guid, OffValue<Guid>>, firstOffRun<Quadro<Guid>, OffValue<Quadro<Guid>>>, firstOffRun<string, OffValue<string>>,
				firstOffRun<Image, ImageOffValue>, firstOffRun<Coordinates, OffValue<Coordinates>>, firstOffRun<Location, LocationOffValue>
			};

		/// <summary>
		/// Local time at the index found by findLast. The index steps forward one sample for Alarm,
		/// Mecha_Triple and On_Event kinds.
		/// </summary>
		internal static ArrayFinder[] lastOn = new ArrayFinder[13] {
				lastOnTime<bool, OnValue<bool>>, lastOnTime<byte, OnValue<byte>>, lastOnTime<int, OnValue<int>>, lastOnTime<long, OnValue<long>>,
				lastOnTime<double, OnValue<double>>, lastOnTime<DateTime, OnValue<DateTime>>, lastOnTime<TimeSpan, OnValue<TimeSpan>>,
				lastOnTime<Guid, OnValue<Guid>>, lastOnTime<Quadro<Guid>, OnValue<Quadro<Guid>>>, lastOnTime<string, OnValue<string>>,
				lastOnTime<Image, ImageOnValue>, lastOnTime<Coordinates, OnValue<Coordinates>>, lastOnTime<Location, LocationOnValue>
			};

		/// <summary>
		/// Like lastOn, but the index steps forward only for On_Event kinds.
		/// </summary>
		internal static ArrayFinder[] lastOff = new ArrayFinder[13] {
				lastOffTime<bool, OffValue<bool>>, lastOffTime<byte, OffValue<byte>>, lastOffTime<int, OffValue<int>>, lastOffTime<long, OffValue<long>>,
				lastOffTime<double, OffValue<double>>, lastOffTime<DateTime, OffValue<DateTime>>, lastOffTime<TimeSpan, OffValue<TimeSpan>>,
				lastOffTime<Guid, OffValue<Guid>>, lastOffTime<Quadro<Guid>, OffValue<Quadro<Guid>>>, lastOffTime<string, OffValue<string>>,
				lastOffTime<Image, ImageOffValue>, lastOffTime<Coordinates, OffValue<Coordinates>>, lastOffTime<Location, LocationOffValue>
			};

		/// <summary>
		/// lastOn's index, returning arrays.run there, or 0 without a run array.
		/// </summary>
		internal static ArrayFinder[] lastOnDist = new ArrayFinder[13] {
				lastOnRun<bool, OnValue<bool>>, lastOnRun<byte, OnValue<byte>>, lastOnRun<int, OnValue<int>>, lastOnRun<long, OnValue<long>>,
				lastOnRun<double, OnValue<double>>, lastOnRun<DateTime, OnValue<DateTime>>, lastOnRun<TimeSpan, OnValue<TimeSpan>>,
				lastOnRun<Guid, OnValue<Guid>>, lastOnRun<Quadro<Guid>, OnValue<Quadro<Guid>>>, lastOnRun<string, OnValue<string>>,
				lastOnRun<Image, ImageOnValue>, lastOnRun<Coordinates, OnValue<Coordinates>>, lastOnRun<Location, LocationOnValue>
			};

		/// <summary>
		/// lastOff's index, returning arrays.run there, or 0 without a run array.
		/// </summary>
		internal static ArrayFinder[] lastOffDist = new ArrayFinder[13] {
				lastOffRun<bool, OffValue<bool>>, lastOffRun<byte, OffValue<byte>>, lastOffRun<int, OffValue<int>>, lastOffRun<long, OffValue<long>>,
				lastOffRun<double, OffValue<double>>, lastOffRun<DateTime, OffValue<DateTime>>, lastOffRun<TimeSpan, OffValue<TimeSpan>>,
				lastOffRun<Guid, OffValue<Guid>>, lastOffRun<Quadro<Guid>, OffValue<Quadro<Guid>>>, lastOffRun<string, OffValue<string>>,
				lastOffRun<Image, ImageOffValue>, lastOffRun<Coordinates, OffValue<Coordinates>>, lastOffRun<Location, LocationOffValue>
			};

		/// <summary>
		/// Shortest uninterrupted stretch of on samples, measured in udt time; minDuration shows
		/// how stretch ends are widened.
		/// </summary>
		internal static ArrayFinder[] minOnDuration = new ArrayFinder[13] {
				minDuration<bool, OnValue<bool>>, minDuration<byte, OnValue<byte>>, minDuration<int, OnValue<int>>, minDuration<long, OnValue<long>>,
				minDuration<double, OnValue<double>>, minDuration<DateTime, OnValue<DateTime>>, minDuration<TimeSpan, OnValue<TimeSpan>>,
				minDuration<Guid, OnValue<Guid>>, minDuration<Quadro<Guid>, OnValue<Quadro<Guid>>>, minDuration<string, OnValue<string>>,
				minDuration<Image, ImageOnValue>, minDuration<Coordinates, OnValue<Coordinates>>, minDuration<Location, LocationOnValue>
			};

		/// <summary>
		/// Shortest stretch under the OffValue tests.
		/// </summary>
		internal static ArrayFinder[] minOffDuration = new ArrayFinder[13] {
				minDuration<bool, OffValue<bool>>, minDuration<byte, OffValue<byte>>, minDuration<int, OffValue<int>>, minDuration<long, OffValue<long>>,
				minDuration<double, OffValue<double>>, minDuration<DateTime, OffValue<DateTime>>, minDuration<TimeSpan, OffValue<TimeSpan>>,
				minDuration<Guid, OffValue<Guid>>, minDuration<Quadro<Guid>, OffValue<Quadro<Guid>>>, minDuration<string, OffValue<string>>,
				minDuration<Image, ImageOffValue>, minDuration<Coordinates, OffValue<Coordinates>>, minDuration<Location, LocationOffValue>
			};

		/// <summary>
		/// Longest stretch of on samples in time.
		/// </summary>
		internal static ArrayFinder[] maxOnDuration = new ArrayFinder[13] {
				maxDuration<bool, OnValue<bool>>, maxDuration<byte, OnValue<byte>>, maxDuration<int, OnValue<int>>, maxDuration<long, OnValue<long>>,
				maxDuration<double, OnValue<double>>, maxDuration<DateTime, OnValue<DateTime>>, maxDuration<TimeSpan, OnValue<TimeSpan>>,
				maxDuration<Guid, OnValue<Guid>>, maxDuration<Quadro<Guid>, OnValue<Quadro<Guid>>>, maxDuration<string, OnValue<string>>,
				maxDuration<Image, ImageOnValue>, maxDuration<Coordinates, OnValue<Coordinates>>, maxDuration<Location, LocationOnValue>
			};

		/// <summary>
		/// Longest stretch under the OffValue tests.
		/// </summary>
		internal static ArrayFinder[] maxOffDuration = new ArrayFinder[13] {
				maxDuration<bool, OffValue<bool>>, maxDuration<byte, OffValue<byte>>, maxDuration<int, OffValue<int>>, maxDuration<long, OffValue<long>>,
				maxDuration<double, OffValue<double>>, maxDuration<DateTime, OffValue<DateTime>>, maxDuration<TimeSpan, OffValue<TimeSpan>>,
				maxDuration<Guid, OffValue<Guid>>, maxDuration<Quadro<Guid>, OffValue<Quadro<Guid>>>, maxDuration<string, OffValue<string>>,
				maxDuration<Image, ImageOffValue>, maxDuration<Coordinates, OffValue<Coordinates>>, maxDuration<Location, LocationOffValue>
			};

		/// <summary>
		/// Mean stretch length of on samples; null when there is none.
		/// </summary>
		internal static ArrayFinder[] avgOnDuration = new ArrayFinder[13] {
				avgDuration<bool, OnValue<bool>>, avgDuration<byte, OnValue<byte>>, avgDuration<int, OnValue<int>>, avgDuration<long, OnValue<long>>,
				avgDuration<double, OnValue<double>>, avgDuration<DateTime, OnValue<DateTime>>, avgDuration<TimeSpan, OnValue<TimeSpan>>,
				avgDuration<Guid, OnValue<Guid>>, avgDuration<Quadro<Guid>, OnValue<Quadro<Guid>>>, avgDuration<string, OnValue<string>>,
				avgDuration<Image, ImageOnValue>, avgDuration<Coordinates, OnValue<Coordinates>>, avgDuration<Location, LocationOnValue>
			};

		/// <summary>
		/// Mean stretch length under the OffValue tests; null when there is none.
		/// </summary>
		internal static ArrayFinder[] avgOffDuration = new ArrayFinder[13] {
				avgDuration<bool, OffValue<bool>>, avgDuration<byte, OffValue<byte>>, avgDuration<int, OffValue<int>>, avgDuration<long, OffValue<long>>,
				avgDuration<double, OffValue<double>>, avgDuration<DateTime, OffValue<DateTime>>, avgDuration<TimeSpan, OffValue<TimeSpan>>,
				avgDuration<Guid, OffValue<Guid>>, avgDuration<Quadro<Guid>, OffValue<Quadro<Guid>>>, avgDuration<string, OffValue<string>>,
				avgDuration<Image, ImageOffValue>, avgDuration<Coordinates, OffValue<Coordinates>>, avgDuration<Location, LocationOffValue>
			};

		/// <summary>
		/// Stretch scans measured as differences of arrays.run instead of time. Every one of these
		/// returns null when the run array is missing.
		/// </summary>
		internal static ArrayFinder[] minOnRun = new ArrayFinder[13] {
				minRun<bool, OnValue<bool>>, minRun<byte, OnValue<byte>>, minRun<int, OnValue<int>>, minRun<long, OnValue<long>>,
				minRun<double, OnValue<double>>, minRun<DateTime, OnValue<DateTime>>, minRun<TimeSpan, OnValue<TimeSpan>>,
				minRun<Guid, OnValue<Guid>>, minRun<Quadro<Guid>, OnValue<Quadro<Guid>>>, minRun<string, OnValue<string>>,
				minRun<Image, ImageOnValue>, minRun<Coordinates, OnValue<Coordinates>>, minRun<Location, LocationOnValue>
			};

		/// <summary>
		/// Shortest stretch in run units under the OffValue tests.
		/// </summary>
		internal static ArrayFinder[] minOffRun = new ArrayFinder[13] {
				minRun<bool, OffValue<bool>>, minRun<byte, OffValue<byte>>, minRun<int, OffValue<int>>, minRun<long, OffValue<long>>,
				minRun<double, OffValue<double>>, minRun<DateTime, OffValue<DateTime>>, minRun<TimeSpan, OffValue<TimeSpan>>,
				minRun<Guid, OffValue<Guid>>, minRun<Quadro<Guid>, OffValue<Quadro<Guid>>>, minRun<string, OffValue<string>>,
				minRun<Image, ImageOffValue>, minRun<Coordinates, OffValue<Coordinates>>, minRun<Location, LocationOffValue>
			};

		/// <summary>
		/// Longest stretch of on samples in run units.
		/// </summary>
		internal static ArrayFinder[] maxOnRun = new ArrayFinder[13] {
				maxRun<bool, OnValue<bool>>, maxRun<byte, OnValue<byte>>, maxRun<int, OnValue<int>>, maxRun<long, OnValue<long>>,
				maxRun<double, OnValue<double>>, maxRun<DateTime, OnValue<DateTime>>, maxRun<TimeSpan, OnValue<TimeSpan>>,
				maxRun<Guid, OnValue<Guid>>, maxRun<Quadro<Guid>, OnValue<Quadro<Guid>>>, maxRun<string, OnValue<string>>,
				maxRun<Image, ImageOnValue>, maxRun<Coordinates, OnValue<Coordinates>>, maxRun<Location, LocationOnValue>
			};

		/// <summary>
		/// Longest stretch in run units under the OffValue tests.
		/// </summary>
		internal static ArrayFinder[] maxOffRun = new ArrayFinder[13] {
				maxRun<bool, OffValue<bool>>, maxRun<byte, OffValue<byte>>, maxRun<int, OffValue<int>>, maxRun<long, OffValue<long>>,
				maxRun<double, OffValue<double>>, maxRun<DateTime, OffValue<DateTime>>, maxRun<TimeSpan, OffValue<TimeSpan>>,
				maxRun<Guid, OffValue<Guid>>, maxRun<Quadro<Guid>, OffValue<Quadro<Guid>>>, maxRun<string, OffValue<string>>,
				maxRun<Image, ImageOffValue>, maxRun<Coordinates, OffValue<Coordinates>>, maxRun<Location, LocationOffValue>
			};

		/// <summary>
		/// Mean on-stretch length in run units; null when there is none.
		/// </summary>
		internal static ArrayFinder[] avgOnRun = new ArrayFinder[13] {
				avgRun<bool, OnValue<bool>>, avgRun<byte, OnValue<byte>>, avgRun<int, OnValue<int>>, avgRun<long, OnValue<long>>,
				avgRun<double, OnValue<double>>, avgRun<DateTime, OnValue<DateTime>>, avgRun<TimeSpan, OnValue<TimeSpan>>,
				avgRun<Guid, OnValue<Guid>>, avgRun<Quadro<Guid>, OnValue<Quadro<Guid>>>, avgRun<string, OnValue<string>>,
				avgRun<Image, ImageOnValue>, avgRun<Coordinates, OnValue<Coordinates>>, avgRun<Location, LocationOnValue>
			};

		/// <summary>
		/// Mean stretch length in run units under the OffValue tests.
		/// </summary>
		internal static ArrayFinder[] avgOffRun = new ArrayFinder[13] {
				avgRun<bool, OffValue<bool>>, avgRun<byte, OffValue<byte>>, avgRun<int, OffValue<int>>, avgRun<long, OffValue<long>>,
				avgRun<double, OffValue<double>>, avgRun<DateTime, OffValue<DateTime>>, avgRun<TimeSpan, OffValue<TimeSpan>>,
				avgRun<Guid, OffValue<Guid>>, avgRun<Quadro<Guid>, OffValue<Quadro<Guid>>>, avgRun<string, OffValue<string>>,
				avgRun<Image, ImageOffValue>, avgRun<Coordinates, OffValue<Coordinates>>, avgRun<Location, LocationOffValue>
			};

		/// <summary>
		/// Sums over b..e inclusive when ssArr is null, over every row's absIndex when status &lt;
		/// 0, or only over rows whose Status equals status; b and e are ignored when ssArr is
		/// given. bool counts trues, and integers add into a long. double skips NaN and infinities.
		/// TimeSpan returns MinValue on any value below maxEmptyRun. string concatenates, and null
		/// elements add nothing. Example, int: rows with Status {2, 1, 2} over values {5, 7, 9} and
		/// status 2 give 14.
		/// </summary>
		public static ArraySummator[] summ = new ArraySummator[13] {
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { bool[] n = (bool[])a; long count = 0; if(ssArr == null) { for(int i=b; i<=e; ++i) if(n[i]) ++count; } else if(status < 0) { for(int j=0, f=ssArr.Length; j<f; ++j) if(n[ssArr[j].absIndex]) ++count; } else { for(int j=0, f=ssArr.Length; j<f; ++j) { if(ssArr[j].Status == status) if(n[ssArr[j].absIndex]) ++count; } } return count; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { byte[] n = (byte[])a; long count = 0; if(ssArr == null) { for(int i=b; i<=e; ++i) count += n[i]; } else if(status < 0) { for(int j=0, f=ssArr.Length; j<f; ++j) count += n[ssArr[j].absIndex]; } else { for(int j=0, f=ssArr.Length; j<f; ++j) { if(ssArr[j].Status == status) count += n[ssArr[j].absIndex]; } } return count; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { int[] n = (int[])a; long count = 0; if(ssArr == null) { for(int i=b; i<=e; ++i) count += n[i]; } else if(status < 0) { for(int j=0, f=ssArr.Length; j<f; ++j) count += n[ssArr[j].absIndex]; } else { for(int j=0, f=ssArr.Length; j<f; ++j) { if(ssArr[j].Status == status) count += n[ssArr[j].absIndex]; } } return count; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { long[] n = (long[])a; long count = 0; if(ssArr == null) { for(int i=b; i<=e; ++i) count += n[i]; } else if(status < 0) { for(int j=0, f=ssArr.Length; j<f; ++j) count += n[ssArr[j].absIndex]; } else { for(int j=0, f=ssArr.Length; j<f; ++j) { if(ssArr[j].Status == status) count += n[ssArr[j].absIndex]; } } return count; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { double[] n = (double[])a; double count = 0; if(ssArr == null) { for(int i=b; i<=e; ++i) { double v = n[i]; if(!double.IsNaN(v) && !double.IsInfinity(v)) count += v; } } else if(status < 0) { for(int j=0, f=ssArr.Length; j<f; ++j) { double v = n[ssArr[j].absIndex]; if(!double.IsNaN(v) && !double.IsInfinity(v)) count += v; } } else { for(int j=0, f=ssArr.Length; j<f; ++j) { if(ssArr[j].Status == status) { double v = n[ssArr[j].absIndex]; if(!double.IsNaN(v) && !double.IsInfinity(v)) count += v; } } } return count; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return DateTime.MinValue; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { TimeSpan[] n = (TimeSpan[])a; TimeSpan count = new TimeSpan(); if(ssArr == null) { for(int i=b; i<=e; ++i) if(n[i] < maxEmptyRun) { count = TimeSpan.MinValue; break; } else count += n[i]; } else if(status < 0) { for(int j=0, f=ssArr.Length; j<f; ++j) if(n[ssArr[j].absIndex] < maxEmptyRun) { count = TimeSpan.MinValue; break; } else count += n[ssArr[j].absIndex]; } else { for(int j=0, f=ssArr.Length; j<f; ++j) { if(ssArr[j].Status == status) if(n[ssArr[j].absIndex] < maxEmptyRun) { count = TimeSpan.MinValue; break; } else count += n[ssArr[j].absIndex]; } } return count; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return Guid.Empty; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return Quadro<Guid>.Empty; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { string[] n = (string[])a; string count = string.Empty; if(ssArr == null) { for(int i=b; i<=e; ++i) count += n[i]; } else if(status < 0) { for(int j=0, f=ssArr.Length; j<f; ++j) count += n[ssArr[j].absIndex]; } else { for(int j=0, f=ssArr.Length; j<f; ++j) { if(ssArr[j].Status == status) count += n[ssArr[j].absIndex]; } } return count; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return null; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { Coordinates[] n = (Coordinates[])a; Coordinates count = default(Coordinates); if(ssArr == null) { for(int i=b; i<=e; ++i) count += n[i]; } else if(status < 0) { for(int j=0, f=ssArr.Length; j<f; ++j) count += n[ssArr[j].absIndex]; } else { for(int j=0, f=ssArr.Length; j<f; ++j) { if(ssArr[j].Status == status) count += n[ssArr[j].absIndex]; } } return count; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return Location.Empty; }
			};

		/// <summary>
		/// Mean built on summ. With ssArr null the divisor is a.Length, the whole array's length;
		/// otherwise it is the number of rows counted. Example, int: a = {2, 4, 6}, b = 0, e = 2
		/// gives 12 / 3 = 4. The double slot sums and counts only finite values, so it yields NaN
		/// when none are finite. TimeSpan returns Zero when the divisor is 0.
		/// </summary>
		public static ArraySummator[] aver = new ArraySummator[13] {
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return (long)summ[0](a, b, e, ssArr, status) / (double)(ssArr == null ? a.Length : (status < 0 ? ssArr.Length : ssArr.Count(ss => ss.Status == status))); },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return (long)summ[1](a, b, e, ssArr, status) / (double)(ssArr == null ? a.Length : (status < 0 ? ssArr.Length : ssArr.Count(ss => ss.Status == status))); },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return (long)summ[2](a, b, e, ssArr, status) / (double)(ssArr == null ? a.Length : (status < 0 ? ssArr.Length : ssArr.Count(ss => ss.Status == status))); },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return (long)summ[3](a, b, e, ssArr, status) / (double)(ssArr == null ? a.Length : (status < 0 ? ssArr.Length : ssArr.Count(ss => ss.Status == status))); },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { double[] n = (double[])a; double count = 0, n1 = 0; if(ssArr == null) { for(int i=b; i<=e; ++i) { double v = n[i]; if(!double.IsNaN(v) && !double.IsInfinity(v)) { count += v; ++n1; } } } else if(status < 0) { for(int j=0, f=ssArr.Length; j<f; ++j) { double v = n[ssArr[j].absIndex]; if(!double.IsNaN(v) && !double.IsInfinity(v)) { count += v; ++n1; } } } else { for(int j=0, f=ssArr.Length; j<f; ++j) { if(ssArr[j].Status == status) { double v = n[ssArr[j].absIndex]; if(!double.IsNaN(v) && !double.IsInfinity(v)) { count += v; ++n1; } } } } return count / n1; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return DateTime.MinValue; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { int n = ssArr == null ? a.Length : (status < 0 ? ssArr.Length : ssArr.Count(ss => ss.Status == status)); return n > 0 ? TimeSpan.FromSeconds(((TimeSpan)summ[6](a, b, e, ssArr, status)).TotalSeconds / n) : TimeSpan.Zero; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return Guid.Empty; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return Quadro<Guid>.Empty; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return null; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return null; },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return (Coordinates)summ[11](a, b, e, ssArr, status) / (ssArr == null ? a.Length : (status < 0 ? ssArr.Length : ssArr.Count(ss => ss.Status == status))); },
				delegate(Array a, int b, int e, StatusStage[] ssArr, int status) { return Location.Empty; }
			};

		/// <summary>
		/// Value interpolated at time t between samples b and e from their timestamps, without
		/// writing the array. Numbers are linear in time, and integers round half away from zero.
		/// When udt[e] is not after udt[b], the midpoint of the two values is used. bool is true
		/// only if both ends are. Guid, Quadro and string return the value at b; Image and Location
		/// return null. Example, int: 10 at 0 s and 20 at 10 s give 14 at 4 s.
		/// </summary>
		public static SmootherInProp[] smootherInProp = new SmootherInProp[13] {
				delegate(Array a, int b, int e, DateTime[] udt, DateTime t) { bool[] r = (bool[])a; return r[b] && r[e]; },
				delegate(Array a, int b, int e, DateTime[] udt, DateTime t) { byte[] r = (byte[])a; double start = r[b], k = r[e] - start; DateTime rtb = udt[b]; double dt = (udt[e] - rtb).TotalSeconds; return dt > 0 ? (byte)Math.Round(start + k * (t - rtb).TotalSeconds / dt, MidpointRounding.AwayFromZero) : (byte)Math.Round(start + k / 2, MidpointRounding.AwayFromZero); },
				delegate(Array a, int b, int e, DateTime[] udt, DateTime t) { int[] r = (int[])a; double start = r[b], k = r[e] - start; DateTime rtb = udt[b]; double dt = (udt[e] - rtb).TotalSeconds; return dt > 0 ? (int)Math.Round(start + k * (t - rtb).TotalSeconds / dt, MidpointRounding.AwayFromZero) : (int)Math.Round(start + k / 2, MidpointRounding.AwayFromZero); },
				delegate(Array a, int b, int e, DateTime[] udt, DateTime t) { long[] r = (long[])a; double start = r[b], k = r[e] - start; DateTime rtb = udt[b]; double dt = (udt[e] - rtb).TotalSeconds; return dt > 0 ? (long)Math.Round(start + k * (t - rtb).TotalSeconds / dt, MidpointRounding.AwayFromZero) : (long)Math.Round(start + k / 2, MidpointRounding.AwayFromZero); },
				delegate(Array a, int b, int e, DateTime[] udt, DateTime t) { double[] r = (double[])a; double start = r[b], k = r[e] - start; DateTime rtb = udt[b]; double dt = (udt[e] - rtb).TotalSeconds; return dt > 0 ? start + k * (t - rtb).TotalSeconds / dt : start + k / 2; },
				delegate(Array a, int b, int e, DateTime[] udt, DateTime t) { DateTime[] r = (DateTime[])a; DateTime start = r[b]; double k = (r[e] - start).TotalSeconds; DateTime rtb = udt[b]; double dt = (udt[e] - rtb).TotalSeconds; return dt > 0 ? start.AddSeconds(k * (t - rtb).TotalSeconds / dt) : start.AddSeconds(k / 2); },
				delegate(Array a, int b, int e, DateTime[] udt, DateTime t) { TimeSpan[] r = (TimeSpan[])a; double start = r[b].TotalSeconds, k = r[e].TotalSeconds - start; DateTime rtb = udt[b]; double dt = (udt[e] - rtb).TotalSeconds; return dt > 0 ? TimeSpan.FromSeconds(start + k * (t - rtb).TotalSeconds / dt) : TimeSpan.FromSeconds(start + k / 2); },
				delegate(Array a, int b, int e, DateTime[] udt, DateTime t) { return ((Guid[])a)[b]; },
				delegate(Array a, int b, int e, DateTime[] udt, DateTime t) { return ((Quadro<Guid>[])a)[b]; },
				delegate(Array a, int b, int e, DateTime[] udt, DateTime t) { return ((string[])a)[b]; },
				delegate { return null; },
				delegate(Array a, int b, int e, DateTime[] udt, DateTime t) { Coordinates[] r = (Coordinates[])a; Coordinates start = r[b], k = r[e] - start; DateTime rtb = udt[b]; double dt = (udt[e] - rtb).TotalSeconds; return dt > 0 ? start + k * (t - rtb).TotalSeconds / dt : start + k / 2d; },
				delegate { return null; }
			};

		/// <summary>
		/// Fills the samples strictly between b and e in place; b and e stay unchanged. Equal ends
		/// are copied across. Otherwise numbers follow udt time, or run distance for double and
		/// Coordinates when wr is set and run grows from b to e. If the axis does not grow, steps
		/// are even by index: b = 0, e = 4 gives 1/4, 2/4, 3/4 of the way. Quadro keeps the end
		/// containing the other, string, Guid and Location keep a shared end or go empty, and Image
		/// is left alone.
		/// </summary>
		internal static DataSmoother[] smoother = new DataSmoother[13] {
				delegate(Array a, int b, int e, DataArrays arrays, bool wr) { bool[] r = (bool[])a; bool rep = r[b] && r[e]; for(int i=b+1; i<e; ++i) r[i] = rep; },
				delegate(Array a, int b, int e, DataArrays arrays, bool wr) { byte[] r = (byte[])a; double start = r[b], fin = r[e]; if(start == fin) { for(int i=b+1; i<e; ++i) r[i] = (byte)start; } else { double k = fin - start; DateTime[] udt = arrays.udt; DateTime rtb = udt[b]; double dt = (udt[e] - rtb).TotalSeconds; if(dt > 0) for(int i=b+1; i<e; ++i) r[i] = (byte)Math.Round(start + k * (udt[i] - rtb).TotalSeconds / dt, MidpointRounding.AwayFromZero); else { double cnt = e-b, t = 1; for(int i=b+1; i<e; ++i, ++t) r[i] = (byte)Math.Round(start + k * t / cnt, MidpointRounding.AwayFromZero); } } },
				delegate(Array a, int b, int e, DataArrays arrays, bool wr) { int[] r = (int[])a; double start = r[b], fin = r[e]; if(start == fin) { for(int i=b+1; i<e; ++i) r[i] = (int)start; } else { double k = fin - start; DateTime[] udt = arrays.udt; DateTime rtb = udt[b]; double dt = (udt[e] - rtb).TotalSeconds; if(dt > 0) for(int i=b+1; i<e; ++i) r[i] = (int)Math.Round(start + k * (udt[i] - rtb).TotalSeconds / dt, MidpointRounding.AwayFromZero); else { double cnt = e-b, t = 1; for(int i=b+1; i<e; ++i, ++t) r[i] = (int)Math.Round(start + k * t / cnt, MidpointRounding.AwayFromZero); } } },
				delegate(Array a, int b, int e, DataArrays arrays, bool wr) { long[] r = (long[])a; double start = r[b], fin = r[e]; if(start == fin) { for(int i=b+1; i<e; ++i) r[i] = (long)start; } else { double k = fin - start; DateTime[] udt = arrays.udt; DateTime rtb = udt[b]; double dt = (udt[e] - rtb).TotalSeconds; if(dt > 0) for(int i=b+1; i<e; ++i) r[i] = (long)Math.Round(start + k * (udt[i] - rtb).TotalSeconds / dt, MidpointRounding.AwayFromZero); else { double cnt = e-b, t = 1; for(int i=b+1; i<e; ++i, ++t) r[i] = (long)Math.Round(start + k * t / cnt, MidpointRounding.AwayFromZero); } } },
				delegate(Array a, int b, int e, DataArrays arrays, bool wr) { double[] r = (double[])a; double start = r[b], fin = r[e]; if(start == fin) { for(int i=b+1; i<e; ++i) r[i] = start; } else { double k = fin - start; double[] run = arrays.run; if(wr && run != null) { double r1 = run[b], kr = run[e]-r1; if(kr > 0) { for(int i=b+1; i<e; ++i) r[i] = start + k * (run[i]-r1) / kr; } else { DateTime[] udt = arrays.udt; DateTime rtb = udt[b]; double dt = (udt[e] - rtb).TotalSeconds; if(dt > 0) for(int i=b+1; i<e; ++i) r[i] = start + k * (udt[i] - rtb).TotalSeconds / dt; else { double cnt = e-b, t = 1; for(int i=b+1; i<e; ++i, ++t) r[i] = start + k * t / cnt; } } } else { DateTime[] udt = arrays.udt; DateTime rtb = udt[b]; double dt = (udt[e] - rtb).TotalSeconds; if(dt > 0) for(int i=b+1; i<e; ++i) r[i] = start + k * (udt[i] - rtb).TotalSeconds / dt; else { double cnt = e-b, t = 1; for(int i=b+1; i<e; ++i, ++t) r[i] = start + k * t / cnt; } } } },
				delegate(Array a, int b, int e, DataArrays arrays, bool wr) { DateTime[] r = (DateTime[])a; DateTime start = r[b], fin = r[e]; if(start == fin) { for(int i=b+1; i<e; ++i) r[i] = start; } else { double k = (fin - start).TotalSeconds; DateTime[] udt = arrays.udt; DateTime rtb = udt[b]; double dt = (udt[e] - rtb).TotalSeconds; if(dt > 0) for(int i=b+1; i<e; ++i) r[i] = start.AddSeconds(k * (udt[i] - rtb).TotalSeconds / dt); else { double cnt = e-b, t = 1; for(int i=b+1; i<e; ++i, ++t) r[i] = start.AddSeconds(k * t / cnt); } } },
				delegate(Array a, int b, int e, DataArrays arrays, bool wr) { TimeSpan[] r = (TimeSpan[])a; double start = r[b].TotalSeconds, fin = r[e].TotalSeconds; if(start == fin) { for(int i=b+1; i<e; ++i) r[i] = r[b]; } else { double k = fin - start; DateTime[] udt = arrays.udt; DateTime rtb = udt[b]; double dt = (udt[e] - rtb).TotalSeconds; if(dt > 0) for(int i=b+1; i<e; ++i) r[i] = TimeSpan.FromSeconds(start + k * (udt[i] - rtb).TotalSeconds / dt); else { double cnt = e-b, t = 1; for(int i=b+1; i<e; ++i, ++t) r[i] = TimeSpan.FromSeconds(start + k * t / cnt); } } },
				delegate(Array a, int b, int e, DataArrays arrays, bool wr) { Guid[] r = (Guid[])a; Guid rep = r[b] == r[e] ? r[b] : Guid.Empty; for(int i=b+1; i<e; ++i) r[i] = rep; },
				delegate(Array a, int b, int e, DataArrays arrays, bool wr) { Quadro<Guid>[] r = (Quadro<Guid>[])a; Quadro<Guid> rep = Quadro<Guid>.Empty; if(r[b] == r[e] || r[e].ContainsAll(r[b])) rep = r[b]; else if(r[b].ContainsAll(r[e])) rep = r[e]; for(int i=b+1; i<e; ++i) r[i] = rep; },
				delegate(Array a, int b, int e, DataArrays arrays, bool wr) { string[] r = (string[])a; string rep = r[b] == r[e] ? r[b] : string.Empty; for(int i=b+1; i<e; ++i) r[i] = rep; },
				nothing,
				delegate(Array a, int b, int e, DataArrays arrays, bool wr) { Coordinates[] r = (Coordinates[])a; Coordinates start = r[b], fin = r[e]; if(start == fin) { for(int i=b+1; i<e; ++i) r[i] = start; } else { Coordinates k = fin - start; if(wr && arrays.run != null) { double[] run = arrays.run; double r1 = run[b], kr = run[e]-r1; if(kr > 0) { for(int i=b+1; i<e; ++i) r[i] = start + k * (run[i]-r1) / kr; } else { DateTime[] udt = arrays.udt; DateTime rtb = udt[b]; double dt = (udt[e] - rtb).TotalSeconds; if(dt > 0) for(int i=b+1; i<e; ++i) r[i] = start + k * (udt[i] - rtb).TotalSeconds / dt; else { double cnt = e-b, t = 1; for(int i=b+1; i<e; ++i, ++t) r[i] = start + k * t / cnt; } } } else { DateTime[] udt = arrays.udt; DateTime rtb = udt[b]; double dt = (udt[e] - rtb).TotalSeconds; if(dt > 0) for(int i=b+1; i<e; ++i) r[i] = start + k * (udt[i] - rtb).TotalSeconds / dt; else { double cnt = e-b, t = 1; for(int i=b+1; i<e; ++i, ++t) r[i] = start + k * t / cnt; } } } },
				delegate(Array a, int b, int e, DataArrays arrays, bool wr) { Location[] r = (Location[])a; Location rep = r[b] == r[e] ? r[b] : Location.Empty; for(int i=b+1; i<e; ++i) r[i] = rep; }
			};

		/// <summary>
		/// True when a[i] differs from the type's default: nonzero numbers, non-default DateTime,
		/// TimeSpan, Guid, Quadro and Coordinates, a non-empty string, a non-null Image, and a
		/// Location with HasAddress. A double NaN counts as set, because NaN != 0 is true.
		/// </summary>
		internal static ArrayChecker[] hasValue = new ArrayChecker[13] {
				delegate(Array a, int i) { return ((bool[])a)[i]; },
				delegate(Array a, int i) { return ((byte[])a)[i] != 0; },
				delegate(Array a, int i) { return ((int[])a)[i] != 0; },
				delegate(Array a, int i) { return ((long[])a)[i] != 0L; },
				delegate(Array a, int i) { return ((double[])a)[i] != 0d; },
				delegate(Array a, int i) { return ((DateTime[])a)[i] != default(DateTime); },
				delegate(Array a, int i) { return ((TimeSpan[])a)[i] != default(TimeSpan); },
				delegate(Array a, int i) { return ((Guid[])a)[i] != default(Guid); },
				delegate(Array a, int i) { return ((Quadro<Guid>[])a)[i] != default(Quadro<Guid>); },
				delegate(Array a, int i) { return !string.IsNullOrEmpty(((string[])a)[i]); },
				delegate(Array a, int i) { return ((Image[])a)[i] != null; },
				delegate(Array a, int i) { return ((Coordinates[])a)[i] != default(Coordinates); },
				delegate(Array a, int i) { return ((Location[])a)[i].HasAddress; }
			};

		/// <summary>
		/// True when a[i] != v by the type's operator. string compares by content, and Image
		/// compares references, since Image defines no equality operator. A double NaN element
		/// counts as changed against every v, NaN included.
		/// </summary>
		internal static ArrayComparer[] differs = new ArrayComparer[13] {
				delegate(Array a, int i, object v) { return ((bool[])a)[i] != (bool)v; },
				delegate(Array a, int i, object v) { return ((byte[])a)[i] != (byte)v; },
				delegate(Array a, int i, object v) { return ((int[])a)[i] != (int)v; },
				delegate(Array a, int i, object v) { return ((long[])a)[i] != (long)v; },
				delegate(Array a, int i, object v) { return ((double[])a)[i] != (double)v; },
				delegate(Array a, int i, object v) { return ((DateTime[])a)[i] != (DateTime)v; },
				delegate(Array a, int i, object v) { return ((TimeSpan[])a)[i] != (TimeSpan)v; },
				delegate(Array a, int i, object v) { return ((Guid[])a)[i] != (Guid)v; },
				delegate(Array a, int i, object v) { return ((Quadro<Guid>[])a)[i] != (Quadro<Guid>)v; },
				delegate(Array a, int i, object v) { return ((string[])a)[i] != (string)v; },
				delegate(Array a, int i, object v) { return ((Image[])a)[i] != (Image)v; },
				delegate(Array a, int i, object v) { return ((Coordinates[])a)[i] != (Coordinates)v; },
				delegate(Array a, int i, object v) { return ((Location[])a)[i] != (Location)v; }
			};

		/// <summary>
		/// Collapses grouped updates in place; arrayDecompress shows the grouping rule.
		/// </summary>
		internal static ArrayDecompressor[] decompress = new ArrayDecompressor[13] {
				arrayDecompress<bool>, arrayDecompress<byte>, arrayDecompress<int>, arrayDecompress<long>, arrayDecompress<double>,
				arrayDecompress<DateTime>, arrayDecompress<TimeSpan>, arrayDecompress<Guid>, arrayDecompress<Quadro<Guid>>, arrayDecompress<string>,
				arrayDecompress<Image>, arrayDecompress<Coordinates>, arrayDecompress<Location>
			};

		/// <summary>
		/// Marks a[i] as a gap. int, long, double, DateTime and TimeSpan get their minimum value
		/// (double.MinValue is the most negative finite double), bool and byte get false or 0, and
		/// the others get their empty value. The TimeSpan marker is the one that summ detects
		/// through maxEmptyRun.
		/// </summary>
		internal static ArrayResetter[] reset = new ArrayResetter[13] {
				delegate(Array a, int i) { ((bool[])a)[i] = false; },
				delegate(Array a, int i) { ((byte[])a)[i] = 0; },
				delegate(Array a, int i) { ((int[])a)[i] = int.MinValue; },
				delegate(Array a, int i) { ((long[])a)[i] = long.MinValue; },
				delegate(Array a, int i) { ((double[])a)[i] = double.MinValue; },
				delegate(Array a, int i) { ((DateTime[])a)[i] = DateTime.MinValue; },
				delegate(Array a, int i) { ((TimeSpan[])a)[i] = TimeSpan.MinValue; },
				delegate(Array a, int i) { ((Guid[])a)[i] = Guid.Empty; },
				delegate(Array a, int i) { ((Quadro<Guid>[])a)[i] = Quadro<Guid>.Empty; },
				delegate(Array a, int i) { ((string[])a)[i] = null; },
				delegate(Array a, int i) { ((Image[])a)[i] = null; },
				delegate(Array a, int i) { ((Coordinates[])a)[i] = Coordinates.Empty; },
				delegate(Array a, int i) { ((Location[])a)[i] = Location.Empty; }
			};

		/// <summary>
		/// Boxed starting value per slot. The DateTime and TimeSpan slots give a long 0, and the
		/// string and Image slots give an int 0, so the boxed type does not always match the slot.
		/// Unboxing these as the slot's type throws InvalidCastException.
		/// </summary>
		internal static DefaultValueCreator[] defaultValue = new DefaultValueCreator[13] {
				delegate { return false; },
				delegate { return (byte)0; },
				delegate { return 0; },
				delegate { return 0L; },
				delegate { return 0d; },
				delegate { return 0L; },
				delegate { return 0L; },
				delegate { return default(Guid); },
				delegate { return default(Quadro<Guid>); },
				delegate { return 0; },
				delegate { return 0; },
				delegate { return default(Coordinates); },
				delegate { return default(Location); }
			};

		/// <summary>
		/// Boxed key for a[i], to be matched later with keyEquals. DateTime and TimeSpan give their
		/// Ticks as a long; the other slots give the value itself.
		/// </summary>
		internal static ArrayKeyGetter[] getKey = new ArrayKeyGetter[13] {
				delegate(Array a, int i) { return ((bool[])a)[i]; },
				delegate(Array a, int i) { return ((byte[])a)[i]; },
				delegate(Array a, int i) { return ((int[])a)[i]; },
				delegate(Array a, int i) { return ((long[])a)[i]; },
				delegate(Array a, int i) { return ((double[])a)[i]; },
				delegate(Array a, int i) { return ((DateTime[])a)[i].Ticks; },
				delegate(Array a, int i) { return ((TimeSpan[])a)[i].Ticks; },
				delegate(Array a, int i) { return ((Guid[])a)[i]; },
				delegate(Array a, int i) { return ((Quadro<Guid>[])a)[i]; },
				delegate(Array a, int i) { return ((string[])a)[i]; },
				delegate(Array a, int i) { return ((Image[])a)[i]; },
				delegate(Array a, int i) { return ((Coordinates[])a)[i]; },
				delegate(Array a, int i) { return ((Location[])a)[i]; }
			};

		/// <summary>
		/// Compares a key made by getKey with a[i], unboxing v as the key's type, so the DateTime
		/// and TimeSpan slots expect a long. double uses Equals, so NaN matches NaN here, unlike in
		/// differs. Image first checks for the same reference and then calls Equals.
		/// </summary>
		internal static ArrayKeyComparer[] keyEquals = new ArrayKeyComparer[13] {
				delegate(Array a, int i, object v) { return ((bool)v).Equals(((bool[])a)[i]); },
				delegate(Array a, int i, object v) { return ((byte)v).Equals(((byte[])a)[i]); },
				delegate(Array a, int i, object v) { return ((int)v).Equals(((int[])a)[i]); },
				delegate(Array a, int i, object v) { return ((long)v).Equals(((long[])a)[i]); },
				delegate(Array a, int i, object v) { return ((double)v).Equals(((double[])a)[i]); },
				delegate(Array a, int i, object v) { return ((long)v).Equals(((DateTime[])a)[i].Ticks); },
				delegate(Array a, int i, object v) { return ((long)v).Equals(((TimeSpan[])a)[i].Ticks); },
				delegate(Array a, int i, object v) { return ((Guid)v).Equals(((Guid[])a)[i]); },
				delegate(Array a, int i, object v) { return ((Quadro<Guid>)v).Equals(((Quadro<Guid>[])a)[i]); },
				delegate(Array a, int i, object v) { return string.Equals((string)v, ((string[])a)[i]); },
				delegate(Array a, int i, object v) { return (Image)v == ((Image[])a)[i] || ((Image)v).Equals(((Image[])a)[i]); },
				delegate(Array a, int i, object v) { return ((Coordinates)v).Equals(((Coordinates[])a)[i]); },
				delegate(Array a, int i, object v) { return ((Location)v).Equals(((Location[])a)[i]); }
			};

		/// <summary>
		/// Writes a[i] to w in binary; a reader has to follow the same per-slot layout. int, long
		/// and the DateTime and TimeSpan tick counts are written as two-byte ushort values. Guid is
		/// 16 bytes, and Quadro is four Guids. string and Image write an int 0. Coordinates writes
		/// longitude, latitude, altitude. Location writes twelve items in a fixed order, including
		/// an int 0 between distance and nearestGFDist.
		/// </summary>
		internal static ArrayValueWriter[] write = new ArrayValueWriter[13] {
				delegate(Array a, int i, BinaryWriter w) { w.Write(((bool[])a)[i]); },
				delegate(Array a, int i, BinaryWriter w) { w.Write(((byte[])a)[i]); },
				delegate(Array a, int i, BinaryWriter w) { w.Write((ushort)((int[])a)[i]); },
				delegate(Array a, int i, BinaryWriter w) { w.Write((ushort)((long[])a)[i]); },
				delegate(Array a, int i, BinaryWriter w) { w.Write(((double[])a)[i]); },
				delegate(Array a, int i, BinaryWriter w) { w.Write((ushort)((DateTime[])a)[i].Ticks); },
				delegate(Array a, int i, BinaryWriter w) { w.Write((ushort)((TimeSpan[])a)[i].Ticks); },
				delegate(Array a, int i, BinaryWriter w) { w.Write(((Guid[])a)[i].ToByteArray()); },
				delegate(Array a, int i, BinaryWriter w) { Quadro<Guid> q = ((Quadro<Guid>[])a)[i]; w.Write(q.q1.ToByteArray()); w.Write(q.q2.ToByteArray()); w.Write(q.q3.ToByteArray()); w.Write(q.q4.ToByteArray()); },
				delegate(Array a, int i, BinaryWriter w) { w.Write(0); },
				delegate(Array a, int i, BinaryWriter w) { w.Write(0); },
				delegate(Array a, int i, BinaryWriter w) { Coordinates c = ((Coordinates[])a)[i]; w.Write(c.longitude); w.Write(c.latitude); w.Write(c.altitude); },
				delegate(Array a, int i, BinaryWriter w) { Location l = ((Location[])a)[i]; w.Write(l.gf1); w.Write(l.gf2); w.Write(l.gf3); w.Write(l.gf4); w.Write(l.addr.baseID); w.Write(l.addr.addrID); w.Write(l.addr.distance); w.Write(0); w.Write(l.addr.nearestGFDist); w.Write(l.crds.longitude); w.Write(l.crds.latitude); w.Write(l.crds.altitude); }
			};

		/// <summary>
		/// Maps value to a colour on a piecewise-linear scale of ColorProps stops. The binary
		/// search needs the stops sorted by value in ascending order. An empty array throws
		/// IndexOutOfRangeException on the first element access.
		/// </summary>
		public static Color gradient(this double value, ColorProps[] cpArr) {
			// A single stop needs no search or blend.
			if(cpArr.Length == 1) return Color.FromArgb(cpArr[0].color);
			int index = 0;
			// Values at or beyond either end stop take that stop's colour, so the blend below
			// always has a stop on each side.
			if(value <= cpArr[index].value) return Color.FromArgb(cpArr[index].color);
			int count = cpArr.Length-1;
			if(value >= cpArr[count].value) return Color.FromArgb(cpArr[count].color);
			// Binary search over stops 1..count-1 for the first stop whose value is at least
			// value; index ends there, and index-1 is the stop below. Example with stops 0, 10, 20
			// and value 15: index = 1, count = 2, m = 1; 15 > 10, so index = 2, and the pair is 10
			// and 20.
			for(++index; index < count; ) {
				int m = (index + count) >> 1;
				if(value <= cpArr[m].value) count = m; else index = m+1;
			}
			ColorProps cp1 = cpArr[index-1], cp2 = cpArr[index];
			Color c1 = Color.FromArgb(cp1.color), c2 = Color.FromArgb(cp2.color);
			// Each channel, alpha included, is weighted by the distance to the opposite stop: d1
			// from the lower stop, d2 to the upper. Example: 15 between 10 (red 0) and 20 (red
			// 200) gives d1 = 5, d2 = 5, d = 10, red = (200 * 5 + 0 * 5) / 10 = 100. The int cast
			// truncates.
			double d2 = cp2.value - value, d1 = value - cp1.value, d = cp2.value - cp1.value;
			return Color.FromArgb((int)((c2.A * d1 + c1.A * d2)/d),
				(int)((c2.R * d1 + c1.R * d2)/d),
				(int)((c2.G * d1 + c1.G * d2)/d),
				(int)((c2.B * d1 + c1.B * d2)/d));
		}

		/// <summary>
		/// Turns the byte '1' into '0' and returns every other byte unchanged.
		/// </summary>
		private static byte removeShadow(byte a) { return a == '1' ? (byte)'0' : a; }

		/// <summary>
		/// Groups samples into runs and leaves each run's latest flagged value and combined flags
		/// at one anchor index. The anchor is the first index of the run for Immediate, walking
		/// forward, or the last for Retrospect, walking backward. m's length sets the loop, so f
		/// and d must be at least as long. Other slots of aT keep their values, and any other
		/// PackageUpdate value does nothing.
		/// </summary>
		private static void arrayDecompress<T>(Array a, byte[] f, DateTime[] d, ValueUpdateType[] m, PackageUpdate un) {
			// Flags gathered for the current run, written to its anchor when the run closes. v,
			// unlike mH, is not reset between runs, so a run with no flagged sample gets the value
			// carried from the run before, or default(T) for the first run.
			ValueUpdateType mH = 0;
			T v = default(T);
			T[] aT = (T[])a;
			// Largest step between neighbouring timestamps that still keeps two samples in one
			// run.
			TimeSpan dt = TimeSpan.FromSeconds(2);
			switch(un) {
				case PackageUpdate.Immediate: {
					int start = 0;
					for(int i = 0, prev = 0; i < m.Length; ++i) {
						// && binds tighter than ||. A run breaks when the flag bytes differ and
						// the change is not '0' followed by '1', or when the time step exceeds 2
						// s. Example: f = '0', '1', '1' within 2 s stays one run, while '1' then
						// '0' starts a new one. The first pass compares index 0 with itself, so it
						// never breaks.
						if(f[prev] != f[i] && (f[prev] != '0' || f[i] != '1') || d[i] - d[prev] > dt) {
							aT[start] = v;
							m[start] = mH;
							start = i;
							mH = m[i];
						}

						// Only samples with either of the two low bits of m set carry a value.
						// That value becomes the run's value, their flags join mH, and their own m
						// entry is cleared so that only the anchor keeps flags.
						if(((byte)m[i] & 3) != 0) {
							v = aT[i];
							mH |= m[i];
							m[i] = 0;
						}
						prev = i;
					}
					// Closes the last run, which the loop itself never closes.
					aT[start] = v;
					m[start] = mH;
					break;
				}
				// Mirror image walking from the end, so next is the later neighbour and each run's
				// anchor is its last index.
				case PackageUpdate.Retrospect: {
					int start = m.Length - 1;
					for(int i = start, next = start; i >= 0; --i) {
						// Same break rule with the pair in forward order, f[i] before f[next], so
						// '0' then '1' in time still joins.
						if(f[i] != f[next] && (f[i] != '0' || f[next] != '1') || d[next] - d[i] > dt) {
							aT[start] = v;
							m[start] = mH;
							start = i;
							mH = m[i];
						}

						if(((byte)m[i] & 3) != 0) {
							v = aT[i];
							mH |= m[i];
							m[i] = 0;
						}
						next = i;
					}
					aT[start] = v;
					m[start] = mH;
					break;
				}
			}
		}

		/// <summary>
		/// With ssArr null the scan is seeded with n[b] and covers b..e. Otherwise it reads n at
		/// each row's absIndex, keeping only rows whose Status equals status when status &gt;= 0.
		/// If no row qualifies, the result is default(T): false, 0 or a null string. When e &lt; b,
		/// n[b] itself is returned.
		/// </summary>
		private static object arrayMin<T>(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) where T:IComparable {
			T[] n = (T[])a;
			T min;
			if(ssArr == null) {
				min = n[b];
				for(int i=b+1; i<=e; ++i) if(n[i].CompareTo(min) < 0) min = n[i];
			}
			else {
				min = default(T);
				if(status < 0) {
					int j = 0, f = ssArr.Length;
					if(j < f) { min = n[ssArr[j++].absIndex]; }
					while(j < f) { if(n[ssArr[j].absIndex].CompareTo(min) < 0) min = n[ssArr[j].absIndex]; ++j; }
				}
				else {
					int j = 0, f = ssArr.Length;
					// Seeds from the first row with the wanted status. The explicit ++j before
					// break steps past that row, because break skips the for loop's own increment.
					for(; j < f; ++j) { if(ssArr[j].Status == status) { min = n[ssArr[j].absIndex]; ++j; break; } }
					while(j < f) { if(ssArr[j].Status == status && n[ssArr[j].absIndex].CompareTo(min) < 0) min = n[ssArr[j].absIndex]; ++j; }
				}
			}
			return min;
		}

		/// <summary>
		/// Mirror of arrayMin, keeping the values that compare greater, with the same seeding and
		/// row filtering.
		/// </summary>
		private static object arrayMax<T>(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) where T:IComparable {
			T[] n = (T[])a;
			T max;
			if(ssArr == null) {
				max = n[b];
				for(int i=b+1; i<=e; ++i) if(n[i].CompareTo(max) > 0) max = n[i];
			}
			else {
				max = default(T);
				if(status < 0) {
					int j = 0, f = ssArr.Length;
					if(j < f) { max = n[ssArr[j++].absIndex]; }
					while(j < f) { if(n[ssArr[j].absIndex].CompareTo(max) > 0) max = n[ssArr[j].absIndex]; ++j; }
				}
				else {
					int j = 0, f = ssArr.Length;
					for(; j < f; ++j) { if(ssArr[j].Status == status) { max = n[ssArr[j].absIndex]; ++j; break; } }
					while(j < f) { if(ssArr[j].Status == status && n[ssArr[j].absIndex].CompareTo(max) > 0) max = n[ssArr[j].absIndex]; ++j; }
				}
			}
			return max;
		}

		private static bool isValid(double v) { return !double.IsNaN(v) && !double.IsInfinity(v); }

		/// <summary>
		/// Like arrayMin, but NaN and infinities are skipped and the scan is seeded with the first
		/// finite value. Returns NaN when no value qualifies. Example: {NaN, 3, 1} seeds with 3 and
		/// ends at 1.
		/// </summary>
		private static object arrayMinDouble(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) {
			double[] n = (double[])a;
			double min = double.NaN;
			if(ssArr == null) {
				int i = b;
				// The ++i before break moves past the seed, because break skips the loop
				// increment; the second loop then continues from there with the same i.
				for(; i <= e; ++i) { if(isValid(n[i])) { min = n[i]; ++i; break; } }
				for(; i <= e; ++i) { if(isValid(n[i]) && n[i].CompareTo(min) < 0) min = n[i]; }
			}
			else if(status < 0) {
				int j = 0;
				// Same seeding over all rows, skipping rows whose value is not finite.
				for(; j < ssArr.Length; ++j) { double v = n[ssArr[j].absIndex]; if(isValid(v)) { min = v; ++j; break; } }
				for(; j < ssArr.Length; ++j) { double v = n[ssArr[j].absIndex]; if(isValid(v) && v.CompareTo(min) < 0) min = v; }
			}
			else {
				int j = 0;
				for(; j < ssArr.Length; ++j) { if(ssArr[j].Status == status) { double v = n[ssArr[j].absIndex]; if(isValid(v)) { min = v; ++j; break; } } }
				for(; j < ssArr.Length; ++j) { if(ssArr[j].Status == status) { double v = n[ssArr[j].absIndex]; if(isValid(v) && v.CompareTo(min) < 0) min = v; } }
			}
			return min;
		}

		/// <summary>
		/// Mirror of arrayMinDouble, keeping the larger finite value; returns NaN when nothing
		/// qualifies.
		/// </summary>
		private static object arrayMaxDouble(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) {
			double[] n = (double[])a;
			double max = double.NaN;
			if(ssArr == null) {
				int i = b;
				for(; i <= e; ++i) { if(isValid(n[i])) { max = n[i]; ++i; break; } }
				for(; i <= e; ++i) { if(isValid(n[i]) && n[i].CompareTo(max) > 0) max = n[i]; }
			}
			else if(status < 0) {
				int j = 0;
				for(; j < ssArr.Length; ++j) { double v = n[ssArr[j].absIndex]; if(isValid(v)) { max = v; ++j; break; } }
				for(; j < ssArr.Length; ++j) { double v = n[ssArr[j].absIndex]; if(isValid(v) && v.CompareTo(max) > 0) max = v; }
			}
			else {
				int j = 0;
				for(; j < ssArr.Length; ++j) { if(ssArr[j].Status == status) { double v = n[ssArr[j].absIndex]; if(isValid(v)) { max = v; ++j; break; } } }
				for(; j < ssArr.Length; ++j) { if(ssArr[j].Status == status) { double v = n[ssArr[j].absIndex]; if(isValid(v) && v.CompareTo(max) > 0) max = v; } }
			}
			return max;
		}

		/// <summary>
		/// Same quotient as the TimeSpan avg slot, returned as a double without the NaN and
		/// infinity guard. The value array a is not read.
		/// </summary>
		private static object integralAverage(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) {
			return (integral[e] - integral[b]) / (axis[e] - axis[b]);
		}

		/// <summary>
		/// Running integral of the bool as 0 or 1 over axis, writing integral[q] for every step q
		/// in b+1..e. Kinds outside the three groups leave integral untouched. Example, On_Off with
		/// axis {0, 10, 30} and m {F, T, F}: integral[1] = 10, integral[2] = 10.
		/// </summary>
		private static object integrateBool(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) {
			bool[] m = (bool[])a;
			double total = 0;
			switch(kind) {
				case DeviceParameterKind.Alarm:
				case DeviceParameterKind.Alarm_2:
				case DeviceParameterKind.Mecha_Triple:
					// Alarm kinds average both ends, each true end adding half of the step.
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						total += (axis[q] - axis[p]) * ((m[p] ? 0.5 : 0d) + (m[q] ? 0.5 : 0d));
						integral[q] = total;
					}
					break;
				case DeviceParameterKind.On_Off:
				case DeviceParameterKind.On_Off_2:
					// On_Off kinds count a step when its end sample is true.
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						if(m[q]) total += axis[q] - axis[p];
						integral[q] = total;
					}
					break;
				case DeviceParameterKind.On_Event:
				case DeviceParameterKind.On_Event_2:
					// On_Event kinds count a step when its start sample is true.
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						if(m[p]) total += axis[q] - axis[p];
						integral[q] = total;
					}
					break;
			}
			return 0f;
		}

		/// <summary>
		/// Same three rules on numbers: trapezoid average for Alarm kinds, end value times step for
		/// On_Off, start value times step for On_Event. Example, Alarm with axis {0, 2} and m {4,
		/// 6}: integral[1] = 2 * (4 + 6) / 2 = 10.
		/// </summary>
		private static object integrateByte(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) {
			byte[] m = (byte[])a;
			double total = 0;
			switch(kind) {
				case DeviceParameterKind.Alarm:
				case DeviceParameterKind.Alarm_2:
				case DeviceParameterKind.Mecha_Triple:
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						total += (axis[q] - axis[p]) * (m[p] + (double)m[q]) / 2d;
						integral[q] = total;
					}
					break;
				case DeviceParameterKind.On_Off:
				case DeviceParameterKind.On_Off_2:
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						total += (axis[q] - axis[p]) * m[q];
						integral[q] = total;
					}
					break;
				case DeviceParameterKind.On_Event:
				case DeviceParameterKind.On_Event_2:
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						total += (axis[q] - axis[p]) * m[p];
						integral[q] = total;
					}
					break;
			}
			return 0f;
		}

		/// <summary>
		/// Same rules as integrateByte for int values; the double cast keeps the pair sum from
		/// overflowing int.
		/// </summary>
		private static object integrateInt(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) {
			int[] m = (int[])a;
			double total = 0;
			switch(kind) {
				case DeviceParameterKind.Alarm:
				case DeviceParameterKind.Alarm_2:
				case DeviceParameterKind.Mecha_Triple:
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						total += (axis[q] - axis[p]) * (m[p] + (double)m[q]) / 2d;
						integral[q] = total;
					}
					break;
				case DeviceParameterKind.On_Off:
				case DeviceParameterKind.On_Off_2:
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						total += (axis[q] - axis[p]) * m[q];
						integral[q] = total;
					}
					break;
				case DeviceParameterKind.On_Event:
				case DeviceParameterKind.On_Event_2:
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						total += (axis[q] - axis[p]) * m[p];
						integral[q] = total;
					}
					break;
			}
			return 0f;
		}

		/// <summary>
		/// Same rules for long values, added up as double.
		/// </summary>
		private static object integrateLong(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) {
			long[] m = (long[])a;
			double total = 0;
			switch(kind) {
				case DeviceParameterKind.Alarm:
				case DeviceParameterKind.Alarm_2:
				case DeviceParameterKind.Mecha_Triple:
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						total += (axis[q] - axis[p]) * (m[p] + (double)m[q]) / 2d;
						integral[q] = total;
					}
					break;
				case DeviceParameterKind.On_Off:
				case DeviceParameterKind.On_Off_2:
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						total += (axis[q] - axis[p]) * m[q];
						integral[q] = total;
					}
					break;
				case DeviceParameterKind.On_Event:
				case DeviceParameterKind.On_Event_2:
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						total += (axis[q] - axis[p]) * m[p];
						integral[q] = total;
					}
					break;
			}
			return 0f;
		}

		/// <summary>
		/// Same rules for double values. A NaN value makes total NaN, and every later integral
		/// entry then stays NaN.
		/// </summary>
		private static object integrateDouble(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) {
			double[] m = (double[])a;
			double total = 0;
			switch(kind) {
				case DeviceParameterKind.Alarm:
				case DeviceParameterKind.Alarm_2:
				case DeviceParameterKind.Mecha_Triple:
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						total += (axis[q] - axis[p]) * (m[p] + m[q]) / 2d;
						integral[q] = total;
					}
					break;
				case DeviceParameterKind.On_Off:
				case DeviceParameterKind.On_Off_2:
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						total += (axis[q] - axis[p]) * m[q];
						integral[q] = total;
					}
					break;
				case DeviceParameterKind.On_Event:
				case DeviceParameterKind.On_Event_2:
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						total += (axis[q] - axis[p]) * m[p];
						integral[q] = total;
					}
					break;
			}
			return 0f;
		}

		/// <summary>
		/// Same rules with values in seconds, so the integral is in value-seconds times axis units;
		/// the TimeSpan avg slot turns the quotient back into a TimeSpan in seconds.
		/// </summary>
		private static object integrateTimeSpan(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) {
			TimeSpan[] m = (TimeSpan[])a;
			double total = 0;
			switch(kind) {
				case DeviceParameterKind.Alarm:
				case DeviceParameterKind.Alarm_2:
				case DeviceParameterKind.Mecha_Triple:
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						total += (axis[q] - axis[p]) * (m[p].TotalSeconds + m[q].TotalSeconds) / 2d;
						integral[q] = total;
					}
					break;
				case DeviceParameterKind.On_Off:
				case DeviceParameterKind.On_Off_2:
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						total += (axis[q] - axis[p]) * m[q].TotalSeconds;
						integral[q] = total;
					}
					break;
				case DeviceParameterKind.On_Event:
				case DeviceParameterKind.On_Event_2:
					for(int p = b, q = b+1; q <= e; ++p, ++q) {
						total += (axis[q] - axis[p]) * m[p].TotalSeconds;
						integral[q] = total;
					}
					break;
			}
			return TimeSpan.Zero;
		}

		/// <summary>
		/// Index of the first element in b..e for which T1's isOn holds, or -1 when none does or
		/// the range is empty (e &lt; b).
		/// </summary>
		private static int findFirst<T0, T1>(Array a, int b, int e) where T1:IValue<T0>, new() {
			T1 v = new T1();
			int count = e - b + 1;
			if(count <= 0) return -1;
			return Array.FindIndex((T0[])a, b, count, x => v.isOn(x));
		}

		/// <summary>
		/// Searches backward from e across the same b..e range for the last element for which isOn
		/// is false; -1 when none is found or the range is empty.
		/// </summary>
		private static int findLast<T0, T1>(Array a, int b, int e) where T1:IValue<T0>, new() {
			T1 v = new T1();
			int count = e - b + 1;
			if(count <= 0) return -1;
			return Array.FindLastIndex((T0[])a, e, count, x => !v.isOn(x));
		}

		/// <summary>
		/// 1 for On_Off kinds, otherwise 0: the number of samples the first finders step back.
		/// </summary>
		private static int shiftsStart(DeviceParameterKind kind) {
			return kind == DeviceParameterKind.On_Off || kind == DeviceParameterKind.On_Off_2 ? 1 : 0;
		}

		/// <summary>
		/// 1 for the Alarm, Alarm_2, Mecha_Triple, On_Off and On_Off_2 kinds, otherwise 0.
		/// </summary>
		private static int shiftsStartAll(DeviceParameterKind kind) {
			return kind == DeviceParameterKind.Alarm || kind == DeviceParameterKind.Alarm_2 || kind == DeviceParameterKind.Mecha_Triple
				|| kind == DeviceParameterKind.On_Off || kind == DeviceParameterKind.On_Off_2 ? 1 : 0;
		}

		/// <summary>
		/// 1 for On_Event kinds, otherwise 0: the number of samples the last finders step forward.
		/// </summary>
		private static int shiftsEnd(DeviceParameterKind kind) {
			return kind == DeviceParameterKind.On_Event || kind == DeviceParameterKind.On_Event_2 ? 1 : 0;
		}

		/// <summary>
		/// 1 for the Alarm, Alarm_2, Mecha_Triple, On_Event and On_Event_2 kinds, otherwise 0.
		/// </summary>
		private static int shiftsEndAll(DeviceParameterKind kind) {
			return kind == DeviceParameterKind.Alarm || kind == DeviceParameterKind.Alarm_2 || kind == DeviceParameterKind.Mecha_Triple
				|| kind == DeviceParameterKind.On_Event || kind == DeviceParameterKind.On_Event_2 ? 1 : 0;
		}

		/// <summary>
		/// Finds the first on sample, steps back k samples unless it is already at b, and returns
		/// udt there converted from UTC to the time zone in arrays.computeInfo.initInfo. Example,
		/// On_Off with b = 0 and the first on sample at 5: the result is the local time of udt[4].
		/// </summary>
		private static object firstOnTime<T0, T1>(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) where T1:IValue<T0>, new() {
			int k = shiftsStart(kind);
			int s = findFirst<T0, T1>(a, b, e);
			if(s < 0) return null;
			if(s > b) s -= k;
			// A match at the last sample e, or later, counts as no result, so null is returned.
			if(s >= e) return null;
			return TimeZoneInfo.ConvertTimeFromUtc(arrays.udt[s], arrays.computeInfo.initInfo.timeZoneInfo);
		}

		/// <summary>
		/// Same as firstOnTime but with shiftsStartAll, so Alarm and Mecha_Triple kinds also step
		/// back.
		/// </summary>
		private static object firstOffTime<T0, T1>(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) where T1:IValue<T0>, new() {
			int k = shiftsStartAll(kind);
			int s = findFirst<T0, T1>(a, b, e);
			if(s < 0) return null;
			if(s > b) s -= k;
			if(s >= e) return null;
			return TimeZoneInfo.ConvertTimeFromUtc(arrays.udt[s], arrays.computeInfo.initInfo.timeZoneInfo);
		}

		/// <summary>
		/// Same index as firstOnTime, returning run at that index, or a double 0 when there is no
		/// run array; null when nothing is found.
		/// </summary>
		private static object firstOnRun<T0, T1>(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) where T1:IValue<T0>, new() {
			int k = shiftsStart(kind);
			int s = findFirst<T0, T1>(a, b, e);
			if(s < 0) return null;
			if(s > b) s -= k;
			if(s >= e) return null;
			return arrays.run != null ? arrays.run[s] : 0d;
		}

		/// <summary>
		/// Same index as firstOffTime, returning run there, or 0 without a run array.
		/// </summary>
		private static object firstOffRun<T0, T1>(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) where T1:IValue<T0>, new() {
			int k = shiftsStartAll(kind);
			int s = findFirst<T0, T1>(a, b, e);
			if(s < 0) return null;
			if(s > b) s -= k;
			if(s >= e) return null;
			return arrays.run != null ? arrays.run[s] : 0d;
		}

		/// <summary>
		/// Takes findLast's index and steps forward k samples unless it is already at e, then
		/// returns the local time there. Example, On_Event with e = 9 and index 6: udt[7] converted
		/// to the zone.
		/// </summary>
		private static object lastOnTime<T0, T1>(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) where T1:IValue<T0>, new() {
			int k = shiftsEndAll(kind);
			int s = findLast<T0, T1>(a, b, e);
			if(s < 0) return null;
			if(s < e) s += k;
			// An index at b or earlier counts as no result, so null is returned.
			if(s <= b) return null;
			return TimeZoneInfo.ConvertTimeFromUtc(arrays.udt[s], arrays.computeInfo.initInfo.timeZoneInfo);
		}

		/// <summary>
		/// Same as lastOnTime but with shiftsEnd, so only On_Event kinds step forward.
		/// </summary>
		private static object lastOffTime<T0, T1>(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) where T1:IValue<T0>, new() {
			int k = shiftsEnd(kind);
			int s = findLast<T0, T1>(a, b, e);
			if(s < 0) return null;
			if(s < e) s += k;
			if(s <= b) return null;
			return TimeZoneInfo.ConvertTimeFromUtc(arrays.udt[s], arrays.computeInfo.initInfo.timeZoneInfo);
		}

		/// <summary>
		/// Same index as lastOnTime, returning run there, or 0 without a run array.
		/// </summary>
		private static object lastOnRun<T0, T1>(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) where T1:IValue<T0>, new() {
			int k = shiftsEndAll(kind);
			int s = findLast<T0, T1>(a, b, e);
			if(s < 0) return null;
			if(s < e) s += k;
			if(s <= b) return null;
			return arrays.run != null ? arrays.run[s] : 0d;
		}

		/// <summary>
		/// Same index as lastOffTime, returning run there, or 0 without a run array.
		/// </summary>
		private static object lastOffRun<T0, T1>(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) where T1:IValue<T0>, new() {
			int k = shiftsEnd(kind);
			int s = findLast<T0, T1>(a, b, e);
			if(s < 0) return null;
			if(s < e) s += k;
			if(s <= b) return null;
			return arrays.run != null ? arrays.run[s] : 0d;
		}

		/// <summary>
		/// Scans b..e for stretches of consecutive on samples and keeps the shortest as udt[end] -
		/// udt[start]. A stretch still open at e is closed there. Returns TimeSpan.Zero when no
		/// stretch exists. A single on sample with no widening measures zero.
		/// </summary>
		private static object minDuration<T0, T1>(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) where T1:IValue<T0>, new() {
			T0[] n = (T0[])a;
			T1 v = new T1();
			TimeSpan minTS = TimeSpan.MaxValue;
			DateTime[] udt = arrays.udt;
			int setON = -1, setOFF = 0;
			// sh widens a stretch one sample back and sh_empty one sample forward; kinds other
			// than On_Off and On_Event get neither.
			bool sh = kind == DeviceParameterKind.On_Off || kind == DeviceParameterKind.On_Off_2;
			bool sh_empty = kind == DeviceParameterKind.On_Event || kind == DeviceParameterKind.On_Event_2;

			for(int i=b; i<=e; ++i) {
				// An on sample starts or extends the stretch, and setOFF tracks its last sample.
				// At e the continue is skipped, so a stretch still open there is closed in the
				// same pass.
				if(v.isOn(n[i])) { if(setON < 0) setON = i; setOFF = i; if(i < e) continue; }
				if(setON >= 0) {
					// Example, On_Off with udt at 0, 5, 10, 20 s and on samples at indexes 1 and
					// 2: the start steps back to 0 and the end stays at 2, giving 10 s. A stretch
					// that begins at b is not moved back.
					if(sh && setON > b) --setON;
					if(sh_empty && setOFF < e) ++setOFF;
					TimeSpan tm = (udt[setOFF]-udt[setON]);
					if(minTS > tm) minTS = tm;
					setON = -1;
				}
			}
			// MaxValue stays only when no stretch was found; Zero is returned instead.
			return minTS == TimeSpan.MaxValue ? TimeSpan.Zero : minTS;
		}

		/// <summary>
		/// Same stretch scan and widening as minDuration, keeping the longest; Zero when there is
		/// no stretch.
		/// </summary>
		private static object maxDuration<T0, T1>(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) where T1:IValue<T0>, new() {
			T0[] n = (T0[])a;
			T1 v = new T1();
			TimeSpan maxTS = TimeSpan.Zero;
			DateTime[] udt = arrays.udt;
			int setON = -1, setOFF = 0;
			bool sh = kind == DeviceParameterKind.On_Off || kind == DeviceParameterKind.On_Off_2;
			bool sh_empty = kind == DeviceParameterKind.On_Event || kind == DeviceParameterKind.On_Event_2;

			for(int i=b; i<=e; ++i) {
				if(v.isOn(n[i])) { if(setON < 0) setON = i; setOFF = i; if(i < e) continue; }
				if(setON >= 0) {
					if(sh && setON > b) --setON;
					if(sh_empty && setOFF < e) ++setOFF;
					TimeSpan tm = (udt[setOFF]-udt[setON]);
					if(maxTS < tm) maxTS = tm;
					setON = -1;
				}
			}
			return maxTS;
		}

		/// <summary>
		/// Same stretch scan; sums the durations and divides the total seconds by the number of
		/// stretches.
		/// </summary>
		private static object avgDuration<T0, T1>(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) where T1:IValue<T0>, new() {
			T0[] n = (T0[])a;
			T1 v = new T1();
			TimeSpan sum = TimeSpan.Zero;
			DateTime[] udt = arrays.udt;
			int setON = -1, setOFF = 0, cnt = 0;
			bool sh = kind == DeviceParameterKind.On_Off || kind == DeviceParameterKind.On_Off_2;
			bool sh_empty = kind == DeviceParameterKind.On_Event || kind == DeviceParameterKind.On_Event_2;

			for(int i=b; i<=e; ++i) {
				if(v.isOn(n[i])) { if(setON < 0) setON = i; setOFF = i; if(i < e) continue; }
				if(setON >= 0) {
					if(sh && setON > b) --setON;
					if(sh_empty && setOFF < e) ++setOFF;
					sum += udt[setOFF]-udt[setON];
					setON = -1;
					++cnt;
				}
			}
			// No stretch returns null rather than zero, unlike the min and max variants.
			if(cnt == 0) return null;
			return TimeSpan.FromSeconds(sum.TotalSeconds / cnt);
		}

		/// <summary>
		/// Stretch scan measured as run[end] - run[start] instead of time, with the same widening.
		/// Returns null when there is no run array.
		/// </summary>
		private static object minRun<T0, T1>(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) where T1:IValue<T0>, new() {
			if(arrays.run == null) return null;
			T0[] n = (T0[])a;
			T1 v = new T1();
			double minLng = double.MaxValue;
			double[] run = arrays.run;
			int setON = -1, setOFF = 0;
			bool sh = kind == DeviceParameterKind.On_Off || kind == DeviceParameterKind.On_Off_2;
			bool sh_empty = kind == DeviceParameterKind.On_Event || kind == DeviceParameterKind.On_Event_2;

			for(int i=b; i<=e; ++i) {
				if(v.isOn(n[i])) { if(setON < 0) setON = i; setOFF = i; if(i < e) continue; }
				if(setON >= 0) {
					if(sh && setON > b) --setON;
					if(sh_empty && setOFF < e) ++setOFF;
					double tm = (run[setOFF]-run[setON]);
					if(minLng > tm) minLng = tm;
					setON = -1;
				}
			}
			// The ternary's type is double, so "no stretch" comes back as a boxed double 0.
			return minLng == double.MaxValue ? 0 : minLng;
		}

		/// <summary>
		/// Longest stretch in run units; 0 when there is none, null without a run array.
		/// </summary>
		private static object maxRun<T0, T1>(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) where T1:IValue<T0>, new() {
			if(arrays.run == null) return null;
			T0[] n = (T0[])a;
			T1 v = new T1();
			double maxLng = 0;
			double[] run = arrays.run;
			int setON = -1, setOFF = 0;
			bool sh = kind == DeviceParameterKind.On_Off || kind == DeviceParameterKind.On_Off_2;
			bool sh_empty = kind == DeviceParameterKind.On_Event || kind == DeviceParameterKind.On_Event_2;

			for(int i=b; i<=e; ++i) {
				if(v.isOn(n[i])) { if(setON < 0) setON = i; setOFF = i; if(i < e) continue; }
				if(setON >= 0) {
					if(sh && setON > b) --setON;
					if(sh_empty && setOFF < e) ++setOFF;
					double tm = (run[setOFF]-run[setON]);
					if(maxLng < tm) maxLng = tm;
					setON = -1;
				}
			}
			return maxLng;
		}

		/// <summary>
		/// Mean stretch length in run units; null without a run array or when no stretch exists.
		/// </summary>
		private static object avgRun<T0, T1>(Array a, int b, int e, StatusStage[] ssArr, int status, DataArrays arrays, double[] integral, double[] axis, DeviceParameterKind kind) where T1:IValue<T0>, new() {
			if(arrays.run == null) return null;
			T0[] n = (T0[])a;
			T1 v = new T1();
			double sum = 0;
			double[] run = arrays.run;
			int setON = -1, setOFF = 0, cnt = 0;
			bool sh = kind == DeviceParameterKind.On_Off || kind == DeviceParameterKind.On_Off_2;
			bool sh_empty = kind == DeviceParameterKind.On_Event || kind == DeviceParameterKind.On_Event_2;

			for(int i=b; i<=e; ++i) {
				if(v.isOn(n[i])) { if(setON < 0) setON = i; setOFF = i; if(i < e) continue; }
				if(setON >= 0) {
					if(sh && setON > b) --setON;
					if(sh_empty && setOFF < e) ++setOFF;
					sum += run[setOFF]-run[setON];
					setON = -1;
					++cnt;
				}
			}
			if(cnt == 0) return null;
			return sum / cnt;
		}

		/// <summary>
		/// No-op smoother that fills the Image slot.
		/// </summary>
		private static void nothing(Array a, int b, int e, DataArrays arrays, bool wr) {}

		/// <summary>
		/// Value of a single reading as a double, as getAsDouble counts it: numbers as they are,
		/// bool as 1 or 0 and TimeSpan in seconds; null and other types give NaN.
		/// </summary>
		public static double convertValueToDouble(this object value) {
			// The first matching case wins; every other type, null included, falls to default.
			switch(value) {
				case bool v: return v ? 1d : 0d;
				case TimeSpan v: return v.TotalSeconds;
				case byte _: case short _: case int _: case long _: case uint _: case ulong _: case float _: case double _: case decimal _:
					return Convert.ToDouble(value);
				default: return double.NaN;
			}
		}

		// The handler's files call the tables above under these names as well. They are declared
		// last so that the tables they name are already built.
		internal static readonly OperatorCreator[] create = operatorCreators, baseOperators = operatorCreators, operatorsGet = operatorCreators;
		/// <summary>
		/// These names share the array instance they are assigned from, so changing an entry
		/// through either name changes it for both.
		/// </summary>
		internal static readonly ArrayModifier[] operatorsAccum = add, operatorsMovingDiff = subtract;
		internal static readonly ArrayLimitedModifier[] operatorsAccum_Limit = addLimited;
		/// <summary>
		/// Array.ConvertAll builds new arrays of new delegate objects that call the same methods.
		/// Replacing an entry of addTo or subtractTo afterwards does not reach these handler
		/// arrays.
		/// </summary>
		internal static readonly TotalVresetHandler[] addToHandlers = Array.ConvertAll(addTo, h => new TotalVresetHandler(h)), subtractToHandlers = Array.ConvertAll(subtractTo, h => new TotalVresetHandler(h));
		/// <summary>
		/// Wraps addLimitedTo the same way, into a separate array.
		/// </summary>
		internal static readonly ResetLimitationHandlerP[] addLimitedToHandlers = Array.ConvertAll(addLimitedTo, h => new ResetLimitationHandlerP(h));
		/// <summary>
		/// Wraps rate into a separate array of handlers with the same parameters.
		/// </summary>
		internal static readonly TotalHandler_2args_with_prev_result_step[] rateHandlers = Array.ConvertAll(rate, h => new TotalHandler_2args_with_prev_result_step(h));
		/// <summary>
		/// Wraps each smoother entry, the Image no-op included.
		/// </summary>
		internal static readonly CycleOperation[] cycleOperations = Array.ConvertAll(smoother, h => new CycleOperation(h));
		/// <summary>
		/// doubleMediana and SetInterpValues are the same double smoother; the ReturnType value
		/// used as index has to match the slot order of smoother.
		/// </summary>
		internal static readonly DataSmoother doubleMediana = smoother[(int)ReturnType.Double], SetInterpValues = smoother[(int)ReturnType.Double], coordinatesMediana = smoother[(int)ReturnType.Coordinates];
		internal static readonly ArrayChecker[] getAsBool = hasValue;
		/// <summary>
		/// An element counts as empty exactly when hasValue is false for it, so a NaN double is not
		/// empty.
		/// </summary>
		internal static readonly EmptinessDetectionDelegate[] emptinessDetectors = Array.ConvertAll(hasValue, h => new EmptinessDetectionDelegate((a, i) => !h(a, i)));
		/// <summary>
		/// Both arrays wrap differs unchanged; they differ only in delegate type.
		/// </summary>
		internal static readonly StickyIdentificator[] stickyIdentificators = Array.ConvertAll(differs, h => new StickyIdentificator(h));
		internal static readonly OperandChangeChecker[] changeCheckers = Array.ConvertAll(differs, h => new OperandChangeChecker(h));
		/// <summary>
		/// Writes the same gap markers as reset.
		/// </summary>
		internal static readonly GapSetter[] gapSetters = Array.ConvertAll(reset, h => new GapSetter(h));
		/// <summary>
		/// These names share the instances of getKey, keyEquals, write, get and integrate, so
		/// changes through one name show through the other.
		/// </summary>
		internal static readonly ArrayKeyGetter[] Getters = getKey;
		internal static readonly ArrayKeyComparer[] IndChecks = keyEquals;
		internal static readonly ArrayValueWriter[] Setters = write;
		internal static readonly ArrayGetter[] HumanReadableStatusOperations = get;
		internal static readonly ArrayFinder[] WeightedSums = integrate;
		/// <summary>Sets a whole array back to its initial (zero) values.</summary>
		internal static readonly Action<Array>[] zeroize = Enumerable.Repeat<Action<Array>>(a => Array.Clear(a, 0, a.Length), 13).ToArray();

		// The finders in the order of UsingInTotal (MinVal, MaxVal, MeanVal, FirstOnTime, ...),
		// under the names of DeviceDataHandler's table.
		internal static readonly ArrayFinder[] level = firstOn, spec = firstOff, limit = lastOn, deviate = lastOff,
			first_on_dd = lastOnDist, first_off_dd = lastOffDist, last_on_dd = minOnDuration, last_off_dd = maxOnDuration,
			first_on_ddd = avgOnDuration, first_off_ddd = minOffDuration, last_on_ddd = maxOffDuration, last_off_ddd = avgOffDuration,
			min_len = minOnRun, max_len = maxOnRun, avg_len = avgOnRun, min_leng = minOffRun, max_leng = maxOffRun, avg_leng = avgOffRun;
	}
}
