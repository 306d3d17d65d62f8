// Stand-in for the agsXMPP library (not served by NuGet here): the members 071's NotifyChannelJabber calls.
// A plain XMPP client over TCP (TLS when UseSSL): stream, SASL PLAIN login, resource bind, initial presence,
// then messages and presence stanzas both ways. No STARTTLS, no roster, no other SASL mechanisms.
using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using agsXMPP.protocol.client;
using agsXMPP.Xml.Dom;

namespace agsXMPP
{
    public enum XmppConnectionState { Disconnected, Connecting, Connected, Authenticating, Authenticated, Binding, Binded, SessionStarted }

    public delegate void ObjectHandler(object sender);
    public delegate void ErrorHandler(object sender, Exception ex);
    public delegate void XmppElementHandler(object sender, Element e);
    public delegate void MessageHandler(object sender, Message msg);
    public delegate void PresenceHandler(object sender, Presence pres);
    public delegate void XmppConnectionStateHandler(object sender, XmppConnectionState state);

    /// <summary>An XMPP address: user@server/resource.</summary>
    public class Jid
    {
        public Jid(string jid) { Value = jid ?? ""; }
        public string Value { get; }
        /// <summary>The address without its resource.</summary>
        public string Bare { get { var i = Value.IndexOf('/'); return i < 0 ? Value : Value.Substring(0, i); } }
        public override string ToString() => Value;
        public static implicit operator Jid(string s) => s == null ? null : new Jid(s);
    }

    public class PresenceManager
    {
        private readonly XmppClientConnection connection;
        internal PresenceManager(XmppClientConnection connection) { this.connection = connection; }
        public void ApproveSubscriptionRequest(Jid to) => connection.Send(new Presence(to, PresenceType.subscribed));
    }

    public class XmppClientConnection
    {
        private const string NS_STREAM = "http://etherx.jabber.org/streams";
        private const string NS_SASL = "urn:ietf:params:xml:ns:xmpp-sasl";
        private const string NS_BIND = "urn:ietf:params:xml:ns:xmpp-bind";
        private readonly object sync = new object();
        private TcpClient client;
        private Stream stream;
        private XmppConnectionState state = XmppConnectionState.Disconnected;
        /// <summary>Set by Close, so the reader's end on the closed socket is no socket error.</summary>
        private volatile bool closing;

        public XmppClientConnection(string server, int port)
        {
            Server = server;
            Port = port;
            PresenceManager = new PresenceManager(this);
        }

        public string Server { get; set; }
        public int Port { get; set; }
        public string ConnectServer { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Resource { get; set; } = "agsXMPP";
        public bool KeepAlive { get; set; }
        public bool AutoResolveConnectServer { get; set; }
        public bool UseSSL { get; set; }
        public PresenceManager PresenceManager { get; }
        public XmppConnectionState XmppConnectionState => state;

        public event XmppElementHandler OnAuthError;
        public event ErrorHandler OnSocketError;
        public event ObjectHandler OnLogin;
        public event MessageHandler OnMessage;
        public event PresenceHandler OnPresence;
        public event XmppConnectionStateHandler OnXmppConnectionStateChanged;

        /// <summary>Connects and logs in on a thread of its own; the events tell how it went.</summary>
        public void Open(string username, string password)
        {
            Username = username;
            Password = password;
            closing = false;
            setState(XmppConnectionState.Connecting);
            new Thread(run) { IsBackground = true, Name = "XMPP " + Server }.Start();
        }

        public void Close()
        {
            closing = true;
            lock (sync)
            {
                if (stream != null)
                {
                    try { write("</stream:stream>"); } catch (IOException) { }
                }
                client?.Close();
                client = null;
                stream = null;
            }
            setState(XmppConnectionState.Disconnected);
        }

        public void Send(Element e) => write(e.ToString());

        private void write(string xml)
        {
            lock (sync)
            {
                if (stream == null)
                    throw new InvalidOperationException("Not connected");
                var bytes = Encoding.UTF8.GetBytes(xml);
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush();
            }
        }

        private void setState(XmppConnectionState s)
        {
            if (state == s)
                return;
            state = s;
            OnXmppConnectionStateChanged?.Invoke(this, s);
        }

        private XmlReader openStream()
        {
            write($"<?xml version='1.0'?><stream:stream to='{Server}' xmlns='jabber:client' xmlns:stream='{NS_STREAM}' version='1.0'>");
            var reader = XmlReader.Create(stream, new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment, IgnoreWhitespace = true });
            consumed = false;
            reader.MoveToContent();
            if (reader.LocalName != "stream" || reader.NamespaceURI != NS_STREAM)
                throw new IOException("Not an XMPP stream: " + reader.Name);
            reader.Read();
            return reader;
        }

