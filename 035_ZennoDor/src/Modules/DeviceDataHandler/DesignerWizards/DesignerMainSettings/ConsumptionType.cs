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
    ByFuelCalcs,
    // as 036's consumption settings name the first three choices (in 035's order)
    ChangeConstructiv = ByCan,
    Constructiv = ByFlowmeter,
    CanByTank = ByTank
  }
}
