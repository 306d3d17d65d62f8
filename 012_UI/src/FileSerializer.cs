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
}
