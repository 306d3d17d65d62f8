/*
 * Parses a "key=value;" connection string into a dictionary, exposes common keys as typed
 * properties, and rebuilds the string in ToString. Keys are matched exactly and case-sensitively,
 * so "server" and "Server" are different entries. Getters return "", 0 or false when a key is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DBLayer
{

    public class ConnectionStringBuilder
    {
        /// <summary>
        /// Keys are trimmed on parse but values are kept as written. When a key is repeated, the
        /// first occurrence wins.
        /// </summary>
        private readonly Dictionary<string, string> values;

        public string UserID
        {
            // Reading falls back to "Uid", but setting writes only "User ID". An existing "Uid"
            // entry therefore stays, and both keys appear in the output.
            get => getValue("User ID", getValue("Uid", ""));
            set => setValue("User ID", value);
        }

        public string UserName
        {
            get => getValue("Username", "");
            set => setValue("Username", value);
        }

        public string Password
        {
            // Same fallback as UserID: reads "Pwd" when "Password" is absent, and writes only
            // "Password".
            get => getValue("Password", getValue("Pwd", ""));
            set => setValue("Password", value);
        }

        public bool IntegratedSecurity
        {
            // True only when the stored text equals "True" ignoring case. Values such as "1" or
            // "yes", or a missing key, give false.
            get => getValueBool("Integrated Security");
            set => setValue("Integrated Security", value ? "True" : "False");
        }

        public bool PersistSecurityInfo
        {
            get => getValueBool("Persist Security Info");
            set => setValue("Persist Security Info", value ? "True" : "False");
        }

        public string DataSource
        {
            get => getValue("Data Source", "");
            set => setValue("Data Source", value);
        }

        public string Host
        {
            get => getValue("Host", "");
            set => setValue("Host", value);
        }

        public string InitialCatalog
        {
            get => getValue("Initial Catalog", "");
            set => setValue("Initial Catalog", value);
        }

        public int ConnectTimeout
        {
            // A missing or non-numeric value gives 0.
            get => getValueInt("Connect Timeout");
            set => setValue("Connect Timeout", value.ToString());
        }

        public bool Pooling
        {
            get => getValueBool("Pooling");
            set => setValue("Pooling", value ? "True" : "False");
        }

        public string Server
        {
            get => getValue("Server", "");
            set => setValue("Server", value);
        }

        public string Database
        {
            get => getValue("Database", "");
            set => setValue("Database", value);
        }

        public string Filename
        {
            get => getValue("Filename", "");
            set => setValue("Filename", value);
        }

        public int Version
        {
            get => getValueInt("Version");
            set => setValue("Version", value.ToString());
        }

        public int Port
        {
            get => getValueInt("Port");
            set => setValue("Port", value.ToString());
        }

        public string ConnectionString => ToString();

        public ConnectionStringBuilder(string from) {
            // Example: "Server=a; Port=5432;;junk" gives Server→"a" and Port→"5432", because the
            // key " Port" is trimmed. The empty entry is removed and "junk" is dropped for lacking
            // '='. The value starts after the first '=', so "Password=a=b" gives "a=b".
            values = from.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => {
                    var n = p.IndexOf('=');
                    return n < 0
                        ? null
                        : new { id = p.Substring(0, n).Trim(), value = p.Substring(n + 1) };
                })
                .Where(p => p != null)
                .GroupBy(p => p.id)
                .ToDictionary(p => p.Key, p => p.First().value);
        }

        private string getValue(string name, string defaultValue = "")
        {
            return values.TryGetValue(name, out var value) ? value : defaultValue;
        }

        private int getValueInt(string name)
        {
            return values.TryGetValue(name, out var str) && int.TryParse(str, out var value) ? value : 0;
        }

        private bool getValueBool(string name)
        {
            return values.TryGetValue(name, out var str) && string.Compare(str, "True", true) == 0;
        }

        /// <summary>
        /// Adds the key if absent and overwrites it otherwise.
        /// </summary>
        private void setValue(string name, string value)
        {
            if (values.ContainsKey(name))
                values[name] = value;
            else values.Add(name, value);
        }

        /// <summary>
        /// An empty builder whose properties are all filled through setters.
        /// </summary>
        public ConnectionStringBuilder() : this("") { }

        public override string ToString()
        {
            var sb = new StringBuilder();
            foreach (var p in values)
            {
                // Empty values are skipped, so setting a string property to "" drops it from the
                // output. Booleans set to false are still written as "False". Each pair ends with
                // ';', including the last.
                if (!string.IsNullOrEmpty(p.Value))
                {
                    sb.Append(p.Key + "=" + p.Value + ";");
                }
            }
            return sb.ToString();
        }

        public SupportedDBType Type
        {
            get
            {
                // Postgres is chosen only when Port parses to exactly 5432. Any other port, or
                // none, means MSSQL.
                if (Port == 5432)
                {
                    return SupportedDBType.Postgres;
                }
                return SupportedDBType.MSSQL;
            }
        }
    }
}
