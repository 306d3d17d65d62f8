/*
 * Specializes the generic importer for tree-view nodes, passing settings, progress, cancellation
 * and ID-generation hooks to the base and overriding only serial-number assignment.
 */
using ZennoDor.Classes;
using GarraTix;
using System.Threading;

namespace ZennoDor.UI.Classes.Import
{
    public class ElementsImporter : ElementsImporter<ElementTreeViewNode>
    {
        public ElementsImporter(GlobalSettings globalSettings,
            ElementType elementType,
            System.Action<int> reportProgress = null,
            CancellationToken cancellationToken = default,
            System.Func<GlobalSettings, int?, ElementTreeViewNode, System.Guid> idGenerator = null) :
            base(globalSettings, elementType, reportProgress, cancellationToken, idGenerator)
        {
        }

        /// <summary>
        /// Assigns a serial number to an element
        /// </summary>
        public override void SetSerialNumber(ElementTreeViewNode elem, int serialNo)
        {
            // Node fields change only when global settings report Success for this ID under the
            // current element type; any other result leaves the node untouched.
            if (_globalSettings.SetSerialNo(serialNo, elem.ID, global::AppBootstrap.CurrentElementType) == SetSettingsResult.Success)
            {
                elem.SerialNo = serialNo;
                // Then records the serial-number selector setting using the settings' selector
                // module.
                elem.fixModifiedSettings(SettingsType.SerialNoSelector, _globalSettings.serialNumberSelectorModule);

            }
        }
    }
}
