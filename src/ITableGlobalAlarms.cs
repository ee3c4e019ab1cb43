/*
 * A global alarm table that extends ITable and returns records in a time range, the active
 * records, or the last record.
 */
using System;
using System.Collections.Generic;

namespace Norvavan.Tracking
{

    public interface ITableGlobalAlarms : ITable
    {
        List<IRecordGlobalAlarms> GetRecords(DateTime pStart, DateTime pEnd);
        List<IRecordGlobalAlarms> GetActiveRecords();
        IRecordGlobalAlarms GetLastRecord();
    }
}
