namespace Norvavan.Tracking
{
    /// <summary>
    /// SQL text and names for the EA energies table (kb_energies): _recId, _date, the counters
    /// _A0.._A34 and the four status columns, 41 columns in all.
    /// </summary>
    public static class Consts
    {
        public const string EA_TableEnegiesEA = "kb_energies";

        public const string EA_Procedure_IfTableEnegiesEAExist =
            "SELECT name FROM sysobjects WHERE xtype='U' AND name='kb_energies'";

        /// <summary>
        /// The counters are decimal(38, 6) since version 1.3 and carry no DEFAULT, so that
        /// ChangeTypeOfColumns4 can alter them.
        /// </summary>
        public const string EA_Procedure_CreateTableEnegiesEA =
            "CREATE TABLE kb_energies (" +
            "[_recId] int IDENTITY(1,1) NOT NULL, " +
            "[_date] datetime NOT NULL, " +
            "[_A0] decimal(38, 6) NULL, " +
            "[_A1] decimal(38, 6) NULL, " +
            "[_A2] decimal(38, 6) NULL, " +
            "[_A3] decimal(38, 6) NULL, " +
            "[_A4] decimal(38, 6) NULL, " +
            "[_A5] decimal(38, 6) NULL, " +
            "[_A6] decimal(38, 6) NULL, " +
            "[_A7] decimal(38, 6) NULL, " +
            "[_A8] decimal(38, 6) NULL, " +
            "[_A9] decimal(38, 6) NULL, " +
            "[_A10] decimal(38, 6) NULL, " +
            "[_A11] decimal(38, 6) NULL, " +
            "[_A12] decimal(38, 6) NULL, " +
            "[_A13] decimal(38, 6) NULL, " +
            "[_A14] decimal(38, 6) NULL, " +
            "[_A15] decimal(38, 6) NULL, " +
            "[_A16] decimal(38, 6) NULL, " +
            "[_A17] decimal(38, 6) NULL, " +
            "[_A18] decimal(38, 6) NULL, " +
            "[_A19] decimal(38, 6) NULL, " +
            "[_A20] decimal(38, 6) NULL, " +
            "[_A21] decimal(38, 6) NULL, " +
            "[_A22] decimal(38, 6) NULL, " +
            "[_A23] decimal(38, 6) NULL, " +
            "[_A24] decimal(38, 6) NULL, " +
            "[_A25] decimal(38, 6) NULL, " +
            "[_A26] decimal(38, 6) NULL, " +
            "[_A27] decimal(38, 6) NULL, " +
            "[_A28] decimal(38, 6) NULL, " +
            "[_A29] decimal(38, 6) NULL, " +
            "[_A30] decimal(38, 6) NULL, " +
            "[_A31] decimal(38, 6) NULL, " +
            "[_A32] decimal(38, 6) NULL, " +
            "[_A33] decimal(38, 6) NULL, " +
            "[_A34] decimal(38, 6) NULL, " +
            "[statusF1] tinyint NOT NULL DEFAULT 0, " +
            "[statusF2] tinyint NOT NULL DEFAULT 0, " +
            "[statusF3] tinyint NOT NULL DEFAULT 0, " +
            "[statusTotal] tinyint NOT NULL DEFAULT 0, " +
            "CONSTRAINT [PK_kb_energies] PRIMARY KEY CLUSTERED ([_recId] ASC))";

        public const string EA_Procedure_DeleteTableEA = "DROP TABLE kb_energies";

        /// <summary>
        /// Followed by the new table name.
        /// </summary>
        public const string EA_Procedure_RenameTableEA = "EXEC sp_rename 'kb_energies', ";

        /// <summary>
        /// Followed by the new table name; the key becomes PK_ and that name.
        /// </summary>
        public const string EA_Procedure_RenamePrimaryKey = "EXEC sp_rename 'PK_kb_energies', PK_";

        /// <summary>
        /// Gives the type of the counters as text, e.g. decimal(38, 6).
        /// </summary>
        public const string EA_Procedure_ColumnDataType =
            "SELECT DATA_TYPE + '(' + CAST(NUMERIC_PRECISION AS varchar(10)) + ', ' + CAST(NUMERIC_SCALE AS varchar(10)) + ')' " +
            "FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='kb_energies' AND COLUMN_NAME='_A0'";

        /// <summary>
        /// Placeholder for the column name in ChangeTypeOfColumns4.
        /// </summary>
        public const string EA_Column = "EA_COLUMN";

        public const string ChangeTypeOfColumns4 = "ALTER TABLE kb_energies ALTER COLUMN EA_COLUMN decimal(38, 6) NULL";

        /// <summary>
        /// Removes readings that have no date or no counters, or a negative seconds counter.
        /// </summary>
        public const string DropFailRecords = "DELETE FROM kb_energies WHERE [_date] IS NULL OR [_A0] IS NULL OR [_A0] < 0";

        public const string MiloDateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        public const string EA_BugFix0 = "TableEnergiesEA.BugFix0";
        public const string EA_BugFix0_OK = "Energy counters corrected";
        public const string EA_Err_FromTimelargerThanToTime = "The start time must be earlier than the end time.";
    }
}
