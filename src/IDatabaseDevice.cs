/*
 * Declares what a device database offers: typed accessors for detail, alarm, energy and
 * measurement tables, calls to check, create and delete storage, backup and restore that report a
 * bool, the latest readings as an ILastValues, and a version check.
 */
namespace Norvavan.Tracking
{

    /// <summary>
    /// Has no access modifier, so it is internal and only code in this assembly can use or
    /// implement it.
    /// </summary>
    interface IRecordValues
    {
        System.Collections.Generic.List<object> Data { get; }
    }

    public interface IDatabaseDevice
    {
        // properties
        TableDevicesDetails0 tableDevicesDetails0 { get; }
        TableDevicesDetails1 tableDevicesDetails1 { get; }
        TableDevicesDetails2 tableDevicesDetails2 { get; }
        TableDevicesDetails3 tableDevicesDetails3 { get; }
        ITablePhaseAlarms tablePhaseAlarms { get; }
        ITableGlobalAlarms tableGlobalAlarms { get; }
        ITableEnergies tableEnergies { get; }
        ITableMeasurements tableMeasurementsX { get; }

        // methods
        bool Exist();
        void Create();
        void Delete();
        void CreateTables();
        bool Backup(string archivoDeBackup);
        bool Restore(string archivoDeBackup);
        ILastValues GetLastValues();
        bool CheckAndUpdateVersion();
    }

}
