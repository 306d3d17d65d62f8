/*
 * Overrides the alert form factory so every alert this control shows is an AgAlertForm.
 */
namespace ZennoDor.UI.Controls {
  using DevExpress.XtraBars.Alerter;
  using System.Drawing;

  public class AgAlertControl : AlertControl {
    protected override AlertForm CreateAlertForm(Point location, AlertControl control, AlertInfo info) {
      return new AgAlertForm(location, control, info);
    }
  }
}
