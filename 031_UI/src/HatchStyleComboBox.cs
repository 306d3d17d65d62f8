using System;
using System.Drawing.Drawing2D;
using System.Linq;

// The list of the hatch box (CustomControls.cs), in no file: every hatch style once (HatchStyle's Min/Max are
// other names of two of them).
partial class HatchStyleComboBox
{
  private void fillListWithLineTypes()
  {
    foreach (HatchStyle style in Enum.GetValues(typeof(HatchStyle)).Cast<HatchStyle>().Distinct())
      Items.Add(style);
  }
}
