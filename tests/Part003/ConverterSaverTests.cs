using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using AutoGRAPH.Extensions.Models;
using CLConverter;
using Ionic.Zip;
using NLog;
using SchemeUploadHost;
using Xunit;

namespace Tests.Part003
{
    /// <summary>
    /// The converter's setup-file reading (CLInfo) and its two savers (SchemaSaverDisk, SchemaSaverWeb against the
    /// upload host stand-in, stubs/SchemeUploadHost). The converter reads its settings from its .exe.config, so each
    /// case runs in an application domain whose configuration file holds the converter's settings.
    /// </summary>
    public class ConverterSaverTests
    {
        private static readonly Guid Dev1 = Guid.Parse("11111111-2222-3333-4444-555555555555");

        private static string Config(int port) =>
            "<?xml version=\"1.0\"?><configuration><appSettings>" +
            "<add key=\"CLIniDefault\" value=\"Main\"/><add key=\"CLIniUserLogin\" value=\"Login\"/>" +
            "<add key=\"CLIniUserPass\" value=\"Password\"/><add key=\"CLIniUID\" value=\"UID\"/>" +
            "<add key=\"Host\" value=\"http://127.0.0.1:" + port + "\"/><add key=\"Login\" value=\"conv\"/><add key=\"Password\" value=\"pw\"/>" +
            "</appSettings></configuration>";

