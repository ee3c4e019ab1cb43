/*
 * A global alarm record with its own id, a short alarm type, a second record id and a byte Active
 * field.
 */
namespace Norvavan.Tracking
{
    public interface IRecordGlobalAlarms
    {
        // properties
        int RecordId { get; set; }
        short AlarmType { get; set; }
        int MRecordId { get; set; }
        byte Active { get; set; }
    }
}
