/*
 * Finds the first GetFileItem whose ToString text starts with cnt plus
 * GlobalSettings.NameSeparator and also equals colname after trimming both, each test ignoring
 * case; with no match the result is default.
 */
using System;
using System.Linq;

using DataLoader;

using ZennoDor.Classes;

namespace ZennoDor
{
  public static class MainFormExtenders
  {
    internal static TItem FindItem<TItem>(this TItem[] items, string cnt, string colname) 
                     where TItem : GetFileItem
    {
      return items.FirstOrDefault(_ => 
                              {
                                string cn = _.ToString();

                                return cn.StartsWith(
                                  cnt + GlobalSettings.NameSeparator, 
                                  StringComparison.CurrentCultureIgnoreCase) 
                                  && string.Compare(
                                  cn.Trim(), colname.Trim(), true) == 0;
                              });
    }
  }
}
