using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Classes
{
    public partial class RegistryValuePersistentRepository
    {
        // the checked days (FDayOfWeek flags, a bit by DayOfWeek) by their short names, in the culture's week order
        private void DayOfWeekRepositoryItem_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value == null || e.Value is string)
                return;
            int days = Convert.ToInt32(e.Value);
            var names = new List<string>();
            for (int i = 0; i < 7; i++)
            {
                int day = (i + this._firstDayOfWeek) % 7;
                if ((days & (1 << day)) != 0)
                    names.Add(this._dayNames[day]);
            }
            e.DisplayText = string.Join(", ", names);
        }
    }
}
