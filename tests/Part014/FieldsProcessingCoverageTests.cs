using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using AutoGRAPHFieldsProcessing;
using AutoGRAPHFieldsProcessing.UI;
using GarraTix;
using Xunit;

namespace Tests.Part014
{
    public class FieldsProcessingCoverageTests
    {
        private static byte[,] Cells(Bitmap image)
        {
            var data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
            var bytes = new byte[data.Stride * image.Height];
            Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
            image.UnlockBits(data);
            var cells = new byte[image.Width, image.Height];
            for (int y = 0; y < image.Height; y++)
                for (int x = 0; x < image.Width; x++)
                    cells[x, y] = bytes[y * data.Stride + x];
            return cells;
        }

        // 014: a track's implement covers the cells under its working width (the unit's width about its offset, 10 px a
        // metre in the preview), once per pass; cells beside the swath or beyond the track's ends are not covered.
        [Fact]
        public void ImplementCoversItsWorkingWidthAlongTheTrack()
        {
            var points = new[] { new AreaPoint(10, 50), new AreaPoint(50, 50), new AreaPoint(90, 50), new AreaPoint(130, 50) };
            var units = new List<UnitHelper> { new UnitHelper(new Unit { Width = 2, Offset = 0 }) };

            var cells = Cells(new FieldsProcessing(null).DrawTrackPreview(points, units, 150, 100, -1, 0));

            int Passes(int x, int y) => cells[x, y] & 63;
            Assert.Equal(1, Passes(30, 45));   // in the first segment's swath
            Assert.Equal(1, Passes(70, 55));   // where two segments join
            Assert.Equal(1, Passes(120, 42));  // in the last segment's swath
            Assert.Equal(0, Passes(70, 65));   // beside the swath (10 px each side)
            Assert.Equal(0, Passes(70, 35));
            Assert.Equal(0, Passes(140, 50));  // beyond the track's end
            int covered = 0;
            foreach (var cell in cells)
                if ((cell & 63) > 0)
                    covered++;
            Assert.InRange(covered, 120 * 19, 120 * 21);
        }
    }
}
