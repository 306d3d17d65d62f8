// Stand-in for DevExpress (not served by NuGet here), added by h-modules for the integrator to fold in:
// ComboBoxItemCollection.AddRange over any collection (035's SettingsLogger sheet adds a DateTime[]); an
// extension here only because the class is in another helper's file.
using System.Collections;

namespace DevExpress.XtraEditors.Controls
{
	public static class PendingHModulesComboBoxItemCollectionExtensions
	{
		public static void AddRange(this ComboBoxItemCollection collection, ICollection items)
		{
			object[] array = new object[items.Count];
			items.CopyTo(array, 0);
			collection.AddRange(array);
		}
	}
}