        private static string Run(CrossAppDomainDelegate scenario, int port, string dir)
        {
            string config = Path.Combine(dir, "converter.config");
            File.WriteAllText(config, Config(port));
            var domain = AppDomain.CreateDomain("converter", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = config
            });
            try
            {
                domain.SetData("dir", dir);
                domain.DoCallBack(scenario);
                return (string)domain.GetData("log");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "clconv_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // --- what runs inside the configured domain ---

        // NLog's targets fail to set up in a second application domain under Mono: the savers log to nowhere and the
        // tests look at what they wrote and sent
        private static ILogger Logger() => new NullLogger(new LogFactory());

        private static SaveSchemeResult Scheme(string text) => new SaveSchemeResult
        {
            Scheme = Encoding.UTF8.GetBytes(text),
            SchemeInfo = Encoding.UTF8.GetBytes("info"),
            Devices = new Dictionary<Guid, byte[]> { [Dev1] = Encoding.UTF8.GetBytes("<device/>") },
            Geofences = new Dictionary<Guid, byte[]>(),
            Drivers = new Dictionary<Guid, byte[]>(),
            Implements = new Dictionary<Guid, byte[]>(),
            Tasks = new Dictionary<Guid, byte[]>()
        };

        public static void UploadScenario()
        {
            string dir = (string)AppDomain.CurrentDomain.GetData("dir");
            string ini = Path.Combine(dir, "Farm.ini");
            File.WriteAllText(ini, "[Main]\nLogin=ivan\nPassword=secret\n[Setup]\nName=Farm one\nAddress=Field 1\n");
            var info = new CLInfo(ini);
            new SchemaSaverWeb(Logger(), 0).Save("Farm", Scheme("scheme"), info);
            AppDomain.CurrentDomain.SetData("log", info.UID.ToString());
        }

        public static void DiskScenario()
        {
            string dir = (string)AppDomain.CurrentDomain.GetData("dir");
            string ini = Path.Combine(dir, "Truck.ini");
            File.WriteAllText(ini, "[Main]\nUID=0f8fad5b-d9cb-469f-a165-70867728950e\n[Setup]\nName=Truck\n");
            var saver = new SchemaSaverDisk(Logger(), Path.Combine(dir, "out"));
            var info = new CLInfo(ini);
            saver.Save("Truck", Scheme("first"), info);
            File.WriteAllText(Path.Combine(dir, "out", info.UID.ToString(), "dev", "stale.xml"), "old");
            saver.Save("Truck", Scheme("second"), info);
            AppDomain.CurrentDomain.SetData("log", info.UID + "|" + info.SetupName);
        }

        public static void SetupFileScenario()
        {
            string dir = (string)AppDomain.CurrentDomain.GetData("dir");
            string upper = Path.Combine(dir, "Tractor.ini"), lower = Path.Combine(dir, "tractor.cfg");
            File.WriteAllText(upper, "[Main]\nLogin=\"petr\"\n[Setup]\nAddress=Yard\n");
            File.WriteAllText(lower, "[main]\nlogin=anna\n[SETUP]\nname=Tractor\n");
            var a = new CLInfo(upper);
            var b = new CLInfo(lower);
            AppDomain.CurrentDomain.SetData("log", string.Join("|", a.UID, b.UID, a.UserLogin, b.UserLogin, a.SetupName, b.SetupName, a.SetupAddress));
        }

        // --- the tests ---

        [Fact]
        public void WebSaverUploadsTheZippedSchemeInTwoPostsUnderTheSetupUID()
        {
            string dir = TempDir();
            int port = FreePort();
            using (var host = new UploadHost(port, Path.Combine(dir, "uploads")))
            {
                string uid = Run(UploadScenario, port, dir);

                // no UID in the setup file: the MD5 of its lower-cased name without extension
                Assert.Equal(new Guid(MD5.Create().ComputeHash(Encoding.Default.GetBytes("farm"))).ToString(), uid);
                string zipPath = Path.Combine(dir, "uploads", uid + ".zip");
                Assert.True(File.Exists(zipPath), string.Join("\n", host.Log));
                using (var zip = ZipFile.Read(zipPath))
                {
                    var names = zip.Select(e => e.FileName.Replace('\\', '/')).ToArray();
                    Assert.Contains(uid + ".schem", names);
                    Assert.Contains(uid + ".schem.info", names);
                    Assert.Contains("dev/" + Dev1 + ".xml", names);
                }
                Assert.Equal(2, host.Log.Count);
                Assert.Contains("/Part/ Farm {\"ok\":true}", host.Log[0]);
                Assert.Contains("/End/ Farm {\"ok\":true,\"ID\":1,\"UID\":\"" + uid, host.Log[1]);
            }
        }

        [Fact]
        public void WebSaverThrowsWhenTheHostCannotBeReached()
        {
            string dir = TempDir();
            // a failed upload is logged and thrown: the converter keeps the source (no -delete or -rename) and goes on
            Assert.Throws<WebException>(() => Run(UploadScenario, FreePort(), dir));
            Assert.False(Directory.Exists(Path.Combine(dir, "uploads")));
        }

        [Fact]
        public void DiskSaverWritesTheSchemeFolderAfreshUnderTheSetupUID()
        {
            string dir = TempDir();
            string[] result = Run(DiskScenario, FreePort(), dir).Split('|');
            Assert.Equal("0f8fad5b-d9cb-469f-a165-70867728950e", result[0]);
            Assert.Equal("Truck", result[1]);
            string folder = Path.Combine(dir, "out", result[0]);
            Assert.Equal("second", File.ReadAllText(Path.Combine(folder, result[0] + ".schem")));
            Assert.Equal("info", File.ReadAllText(Path.Combine(folder, result[0] + ".schem.info")));
            Assert.Equal(new[] { Dev1 + ".xml" }, Directory.GetFiles(Path.Combine(folder, "dev")).Select(Path.GetFileName).ToArray());
            foreach (var sub in new[] { "gf", "imp", "drv", "tsk" })
                Assert.True(Directory.Exists(Path.Combine(folder, sub)), sub);
        }

        [Fact]
        public void SetupFileIsReadRegardlessOfCaseAndItsNameGivesTheUID()
        {
            string[] r = Run(SetupFileScenario, FreePort(), TempDir()).Split('|');
            // the same name in another case gives the same scheme UID
            Assert.Equal(r[0], r[1]);
            Assert.Equal(new Guid(MD5.Create().ComputeHash(Encoding.Default.GetBytes("tractor"))).ToString(), r[0]);
            Assert.Equal("petr", r[2]);
            Assert.Equal("anna", r[3]);
            // no [Setup] Name: empty, which the per-file converter rejects
            Assert.Equal("", r[4]);
            Assert.Equal("Tractor", r[5]);
            Assert.Equal("Yard", r[6]);
        }
    }
}
