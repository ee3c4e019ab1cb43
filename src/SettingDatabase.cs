/*
 * Keeps SQL Server connection settings in a process-wide instance and builds connection strings
 * from them. getInstance creates its instance once under a lock. getTestInstance keeps a second,
 * separate instance, so settings changed on one don't reach the other. Each ConnectionString call
 * reads the current property values, so changes apply to strings built afterwards.
 */
using System;
using System.ComponentModel;

namespace Norvavan.Tracking
{
    public class SettingDatabase
    {
        private String server;
        private Boolean windowsAuthentication;
        private String user;
        private String password;
        [Browsable(false)]
        private static SettingDatabase instance;
        [Browsable(false)]
        private static SettingDatabase testInstance;
        /// <summary>
        /// Veri tabanının bağlanacalağı serverin adı verilmiştir.
        /// </summary>
        public String Server
        {
            get { return server; }
            set { server = value; }
        }
        /// <summary>
        /// Windows Authentication olarak kullanılıp kullanılmayacağı
        /// </summary>
        public Boolean WindowsAuthentication
        {
            get { return windowsAuthentication; }
            set { windowsAuthentication = value; }
        }

        /// <summary>
        /// User name Sql server bağlanılacağı zaman kullanılmaktadır
        /// </summary>
        public String User
        {
            get { return user; }
            set { user = value; }
        }
        /// <summary>
        /// Password Sql servera bağlanılacağı zaman kullanılmaktadır.
        /// </summary>
        public String Password
        {
            get { return password; }
            set { password = value; }
        }

        private static object temp = new object();

        /// <summary>
        /// Defaults are the local server with Windows authentication and no user or password.
        /// </summary>
        private SettingDatabase()
        {
            Server = "(local)";
            windowsAuthentication = true;
            User = null;
            Password = null;
        }

        public static SettingDatabase getInstance()
        {
            lock (temp)
            {
                if (instance == null)
                    instance = new SettingDatabase();
            }
            return instance;
        }

        public static SettingDatabase getTestInstance()
        {
            if (testInstance == null)
                testInstance = new SettingDatabase();
            return testInstance;
        }

        /// <summary>
        /// A null catalog omits Initial Catalog, and Windows authentication omits User id and
        /// Password. Example with the defaults and catalog "Tracking": Data Source=(local);Initial
        /// Catalog=Tracking;Integrated Security=True;Connection Timeout = 60;
        /// </summary>
        public string ConnectionString(string initialCatalog)
        {
            String connectionString = "";
            if (initialCatalog == null)
            {
                if (windowsAuthentication == true)
                    connectionString = "Data Source=" + QuoteValue(Server) + ";Integrated Security=True;";
                else
                    connectionString = "Data Source=" + QuoteValue(Server) + ";User id=" + QuoteValue(User) + ";Password=" + QuoteValue(Password) + ";";
            }
            else
            {
                if (windowsAuthentication == true)
                    connectionString = "Data Source=" + QuoteValue(Server) + ";Initial Catalog=" + QuoteValue(initialCatalog) + ";Integrated Security=True;";
                else
                    connectionString = "Data Source=" + QuoteValue(Server) + ";Initial Catalog=" + QuoteValue(initialCatalog) + ";User id=" + QuoteValue(User) + ";Password=" + QuoteValue(Password) + ";";
            }
            // Appended in every branch, giving a 60-second connect timeout.
            connectionString += "Connection Timeout = 60;";
            return connectionString;
        }

        /// <summary>
        /// Values containing ';', '=', quote characters or surrounding spaces are wrapped in double
        /// quotes, with inner double quotes doubled, so they can't split into extra keywords: a;b
        /// becomes "a;b". Null or empty is returned as is, and concatenating null adds nothing.
        /// </summary>
        private static string QuoteValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            if (value.IndexOfAny(new char[] { ';', '=', '\'', '"' }) < 0 && value.Trim() == value)
                return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
