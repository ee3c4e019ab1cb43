namespace Norvavan.Tracking
{
    /// <summary>
    /// SQL texts of the EA parameters table ParametersEA: RecordId, Time and the six parameter
    /// values P1 to P6, in the order RecordParametersEA reads them.
    /// </summary>
    public static class DatabaseParameters
    {
        /// <summary>
        /// Format of the date literals written into the SQL text.
        /// </summary>
        public const string DATETIMEFORMAT = "yyyy-MM-dd HH:mm:ss";

        public const string TABLEPARAMETERSEXISTS = "ParametersEA";
        public const string SELTABLEPARAMETERSEXIST = "SELECT name FROM sysobjects WHERE name = 'ParametersEA' AND xtype = 'U'";
        public const string CREATETABLEPARAMETERS = "CREATE TABLE ParametersEA (RecordId int IDENTITY(1,1) NOT NULL PRIMARY KEY, Time datetime NOT NULL, "
            + "P1 smallint NOT NULL, P2 smallint NOT NULL, P3 smallint NOT NULL, P4 smallint NOT NULL, P5 smallint NOT NULL, P6 smallint NOT NULL)";
        public const string DROPTABLEPARAMETERS = "DROP TABLE ParametersEA";

        public const string STARTINSERTINTOPARAMETERS = "INSERT INTO ParametersEA (Time, P1, P2, P3, P4, P5, P6) ";
        public const string STARTINSERTINTOMEASUREMENTS = "VALUES ('";
        public const string STOPINSERTINTOPARAMETERS = "; SELECT CAST(SCOPE_IDENTITY() AS int)";

        public const string STARTDELETEFROMPARAMETERS = "DELETE FROM ParametersEA WHERE RecordId = ";
        public const string SELTABLEPARAMETERSBYID1 = "SELECT * FROM ParametersEA WHERE RecordId = ";
        public const string SELTABLEPARAMETERSBYDATE = "SELECT * FROM ParametersEA WHERE Time = '";
        public const string SELPARAMETERSDATEENDPART = "'";
        public const string SELTABLEPARAMETERSBYDATES = "SELECT * FROM ParametersEA WHERE (Time BETWEEN '";
        public const string SELTABLEPARAMETERSLASTRECORD = "SELECT TOP 1 * FROM ParametersEA ORDER BY RecordId DESC";
        public const string SELECTTABLEPARAMETERS = "SELECT * FROM ParametersEA";
        public const string ENDQUERY = ";";
    }
}
