using System;
using System.Collections.Concurrent;
using System.Text.RegularExpressions;

namespace GarraTix
{
	/// <summary>
	/// The handlers of the loaders' files: what a parameter's calculation over one loader's records takes from the
	/// run's arrays (DeviceParameter's computing by loader makes a copy of them for each loader).
	/// </summary>
	public partial class HandlerArrays
	{
		/// <summary>The handlers of the loaders' files (a run starts with one, of the first loader).</summary>
		public FileHandler[] handlers = { new FileHandler { age = new FileHandler() } };

		/// <summary>The first handler: the one the copies for the other loaders are made from.</summary>
		public FileHandler handler => handlers != null && handlers.Length > 0 ? handlers[0] : null;

		/// <summary>The class of the records the handlers read.</summary>
		public Type dtClass;

		/// <summary>
		/// The arrays of one loader: count handlers alike (the column dataType with its age column of kind ageType,
		/// read from the loaderIndex-th loader's file), the last of them at the record lastID, over the records'
		/// time intervals.
		/// </summary>
		public HandlerArrays(ReturnType dataType, ReturnType ageType, int loaderIndex, int columnIndex, int columnIndex2, bool generic,
			Regex rgtAge, int dgvFileIndex, int sequenceIndex, bool fileNameSearching, Type dtClass, TimeSpan[] interval, int count, long lastID)
			: this(interval?.Length ?? 0)
		{
			handlers = new FileHandler[count];
			for (int i = 0; i < count; i++)
			{
				handlers[i] = new FileHandler
				{
					dataType = dataType,
					age = new FileHandler { dataType = ageType },
					loaderIndex = loaderIndex,
					columnIndex = columnIndex,
					columnIndex2 = columnIndex2,
					generic = generic,
					rgtAge = rgtAge,
					fileLoader = new FileLoader { dgvFileIndex = dgvFileIndex, sequenceIndex = sequenceIndex, fileNameSearching = fileNameSearching },
				};
			}
			if (count > 0)
				handlers[count - 1].lastID = lastID;
			this.dtClass = dtClass;
			this.interval = interval;
		}

		/// <summary>
		/// A copy whose arrays and handlers are its own (the lists of circles, parks and statuses are shared), so a
		/// loader's calculation may change them without touching the others'.
		/// </summary>
		public HandlerArrays DeepCopy()
		{
			var copy = (HandlerArrays)MemberwiseClone();
			foreach (var field in typeof(HandlerArrays).GetFields())
			{
				if (field.FieldType.IsArray && field.GetValue(this) is Array array)
					field.SetValue(copy, array.Clone());
			}
			for (int i = 0; i < (handlers?.Length ?? 0); i++)
				copy.handlers[i] = handlers[i]?.copy();
			return copy;
		}

		/// <summary>
		/// Before a loader's calculation is run again: the handlers read their files from the start again, and the
		/// automatic flags the run sets (when given) are cleared.
		/// </summary>
		public void reinitialize(bool[] automatic = null)
		{
			foreach (var h in handlers ?? new FileHandler[0])
			{
				if (h == null)
					continue;
				h.lastID = -1;
				h.firstIndex = -1;
			}
			if (automatic != null)
				Array.Clear(automatic, 0, automatic.Length);
		}

		/// <summary>Where a handler's file is: its row in the files' list, its place in the sequence, whether it is looked up by name.</summary>
		public class FileLoader
		{
			public int dgvFileIndex;
			public int sequenceIndex;
			public bool fileNameSearching;
		}

		/// <summary>
		/// A reader of one column (or two) of a loader's file: the kind of its values, its age column, the loader,
		/// the pattern that gives the age of a record and the last record read.
		/// </summary>
		public class FileHandler
		{
			public ReturnType dataType;
			public FileHandler age;
			public int loaderIndex;
			public int columnIndex;
			public int columnIndex2 = -1;
			/// <summary>The handler reads any loader's file (not only its own).</summary>
			public bool generic;
			/// <summary>The pattern that gives a record's age (null: the file gives none).</summary>
			public Regex rgtAge;
			public FileLoader fileLoader = new FileLoader();
			/// <summary>The last record read (-1: none yet).</summary>
			public long lastID = -1;
			/// <summary>The data row where the handler's loader's records start (-1 until defined).</summary>
			public int firstIndex = -1;

			public FileHandler copy()
			{
				var copy = (FileHandler)MemberwiseClone();
				copy.age = age?.copy();
				copy.fileLoader = fileLoader == null ? null : new FileLoader { dgvFileIndex = fileLoader.dgvFileIndex, sequenceIndex = fileLoader.sequenceIndex, fileNameSearching = fileLoader.fileNameSearching };
				return copy;
			}

			/// <summary>
			/// Before reading a loader of itemsLength records: a last record read beyond them (read from another
			/// loader's file) is dropped, and a handler with no age pattern takes the one a handler of the same loader
			/// and column registered.
			/// </summary>
			public void checkForAge(ConcurrentDictionary<int, FileHandler> containers, int itemsLength)
			{
				if (lastID >= itemsLength)
					lastID = -1;
				if (rgtAge == null && containers != null)
				{
					foreach (var registered in containers.Values)
					{
						if (registered != this && registered.loaderIndex == loaderIndex && registered.columnIndex == columnIndex && registered.rgtAge != null)
						{
							rgtAge = registered.rgtAge;
							break;
						}
					}
				}
			}

			/// <summary>The handler's loader's records start at the data row index: noted, and the handler registered under it.</summary>
			public void defineLoaderIndex(int index, ConcurrentDictionary<int, FileHandler> containers)
			{
				firstIndex = index;
				containers?.AddOrUpdate(index, this, (key, old) => this);
			}
		}
	}
}
