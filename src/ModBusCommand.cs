/*
 * Describes one register read or write request: its function code, start address, count and
 * values. It also holds result state that is filled in later, namely a success flag and the
 * F16Response bytes. Assigning Completed raises ReadWriteCompleted so subscribers learn that the
 * request has finished. The constructor attaches an empty handler so the completion delegate is
 * never null when it is invoked.
 */
using System.Runtime.CompilerServices;

namespace Norvavan.Tracking
{
    public class ModBusCommand
    {
        private int _functionCode;
        private ushort _startAdress;
        private ushort _valueCount;
        private ushort[] _values;
        private bool _completed;
        private bool _success;
        private byte[] _f16Response;
        private ModBusCommandEventHandler _readWriteCompleted;

        public int FunctionCode
        {
            get { return _functionCode; }
            set { _functionCode = value; }
        }

        public ushort StartAdress
        {
            get { return _startAdress; }
            set { _startAdress = value; }
        }

        public ushort ValueCount
        {
            get { return _valueCount; }
            set { _valueCount = value; }
        }

        public ushort[] Values
        {
            get { return _values; }
            set { _values = value; }
        }

        public bool Completed
        {
            get { return _completed; }
            set
            {
                // Handlers run before _completed is stored, so a handler that reads Completed
                // still sees the old value. The event fires on every assignment, including false.
                _readWriteCompleted.Invoke(this);
                _completed = value;
            }
        }

        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        public byte[] F16Response
        {
            get { return _f16Response; }
            set { _f16Response = value; }
        }

        public ModBusCommand(int fnCode, ushort startAdr, ushort count, ushort[] val)
        {
            _functionCode = fnCode;
            _startAdress = startAdr;
            _valueCount = count;
            _values = val;
            _completed = false;
            _success = false;
            // Because this no-op handler is always subscribed, the Completed setter can invoke the
            // delegate without a null check.
            _readWriteCompleted += new ModBusCommandEventHandler(
                EventHandlerFunction);
        }

        private void EventHandlerFunction(ModBusCommand cmd)
        {

        }

        public event ModBusCommandEventHandler ReadWriteCompleted
        {
            // Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls do
            // not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _readWriteCompleted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _readWriteCompleted -= value; }
        }
        
    }
}
