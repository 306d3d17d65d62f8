using System.IO;
using GarraTix;
using Polenter.Serialization;

/// <summary>
/// Writes the module's stored objects (the users kept for each server, ...) to a stream and reads them
/// back: an object graph in SharpSerializer's binary form, type names written where a value's type differs
/// from the declared one (the users' credentials are interfaces). The flag the callers pass (always true) is
/// kept for their form.
/// </summary>
internal class FileSerializer
{
	private readonly IZennoDor shell;

	public FileSerializer(IZennoDor shell)
	{
		this.shell = shell;
	}

	private static SharpSerializer CreateSerializer() => new SharpSerializer(new SharpSerializerBinarySettings());

	public void SerializeProtoStreamFromInstance(Stream stream, object instance, bool flag)
	{
		CreateSerializer().Serialize(instance, stream);
	}

	public T DeserializeProtoStreamToInstance<T>(Stream stream, bool flag)
	{
		return (T)CreateSerializer().Deserialize(stream);
	}

	/// <summary>Serialize/Deserialize: the same, as the sorting watcher calls them (a file that is not there reads as nothing).</summary>
	public void Serialize(Stream stream, object instance, bool flag) => SerializeProtoStreamFromInstance(stream, instance, flag);

	public T Deserialize<T>(string path, bool flag)
	{
		if (!File.Exists(path))
			return default;
		using (var stream = File.OpenRead(path))
			return DeserializeProtoStreamToInstance<T>(stream, flag);
	}

	/// <summary>
	/// Writes the value to the file encrypted (Rijndael, 001's AesCryptographer) with a key made from the shell's
	/// scheme, so only the same scheme reads it back.
	/// </summary>
	public void SaveEncrypted<T>(string path, T value, bool flag)
	{
		var stream = new MemoryStream();
		SerializeProtoStreamFromInstance(stream, value, flag);
		File.WriteAllBytes(path, GarraTix.Classes.AesCryptographer.Encrypt(stream.ToArray(), SchemeKey(), new byte[32]));
	}

	/// <summary>Reads back what SaveEncrypted wrote; no file reads as nothing saved.</summary>
	public T ReadEncrypted<T>(string path, bool flag)
	{
		if (!File.Exists(path))
			return default;
		var data = GarraTix.Classes.AesCryptographer.Decrypt(File.ReadAllBytes(path), SchemeKey(), new byte[32]);
		return DeserializeProtoStreamToInstance<T>(new MemoryStream(data), flag);
	}

	private byte[] SchemeKey() => System.Security.Cryptography.SHA256.Create().ComputeHash(shell.SchemeGuid.ToByteArray());
}
