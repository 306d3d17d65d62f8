// Stand-in for the Redmine .NET API (Redmine.Net.Api), not served by NuGet here: the client of the issue
// tracker that 035's bug reporter makes. It does the client's work over Redmine's REST API: a file is
// POSTed to <host>/uploads.xml and the token the tracker answers names it in the issue; the issue is
// POSTed as XML to <host>/issues.xml and the tracker's answer is read back. The login and password go
// as HTTP basic authentication; a status other than 2xx throws (WebException). Only the members the
// code calls. The tracker itself can't be had: stubs/RedmineTracker stands in for it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Redmine.Net.Api
{
	public enum MimeFormat { Xml }

	public class RedmineManager
	{
		private readonly string host;
		private readonly string authorization;
		private readonly bool verifyServerCert;

		/// <summary>A client of the tracker at the host (its address, e.g. http://localhost:3000), signing in as the login.</summary>
		public RedmineManager(string host, string login, string password, MimeFormat mimeFormat = MimeFormat.Xml, bool verifyServerCert = true)
		{
			this.host = host.TrimEnd('/');
			this.authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(login + ":" + password));
			this.verifyServerCert = verifyServerCert;
		}

		/// <summary>Uploads a file to attach to an issue: the upload holds the token the tracker gave it.</summary>
		public Types.Upload UploadFile(byte[] data)
		{
			var reply = Send("uploads.xml", "application/octet-stream", data);
			return new Types.Upload { Token = (string)reply.Element("token") };
		}

		/// <summary>Files the object (an issue) with the tracker; gives back the issue the tracker made of it.</summary>
		public T CreateObject<T>(T obj) where T : class, new()
		{
			if (!(obj is Types.Issue issue))
				throw new NotSupportedException(typeof(T).Name + " is not an object this client files");
			var xml = new XElement("issue",
				new XElement("subject", issue.Subject),
				new XElement("description", issue.Description),
				new XElement("uploads", new XAttribute("type", "array"),
					(issue.Uploads ?? new List<Types.Upload>()).Select(u => new XElement("upload",
						new XElement("token", u.Token), new XElement("filename", u.FileName)))));
			var reply = Send("issues.xml", "application/xml", Encoding.UTF8.GetBytes(xml.ToString()));
			return new Types.Issue { Subject = (string)reply.Element("subject"), Description = (string)reply.Element("description") } as T;
		}

		private XElement Send(string path, string contentType, byte[] body)
		{
			var request = (HttpWebRequest)WebRequest.Create(host + "/" + path);
			request.Method = "POST";
			request.ContentType = contentType;
			request.Headers[HttpRequestHeader.Authorization] = authorization;
			if (!verifyServerCert)
				request.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
			using (var stream = request.GetRequestStream())
				stream.Write(body, 0, body.Length);
			using (var response = request.GetResponse())
			using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				return XElement.Parse(reader.ReadToEnd());
		}
	}
}

namespace Redmine.Net.Api.Types
{
	/// <summary>An issue of the tracker.</summary>
	public class Issue
	{
		public string Subject { get; set; }
		public string Description { get; set; }
		public System.Collections.Generic.IList<Upload> Uploads { get; set; }
	}

	/// <summary>A file uploaded to the tracker, to be attached to an issue.</summary>
	public class Upload
	{
		public string Token { get; set; }
		public string FileName { get; set; }
	}
}
