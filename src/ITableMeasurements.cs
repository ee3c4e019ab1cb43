/*
 * A measurement table that offers only a lookup of one record by timestamp.
 */
using System;

namespace Norvavan.Tracking
{

    public interface ITableMeasurements
    {
        // methods
        IRecordMeasurements GetRecordX(DateTime pTimeStamp);
    }

}
