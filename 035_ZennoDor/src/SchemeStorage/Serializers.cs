/*
 * Serializer contracts: element groups to bytes and back from a stream, settings arrays to and
 * from a stream, and any scheme object to a stream or bytes.
 */
using System.IO;
using GarraTix;

namespace ZennoDor.SchemeStorage
{
  public interface IElementSerializer
  {
    byte[] Serialize(GroupStore store);
    GroupStore Deserialize(Stream stream);
  }

  public interface IElementSettingsSerializer
  {
    void Serialize(Stream stream, AutoGRAPHSettings[] settings);
    AutoGRAPHSettings[] Deserialize(Stream stream);
  }

  public interface ISchemeSerializer
  {
    void Serialize(Stream stream, object obj);
    byte[] Serialize(object obj);
    T Deserialize<T>(Stream stream);
  }
}