        /// <summary>True once the reader stands on the last element read (its end), which is left before the next.</summary>
        private bool consumed;

        /// <summary>
        /// The next element of the stream, or null at its end. The element is read as a subtree, so the reader stops at
        /// its end and does not wait for data the server sends only after an answer.
        /// </summary>
        private XElement next(XmlReader reader)
        {
            if (consumed && !reader.Read())
                return null;
            consumed = false;
            while (reader.NodeType != XmlNodeType.Element)
            {
                if (reader.NodeType == XmlNodeType.EndElement || !reader.Read())
                    return null; // </stream:stream> or the end of the socket
            }
            using (var sub = reader.ReadSubtree())
            {
                sub.MoveToContent();
                var e = XElement.Load(sub);
                consumed = true;
                return e;
            }
        }

        private void run()
        {
            try
            {
                var c = new TcpClient();
                c.Connect(ConnectServer ?? Server, Port);
                Stream s = c.GetStream();
                if (UseSSL)
                {
                    var ssl = new SslStream(s);
                    ssl.AuthenticateAsClient(Server);
                    s = ssl;
                }
                lock (sync) { client = c; stream = s; }
                setState(XmppConnectionState.Connected);

                var reader = openStream();
                next(reader); // features
                setState(XmppConnectionState.Authenticating);
                var plain = Convert.ToBase64String(Encoding.UTF8.GetBytes("\0" + Username + "\0" + Password));
                write($"<auth xmlns='{NS_SASL}' mechanism='PLAIN'>{plain}</auth>");
                var answer = next(reader);
                if (answer == null || answer.Name.LocalName != "success")
                {
                    OnAuthError?.Invoke(this, new Element(answer ?? new XElement("failure")));
                    Close();
                    return;
                }
                setState(XmppConnectionState.Authenticated);

                reader = openStream();
                next(reader); // features
                setState(XmppConnectionState.Binding);
                write($"<iq type='set' id='bind_1'><bind xmlns='{NS_BIND}'><resource>{Resource}</resource></bind></iq>");
                next(reader);
                setState(XmppConnectionState.Binded);
                Send(new Presence());
                setState(XmppConnectionState.SessionStarted);
                OnLogin?.Invoke(this);

                XElement stanza;
                while ((stanza = next(reader)) != null)
                {
                    if (stanza.Name.LocalName == "message")
                        OnMessage?.Invoke(this, new Message(stanza));
                    else if (stanza.Name.LocalName == "presence")
                        OnPresence?.Invoke(this, new Presence(stanza));
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is XmlException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                if (!closing)
                    OnSocketError?.Invoke(this, e);
            }
            Close();
        }
    }
}

namespace agsXMPP.Xml.Dom
{
    /// <summary>An XML element of the stream.</summary>
    public class Element
    {
        protected readonly XElement x;
        public Element(XElement x) { this.x = x; }
        public string InnerXml => string.Concat(x.Nodes());
        protected string Attr(string name) => (string)x.Attribute(name);
        public override string ToString() => x.ToString(SaveOptions.DisableFormatting);
    }
}

namespace agsXMPP.protocol.client
{
    public enum MessageType { normal, error, chat, groupchat, headline }
    public enum PresenceType { available, subscribe, subscribed, unsubscribe, unsubscribed, unavailable, invisible, error, probe }

    public class Message : Element
    {
        private static readonly XNamespace ns = "jabber:client";
        internal Message(XElement x) : base(x) { }
        public Message(Jid to, MessageType type, string body)
            : base(new XElement(ns + "message", new XAttribute("to", to.ToString()), new XAttribute("type", type.ToString()), new XElement(ns + "body", body))) { }
        public Jid From => new Jid(Attr("from"));
        public Jid To => new Jid(Attr("to"));
        public string Body => (string)x.Element(x.Name.Namespace + "body");
    }

    public class Presence : Element
    {
        private static readonly XNamespace ns = "jabber:client";
        internal Presence(XElement x) : base(x) { }
        public Presence() : base(new XElement(ns + "presence")) { }
        public Presence(Jid to, PresenceType type)
            : base(new XElement(ns + "presence", new XAttribute("to", to.ToString()), new XAttribute("type", type.ToString()))) { }
        public Jid From => new Jid(Attr("from"));
        /// <summary>No type attribute is an available presence.</summary>
        public PresenceType Type => Attr("type") is string t ? (PresenceType)Enum.Parse(typeof(PresenceType), t) : PresenceType.available;
    }
}
