/*
 * Pairs a parameter or group name with its AGFixedStyle; the parameterless constructor leaves both
 * unset.
 */
using GarraTix;

namespace ZennoDor.Modules.TripsSelector
{
  public class FixedPrm
  {
    //группа
    public string PrmOrGroupName { get; set; }
    public AGFixedStyle FixedStyle { get; set; }

    public FixedPrm(string name, AGFixedStyle style)
    {
      PrmOrGroupName = name;
      FixedStyle = style;
    }

    public FixedPrm()
    {
    }
  }
}
