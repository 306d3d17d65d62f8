// Stand-in for DevExpress (not served by NuGet here), added by h-modules for the integrator to fold in:
// ComboBoxItemCollection.AddRange over any collection (035's SettingsLogger sheet adds a DateTime[]) and
// LayoutControlGroup.AddItem of an item (035's bug reporter); an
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

namespace DevExpress.XtraLayout
{
	public static class PendingHModulesLayoutControlGroupExtensions
	{
		/// <summary>Moves the item into the group, below the group's items (035's bug reporter moves its file items).</summary>
		public static BaseLayoutItem AddItem(this LayoutControlGroup group, BaseLayoutItem item)
		{
			item.Parent?.Items.Remove(item);
			int bottom = 0;
			foreach (var other in group.Items)
				bottom = System.Math.Max(bottom, other.Y + other.Height);
			item.Location = new System.Drawing.Point(0, bottom);
			group.Items.Add(item);
			group.OwnerControl?.PerformLayout();
			return item;
		}
	}
}
