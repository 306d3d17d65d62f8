/*
 * Holds a set of text strings as public instance fields, each marked Translatable and initialised
 * to a string equal to its own field name, so an instance left untouched returns the field names
 * themselves as its text. The fields are plain writable fields rather than constants or
 * properties, so each instance's values can be reassigned after construction. Callers that need no
 * instance of their own read the strings through the static Default instance, which is created
 * during type initialisation before first use.
 */
using GarraTix;
namespace Web.Localization
{
    /// <summary>
    /// Translatable is applied to the class itself as well as to each string field, while the
    /// static Default field below carries no attribute.
    /// </summary>
    [Translatable]
     public class Customer
     {
          /// <summary>
          /// Every value here is the exact text of its field name, for example SMS holds "SMS" and
          /// TimeRangeWeek holds "TimeRangeWeek"; a new field that follows the same pattern shows
          /// its name when no other value has been assigned.
          /// </summary>
          [Translatable]
          public string DeleteConfirm = "DeleteConfirm";
          [Translatable]
          public string SuccessDelete = "SuccessDelete";
          [Translatable]
          public string SuccessAdded = "SuccessAdded";
          [Translatable]
          public string SMS = "SMS";
          [Translatable]
          public string DescriptionAuto = "DescriptionAuto";
          [Translatable]
          public string DescriptionGruz = "DescriptionGruz";
          [Translatable]
          public string DescriptionTracker = "DescriptionTracker";
          [Translatable]
          public string DescriptionSearch = "DescriptionSearch";
          [Translatable]
          public string DescriptionUser = "DescriptionUser";
          [Translatable]
          public string DeviceNotRegistered = "DeviceNotRegistered";
          [Translatable]
          public string WrongPass = "WrongPass";
          [Translatable]
          public string AlreadyInList = "AlreadyInList";
          [Translatable]
          public string AdditionalInfo = "AdditionalInfo";
          [Translatable]
          public string SIMNumber = "SIMNumber";
          [Translatable]
          public string InvalidPhone = "InvalidPhone";
          [Translatable]
          public string History = "History";
          [Translatable]
          public string Tracks = "Tracks";
          [Translatable]
          public string ConnectionPrev = "ConnectionPrev";
          [Translatable]
          public string ConnectionNext = "ConnectionNext";
          [Translatable]
          public string BatteryState = "BatteryState";
          [Translatable]
          public string Close = "Close";
          [Translatable]
          public string OnMap = "OnMap";
          [Translatable]
          public string DeleteMessage = "DeleteMessage";
          [Translatable]
          public string MessageText = "MessageText";
          [Translatable]
          public string DeleteWorkspace = "DeleteWorkspace";
          [Translatable]
          public string AddDevice = "AddDevice";
          [Translatable]
          public string TimeRangeNow = "TimeRangeNow";
          [Translatable]
          public string TimeRangeYesterday = "TimeRangeYesterday";
          [Translatable]
          public string TimeRangeWeek = "TimeRangeWeek";
          [Translatable]
          public string TimeRangeMonth = "TimeRangeMonth";
          [Translatable]
          public string TimeRangeCustom = "TimeRangeCustom";
          [Translatable]
          public string WorkModeAuto = "WorkModeAuto";
          [Translatable]
          public string WorkModeGruz = "WorkModeGruz";
          [Translatable]
          public string WorkModeTracker = "WorkModeTracker";
          [Translatable]
          public string WorkModeSearch = "WorkModeSearch";
          [Translatable]
          public string WorkModeUser = "WorkModeUser";
          [Translatable]
          public string Device = "Device";
          [Translatable]
          public string Password = "Password";              
          [Translatable]
          public string SIM = "SIM";              
          [Translatable]
          public string InvalidField = "InvalidField";              


          /// <summary>
          /// Only the reference is readonly: the fields of this shared instance stay writable, so
          /// assigning Default.Close changes that text for every caller reading through Default,
          /// while new Customer() objects keep their own separate copies.
          /// </summary>
          public static readonly Customer Default = new Customer();       
     }
}
