/*
 * Sends notifications as XMPP chat messages over one agsXMPP connection, which is opened on Start
 * with the configured login. Connection events drive a ready signal and the loggedIn flag. A login
 * sets both. An auth error releases waiters with loggedIn false. A disconnect clears the flag and,
 * unless the channel is stopped, resets the signal and reconnects. Send runs on the base worker
 * thread, waits on that state, and drops the message when no login is in place.
 */
using System;
using System.Threading;
using ZennoDor.Classes;
using agsXMPP;
using agsXMPP.protocol.client;
using DryIoc;
using Registrator = DryIoc.Registrator;
using DBLayer;
using AutoGRAPH.Extensions;


namespace WebMapRSNET.Notify
{
    internal sealed class NotifyChannelJabber : NotifyChannelBase
    {
        private readonly XmppClientConnection connection;
        /// <summary>
        /// Manual-reset: once a login or an auth error sets it, it stays set, so later sends do not
        /// wait, until a disconnect resets it for the reconnect.
        /// </summary>
        private readonly ManualResetEvent evConnectionReady;
        /// <summary>
        /// True from OnLogin until an auth error or a disconnect; checkConnection sends only then.
        /// </summary>
        private volatile bool loggedIn;

        private const string LOG_AUTH_ERR = "Authentication error: {0}";
        private const string LOG_SOCKER_ERROR = "Socket error: {0}";
        private const string LOG_SUBSCRIPTION_REQ = "Subscription request from {0}: {1}";
        private const string STATE_OFFLINE = "Offline";
        private const string STATE_ONLINE = "Online";
        private const string LOG_USER_STATE_CHANGED = "Someone state changed: {0} to {1}";
        private const string LOG_INCOMING_MESSAGE = "Incoming message from {0}: {1}";
        private const string LOG_CANT_CONNECT = "Can't connect [{2}], drop message to {0}: {1}";
        private const string LOG_CONNECTION_STATE_CHANGED = "Connection state changed: {0}";
        private const string LOG_RECONNECT = "Reconnect";
        private const string LOG_CONNECTED = "Connected";

        private readonly Config.JabberElement settings;

        internal NotifyChannelJabber(DryIoc.IContainer container, Config.JabberElement settings)
            : base(container, NotifyType.Jabber)
        {
            evConnectionReady = new ManualResetEvent(false);
            evConnectionReady.Reset();
            // AutoResolveConnectServer is off, so the client connects to Host and Port as
            // configured.
            connection = new XmppClientConnection(settings.Host, settings.Port)
            {
                KeepAlive = true,
                AutoResolveConnectServer = false
            };
            connection.OnAuthError += (s, e) =>
            {
                // Set on an auth error too, so waiting senders are released instead of waiting out
                // the timeout; they find the login failed and drop the message.
                loggedIn = false;
                evConnectionReady.Set();
                logger.Warn(LOG_AUTH_ERR, settings.Login);
                logger.Warn(e.InnerXml);
            };
            connection.OnSocketError += (s, e) => logger.Error(LOG_SOCKER_ERROR, e.Message);
            connection.OnLogin += (s) => { loggedIn = true; evConnectionReady.Set(); logger.Info(LOG_CONNECTED); };
            connection.OnMessage += connection_OnMessage;
            connection.OnPresence += connection_OnPresence;
            connection.OnXmppConnectionStateChanged += connection_OnXmppConnectionStateChanged;
            // SSL is used only when SSLValue is positive.
            connection.UseSSL = settings.SSLValue > 0;

            this.settings = settings;
        }

        private void connection_OnPresence(object sender, Presence pres)
        {
            switch (pres.Type)
            {
                case PresenceType.subscribe:
                    // Any subscribe presence is approved at once and then logged.
                    connection.PresenceManager.ApproveSubscriptionRequest(pres.From);
                    logger.Debug(LOG_SUBSCRIPTION_REQ, pres.From.Bare, STATE_ONLINE);
                    break;
                case PresenceType.available:
                case PresenceType.unavailable:
                    bool off = pres.Type == PresenceType.unavailable;
                    logger.Debug(LOG_USER_STATE_CHANGED, pres.From.Bare, off ? STATE_OFFLINE : STATE_ONLINE);
                    break;
            }
        }

        private void connection_OnMessage(object sender, Message msg)
        {
            // Incoming messages are only logged and get no reply.
            logger.Info(LOG_INCOMING_MESSAGE, msg.From.Bare, msg.Body);
        }

        protected internal override SendResult Send(string target, NotifyContainer nc, Int32 IDUSER = 0)
        {
            if (nc.msg == null)
            {
                return SendResult.Dropped;
            }

            // Returns false at once when stopped; otherwise it can block this worker for up to 30
            // seconds during a connect, which delays every item behind it.
            if (!checkConnection())
            {
                logger.Warn(LOG_CANT_CONNECT, target, nc.msg.Message, connection.XmppConnectionState);
                return SendResult.Dropped;
            }

            // Sent as a chat message carrying the prepared message text; the subject is not sent.
            connection.Send(new Message(target, MessageType.chat, nc.msg.Message));
            return SendResult.OK;
        }

        private bool checkConnection()
        {
            // A stopped channel never sends. Otherwise this waits up to 30 seconds for the ready
            // signal, and if that times out the current connection state decides. The login must
            // also have succeeded.
            return (!this.IsStopped) && (evConnectionReady.WaitOne(30000) || (connection.XmppConnectionState == XmppConnectionState.Connected)) && loggedIn;
        }

        public override void Start()
        {
            // base.Start runs first so that IsStopped is already false when connection events
            // check it, including an early disconnect.
            base.Start();
            connection.Open(settings.Login, settings.Pass);
        }

        private void connection_OnXmppConnectionStateChanged(object sender, XmppConnectionState state)
        {
            logger.Debug(LOG_CONNECTION_STATE_CHANGED, state);
            // Cleared on every disconnect, even while stopping, so no send is tried on a closed
            // connection.
            if (state == XmppConnectionState.Disconnected)
                loggedIn = false;
            if (state == XmppConnectionState.Disconnected && (!IsStopped))
            {
                logger.Info(LOG_RECONNECT);
                // Resetting before Open makes senders wait for the new login result instead of
                // passing on the old signal.
                evConnectionReady.Reset();
                connection.Open(settings.Login, settings.Pass);
            }
        }

        public override void Stop()
        {
            // base.Stop clears the thread first, so the Disconnected event that Close raises sees
            // IsStopped and does not reconnect.
            base.Stop();
            connection.Close();
        }
    }
}
