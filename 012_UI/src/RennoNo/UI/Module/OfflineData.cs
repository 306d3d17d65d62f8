using System.IO;
using System.Security.Cryptography;
using System.Text;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module;

/// <summary>
/// What a server's signed-in kit leaves for work without the server (ServerDeviceProvider.EditableServerKit.GetOfflineData):
/// the user, the role, the user's rights and the serial numbers of the devices the user sees.
/// </summary>
public class OfflineData
{
	public OfflineData()
	{
	}

	public OfflineData(string username, string role, InheritedUserRight[] userRights, int[] serialNumbers)
	{
		Username = username;
		Role = role;
		UserRights = userRights;
		SerialNumbers = serialNumbers;
	}

	public string Username { get; set; }

	public string Role { get; set; }

	public InheritedUserRight[] UserRights { get; set; }

	public int[] SerialNumbers { get; set; }
}

/// <summary>
/// Writes a kit's offline data to a stream and reads it back, serialized by the module's FileSerializer and encrypted
/// (001's AesCryptographer) with a key made from the user's credentials (IUserCredentials.GetEncryptionKey), so only
/// the same user reads it.
/// </summary>
internal class OfflineDataEncryptor
{
	private readonly FileSerializer _serializer;

	public OfflineDataEncryptor(FileSerializer serializer)
	{
		_serializer = serializer;
	}

	public void Save(Stream stream, IUserCredentials userCredentials, OfflineData offlineData)
	{
		MemoryStream memoryStream = new MemoryStream();
		_serializer.SerializeProtoStreamFromInstance(memoryStream, offlineData, true);
		byte[] data = GarraTix.Classes.AesCryptographer.Encrypt(memoryStream.ToArray(), Key(userCredentials), new byte[32]);
		stream.Write(data, 0, data.Length);
	}

	public OfflineData Load(Stream stream, IUserCredentials userCredentials)
	{
		MemoryStream memoryStream = new MemoryStream();
		stream.CopyTo(memoryStream);
		byte[] data = GarraTix.Classes.AesCryptographer.Decrypt(memoryStream.ToArray(), Key(userCredentials), new byte[32]);
		return _serializer.DeserializeProtoStreamToInstance<OfflineData>(new MemoryStream(data), true);
	}

	private static byte[] Key(IUserCredentials userCredentials)
	{
		return SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(userCredentials.Username + "\n" + userCredentials.GetEncryptionKey()));
	}
}
