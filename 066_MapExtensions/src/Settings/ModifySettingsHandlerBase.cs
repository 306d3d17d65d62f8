/*
 * Holds the context shared by the set and clear handlers: the preloaded object result r, the
 * cache, logger, current user, locale and time zone, all fixed at construction.
 */
using GarraTix;
using DBLayer.Interfaces;
using NLog;
using Shared;
using System;
using Map.Extensions.Models;
using static Shared.Validators;

namespace Map.Extensions.Settings
{
    public abstract class ModifySettingsHandlerBase
    {
        /// <summary>
        /// Format string whose {0} placeholder takes the calling handler's method name, such as
        /// ClearSettings.
        /// </summary>
        protected const string LOG_CANT_SETSETTINGS = "{0}: Can't SetMySettings :(";
        protected readonly PreloadObjectResult r;
        protected readonly IUserInfo currentUser;
        protected readonly ILocale locale;
        protected readonly ICacheStore cache;
        protected readonly ILogger logger;
        protected readonly TimeZoneInfo timeZone;

        protected ModifySettingsHandlerBase(PreloadObjectResult r, ICacheStore cache, ILogger logger, IUserInfo currentUser, ILocale locale, TimeZoneInfo timeZone)
        {
            this.r = r;
            this.currentUser = currentUser;
            this.locale = locale;
            this.cache = cache;
            this.logger = logger;
            this.timeZone = timeZone;
        }
    }

}
