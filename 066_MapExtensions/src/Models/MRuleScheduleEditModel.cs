/*
 * Prepares a rule schedule for the editing form. It carries the enabled switch, the mode values as
 * integers, localized full and short day names, the simple daily items, and the custom items with
 * their times as HH:mm text.
 */
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using System;
using System.Linq;

using D = DBLayer;

namespace Map.Extensions.Models
{
    public class MRuleScheduleEditModel
    {
        public bool Enabled { get; set; }

        public int Mode { get; set; }

        public int BlockMode { get; set; }

        public string[] Days { get; set; }

        public string[] ShortDays { get; set; }

        public D.DailyScheduleItem[] Simple { get; set; }

        public DailyScheduleCustomItemModel[] Custom { get; set; }

        /// <summary>
        /// ONLY FOR DESERIALIZE
        /// </summary>
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public MRuleScheduleEditModel()
        {
        }

        public MRuleScheduleEditModel(D.MRuleSchedule from)
        {
            Enabled = from.Enabled;
            Days = Localizer.GetDayNames(false).Select(p => p.Name).ToArray();
            ShortDays = Localizer.GetDayNames(true).Select(p => p.Name).ToArray();

            Mode = (int)from.Mode;
            BlockMode = (int)from.BlockMode;
            Simple = from.Items;

            // Each custom TimeSpan is added to today's date only so it can be formatted: 8 h 30
            // min gives "08:30". A span of 24 h or more wraps, so 25 h gives "01:00". Null
            // CustomItems give an empty array.
            var nd = DateTime.Now.Date;

            Custom = from.CustomItems?.Select(p => new DailyScheduleCustomItemModel()
            {
                Flags = p.Flags,
                From = nd.Add(p.From).ToString("HH:mm"),
                To = nd.Add(p.To).ToString("HH:mm"),
            }).ToArray() ?? new DailyScheduleCustomItemModel[0];
        }
    }

    public class DailyScheduleCustomItemModel
    {
        public int Flags { get; set; }
        public string From { get; set; }
        public string To { get; set; }
    }
}
