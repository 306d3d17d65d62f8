/*
 * Pairs a file's date with its size; both stay changeable through public setters after
 * construction.
 */
using System;

namespace ServerProtocol.Universal.Requests
{
    public class LastFileState
    {
        public LastFileState(DateTime date, int size)
        {
            Date = date;
            Size = size;
        }

        public DateTime Date
        {
            get;
            set;
        }

        public int Size
        {
            get;
            set;
        }
    }
}
