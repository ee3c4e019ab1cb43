/*
 * A phase alarm table that extends ITable with list queries for a time range and for active
 * records.
 */
using System;
using System.Collections.Generic;

namespace Norvavan.Tracking
{
    public interface ITablePhaseAlarms : ITable
    {
        List<IRecordPhaseAlarms> GetRecords(DateTime pStart, DateTime pEnd);
        List<IRecordPhaseAlarms> GetActiveRecords();
    }
}
