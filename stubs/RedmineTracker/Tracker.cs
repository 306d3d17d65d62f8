// Stand-in for the issue tracker (Redmine) that 035's bug reporter files its reports with, a server that
// can't be had: an HTTP listener on this machine that takes what the tracker client (stubs/Redmine.Net.Api)
// sends, as Redmine's REST API takes it: POST /uploads.xml (a file; answers its token) and POST
// /issues.xml (an issue naming its uploads; answers the issue with its number). It records each issue
// with its sender (basic authentication), subject, description and files, and with a folder given
// writes them there (issue-N.xml and the files). Nothing is checked or answered from elsewhere.
//   mono stubs/RedmineTracker/bin/Debug/RedmineTracker.exe [http://localhost:3000/] [folder]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace RedmineTracker
{
	/// <summary>An issue the tracker received.</summary>
	public sealed class ReceivedIssue
	{
		public int Id { get; internal set; }
		public string Login { get; internal set; }
		public string Subject { get; internal set; }
		public string Description { get; internal set; }
		/// <summary>The attached files by the names the issue gives them.</summary>
		public IList<KeyValuePair<string, byte[]>> Files { get; } = new List<KeyValuePair<string, byte[]>>();
	}

	public sealed class Tracker : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly string folder;
		private readonly Dictionary<string, byte[]> uploads = new Dictionary<string, byte[]>();
		private readonly List<ReceivedIssue> issues = new List<ReceivedIssue>();

		/// <summary>Listens on the prefix (e.g. http://localhost:3000/); with a folder, writes each issue there.</summary>
		public Tracker(string prefix, string folder = null)
		{
			this.folder = folder;
			listener.Prefixes.Add(prefix);
			listener.Start();
			new Thread(Serve) { IsBackground = true, Name = "RedmineTracker" }.Start();
		}

		public event Action<ReceivedIssue> Received;

		public IList<ReceivedIssue> Issues
		{
			get { lock (issues) return issues.ToList(); }
		}

		private void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception) when (!listener.IsListening)
				{
					return;
				}
				catch (HttpListenerException)
				{
					return;
				}
				try
				{
					Answer(context);
				}
				catch (Exception e)
				{
					Reply(context.Response, 422, new XElement("errors", new XElement("error", e.Message)));
				}
			}
		}

		private void Answer(HttpListenerContext context)
		{
			var request = context.Request;
			byte[] body;
			using (var memory = new MemoryStream())
			{
				request.InputStream.CopyTo(memory);
				body = memory.ToArray();
			}
			string path = request.Url.AbsolutePath.TrimEnd('/');
			if (request.HttpMethod == "POST" && path.EndsWith("/uploads.xml"))
			{
				string token = Guid.NewGuid().ToString("N");
				lock (issues) uploads[token] = body;
				Reply(context.Response, 201, new XElement("upload", new XElement("token", token)));
			}
			else if (request.HttpMethod == "POST" && path.EndsWith("/issues.xml"))
			{
				var xml = XElement.Parse(Encoding.UTF8.GetString(body));
				var issue = new ReceivedIssue { Login = Login(request), Subject = (string)xml.Element("subject"), Description = (string)xml.Element("description") };
				lock (issues)
				{
					foreach (var upload in xml.Element("uploads")?.Elements("upload") ?? Enumerable.Empty<XElement>())
					{
						if (!uploads.TryGetValue((string)upload.Element("token") ?? "", out var data))
							throw new InvalidDataException("no upload has the token " + (string)upload.Element("token"));
						issue.Files.Add(new KeyValuePair<string, byte[]>((string)upload.Element("filename"), data));
					}
					issue.Id = issues.Count + 1;
					issues.Add(issue);
				}
				Write(issue, xml);
				Received?.Invoke(issue);
				Reply(context.Response, 201, new XElement("issue", new XElement("id", issue.Id), xml.Element("subject"), xml.Element("description")));
			}
			else
				Reply(context.Response, 404, new XElement("errors", new XElement("error", request.HttpMethod + " " + path + " is not served")));
		}

		private static string Login(HttpListenerRequest request)
		{
			string header = request.Headers["Authorization"];
			if (header == null || !header.StartsWith("Basic "))
				return null;
			string pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6)));
			return pair.Split(':')[0];
		}

		private void Write(ReceivedIssue issue, XElement xml)
		{
			if (folder == null)
				return;
			string dir = Path.Combine(folder, "issue-" + issue.Id);
			Directory.CreateDirectory(dir);
			new XElement(xml) { Name = "issue" }.Save(Path.Combine(dir, "issue.xml"));
			foreach (var file in issue.Files)
				File.WriteAllBytes(Path.Combine(dir, Path.GetFileName(file.Key)), file.Value);
		}

		private static void Reply(HttpListenerResponse response, int status, XElement xml)
		{
			byte[] data = Encoding.UTF8.GetBytes(xml.ToString());
			response.StatusCode = status;
			response.ContentType = "application/xml; charset=utf-8";
			response.ContentLength64 = data.Length;
			response.OutputStream.Write(data, 0, data.Length);
			response.Close();
		}

		public void Dispose()
		{
			listener.Close();
		}

		public static void Main(string[] args)
		{
			string prefix = args.Length > 0 ? args[0] : "http://localhost:3000/";
			string folder = args.Length > 1 ? args[1] : "tracker";
			using (var tracker = new Tracker(prefix, Path.GetFullPath(folder)))
			{
				tracker.Received += issue => Console.WriteLine("issue {0} from {1}: {2} ({3} files) in {4}",
					issue.Id, issue.Login, issue.Subject, issue.Files.Count, Path.Combine(Path.GetFullPath(folder), "issue-" + issue.Id));
				Console.WriteLine("tracker on {0}, issues written to {1}; Ctrl+C stops it", prefix, Path.GetFullPath(folder));
				Thread.Sleep(Timeout.Infinite);
			}
		}
	}
}
