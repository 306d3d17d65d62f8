// Part 002's tree walks, on the controls they walk (windows under Xvfb).
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using GarraTix.UI.Extenders;
using Xunit;

namespace Tests.Part002
{
	public class TreeExtendersTests
	{
		[Fact]
		public void TreeListWalkFollowsTheShownRowsAndStopsAtBothEnds()
		{
			using (var form = new Form())
			{
				var tree = new TreeList { Dock = DockStyle.Fill };
				form.Controls.Add(tree);
				var name = new TreeListColumn { Caption = "Name", Visible = true };
				tree.Columns.Add(name);
				var a = tree.AppendNode(new object[] { "A" }, null);
				tree.AppendNode(new object[] { "A1" }, a);
				var a2 = tree.AppendNode(new object[] { "A2" }, a);
				tree.AppendNode(new object[] { "A2x" }, a2);
				var b = tree.AppendNode(new object[] { "B" }, null);
				a.Expanded = true;
				a2.Expanded = true;
				form.Show();

				var walked = new List<string>();
				for (var node = tree.Nodes[0]; node != null; node = node.getNextTreeListNode())
					walked.Add((string)node.GetValue(name));

				Assert.Equal(new[] { "A", "A1", "A2", "A2x", "B" }, walked);
				Assert.Equal("A2x", b.getPrevTreeListNode().GetValue(name));
				Assert.Null(a.getPrevTreeListNode());
			}
		}

		[Fact]
		public void TreeViewWalkWrapsAroundAndCollapsesTheBranchItLeaves()
		{
			using (var form = new Form())
			{
				var tree = new TreeView { Dock = DockStyle.Fill };
				form.Controls.Add(tree);
				var r1 = tree.Nodes.Add("R1");
				var c1 = r1.Nodes.Add("C1");
				var r2 = tree.Nodes.Add("R2");
				var c2 = r2.Nodes.Add("C2");
				tree.ExpandAll();
				form.Show();

				Assert.Same(r2, c1.getNextTreeNode());
				Assert.False(r1.IsExpanded);
				Assert.Same(r1, c2.getNextTreeNode());
				Assert.False(r2.IsExpanded);
				Assert.Same(c2, r1.getPrevTreeNode());
			}
		}

		[Fact]
		public void ImageCollectionsConvertBothWaysKeepingSizeKeysAndOrder()
		{
			var source = new GarraTix.Extenders.ImageCollection { ImageSize = new Size(24, 24) };
			var red = new Bitmap(24, 24);
			var blue = new Bitmap(24, 24);
			source.AddImage(red, "red.png");
			source.AddImage(blue, "blue.png");

			var shown = source.ToDEImageCollection();
			var back = shown.ToAGImageCollection();

			Assert.Equal(new Size(24, 24), shown.ImageSize);
			Assert.Same(blue, shown.Images["blue.png"]);
			Assert.Equal(new[] { "red.png", "blue.png" }, new[] { back.Images.KeyOf(0), back.Images.KeyOf(1) });
			Assert.Same(red, back.Images[0]);
			Assert.Null(((GarraTix.Extenders.ImageCollection)null).ToDEImageCollection());
		}
	}
}
