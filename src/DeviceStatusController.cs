/*
 * Holds an integer connection status and raises ChangeStatus, with the new value in
 * ChangeStatusEventArgs, each time the status actually changes. ConnectionController is a plain
 * way to set it, and WaitTime is only stored here.
 */
using System;

namespace Norvavan.Tracking
{
    public class DeviceStatusController
    {
        private int status;
        private int waitTime;

        public event ChangeStatusEventHandler ChangeStatus;

        #region // Properties
        public int Status
        {
            set
            {
                // Setting the same value again raises nothing. Because the status starts at -1,
                // the first set to any other value does raise.
                if (status != value)
                {
                    status = value;
                    // Raised only when someone has subscribed.
                    ChangeStatusEventHandler handler = ChangeStatus;
                    // Checks a local copy so that an unsubscribe on another thread between the
                    // check and the call cannot leave a null delegate. Handlers run synchronously
                    // on the setter's thread.
                    if (handler != null)
                        handler(this, new ChangeStatusEventArgs(value));
                }
            }
            get { return status; }
        }

        public int WaitTime
        {
            get { return waitTime; }
            set { waitTime = value; }
        }
        #endregion

        public DeviceStatusController()
        {
            status = -1;
            waitTime = 100;
        }

        public void ConnectionController(int status)
        {
            Status = status;
        }
    }

    public class ChangeStatusEventArgs : EventArgs
    {
        private int status;

        #region // Properties
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        #endregion

        public ChangeStatusEventArgs(int status)
        {
            Status = status;
        }
    }
}
