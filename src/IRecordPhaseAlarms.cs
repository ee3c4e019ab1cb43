/*
 * A phase alarm record that carries only a record id and a byte Active field, both settable.
 */
namespace Norvavan.Tracking
{

    public interface IRecordPhaseAlarms
    {
        // properties
        byte Active { get; set; }
        int RecordId { get; set; }
    }
}
