/*
 * Pairs a daily schedule with localized day names for editing. The parameterless constructor is
 * marked obsolete as an error, so code cannot call it, though reflection-based deserializers still
 * can.
 */
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using DBLayer;
using System.Linq;

namespace Map.Extensions.Models
{
    public class EditTimeFrameScheduleModel
    {
        public string[] Days { get; set; }

        public DailyScheduleItem[] Items { get; set; }

        [System.Obsolete("ONLY FOR DESERIALIZE", true)]
        public EditTimeFrameScheduleModel()
        { }

        public EditTimeFrameScheduleModel(DailyScheduleItem[] items)
        {
            Days = Localizer.GetDayNames(true).Select(p => p.Name).ToArray();
            Items = items;
        }
    }
}
