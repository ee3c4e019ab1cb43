/*
 * A measurement record that consists only of a settable array of 32-bit integer values.
 */
namespace Norvavan.Tracking
{

    public interface IRecordMeasurements
    {
        // properties
        int[] Values32 { get; set; }
    }
}
