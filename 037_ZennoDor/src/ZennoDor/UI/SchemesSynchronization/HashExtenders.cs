/*
 * Computes the SHA-1 hash of a byte array and returns it as uppercase hexadecimal; null input
 * returns an empty string instead of throwing.
 */
using System.Security.Cryptography;
using System.Text;

namespace ZennoDor.UI.SchemesSynchronization
{
	public static class HashExtenders
	{
		#region Public methods

		public static string GetSha1Hash(this byte[] content)
		{
			if (content == null)
			{
				return string.Empty;
			}

			using (SHA1Managed sha1 = new SHA1Managed())
			{
				byte[] hash = sha1.ComputeHash(content);
				StringBuilder stringBuilder = new StringBuilder(hash.Length * 2);

				foreach (byte value in hash)
				{
					// "X2" writes two uppercase hex digits per byte, so the 20-byte SHA-1 hash
					// becomes 40 characters.
					stringBuilder.Append(value.ToString("X2"));
				}

				return stringBuilder.ToString();
			}
		}

		#endregion
	}
}
