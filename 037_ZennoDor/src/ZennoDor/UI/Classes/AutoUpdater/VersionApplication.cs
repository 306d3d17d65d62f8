/*
 * Maps an XML "application" root to a class whose Items array receives each "package" child
 * element in document order.
 */
using System.Xml.Serialization;

namespace ZennoDor.UI.Classes.AutoUpdater;

[XmlRoot("application")]
public sealed class VersionApplication
{
    private VersionApplicationPackage[] _versionApplicationPackages;

    [XmlElement("package")]
    public VersionApplicationPackage[] Items
    {
        get
        {
            return _versionApplicationPackages;
        }
        set
        {
            _versionApplicationPackages = value;
        }
    }
}
