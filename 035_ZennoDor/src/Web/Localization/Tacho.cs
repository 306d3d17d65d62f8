/*
 * Holds a set of text strings as public fields marked Translatable, each initialised to its own
 * field name, so an instance left untouched yields those names as its text. The values are
 * writable per instance, and the static Default field supplies one shared instance created during
 * type initialisation.
 */
using GarraTix;
namespace Web.Localization
{
    [Translatable]
     public class Tacho
     {
          [Translatable]
          public string Rest = "Rest";
          [Translatable]
          public string Driving = "Driving";
          [Translatable]
          public string Work = "Work";
          [Translatable]
          public string Avail = "Avail";
          [Translatable]
          public string Distance = "Distance";
          [Translatable]
          public string CardID = "CardID";
          [Translatable]
          public string Day = "Day";
          [Translatable]
          public string Drivers = "Drivers";
          [Translatable]
          public string Ago = "Ago";
          [Translatable]
          public string LastFile = "LastFile";
          [Translatable]
          public string SummaryReportByDrivers = "SummaryReportByDrivers";
          [Translatable]
          public string DetailReportByDrivers = "DetailReportByDrivers";
          [Translatable]
          public string SummaryReportByCars = "SummaryReportByCars";
          [Translatable]
          public string DetailReportByCars = "DetailReportByCars";
          [Translatable]
          public string CardsReadinformation = "CardsReadinformation";
          [Translatable]
          public string Print = "Print";
          [Translatable]
          public string Period = "Period";
          [Translatable]
          public string DataPresence = "DataPresence";
          [Translatable]
          public string CarsHistory = "CarsHistory";
          [Translatable]
          public string OdometerFrom = "OdometerFrom";
          [Translatable]
          public string OdometerTo = "OdometerTo";
          /// <summary>
          /// The digit is part of both the name and the value, so the default text here is exactly
          /// "Violations1".
          /// </summary>
          [Translatable]
          public string Violations1 = "Violations1";
          [Translatable]
          public string Overdue = "Overdue";
          [Translatable]
          public string DaysUntilRead = "DaysUntilRead";


          /// <summary>
          /// The readonly modifier fixes only which object Default refers to; its string fields can
          /// still be reassigned, and any such change is visible to all code reading Tacho.Default,
          /// unlike separately constructed instances.
          /// </summary>
          public static readonly Tacho Default = new Tacho();
     }
}
