/*
 * The three outcomes of a mileage comparison: none, a reminder or an alarm.
 */
namespace ZennoDor.Modules.TechControl
{
  public enum MileageComparisonResult
  {
    None,
    Reminder,
    Alarm
  }
}
