using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using Ionic.Zip;
using SchemeUploadHost;
using Tests.Common;
using Xunit;
using ZennoDor;

namespace Tests.Part003
{
    /// <summary>
    /// The converter run as the user runs it (mono 003_CLConverter.exe with the command line's arguments and its
    /// .exe.config: the setup files' keys, the web host, the PostgreSQL database 056 migrates) on a
    /// tiny template bundle and two setup files: per file to a folder, merged, to the upload host stand-in, the
    /// sources renamed or deleted, and a setup file without [Setup] Name refused while the others convert.
    /// </summary>
    [Collection("PostgreSQL")]
    public class ConverterRunTests : IDisposable
    {
        private static readonly string Exe = typeof(CLConverter.Arguments).Assembly.Location;

        private readonly string dir = Path.Combine(Path.GetTempPath(), "clrun_" + Guid.NewGuid().ToString("N"));
        private readonly string tpl = "farm";
        private readonly string bin;

        public ConverterRunTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "in"));
            File.WriteAllText(Path.Combine(dir, "in", "farm1.ini"), "[Main]\n1001:ZM=Truck 1;Serial=1001\n1002:ZM=Truck 2;Serial=1002\n[Setup]\nName=Farm one\n");
            File.WriteAllText(Path.Combine(dir, "in", "farm2.ini"), "[Main]\n2001:ZM=Tractor 7;Serial=2001\n[Setup]\nName=Farm two\n");
            bin = Path.Combine(dir, "bin");
            TemplateBundle.Make(Path.Combine(bin, "Templates", tpl + ".bundle"));
        }

        // the converter's own copy in a folder of the test's, with its .exe.config and its Templates; its libraries
        // come from the tests' folder (MONO_PATH). Its console log comes back.
        private string Convert(int port, params string[] args)
        {
            MigratedDatabase.EnsureDatabase();
            string exe = Path.Combine(bin, Path.GetFileName(Exe));
            File.Copy(Exe, exe, true);
            File.Copy(Path.Combine(Path.GetDirectoryName(Exe), "NLog.config"), Path.Combine(bin, "NLog.config"), true);
            File.WriteAllText(exe + ".config", "<?xml version=\"1.0\"?><configuration><appSettings>" +
                "<add key=\"CLIniDefault\" value=\"Main\"/><add key=\"CLIniUserLogin\" value=\"Login\"/>" +
                "<add key=\"CLIniUserPass\" value=\"Password\"/><add key=\"CLIniUID\" value=\"UID\"/><add key=\"idRole\" value=\"0\"/>" +
                "<add key=\"Host\" value=\"http://127.0.0.1:" + port + "\"/><add key=\"Login\" value=\"conv\"/><add key=\"Password\" value=\"pw\"/>" +
                "</appSettings><connectionStrings><add name=\"DBStorage\" connectionString=\"" + PostgresFactAttribute.ConnectionString +
                "\" providerName=\"Postgres\"/></connectionStrings></configuration>");
            var start = new ProcessStartInfo("mono", string.Join(" ", new[] { exe, "-tpl=" + tpl }.Concat(args).Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            start.EnvironmentVariables["MONO_PATH"] = Path.GetDirectoryName(Exe);
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(start))
            {
                string log = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return log;
            }
        }

        public void Dispose() => Directory.Delete(dir, true);

        private string Source(string mask = "*.ini") => "-source=" + Path.Combine(dir, "in", mask);

        // a setup file without UID: its scheme's UID is the MD5 of its lower-cased name
        private static string Uid(string name) => new Guid(MD5.Create().ComputeHash(Encoding.Default.GetBytes(name))).ToString();

        // the names of the devices a scheme holds, read back by 035's element serializer
        private static string[] Devices(params byte[][] entries) => entries
            .Select(e => TemplateBundle.Elements().Deserialize(new MemoryStream(e))).OfType<ElementStore>().Select(e => e.Name).OrderBy(n => n).ToArray();

        private static string[] Devices(string scheme) => Devices(Directory.GetFiles(Path.Combine(scheme, "dev")).Select(File.ReadAllBytes).ToArray());

        private string[] Files(string sub) => Directory.Exists(Path.Combine(dir, sub))
            ? Directory.GetFileSystemEntries(Path.Combine(dir, sub)).Select(Path.GetFileName).OrderBy(n => n).ToArray() : new string[0];

        [PostgresFact]
        public void Each_setup_file_becomes_a_scheme_folder_holding_its_device_lines()
        {
            Convert(0, Source(), "-target-dir=" + Path.Combine(dir, "out"));

            Assert.Equal(new[] { Uid("farm1"), Uid("farm2") }.OrderBy(n => n), Files("out"));
            Assert.Equal(new[] { "Truck 1", "Truck 2" }, Devices(Path.Combine(dir, "out", Uid("farm1"))));
            Assert.Equal(new[] { "Tractor 7" }, Devices(Path.Combine(dir, "out", Uid("farm2"))));
            Assert.True(File.Exists(Path.Combine(dir, "out", Uid("farm1"), Uid("farm1") + ".schem")));
            Assert.Equal(new[] { "farm1.ini", "farm2.ini" }, Files("in"));
        }

        [PostgresFact]
        public void A_target_schema_merges_all_setup_files_into_one_scheme()
        {
            Convert(0, Source(), "-target-dir=" + Path.Combine(dir, "out"), "-target-schema=All farms");

            var scheme = Assert.Single(Files("out"));
            Assert.Equal(new[] { "Tractor 7", "Truck 1", "Truck 2" }, Devices(Path.Combine(dir, "out", scheme)));
        }

        [PostgresFact]
        public void Target_web_uploads_each_scheme_to_the_host()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            using (var host = new UploadHost(port, Path.Combine(dir, "uploads")))
            {
                Convert(port, Source("farm1.ini"), "-target-web");

                Assert.Equal(new[] { Uid("farm1") + ".zip" }, Files("uploads"));
                Assert.Equal(2, host.Log.Count);
            }
            using (var zip = ZipFile.Read(Path.Combine(dir, "uploads", Uid("farm1") + ".zip")))
                Assert.Equal(new[] { "Truck 1", "Truck 2" }, Devices(zip.Where(e => e.FileName.StartsWith("dev")).Select(e =>
                {
                    var ms = new MemoryStream();
                    e.Extract(ms);
                    return ms.ToArray();
                }).ToArray()));
        }

        [PostgresFact]
        public void The_converted_sources_are_renamed_or_deleted()
        {
            Convert(0, Source(), "-target-dir=" + Path.Combine(dir, "out"), "-rename=done");
            Assert.Equal(new[] { "farm1.done", "farm2.done" }, Files("in"));

            Convert(0, Source("*.done"), "-target-dir=" + Path.Combine(dir, "out"), "-delete");
            Assert.Empty(Files("in"));
            Assert.Equal(2, Files("out").Length);
        }

        [PostgresFact]
        public void A_setup_file_without_a_name_is_refused_and_kept_while_the_others_convert()
        {
            File.WriteAllText(Path.Combine(dir, "in", "farm2.ini"), "[Main]\n2001:ZM=Tractor 7;Serial=2001\n[Setup]\nAddress=Field 2\n");

            string log = Convert(0, Source(), "-target-dir=" + Path.Combine(dir, "out"), "-delete");

            Assert.Contains("Ошибка обработки farm2: Отсутствует имя схемы (InvalidDataException)", log);
            Assert.Equal(new[] { Uid("farm1") }, Files("out"));
            Assert.Equal(new[] { "farm2.ini" }, Files("in"));
        }
    }
}
