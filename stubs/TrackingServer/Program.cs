// Stand-in for the tracking data server, started on its own (see README): serves the devices of a data folder on a
// port of this machine until Enter is pressed or the process ends.
//   mono TrackingServer.exe <port> <data folder> [user:password] [v3]
// The user (version 4, the default) may read every device of the folder; with "v3" the version 3 protocol is served.
using System;
using System.Threading;

namespace TrackingServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: TrackingServer.exe <port> <data folder> [user:password] [v3]");
                return 2;
            }
            bool v3 = Array.IndexOf(args, "v3") >= 0;
            using (var server = new TrackingServer(v3 ? TrackingProtocol.Version3 : TrackingProtocol.Version4, port))
            {
                var serials = server.AddFolder(args[1]);
                if (args.Length > 2 && args[2].Contains(":"))
                {
                    var user = args[2].Split(new[] { ':' }, 2);
                    server.AddUser(user[0], user[1], 0, serials);
                }
                Console.WriteLine($"TrackingServer (version {(v3 ? 3 : 4)}) on 127.0.0.1:{server.Port}: devices {string.Join(", ", serials)}");
                if (Console.IsInputRedirected) Thread.Sleep(Timeout.Infinite);
                Console.ReadLine();
            }
            return 0;
        }
    }
}
