/*
 * Converts between a raster image and a byte matrix indexed [x, y], and turns the matrix's pixel
 * counters into areas. One constructor takes a ready matrix and hands it, through a
 * ProcessingState, to one parallel worker per processor. The other reads a bitmap in 24 horizontal
 * strips, sets each pixel whose chosen channel byte is 255 to 128, counts it in TotalCntr, and
 * then disposes the bitmap. GetBmp8 draws the matrix back into an 8-bit indexed bitmap through a
 * shared BitmapCopyState and a fixed palette. GetProcessedField divides the counters by the square
 * of the scale factor.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace AutoGRAPHFieldsProcessing.UI
{
   public partial class Matrix
    {
        /// <summary>
        /// Holds 23 control colours used by Get8BitColorPalette as palette entries 0 to 22, and,
        /// raised by 63 per channel, as entries 128 to 150; with red at most 192, the raised value
        /// stays within 255.
        /// </summary>
        static readonly Color[] palControlPoints = 
        { Color.FromArgb(192,192,192), Color.FromArgb(144,144,192), Color.FromArgb(192,144,144), Color.FromArgb(192,128,128),
        Color.FromArgb(192,112,112), Color.FromArgb(192,96,96), Color.FromArgb(192,80,80), Color.FromArgb(192,64,64),
        Color.FromArgb(192,48,48), Color.FromArgb(192,32,32), Color.FromArgb(192,16,16), Color.FromArgb(192,0,0),
        Color.FromArgb(176,0,0), Color.FromArgb(160,0,0), Color.FromArgb(144,0,0), Color.FromArgb(128,0,0), Color.FromArgb(112,0,0),
        Color.FromArgb(96,0,0), Color.FromArgb(80,0,0), Color.FromArgb(64,0,0), Color.FromArgb(48,0,0), Color.FromArgb(32,0,0), Color.FromArgb(16,0,0)};

        static readonly Color black = Color.FromArgb(0, 0, 0)
       ;

        /// <summary>
        /// Cell values indexed [x, y]: Width is dimension 0 and Height is dimension 1.
        /// </summary>
        public byte[,] Bytes;
        public int Width;
        public int Height;
        /// <summary>
        /// Number of cells set to 128 while reading a bitmap; GetProcessedField reports it as
        /// TotalSquare.
        /// </summary>
        public int TotalCntr;
        public int ComplCntr;
        public int OverCntr;
        public int OverCntrMax;
        public Matrix(byte[,] matrixBytes)
        {
            ProcessingState state = new ProcessingState();
            state.Owner = this;
            Bytes = matrixBytes;
            Width = Bytes.GetLength(0);
            Height = Bytes.GetLength(1);
            TotalCntr = OverCntr = ComplCntr = OverCntrMax = 0;
            state.ThreadCount = Environment.ProcessorCount;
            // Each worker gets only its index from Parallel.For, so the matrix reaches ProcessRows
            // through state.Owner.
            Parallel.For(0, state.ThreadCount, state.ProcessRows);
        }

        public Matrix(Bitmap bmp16)
        {
            Width = bmp16.Width;
            Height = bmp16.Height;
            Bytes = new byte[Width, Height];
            TotalCntr = OverCntr = ComplCntr = OverCntrMax = 0;
            // разбиение растра на 24 горизонтальные полосы
            for (var i = 0; i < 24; i++)
            {
                // Integer division spreads the rows so the strips cover the whole height with no
                // gaps; for Height 100, strip 0 is rows 0 to 3, strip 1 is rows 4 to 7, and the
                // last strip ends at row 99.
                int startY = i * Height / 24;
                int endY = (i + 1) * Height / 24;

                Rectangle rect = new Rectangle(0, startY, Width, endY - startY);
                // Locking one strip at a time keeps each copied byte buffer to about a 24th of the
                // image.
                this.GetMatrix(bmp16, rect);
            }
            // The constructor takes ownership of the bitmap, so the caller must not use it
            // afterwards.
            bmp16.Dispose();
            bmp16 = null;
            //Освобождаем память
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // The second collection frees the objects whose finalizers have just run.
            GC.Collect();
        }

        /// <summary>
        /// Формирует матрицу по 16-цв монохромному изображению растра
        /// Использует многопоточность
        /// </summary>
        void GetMatrix(Bitmap bmp16, Rectangle rect)
        {
            var  bmpData = bmp16.LockBits(rect,
                ImageLockMode.ReadOnly, bmp16.PixelFormat);

            IntPtr ptr = bmpData.Scan0;
            int stride = bmpData.Stride;

            // Массив для хранения данных
            int bytesCount = Math.Abs(stride) * rect.Height;
            // The buffer size uses the absolute stride because a bottom-up bitmap has a negative
            // stride.
            byte[] rgbValues = new byte[bytesCount];

            // распределение данных текущей порции по матрице
            Marshal.Copy(ptr, rgbValues, 0, bytesCount);

            int startY = rect.Y;
            int threadCount = Environment.ProcessorCount;
            // A 32-bit image (drawn where GDI+ draws on no 16-bit one) is read by its red byte, as white stands out there.
            int pixelBytes = Image.GetPixelFormatSize(bmp16.PixelFormat) / 8;
            // With 2 bytes per pixel the high byte (offset 1) is tested, and any other size tests
            // offset 2.
            int readByte = pixelBytes == 2 ? 1 : 2;

            // Распараллеливается заполнение матрицы по вертикали в соответствии
            // с количеством процессоров на компьютере.
            Parallel.For(0, threadCount, i =>
            {
                // The strip's rows are split among the workers in the same way; for 10 rows and 4
                // workers, the ranges are 0-2, 2-5, 5-7 and 7-10.
                var start = i * rect.Height / threadCount;
                var end = (i + 1) * rect.Height / threadCount;
                int count = 0;

                // идем в порции по "линейках" по количеству процессоров
                for (; start < end; start++)
                {
                    // Here j is the offset in the buffer of the tested byte of pixel x in the
                    // strip's local row start; startY + start turns that row into a row of the
                    // matrix.
                    for (int x = 0, j = start * stride + readByte; x < Bytes.GetLength(0); x++, j += pixelBytes)
                    {
                        if (rgbValues[j] == 255)
                        {
                            // Only cells whose byte is 255 are written, so every other cell keeps
                            // the 0 it got when the array was created.
                            Bytes[x, startY + start] = 128;
                            count++;
                        }
                    }
                }
                // Each worker counts in a local variable and adds the total once, so TotalCntr is
                // touched atomically only once per worker.
                Interlocked.Add(ref TotalCntr, count);
            });

            // The bitmap is unlocked only after Parallel.For returns, because every worker reads
            // rgbValues.
            bmp16.UnlockBits(bmpData);
        }

        /// <summary>
        /// Возвращает битмап для матрицы 128-цветной палитры
        /// </summary>
        public Bitmap GetBmp8()
        {
            return GetBmp16();
        }

        // По матрице строит 8-битный индексированный битмап
        // Использует многопоточность
        Bitmap GetBmp16()
        {
            Rectangle rect;
            BitmapData bmpData;
            IntPtr ptr;
            int bytesCount;
            Bitmap bmp16;
            BitmapCopyState state = new BitmapCopyState();
            state.Source = this;

            // объект для последующей покраски изображения графики
            try
            {
                bmp16 = new Bitmap(Width, Height, PixelFormat.Format8bppIndexed);
            }
            catch (Exception )
            {
                // A null result means the bitmap could not be created; callers must check for it.
                return null;
            }

            // формируем прямоугольник размерами графики
            rect = new Rectangle(0, 0, Width, Height);

            // блокируем битмап
            bmpData = bmp16.LockBits(rect,
              ImageLockMode.WriteOnly, bmp16.PixelFormat
              );

            // адрес первого значения в битмапе
            ptr = bmpData.Scan0;
            state.Stride = bmpData.Stride;
            bytesCount = Math.Abs(state.Stride) * Height;
            try
            {
                state.PixelBytes = new byte[bytesCount];
            }
            catch (Exception )
            {
                // On failure the bitmap is unlocked and disposed before returning null, so no
                // locked or undisposed bitmap is left behind.
                bmp16.UnlockBits(bmpData);
                bmp16.Dispose();
                bmp16 = null;
                return null;
            }

            // Массив для последущей покраски в bmp;
            Marshal.Copy(ptr, state.PixelBytes, 0, bytesCount);

            state.ThreadCount = Environment.ProcessorCount;

            // CopyRows works on the shared state.PixelBytes, and the bytes are written back to the
            // bitmap only after every worker has finished.
            Parallel.For(0, state.ThreadCount, state.CopyRows);
            
            Marshal.Copy(state.PixelBytes, 0, ptr, bytesCount);

            // разблокируем битмап
            bmp16.UnlockBits(bmpData);

            // установим палитру
            bmp16.Palette = Get8BitColorPalette(bmp16.Palette);
            return bmp16;
        }

        // Формирует палитру для 8-битного растра
        private static ColorPalette Get8BitColorPalette(ColorPalette pal)
        {
            for (int i = 0; i < 23; i++)
            {
                Color color = palControlPoints[i];
                pal.Entries[i] = color;
                // For entry 1, (144,144,192) becomes (207,207,255).
                pal.Entries[128 + i] = Color.FromArgb(63 + color.R, 63 + color.G, 63 + color.B);
            }

            int startPoint = 23;
            int endPoint = 151;

            // Entries 23 to 127 and 151 to 255 are all set to black, so matrix values outside the
            // two coloured ranges are drawn black.
            for (; startPoint < 128; startPoint++, endPoint++)
            {
                Color[] entries =  pal.Entries;
                int constPoint = startPoint;
                pal.Entries[endPoint] = entries[constPoint] = black;
            }
            // The palette is returned so that the caller can assign it back to the bitmap's
            // Palette property, because changes to the palette only take effect once it is
            // assigned.
            return pal;
        }

        /// <summary>
        /// Возвращает результаты обработки поля в заданном масштабе
        /// </summary>
        /// <param name="scaleFactor">масштаб</param>
        public ProcessedField GetProcessedField(double scaleFactor)
        {
            ProcessedField processedField;

            // The counters count pixels, so each one is divided by the square of the scale factor;
            // with a scale factor of 2, a TotalCntr of 400 gives a TotalSquare of 100.
            double m1 = 1.0 / (scaleFactor * scaleFactor);

            // получаем данные по результатам обработки поля
            processedField = new ProcessedField()
            {
                TotalSquare = TotalCntr * m1,
                ComplSquare = ComplCntr * m1,
                OverSquare = OverCntr * m1,
                OverCntrMax = OverCntrMax
            };
            // The incomplete area is whatever part of the total area is not complete.
            processedField.IncomplSquare = processedField.TotalSquare - processedField.ComplSquare;
            return processedField;
        }

        private sealed partial class BitmapCopyState
        {
            /// <summary>
            /// Shared by every CopyRows worker, which gets only its index from Parallel.For.
            /// </summary>
            public Matrix Source;
            public int ThreadCount;
            public int Stride;
            public byte[] PixelBytes;
        }

        private sealed partial class ProcessingState
        {
            public Matrix Owner;
            public int ThreadCount;
        }
    }
}
