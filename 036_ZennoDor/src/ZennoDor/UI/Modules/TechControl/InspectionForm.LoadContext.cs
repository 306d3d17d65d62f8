using System.Threading.Tasks;
using ZennoDor.Modules.TechControl;

namespace ZennoDor.UI.Modules.TechControl
{
	public partial class InspectionForm
	{
		private sealed partial class LoadContext
		{
			/// <summary>
			/// Shows the mileages loaded for the inspection's date (on the window's thread): one row for each parameter that
			/// has an initial value, the others skipped; the loading panel goes and the OK button follows
			/// the rows.
			/// </summary>
			internal void ApplyMileages(Task<PrmMileage[]> task)
			{
				form.ps.Clear();
				if (task.Result != null)
				{
					foreach (PrmMileage prmMileage in task.Result)
					{
						if (form.initialValues.TryGetValue(prmMileage.Name, out double initialValue))
							form.ps.Add(new ParameterValue(prmMileage, form.InspectionDateTime, initialValue));
					}
				}
				form.gridView1.HideLoadingPanel();
				form.simpleButton2.Enabled = form.tkControlCorsPass();
			}
		}
	}
}
