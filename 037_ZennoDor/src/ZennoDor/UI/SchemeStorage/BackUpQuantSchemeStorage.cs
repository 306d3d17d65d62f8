using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using GarraTix.Logger;
using ZennoDor.UI.SchemesSynchronization;
using NLog;
using ZennoDor.SchemeStorage;

namespace ZennoDor.UI.SchemeStorage
{
    public partial class BackUpQuantSchemeStorage : QuantSchemeStorage
    {
#if ZENNODOR037 // 037's members of this store: the program builds 036's (its backup by DatedBackUpStorage)
        public BackUpQuantSchemeStorage(ILogger logger, IFullSchemeFileNameGenerator fullSchemeFileNameGenerator,
            ISchemeContentStorage schemeContentStorage, ISchemeContentStorage syncSchemeContentStorage,
            ISchemeSerializer schemeSerializer, IElementSerializer elementSerializer) :
            base(logger, fullSchemeFileNameGenerator, schemeContentStorage, syncSchemeContentStorage, schemeSerializer,
                elementSerializer)
        {
        }

        protected override void Save(Guid schemeId, List<ItemContent> savingItems, List<ItemContent> removingItems,
            TimeLogger timeLogger)
        {
            Task task = Task.Factory.StartNew(() => base.Save(schemeId, savingItems, removingItems, timeLogger));
            Task task2 = Task.Factory.StartNew(() => base.Save(schemeId, savingItems, timeLogger));
            task.Wait();
            task2.Wait();
            if (task.IsFaulted && task.Exception?.InnerException != null)
            {
                throw task.Exception.InnerException;
            }
        }

#endif
        private class DatedZipSchemeContentStorage : ZipFilesSchemeContentStorage
        {
            private const string FILE_NAME_FORMAT = "yyyyMMddHHmmss";
            private const string FILE_NAME_EXTENSION = ".zip";
            private const string BACK_UP_FILE_NAME_FORMAT = "{0:" + FILE_NAME_FORMAT + "}_auto" + FILE_NAME_EXTENSION;

            private readonly string _backUpFileName;

            public DatedZipSchemeContentStorage(ILogger logger, IFullSchemeFileNameGenerator fullSchemeFileNameGenerator, DateTime date) :
                base(logger, fullSchemeFileNameGenerator)
            {
                _backUpFileName = string.Format(BACK_UP_FILE_NAME_FORMAT, date);
            }

            protected override string GetSchemeFileName(Guid schemeId)
            {
                return Path.Combine(SchemeFileNameGenerator.SchemesDir, _backUpFileName);
            }
        }
    }
}
