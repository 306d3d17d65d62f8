namespace AutoGRAPHService
{
  /// <summary>
  /// A state of a parameter as the web service hands it out (RTrip's status lists, ClassFactory): its value (0 the
  /// "off" state, then 1.. the "on" states) and caption.
  /// </summary>
  public class RParameterStatus
  {
    public int Value { get; set; }
    public string Caption { get; set; }
    public System.Guid ReferenceID { get; set; }
    public System.Guid[] ReferencePelriMex { get; set; }
  }
}
