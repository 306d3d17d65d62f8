#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using GarraTix;
using ZennoDor.Extenders;
using DryIoc;
using MsgPack.Serialization;
using Polenter.Serialization;

#endregion

namespace ZennoDor.Classes.Storage {
public class StorageHelper {
  #region Protected Types

  protected delegate ElementsStore LoadPortionMethod(byte[] buff);

  protected delegate MemoryStream SavePortionMethod(ElementNode[] nodes, int start, int len);

  #endregion

  #region Private Fields

  protected MessagePackSerializer<ElementsStore> MsgPackSerializer;

  protected readonly SharpSerializerBinarySettings SharpSerializerSettings = GlobalSettings.getSerializerBinarySettings();

  protected bool _isMsgPackDeserialization;

  #endregion

  #region Public Constructors

  public StorageHelper() {
    MsgPackSerializer = MessagePackSerializer.Get<ElementsStore>(GlobalSettings.Container.Resolve<SerializationContext>());
  }

  #endregion

  #region Protected Methods

  public virtual ElementsStore ToElementsStore(Stream fs, IProgressStatus progressStatus, 
      ref bool recompiling, List<string> recompLog) {
    ElementsStore res = default;

    // readed structure
    var buffs = GetBuffs(fs, out var blocksCount);
    var elementsArr = new ElementsStore[blocksCount];

    // try deserialize with MsgPack
    var direct = _isMsgPackDeserialization;

    LoadPortionMethod loadPortion;
    if (direct) {
      loadPortion = LoadPortionByMsgPack;
    }
    else {
      loadPortion = LoadPortionBySharpSerializer;
    }

    // Port to cycle and merge loaded data
    for (var i = 0; i < blocksCount; i++) {
      res = loadPortion(buffs[i]);
      if (res == null)
        continue;

      elementsArr[i] = res;
    }

    if (!_isMsgPackDeserialization) {
      recompiling = true;
      recompLog.Add("The model will be directly recompiled during deserialization.");
    }

    return new ElementsStore(elementsArr);
  }

  /// <summary>
  /// Gets all buffers from blocks
  /// </summary>
  /// <param name="stream">Data stream</param>
  /// <param name="blocksCount">Blocks count</param>
  /// <returns>All buffers from blocks</returns>
  protected byte[][] GetBuffs(Stream stream, out int blocksCount) {
    byte[][] res = default;
    try {
      // try DM3 stream
      _isMsgPackDeserialization = true;
      res = GetBuffsForMsgPack(stream, out blocksCount);
    }
    catch {
      // Fail to try other versions
      _isMsgPackDeserialization = false;
      stream.Position = 0;
      res = GetBuffsGeneral(stream, out blocksCount);
    }
    finally {
      stream.Close();
    }

    return res;
  }

  /// <summary>
  /// Gets all buffers from blocks in DM3 stream
  /// </summary>
  /// <param name="stream">Data stream</param>
  /// <param name="blocksCount">Blocks count</param>
  /// <returns>All buffers from blocks</returns>
  protected byte[][] GetBuffsForMsgPack(Stream stream, out int blocksCount) {
    byte[][] res = default;
    using var ds = new GZipStream(stream, CompressionMode.Decompress, true);
    using var tempStream = new MemoryStream();
    var buffer = new byte[4096];

    int readed;
    while ((readed = ds.Read(buffer, 0, buffer.Length)) is not 0)
      tempStream.Write(buffer, 0, readed);

    tempStream.Position = 0;
    res = GetBuffsGeneral(tempStream, out blocksCount);

    return res;
  }

  /// <summary>
  /// Gets all buffers from blocks
  /// </summary>
  /// <param name="stream">Data stream</param>
  /// <param name="blocksCount">Blocks count</param>
  /// <returns>All buffers from blocks</returns>
  protected byte[][] GetBuffsGeneral(Stream stream, out int blocksCount) {
    var buff = new byte[20];
    byte[][] res = default;
    int currLen, len = buff.Length;

    // No load
    if ((currLen = stream.Read(buff, 0, buff.Length)) < len)
      throw new Exception(SharedTools.GetExceptionString(108));

    // right segment
    var ints = buff.GetIntsFromBytes();
    var headerSizeEstimate = ints[4];
    buff = new byte[4];
    if (stream.Read(buff, 0, buff.Length) < buff.Length)
      throw new Exception(SharedTools.GetExceptionString(108));

    blocksCount = buff.GetIntsFromBytes()[0];
    if (blocksCount < 0 || blocksCount > (int.MaxValue - 4) / 8)
      throw new Exception(SharedTools.GetExceptionString(108));

    if (stream.CanSeek && (long)blocksCount * 8 > stream.Length - stream.Position)
      throw new Exception(SharedTools.GetExceptionString(108));

    int headerSize;
    if (headerSizeEstimate < (headerSize = 4 + blocksCount * 8))
      throw new Exception(SharedTools.GetExceptionString(108));

    // Lengths
    buff = new byte[blocksCount * 8];
    if (stream.Read(buff, 0, buff.Length) < buff.Length)
      throw new Exception(SharedTools.GetExceptionString(108));

    var lengths = buff.GetLongsFromBytes();

    stream.Seek(headerSizeEstimate - headerSize, SeekOrigin.Current);

    var remaining = stream.CanSeek ? stream.Length - stream.Position : long.MaxValue;
    // 0x7FFFFFC7: the largest byte array length (Array.MaxLength of later .NET; net48 has no such property)
    for (var i = 0; i < blocksCount; i++) {
      if (lengths[i] < 0 || lengths[i] > 0x7FFFFFC7 || lengths[i] > remaining)
        throw new Exception(SharedTools.GetExceptionString(108));

      remaining -= lengths[i];
    }

    res = new byte[blocksCount][];
    for (var i = 0; i < blocksCount; i++) {
      res[i] = new byte[lengths[i]];
      if (stream.Read(res[i], 0, res[i].Length) < res[i].Length)
        throw new Exception(SharedTools.GetExceptionString(108));
    }

    return res;
  }

