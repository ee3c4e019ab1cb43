/*
 * Describes a runnable device that holds a settable DeviceInfo and a read-only IDatabaseDevice,
 * and whose IsExecuted and IsCompleted flags callers can set.
 */
namespace Norvavan.Tracking
{

    public interface IDevice
    {
        // properties
        DeviceInfo Info { get; set; }
        IDatabaseDevice DbDevice { get; }

        // methods
        void SetDeviceId(int pValue);
        void Run();
        string ImageFile { get; }
        bool IsExecuted { get; set; }
        bool IsCompleted { get; set; }

    }
}
