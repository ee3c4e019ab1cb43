/*
 * Manages the ALARM_DEFINITION table of a SQL Server database: checking that it exists, creating
 * or dropping it, inserting and deleting rows, and reading rows back as RecordAlarmDefinitionEA
 * objects. Every query goes through one DataAccessLayer built from the connection string of the
 * named database. Delete, AddRecord, DeleteRecord and the read methods lock the instance, so those
 * calls on one object run one at a time. Schema changes and inserts rethrow SQL errors, while
 * reads log the error and return null. RecordAlarmDefinitionEA maps the thirteen columns in table
 * order, either from a row or from values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Classe TableAlarmDefinitionEA.
    /// Cette classe permet de gérer l'écriture des définitions d'alarmes dans la table SQL.
    /// </summary>
    public class TableAlarmDefinitionEA
    {
        /// <summary>
        /// Built once in the constructor and used by every method.
        /// </summary>
        private DataAccessLayer dal;
        /// <summary>
        /// Constructor
        /// </summary>
        public TableAlarmDefinitionEA(string Database)
        {            
            // The connection string is looked up once, so a later change to the database settings
            // does not reach this instance.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(Database));
        }

        /// <summary>
        /// Vérifie l'existence de la table
        /// </summary>
        /// <returns></returns>
        public bool Exist()
        {
            object RT = "";
            try
            {
                // OBJECT_ID gives the table's object id when it exists and NULL otherwise, so a
                // missing table raises no error.
                RT = dal.ExecuteScaler(@"select OBJECT_ID('[dbo].[ALARM_DEFINITION]')");
            }
            catch (Exception ex)
            {
                // Errors from the query itself, such as a lost connection, reach the caller
                // instead of being read as a missing table.
                throw ex;
            }

            // No result at all counts as missing.
            if (RT == null)
            {
                return false;
            }

            // Any object id counts as present; a missing table gives DBNull.
            if (!(RT is DBNull))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Crée la table
        /// </summary>
        public void Create()
        {
            try
            {
                 // This column order is the one the read methods rely on: RecordId, Time, two
                 // smallint alarm words and nine int limits, 13 columns in all. If the table
                 // already exists, SQL Server raises an error, which is rethrown.
                 dal.ExecuteNonQuery(@"
CREATE TABLE [dbo].[ALARM_DEFINITION](                                
	[RecordId] [int] IDENTITY(1,1) NOT NULL,	 
	[Time] [datetime] NOT NULL,
	[PHASE_ALARMS] [smallint] NOT NULL, [GLOBAL_ALARMS] [smallint] NOT NULL,
	[SET_OVER_VOLTAGE] [int] NOT NULL, [SET_UNDER_VOLTAGE] [int] NOT NULL, [SET_OVER_CURRENT] [int] NOT NULL,
	[SET_MAX_CAPACITIVE_BOUND] [int] NOT NULL, [SET_MAX_INDUCTIVE_BOUND] [int] NOT NULL,
	[SET_OVER_THDV] [int] NOT NULL, [SET_OVER_HDV] [int] NOT NULL, [SET_OVER_THDC] [int] NOT NULL, [SET_OVER_HDC] [int] NOT NULL,
     CONSTRAINT [PK_ALARM_DEFINITION] PRIMARY KEY CLUSTERED 
    (
	   [RecordId] ASC
    )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
 ) ON [PRIMARY]"
);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Supprime la table.
        /// </summary>
        public void Delete()
        {
            // Locks the instance so the drop cannot run while another locked method of this object
            // is using the table.
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery(@"Drop table dbo.ALARM_DEFINITION");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Ajoute un enregistrement dans la table.
        /// </summary>
        public int AddRecord(RecordAlarmDefinitionEA Record)
        {
            // The lock covers both building the command and the insert, so two AddRecord calls on
            // this instance never interleave.
            lock (this)
            {
                int RT = 0;
                // Values are written in column order as quoted text, which SQL Server converts to
                // the column types. Time is written to the second, so any fraction is dropped, and
                // a later GetRecord(DateTime) must use that same second.
                string Command = " OUTPUT INSERTED.RecordId Values('" + Record.Time.ToString("yyyy-MM-dd HH:mm:ss")
                                 + "', '" + Record.PhaseAlarms + "', '" + Record.GlobalAlarms
                                 + "', '" + Record.SetOverVoltage + "', '" + Record.SetUnderVoltage
                                 + "', '" + Record.SetOverCurrent + "', '" + Record.SetMaxCapacitiveBound
                                 + "', '" + Record.SetMaxInductiveBound + "', '" + Record.SetOverTHDV
                                 + "', '" + Record.SetOverHDV + "', '" + Record.SetOverTHDC
                                 + "', '" + Record.SetOverHDC + "' )";

                try
                {
                    // The OUTPUT clause returns the identity that was generated; a null or
                    // non-numeric result makes int.Parse throw.
                    RT = int.Parse(dal.ExecuteScaler(@"insert into [dbo].[ALARM_DEFINITION](
[Time]
,[PHASE_ALARMS]
,[GLOBAL_ALARMS]
,[SET_OVER_VOLTAGE]
,[SET_UNDER_VOLTAGE]
,[SET_OVER_CURRENT]
,[SET_MAX_CAPACITIVE_BOUND]
,[SET_MAX_INDUCTIVE_BOUND]
,[SET_OVER_THDV]
,[SET_OVER_HDV]
,[SET_OVER_THDC]
,[SET_OVER_HDC]
)" + Command).ToString());
                    // The generated id is written back into the caller's record as well as
                    // returned.
                    Record.RecordId = RT;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                return RT;
            }
        }

        /// <summary>
        /// Supprime un enregistrement dans la table.
        /// </summary>
        /// <param name="ID"></param>
        public void DeleteRecord(int ID)
        {
            lock (this)
            {
                try
                {
                    // Deleting an id that does not exist affects no rows and raises no error.
                    dal.ExecuteNonQuery(@"DELETE FROM [dbo].[ALARM_DEFINITION] where RecordId=" + ID);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Retourne les informations d'un enregistrement par son identifiant.
        /// </summary>
        public RecordAlarmDefinitionEA GetRecord(int RecordID)
        {
            lock (this)
            {
                DataTable Rows = null;

                try
                {
                    Rows = dal.ExecuteReader(@"SELECT * FROM [dbo].[ALARM_DEFINITION] where RecordId=" + RecordID);
                }
                catch (Exception ex)
                {
                    // A thread abort is rethrown; any other error is logged and then handled as no
                    // result.
                    if (ex is System.Threading.ThreadAbortException)
                    {
                        throw ex;
                    }
                    // The log entry carries -1 and the exception message; the caller only sees the
                    // null that follows.
                    Logger.getInstance().Error(-1, "Error SQL", "TableParameters_M01", ex.Message);
                    Rows = null;
                }

                if (Rows == null)
                {
                    return null;
                }
                // Zero rows (unknown id) and more than one row both give null.
                if (Rows.Rows.Count != 1)
                {
                    return null;
                }
                // Unlike the other single-row lookups, this one does not check the column count.
                // The row constructor reads columns 0 to 12 and throws if the row has fewer.
                return new RecordAlarmDefinitionEA(Rows.Rows[0]);
            }
        }

        /// <summary>
        /// Retourne les informations d'un enregistrement par sont Time.
        /// </summary>
        public RecordAlarmDefinitionEA GetRecord(DateTime Time)
        {
            lock (this)
            {
                DataTable Rows = null;

                try
                {
                    // Matches Time to the second, using the same format AddRecord writes with.
                    // Example: a record added at 10:15:30.700 is stored from text ending in
                    // 10:15:30, so a lookup with 10:15:30 finds it.
                    Rows = dal.ExecuteReader(@"SELECT * FROM [dbo].[ALARM_DEFINITION] where Time='" + Time.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                }
                catch (Exception ex)
                {
                    if (ex is System.Threading.ThreadAbortException)
                    {
                        throw ex;
                    }
                    Logger.getInstance().Error(-1, "Error SQL", "TableParameters_M01", ex.Message);
                    Rows = null;
                }

                if (Rows == null || Rows.Rows == null)
                {
                    return null;
                }
                // If two definitions were saved within the same second, this lookup returns null
                // rather than picking one.
                if (Rows.Rows.Count != 1)
                {
                    return null;
                }
                // 13 is the column count of the table created above; a row of another shape gives
                // null instead of a parse error.
                if (Rows.Rows[0].ItemArray.Length != 13)
                {
                    return null;
                }
                return new RecordAlarmDefinitionEA(Rows.Rows[0]);
            }
        }

        /// <summary>
        /// Retourne la liste de tous les enregistrements de la table
        /// </summary>        
        public List<RecordAlarmDefinitionEA> GetAllRecords()
        {
            lock (this)
            {
                List<RecordAlarmDefinitionEA> Records = new List<RecordAlarmDefinitionEA>();

                DataTable Rows = null;

                try
                {
                    // Newest first, so index 0 is the most recent definition.
                    Rows = dal.ExecuteReader(@"SELECT * FROM [dbo].[ALARM_DEFINITION] ORDER BY Time DESC");
                }
                catch (Exception ex)
                {
                    if (ex is System.Threading.ThreadAbortException)
                    {
                        throw ex;
                    }
                    Logger.getInstance().Error(-1, "Error SQL", "TableParameters_M01", ex.Message);
                    Rows = null;
                }

                // Null means the query failed; an empty table gives an empty list instead.
                if (Rows == null)
                {
                    return null;
                }

                for (int i = 0; i < Rows.Rows.Count; i++)
                {
                    // Each row is parsed without a column-count check; a value that fails to parse
                    // throws out of this method.
                    Records.Add(new RecordAlarmDefinitionEA(Rows.Rows[i]));
                }

                return Records;
            }
        }

        /// <summary>
        /// Returns the definition with the latest Time. It gives null when the table is empty, the
        /// query failed or the row has another shape. If several rows share the latest Time, SQL
        /// Server does not fix which one comes back.
        /// </summary>
        public RecordAlarmDefinitionEA GetLastRecord()
        {
            lock (this)
            {
                DataTable Rows = null;

                try
                {
                    Rows = dal.ExecuteReader(@"SELECT TOP 1 * FROM [dbo].[ALARM_DEFINITION] ORDER BY Time DESC");
                }
                catch (Exception ex)
                {
                    if (ex is System.Threading.ThreadAbortException)
                    {
                        throw ex;
                    }
                    Logger.getInstance().Error(-1, "Error SQL", "TableParameters_M01", ex.Message);
                    Rows = null;
                }

                if (Rows == null || Rows.Rows == null)
                {
                    return null;
                }
                if (Rows.Rows.Count != 1)
                {
                    return null;
                }
                // Same 13-column check as GetRecord(DateTime).
                if (Rows.Rows[0].ItemArray.Length != 13)
                {
                    return null;
                }
                return new RecordAlarmDefinitionEA(Rows.Rows[0]);
            }
        }
        
    }

    /// <summary>
    /// Cette classe contient un enregistrement des définitions d'alarmes
    /// </summary>
    public class RecordAlarmDefinitionEA
    {
        #region EXPOSED_PARAMETERS
        /// <summary>
        /// Identifiant de l'enregistrement, généré dans la table Sql.
        /// </summary>
        private int _recordId;
        public int RecordId
        {
            get { return _recordId; }
            set { _recordId = value; }
        }

        /// <summary>
        /// Temps de l'enregistrement utilisé comme index dans la table SQL.
        /// </summary>
        private DateTime _time;
        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// RegMAR1 par phase
        /// </summary>
        private short _phaseAlarms;
        /// <summary>
        /// PhaseAlarms and GlobalAlarms are stored in the smallint columns PHASE_ALARMS and
        /// GLOBAL_ALARMS.
        /// </summary>
        public short PhaseAlarms
        {
            get { return _phaseAlarms; }
            set { _phaseAlarms = value; }
        }

        /// <summary>
        /// RegMAR1 global.
        /// </summary>
        private short _globalAlarms;
        public short GlobalAlarms
        {
            get { return _globalAlarms; }
            set { _globalAlarms = value; }
        }

        /// <summary>
        /// RegMAR2 à 8, seuil de surtension.
        /// </summary>
        private int _setOverVoltage;
        /// <summary>
        /// Each of the nine limits maps to its own SET_ column, and AddRecord writes them without
        /// conversion.
        /// </summary>
        public int SetOverVoltage
        {
            get { return _setOverVoltage; }
            set { _setOverVoltage = value; }
        }

        /// <summary>
        /// RegMAR2 à 8, Seuil de sous-tension.
        /// </summary>
        private int _setUnderVoltage;
        public int SetUnderVoltage
        {
            get { return _setUnderVoltage; }
            set { _setUnderVoltage = value; }
        }

        /// <summary>
        /// Seuil de courant crête.
        /// </summary>
        private int _setOverCurrent;
        public int SetOverCurrent
        {
            get { return _setOverCurrent; }
            set { _setOverCurrent = value; }
        }

        /// <summary>
        /// Seuil de PFCa maximum.
        /// </summary>
        private int _setMaxCapacitiveBound;
        public int SetMaxCapacitiveBound
        {
            get { return _setMaxCapacitiveBound; }
            set { _setMaxCapacitiveBound = value; }
        }

        /// <summary>
        /// Seuil de PFCr maximum.
        /// </summary>
        private int _setMaxInductiveBound;
        public int SetMaxInductiveBound
        {
            get { return _setMaxInductiveBound; }
            set { _setMaxInductiveBound = value; }
        }

        /// <summary>
        /// Seuil de DHT V maximum.
        /// </summary>
        private int _setOverTHDV;
        public int SetOverTHDV
        {
            get { return _setOverTHDV; }
            set { _setOverTHDV = value; }
        }

        /// <summary>
        /// Seuil de DH V maximum.
        /// </summary>
        private int _setOverHDV;
        public int SetOverHDV
        {
            get { return _setOverHDV; }
            set { _setOverHDV = value; }
        }

        /// <summary>
        /// Seuil de DHT C maximum.
        /// </summary>
        private int _setOverTHDC;
        public int SetOverTHDC
        {
            get { return _setOverTHDC; }
            set { _setOverTHDC = value; }
        }

        /// <summary>
        /// Seuil de DH C maximum.
        /// </summary>
        private int _setOverHDC;
        public int SetOverHDC
        {
            get { return _setOverHDC; }
            set { _setOverHDC = value; }
        }
        #endregion

        /// <summary>
        /// Constructeur à partir d'une ligne de ALARM_DEFINITION, colonnes dans l'ordre de la table.
        /// </summary>
        public RecordAlarmDefinitionEA(DataRow row)
        {
            // Parses by position, so the row must come from ALARM_DEFINITION with its columns in
            // creation order. A DBNull value becomes an empty string and makes Parse throw.
            _recordId = int.Parse(row[0].ToString());
            // DateTime.Parse reads the text with the current culture, the same culture DataRow's
            // ToString used to produce it.
            _time = DateTime.Parse(row[1].ToString());
            // The two alarm words come from smallint columns and are held as short.
            _phaseAlarms = short.Parse(row[2].ToString());
            _globalAlarms = short.Parse(row[3].ToString());
            _setOverVoltage = int.Parse(row[4].ToString());
            _setUnderVoltage = int.Parse(row[5].ToString());
            _setOverCurrent = int.Parse(row[6].ToString());
            _setMaxCapacitiveBound = int.Parse(row[7].ToString());
            _setMaxInductiveBound = int.Parse(row[8].ToString());
            _setOverTHDV = int.Parse(row[9].ToString());
            _setOverHDV = int.Parse(row[10].ToString());
            _setOverTHDC = int.Parse(row[11].ToString());
            _setOverHDC = int.Parse(row[12].ToString());
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="DateTime">Valeur du champ Time.</param>
        public RecordAlarmDefinitionEA(DateTime DateTime,
            short PhaseAlarms,
            short GlobalAlarms,
            int SetOverVoltage,
            int SetUnderVoltage,
            int SetOverCurrent,
            int SetMaxCapacitiveBound,
            int SetMaxInductiveBound,
            int SetOverTHDV,
            int SetOverHDV,
            int SetOverTHDC,
            int SetOverHDC)
        {
            // RecordId is left at 0; AddRecord fills it with the identity that the insert
            // generates.
            _time = DateTime;
            _phaseAlarms = PhaseAlarms;
            _globalAlarms = GlobalAlarms;
            _setOverVoltage = SetOverVoltage;
            _setUnderVoltage = SetUnderVoltage;
            _setOverCurrent = SetOverCurrent;
            _setMaxCapacitiveBound = SetMaxCapacitiveBound;
            _setMaxInductiveBound = SetMaxInductiveBound;
            _setOverTHDV = SetOverTHDV;
            _setOverHDV = SetOverHDV;
            _setOverTHDC = SetOverTHDC;
            _setOverHDC = SetOverHDC;
        }
    }
}
