using System.Threading;

namespace AutoGRAPHFieldsProcessing.UI
{
    public partial class Matrix
    {
        /// <summary>
        /// The rest of BitmapCopyState (Matrix.cs): each worker copies its band of rows of the cells
        /// into the 8-bit pixels, the cell value being the palette index.
        /// </summary>
        private sealed partial class BitmapCopyState
        {
            public void CopyRows(int worker)
            {
                int start = worker * Source.Height / ThreadCount;
                int end = (worker + 1) * Source.Height / ThreadCount;
                for (int y = start; y < end; y++)
                {
                    int row = y * Stride;
                    for (int x = 0; x < Source.Width; x++)
                        PixelBytes[row + x] = Source.Bytes[x, y];
                }
            }
        }

        /// <summary>
        /// The rest of ProcessingState (Matrix.cs): each worker counts its band of rows. A cell with
        /// bit 128 is part of the field and its low 6 bits count the passes over it: the field's
        /// cells give TotalCntr, those passed once or more ComplCntr, twice or more OverCntr, and
        /// the most passes OverCntrMax.
        /// </summary>
        private sealed partial class ProcessingState
        {
            private readonly object maxLock = new object();

            public void ProcessRows(int worker)
            {
                int start = worker * Owner.Height / ThreadCount;
                int end = (worker + 1) * Owner.Height / ThreadCount;
                int total = 0, completed = 0, over = 0, overMax = 0;
                for (int y = start; y < end; y++)
                {
                    for (int x = 0; x < Owner.Width; x++)
                    {
                        byte cell = Owner.Bytes[x, y];
                        if ((cell & 128) == 0)
                            continue;
                        total++;
                        int passes = cell & 63;
                        if (passes >= 1)
                            completed++;
                        if (passes >= 2)
                            over++;
                        if (passes > overMax)
                            overMax = passes;
                    }
                }

                Interlocked.Add(ref Owner.TotalCntr, total);
                Interlocked.Add(ref Owner.ComplCntr, completed);
                Interlocked.Add(ref Owner.OverCntr, over);
                lock (maxLock)
                {
                    if (Owner.OverCntrMax < overMax)
                        Owner.OverCntrMax = overMax;
                }
            }
        }
    }
}
