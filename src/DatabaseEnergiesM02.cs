namespace Norvavan.Tracking
{
    /// <summary>
    /// SQL text for the Energies table of an M02 database.
    /// </summary>
    internal static class DatabaseEnergiesM02
    {
        /// <summary>
        /// Returns TABLEENERGIESEXISTS when the table exists, no row otherwise.
        /// </summary>
        public const string SELTABLEENERGIESEXIST = "SELECT name FROM sysobjects WHERE xtype='U' AND name='Energies'";
        public const string TABLEENERGIESEXISTS = "Energies";
        public const string DROPTABLEENERGIES = "DROP TABLE [Energies]";
    }
}
