/*
 * Wraps two SQL Server tables, HARMONIC_EVENTS and EMAILS_TO, in classes that build SQL text, run
 * it through a DataAccessLayer opened from the connection string for a named server, and turn each
 * returned DataRow into a record object read by column position. Alongside them sit record holders
 * for an email sender, a rule-change event and a 13-value energy snapshot, plus a bag of keyed
 * energy series that builds and empties itself by reflection. Create must run before records are
 * added, and the column order it fixes is what the positional INSERT statements and the row checks
 * depend on.
 */
namespace Norvavan.Tracking {
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Data.SqlClient;
  using System.Threading;
  using System.Web.Services;
  using System.Web.Services.Protocols;
    /// <summary>
    /// Each instance owns its own DataAccessLayer; most methods rethrow database errors to the
    /// caller, while the filtered GetRecord logs them and returns null instead.
    /// </summary>
    public class TableHarmonicEvents
    {
        /// <summary>
        /// Built once in the constructor from the server's connection string and reused by every
        /// query on this instance.
        /// </summary>
        private DataAccessLayer dal;

        public TableHarmonicEvents(string serverName)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(serverName));
        }

        /// <summary>
        /// Column order here (ID, TIME, TYPE, PHASE_ORDER, HARMONIC_ORDER, ALARM, VALUE, ACTIVE) is
        /// what AddRecord's positional VALUES list and the eight-column check in the filtered
        /// GetRecord rely on; ACTIVE defaults to 0. Creating the table when it already exists makes
        /// the database raise an error, which is rethrown.
        /// </summary>
        public void Create()
        {
            try
            {
                dal.ExecuteNonQuery("CREATE TABLE HARMONIC_EVENTS (ID INTEGER IDENTITY PRIMARY KEY, TIME DATETIME, TYPE INT, PHASE_ORDER INT, HARMONIC_ORDER INT, ALARM INT, VALUE REAL, ACTIVE INT DEFAULT(0))");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void Delete()
        {
            try
            {
                // The lock is on this instance, so it only keeps a drop from overlapping other
                // locked calls on the same object; other instances and the unlocked methods of
                // this class are not held back.
                lock (this)
                {
                    dal.ExecuteNonQuery("DROP TABLE HARMONIC_EVENTS");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public int AddRecord(RecordHarmonicEvents record)
        {
            int id = 0;
            try
            {
                // The time is embedded as "yyyy-MM-dd HH:mm:ss". The VALUES list follows column
                // order after the identity: TIME, TYPE, PHASE_ORDER, HARMONIC_ORDER, ALARM, VALUE,
                // ACTIVE.
                id = Int32.Parse(dal.ExecuteScaler("INSERT INTO HARMONIC_EVENTS VALUES ('" + record.Time.ToString("yyyy-MM-dd HH:mm:ss") + "' , " + record.DataType + ", " + record.PhaseOrder + ", " + record.HarmonicOrder + ", " + record.AlarmBoundary + ", " + record.HarmonicValue + ", " + record.Active + ") SELECT SCOPE_IDENTITY()").ToString());
                // SCOPE_IDENTITY() yields the identity made by this INSERT; its value is parsed
                // from text and copied back so the caller's record carries its new ID as well as
                // receiving it as the return value.
                record.RecordId = id;
                return id;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void DeleteRecord(int id)
        {
            try
            {
                // A DELETE that matches no ID affects no rows and raises no error, so deleting a
                // missing or already deleted record is silent.
                dal.ExecuteNonQuery("DELETE FROM HARMONIC_EVENTS WHERE ID = " + id + "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public RecordHarmonicEvents GetRecord(int id)
        {
            DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader("SELECT * FROM HARMONIC_EVENTS WHERE ID = " + id + "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Null comes back both when no table is returned and when the ID is absent; since ID
            // is the primary key, more than one row cannot match.
            if (dt == null)
                return null;
            if (dt.Rows.Count != 1)
                return null;
            return new RecordHarmonicEvents(dt.Rows[0]);
        }
        /// <summary>
        /// Returns the records for one day, one number and one family of TYPE codes chosen by
        /// dataType, or null when phaseOrder is not an integer, dataType is not one of the four
        /// known codes, or the query fails. Example: a date at midnight, phaseOrder "2" and
        /// dataType "TRVT" add AND PHASE_ORDER = 2 AND (TYPE BETWEEN 26 AND 31 OR TYPE BETWEEN 54
        /// AND 59).
        /// </summary>
        public List<RecordHarmonicEvents> GetRecord(string date, string phaseOrder, string dataType)
        {
            List<RecordHarmonicEvents> mylist = new List<RecordHarmonicEvents>();
            DataTable dt = null;
            // The day filter compares CONVERT(DATE, TIME) against the parsed date printed as
            // "yyyy-MM-dd HH:mm:ss", so it only matches if the time part is midnight; a date
            // string that DateTime.Parse rejects throws before any query runs.
            string cmd = " WHERE CONVERT(DATE, TIME) = '" + DateTime.Parse(date).ToString("yyyy-MM-dd HH:mm:ss") + "'";
            // DateTime.Parse above has already run, so a bad date throws even when phaseOrder or
            // dataType would have made the method return null.
            int phase;
            if (!Int32.TryParse(phaseOrder, out phase))
                return null;
            if (dataType == "TRVT")
            {
                cmd += " AND PHASE_ORDER = " + phase + " AND (TYPE BETWEEN 26 AND 31 OR TYPE BETWEEN 54 AND 59)";
            }
            else if(dataType == "TC0")
            {
                cmd += " AND PHASE_ORDER = " + phase + " AND (TYPE BETWEEN 8 AND 13 OR TYPE BETWEEN 36 AND 41)";
            }
            else if (dataType == "TRVC")
            {
                // For the two codes ending in C the parsed number is compared with TYPE instead of
                // PHASE_ORDER, and PHASE_ORDER is limited to 16 through 18; rows only come back
                // when that number also lies in one of the TYPE ranges.
                cmd += " AND PHASE_ORDER >= 16 AND PHASE_ORDER <=18 AND TYPE = " + phase + " AND (TYPE BETWEEN 26 AND 31 OR TYPE BETWEEN 54 AND 59)";
            }
            else if (dataType == "TC0C")
            {
                cmd += " AND PHASE_ORDER >= 16 AND PHASE_ORDER <=18 AND TYPE = " + phase + " AND (TYPE BETWEEN 8 AND 13 OR TYPE BETWEEN 36 AND 41)";
            }
            else
            {
                return null;
            }

            try
            {
                dt = dal.ExecuteReader("SELECT * FROM HARMONIC_EVENTS" + cmd);
            }
            catch (ThreadAbortException tae)
            {
                throw tae;
            }
            catch (Exception ex)
            {
                dt = null;
                Logger.getInstance().Error(-1, "GetRecord", "DataBase search error:", ex.Message);
            }
            if (dt == null || dt.Rows == null)
                return null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Rows are converted only when they have the eight columns Create defines; any
                // other row is skipped rather than handed to the record constructor.
                if (dt.Rows[i].ItemArray.Length == 8)
                    mylist.Add(new RecordHarmonicEvents(dt.Rows[i]));
            }
            return mylist;
        }
        /// <summary>
        /// Selects every event whose TIME lies between the two bounds, both included; with no ORDER
        /// BY the row order is whatever the database returns, and no match gives an empty list
        /// rather than null.
        /// </summary>
        public List<RecordHarmonicEvents> GetRecords(DateTime actualDate, DateTime dateTime)
        {
            List<RecordHarmonicEvents> myList = new List<RecordHarmonicEvents>();
            DataTable dt = null;
            try
            {
                // Both bounds are inclusive and use the same text format as AddRecord.
                dt = dal.ExecuteReader("SELECT * FROM HARMONIC_EVENTS WHERE TIME >= '" + actualDate.ToString("yyyy-MM-dd HH:mm:ss") + "' AND TIME <= '" + dateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (dt == null)
                return null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                myList.Add(new RecordHarmonicEvents(dt.Rows[i]));
            }
            return myList;
        }
        public RecordHarmonicEvents GetLastRecord()
        {
            DataTable dt = null;
            try
            {
                // On an empty table MAX(ID) is NULL, the comparison matches nothing and the method
                // returns null; after deletions the highest remaining ID counts as the last
                // record.
                dt = dal.ExecuteReader("SELECT * FROM HARMONIC_EVENTS WHERE ID = (SELECT MAX(ID) FROM HARMONIC_EVENTS)");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (dt == null)
                return null;
            if (dt.Rows.Count != 1)
                return null;

            return new RecordHarmonicEvents(dt.Rows[0]);
        }
        public List<RecordHarmonicEvents> GetActiveRecords()
        {
            List<RecordHarmonicEvents> myList = new List<RecordHarmonicEvents>();
            DataTable dt = null;
            try
            {
                // Only rows whose flag is exactly 1 count as active; the flag is written by
                // AddRecord and by SetActiveRecords.
                dt = dal.ExecuteReader("SELECT * FROM HARMONIC_EVENTS WHERE ACTIVE = 1");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (dt == null)
                return null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                myList.Add(new RecordHarmonicEvents(dt.Rows[i]));
            }
            return myList;
        }
        public List<RecordHarmonicEvents> GetAllRecords()
        {
            List<RecordHarmonicEvents> myList = new List<RecordHarmonicEvents>();
            DataTable dt = null;
            try
            {
                // Loads the whole table into memory in one query, with no filter or limit.
                dt = dal.ExecuteReader("SELECT * FROM HARMONIC_EVENTS");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (dt == null)
                return null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                myList.Add(new RecordHarmonicEvents(dt.Rows[i]));
            }
            return myList;
        }
        public RecordHarmonicEvents FindRecord(RecordHarmonicEvents record)
        {
            DataTable dt = null;
            try
            {
                // Matches on TYPE, PHASE_ORDER, HARMONIC_ORDER and ALARM only, ignoring TIME,
                // VALUE and ACTIVE; null comes back when no row or more than one row matches, so
                // duplicates of these four fields cannot be found here.
                dt = dal.ExecuteReader("SELECT * FROM HARMONIC_EVENTS WHERE TYPE = " + record.DataType + " AND PHASE_ORDER = " + record.PhaseOrder + " AND HARMONIC_ORDER = " + record.HarmonicOrder + " AND ALARM = " + record.AlarmBoundary + "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (dt == null)
                return null;
            if (dt.Rows.Count != 1)
                return null;
            return new RecordHarmonicEvents(dt.Rows[0]);
        }
        /// <summary>
        /// The reset must run first: every flag is cleared, then each listed RecordId is set to 1,
        /// so rows left out of the list end inactive. An empty list clears all flags, a null list
        /// throws at the foreach after the reset, and a RecordId matching no row changes nothing.
        /// Failures here are not caught.
        /// </summary>
        public void SetActiveRecords(List<RecordHarmonicEvents> records)
        {
            dal.ExecuteNonQuery("UPDATE HARMONIC_EVENTS SET ACTIVE = 0");
            foreach (RecordHarmonicEvents record in records)
            {
                dal.ExecuteNonQuery("UPDATE HARMONIC_EVENTS SET ACTIVE = 1 WHERE ID = @id", new SqlParameter("@id", record.RecordId));
            }
        }
    }
    /// <summary>
    /// Stores email recipients (name, surname, email, phone) in EMAILS_TO; writes and single reads
    /// lock on this instance, and GetRecord and GetAllRecords log failures and return null or an
    /// empty list instead of throwing.
    /// </summary>
    public class TableEmailsTo : ITable
    {
        private DataAccessLayer dal;

        public TableEmailsTo(string serverName)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(serverName));
        }

        /// <summary>
        /// Makes text usable inside a single-quoted SQL literal by doubling each quote, so it's
        /// becomes it''s; null becomes an empty string, so a null field is stored as ''.
        /// </summary>
        private static string Quote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// ExecuteScaler gives null when no table of that name exists, so the method returns true
        /// only when the name comes back exactly as EMAILS_TO.
        /// </summary>
        public bool Exist()
        {
            object myobj = "";

            try
            {
                // ExecuteScaler returns the first column of the first row, the table name.
                myobj = dal.ExecuteScaler("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'EMAILS_TO'");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (myobj == null)
                return false;
            if (myobj.ToString() == "EMAILS_TO")
                return true;
            return false;
        }
        public void Create()
        {
            try
            {
                // Four text columns of up to 50 characters follow the identity; AddRecord fills
                // them in this order and GetAllRecords expects exactly these five columns per row.
                dal.ExecuteNonQuery("CREATE TABLE EMAILS_TO (ID INTEGER IDENTITY PRIMARY KEY, NAME VARCHAR(50), SURNAME VARCHAR(50), EMAIL VARCHAR(50), PHONE VARCHAR(50))");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void Delete()
        {
            try
            {
                lock (this)
                {
                    dal.ExecuteNonQuery("DROP TABLE EMAILS_TO");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public int AddRecord(RecordEmailTo record)
        { int id;
            // Holding the lock keeps the INSERT and the write-back of the new ID from overlapping
            // other locked calls on this instance.
            lock (this)
            {
            
            id= 0;
            try
            {
                // Each field passes through Quote, so quotes in names survive and null is stored
                // as an empty string; SCOPE_IDENTITY() supplies the new ID.
                id = Int32.Parse(dal.ExecuteScaler("INSERT INTO EMAILS_TO VALUES ('"+Quote(record.Name)+"' , '"+Quote(record.Surname)+"' , '"+Quote(record.Email)+"' , '"+Quote(record.Phone)+"') SELECT SCOPE_IDENTITY()").ToString());
                record.RecordId = id;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            }return id;
        }
        public void DeleteRecord(int id)
        {
            lock (this)
            {
            try
            {
                // As with the events table, an ID that matches no row is deleted silently.
                dal.ExecuteNonQuery("DELETE FROM EMAILS_TO WHERE ID = "+id+"");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            }
        }
        public RecordEmailTo GetRecord(int id)
        {
            lock (this)
            {
            RecordEmailTo record = null;
            DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader("SELECT * FROM EMAILS_TO WHERE ID = " + id + "");
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so the caller sees null both for a missing ID
                // and for a failed query.
                Logger.getInstance().Error(-1, "GetRecord", "DataBase search error:", ex.Message);
                dt = null;
            }
            if (dt != null && dt.Rows != null && dt.Rows.Count == 1)
                record = new RecordEmailTo(dt.Rows[0]);
            return record;
            }
        }
        /// <summary>
        /// Not locked, and never returns null: a failed query is logged and yields an empty list.
        /// </summary>
        public List<RecordEmailTo> GetAllRecords()
        {
            List<RecordEmailTo> myList = new List<RecordEmailTo>();
            DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader("SELECT * FROM EMAILS_TO");
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-1, "GetAllRecords", "DataBase search error:", ex.Message);
                dt = null;
            }
            if (dt != null)
            {
                if (dt.Rows != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Rows are kept only when they carry the five columns Create defines;
                        // others are skipped.
                        if (dt.Rows[i].ItemArray.Length == 5)
                            myList.Add(new RecordEmailTo(dt.Rows[i]));
                    }
                }
            }
            return myList;
        }
        public void UpdateRecord(RecordEmailTo record)
        {
            lock (this)
            {
                // Values go as SqlParameters, so no quoting is needed; null fields become empty
                // strings, matching what AddRecord stores through Quote, and a RecordId with no
                // row updates nothing.
                dal.ExecuteNonQuery("UPDATE EMAILS_TO SET NAME = @name, SURNAME = @surname, EMAIL = @email, PHONE = @phone WHERE ID = @id",
                    new SqlParameter("@name", record.Name ?? ""), new SqlParameter("@surname", record.Surname ?? ""),
                    new SqlParameter("@email", record.Email ?? ""), new SqlParameter("@phone", record.Phone ?? ""),
                    new SqlParameter("@id", record.RecordId));
            }
        }
    }
    /// <summary>
    /// Holds 13 signed 64-bit values; both constructors copy into a fresh array of that size, while
    /// the Values64 setter stores whatever array it is given, of any length, without copying.
    /// </summary>
    public class RecordLastEnergiesV12
    {
        private long[] _values64;
        public long[] Values64 {
            get { return _values64; }
            set { _values64 = value; }
        }

        public RecordLastEnergiesV12(DataRow dt)
        {
            // Reads the first 13 columns by position and parses their text; a row with fewer
            // columns or a non-integer cell throws, and extra columns are ignored.
            _values64 = new long[13];
            for (int i = 0; i < 13; i++)
                _values64[i] = Int64.Parse(dt[i].ToString());
        }
        public RecordLastEnergiesV12(long[] values64)
        {
            // Copies rather than keeps the caller's array, so later changes to it do not reach
            // this record; an array shorter than 13 throws IndexOutOfRangeException and extra
            // elements are dropped.
            _values64 = new long[13];
            for (int i = 0; i < 13; i++)
                _values64[i] = values64[i];
        }
    }
    /// <summary>
    /// Describes the sender account for outgoing mail and keeps the password only in encrypted
    /// form. The Password getter returns the stored encrypted text while its setter encrypts what
    /// it receives, so passing the getter's result back to the setter encrypts twice; ClearPassword
    /// decrypts on each read.
    /// </summary>
    public class RecordEmailFrom
    {   int recordId;
        string name;
        string surname;
        string email;
        string password;
        /// <summary>
        /// Neither constructor sets this, so SmtpUsername stays null until assigned.
        /// </summary>
        string smtpUserName;
        string smtpServer;
        int smtpPort;
        bool ssl;
        Utility util;

        public int RecordId
        {
            get { return recordId; }
            set { recordId = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Surname
        {
            get { return surname; }
            set { surname = value; }
        }
        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        public string Password
        {
            get { return password; }
            set { password = Utility.Encrypt(value); }
        }
        public string SmtpUsername
        {
            get { return smtpUserName; }
            set { smtpUserName = value; }
        }
        public string ClearPassword
        {
            // Decrypts on every read; the clear text is never kept in a field.
            get { return Utility.Decrypt(password); }
        }
        public string SmtpServer
        {
            get { return smtpServer; }
            set { smtpServer = value; }
        }
        public int SmtpPort
        {
            get { return smtpPort; }
            set { smtpPort = value; }
        }
        public bool Ssl
        {
            get { return ssl; }
            set { ssl = value; }
        }

        /// <summary>
        /// Reads an EmailsFrom row by position: RecordId, Name, Surname, Email, Password (stored
        /// encrypted, kept as it is), SmtpServer, SmtpPort, Ssl (1 or 0).
        /// </summary>
        public RecordEmailFrom(DataRow row)
        {
            util = new Utility();
            this.recordId = int.Parse(row[0].ToString());
            this.name = row[1].ToString();
            this.surname = row[2].ToString();
            this.email = row[3].ToString();
            this.password = row[4].ToString();
            this.smtpServer = row[5].ToString();
            this.smtpPort = int.Parse(row[6].ToString());
            // Only the text "1" turns Ssl on; any other value, including an empty cell, reads as
            // false.
            this.ssl = row[7].ToString() == "1";
        }

        public RecordEmailFrom(string name, string surname, string email, string password, string smtpServer, int smtpPort, bool ssl)
        {
            util = new Utility();
            this.name = name;
            this.surname = surname;
            this.email = email;
            // Encrypted here as in the Password setter, so both constructors leave encrypted text
            // in the field.
            this.password = Utility.Encrypt(password);
            this.smtpServer = smtpServer;
            this.smtpPort = smtpPort;
            this.ssl = ssl;
        }
    }
    /// <summary>
    /// Exception type with an optional message, visible only inside this assembly.
    /// </summary>
    class RemoteFileNotFoundException : Exception
    {
        public RemoteFileNotFoundException()
        {

        }
        public RemoteFileNotFoundException(string message)
            : base(message)
        {

        }
    }

    /// <summary>
    /// One rule-change event: when it happened, a type byte, the rule it refers to and a 0 or 1
    /// active flag.
    /// </summary>
    public class RecordEventChangeEA
    {
        private int _recordId;
        private DateTime _time;
        private byte _type;
        private int _ruleId;
        private byte _active;

        public int RecordId {
            get { return _recordId; }
            set { _recordId = value; }
        }
        public DateTime Time {
            get { return _time; }
            set { _time = value; }
        }
        public byte Type {
            get { return _type; }
            set { _type = value; }
        }
        public int RuleId {
            get { return _ruleId; }
            set { _ruleId = value; }
        }
        public byte Active {
            get { return _active; }
            set { _active = value; }
        }

        /// <summary>
        /// RecordId stays 0 here until it is assigned.
        /// </summary>
        public RecordEventChangeEA(DateTime time, byte type, int ruleId, byte active)
        {
            _time = time;
            _type = type;
            _ruleId = ruleId;
            _active = active;
        }
        public RecordEventChangeEA(DataRow row)
        {
            // Columns are read by position: ID, TIME, TYPE, RULE, ACTIVE. TYPE must fit in a byte
            // (0..255), otherwise Byte.Parse throws; the ACTIVE bit comes back as True or False.
            _recordId = Int32.Parse(row[0].ToString());
            _time = DateTime.Parse(row[1].ToString());
            _type = Byte.Parse(row[2].ToString());
            _ruleId = Int32.Parse(row[3].ToString());
            // Convert.ToBoolean accepts True or False text in any letter case, giving 1 or 0; text
            // such as "1" would throw FormatException.
            _active = Convert.ToByte(Convert.ToBoolean(row[4].ToString()));
        }
    }

    /// <summary>
    /// Groups energy series by source (consumed, computer meter, device meter, and relative
    /// versions of both meters), each split into import and export and into active, inductive,
    /// capacitive and two rate figures, every one a map from string key to float. dailyReport,
    /// selectedDay and interval are plain fields that the constructor and Clear leave alone.
    /// </summary>
    class EnergyDataEA
    {
        public bool dailyReport;
        public DateTime selectedDay;
        public int interval;
        public Dictionary<string, float> dataConsumedImportInductiveRate;
        public Dictionary<string, float> dataConsumedImportCapacitiveRate;
        public Dictionary<string, float> dataConsumedImportActive;
        public Dictionary<string, float> dataConsumedImportInductive;
        public Dictionary<string, float> dataConsumedImportCapacitive;
        public Dictionary<string, float> dataConsumedExportInductiveRate;
        public Dictionary<string, float> dataConsumedExportCapacitiveRate;
        public Dictionary<string, float> dataConsumedExportActive;
        public Dictionary<string, float> dataConsumedExportInductive;
        public Dictionary<string, float> dataConsumedExportCapacitive;

        public Dictionary<string, float> dataComputerMeterImportInductiveRate;
        public Dictionary<string, float> dataComputerMeterImportCapacitiveRate;
        public Dictionary<string, float> dataComputerMeterImportActive;
        public Dictionary<string, float> dataComputerMeterImportInductive;
        public Dictionary<string, float> dataComputerMeterImportCapacitive;
        public Dictionary<string, float> dataComputerMeterExportInductiveRate;
        public Dictionary<string, float> dataComputerMeterExportCapacitiveRate;
        public Dictionary<string, float> dataComputerMeterExportActive;
        public Dictionary<string, float> dataComputerMeterExportInductive;
        public Dictionary<string, float> dataComputerMeterExportCapacitive;
        public Dictionary<string, float> dataDeviceMeterImportInductiveRate;
        public Dictionary<string, float> dataDeviceMeterImportCapacitiveRate;
        public Dictionary<string, float> dataDeviceMeterImportActive;
        public Dictionary<string, float> dataDeviceMeterImportInductive;
        public Dictionary<string, float> dataDeviceMeterImportCapacitive;
        public Dictionary<string, float> dataDeviceMeterExportInductiveRate;
        public Dictionary<string, float> dataDeviceMeterExportCapacitiveRate;
        public Dictionary<string, float> dataDeviceMeterExportActive;
        public Dictionary<string, float> dataDeviceMeterExportInductive;
        public Dictionary<string, float> dataDeviceMeterExportCapacitive;

        public Dictionary<string, float> dataComputerMeterRelativeImportInductiveRate;
        public Dictionary<string, float> dataComputerMeterRelativeImportCapacitiveRate;
        public Dictionary<string, float> dataComputerMeterRelativeImportActive;
        public Dictionary<string, float> dataComputerMeterRelativeImportInductive;
        public Dictionary<string, float> dataComputerMeterRelativeImportCapacitive;
        public Dictionary<string, float> dataComputerMeterRelativeExportInductiveRate;
        public Dictionary<string, float> dataComputerMeterRelativeExportCapacitiveRate;
        public Dictionary<string, float> dataComputerMeterRelativeExportActive;
        public Dictionary<string, float> dataComputerMeterRelativeExportInductive;
        public Dictionary<string, float> dataComputerMeterRelativeExportCapacitive;
        public Dictionary<string, float> dataDeviceMeterRelativeImportInductiveRate;
        public Dictionary<string, float> dataDeviceMeterRelativeImportCapacitiveRate;
        public Dictionary<string, float> dataDeviceMeterRelativeImportActive;
        public Dictionary<string, float> dataDeviceMeterRelativeImportInductive;
        public Dictionary<string, float> dataDeviceMeterRelativeImportCapacitive;
        public Dictionary<string, float> dataDeviceMeterRelativeExportInductiveRate;
        public Dictionary<string, float> dataDeviceMeterRelativeExportCapacitiveRate;
        public Dictionary<string, float> dataDeviceMeterRelativeExportActive;
        public Dictionary<string, float> dataDeviceMeterRelativeExportInductive;
        public Dictionary<string, float> dataDeviceMeterRelativeExportCapacitive;

        // Every dictionary above, created empty.
        public EnergyDataEA()
        {
            // GetFields with no flags returns public fields, so every public Dictionary<string,
            // float> field, including any added later, gets its own new instance; fields of other
            // types or private ones are skipped.
            foreach (System.Reflection.FieldInfo field in GetType().GetFields())
            {
                if (field.FieldType == typeof(Dictionary<string, float>)) field.SetValue(this, new Dictionary<string, float>());
            }
        }

        public void Clear()
        {
            foreach (System.Reflection.FieldInfo field in GetType().GetFields())
            {
                // Empties each dictionary in place instead of replacing it, so code holding a
                // reference to one sees it cleared; a field a caller has set to null makes this
                // throw NullReferenceException.
                if (field.FieldType == typeof(Dictionary<string, float>)) ((Dictionary<string, float>)field.GetValue(this)).Clear();
            }
        }
    }
}