  /// <summary>
  /// Loads block by stream
  /// </summary>
  /// <param name="buff">Readed buffer</param>
  /// <returns>Elements data to load</returns>
  protected ElementsStore LoadPortionBySharpSerializer(byte[] buff) {
    using var buffStream = new MemoryStream(buff);

    // Create a serializer
    var serializer = new SharpSerializer(SharpSerializerSettings);

    var res = serializer.Deserialize(buffStream);
    return res as ElementsStore;
  }

  /// <summary>
  /// Loads block by stream
  /// </summary>
  /// <param name="buff">Readed buffer</param>
  /// <returns>Elements data to load</returns>
  protected ElementsStore LoadPortionByMsgPack(byte[] buff) {
    using var buffStream = new MemoryStream(buff);
    return MsgPackSerializer.Unpack(buffStream);
  }

  #region Public Methods

  /// <summary>
  /// Serializes elements in ds
  /// </summary>
  /// <param name="elementNodes">Elements to serialize</param>
  /// <param name="fs">Stream to serialize</param>
  /// <param name="progress">Uses for updating main bar</param>
  public void ToStream(GroupOrElementInfo[] elementNodes, Stream fs, IProgressStatus progress) {
    if (elementNodes is not ElementNode[] nodes)
      throw new ArgumentException(SharedTools.GetExceptionString(109));

    progress ??= new ProgressStatusStub();

    var blocksCount = MaxDegreeOfParallelism.StorageHelpers;

    // Serialize in memory stream
    var streams = Partitioner.Create(0, nodes.Length, 64).AsParallel()
                             .WithDegreeOfParallelism(blocksCount)
                             .WithExecutionMode(ParallelExecutionMode.ForceParallelism)
                             .WithMergeOptions(ParallelMergeOptions.FullyBuffered).Select(
                                  t => {
                                    var start = t.Item1;
                                    var len = t.Item2 - start;
                                    return SavePortionByMsgPack(nodes, start, len);
                                  }
                              ).ToArray();

    // Copies all streams in the fs
    using var writer = new GZipStream(fs, CompressionMode.Compress);
    WriteToStream(writer, streams.Length, streams);
  }

  /// <summary>
  /// Writes all MemoryStreams in the single stream
  /// </summary>
  /// <param name="mainStream">Main stream</param>
  /// <param name="blocksCount">Blocks count</param>
  /// <param name="streams">Collection of streams to write in one by order</param>
  protected void WriteToStream(Stream mainStream, int blocksCount, IList<MemoryStream> streams) {
    byte[] buff = default;
    long[] lengths = default;
    try {
      // Allocate buff memory;
      var versionInfo = Assembly.GetExecutingAssembly().GetName().Version;
      buff = new[] {
        versionInfo.Major, versionInfo.Minor, versionInfo.Build,
        versionInfo.Revision, 4 + blocksCount * 8, blocksCount
      }.GetBytesFromInts();
      mainStream.Write(buff, 0, buff.Length);

      var i = 0;
      lengths = new long[blocksCount];

      // Get actual lengths
      for (; i < blocksCount; i++)
        lengths[i] = streams[i].Length;

      // Write to main stream
      buff = lengths.GetBytesFromLongs();
      mainStream.Write(buff, 0, buff.Length);

      // Write all streams to main stream
      foreach (var stream in streams)
        stream.WriteTo(mainStream);
    }
    finally {
      // close streams
      foreach (var stream in streams)
        stream.Close();

      mainStream.Close();
    }
  }

  /// <summary>
  /// Saves elements in memory
  /// </summary>
  /// <param name="nodes">Elements to save</param>
  /// <param name="start">Start index</param>
  /// <param name="len">Length to save</param>
  /// <returns></returns>
  protected MemoryStream SavePortionByMsgPack(ElementNode[] nodes, int start, int len) {
    var stream = new MemoryStream();
    MsgPackSerializer.Pack(stream, new ElementsStore(nodes, start, len));
    return stream;
  }

  #endregion

  #endregion
}
}
