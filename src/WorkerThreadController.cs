/*
 * Runs IDevice2 jobs on a pool of background worker threads that grows on demand; nothing shown
 * removes a worker. RunDevice2 hands the device to the first worker that reports itself available,
 * or else creates a new worker for it. Each worker loop polls once a second: it runs its current
 * device to completion, then takes any device handed over through a pending flag. The flag makes a
 * worker report itself busy as soon as SetDevice2 returns, before its loop has taken the device.
 */
using System.Collections.Generic;
using System.Threading;

namespace Norvavan.Tracking
{
    static class WorkerThreadController
    {
        static List<WorkerTread> _workerThreadList;

        static WorkerThreadController()
        {
            _workerThreadList = new List<WorkerTread>();
        }
             
        /// <summary>
        /// device func. olan bir thread e d y atar.
        /// </summary>
        public static void RunDevice2(IDevice2 p_device)
        {
            bool _deviceAtanmisMi = false;

            foreach (WorkerTread _worker in _workerThreadList)
			{
                if (_worker.IsAvailable())
                {
                    _worker.SetDevice2(p_device);
                    _deviceAtanmisMi = true;
                    break;
                }
			}

            if (!_deviceAtanmisMi)
            {
                // The new worker's thread is already running when it gets the device; its loop
                // picks the device up on a later pass.
                WorkerTread _newWorkerTread = new WorkerTread();
                _newWorkerTread.SetDevice2(p_device);
                _workerThreadList.Add(_newWorkerTread);
            }
        }

    }

    class WorkerTread
    {
        private IDevice2 _device2;

        private bool _setDevice2Flag;
        private IDevice2 _tempDevice2;

        private bool _killThreadFlag;

        public WorkerTread()
        {
            Thread _thread = new Thread(Run);
            // A background thread does not keep the process alive when the application exits.
            _thread.IsBackground = true;
            _thread.Start();
        }

        public void Run()
        {
            while (true)
            {
                if (_killThreadFlag)
                    return;

                // Running comes before taking a pending handoff, so a newly handed-over device is
                // taken on one pass and run on the next, about a second later.
                if (_device2 != null)
                {
                    _device2.Run();
                    _device2 = null;
                }
              
                if (_setDevice2Flag)
                {
                    _device2 = _tempDevice2;
                    _setDevice2Flag = false;
                
                }
               
                Thread.Sleep(1000);
                
            }
        }

        public bool IsAvailable()
        {
            // A worker is busy while a device is running or a handoff is pending, and a worker
            // whose kill flag is set is never available.
            return _killThreadFlag == false && _device2 == null && !_setDevice2Flag;
        }
         
        public void SetDevice2(IDevice2 p_device)
        {
            _tempDevice2 = p_device;
           _setDevice2Flag = true;
        }


    }

    
}
