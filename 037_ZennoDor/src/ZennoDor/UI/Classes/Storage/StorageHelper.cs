/*
 * Turns a storage stream into one ElementsStore. GetBuffs splits the stream into byte blocks, and
 * each block is deserialized by MessagePack or SharpSerializer, chosen by
 * _isMsgPackDeserialization. Blocks are loaded in parallel batches of Environment.ProcessorCount.
 * If a batch throws, progress is reset and every block is reloaded one by one. A block that
 * deserializes to null is fatal in both passes. Progress goes to the splash screen when there is
 * one, otherwise to the supplied progress status.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ZennoDor.Classes;
using ZennoDor.Classes.Storage;
using ErrorHandling;
using GarraTix;
using DryIoc;
using MsgPack;
using MsgPack.Serialization;

namespace ZennoDor.UI.Classes.Storage
{
    /// <summary>
    /// StorageHelper class.
    /// </summary>
    public class StorageHelper: ZennoDor.Classes.Storage.StorageHelper
    {
        /// <summary>
        /// MessagePack serializer.
        /// </summary>
        protected MessagePackSerializer<ElementsStore> MsgPackSerializer;

        /// <summary>
        /// Constructor.
        /// </summary>
        public StorageHelper()
        {
            // The serialization context is resolved from the DryIoc container's current scope, so
            // the container must be set up before this constructor runs.
            MsgPackSerializer = MessagePackSerializer.Get<ElementsStore>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<SerializationContext>());
        }

        /// <summary>
        /// Convert data stream to ElementsStore.
        /// </summary>
        /// <param name="fs">Data stream.</param>
        /// <param name="progressStatus">Progress if status.</param>
        /// <param name="recompiling">Recompiling flag.</param>
        /// <param name="recompLog">Log of scripts changes.</param>
        public override ElementsStore ToElementsStore(Stream fs, IProgressStatus progressStatus, ref bool recompiling, List<string> recompLog)
        {
            int i = 0;
            Task<ElementsStore> t = null;

            var blocks = GetBuffs(fs, out var length);
            var progressForm = AppBootstrap.SplashScreen;
            if (progressStatus == null)
            {
                // The stub lets the later progress updates run without null checks; it is only
                // written to when there is no splash screen.
                progressStatus = new ProgressStatusStub();
            }

            if (progressForm != null)
            {
                progressForm.progressMax = length;
            }
            else
            {
                progressStatus.Max = length;
            }

            ElementsStore[] result = new ElementsStore[length];
            // The loader is picked once, and the same delegate is used by both the parallel pass
            // and the sequential retry.
            var loadPortion = _isMsgPackDeserialization
                                  ? LoadPortionByMsgPack
                                  : new LoadPortionMethod(LoadPortionBySharpSerializer);
            var err = false;
            try
            {
                // Чтение дерева элементов
                for (i = 0; i < length; i += Environment.ProcessorCount)
                {
                    // This caps the batch at the processor count. For example, 10 blocks on 4
                    // processors give batches starting at 0, 4 and 8 with sizes 4, 4 and 2.
                    int len = length - i;
                    if (len > Environment.ProcessorCount)
                    {
                        len = Environment.ProcessorCount;
                    }

                    var tasks = new Task<ElementsStore>[len];
                    for (int j = 0; j < tasks.Length; j++)
                    {
                        // The block is passed as the task state instead of being captured, so each
                        // task keeps its own block even though i and j change after it starts.
                        tasks[j] = Task.Factory.StartNew(block => loadPortion((byte[]) block), blocks[i + j]);
                    }

                    for (int j = 0; j < tasks.Length; j++)
                    {
                        t = tasks[j];
                        // If the task threw, Wait throws here and control reaches the catch with
                        // err still false, which starts the sequential retry.
                        t.Wait();
                        if (t.IsFaulted)
                        {
                            throw new Exception(Resources.Message_ErrorInDeserializingStorageBeats + t.Exception?.InnerExceptions.FirstOrDefault());
                        }

                        ElementsStore store = t.Result;
                        if (store != null)
                        {
                            result[i + j] = store;
                        }
                        else
                        {
                            // The remaining tasks in the batch are still awaited and stored before
                            // the error is raised.
                            err = true;
                        }
                    }

                    if (err)
                    {
                        throw new Exception(Resources.Message_ErrorInDeserializingStorageBeats);
                    }

                    if (progressForm != null)
                    {
                        progressForm.Progress = i + len;
                    }
                    else
                    {
                        progressStatus.Value = i + len;
                    }
                }
            }
            catch (Exception exc)
            {
                // err is only true when a block returned null, and that is rethrown without a
                // retry.
                if (err)
                {
                    // Критическая ошибка
                    throw exc;
                }

                if (progressForm != null)
                {
                    progressForm.Progress = 0;
                }
                else
                {
                    progressStatus.Value = 0;
                }

                // Попытка чтения в режиме совместимости.
                recompLog?.Add(Resources.Message_TryingToBringElementsInStorageToCompatibilityMode);
                // This retry restarts from block 0 on the calling thread. A null result or an
                // exception from the loader here goes to the caller.
                for (i = 0; i < length; i++)
                {
                    var store = loadPortion(blocks[i]);
                    if (store != null)
                    {
                        result[i] = store;
                    }
                    else
                    {
                        throw new Exception(Resources.Message_ErrorInDeserializingStorageBeats);
                    }

                    if (progressForm != null)
                    {
                        // Progress is set to the index i, so after the last block it shows length
                        // - 1.
                        progressForm.Progress = i;
                    }
                    else
                    {
                        progressStatus.Value = i;
                    }
                }
            }

            // Признак того, что файл хранилища был переоткрыт в режиме совместимости, требующий перекомпиляции скриптов и генерации сборок
            if (!_isMsgPackDeserialization)
            {
                // The flag is set whenever SharpSerializer was the loader, whether or not the
                // retry ran.
                recompiling = true;
                recompLog?.Add(Resources.Message_CompilingScriptsAfterFileCompatibilityModeOpenning);
            }

            // The slots are filled by block index, so the stored parts keep the stream's block
            // order.
            return new ElementsStore(result);
        }
    }
}
