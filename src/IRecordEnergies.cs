/*
 * A timestamped energy record that holds 64-bit values and four status bytes, all read/write.
 */
using System;

namespace Norvavan.Tracking
{

    public interface IRecordEnergies
    {
        DateTime Time { get; set; }
        long[] Values64 { get; set; }
        byte StatusF1 { get; set; }
        byte StatusF2 { get; set; }
        byte StatusF3 { get; set; }
        byte StatusTotal { get; set; }
    }

}
