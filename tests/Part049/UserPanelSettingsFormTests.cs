using System;
using System.Collections.Generic;
using AutoGRAPHUserPanel.Settings;
using AutoGRAPHUserPanel.UI.Form;
using GarraTix;
using Xunit;

namespace Tests.Part049
{
    public class UserPanelSettingsFormTests
    {
        // 049: the panel editor shows the saved menus and buttons and saves them back as they were,
        // nested, with their actions, and without its own "Add" menus.
        [Fact]
        public void SavedItemsComeBackWithoutTheEditorsAddMenus()
        {
            var settings = new ModIndSettings
            {
                Items = new List<ItemSettingsBase>
                {
                    new MenuItemSettings(null, "Tools", true, new List<ItemSettingsBase>
                    {
                        new ButtonItemSettings(null, "Notes", false, new ApplicationActionSettings { ApplicationPath = "notes.exe", Arguments = "a.txt" }),
                    }),
                    new ButtonItemSettings(null, "Script", false, new PowerShellActionSettings { Script = "dir", SynchronousExecution = true }),
                },
            };

            using (var form = new UserPanelSettingsForm(null))
            {
                form.GetSettings(null, settings, ElementType.Module, Guid.Empty);
                var saved = new ModIndSettings();
                form.SetSettings(null, saved, ElementType.Module, Guid.Empty);

                Assert.Equal(2, saved.Items.Count);
                var menu = Assert.IsType<MenuItemSettings>(saved.Items[0]);
                Assert.Equal("Tools", menu.Caption);
                Assert.True(menu.BeginGroup);
                var button = Assert.IsType<ButtonItemSettings>(Assert.Single(menu.Items));
                Assert.Equal("Notes", button.Caption);
                var application = Assert.IsType<ApplicationActionSettings>(button.Action);
                Assert.Equal("notes.exe", application.ApplicationPath);
                Assert.Equal("a.txt", application.Arguments);
                var script = Assert.IsType<PowerShellActionSettings>(((ButtonItemSettings)saved.Items[1]).Action);
                Assert.Equal("dir", script.Script);
                Assert.True(script.SynchronousExecution);
            }
        }
    }
}
