using System.Collections.Generic;
using System.IO;
using AutoGRAPHUserPanel.Settings;
using MsgPack.Serialization;
using Xunit;

namespace Tests.PluginCores9
{
    public class UserPanelSettingsTests
    {
        /// <summary>048: the user panel's menus and buttons come back with their kinds and actions after packing.</summary>
        [Fact]
        public void Panel_items_keep_their_kinds_and_actions_through_packing()
        {
            var settings = new ModIndSettings
            {
                Items = new List<ItemSettingsBase>
                {
                    new MenuItemSettings(null, "Tools", false, new List<ItemSettingsBase>
                    {
                        new ButtonItemSettings(null, "Notepad", true, new ApplicationActionSettings { ApplicationPath = "notepad.exe", Arguments = "a.txt" }),
                    }),
                    new ButtonItemSettings(null, "Script", false, new PowerShellActionSettings { Script = "Get-Date", SynchronousExecution = true }),
                }
            };
            var serializer = MessagePackSerializer.Get<ModIndSettings>(new SerializationContext { SerializationMethod = SerializationMethod.Map });

            var stream = new MemoryStream();
            serializer.Pack(stream, settings);
            stream.Position = 0;
            var loaded = serializer.Unpack(stream);

            var menu = Assert.IsType<MenuItemSettings>(loaded.Items[0]);
            var inner = Assert.IsType<ButtonItemSettings>(Assert.Single(menu.Items));
            Assert.True(inner.BeginGroup);
            Assert.Equal("notepad.exe", Assert.IsType<ApplicationActionSettings>(inner.Action).ApplicationPath);
            var script = Assert.IsType<PowerShellActionSettings>(Assert.IsType<ButtonItemSettings>(loaded.Items[1]).Action);
            Assert.True(script.SynchronousExecution);
        }
    }
}
