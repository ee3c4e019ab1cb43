/*
 * A device contract bound to Windows Forms, exposing a grid row and a RecordDeviceDetail0 beside
 * run and status members.
 */
namespace Norvavan.Tracking
{

    using System.Windows.Forms;

    public interface IDevice2
    {
        // properties
        bool IsExecuted { get; set; }
        bool IsCompleted { get; set; }
        RecordDeviceDetail0 RDD0 { get; }
        DataGridViewRow Row { get; }

        // methods
        void Run();
        /// <summary>
        /// The single object parameter matches the System.Threading.WaitCallback signature, so this
        /// method can be queued on the thread pool.
        /// </summary>
        void WaitCallbackRun(object pObj);

    }
}
