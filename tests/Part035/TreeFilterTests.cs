using DevExpress.XtraTreeList;
using ZennoDor;
using Xunit;

namespace Tests.Part035
{
    // The find box of an element tree: a node stays shown when one of its cells contains a word of
    // the pattern (any case), and then its parent is shown and opened; other nodes are hidden;
    // words between quotes do not count.
    public class TreeFilterTests
    {
        [Fact]
        public void Filter_ShowsMatchingNodesWithTheirParents()
        {
            using var tree = new TreeList();
            tree.Columns.Add().FieldName = "Name";
            var trucks = tree.AppendNode(new object[] { "Trucks" }, null);
            var volvo = tree.AppendNode(new object[] { "Volvo 12" }, trucks);
            var maz = tree.AppendNode(new object[] { "MAZ 7" }, trucks);
            var cars = tree.AppendNode(new object[] { "Cars" }, null);
            var lada = tree.AppendNode(new object[] { "Lada" }, cars);

            tree.NodesIterator.DoOperation(FilterNodeOperation.GetInstance("\"maz\" VOLVO"));

            Assert.True(volvo.Visible);
            Assert.True(trucks.Visible);
            Assert.True(trucks.Expanded);
            Assert.False(maz.Visible);
            Assert.False(cars.Visible);
            Assert.False(lada.Visible);
        }
    }
}
