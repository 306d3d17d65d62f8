/*
 * Parses a separated list of allowed IP addresses into address and mask pairs; each address may
 * carry a dotted mask or a prefix length, and ToString writes the same form back.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace DBLayer
{
	public class UserAllowedIP
	{
		public string Address { get; set; }
		public string Mask    { get; set; }

		/// <summary>
		/// Marking it obsolete as an error stops code from calling it directly, while
		/// reflection-based construction is still possible.
		/// </summary>
		[Obsolete("ONLY FOR DESERIALIZE", true)]
		public UserAllowedIP()
		{ }

		private UserAllowedIP(string address, string mask = "")
		{
			Address = address;
			Mask    = mask;
		}

		public static UserAllowedIP[] Parse(string from)
		{
			from = (from ?? "").Trim();
			if (string.IsNullOrEmpty(from)) 
				return new UserAllowedIP[0];

			var rxMASK      = new Regex(@"(\d+.\d+.\d+.\d+)/(\d+.\d+.\d+.\d+)");
			var rxMASK_BITS = new Regex(@"(\S+)/(\d+)");
			
			return from.Split(DBMRule.ACCOUNT_SEPARATORS, StringSplitOptions.RemoveEmptyEntries)
				.Select(p =>
				{
					Match m = rxMASK.Match(p);
					if (m.Success && IPAddress.TryParse(m.Groups[1].Value, out IPAddress ip))
						return new UserAllowedIP(ip.ToString(), m.Groups[2].Value);

					m = rxMASK_BITS.Match(p);
					if (m.Success && IPAddress.TryParse(m.Groups[1].Value, out IPAddress ip_2))
						return new UserAllowedIP(ip_2.ToString(), m.Groups[2].Value);

					// A token that fits neither form and is not a plain address yields null and is
					// dropped.
					return IPAddress.TryParse(p, out IPAddress ip_3)
						? new UserAllowedIP(ip_3.ToString())
						: null;
				})
				.Where(p => p != null)
				.ToArray();
		}

		public override string ToString() => Address + (string.IsNullOrEmpty(Mask) ? "" : "/" + Mask);
	}
}
