/*
 * Exposes the settable sender, recipient and device list that an email form works with.
 */
namespace Norvavan.Tracking
{
    using System.Collections.Generic;

    public interface IFormEmail
    {
        RecordEmailTo _RecordEmailTo { get; set; }
        RecordEmailFrom _RecordEmailFrom { get; set; }
        List<RecordEmailDevice> DeviceList { get; set; }
    }
}
