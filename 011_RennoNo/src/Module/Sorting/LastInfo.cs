/*
 * Plain holder pairing a date with a size, with an empty constructor and one that sets both.
 */
using System;

namespace RennoNo.Module.Sorting {
    public class LastInfo {
        public LastInfo() {
        }

        public LastInfo(DateTime date, int size) {
            Date = date;
            Size = size;
        }

        public DateTime Date { get; set; }
        public int Size { get; set; }
    }
}
