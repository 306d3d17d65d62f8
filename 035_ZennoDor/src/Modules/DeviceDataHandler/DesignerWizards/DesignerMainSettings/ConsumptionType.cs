namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
  /// <summary>
  /// Implicit values from 0.
  /// </summary>
  public enum ConsumptionType
  {
    ByCan,
    ByFlowmeter,
    ByTank,
    ByExpression,
    ByFuelCalcs
  }
}
