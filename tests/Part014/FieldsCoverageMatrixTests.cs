using AutoGRAPHFieldsProcessing.UI;
using Xunit;

namespace Tests.Part014
{
    public class FieldsCoverageMatrixTests
    {
        // 014: a processed field's figures come from its cell matrix: bit 128 marks a cell of the field,
        // the low bits count the passes over it; cells outside the field do not count.
        [Fact]
        public void FieldFiguresCountOnlyTheFieldsCellsByPasses()
        {
            var cells = new byte[4, 2];
            cells[0, 0] = 128;      // field, not passed
            cells[1, 0] = 128 + 1;  // field, passed once
            cells[2, 0] = 128 + 3;  // field, passed three times
            cells[3, 0] = 5;        // outside the field, passed
            cells[0, 1] = 128 + 2;  // field, passed twice

            var field = new Matrix(cells).GetProcessedField(2);

            Assert.Equal(1.0, field.TotalSquare);      // 4 cells at scale 2
            Assert.Equal(0.75, field.ComplSquare);
            Assert.Equal(0.5, field.OverSquare);
            Assert.Equal(0.25, field.IncomplSquare);
            Assert.Equal(3, field.OverCntrMax);
        }
    }
}
