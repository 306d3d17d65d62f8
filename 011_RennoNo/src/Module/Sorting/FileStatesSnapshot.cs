/*
 * Plain data classes for a versioned list of file names and sizes; a new snapshot gets the current
 * version, and IsVersionActual tells whether a loaded one still matches it.
 */
using System.Collections.Generic;

namespace RennoNo.Module.Sorting {
    public class FileState {
        public FileState() {
        }

        public FileState(string name, int size) {
            Name = name;
            Size = size;
        }

        public string Name { get; set; }
        public int Size { get; set; }
    }

    public class FileStatesSnapshot {
        public const int ActualVersion = 1;

        public FileStatesSnapshot() {
            Version = ActualVersion;
        }

        public int Version {
            get;
            set;
        }

        public bool IsVersionActual
        {
            get { return Version == ActualVersion; }
        }

        /// <summary>
        /// The constructor does not set this, so it is null until assigned.
        /// </summary>
        public List<FileState> FileStates { get; set; }
    }
}
