/*
 * Immutable pair of LicenseInformation and an XDocument, both set once in the constructor.
 */
namespace DBLayer.Interfaces
{
  public sealed class LicenseLoadResult
  {
    public readonly LicenseInformation LicenseInformation;
    public readonly System.Xml.Linq.XDocument From;

    public LicenseLoadResult(LicenseInformation li, System.Xml.Linq.XDocument from )
    {
      LicenseInformation = li; From = from;
    }
  }
}
