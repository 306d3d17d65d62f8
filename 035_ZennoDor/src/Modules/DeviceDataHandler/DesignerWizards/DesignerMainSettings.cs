/*
 * Declares callback signatures for the designer wizards: a units change, deleting all children by
 * Guid, base parameter selection and, in a nested namespace, a by-flowmeter consumption switch.
 */
using System;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    public delegate void OnChangeUnitsDelegate(string units);

    public delegate void OnDeleteAllChildsDelegate(Guid guid);

    public delegate void OnSelectBaseParamDelegate();
}
namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    public delegate void OnChangeConsumptionTypeDelegate(bool ByFlowmeter);
}
