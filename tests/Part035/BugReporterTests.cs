// 035's bug reporter files the report with the tracker over HTTP: the stand-in tracker (stubs/RedmineTracker)
// on this machine records what it receives (window under Xvfb).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using ZennoDor.Modules.BugReporter;
using Xunit;

namespace Tests.Part035
{
    public class BugReporterTests
    {
        private static T Field<T>(object target, string name) =>
            (T)typeof(BugReporterForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        private static void Call(object target, string name, params object[] args) =>
            typeof(BugReporterForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);

        [Fact]
        public void TheReportIsFiledWithTheTrackerWithItsLinesContactAndAttachedFiles()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string attached = Path.Combine(Path.GetTempPath(), "bugreport-" + Guid.NewGuid().ToString("N") + ".log");
            string mailFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "mail.txt");
            string keptMail = File.Exists(mailFile) ? File.ReadAllText(mailFile) : null;
            File.WriteAllText(attached, "trace line");
            try
            {
                using (var tracker = new RedmineTracker.Tracker($"http://localhost:{port}/"))
                using (var form = new BugReporterForm())
                {
                    typeof(BugReporterForm).GetField("manager", BindingFlags.Instance | BindingFlags.NonPublic)
                        .SetValue(form, new Redmine.Net.Api.RedmineManager($"http://localhost:{port}/", "reporter", "pw", Redmine.Net.Api.MimeFormat.Xml, true));
                    form.Show();
                    Field<DevExpress.XtraEditors.TextEdit>(form, "editMail").Text = "ivan@example.org";
                    Field<DevExpress.XtraEditors.CheckEdit>(form, "chedAttachFiles").Checked = true;
                    Call(form, "AttachFile", attached);

                    Call(form, "SendException", (object)new[] { "Map freezes", "after opening a scheme" });

                    var issue = Assert.Single(tracker.Issues);
                    Assert.Equal(("reporter", "Map freezes"), (issue.Login, issue.Subject));
                    Assert.Equal(string.Join(Environment.NewLine, "Map freezes", "after opening a scheme", "ivan@example.org"), issue.Description);
                    var file = Assert.Single(issue.Files);
                    Assert.Equal((Path.GetFileName(attached), "trace line"), (file.Key, Encoding.UTF8.GetString(file.Value)));
                    Assert.Equal("ivan@example.org", File.ReadAllText(mailFile));
                }
            }
            finally
            {
                File.Delete(attached);
                if (keptMail == null)
                    File.Delete(mailFile);
                else
                    File.WriteAllText(mailFile, keptMail);
            }
        }
    }
}
