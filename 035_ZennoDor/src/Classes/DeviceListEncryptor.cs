/*
 * Serialises a user's login, device IDs, role name and security flag into a byte layout, then
 * encrypts it with a key derived from the password. OfflineDecrypt reads the same layout back in
 * the same order, so both methods must change together. The layout is: a UInt16 login length and
 * the lowercased login bytes, an Int32 device count and one Int32 per device, a UInt16 role length
 * and the role in UTF-16, and an Int32 flag.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;

namespace ZennoDor.Classes
{
	public class DeviceListEncryptor
	{
		public sealed class OfflineData
		{
			public readonly string userLogin;
			public readonly string userPass;
			public readonly HashSet<int> deviceList;
			public string roleName;
			public bool showSecurity;

			public OfflineData(string userLogin, string userPass, HashSet<int> deviceList)
			{
				this.userLogin = userLogin;
				this.userPass = userPass;
				this.deviceList = deviceList;
			}
		}

		/// <summary>
		/// Fixed 16-byte IV used by both methods; its length also sets the key length.
		/// </summary>
		static readonly byte[] iv = {1,0x32,0x55,0x65,0x75,0xA3,0xF3,0xE1,0x13,0x56,0x11,0x53,0x74,0x14,0x56,0x62};

		public byte[] OfflineEncrypt(OfflineData data)
		{
			// SHA1 gives 20 bytes, and the resize keeps the first 16 as the key, so decryption
			// needs the same password text.
			var pass = System.Security.Cryptography.SHA1.Create().ComputeHash(Encoding.Default.GetBytes(data.userPass));
			Array.Resize(ref pass, iv.Length);

			byte[] b, res = null;
			using (var ms = new MemoryStream())
			{
				// Zero padding fills the last block with zeros, and the reader ignores them
				// because it stops after the flag.
				using (var rijAlg = new RijndaelManaged {Padding = PaddingMode.Zeros})
				{
					using (var cs = new CryptoStream(ms, rijAlg.CreateEncryptor(pass, iv), CryptoStreamMode.Write))
					{
						// The login is lowercased here, and decryption compares it
						// case-insensitively.
						var login = Encoding.Default.GetBytes(data.userLogin.ToLower());
						b = BitConverter.GetBytes((UInt16)login.Length);
						cs.Write(b, 0, b.Length);
						cs.Write(login, 0, login.Length);

						b = BitConverter.GetBytes(data.deviceList.Count);
						cs.Write(b, 0, b.Length);
						foreach (var v in data.deviceList)
						{
							b = BitConverter.GetBytes(v);
							cs.Write(b, 0, b.Length);
						}

						// The role is stored as UTF-16, so "Admin" takes 10 bytes and writes
						// length 10.
						var role = Encoding.Convert(Encoding.Default, Encoding.Unicode, Encoding.Default.GetBytes(data.roleName ?? ""));
						b = BitConverter.GetBytes((UInt16)role.Length);
						cs.Write(b, 0, b.Length);
						if (role.Length != 0)
							cs.Write(role, 0, role.Length);

						b = BitConverter.GetBytes(data.showSecurity ? 1 : 0);
						cs.Write(b, 0, b.Length);

						cs.FlushFinalBlock();
						res = ms.ToArray();
					}
				}
			}

			return res;
		}

		public OfflineData OfflineDecrypt(string userLogin, string userPass, byte[] from)
		{
			// The same key derivation as OfflineEncrypt, so a wrong password yields garbled fields
			// and usually a failed login match.
			var pass = System.Security.Cryptography.SHA1.Create().ComputeHash(Encoding.Default.GetBytes(userPass));
			Array.Resize(ref pass, iv.Length);

			OfflineData res = null;
			var len = new byte[2];
			using (var ms = new MemoryStream(from))
			{
				using (var rijAlg = new RijndaelManaged {Padding = PaddingMode.Zeros})
				{
					using (var cs = new CryptoStream(ms, rijAlg.CreateDecryptor(pass, iv), CryptoStreamMode.Read))
					{
						try
						{
							cs.Read(len, 0, len.Length);
							var l = BitConverter.ToUInt16(len, 0);
							// A zero login length means there is no valid record, so the method
							// returns null.
							if (l == 0)
								return null;
							len = new byte[l];
							cs.Read(len, 0, len.Length);
							// Returns null when the stored login does not match the caller's
							// login, ignoring case.
							if (string.Compare(userLogin, Encoding.Default.GetString(len), true) != 0)
								return null;
							len = new byte[4];
							cs.Read(len, 0, len.Length);
							var deviceList = new int[(Int32)BitConverter.ToInt32(len, 0)];

							for (int l2=0; l2 < deviceList.Length; ++l2)
							{
								cs.Read(len, 0, len.Length);
								deviceList[l2] = BitConverter.ToInt32(len, 0);
							}

							var roleName = "";
							var showSecurity = false;
							// The role and flag are optional: a failure here keeps the empty role
							// and false, and the record is still returned.
							try
							{
								len = new byte[2];
								cs.Read(len, 0, 2);
								l = BitConverter.ToUInt16(len, 0);
								// A role is read only when its length is 1 to 1023 bytes.
								if (l > 0 && l<1024)
								{
									len = new byte[l];
									cs.Read(len, 0, len.Length);
									roleName = Encoding.Default.GetString(Encoding.Convert(Encoding.Unicode, Encoding.Default, len));
								}
								len = new byte[4];
								cs.Read(len, 0, len.Length);
								showSecurity = BitConverter.ToInt32(len, 0) > 0;
							}
							catch (Exception)
							{
							}

							res = new OfflineData(userLogin, userPass, new HashSet<int>(deviceList)) {roleName = roleName, showSecurity = showSecurity};
						}
						catch (Exception)
						{
							// Any failure in the login or device section gives null rather than an
							// exception.
							return null;
						}
					}
				}
			}

			return res;
		}
	}
}
