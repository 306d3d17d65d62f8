using System;
using System.IO;
using Polenter.Serialization;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;

/// <summary>
/// The server a scheme was last connected to (host, port, login...), kept encrypted beside the scheme's folder in
/// the schemes folder (&lt;scheme id&gt;.server), written as the network settings are (SharpSerializer XML, EncryptHandler).
/// </summary>
internal static class SchemeServerInfoCrypt
{
	private static string GetFileName(Guid schemeId) => Path.Combine(GlobalSettings.schemesFolder ?? "", schemeId + ".server");

	/// <summary>The scheme's saved connection, or null when there is none or it cannot be read.</summary>
	public static RecentConnectionInfo LoadDataFromFile(Guid schemeId)
	{
		try
		{
			string path = GetFileName(schemeId);
			if (!File.Exists(path))
				return null;
			using (Stream input = new MemoryStream(EncryptHandler.Decrypt(File.ReadAllBytes(path))))
				return new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(input) as RecentConnectionInfo;
		}
		catch (Exception ex)
		{
			GlobalSettings.LogError("Error reading the scheme's server: " + ex.Message, ex);
			return null;
		}
	}

	/// <summary>Saves the scheme's connection.</summary>
	public static void SaveDataToFile(Guid schemeId, RecentConnectionInfo connectionInfo)
	{
		using (var output = new MemoryStream())
		{
			new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(connectionInfo, output);
			File.WriteAllBytes(GetFileName(schemeId), EncryptHandler.Encrypt(output.ToArray()));
		}
	}
}
