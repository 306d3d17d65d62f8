/*
 * Turns a resource stream into an ElementsStore by loading each buffer from GetBuffs in parallel
 * batches, and retries sequentially when a batch throws. Each batch starts at most ProcessorCount
 * tasks, waits for them in order and stores each result at the same index as its buffer. Progress
 * goes to the splash window when one exists, otherwise to progressStatus. The loader is picked
 * once by _isMsgPackDeserialization, and only the non-MessagePack path reports recompiling.
 */
using ZennoDor.Classes;
using ZennoDor.Classes.Storage;
using GarraTix;
using DryIoc;
using System;
using System.Threading.Tasks;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace ZennoDor.UI.Classes.Storage
{
    public partial class StorageHelper : ZennoDor.Classes.Storage.StorageHelper
    {
        /// <summary>
        /// Быстрый сериализатор-десериализатор
        /// </summary>
        protected MsgPack.Serialization.MessagePackSerializer<ElementsStore> MsgPackSerializer = MsgPack.Serialization.MessagePackSerializer.Get<ElementsStore>(
                                    GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<MsgPack.Serialization.SerializationContext>());

        public override ElementsStore ToElementsStore(Stream fs, IProgressStatus progressStatus, ref bool recompiling, List<string> recompLog)
        {
            var ar = GetBuffs(fs, out int ElemsCount);

            // A null progressStatus is replaced by a stub, so later Max and Value writes need no
            // null checks.
            if (progressStatus == null)
                progressStatus = new ProgressStatusStub();
            if (AppBootstrap.SplashWindow != null)
                AppBootstrap.SplashWindow.ProgressMaximum = ElemsCount;
            else
                progressStatus.Max = ElemsCount;

            var elems = new ElementsStore[ElemsCount];
            bool someOps = false;

            // Chosen once, so the parallel pass and the sequential retry use the same loader.
            LoadPortionMethod loadPortionMethod = _isMsgPackDeserialization ? LoadPortionByMsgPack : LoadPortionBySharpSerializer;
            try
            {
                for (var i = 0; i < ElemsCount;)
                {
                    // Example: 10 elements on 4 processors give batches of 4, 4 and 2.
                    var flowSize = ElemsCount - i;
                    if (flowSize > Environment.ProcessorCount)
                        flowSize = Environment.ProcessorCount;
                    var flows = new Task<ElementsStore>[flowSize];
                    for (var j = 0; j < flows.Length; j++)
                        flows[j] = Task.Factory.StartNew(e => loadPortionMethod((byte[])e), ar[i + j]);

                    for (int j = 0; j < flows.Length; j++)
                    {
                        Task<ElementsStore> thrEl = flows[j];
                        // Wait rethrows a task failure as AggregateException, which leads to the
                        // sequential retry in the catch block.
                        thrEl.Wait();
                        if (thrEl.IsFaulted)
                        {
                            throw new Exception("Ошибка при распаковке файла ресурсов "
                                + thrEl.Exception?.InnerExceptions.FirstOrDefault());
                        }
                        var rrs = thrEl.Result;
                        // A null result does not stop the batch; it is only flagged, and the throw
                        // comes after every task in the batch has been read.
                        if (rrs != null)
                            elems[i] = rrs;
                        else
                            someOps = true;
                        i++;
                    }
                    if (someOps)
                        throw new Exception("Ошибка при распаковке файла ресурсов");
                    if (AppBootstrap.SplashWindow != null)
                        AppBootstrap.SplashWindow.Progress = i;
                    else
                        progressStatus.Value = i;
                }
            }
            catch (Exception ex)
            {
                // The flagged null-result exception is rethrown here, so only task failures reach
                // the sequential retry.
                if (someOps)
                    throw ex;
                // Progress is reset and every element is reloaded from index 0, overwriting slots
                // the parallel pass already filled.
                if (AppBootstrap.SplashWindow != null)
                    AppBootstrap.SplashWindow.Progress = 0;
                else
                    progressStatus.Value = 0;
                if (recompLog != null)
                    recompLog.Add("Многопоточная распаковка ресурсов остановлена из-за ошибки, переход на однопоточную...");

                for (var i = 0; i < ElemsCount; i++)
                {
                    // Any failure here goes to the caller, since there is no further fallback.
                    ElementsStore resultElement = loadPortionMethod(ar[i]);
                    if (resultElement != null)
                        elems[i] = resultElement;
                    else
                        throw new Exception("Ошибка при распаковке файла ресурсов");
                    if (AppBootstrap.SplashWindow != null)
                        AppBootstrap.SplashWindow.Progress = i;
                    else
                        progressStatus.Value = i;
                }
            }

            if (!_isMsgPackDeserialization)
            {
                // recompiling is only ever set to true here and never cleared, so a caller's
                // earlier true value is kept.
                recompiling = true;
                recompLog?.Add("Ресурсы модулей были перекомпилированы с новыми настройками");
            }
            // Every slot in elems is filled by now, because any null result throws before this
            // point.
            return new ElementsStore(elems);
        }
    }
}
