using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using GarraTix.UI;
using ZennoDor.UI.Extenders;
using Xunit;

namespace Tests.Modules74
{
    public class DeviceMenuTests
    {
        [Fact]
        public void TheCommandsMenuJoinsTheSelectorsOwnItems()
        {
            // Monitoring objects adds the modules' items (the command sender's "Commands") to its context menu before it
            // opens; the menu then showed those alone, its own items (the data request...) gone
            var menu = new PopupMenu();
            menu.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(new BarButtonItem { Caption = "Request data" }) });
            var added = menu.AddItems(new AgContextBarItem[]
                { new AgContextBarMenu("Commands", true, new List<AgContextBarItem> { new AgContextBarButton("Stop engine", false) }) }).ToArray();
            Assert.Equal(2, added.Length);
            Assert.Equal(new[] { "Request data", "Commands" }, menu.Items.OfType<BarItem>().Select(i => i.Caption).ToArray());
        }
    }
}
