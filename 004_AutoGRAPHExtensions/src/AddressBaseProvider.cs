/*
 * Builds one address collection in the constructor from the configured AddressBase path, and
 * GetAddressBaseCollection returns that same instance on every call. The path may name a
 * directory, whose *.aga2 files are loaded together in one call, or a single file. A missing path,
 * or a directory with no such files, leaves the collection null, and callers get that null back.
 * Problems go to a logger prefixed with the class name.
 */
using System;
using System.IO;
using System.Linq;
using AddressBaseAga2;
using GarraTix;
using ZennoDor.Classes;
using GarraTix.Logger;
using DBLayer;
using NLog;

namespace AutoGRAPH.Extensions
{
    internal class AddressBaseProvider : IAddressBaseProvider
    {
        private const string LOG = "{0}: {1}";
        private readonly IAddressBaseCollection collection;

        public AddressBaseProvider(ISystemPaths systemPaths, ILogger logger)
        {
            var location = systemPaths.AddressBase;
            // The parameter is reassigned before the callbacks below are created, so they capture
            // the prefixed logger as well.
            logger = new ConstPrefixLogger(logger, nameof(AddressBaseProvider));
            if (Directory.Exists(location))
            {
                try
                {
                    logger.Info(location);
                    // The search is not recursive. ToArray fixes the list, so it can be checked,
                    // logged and passed on without enumerating the directory again.
                    var files = Directory.EnumerateFiles(location, "*.aga2").ToArray();
                    if (files.Any())
                    {
                        foreach (var file in files)
                        {
                            logger.Debug(file);
                        }

                        collection = BaseLoader.LoadBaseCollectionAga2Web(files.ToArray(),
                            e =>
                            {
                                logger.Error(LOG, location, e.Message);
                                logger.Debug(LOG, location, e.StackTrace);
                            });
                    }
                    else
                    {
                        logger.Warn(LOG, location, "NO FILES");
                    }
                }
                catch (Exception e)
                {
                    logger.Warn(LOG, location, "Can't load: " + e.Message);
                    logger.Debug(LOG, location, "Can't load: " + e.StackTrace);
                }
            }
            else
            {
                if (File.Exists(location))
                {
                    logger.Debug(location);
                    // This branch has no try, so an exception thrown by the loader here leaves the
                    // constructor instead of being logged.
                    collection = BaseLoader.LoadBaseCollectionAga2Web(new[] {location},
                        e =>
                        {
                            logger.Error(LOG, location, e.Message);
                            logger.Debug(LOG, location, e.StackTrace);
                        });
                }
                else
                {
                    logger.Info(LOG, location, "file or directory not found");
                }
            }
        }

        public IAddressBaseCollection GetAddressBaseCollection()
        {
            return collection;
        }
    }
}
