using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using RennoNo.UI.Module.Form.ExplorerItems;
using Xunit;

namespace Tests.Part012
{
    public class DeviceCrumbNodeTests
    {
        private sealed class Folder : DeviceItem
        {
            private string name = "srv";
            public Folder() : base(typeof(BinaryFileItem)) { }
            public override string Name { get => name; set { name = value; OnPropertyChanged(nameof(Name)); } }
            public override int Count => 0;
            public override object this[int index] { get => null; set { } }
            protected override void StartLoading(ISynchronizeInvoke DataSynchronizingObject) { }
            protected override void WaitForSignal(ISynchronizeInvoke DataSynchronizingObject, ManualResetEventSlim signal) { }
            public override IEnumerator GetEnumerator() => Array.Empty<object>().GetEnumerator();
            public override int IndexOf(object item) => -1;
            public override bool Contains(object item) => false;
        }

        // 012's explorer path node of a server or folder: it starts under the item's unique name, its caption then
        // follows the item's name while its value keeps the unique name; a node of no item is refused.
        [Fact]
        public void CrumbCaptionFollowsTheItemsName()
        {
            var folder = new Folder();
            var node = new DeviceCrumbNode(folder);
            Assert.Equal(("srv", "srv"), (node.Caption, node.Value));

            folder.Name = "Main server";
            Assert.Equal(("Main server", "srv"), (node.Caption, node.Value));
            Assert.Throws<NullReferenceException>(() => new DeviceCrumbNode(null));
        }
    }
}
