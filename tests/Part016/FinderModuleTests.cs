using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AutoGRAPHFinder;
using GarraTix;
using GarraTix.ModuleProviders;
using Xunit;

namespace Tests.Part016
{
    public class FinderModuleTests
    {
        /// <summary>016: closing the finder's UI module cancels the search its panel is running (the report the
        /// search waits on sees the cancellation).</summary>
        [Fact]
        public void Closing_the_finder_module_cancels_the_search_of_its_panel()
        {
            var started = new ManualResetEventSlim();
            bool cancelled = false;
            var viewer = Fake<IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetReportInfo"] = a =>
                {
                    started.Set();
                    var pending = a.OfType<CancellationPending>().Single();
                    cancelled = SpinWait.SpinUntil(() => pending(), 5000);
                    return null;
                },
            });
            using (var form = new Form())
            {
                var panel = new ucFinderViewer();
                form.Controls.Add(panel);
                form.Show();
                var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
                {
                    ["get_Viewer"] = _ => viewer,
                    ["GetMyPanels"] = _ => new ModuleControl[] { panel },
                });
                panel.Shell = shell;
                typeof(ucFinderViewer).GetMethod("btnLoadData_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(panel, new object[] { new[] { Guid.NewGuid() }, new[] { Guid.NewGuid() }, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow });
                Assert.True(started.Wait(5000));

                var module = (GarraTix.UI.IAutoGRAPHModule)Activator.CreateInstance(
                    Assembly.Load("AutoGRAPH_016_part").GetTypes().Single(t => t.Name == "FinderModule"), true);
                module.Close(shell);

                Assert.True(SpinWait.SpinUntil(() => cancelled, 5000));
            }
        }
    }
}
