/*
 * An energy table that is read by last record or by timestamp, and that declares its own Create
 * instead of extending ITable.
 */
using System;

namespace Norvavan.Tracking
{

    public interface ITableEnergies
    {
        // methods
        IRecordEnergies GetLastRecord();
        IRecordEnergies GetRecordX(DateTime pTimeStamp);
        void Create();
    }

}
