/*
 * Maps a custom .NET configuration section onto typed objects for a notification service, and
 * supplies a file-path resolver. The framework builds a ConfigSection from the config file, with
 * one child element per channel (SMTP, ICQ, Jabber, SMS, web, Telegram, Viber, Skype, push,
 * WhatsApp) and one "general" element. Each property reads or writes its value by attribute name
 * through the ConfigurationElement indexer. Some getters add logic: GeneralElement raises several
 * database timing values to a minimum and turns the "only-orgs" list into a cached int array.
 * RemoteElement turns the "ssl" text into a number. CustomSystemPaths is built from directory
 * strings and resolves "~/"-style relative paths against its Root.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Config;

namespace Config
{
    using System.Configuration;

    /// <summary>
    /// Root section object. The .NET configuration system fills each child element from the XML
    /// element with the matching name, so each getter only casts the stored element to its declared
    /// type. A channel's element class decides which attributes it accepts: for example "sms" maps
    /// to SMSElement and so gets every Jabber and RemoteElement attribute too.
    /// </summary>
    public class ConfigSection : ConfigurationSection
    {
        public ConfigSection()
        {
        }

        /// <summary>
        /// SMTP configs definition
        /// </summary>
        [ConfigurationProperty("smtp")]
        public RemoteElement SMTP => (RemoteElement)base["smtp"];

        /// <summary>
        /// ICQ (UDP)
        /// </summary>
        [ConfigurationProperty("icq")]
        [Obsolete]
        public RemoteElement ICQ => (RemoteElement)base["icq"];

        /// <summary>
        /// Jabber (TCP)
        /// </summary>
        [ConfigurationProperty("jabber")]
        public JabberElement JABBER => (JabberElement)base["jabber"];

        /// <summary>
        /// SMS (TCP)
        /// </summary>
        [ConfigurationProperty("sms")]
        public SMSElement SMS => (SMSElement)base["sms"];

        /// <summary>
        /// Web notifier
        /// </summary>
        [ConfigurationProperty("web")]
        public WebElement Web => (WebElement)base["web"];

        [ConfigurationProperty("telegram")]
        public TelegramElement Telegram => (TelegramElement)base["telegram"];

        [ConfigurationProperty("viber")]
        public ViberElement Viber => (ViberElement)base["viber"];

        [ConfigurationProperty("skype")]
        public SkypeElement Skype => (SkypeElement)base["skype"];

        /// <summary>
        /// Unlike the other getters, this uses "as" rather than a cast. If the stored object were
        /// not a RemoteElementBase, it would return null instead of throwing.
        /// </summary>
        [ConfigurationProperty("push")]
        public RemoteElementBase Push => base["push"] as RemoteElementBase;

        [ConfigurationProperty("whatsapp")]
        public WhatsappElement Whatsapp => (WhatsappElement)base["whatsapp"];

        [ConfigurationProperty("general")]
        public GeneralElement General => (GeneralElement)base["general"];
    }

    /// <summary>
    /// Holds the attributes shared by every channel: an on/off switch plus an optional token and
    /// host. The Viber, Skype, WhatsApp, Telegram and Web elements add nothing to it, so those
    /// channels can only be configured through these three values.
    /// </summary>
    public class RemoteElementBase: ConfigurationElement
    {
      public RemoteElementBase()
        {
        }

        /// <summary>
        /// Use this service or not
        /// </summary>
        [ConfigurationProperty("use", DefaultValue = false, IsRequired = false, IsKey = false)]
        public bool Use
        {
            get
            {
                // If the attribute is missing, the framework supplies the declared DefaultValue of
                // false, so the unboxing cast always finds a bool.
                return (bool)base["use"];
            }
            set
            {
                this["use"] = value;
            }
        }
      
      [ConfigurationProperty("token", IsRequired = false, IsKey = false)]
      public string Token
      {
        // Token has no declared default; "as string" gives null instead of throwing if the stored
        // value is not a string.
        get => base["token"] as string;
        set => this["token"] = value;
      }
        
      [ConfigurationProperty("host", IsRequired = false, IsKey = false)]
      public string Host
      {
        get => base["host"] as string;
        set => this["host"] = value;
      }
    }
}

namespace Config
{
    /// <summary>
    /// Single notifier element: port,login,password,ssl,from
    /// </summary>
    public class RemoteElement : RemoteElementBase
    {
        public RemoteElement()
        {
        }
        
        /// <summary>
        /// TCP port
        /// </summary>
        [ConfigurationProperty("port", DefaultValue = 0, IsRequired = false, IsKey = false)]
        public int Port
        {
            get
            {
                // If the attribute is absent, the declared default of 0 comes back; callers must
                // treat 0 as "no port set".
                return (int)base["port"];
            }
            set
            {
                this["port"] = value;
            }
        }

        /// <summary>
        /// Server login
        /// </summary>
        [ConfigurationProperty("login", DefaultValue = "", IsRequired = false, IsKey = false)]
        public string Login
        {
            get
            {
                return (string)base["login"];
            }
            set
            {
                this["login"] = value;
            }
        }

        /// <summary>
        /// Server password
        /// </summary>
        [ConfigurationProperty("pass", DefaultValue = "", IsRequired = false, IsKey = false)]
        public string Pass
        {
            get
            {
                return (string)base["pass"];
            }
            set
            {
                this["pass"] = value;
            }
        }

        /// <summary>
        /// SSL option (None, 0(X509CertificaitonCollection), 1(new X509CertificationCollection))
        /// </summary>
        [ConfigurationProperty("ssl", DefaultValue = "false", IsRequired = false, IsKey = false)]
        public string SSL
        {
            get
            {
                return (string)base["ssl"];
            }
            set
            {
                this["ssl"] = value;
            }
        }

        /// <summary>
        /// From option for outcoming message
        /// </summary>
        [ConfigurationProperty("from", IsRequired = false, IsKey = false)]
        public string From
        {
            get
            {
                return (string)base["from"];
            }
            set
            {
                this["from"] = value;
            }
        }

        /// <summary>
        /// Converts the text "ssl" option into a number. Trace: the default "false" and "FALSE"
        /// give 0, "1" gives 1, and "yes" fails to parse and gives 0. Any integer text, including
        /// negative values, is returned unchanged.
        /// </summary>
        internal int SSLValue
        {
            get
            {
                // The comparison ignores case through ToLower, so "False" also takes this early
                // return and never reaches int.TryParse.
                if (this.SSL.ToLower() == "false")
                    return 0;

                int i;

                // If the text is empty or not an integer, the result is 0, the same as "false".
                if (string.IsNullOrEmpty(this.SSL) || !int.TryParse(this.SSL, out i))
                    return 0;

                return i;
            }
        }
    }

    /// <summary>
    /// These subclasses declare no extra attributes. They exist so each channel has its own element
    /// type in ConfigSection.
    /// </summary>
    public class ViberElement : RemoteElementBase
    {
    }

    public class SkypeElement : RemoteElementBase
    {
    }

    public class WhatsappElement : RemoteElementBase
    {
    }

    public class TelegramElement : RemoteElementBase
    {
    }

    public class WebElement : RemoteElementBase
    {
    }

    /// <summary>
    /// Adds "system-type" to the SMTP-style attributes: port, login, pass, ssl, from, plus the base
    /// use, token and host.
    /// </summary>
    public class JabberElement: RemoteElement
    {
        public JabberElement()
        {
        }

        /// <summary>
        /// Jabber system type option
        /// </summary>
        [ConfigurationProperty("system-type", IsRequired = false, IsKey = false)]
        public string SystemType
        {
            get
            {
                return (string)base["system-type"];
            }
            set
            {
                this["system-type"] = value;
            }
        }
    }

    /// <summary>
    /// Inherits from JabberElement, so an "sms" element also accepts "system-type" and all the
    /// RemoteElement attributes. Its own attributes are the interface version, the source and
    /// destination type-of-number and numbering-plan values, and the message type. All of the
    /// numeric ones default to 0.
    /// </summary>
    public class SMSElement : JabberElement
    {
        public SMSElement()
        {
        }

        /// <summary>
        /// SMSC Profi/Profi plus interface mode 0/1
        /// </summary>
        [ConfigurationProperty("interface-version", DefaultValue = 0, IsRequired = false, IsKey = false)]
        public int InterfaceVersion
        {
            get
            {
                return (int)base["interface-version"];
            }
            set
            {
                this["interface-version"] = value;
            }
        }

        /// <summary>
        /// Source Type Of Number
        /// </summary>
        [ConfigurationProperty("source-ton", DefaultValue = 0, IsRequired = false, IsKey = false)]
        public int SourceTon
        {
            get
            {
                return (int)base["source-ton"];
            }
            set
            {
                this["source-ton"] = value;
            }
        }
        /// <summary>
        /// Destination Type Of Number
        /// </summary>
        [ConfigurationProperty("dest-ton", DefaultValue = 0, IsRequired = false, IsKey = false)]
        public int DestTon
        {
            get
            {
                return (int)base["dest-ton"];
            }
            set
            {
                this["dest-ton"] = value;
            }
        }
        /// <summary>
        ///  Source Numbering Platform Identificator
        /// </summary>
        [ConfigurationProperty("source-npi", DefaultValue = 0, IsRequired = false, IsKey = false)]
        public int SourceNpi
        {
            get
            {
                return (int)base["source-npi"];
            }
            set
            {
                this["source-npi"] = value;
            }
        }
        
        /// <summary>
        /// Destination Numbering Platform Identificator
        /// </summary>
        [ConfigurationProperty("dest-npi", DefaultValue = 0, IsRequired = false, IsKey = false)]
        public int DestNpi
        {
            get
            {
                return (int)base["dest-npi"];
            }
            set
            {
                this["dest-npi"] = value;
            }
        }
        
        /// <summary>
        /// SMS Type (Informer/Profi/Profi plus)
        /// </summary>
        [ConfigurationProperty("type", DefaultValue = SMSType.SMSProfi, IsRequired = false, IsKey = false)]
        public SMSType Type
        {
            get
            {
                // The configuration system converts the attribute text to the SMSType enum. When
                // the attribute is absent, the default is SMSType.SMSProfi.
                return (SMSType)base["type"];
            }
            set
            {
                this["type"] = value;
            }
        }
    }

    /// <summary>
    /// General advansed settings
    /// </summary>
    public class GeneralElement: ConfigurationElement
    {
        /// <summary>
        /// Cache for the parsed "only-orgs" list. It stays null until onlyOrgPelriMex is first
        /// read, and from then on holds an array that may be empty.
        /// </summary>
        private int[] _onlyOrgPelriMex;
      public GeneralElement()
        {
        }

        /// <summary>
        /// Process count
        /// </summary>
        [ConfigurationProperty("processor-count", DefaultValue = 4, IsRequired = false, IsKey = false)]
        public int ProcessorCount
        {
            get
            {
                return (int)base["processor-count"];
            }
            set
            {
                this["processor-count"] = value;
            }
        }

        /// <summary>
        /// How many threads will be used for checking rules 
        /// </summary>
        [ConfigurationProperty("check-rules-threads", DefaultValue = 1, IsRequired = false, IsKey = false)]
        public int CheckRulesThreads
        {
            get
            {
                return (int)base["check-rules-threads"];
            }
            set
            {
                this["check-rules-threads"] = value;
            }
        }

        [ConfigurationProperty("address-base-location", DefaultValue = "", IsRequired = false, IsKey = false)]
        public string AddressBaseLocation
        {
            get
            {
                return (string)base["address-base-location"];
            }
            set
            {
                this["address-base-location"] = value;
            }
        }
        
        /// <summary>
        /// Relative data directory
        /// </summary>
        [ConfigurationProperty("data-directory", IsRequired = true, IsKey = false)]
        public string DataDirectory
        {
            // "data-directory" is marked IsRequired, so the configuration system reports an error
            // when the section is loaded without it, not when this getter runs.
            get
            {
                return (string)base["data-directory"];
            }
            set
            {
                this["data-directory"] = value;
            }
        }
        
        /// <summary>
        /// Relative map directory
        /// </summary>
        [ConfigurationProperty("map-directory", IsRequired = false, IsKey = false)]
        [Obsolete]
        public string MapDirectory
        {
            get
            {
                return (string)base["map-directory"];
            }
            set
            {
                this["map-directory"] = value;
            }
        }
        
        /// <summary>
        /// Database connection string
        /// </summary>
        [ConfigurationProperty("db-connection", IsRequired = true, IsKey = false)]
        public string DBConnection
        {
            // Like DataDirectory, this attribute is required and is checked when the section is
            // loaded.
            get
            {
                return (string)base["db-connection"];
            }
            set
            {
                this["db-connection"] = value;
            }
        }
        
        /// <summary>
        /// Period of checking the database updates
        /// </summary>
        [ConfigurationProperty("db-check-period", DefaultValue = 60, IsRequired = false, IsKey = false)]
        public int DBCheckPeriod
        {
            get
            {
                // The setter stores any value, but the getter raises it to at least 20. For
                // example, a configured 5 reads back as 20, and the default 60 stays 60.
                return Math.Max((int)base["db-check-period"], 20);
            }
            set
            {
                this["db-check-period"] = value;
            }
        }
        
        /// <summary>
        /// Time to write events to database
        /// </summary>
        [ConfigurationProperty("db-write-buffer-time", DefaultValue = 5, IsRequired = false, IsKey = false)]
        public int DBWriteBufferTime
        {
            get
            { 
                // A lower bound of 3 is applied on read: a configured 0 or 1 reads back as 3, and
                // the default is 5.
                return Math.Max((int) base["db-write-buffer-time"],3);
            }
            set
            {
                this["db-write-buffer-time"] = value;
            }
        }
        
        /// <summary>
        /// How many records to write
        /// </summary>
        [ConfigurationProperty("db-write-buffer-records", DefaultValue = 30, IsRequired = false, IsKey = false)]
        public int DBWriteBufferRecords
        {
            get
            {
                // At least 1 record is reported, so 0 or a negative value reads back as 1, which
                // keeps the buffer size from being zero. The default is 30.
                return Math.Max((int)base["db-write-buffer-records"], 1);
            }
            set
            {
                this["db-write-buffer-records"] = value;
            }
        }
        



        /// <summary>
        /// Back period minutes
        /// </summary>
        [ConfigurationProperty("back-period", DefaultValue = 10, IsRequired = false, IsKey = false)]
        public int BackPeriod
        {
            get
            {
                return (int)base["back-period"];
            }
            set
            {
                this["back-period"] = value;
            }
        }

        
        /// <summary>
        /// Data loading window size in minutes over the back period
        /// </summary>
        [ConfigurationProperty("data-window-size", DefaultValue = 60, IsRequired = false, IsKey = false)]
        public int DataWindowSize
        {
            get
            {
                return (int)base["data-window-size"];
            }
            set
            {
                this["data-window-size"] = value;
            }
        }
        
        [ConfigurationProperty("metrics-http-port", DefaultValue = 0, IsRequired = false, IsKey = false)]
        [Obsolete]
        public int MetricsHttpPort
        {
            get
            {
                return (int)base["metrics-http-port"];
            }
            set
            {
                this["metrics-http-port"] = value;
            }
        }

        [ConfigurationProperty("redis-host", DefaultValue = "", IsRequired = false, IsKey = false)]
        public string RedisHost
        {
            get
            {
                return (string)base["redis-host"];
            }
            set
            {
                this["redis-host"] = value;
            }
        }
        
        [ConfigurationProperty("final-throw-period", DefaultValue = 20, IsRequired = false, IsKey = false)]
        public int FinalThrowPeriod
        {
            get
            {
                return (int)base["final-throw-period"];
            }
            set
            {
                this["final-throw-period"] = value;
            }
        }
        
        [ConfigurationProperty("final-throw-older", DefaultValue = 30, IsRequired = false, IsKey = false)]
        public int FinalThrowOlder
        {
            get
            {
                return (int)base["final-throw-older"];
            }
            set
            {
                this["final-throw-older"] = value;
            }
        }
        
        /// <summary>
        /// Raw comma-separated text of organisation ids. Code that needs numbers reads
        /// onlyOrgPelriMex, which parses this string.
        /// </summary>
        [ConfigurationProperty("only-orgs", DefaultValue = "", IsRequired = false, IsKey = false)]
        public string OnlyOrgs
        {
            get
            {
                return (string)base["only-orgs"];
            }
            set
            {
                this["only-orgs"] = value;
            }
        }

        /// <summary>
        /// Перечень ИД организаций для наблюдения
        /// </summary>
        public int[] onlyOrgPelriMex
        {
            // Parsed once and cached in _onlyOrgPelriMex. Later changes to OnlyOrgs are not seen by
            // this property.
            get
            {
                // Parsing trace for "12, x,,-3, 7". RemoveEmptyEntries drops the empty piece. " x"
                // fails TryParse and becomes 0. "-3" parses. int.TryParse accepts the spaces in "
                // 7". Then Where keeps only positive values, which gives [12, 7]. A null OnlyOrgs
                // is treated as an empty string.
                if (_onlyOrgPelriMex == null)
                    _onlyOrgPelriMex = (OnlyOrgs ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(p => int.TryParse(p, out var val) ? val : 0).Where(p => p > 0).ToArray();

                // When no positive id survives, the cached array is empty and null is returned. So
                // null means "no filter", and later reads return null without parsing again,
                // because the field already holds the empty array.
                return _onlyOrgPelriMex.Length > 0 ? _onlyOrgPelriMex : null;
            }
        }

        [ConfigurationProperty("allow-sorted", DefaultValue = false, IsRequired = false, IsKey = false)]
        public bool AllowSorted
        {
            get
            {
                return (bool)base["allow-sorted"];
            }
            set
            {
                this["allow-sorted"] = value;
            }
        }

        [ConfigurationProperty("allow-stat", DefaultValue = false, IsRequired = false, IsKey = false)]
        public bool AllowStat
        {
            get
            {
                return (bool)base["allow-stat"];
            }
            set
            {
                this["allow-stat"] = value;
            }
        }

        [ConfigurationProperty("enable-delayed-rules", DefaultValue = false, IsRequired = false, IsKey = false)]
        public bool EnableDelayedRules
        {
            get
            {
                return (bool)base["enable-delayed-rules"];
            }
            set
            {
                this["enable-delayed-rules"] = value;
            }
        }

        [ConfigurationProperty("multicast-endpoint", DefaultValue = "", IsRequired = false, IsKey = false)]
        public string MulticastEndpoint
        {
            get
            {
                return (string)base["multicast-endpoint"];
            }
            set
            {
                this["multicast-endpoint"] = value;
            }
        }


        
    }
}

namespace WebMapRSNET
{
    using DBLayer;

    /// <summary>
    /// Implements ISystemPaths with fixed directories passed in by the caller. Reports and
    /// Templates are always empty strings, and Langs shares the bin directory with Root.
    /// </summary>
    public class CustomSystemPaths : ISystemPaths
  {
    private readonly string contentDirectory;
    /// <summary>
    /// Root and Langs both come from binDirectory, and MapPath resolves every relative path against
    /// it. contentDirectory is not used as given: "Content" is appended to it below.
    /// </summary>
    public CustomSystemPaths(string binDirectory, string appDataDirectory, string contentDirectory, string addressBaseDirectory)
    {
      this.Root = binDirectory;
      this.AppData = appDataDirectory;
      this.Reports = "";
      this.Templates = "";
      this.Langs = binDirectory;
      this.AddressBase = addressBaseDirectory;
      // For example, contentDirectory "/srv/app" gives Content "/srv/app/Content" on Unix, using
      // Path.Combine's separator for the platform.
      this.contentDirectory = Path.Combine(contentDirectory, "Content");
    }
      
      public string Root { get; }
      public string Reports { get; }
      public string AppData { get; }
      public string Templates { get; }
      public string Langs { get; }
    public string Content => this.contentDirectory;
      public string GetContentPath(string relative)
      {
          return "";
      }
      public string AddressBase { get; }
      /// <summary>
      /// Resolves an app-relative path under Root. Trace with Root "/opt/bin" and "~/maps\\a.png":
      /// the leading "~/" is removed, which leaves "maps\\a.png". No leading slash remains, so it
      /// is combined to "/opt/bin/maps\\a.png", and the backslash is then replaced, which gives
      /// "/opt/bin/maps/a.png".
      /// </summary>
      public string MapPath(string relative)
      {
        // Substring(2) assumes the tilde is followed by one separator character, as in "~/" or
        // "~\\", and removes both.
        if (relative.StartsWith("~"))
          relative = relative.Substring(2);

        // Leading slashes must go because Path.Combine returns its second argument unchanged when
        // it is rooted. Without this step "/maps" would escape Root and resolve to "/maps".
        relative = relative.TrimStart(new []{'/', '\\'});

        // Combining first and then replacing also normalises any backslashes inside Root itself,
        // so mixed separators from the config become the platform's separator.
        return Path.Combine(this.Root, relative).Replace("\\", Path.DirectorySeparatorChar.ToString());
      }
    }
}
