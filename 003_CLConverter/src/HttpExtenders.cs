/*
 * Extension helpers for the web upload: standard credential and version headers on a WebClient,
 * and Base64 text conversion for header values.
 */
using System;
using System.Net;
using System.Reflection;
using System.Text;

namespace CLConverter
{
    public static class HttpExtenders
  {
	  public static void AddStandardHeaders (this WebClient client, string login, string pass)
	  {
		  client.Headers.Add ("Client-UserName", System.Uri.EscapeDataString(login));
		  client.Headers.Add ("Client-Password", System.Uri.EscapeDataString(pass));
		  client.Headers.Add ("Client-Version", Assembly.GetExecutingAssembly ().GetName ().Version.ToString ());
	  }

		public static string FromBase64 (this string value)
		{
			return Encoding.Default.GetString (Encoding.Convert(Encoding.Unicode, Encoding.Default, Convert.FromBase64String(value)));
		}
		public static string ToBase64 (this string value)
		{
			// Text goes through the Default encoding and is then re-encoded as UTF-16LE before
			// Base64, so 'A' becomes 'QQA='; FromBase64 reverses the same steps.
			return Convert.ToBase64String (Encoding.Convert(Encoding.Default, Encoding.Unicode, Encoding.Default.GetBytes(value)));
		}	
  }
}
