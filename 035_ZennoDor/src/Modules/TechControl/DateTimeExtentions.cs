/*
 * Treats the double as months plus two decimal digits of days. For example, 14.05 becomes 14 / 12
 * = 1 year, 14 % 12 = 2 months, and 0.05 × 100 rounded = 5 days.
 */
using System;


namespace ZennoDor.Modules.TechControl
{
  public static class DateTimeExtentions
  {
    public static DateTime AddDoubleValue(this DateTime dt, double value)
    {
      int months = 0;
      int days = 0;

      DateTime result = default(DateTime);

      var years = (int)(value / 12);

      result = dt.AddYears(years);

      days = (int)((value - (int)value) * 100 + 0.5);
      
      months = (int)(value % 12);

      result = result.AddMonths(months);

      result = result.AddDays(days);

      return result;
    }
  }
}
