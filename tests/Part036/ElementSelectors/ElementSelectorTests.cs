using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.UI.Modules.ElementSelector;

namespace Tests.Part036.ElementSelectors
{
	public class ElementSelectorTests
	{
		// the selector lays out the scheme's elements by the virtual tree: a group, the element filed under it, an element at
		// the top; an element the scheme no longer has is left out
		[Fact]
		public void VirtualTreeListsTheSchemeElementsUnderItsGroups()
		{
			Guid group = Guid.NewGuid(), truck = Guid.NewGuid(), car = Guid.NewGuid(), gone = Guid.NewGuid();
			var tree = new VirtualTree("Trucks", new System.Collections.Generic.SortedDictionary<string, string>());
			tree.elementsListNode.Add(new VirtualTreeItem(Guid.NewGuid(), group, truck));
			tree.elementsListNode.Add(new VirtualTreeItem(group, Guid.Empty, Guid.Empty, "North"));
			tree.elementsListNode.Add(new VirtualTreeItem(Guid.NewGuid(), Guid.Empty, car));
			tree.elementsListNode.Add(new VirtualTreeItem(Guid.NewGuid(), Guid.Empty, gone));
			var scheme = new[]
			{
				new GroupOrElementInfo(GroupNodeType.Element, truck, "Truck 1"),
				new GroupOrElementInfo(GroupNodeType.Element, car, "Car 2"),
			};

			int id = 1;
			var rows = tree.GetListElement(scheme, 1, ref id).ToList();

			Assert.Equal(new[] { "Car 2", "North", "Truck 1" }, rows.Select(r => r.Name).OrderBy(n => n));
			var north = rows.Single(r => r.Name == "North");
			var truckRow = rows.Single(r => r.Name == "Truck 1");
			Assert.Equal(north.ID, truckRow.ParentID);
			Assert.True(rows.IndexOf(north) < rows.IndexOf(truckRow));
			Assert.Equal(0, north.ParentID);
			Assert.Equal(0, rows.Single(r => r.Name == "Car 2").ParentID);
		}

		// the alignment dialog lists its alignments in HAlignment's order, so the one set shows as itself and is read back
		[Fact]
		public void AlignmentDialogShowsAndGivesBackTheAlignmentSet()
		{
			using (var dialog = new ESEditAlignColumn())
			{
				dialog.AlignmentType = HAlignment.Right;
				dialog.Show();
				var list = Find<ComboBoxEdit>(dialog);

				Assert.Equal("AG_ALIGNMENTTYPE_RIGHT", list.Properties.Items[list.SelectedIndex]);
				Assert.Equal(HAlignment.Right, dialog.AlignmentType);
				dialog.Close();
			}
		}

		private static T Find<T>(Control parent) where T : Control =>
			parent.Controls.OfType<T>().FirstOrDefault() ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(c => c != null);
	}
}
