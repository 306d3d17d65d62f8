/*
 * Delivers browser pop-up alerts by posting form data to the web application's alert endpoint.
 * Send builds a JMRuleLogItem from the device's node info, the switch point and the prepared
 * message, serializes it as the data field, and posts it along with the unit, schema, user and
 * optional sound. The settings container is resolved in Start, so Send needs Start to have run
 * first.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPHMonitor;
using DBLayer;
using Map.Extensions.Extenders;
using Map.Extensions.Models;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using DryIoc;

namespace WebMapRSNET.Notify
{
    internal sealed class NotifyChannelWeb : NotifyChannelBase
    {
        private const string LOG_SEND_ERROR = "There was an error calling send: {0}";
        /// <summary>
        /// Null until Start resolves it.
        /// </summary>
        private IGlobalSettingsContainer settingsContainer;
        private readonly string Url;

        private readonly HttpClient client = new HttpClient();

        internal NotifyChannelWeb(DryIoc.IContainer container, Config.WebElement settings)
            : base(container, NotifyType.Popup)
        {
            Url = string.IsNullOrEmpty(settings.Host) ? "http://localhost/webmaprs" : settings.Host;
            if (!Url.EndsWith("/")) Url += "/";
            Url += "Web/alert";
        }

        protected internal override SendResult Send(string target, NotifyContainer nc, Int32 IDUSER = 0)
        {
            // All four parts of the item are needed to build the pop-up; if any one is missing,
            // the item is dropped.
            if (nc.item == null || nc.container == null || nc.rule == null || nc.msg == null)
            {
                return SendResult.Dropped;
            }

            try
            {
                var settings = settingsContainer.Get(nc.container.SchemaID);

                var ge = settings.CurrentDataHandler.ShellProvider.GetElementNodeInfo(ElementType.Device, nc.container.ElementID);
                var si = nc.item.SwitchPoint;

                // An unknown device still posts, with an empty name and a null group.
                var carName = ge?.Name ?? "";
                var group = ge?.Parent?.Name;

                var l = new JMRuleLogItem(si, carName, group, nc.container.IDCAR)
                {
                    Subj = nc.msg.Subject,
                    Msg = nc.msg.Message,
                    Sev = nc.rule.Rule.Severity,
                    StatusIcon = nc.item.ValueCurrent.ImageName.FormatImageName(),
                    Addr = nc.container.OnlineInfo != null ? nc.container.OnlineInfo.Addr : "",
                    S = nc.container.Serial,
                    Icon = settings.GetImage(ElementType.Device, nc.container.ElementID).carImage(32, true)
                };

                // Blocks the worker until the post finishes, and .Result wraps failures in an
                // AggregateException whose inner exception the catch logs. The sound field stays
                // empty unless the rule plays a sound and names one.
                var response = client.PostAsync(Url, new FormUrlEncodedContent(new Dictionary<String, String>()
				{
					{"idc", nc.container.IDC.ToString()},
					{"schemaId", nc.container.SchemaID.ToString()},
					{"idUser", IDUSER.ToString()},
					{"sound", nc.rule.Rule.Action.IsPlaySound && !String.IsNullOrEmpty(nc.rule.Rule.Action.PlaySoundValue) ? nc.rule.Rule.Action.PlaySoundValue : ""},
					{"data", l.ToJson()}
				})).Result;

                // Only status 200 counts as delivered; any other status, including other 2xx
                // codes, drops the alert.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    logger.Warn("The user notification web-browser. (error in send): {0}", response.StatusCode);
                    return SendResult.Dropped;
                }

                return SendResult.OK;
            }
            catch (Exception e)
            {
                // Errors become Dropped here, so the base worker's catch and its LogDetail message
                // are never reached from this channel.
                logger.Warn("The user notification web-browser. (error in send): {0}", (e.InnerException ?? e).Message);
                logger.Debug("The user notification web-browser. (error in send): {0}", (e.InnerException ?? e).StackTrace);
                return SendResult.Dropped;
            }
        }

        public override void Start()
        {
            base.Start();
            settingsContainer = (IGlobalSettingsContainer)container.Resolve(typeof(IGlobalSettingsContainer));
            logger.Debug("Starting");
        }

        public override void Stop()
        {
            logger.Debug("Stopping");
            base.Stop();
        }

    }
}
