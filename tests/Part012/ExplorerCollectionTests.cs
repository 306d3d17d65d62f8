using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using RennoNo.UI.Module.Form.ExplorerItems;
using Xunit;

namespace Tests.Part012
{
    public class ExplorerCollectionTests
    {
        // 012's explorer collection as its servers and folders derive it: loading is theirs, the edit rules the base's.
        private sealed class Folder : DeviceItem
        {
            public Folder() : base(typeof(BinaryFileItem)) { }
            public void Loaded() => LoadState = DirectoryCollectionState.Loaded;
            public override string Name { get; set; } = "folder";
            public override int Count => 0;
            public override object this[int index] { get => null; set { } }
            protected override void StartLoading(ISynchronizeInvoke DataSynchronizingObject) { }
            protected override void WaitForSignal(ISynchronizeInvoke DataSynchronizingObject, ManualResetEventSlim signal) { }
            public override IEnumerator GetEnumerator() => Array.Empty<object>().GetEnumerator();
            public override int IndexOf(object item) => -1;
            public override bool Contains(object item) => false;
        }

        // 012: an explorer folder that is not loaded yet refuses edits (NotSupportedException) and tells its listeners
        // once when it is loaded; then an edit passes the base's checks.
        [Fact]
        public void AFolderRefusesEditsUntilItIsLoaded()
        {
            var folder = new Folder();
            int refreshes = 0;
            folder.StateChanged += (s, e) => refreshes++;

            Assert.Equal(DirectoryCollectionState.NotLoaded, folder.LoadState);
            Assert.Throws<NotSupportedException>(() => folder.Insert(0, null));
            Assert.Throws<NotSupportedException>(() => folder.Clear());

            folder.Loaded();
            folder.Loaded();
            Assert.Equal(1, refreshes);
            folder.Insert(0, null);
        }
    }
}
