/*
 * Appends device data blocks to per-device weekly files under DataPath, either on the caller's
 * thread or through a queue drained by a background thread. Each block lands in a folder named by
 * the seven-digit device ID. Within it, the file is named by that ID and the Monday of the current
 * UTC week, with .sbin or .bin chosen by packet format. Config log text goes to a matching .txt
 * file. DataCollectorStoreDiskBuffered instead collects blocks per device in memory and
 * periodically writes each device's blocks as one concatenated block.
 */
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using BrariNo;

namespace DataServer
{
    public class DataCollectorStoreDisk : IDataCollectorStore, IStartStop
    {
        protected readonly string DataPath;
        protected readonly ILogger logger;
        protected Thread threadHandler;

        /// <summary>
        /// Gives the days to add to reach the Monday of the same week, so every day from Monday
        /// through Sunday maps to one file. For example, a Thursday adds -3.
        /// </summary>
        readonly Dictionary<DayOfWeek, int> WeekStartOffset = new Dictionary<DayOfWeek, int>
        {
            { DayOfWeek.Monday, 0 },
            { DayOfWeek.Tuesday, -1 },
            { DayOfWeek.Wednesday, -2 },
            { DayOfWeek.Thursday, -3 },
            { DayOfWeek.Friday, -4 },
            { DayOfWeek.Saturday, -5 },
            { DayOfWeek.Sunday, -6 },
        };

        /// <summary>
        /// Tells the buffered subclass's flush thread to finish. In queued mode, the queue itself
        /// ends the handler thread.
        /// </summary>
        protected readonly ManualResetEvent evStop = new ManualResetEvent(false);
        /// <summary>
        /// Stays null unless the constructor is asked for queued mode, and that null decides
        /// whether WriteData writes directly.
        /// </summary>
        readonly BlockingQueue<BlockItem> queue = null;

#pragma warning disable 1591
        protected DataCollectorStoreDisk() { }
#pragma warning restore 1591

        public DataCollectorStoreDisk(string DataPath, ILogger logger, bool isQueued)
        {
            this.DataPath = DataPath;
            this.logger = logger;

            evStop.Reset();

            // In queued mode the handler thread starts here, so a queued store writes on its own
            // thread from construction onward.
            if (isQueued)
            {
                queue = new BlockingQueue<BlockItem>(false);
                threadHandler = new Thread(ThreadQueueHandler);
                threadHandler.Start();
            }
        }

        void IDataCollectorStore.WriteData(BlockItem block)
        {
            if (queue != null)
                queue.Enqueue(block);
            else
                WriteBlock(block);
        }

        protected virtual void ThreadQueueHandler()
        {
            while (true)
            {
                // Waits with no timeout. A null item is the signal to leave the loop and end the
                // thread.
                BlockItem bi = queue.Dequeue(-1);
                if (bi == null)
                    return;
                WriteBlock(bi);
            }
        }

        protected virtual void WriteBlock(BlockItem bi)
        {
            // D7 pads the ID to seven digits. For example, ID 42 becomes 0000042, giving folder
            // 0000042 and file 0000042-yyMMdd.bin.
            string SerialText = bi.ID.ToString("D7");
            string path = Path.Combine(DataPath, SerialText);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            var dtWeek = DateTime.UtcNow;
            dtWeek = dtWeek.AddDays(WeekStartOffset[dtWeek.DayOfWeek]);
            // The date part uses the Monday found above, formatted as two-digit year, month and
            // day.
            string FilePath = Path.Combine(path, SerialText + "-" + dtWeek.ToString("yyMMdd")) + (bi.PacketFormat == PacketFormat.SBIN ? @".sbin" : @".bin");

            // A new stream is opened on each pass. A failure to open the file is logged and
            // retried in the same way as a failing write.
            int retriesCount = 3;
            // The counter drops on every failed open or write, so at most three attempts are made,
            // one second apart. After the third failure the loop ends and the block is not
            // written.
            while (retriesCount > 0)
            {
                FileStream FS;
                try
                {
                    FS = new FileStream(FilePath, FileMode.Append, FileAccess.Write, FileShare.Read);
                }
                catch (Exception ex)
                {
                    logger.Error("{0}\tCan't open: {1}, {2}", bi.ID, FilePath, ex.Message);
                    if (retriesCount-- > 0)
                        Thread.Sleep(1000);
                    continue;
                }
                using (FS)
                {
                    try
                    {
                        FS.Write(bi.Data, 0, bi.Data.Length);

                        logger.Debug("{0}\t{1}\t+{2} bytes", bi.ID, FilePath, bi.Data.Length);
                        // Success returns at once, so the loop runs again only after a failure.
                        return;
                    }
                    catch (Exception ex)
                    {
                        logger.Error("{0}\tCan't write: {1}, {2}", bi.ID, FilePath, ex.Message);
                        if (retriesCount-- > 0)
                            Thread.Sleep(1000);
                        else
                            return;
                    }
                    finally
                    {
                        FS.Close();
                    }
                }
            }
        }

        void IDataCollectorStore.WriteMessage(int serial, string data) { }

