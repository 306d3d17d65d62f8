namespace AutoGRAPH.Extensions.Extenders
{
  using MsgPack.Serialization;

  using ZennoDor;

  /// <summary>
  /// A scheme, group or element store packed as MessagePack (how an organisation's scheme is kept in its ConfigStore), and
  /// unpacked again.
  /// </summary>
  public static class MsgPackExtenders
  {
    public static byte[] Serialize<T>(this T store) where T : class => MessagePackSerializer.Get<T>().PackSingleObject(store);

    public static T Deserialize<T>(this byte[] buffer) => MessagePackSerializer.Get<T>().UnpackSingleObject(buffer);
  }
}
