using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DryIoc;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.UI;

namespace Tests.Part036.Screens
{
    /// <summary>
    /// The elements form's add item (its context menu and Ctrl+N) adds a node of the kind the item's tag names, under the
    /// focused group; the tag carried the shortcut's text, which the handler could not read as a node kind.
    /// </summary>
    public class ElementsFormAddTests : IDisposable
    {
        private readonly DryIoc.IContainer before = ZennoDor.Classes.GlobalSettings.Container;

        public ElementsFormAddTests()
        {
            // a new node is named from the program's language, which the scheme opening registers
            var container = new DryIoc.Container();
            container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ModuleClassInfo>()));
            ZennoDor.Classes.GlobalSettings.Container = container;
        }

        public void Dispose() => ZennoDor.Classes.GlobalSettings.Container = before;

        static T Field<T>(object form, string name) =>
            (T)typeof(ElementsForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        [Fact]
        public void TheAddItem_AddsAGroupUnderTheFocusedGroup()
        {
            using var form = new ElementsForm();
            var root = new ElementTreeViewNode { Name = "root", ID = Guid.NewGuid(), Type = GroupNodeType.Group };
            var nodes = new BindingList<ElementTreeViewNode> { root };
            typeof(ElementsForm).GetField("elementNodes", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, nodes);
            typeof(ElementsForm).GetField("nodesById", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(form, new Dictionary<Guid, ElementTreeViewNode> { [root.ID] = root });
            var tree = Field<TreeList>(form, "elementTree");
            tree.DataSource = nodes;

            Field<BarItem>(form, "addElementItem").PerformClick();
            form.StopSearchTimer(); // the focused node's pages are built on the form's timer, which no test waits for

            Assert.Equal(2, nodes.Count);
            Assert.Equal(GroupNodeType.Group, nodes[1].Type);
            Assert.Equal(root.ID, nodes[1].ParentID);
            Assert.Same(nodes[1], tree.GetDataRecordByNode(tree.FocusedNode));
        }
    }
}