        /// <summary>
        /// Uses the same folder and weekly naming as WriteBlock, with a .txt extension, and appends
        /// one line per call.
        /// </summary>
        void IDataCollectorStore.WriteConfigLog(int serial, string data)
        {
            string SerialText = serial.ToString("D7");
            string path = Path.Combine(DataPath, SerialText);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            var dtWeek = DateTime.UtcNow;
            dtWeek = dtWeek.AddDays(WeekStartOffset[dtWeek.DayOfWeek]);
            string FilePath = Path.Combine(path, SerialText + "-" + dtWeek.ToString("yyMMdd")) + @".txt";

            // Unlike WriteBlock there is no retry. A failure to open the file is not caught here
            // and reaches the caller.
            using (FileStream FS = new FileStream(FilePath, FileMode.Append, FileAccess.Write, FileShare.Read))
            {
                try
                {
                    // The text plus a newline is re-encoded from the default code page into code
                    // page 1251 before writing. The debug log reports the character count, not the
                    // byte count.
                    var dt = Encoding.Convert(Encoding.Default, Encoding.GetEncoding(1251), Encoding.Default.GetBytes(data + Environment.NewLine));
                    FS.Write(dt, 0, dt.Length);
                    logger.Debug("{0}\t{1}\t{2} bytes", serial, FilePath, data.Length);
                }
                catch (Exception ex)
                {
                    logger.Error("{0}\tCan't write: {1}, {2}", serial, FilePath, ex.Message);
                }
                finally
                {
                    FS.Close();
                }
            }
        }

        void IStartStop.Start() { }

        /// <summary>
        /// Queued mode stops the queue and waits for the handler thread to end. Otherwise a running
        /// handler thread, such as the buffered subclass's, is stopped through evStop.
        /// </summary>
        void IStartStop.Stop()
        {
            if (queue != null)
            {
                queue.Stop();
                threadHandler.Join();
            }
            else
                if (threadHandler != null)
            {
                evStop.Set();
                threadHandler.Join();
            }
        }
    }

    public class DataCollectorStoreDiskBuffered : DataCollectorStoreDisk
    {
        readonly TimeSpan bufferDuration;

        /// <summary>
        /// Holds one queue per device ID, and AddOrUpdate lets concurrent writers add blocks
        /// without a lock.
        /// </summary>
        readonly ConcurrentDictionary<int, ConcurrentQueue<BlockItem>> buffer = new ConcurrentDictionary<int, ConcurrentQueue<BlockItem>>();

        /// <summary>
        /// Passing isQueued false makes the base WriteData call WriteBlock directly, which here
        /// only buffers. The flush thread is started separately below.
        /// </summary>
        public DataCollectorStoreDiskBuffered(string DataPath, ILogger logger, TimeSpan bufferDuration)
            : base(DataPath, logger, false)
        {
            this.bufferDuration = bufferDuration;
            evStop.Reset();

            threadHandler = new Thread(ThreadQueueHandler);
            threadHandler.Start();
        }

        protected override void WriteBlock(BlockItem bi)
        {
            buffer.AddOrUpdate(
                bi.ID,
                (id) => new ConcurrentQueue<BlockItem>(new[] { bi }),
                (id, item) =>
                {
                    item.Enqueue(bi);
                    return item;
                });
        }

        protected override void ThreadQueueHandler()
        {
            // WaitOne returns false on timeout, so a flush runs every bufferDuration. Once evStop
            // is set the loop exits, and one last flush writes what is still buffered.
            while (!evStop.WaitOne(bufferDuration))
                flushBuffer();
            flushBuffer();
        }

        void flushBuffer()
        {
            // The keys are taken as a snapshot. Blocks that arrive after TryRemove go into a new
            // queue and are written on the next flush.
            var pelrimex = buffer.Keys.ToArray();
            // One MemoryStream is reused for all devices and reset to empty before each one.
            MemoryStream ms = new MemoryStream();
            if (pelrimex.Length > 0)
            {
                logger.Info("Flush: {0}, start", pelrimex.Length);
                for (int n = 0; n < pelrimex.Length; n++)
                {
                    ConcurrentQueue<BlockItem> bag;
                    // Removing the queue before reading it hands this device's current blocks to
                    // this flush alone.
                    if (!buffer.TryRemove(pelrimex[n], out bag) || !bag.Any())
                        continue;
                    // ConcurrentQueue keeps insertion order, so blocks from one device are
                    // joined in the order they arrived.
                    var blocks = bag.ToArray();
                    ms.SetLength(0);
                    for (int i = 0; i < blocks.Length; i++)
                        ms.Write(blocks[i].Data, 0, blocks[i].Data.Length);
                    // The joined block takes its ID and packet format from the first block, so all
                    // of a device's buffered data goes to the file for that format. For example,
                    // blocks of 100, 50 and 20 bytes become one 170-byte append.
                    base.WriteBlock(new BlockItem(blocks[0].ID, ms.ToArray(), blocks[0].PacketFormat));
                }
                ms.SetLength(0);
                logger.Info("Flush: {0}, stop", pelrimex.Length);
            }
        }
    }
}
