/*
 * Reads and writes the gzip-compressed element store format and a gzip-compressed group store. The
 * element file holds a header, a table of payload lengths, and then the payloads. Each payload is
 * one MessagePack-packed chunk of up to 64 nodes; payloads that fail the GZip read are parsed
 * uncompressed and decoded with SharpSerializer. Writing packs the chunks with up to four async
 * delegates at a time, and reading decodes them in parallel task batches with a single-threaded
 * retry. The static isNewFormat flag carries the detected format from FromFileStream to
 * ToElementsStore within one load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using GarraTix;
using MsgPack.Serialization;
using Polenter.Serialization;
using System.Threading.Tasks;

namespace ZennoDor.Classes.Storage
{
    public static class StorageHelpers
    {
        private static readonly SharpSerializerBinarySettings _SettingsBinary = SharpSerialization.SharpSerializerBinarySettings;
        /// <summary>
        /// Packs ElementsStore as a map keyed by member name. The same instance is used for both
        /// reading and writing chunks.
        /// </summary>
        private static readonly MessagePackSerializer<ElementsStore> _seria = MsgPack.Serialization.MessagePackSerializer.Get<ElementsStore>(new SerializationContext(MsgPack.PackerCompatibilityOptions.None) { SerializationMethod = SerializationMethod.Map });
        /// <summary>
        /// Set by FromFileStream and read later by ToElementsStore in the same call. It is static,
        /// so it is shared by all loads.
        /// </summary>
        private static bool isNewFormat;

        /// <summary>
        /// Decompresses the whole gzip stream into memory and then peeks at the first four bytes as
        /// an int. Zero sends the buffer to the old group reader, and any other value to the new
        /// one. Both receive the buffer positioned just past those four bytes.
        /// </summary>
        public static GroupStore ToGroupStore(this Stream fs, MessagePackSerializer<GarraTix.AutoGRAPHSettings[]> serializer, IProgressStatus progressStatus)
        {
            using GZipStream gzip = new GZipStream(fs, CompressionMode.Decompress, leaveOpen: true);
            using MemoryStream ms = new MemoryStream();
            byte[] buffer = new byte[4096];
            int len;
            // The loop reads until the GZip stream reports its end by returning zero bytes.
            do
            {
                len = gzip.Read(buffer, 0, buffer.Length);
                ms.Write(buffer, 0, len);
            } while (len > 0);
            ms.Position = 0;
            buffer = new byte[4];
            _ = ms.Read(buffer, 0, buffer.Length);
            return buffer.GetInts()[0] == 0 ? ms.ToOldGroupStore(serializer) : ms.ToNewGroupStore(serializer);
        }

        /// <summary>
        /// Splits the file into payloads, decodes them in task batches of at most
        /// PlaneHelpers.MAX_TASKS, and merges them into one ElementsStore. For example, if
        /// MAX_TASKS were 4, ten payloads would run as batches of 4, 4 and 2. Results are waited on
        /// in order, so eStores keeps the file order.
        /// </summary>
        public static ElementsStore ToElementsStore(this Stream fs, IProgressStatus progressStatus, ref bool recompiling, List<string> recompLog)
        {
            int count;
            byte[][] buffers = FromFileStream(fs, out count);
            // Progress goes to the startup indicator while it exists, and otherwise to the
            // supplied status.
            if (Program.StartupProgress != null)
                Program.StartupProgress.Maximum = count;
            else
                progressStatus.SafeMaximum(count);
            ElementsStore[] eStores = new ElementsStore[count];
            ElementNodeSerializerDelegate serializerInternal;
            if (isNewFormat)
                serializerInternal = buffer => DeserializeNew(buffer);
            else
                serializerInternal = buffer => DeserializeOld(buffer);
            bool returnDefault = false;
            try
            {
                for (int j = 0; j < count;)
                {
                    int d1 = count - j;
                    if (d1 > PlaneHelpers.MAX_TASKS)
                        d1 = PlaneHelpers.MAX_TASKS;
                    Task<ElementsStore>[] tasks = new Task<ElementsStore>[d1];
                    for (int i = 0; i < tasks.Length; i++)
                        tasks[i] = Task.Factory.StartNew(buffer => serializerInternal((byte[])buffer), buffers[j + i]);
                    for (int i = 0; i < tasks.Length; i++)
                    {
                        Task<ElementsStore> task = tasks[i];
                        task.Wait();
                        if (task.IsFaulted)
                            throw new Exception("Exception in thread", task.Exception?.InnerExceptions.FirstOrDefault());
                        ElementsStore eStore = task.Result;
                        // A null result means the payload is not an ElementsStore. The rest of the
                        // batch is still collected, and then the load stops.
                        if (eStore is null)
                            returnDefault = true;
                        else
                            eStores[j] = eStore;
                        j++;
                    }
                    if (returnDefault)
                        throw new Exception("Wrong format of the file");
                    if (Program.StartupProgress != null)
                        Program.StartupProgress.Progress(j);
                    else
                        progressStatus.SafeProgress(j);
                }
            }
            catch (Exception ex)
            {
                // A format error is rethrown as is; any other failure, such as a faulted task,
                // falls through to the single-threaded retry below.
                if (returnDefault)
                    throw ex;
                if (Program.StartupProgress != null)
                    Program.StartupProgress.Progress(0);
                else
                    progressStatus.SafeProgress(0);
                if (recompLog != null)
                    recompLog.Add("Ошибка при параллельной десериализации файла <groups>*.agd; десериализация в один поток");
                // Decodes the same buffers again, one at a time in order, resetting progress to
                // zero first.
                for (int i = 0; i < count; i++)
                {
                    ElementsStore eStore = serializerInternal(buffers[i]);
                    if (eStore is null)
                        throw new Exception("Wrong format of the file");
                    eStores[i] = eStore;
                    if (Program.StartupProgress != null)
                        Program.StartupProgress.Progress(i);
                    else
                        progressStatus.SafeProgress(i);
                }
            }
            // Old-format files load fine but set recompiling, so the caller can rewrite them in
            // the new format.
            if (!isNewFormat)
            {
                recompiling = true;
                if (recompLog != null)
                    recompLog.Add("Требуется перекомпактировать журнал операций <groups>.agd");
            }
            return new ElementsStore(eStores);
        }

        /// <summary>
        /// First tries the gzip-wrapped layout; any exception rewinds the stream and parses the
        /// same layout uncompressed. The stream is closed on every path, so callers cannot reuse
        /// it.
        /// </summary>
        private static byte[][] FromFileStream(Stream stream, out int count)
        {
            try
            {
                isNewFormat = true;
                return FromFileStream1(stream, out count);
            }
            catch
            {
                isNewFormat = false;
                _ = stream.Seek(0, SeekOrigin.Begin);
                return FromFileStream0(stream, out count);
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// Decompresses everything into memory before parsing, so the seek checks in
        /// FromFileStream0 run against the decompressed length.
        /// </summary>
        private static byte[][] FromFileStream1(Stream stream, out int count)
        {
            using GZipStream gzip = new GZipStream(stream, CompressionMode.Decompress, leaveOpen: true);
            using MemoryStream ms = new MemoryStream();
            byte[] buffer = new byte[4096];
            int len;
            do
            {
                len = gzip.Read(buffer, 0, buffer.Length);
                ms.Write(buffer, 0, len);
            } while (len > 0);
            _ = ms.Seek(0, SeekOrigin.Begin);
            return FromFileStream0(ms, out count);
        }

        /// <summary>
        /// Header layout: five ints, where the fifth is the length-table size d1, then an int
        /// count, then count longs. Each payload follows in turn. With count 3, d2 is 4 + 3 * 8 =
        /// 28; a writer that stores d1 = 28 leaves nothing to skip after the table.
        /// </summary>
        private static byte[][] FromFileStream0(Stream stream, out int count)
        {
            byte[] buffer = new byte[20];
            if (stream.Read(buffer, 0, buffer.Length) < buffer.Length) // 20 - size in bytes of 5 int-s
                throw new Exception("Wrong format of the file");
            int d1 = buffer.GetInts()[4];
            buffer = new byte[4];
            if (stream.Read(buffer, 0, buffer.Length) < buffer.Length)
                throw new Exception("Wrong format of the file");
            count = buffer.GetInts()[0];
            // The upper bound keeps 4 + count * 8 within int range. The length check rejects
            // counts whose table could not fit in the remaining bytes.
            if (count < 0 || count > (int.MaxValue - 4) / 8 || (long)count * 8 > stream.Length - stream.Position)
                throw new Exception("Wrong format of the file");
            int d2 = 4 + count * 8;
            if (d1 < d2)
                throw new Exception("Wrong format of the file");
            buffer = new byte[count * 8];
            if (stream.Read(buffer, 0, buffer.Length) < buffer.Length)
                throw new Exception("Wrong format of the file");
            long[] lengths = buffer.GetLongs();
            // Skips any bytes a writer placed between the length table and the first payload,
            // measured as d1 minus d2.
            long position = stream.Seek(d1 - d2, SeekOrigin.Current);
            byte[][] buffers = new byte[count][];
            for (int i = 0; i < count; i++)
            {
                // Each length must fit in what remains, so a corrupt table fails here instead of
                // allocating a huge buffer.
                if (lengths[i] < 0 || lengths[i] > stream.Length - stream.Position)
                    throw new Exception("Wrong format of the file");
                buffers[i] = new byte[lengths[i]];
                if (stream.Read(buffers[i], 0, buffers[i].Length) < buffers[i].Length)
                    throw new Exception("Wrong format of the file");
            }
            return buffers;
        }

        private static ElementsStore DeserializeOld(byte[] buff)
        {
            using MemoryStream ms = buff.ToMemoryStream();
            return new SharpSerializer(_SettingsBinary).Deserialize(ms) as ElementsStore;
        }

        private static ElementsStore DeserializeNew(byte[] buff)
        {
            using MemoryStream ms = buff.ToMemoryStream();
            return _seria.Unpack(ms);
        }

        /// <summary>
        /// Splits the nodes into packages of 64 and packs each into its own MemoryStream, at most
        /// four at a time through BeginInvoke and EndInvoke. The streams are then written in order
        /// into a gzip wrapper around fs. For 130 nodes, n is (129 + 64) / 64 = 3.
        /// </summary>
        public static void ToStream(this GroupOrElementInfo[] elementNodes, Stream fs, IProgressStatus progress)
        {
            if (!(elementNodes is ElementNode[] nodes))
                throw new ArgumentException("Only type supported is of ZennoDor.ElementNode libs, but GarraTix.GroupOrElementInfo[] was obtained");

            const int MAX_IN_PACKAGE = 64;
            int n = (elementNodes.Length - 1 + MAX_IN_PACKAGE) / MAX_IN_PACKAGE;
            progress.SafeMaximum(n);

            MemoryStream[] mss = new MemoryStream[n];
            MSSDelegate WriteSubmatrixDelegate = (internalNodes, start_, len_) => GetMSWithSubmatrix(internalNodes, start_, len_);
            for (int i = 0; i < n;)
            {
                int d1 = n - i;
                if (d1 > 4 || d1 == 0)
                    d1 = 4;
                IAsyncResult[] iAsyncResults = new IAsyncResult[d1];
                for (int j = 0; j < d1; j++)
                    iAsyncResults[j] = WriteSubmatrixDelegate.BeginInvoke(nodes, (i + j) * MAX_IN_PACKAGE, MAX_IN_PACKAGE, null, null);
                for (int j = 0; j < d1; j++)
                    mss[i++] = WriteSubmatrixDelegate.EndInvoke(iAsyncResults[j]);
                progress.SafeProgress(i);
            }
            using GZipStream gzip = new GZipStream(fs, CompressionMode.Compress);
            WriteFromMSS(gzip, n, mss);
        }

        /// <summary>
        /// Writes the four version parts of the executing assembly, then 4 + count * 8 and count,
        /// then one long length per package, then the package bytes. FromFileStream0 parses this
        /// same layout back. All package streams and the target are closed even if a write fails.
        /// </summary>
        private static void WriteFromMSS(Stream stream, int count, IList<MemoryStream> mss)
        {
            try
            {
                Version ver = Assembly.GetExecutingAssembly().GetName().Version;
                byte[] buff = new[] { ver.Major, ver.Minor, ver.Build, ver.Revision, 4 + count * 8, count }.GetBytes();
                stream.Write(buff, 0, buff.Length);
                long[] lengths = new long[count];
                for (int i = 0; i < count; i++)
                    lengths[i] = mss[i].Length;
                buff = lengths.GetBytes();
                stream.Write(buff, 0, buff.Length);
                foreach (MemoryStream ms in mss)
                    ms.WriteTo(stream);
            }
            finally
            {
                foreach (MemoryStream ms in mss)
                    ms.Close();
                stream.Close();
            }
        }

        private static MemoryStream GetMSWithSubmatrix(ElementNode[] nodes, int start, int len)
        {
            MemoryStream ms = new MemoryStream();
            _seria.Pack(ms, nodes.SelectArray(start, len));
            return ms;
        }

        /// <summary>
        /// Packs each node separately, keyed by its Guid. The shared serializer is locked for every
        /// Pack, so packing is serialized even though the loop is parallel.
        /// </summary>
        public static Dictionary<Guid, byte[]> ToDictionary(this GroupOrElementInfo[] elementNodes, MessagePackSerializer<GarraTix.AutoGRAPHSettings[]> serializer, IProgressStatus progress)
        {
            if (!(elementNodes is ElementNode[] eNodes))
                throw new ArgumentException("Only type supported is of ZennoDor.ElementNode libs, but GarraTix.GroupOrElementInfo[] was obtained");
            progress.SafeMaximum(eNodes.Length + 1);
            int progressValue = 0;
            Dictionary<Guid, byte[]> result = new Dictionary<Guid, byte[]>();
            // One node gives 0, which is raised to 4; larger counts are capped at 4.
            int maxDegreeOfParallelism = eNodes.Length - 1;
            if (maxDegreeOfParallelism > 4 || maxDegreeOfParallelism == 0)
                maxDegreeOfParallelism = 4;
            // Each worker fills its own list without locking the dictionary, and the lists are
            // merged under a lock on result. A repeated Guid keeps whichever value is merged last.
            _ = Parallel.ForEach(eNodes, new ParallelOptions() { MaxDegreeOfParallelism = maxDegreeOfParallelism }, () => new List<Tuple<Guid, byte[]>>(),
            (eNode, loopState, local) =>
            {
                lock (serializer)
                    using (MemoryStream ms = new MemoryStream())
                    {
                        serializer.Pack(ms, eNode);
                        local.Add(new Tuple<Guid, byte[]>(eNode.Guid, ms.ToArray()));
                    }
                return local;
            },
            local =>
            {
                lock (result)
                {
                    foreach (Tuple<Guid, byte[]> strOne in local)
                        result[strOne.Item1] = strOne.Item2;
                    // Progress advances once per worker list merged, not once per node, so it can
                    // stop below the Length + 1 maximum.
                    progress.SafeProgress(++progressValue);
                }
            }
            );
            return result;
        }

        private delegate MemoryStream MSSDelegate(ElementNode[] nodes, int start, int len);

        private delegate ElementsStore ElementNodeSerializerDelegate(byte[] buff);
    }
}
